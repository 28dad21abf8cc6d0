/*
 * Holds one row linking a compound article to a component article, with each side's quantity, the
 * component's status, three discounts and whether its line may be deleted. It has no behaviour of
 * its own.
 */
namespace MidaVo.Core.Model
{
    /// <summary>
    /// One component of a compound article (table CompoundArticle).
    /// </summary>
    public class ArticleComponentsModel
    {
        public string CompoundArticleID { get; set; }
        public decimal CompoundQuantity { get; set; }
        public string ComponentArticleID { get; set; }
        public decimal ComponentQuantity { get; set; }
        public string ComponentStatus { get; set; }
        public decimal ComponentDiscount01 { get; set; }
        public decimal ComponentDiscount02 { get; set; }
        public decimal ComponentDiscount03 { get; set; }
        public bool ComponentAllowDeleteLine { get; set; }
    }
}
