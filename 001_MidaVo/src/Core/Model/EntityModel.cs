/*
 * Holds one entity record as a flat set of read-write properties. Each property is a plain wrapper
 * around its own private field, with no validation, conversion or change notification, so any
 * value, including null, negative or out-of-range numbers, is stored and returned unchanged. The
 * only logic is in the constructor, which stamps CompanyID and the creation and update audit
 * members from SharedModel's current company and user and the local clock. Any property assigned
 * after construction replaces what the constructor put there, so audit values loaded from
 * elsewhere take effect as long as they are set after the object is created.
 */
using System;

namespace MidaVo.Core.Model
{
    /// <summary>
    /// No field has an initializer, so unset string members read null, numeric members read 0,
    /// booleans read false and BirthDate reads DateTime.MinValue; only the five members set in the
    /// constructor start with other values.
    /// </summary>
    public class EntityModel
    {
        /// <summary>
        /// SharedModel.currentCompany and SharedModel.currentUser must both be non-null when this
        /// runs; otherwise reading their IDs throws NullReferenceException, nothing here catches
        /// it, and no instance is returned.
        /// </summary>
        public EntityModel()
        {
            CompanyID = SharedModel.currentCompany.CompanyID;
            // DateTime.Now is read here and again for UpdateDate, so the two can differ by a few
            // ticks, and a test such as CreationDate == UpdateDate is not guaranteed to be true
            // for a fresh instance. Both values are local time, not UTC.
            CreationDate = DateTime.Now;
            // CreationUser and UpdateUser both start as the current user's ID, so a fresh instance
            // reads as created and last changed by the same user.
            CreationUser = SharedModel.currentUser.UserID;
            UpdateDate = DateTime.Now;
            UpdateUser = SharedModel.currentUser.UserID;
        }

        /// <summary>
        /// Filled by the constructor; assigning it later replaces the shared company's ID with no
        /// check that the new value names an existing company.
        /// </summary>
        private string _CompanyID;
        public string CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        /// <summary>
        /// Starts null because the constructor generates no identifier, so two new instances cannot
        /// be told apart by EntityID until one is assigned.
        /// </summary>
        private string entityID;
        public string EntityID
        {
            get { return entityID; }
            set { entityID = value; }
        }

        private string _SellerID;
        public string SellerID
        {
            get { return _SellerID; }
            set { _SellerID = value; }
        }

        /// <summary>
        /// A free string; the class does not restrict which type codes may be stored.
        /// </summary>
        private string entityType;
        public string EntityType
        {
            get { return entityType; }
            set { entityType = value; }
        }

        /// <summary>
        /// Name, ShortName and LegalName are independent; none is derived from another or trimmed
        /// to a length.
        /// </summary>
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _ShortName;
        public string ShortName
        {
            get { return _ShortName; }
            set { _ShortName = value; }
        }

        private string _LegalName;
        public string LegalName
        {
            get { return _LegalName; }
            set { _LegalName = value; }
        }

        private string _ContactName;
        public string ContactName
        {
            get { return _ContactName; }
            set { _ContactName = value; }
        }

        private string _ContactPhone;
        public string ContactPhone
        {
            get { return _ContactPhone; }
            set { _ContactPhone = value; }
        }

        private string _ContactMobilePhone;
        public string ContactMobilePhone
        {
            get { return _ContactMobilePhone; }
            set { _ContactMobilePhone = value; }
        }

        private string _ContactFaxNumber;
        public string ContactFaxNumber
        {
            get { return _ContactFaxNumber; }
            set { _ContactFaxNumber = value; }
        }

        private string _ContactEmail;
        public string ContactEmail
        {
            get { return _ContactEmail; }
            set { _ContactEmail = value; }
        }

        /// <summary>
        /// Address parts are separate free strings; nothing joins them or checks CountryID,
        /// VatRegionID or the demographic regions against each other.
        /// </summary>
        private string _AddressLine1;
        public string AddressLine1
        {
            get { return _AddressLine1; }
            set { _AddressLine1 = value; }
        }

        private string _AddressLine2;
        public string AddressLine2
        {
            get { return _AddressLine2; }
            set { _AddressLine2 = value; }
        }

        /// <summary>
        /// Kept as a string, so leading zeros and separators survive as given; no format or
        /// check-digit validation happens here.
        /// </summary>
        private string _FiscalNumber;
        public string FiscalNumber
        {
            get { return _FiscalNumber; }
            set { _FiscalNumber = value; }
        }

        private string _VatRegionID;
        public string VatRegionID
        {
            get { return _VatRegionID; }
            set { _VatRegionID = value; }
        }

        private string _CountryID;
        public string CountryID
        {
            get { return _CountryID; }
            set { _CountryID = value; }
        }

