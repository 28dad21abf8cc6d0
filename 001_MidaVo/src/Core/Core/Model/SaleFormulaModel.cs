namespace MidaVo.Core.Core.Model
{
    /// <summary>
    /// A sales formula (table SalesFormulas) an article's price is worked out with.
    /// </summary>
    public class SaleFormulaModel
    {
        public string FormulaID { get; set; }
        public int NumberOfVariables { get; set; }
        public string Description { get; set; }
        public string DescriptionVariableA { get; set; }
        public string DescriptionVariableB { get; set; }
        public string DescriptionVariableC { get; set; }
        public string Formula { get; set; }
    }
}
