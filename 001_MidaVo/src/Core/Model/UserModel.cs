/*
 * Holds one user row with identity, licence, default, profile and contact fields, and no
 * behaviour.
 */
namespace MidaVo.Core.Model
{
    /// <summary>
    /// The application user (table Users).
    /// </summary>
    public class UserModel
    {
        public string CompanyID { get; set; }
        public string UserID { get; set; }
        public string UserName { get; set; }
        public string CompleteName { get; set; }
        public string Password { get; set; }
        public string LicenceKey { get; set; }
        public string DefaultLanguage { get; set; }
        public string DefaultVehiclePlateNumber { get; set; }
        public string ProfileID { get; set; }
        public bool IsBackOfficeUser { get; set; }
        public bool IsAdminUser { get; set; }
        public string ContactMobilePhone { get; set; }
        public string TerminalID { get; set; }
        public string DefaultWarehouseID { get; set; }
        /// <summary>
        /// Starts as "*" rather than null. Only this and NotificationsToken have non-null defaults;
        /// every other string starts null.
        /// </summary>
        public string AllowedDocumentTypes { get; set; } = "*";
        public string ContactEmail { get; set; }
        /// <summary>
        /// Starts as "" so reading it never gives null unless a caller assigns null.
        /// </summary>
        public string NotificationsToken { get; set; } = "";
        public string HeadWarehouseID { get; set; }
        public string ExternalCode { get; set; }
    }
}
