/*
 * Holds one line of an accounting document as plain mutable state: the document the line belongs
 * to, the earlier document it settles, the amounts involved and audit data. No property validates
 * or derives anything, because every getter returns its backing field and every setter overwrites
 * it. DocumentAccountingModel keeps these lines in a list and reads PayedDocumentSignal,
 * PayedDocumentInPaymentValue, InterestValue and IsToDelete to build its totals, so those four
 * fields decide how a line affects the document. All defaults come from the field initializers,
 * since the constructor is empty.
 */
using System;





namespace MidaVo.Core.Model
{
    /// <summary>
    /// Classe que representa uma linha de um documento contabilistico
    /// </summary>
    public class DocumentAccountingLineModel
    {

        /// <summary>
        /// The text fields default to empty strings, so their getters return null only if a caller
        /// assigns null explicitly.
        /// </summary>
        private string _CompanyID = "";

        private string _DocumentSerie = "";
        private string _DocumentNumber = "";
        /// <summary>
        /// Starts at -1 and stays there until a caller assigns a number; nothing in this class
        /// numbers lines or checks that numbers are unique within a document.
        /// </summary>
        private int _DocumentLineNumber = -1;
        private string _DocumentID = "";
        private string _DocumentTypeId = "";
        private string _PayedDocumentSerie = "";
        private string _PayedDocumentID = "";
        private string _PayedDocumentNumber = "";
        private string _PayedDocumentTypeId = "";
        /// <summary>
        /// Defaults to 1900 rather than 0, so an unassigned year still reads as a four-digit value.
        /// </summary>
        private int _PayedDocumentYear = 1900;
        /// <summary>
        /// Each DateTime.Now default is read separately when the object is built, so the date
        /// fields hold local time and can differ from each other by a few ticks.
        /// </summary>
        private DateTime _DocumentDate = DateTime.Now;
        /// <summary>
        /// Money fields are stored unrounded; rounding to the official currency's display digits
        /// happens only when DocumentAccountingModel sums them.
        /// </summary>
        private decimal _PayedDocumentValue = decimal.Zero;
        private decimal _PayedDocumentPayedValue = decimal.Zero;
        /// <summary>
        /// Free text kept apart from the numeric amounts; setting PayedDocumentValue does not
        /// update it.
        /// </summary>
        private string _PayedDocumentExtendedValue = "";
        private DateTime _PayedDocumentDate = DateTime.Now;
        private DateTime _PaymentDateLimit = DateTime.Now;
        private decimal _PayedDocumentTaxableValue = decimal.Zero;
        private decimal _PayedDocumentTaxValue = decimal.Zero;
        private string _PayedDocumentUserId = "";
        /// <summary>
        /// DocumentAccountingModel counts only the exact strings "+" and "-": "+" lines add their
        /// in-payment value and "-" lines subtract it. The empty default matches neither, so a new
        /// line contributes nothing to DocumentValue, DocumentGrossValue or InterestTotalValue
        /// until its signal is set.
        /// </summary>
        private string _PayedDocumentSignal = "";
        private string _CurrencyId = "";

        private string _UserId = "";
        private string _EntityId = "";
        private string _EntityType = "";
        private string _EntityName = "";
        private string _EntityFiscalNumber = "";
        /// <summary>
        /// Rate and value are independent fields; neither setter recalculates the other.
        /// </summary>
        private decimal _FinancialDiscountRate = decimal.Zero;
        private decimal _FinancialDiscountValue = decimal.Zero;
        /// <summary>
        /// Amount settled on this line in the current document. For example, a "+" line with 100
        /// and a "-" line with 30 give a document total of 70 before interest. A value of zero or
        /// below also keeps this line's InterestValue out of InterestTotalValue.
        /// </summary>
        private decimal _PayedDocumentInPaymentValue = decimal.Zero;
        private decimal _PayedDocumentOwedValue = decimal.Zero;
        private string _Observation = "";
        private bool _SystemIntegrated = false;
        private bool _ExternalSystemIntegrated = false;
        private DateTime _CreationDate = DateTime.Now;
        private string _CreationUser = "";
        private DateTime _UpdateDate = DateTime.Now;
        private string _UpdateUser = "";
        private string _ExternalDocumentNumber = "";
        /// <summary>
        /// Stored only; the parent's interest total reads InterestValue directly, so changing the
        /// day count alone changes no total.
        /// </summary>
        private int _InterestExceededDays = 0;
        private decimal _InterestRate = decimal.Zero;
        /// <summary>
        /// Counted in InterestTotalValue only when PayedDocumentInPaymentValue is above zero, the
        /// signal is "+" and the line is not flagged IsToDelete.
        /// </summary>
        private decimal _InterestValue = 0;
        /// <summary>
        /// A flagged line stays in the list; the receipt totals skip it.
        /// </summary>
        private bool _IsToDelete = false;

