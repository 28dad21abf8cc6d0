namespace MidaVo.Core.Model
{
    /// <summary>
    /// One application parameter (table AppParameters). A missing parameter reads as "" and false.
    /// </summary>
    public class AppParameterModel
    {
        public string ParameterID { get; set; } = "";
        public string StringValue { get; set; } = "";
        public bool BitValue { get; set; }
    }
}