        private string _POBox;
        public string POBox
        {
            get { return _POBox; }
            set { _POBox = value; }
        }

        private string _Locality;
        public string Locality
        {
            get { return _Locality; }
            set { _Locality = value; }
        }

        private string _City;
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }

        private string _DemographicRegion01;
        public string DemographicRegion01
        {
            get { return _DemographicRegion01; }
            set { _DemographicRegion01 = value; }
        }

        private string _DemographicRegion02;
        public string DemographicRegion02
        {
            get { return _DemographicRegion02; }
            set { _DemographicRegion02 = value; }
        }

        private string _DemographicRegion03;
        public string DemographicRegion03
        {
            get { return _DemographicRegion03; }
            set { _DemographicRegion03 = value; }
        }

        private string _DemographicRegion04;
        public string DemographicRegion04
        {
            get { return _DemographicRegion04; }
            set { _DemographicRegion04 = value; }
        }

        /// <summary>
        /// Latitude and longitude are int, which holds no fraction, so a coordinate has to be
        /// turned into a whole number before it is assigned, and any decimal part is lost in that
        /// conversion.
        /// </summary>
        private int _GpsLatitude;
        public int GPSLatitude
        {
            get { return _GpsLatitude; }
            set { _GpsLatitude = value; }
        }

        private int _GpsLongitude;
        public int GPSLongitude
        {
            get { return _GpsLongitude; }
            set { _GpsLongitude = value; }
        }

        private string _DefaultDeliverAddressID;
        public string DefaultDeliverAddressID
        {
            get { return _DefaultDeliverAddressID; }
            set { _DefaultDeliverAddressID = value; }
        }

        private string _DiscountCode;
        public string DiscountCode
        {
            get { return _DiscountCode; }
            set { _DiscountCode = value; }
        }

        /// <summary>
        /// The financial and commercial discounts are decimal, so fractional values are kept
        /// exactly; no bound is applied, so values below zero or above 100 are stored as given.
        /// </summary>
        private decimal _DefaulFinancialDiscount;
        public decimal DefaulFinancialDiscount
        {
            get { return _DefaulFinancialDiscount; }
            set { _DefaulFinancialDiscount = value; }
        }

        private decimal _ComercialDiscount01;
        public decimal ComercialDiscount01
        {
            get { return _ComercialDiscount01; }
            set { _ComercialDiscount01 = value; }
        }

        private decimal _ComercialDiscount02;
        public decimal ComercialDiscount02
        {
            get { return _ComercialDiscount02; }
            set { _ComercialDiscount02 = value; }
        }

        private decimal _ComercialDiscount03;
        public decimal ComercialDiscount03
        {
            get { return _ComercialDiscount03; }
            set { _ComercialDiscount03 = value; }
        }

        private string _PaymentConditions;
        public string PaymentConditions
        {
            get { return _PaymentConditions; }
            set { _PaymentConditions = value; }
        }

        /// <summary>
        /// An int with no lower bound; nothing here relates it to PaymentConditions, which is a
        /// separate string.
        /// </summary>
        private int _PaymentDefaultDays;
        public int PaymentDefaultDays
        {
            get { return _PaymentDefaultDays; }
            set { _PaymentDefaultDays = value; }
        }

        private string _PriceListID;
        public string PriceListID
        {
            get { return _PriceListID; }
            set { _PriceListID = value; }
        }

        /// <summary>
        /// An int, unlike the decimal discounts above, so only whole percentages can be stored; 2.5
        /// would have to become 2 or 3 before assignment.
        /// </summary>
        private int _PriceIncreasePercentage;
        public int PriceIncreasePercentage
        {
            get { return _PriceIncreasePercentage; }
            set { _PriceIncreasePercentage = value; }
        }

        /// <summary>
        /// AllowCredit and the credit limit members that follow are independent fields; nothing
        /// here ties CreditLimitValue, CreditLimitDays or BadCreditLimitDays to AllowCredit being
        /// true.
        /// </summary>
        private bool _AllowCredit;
        public bool AllowCredit
        {
            get { return _AllowCredit; }
            set { _AllowCredit = value; }
        }

        private decimal _CreditLimitValue;
        public decimal CreditLimitValue
        {
            get { return _CreditLimitValue; }
            set { _CreditLimitValue = value; }
        }

        private int _CreditLimitDays;
        public int CreditLimitDays
        {
            get { return _CreditLimitDays; }
            set { _CreditLimitDays = value; }
        }

        private int _BadCreditLimitDays;
        public int BadCreditLimitDays
        {
            get { return _BadCreditLimitDays; }
            set { _BadCreditLimitDays = value; }
        }