        /// <summary>
        /// A new instance has signal "" and IsToDelete false, so it affects no document total until
        /// those are set.
        /// </summary>
        public DocumentAccountingLineModel()
        {
        }


        

       

        /// <summary>
        /// Empresa
        /// </summary>
        public string CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        /// <summary>
        /// Serie do documento
        /// </summary>
        public string DocumentSerie
        {
            get { return _DocumentSerie; }
            set { _DocumentSerie = value; }
        }

        /// <summary>
        /// Numero
        /// </summary>
        public string DocumentNumber
        {
            get { return _DocumentNumber; }
            set { _DocumentNumber = value; }
        }

        /// <summary>
        /// DocumentLineNumber
        /// </summary>
        public int DocumentLineNumber
        {
            // Any int is accepted, including the -1 default and numbers already used by another
            // line.
            get { return _DocumentLineNumber; }
            set { _DocumentLineNumber = value; }
        }

        /// <summary>
        /// DocumentID
        /// </summary>
        public string DocumentID
        {
            get { return _DocumentID; }
            set { _DocumentID = value; }
        }
        /// <summary>
        /// DocumentTypeId
        /// </summary>
        public string DocumentTypeId
        {
            get { return _DocumentTypeId; }
            set { _DocumentTypeId = value; }
        }

        /// <summary>
        /// PayedDocumentSerie
        /// </summary>
        public string PayedDocumentSerie
        {
            get { return _PayedDocumentSerie; }
            set { _PayedDocumentSerie = value; }
        }

        /// <summary>
        /// PayedDocumentID
        /// </summary>
        public string PayedDocumentID
        {
            get { return _PayedDocumentID; }
            set { _PayedDocumentID = value; }
        }

        /// <summary>
        /// PayedDocumentNumber
        /// </summary>
        public string PayedDocumentNumber
        {
            get { return _PayedDocumentNumber; }
            set { _PayedDocumentNumber = value; }
        }
        /// <summary>
        /// PayedDocumentTypeId
        /// </summary>
        public string PayedDocumentTypeId
        {
            get { return _PayedDocumentTypeId; }
            set { _PayedDocumentTypeId = value; }
        }

        /// <summary>
        /// PayedDocumentYear
        /// </summary>
        public int PayedDocumentYear
        {
            // No range check, so 0 or negative years are accepted as they are.
            get { return _PayedDocumentYear; }
            set { _PayedDocumentYear = value; }
        }

        /// <summary>
        /// Data do documento
        /// </summary>
        public DateTime DocumentDate
        {
            get { return _DocumentDate; }
            set { _DocumentDate = value; }
        }


      
       

      
        /// <summary>
        /// PayedDocumentValue
        /// </summary>
        public decimal PayedDocumentValue
        {
            // The parent totals read PayedDocumentInPaymentValue, not this field, so this value
            // can differ from the amount being paid now.
            get { return _PayedDocumentValue; }
            set { _PayedDocumentValue = value; }
        }

        /// <summary>
        /// PayedDocumentPayedValue
        /// </summary>
        public decimal PayedDocumentPayedValue
        {
            // Stored separately from PayedDocumentValue and PayedDocumentOwedValue; the class does
            // not keep the three consistent with each other.
            get { return _PayedDocumentPayedValue; }
            set { _PayedDocumentPayedValue = value; }
        }

        /// <summary>
        /// PayedDocumentExtendedValue
        /// </summary>
        public string PayedDocumentExtendedValue
        {
            get { return _PayedDocumentExtendedValue; }
            set { _PayedDocumentExtendedValue = value; }
        }

        /// <summary>
        /// PayedDocumentDate
        /// </summary>
        public DateTime PayedDocumentDate
        {
            get { return _PayedDocumentDate; }
            set { _PayedDocumentDate = value; }
        }

        /// <summary>
        /// PaymentDateLimit
        /// </summary>
        public DateTime PaymentDateLimit
        {
            get { return _PaymentDateLimit; }
            set { _PaymentDateLimit = value; }
        }

        /// <summary>
        /// PayedDocumentTaxableValue
        /// </summary>
        public decimal PayedDocumentTaxableValue
        {
            get { return _PayedDocumentTaxableValue; }
            set { _PayedDocumentTaxableValue = value; }
        }

        /// <summary>
        /// PayedDocumentTaxValue
        /// </summary>
        public decimal PayedDocumentTaxValue
        {
            get { return _PayedDocumentTaxValue; }
            set { _PayedDocumentTaxValue = value; }
        }

        /// <summary>
        /// PayedDocumentUserId
        /// </summary>
        public string PayedDocumentUserId
        {
            get { return _PayedDocumentUserId; }
            set { _PayedDocumentUserId = value; }
        }

