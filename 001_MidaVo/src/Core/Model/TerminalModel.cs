namespace MidaVo.Core.Model
{
    /// <summary>
    /// The device the application runs on (table Terminal).
    /// </summary>
    public class TerminalModel
    {
        public string CompanyID { get; set; }
        public string TerminalID { get; set; }
        public string HardwareID { get; set; }
        public string Description { get; set; }
        public string LicenceKey { get; set; }
        public bool IsActive { get; set; }
    }
}