        /// <summary>
        /// DateTime is a value type, so a missing birth date is DateTime.MinValue rather than null,
        /// and code reading it has to test for that value.
        /// </summary>
        private DateTime _BirthDate;
        public DateTime BirthDate
        {
            get { return _BirthDate; }
            set { _BirthDate = value; }
        }

        private string _NationalIdentityCard;
        public string NationalIdentityCard
        {
            get { return _NationalIdentityCard; }
            set { _NationalIdentityCard = value; }
        }

        private string _Observations;
        public string Observations
        {
            get { return _Observations; }
            set { _Observations = value; }
        }

        /// <summary>
        /// VisitDay and VisitOrder are ints with no range check; the class does not define which
        /// numbers stand for which day, or whether orders must be unique.
        /// </summary>
        private int _VisitDay;
        public int VisitDay
        {
            get { return _VisitDay; }
            set { _VisitDay = value; }
        }

        private int _VisitOrder;
        public int VisitOrder
        {
            get { return _VisitOrder; }
            set { _VisitOrder = value; }
        }

        private string _GroupCodeID;
        public string GroupCodeID
        {
            get { return _GroupCodeID; }
            set { _GroupCodeID = value; }
        }

        /// <summary>
        /// Stored as given; this class does not load or interpret the page it names.
        /// </summary>
        private string _AutoLoadDynPage;
        public string AutoLoadDynPage
        {
            get { return _AutoLoadDynPage; }
            set { _AutoLoadDynPage = value; }
        }

        /// <summary>
        /// HasContract and ContractNumber are stored separately; since no member links them, a
        /// number can be present while HasContract is false.
        /// </summary>
        private bool _HasContract;
        public bool HasContract
        {
            get { return _HasContract; }
            set { _HasContract = value; }
        }

        private string _ContractNumber;
        public string ContractNumber
        {
            get { return _ContractNumber; }
            set { _ContractNumber = value; }
        }

        private bool _AllowPostDatedCheck;
        public bool AllowPostDatedCheck
        {
            get { return _AllowPostDatedCheck; }
            set { _AllowPostDatedCheck = value; }
        }

        /// <summary>
        /// The free string and numeric fields carry no meaning inside this class; they are stored
        /// and returned as given.
        /// </summary>
        private string _FreeField01;
        public string FreeField01
        {
            get { return _FreeField01; }
            set { _FreeField01 = value; }
        }

        private string _FreeField02;
        public string FreeField02
        {
            get { return _FreeField02; }
            set { _FreeField02 = value; }
        }

        private string _FreeField03;
        public string FreeField03
        {
            get { return _FreeField03; }
            set { _FreeField03 = value; }
        }

        private int _FreeNumericField01;
        public int FreeNumericField01
        {
            get { return _FreeNumericField01; }
            set { _FreeNumericField01 = value; }
        }

        private int _FreeNumericField02;
        public int FreeNumericField02
        {
            get { return _FreeNumericField02; }
            set { _FreeNumericField02 = value; }
        }

        private int _FreeNumericField03;
        public int FreeNumericField03
        {
            get { return _FreeNumericField03; }
            set { _FreeNumericField03 = value; }
        }

        /// <summary>
        /// The constructor does not set IsNew, so a freshly constructed instance reports false
        /// until a caller sets it to true.
        /// </summary>
        private bool _IsNew;
        public bool IsNew
        {
            get { return _IsNew; }
            set { _IsNew = value; }
        }

        /// <summary>
        /// The allowed and blocked document and payment types are single strings; the class neither
        /// parses them nor checks that an allowed list and its blocked counterpart do not overlap.
        /// </summary>
        private string _AllowedDocumentTypes;
        public string AllowedDocumentTypes
        {
            get { return _AllowedDocumentTypes; }
            set { _AllowedDocumentTypes = value; }
        }

        private string _BlockedDocumentTypes;
        public string BlockedDocumentTypes
        {
            get { return _BlockedDocumentTypes; }
            set { _BlockedDocumentTypes = value; }
        }

        private string _AllowedPaymentTypes;
        public string AllowedPaymentTypes
        {
            get { return _AllowedPaymentTypes; }
            set { _AllowedPaymentTypes = value; }
        }

        private string _BlockedPaymentTypes;
        public string BlockedPaymentTypes
        {
            get { return _BlockedPaymentTypes; }
            set { _BlockedPaymentTypes = value; }
        }

        private bool _UsesOtherTaxes;
        public bool UsesOtherTaxes
        {
            get { return _UsesOtherTaxes; }
            set { _UsesOtherTaxes = value; }
        }

        private string _DefaultRoutCode;
        public string DefaultRoutCode
        {
            get { return _DefaultRoutCode; }
            set { _DefaultRoutCode = value; }
        }

        private string _DistributorID;
        public string DistributorID
        {
            get { return _DistributorID; }
            set { _DistributorID = value; }
        }

