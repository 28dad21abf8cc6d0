/*
 * Holds one payment line recorded against a document: the document it belongs to, the method and
 * currency used, the amount in payment and official currency, flags for the kind of payment, check
 * details, audit fields and interest figures. The class has no logic of its own. Every property
 * reads and writes its backing field unchanged, so the code that fills it must keep the amounts,
 * the exchange rate and the type flags consistent.
 */
using System;

namespace MidaVo.Core.Model
{
    public class DocumentAccountingPaymentModel
    {
        #region Fields
        /// <summary>
        /// Reference strings start as null, and DocumentYear and PaymentLine start at 0, until a
        /// caller assigns them.
        /// </summary>
        private string _CompanyID;
        private string _DocumentSerie;
        private string _DocumentNumber;
        private string _DocumentID;
        private string _DocumentTypeId;
        private int _DocumentYear = 0;
        private int _PaymentLine = 0;
        /// <summary>
        /// DocumentDate is not initialised, so it holds DateTime.MinValue until set. The same
        /// applies to CheckDate, CreationDate and UpdateDate.
        /// </summary>
        private DateTime _DocumentDate;

        private string _PaymentMethodID;
        private string _CurrencyId;
        private string _Signal;
        /// <summary>
        /// PointsTaken is a decimal starting at 0. It is stored as given and is not tied to
        /// IsPoints by any code here.
        /// </summary>
        private decimal _PointsTaken = 0;

        /// <summary>
        /// The three amounts are stored independently. Nothing here derives the official-currency
        /// value from the payment-currency value and the rate, so a caller changing one must update
        /// the others itself.
        /// </summary>
        private decimal _PaydValueInPaymentCurrency = 0;
        private decimal _ExchandeRatePaymentCurrency = 0;
        private decimal _PaydValueInOfficialCurrency = 0;

        /// <summary>
        /// The payment-kind flags are independent booleans, all false on a new instance. The class
        /// does not stop several from being true at once, or all of them from being false.
        /// </summary>
        private bool _IsCash = false;
        private bool _IsCard = false;
        private bool _IsCredit = false;
        private bool _IsPoints = false;
        private bool _IsSupplierVoucher = false;
        private bool _IsVoucherReceive = false;
        private bool _IsTPA = false;
        private bool _IsCheck = false;

        /// <summary>
        /// The check fields are kept whatever the flags say. Setting IsCheck to false clears none
        /// of them.
        /// </summary>
        private string _CheckBankID;
        private DateTime _CheckDate;
        private string _CheckNumber;
        private string _CheckIdentification;
        private bool _IsPostDatedCheck = false;

        private string _TerminalId;
        private string _Observation;

        /// <summary>
        /// SystemIntegrated and ExternalSystemIntegrated are separate flags, both false on a new
        /// instance. IsDeleted is only a flag: setting it removes nothing from this object.
        /// </summary>
        private bool _SystemIntegrated = false;
        private bool _ExternalSystemIntegrated = false; 
        private DateTime _CreationDate;
        private string _CreationUser;
        private DateTime _UpdateDate;
        private string _UpdateUser;
        private bool _IsDeleted = false;

        /// <summary>
        /// The interest figures are stored as given. InterestValue is not computed from
        /// InterestRate and InterestExceededDays here, so callers must keep the three in step.
        /// </summary>
        private int _InterestExceededDays = 0;
        private decimal _InterestRate = 0;
        private decimal _InterestValue = 0;

        #endregion

        #region Properties

        /// <summary>
        /// Each property below passes straight through to its backing field, with no validation,
        /// conversion or change notification.
        /// </summary>
        public string CompanyID { get { return _CompanyID; } 
            set { _CompanyID = value; } }

        public string DocumentSerie { get { return _DocumentSerie; } 
            set { _DocumentSerie = value; } }

        public string DocumentNumber { get { return _DocumentNumber; } 
            set { _DocumentNumber = value; } }

        public string DocumentID { get { return _DocumentID; } 
            set { _DocumentID = value; } }

        public string DocumentTypeId { get { return _DocumentTypeId; } 
            set { _DocumentTypeId = value; } }

