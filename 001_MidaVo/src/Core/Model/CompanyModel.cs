/*
 * A mutable record of a company, with get/set properties and no logic. It holds names, tax
 * identifiers, two currencies, printed contact details, a legal address, GPS coordinates and audit
 * stamps. Each currency is held twice, as an id string and as a CurrencyModel object, and the two
 * are never kept in step. With no constructor, every field starts at its type default.
 */
using System;
using MidaVo.Core.Core.Model;

namespace MidaVo.Core.Model
{
    public class CompanyModel
    {
        private string _CompanyID;
        private string _CompanyName;
        private string _OfficialName;
        /// <summary>
        /// OfficialCurrencyID and OfficialCurrency1ID are plain ids. The matching OfficialCurrency
        /// and OfficialCurrency1 objects further down are separate fields, and setting one does not
        /// load or change the other.
        /// </summary>
        private string _OfficialCurrencyID;
        private string _OfficialCurrency1ID;
        private string _VatNumber;
        private string _VatRegionID;
        private string _CountryID;
        /// <summary>
        /// The print fields and the legal address fields below are two independent groups;
        /// assigning one does not fill the other.
        /// </summary>
        private string _PrintAddressLine1;
        private string _PrintAddressLine2;
        private string _PrintZipCode;
        private string _PrintPhoneNumber;
        private string _PrintFaxNumber;
        private string _PrintEmail;
        private string _PrintCommercialRegistrationInfo;
        /// <summary>
        /// Held as int, so whole numbers only; both start at 0 when never assigned.
        /// </summary>
        private int _GpsLatitude;
        private int _GpsLongitude;
        private string _LegalAddressDetail;
        private string _LegalStreetName;
        private string _LegalBuildingNumber;
        private string _LegalPostalCode;
        private string _LegalCity;
        private string _LegalRegion;
        private string _LegalCompanyID;
        /// <summary>
        /// The class has no constructor, unlike ArticleModel, so these stay at DateTime.MinValue
        /// and null until a caller sets them.
        /// </summary>
        private DateTime _CreationDate;
        private string _CreationUser;
        private DateTime _UpdateDate;
        private string _UpdateUser;

        public string CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }

        public string OfficialName
        {
            get { return _OfficialName; }
            set { _OfficialName = value; }
        }

        public string OfficialCurrencyID
        {
            get { return _OfficialCurrencyID; }
            set { _OfficialCurrencyID = value; }
        }

        public string OfficialCurrency1ID
        {
            get { return _OfficialCurrency1ID; }
            set { _OfficialCurrency1ID = value; }
        }

        public string VatNumber
        {
            get { return _VatNumber; }
            set { _VatNumber = value; }
        }

        public string VatRegionID
        {
            get { return _VatRegionID; }
            set { _VatRegionID = value; }
        }

        public string CountryID
        {
            get { return _CountryID; }
            set { _CountryID = value; }
        }

        public string PrintAddressLine1
        {
            get { return _PrintAddressLine1; }
            set { _PrintAddressLine1 = value; }
        }

        public string PrintAddressLine2
        {
            get { return _PrintAddressLine2; }
            set { _PrintAddressLine2 = value; }
        }

        public string PrintZipCode
        {
            get { return _PrintZipCode; }
            set { _PrintZipCode = value; }
        }

        public string PrintPhoneNumber
        {
            get { return _PrintPhoneNumber; }
            set { _PrintPhoneNumber = value; }
        }

        public string PrintFaxNumber
        {
            get { return _PrintFaxNumber; }
            set { _PrintFaxNumber = value; }
        }

        public string PrintEmail
        {
            get { return _PrintEmail; }
            set { _PrintEmail = value; }
        }

        public string PrintCommercialRegistrationInfo
        {
            get { return _PrintCommercialRegistrationInfo; }
            set { _PrintCommercialRegistrationInfo = value; }
        }

        public int GpsLatitude
        {
            get { return _GpsLatitude; }
            set { _GpsLatitude = value; }
        }

        public int GpsLongitude
        {
            get { return _GpsLongitude; }
            set { _GpsLongitude = value; }
        }

        public string LegalAddressDetail
        {
            get { return _LegalAddressDetail; }
            set { _LegalAddressDetail = value; }
        }

        public string LegalStreetName
        {
            get { return _LegalStreetName; }
            set { _LegalStreetName = value; }
        }

        public string LegalBuildingNumber
        {
            get { return _LegalBuildingNumber; }
            set { _LegalBuildingNumber = value; }
        }

        public string LegalPostalCode
        {
            get { return _LegalPostalCode; }
            set { _LegalPostalCode = value; }
        }

        public string LegalCity
        {
            get { return _LegalCity; }
            set { _LegalCity = value; }
        }

        public string LegalRegion
        {
            get { return _LegalRegion; }
            set { _LegalRegion = value; }
        }

        public string LegalCompanyID
        {
            get { return _LegalCompanyID; }
            set { _LegalCompanyID = value; }
        }

        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }

        public string CreationUser
        {
            get { return _CreationUser; }
            set { _CreationUser = value; }
        }

        public DateTime UpdateDate
        {
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
        }

        public string UpdateUser
        {
            get { return _UpdateUser; }
            set { _UpdateUser = value; }
        }

        private CurrencyModel _OfficialCurrency;
        /// <summary>
        /// Can be null even when OfficialCurrencyID is set, since only callers populate it.
        /// </summary>
        public CurrencyModel OfficialCurrency
        {
            get { return _OfficialCurrency; }
            set { _OfficialCurrency = value; }
        }
        private CurrencyModel _OfficialCurrency1;
        /// <summary>
        /// The second currency object, independent of OfficialCurrency1ID in the same way.
        /// </summary>
        public CurrencyModel OfficialCurrency1
        {
            get { return _OfficialCurrency1; }
            set { _OfficialCurrency1 = value; }
        }
    }
}