        /// <summary>
        /// PayedDocumentSignal
        /// </summary>
        public string PayedDocumentSignal
        {
            // The parent compares this with exact string equality, so text such as " +" with a
            // space, or any other value, is left out of every total.
            get { return _PayedDocumentSignal; }
            set { _PayedDocumentSignal = value; }
        }


       

      

        
        /// <summary>
        /// Id da Moeda
        /// </summary>
        public string CurrencyId
        {
            get { return _CurrencyId; }
            set { _CurrencyId = value; }
        }

      
        /// <summary>
        /// Id do utilizador
        /// </summary>
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
      
        /// <summary>
        /// EntityId
        /// </summary>
        public string EntityId
        {
            get { return _EntityId; }
            set { _EntityId = value; }
        }

        /// <summary>
        /// EntityType
        /// </summary>
        public string EntityType
        {
            get { return _EntityType; }
            set { _EntityType = value; }
        }/// <summary>
        /// EntityName
        /// </summary>
        public string EntityName
        {
            get { return _EntityName; }
            set { _EntityName = value; }
        }


        /// <summary>
        /// EntityFiscalNumber
        /// </summary>
        public string EntityFiscalNumber
        {
            get { return _EntityFiscalNumber; }
            set { _EntityFiscalNumber = value; }
        }

        /// <summary>
        /// FinancialDiscountRate
        /// </summary>
        public decimal FinancialDiscountRate
        {
            get { return _FinancialDiscountRate; }
            set { _FinancialDiscountRate = value; }
        }

        /// <summary>
        /// FinancialDiscountValue
        /// </summary>
        public decimal FinancialDiscountValue
        {
            get { return _FinancialDiscountValue; }
            set { _FinancialDiscountValue = value; }
        }

        /// <summary>
        /// PayedDocumentInPaymentValue
        /// </summary>
        public decimal PayedDocumentInPaymentValue
        {
            // Returns the stored amount without a sign; the parent applies the sign from
            // PayedDocumentSignal when it sums.
            get {             
                return _PayedDocumentInPaymentValue; 
            }
            set { _PayedDocumentInPaymentValue = value; }
        }

        /// <summary>
        /// PayedDocumentOwedValue
        /// </summary>
        public decimal PayedDocumentOwedValue
        {
            get { return _PayedDocumentOwedValue; }
            set { _PayedDocumentOwedValue = value; }
        }

        /// <summary>
        /// Observacao
        /// </summary>
        public string Observation
        {
            get { return _Observation; }
            set { _Observation = value; }
        }
        /// <summary>
        /// SystemIntegrated
        /// </summary>
        public bool SystemIntegrated
        {
            // Plain flags; neither this one nor ExternalSystemIntegrated is read by the totals in
            // DocumentAccountingModel.
            get { return _SystemIntegrated; }
            set { _SystemIntegrated = value; }
        }

        /// <summary>
        /// ExternalSystemIntegrated
        /// </summary>
        public bool ExternalSystemIntegrated
        {
            get { return _ExternalSystemIntegrated; }
            set { _ExternalSystemIntegrated = value; }
        }
        /// <summary>
        /// CreationDate
        /// </summary>
        public DateTime CreationDate
        {
            // CreationDate and UpdateDate both start at construction time; setting UpdateUser does
            // not refresh UpdateDate.
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }

        /// <summary>
        /// CreationUser
        /// </summary>
        public string CreationUser
        {
            get { return _CreationUser; }
            set { _CreationUser = value; }
        }

        /// <summary>
        /// UpdateDate
        /// </summary>
        public DateTime UpdateDate
        {
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
        }

        /// <summary>
        /// UpdateUser
        /// </summary>
        public string UpdateUser
        {
            get { return _UpdateUser; }
            set { _UpdateUser = value; }
        }

        /// <summary>
        /// Número externo
        /// </summary>
        public string ExternalDocumentNumber
        {
            get { return _ExternalDocumentNumber; }
            set { _ExternalDocumentNumber = value; }
        }

        /// <summary>
        /// InterestExceededDays
        /// </summary>
        public int InterestExceededDays
        {
            get { return _InterestExceededDays; }
            set { _InterestExceededDays = value; }
        }
        /// <summary>
        /// InterestRate
        /// </summary>
        public decimal InterestRate
        {
            // The line interest total does not check this rate. Only payments are filtered on
            // InterestRate above zero, so a line with rate zero still adds its InterestValue.
            get { return _InterestRate; }
            set { _InterestRate = value; }
        }

        /// <summary>
        /// InterestValue
        /// </summary>
        public decimal InterestValue
        {
            // Taken as a ready amount; nothing in this class computes it from InterestRate or
            // InterestExceededDays.
            get { return _InterestValue; }
            set { _InterestValue = value; }
        }

        /// <summary>
        /// IsToDelete
        /// </summary>
        public bool IsToDelete
        {
            get { return _IsToDelete; }
            set { _IsToDelete = value; }
        }
    }
}