        public int DocumentYear { get { return _DocumentYear; } 
            set { _DocumentYear = value; } }

        public int PaymentLine { get { return _PaymentLine; } 
            set { _PaymentLine = value; } }

        public DateTime DocumentDate { get { return _DocumentDate; } 
            set { _DocumentDate = value; } }

        public string PaymentMethodID { get { return _PaymentMethodID; } 
            set { _PaymentMethodID = value; } }

        public string CurrencyId { get { return _CurrencyId; } 
            set { _CurrencyId = value; } }

        public string Signal { get { return _Signal; } 
            set { _Signal = value; } }

        public decimal PointsTaken { get { return _PointsTaken; } 
            set { _PointsTaken = value; } }

        public decimal PaydValueInPaymentCurrency { get { return _PaydValueInPaymentCurrency; } 
            set { _PaydValueInPaymentCurrency = value; } }

        /// <summary>
        /// The rate is stored as given, and the default of 0 is not checked against the two
        /// amounts.
        /// </summary>
        public decimal ExchandeRatePaymentCurrency { get { return _ExchandeRatePaymentCurrency; } 
            set { _ExchandeRatePaymentCurrency = value; } }

        public decimal PaydValueInOfficialCurrency { get { return _PaydValueInOfficialCurrency; } 
            set { _PaydValueInOfficialCurrency = value; } }

        public bool IsCash { get { return _IsCash; } 
            set { _IsCash = value; } }

        public bool IsCard { get { return _IsCard; } set { _IsCard = value; } }

        public bool IsCredit { get { return _IsCredit; } 
            set { _IsCredit = value; } }

        public bool IsPoints { get { return _IsPoints; } 
            set { _IsPoints = value; } }

        public bool IsSupplierVoucher { get { return _IsSupplierVoucher; } 
            set { _IsSupplierVoucher = value; } }
    
        public bool IsVoucherReceive { get { return _IsVoucherReceive; } 
            set { _IsVoucherReceive = value; } }

        public bool IsTPA { get { return _IsTPA; } 
            set { _IsTPA = value; } }

        public bool IsCheck { get { return _IsCheck; } 
            set { _IsCheck = value; } }

        public string CheckBankID { get { return _CheckBankID; } 
            set { _CheckBankID = value; } }

        public DateTime CheckDate { get { return _CheckDate; } 
            set { _CheckDate = value; } }

        public string CheckNumber { get { return _CheckNumber; } 
            set { _CheckNumber = value; } }

        public string CheckIdentification { get { return _CheckIdentification; } 
            set { _CheckIdentification = value; } }

        public bool IsPostDatedCheck { get { return _IsPostDatedCheck; } 
            set { _IsPostDatedCheck = value; } }

        public string TerminalId { get { return _TerminalId; } 
            set { _TerminalId = value; } }

        public string Observation { get { return _Observation; } 
            set { _Observation = value; } }

        public bool SystemIntegrated { get { return _SystemIntegrated; } 
            set { _SystemIntegrated = value; } }

        public bool ExternalSystemIntegrated { get { return _ExternalSystemIntegrated; } 
            set{_ExternalSystemIntegrated = value; } }

        public System.DateTime CreationDate { get { return _CreationDate; } 
            set { _CreationDate = value; } }

        public string CreationUser { get { return _CreationUser; } 
            set { _CreationUser = value; } }

        public System.DateTime UpdateDate { get { return _UpdateDate; } 
            set { _UpdateDate = value; } }

        public string UpdateUser { get { return _UpdateUser; } 
            set { _UpdateUser = value; } }

        public bool IsDeleted { get { return _IsDeleted; } 
            set { _IsDeleted = value; } }
            
        public int InterestExceededDays { get { return _InterestExceededDays; } 
            set { _InterestExceededDays = value; } }

        public decimal InterestRate { get { return _InterestRate; } 
            set { _InterestRate = value; } }

        public decimal InterestValue { get { return _InterestValue; } 
            set { _InterestValue = value; } }
        
        #endregion
    }
}
