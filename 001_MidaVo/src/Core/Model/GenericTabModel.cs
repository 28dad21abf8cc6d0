/*
 * Holds a tab's position, ID, header text and two image values, with no behavior.
 */
namespace MidaVo.Core.Model
{
    public class GenericTabModel
    {
        public int Index { get; set; }
        public string ID { get; set; }
        public string HeaderText { get; set; }
        public string Image { get; set; }
        public string UnselectedImage { get; set; }
    }
}