        private int _MinimumMargin;
        public int MinimumMargin
        {
            get { return _MinimumMargin; }
            set { _MinimumMargin = value; }
        }

        /// <summary>
        /// No property setter touches UpdatedFlag, so changing other members leaves it as it was;
        /// callers that track edits must set it themselves.
        /// </summary>
        private bool _UpdatedFlag;
        public bool UpdatedFlag
        {
            get { return _UpdatedFlag; }
            set { _UpdatedFlag = value; }
        }

        private string _PosTypeID;
        public string PosTypeID
        {
            get { return _PosTypeID; }
            set { _PosTypeID = value; }
        }

        private string _ExternalCode;
        public string ExternalCode
        {
            get { return _ExternalCode; }
            set { _ExternalCode = value; }
        }

        /// <summary>
        /// Status is a free string; the class defines no status values and nothing here changes it.
        /// </summary>
        private string _Status;
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private bool _IsGeneric;
        public bool IsGeneric
        {
            get { return _IsGeneric; }
            set { _IsGeneric = value; }
        }

        private string _AnalyticDimension1;
        public string AnalyticDimension1
        {
            get { return _AnalyticDimension1; }
            set { _AnalyticDimension1 = value; }
        }

        private string _AnalyticDimension2;
        public string AnalyticDimension2
        {
            get { return _AnalyticDimension2; }
            set { _AnalyticDimension2 = value; }
        }

        private string _AnalyticDimension3;
        public string AnalyticDimension3
        {
            get { return _AnalyticDimension3; }
            set { _AnalyticDimension3 = value; }
        }

        private string _AnalyticDimension4;
        public string AnalyticDimension4
        {
            get { return _AnalyticDimension4; }
            set { _AnalyticDimension4 = value; }
        }

        private DateTime _CreationDate;
        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }

        private string _CreationUser;
        public string CreationUser
        {
            get { return _CreationUser; }
            set { _CreationUser = value; }
        }

        /// <summary>
        /// Only the constructor stamps UpdateDate and UpdateUser; later property changes do not
        /// refresh them, so an edit must assign both explicitly to be recorded.
        /// </summary>
        private DateTime _UpdateDate;
        public DateTime UpdateDate
        {
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
        }

        private string _UpdateUser;
        public string UpdateUser
        {
            get { return _UpdateUser; }
            set { _UpdateUser = value; }
        }

        private string _EntityGroupID;
        public string EntityGroupID
        {
            get { return _EntityGroupID; }
            set { _EntityGroupID = value; }
        }

        /// <summary>
        /// Holds another entity's ID as a plain string; no reference to, or existence check on,
        /// another EntityModel is made.
        /// </summary>
        private string _MainEntityID;
        public string MainEntityID
        {
            get { return _MainEntityID; }
            set { _MainEntityID = value; }
        }

        private string _AccountingID;
        public string AccountingID
        {
            get { return _AccountingID; }
            set { _AccountingID = value; }
        }

        private string _ExpeditionModeID;
        public string ExpeditionModeID
        {
            get { return _ExpeditionModeID; }
            set { _ExpeditionModeID = value; }
        }

        private string _DefaultBank;
        public string DefaultBank
        {
            get { return _DefaultBank; }
            set { _DefaultBank = value; }
        }

        /// <summary>
        /// Stored only; no member of this class compares any document value against it.
        /// </summary>
        private decimal _MinimumDocumentAccountingValue;
        public decimal MinimumDocumentAccountingValue
        {
            get { return _MinimumDocumentAccountingValue; }
            set { _MinimumDocumentAccountingValue = value; }
        }

        /// <summary>
        /// A free string with no fixed set of allowed values in this class.
        /// </summary>
        private string _CreditLimitType;
        public string CreditLimitType
        {
            get { return _CreditLimitType; }
            set { _CreditLimitType = value; }
        }

        /// <summary>
        /// PayedValueCreditPercent, PayedValue and SoldValue are stored independently; no member
        /// computes one from the others, so they stay consistent only if the caller sets them
        /// together.
        /// </summary>
        private decimal _PayedValueCreditPercent;
        public decimal PayedValueCreditPercent
        {
            get { return _PayedValueCreditPercent; }
            set { _PayedValueCreditPercent = value; }
        }

        private decimal _PayedValue;
        public decimal PayedValue
        {
            get { return _PayedValue; }
            set { _PayedValue = value; }
        }

        private decimal _SoldValue;
        public decimal SoldValue
        {
            get { return _SoldValue; }
            set { _SoldValue = value; }
        }

        private string _ChainID;
        public string ChainID
        {
            get { return _ChainID; }
            set { _ChainID = value; }
        }
    }
}
