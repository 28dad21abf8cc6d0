/*
 * Builds an accounting document in memory: header data copied from a document type and an entity,
 * a list of lines that settle earlier documents, and a list of payments received. The constructor
 * fills the header from SharedModel's current company and user and gives the document a temporary
 * id built from type, entity and user. Most properties are plain fields. DocumentValue,
 * DocumentGrossValue, DocumentChangeValue, DocumentInPaymentValue, InterestTotalValue and
 * InterestPaymentsValue are recomputed from the two lists on every read and rounded to the
 * official currency's display digits. Those reads need SharedModel.currentCompany with its
 * OfficialCurrency, and both lists must be non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MidaVo.Core.Helpers;

namespace MidaVo.Core.Model
{
    using Core = global::MidaVo.Core;

    /// <summary>
    /// Classe que representa um documento contabilistico
    /// </summary>
    public class DocumentAccountingModel
    {
        #region Campos

        private string _CompanyID;
        
        private string _DocumentSerie = "";
        private string _DocumentNumber = "";
        private string _DocumentID;
        private string _DocumentTypeId;
        private DocumentTypeModel _DocumentType;
        private int _DocumentYear;
        private string _DocumentTypeDescription;
        private string _DocumentTypeOperationType;
        private decimal _DocumentValue;
        private decimal _DocumentChangeValue;
              
        private decimal _DocumentInPaymentValue;
        private string _DocumentExtendedValue;
        DateTime _DocumentDate;
        private decimal _DocumentGrossValue;
        private decimal _DocumentDiscountValue;
        private decimal _DocumentFinancialDiscountValue;
        private decimal _DocumentTaxableValue = decimal.Zero;
        private decimal _DocumentTaxValue = decimal.Zero;
        private string _CurrencyId;
        private string _UserID;
        private string _EntityId;
        private string _EntityType;
        private string _EntityName;
        private string _EntityFiscalNumber;
        private string _EntityAddressLine1 = "";
        private string _EntityAddressLine2 = "";
        private string _EntityCountryID = "";
        private string _EntityLocality = "";
        private string _EntityPOBox = "";
        private string _EntityCity = "";
        private decimal _FinancialDiscountRate;
        private decimal _FinancialDiscountValue;
        private string _Observation;
        private string _TaskID;
        private bool _SystemIntegrated;
        private bool _ExternalSystemIntegrated;
        private DateTime _CreationDate;
        private string _CreationUser;
        private DateTime _UpdateDate = DateTime.Now;
        private string _UpdateUser;
        private NumberingCountersModel _NumberingCounter;
        /// <summary>
        /// Both lists are created by the constructor, and every computed total enumerates them, so
        /// assigning null through their setters makes those getters throw ArgumentNullException
        /// from Enumerable.Where.
        /// </summary>
        private List<DocumentAccountingLineModel> _DocumentAccountingLines;
        private List<DocumentAccountingPaymentModel> _DocumentAccountingPayments;
        private bool _IsEnforced;
        private bool _InterestApplied;
        private decimal _InterestTotalValue;
        private bool _AccountingInterestApplied;
        private bool _CheckInterestApplied;
        private decimal _InterestPaymentsValue;
        private decimal _ChangeToGive;
        private string _ATCUD = "0";
        private string _PreviousDocumentLegalHash = "";
        private string _DocumentLegalHash = "";
        private string _DocumentLegalPrintHash = "";
        private string _QRCodeInfo = "";
        #endregion
        #region Construtores

        public DocumentAccountingModel(DocumentTypeModel documentType, EntityModel entity)
        {
            // The lists are created before the try block, so the computed totals can be read even
            // if copying from documentType or entity fails later.
            DocumentAccountingPayments = new List<DocumentAccountingPaymentModel>();
            DocumentAccountingLines = new List<DocumentAccountingLineModel>();
            // Runs outside the try block, so an exception while reading the current company leaves
            // the constructor instead of being caught.
            CompanyID = SharedModel.currentCompany.CompanyID;
            // The GUID stays as the id only if the first statement in the try block throws;
            // otherwise it is replaced right after.
            DocumentID = Guid.NewGuid().ToString();

            try
            {
                // Temporary id. For type "RC", entity "C01" and user "U1" it becomes
                // "#DOCTMP_RC_C01_U1", so two drafts with the same type, entity and user get the
                // same id.
                DocumentID = "#DOCTMP_" + documentType.DocumentTypeId + "_" + entity.EntityID + "_" + SharedModel.currentUser.UserID;
                DocumentDate = DateTime.Now;

                // The number starts equal to the temporary id and the series empty. Only
                // DocumentTypeId is copied from the type, so DocumentType stays null and
                // DocumentYear stays 0 after construction.
                DocumentNumber = DocumentID; 
                DocumentSerie = ""; 
             

                DocumentTypeId = documentType.DocumentTypeId; 

                CreationDate = DateTime.Now; 
                CreationUser = SharedModel.currentUser.UserID; 
                UserID = SharedModel.currentUser.UserID; 
                UpdateUser = SharedModel.currentUser.UserID; 
                EntityId = entity.EntityID; 
                EntityName = entity.Name; 
                EntityType = entity.EntityType;
                EntityFiscalNumber = entity.FiscalNumber;
                EntityAddressLine1 = entity.AddressLine1;
                EntityAddressLine2 = entity.AddressLine2;
                EntityCountryID = entity.CountryID;
                EntityLocality = entity.Locality;
                EntityPOBox = entity.POBox;
                EntityCity = entity.City;
            }
            catch
            {
            }

            // Any exception inside the try block is caught and ignored, and the assignments after
            // the failing one are skipped. These four assignments run in every case, so date, user
            // and creation data are set, but only if SharedModel.currentUser can be read here,
            // since a failure at this point is not caught.
            DocumentDate=DateTime.Now;
            UserID = SharedModel.currentUser.UserID;             
            CreationDate = System.DateTime.Now;
            CreationUser = SharedModel.currentUser.UserID;

            // The counter gets only company and user here; its other fields keep whatever defaults
            // NumberingCountersModel gives them.
            NumberingCounter = new NumberingCountersModel();       
            NumberingCounter.CompanyID=SharedModel.currentCompany.CompanyID;
            NumberingCounter.UserID = SharedModel.currentUser.UserID;          
        }

        #endregion
        #region Propriedades      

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
        /// Numero do documento
        /// </summary>
        public string DocumentNumber
        {
            get { return _DocumentNumber; }
            set { _DocumentNumber = value; }
        }

        /// <summary>
        /// Id do documento
        /// </summary>
        public string DocumentID
        {
            get { return _DocumentID; }
            set { _DocumentID = value; }
        }

        /// <summary>
        /// Id do Tipo de Documento
        /// </summary>
        public string DocumentTypeId
        {
            get { return _DocumentTypeId; }
            set { _DocumentTypeId = value; }
        }

        /// <summary>
        /// Tipo de Documento
        /// </summary>
        public DocumentTypeModel DocumentType
        {
            get { return _DocumentType; }
            set { _DocumentType = value; }
        }

        /// <summary>
        /// Ano do documento
        /// </summary>
        public int DocumentYear
        {
            get { return _DocumentYear; }
            set { _DocumentYear = value; }
        }

        /// <summary>
        /// Descricao do tipo de Documento
        /// </summary>
        public string DocumentTypeDescription
        {
            get { return _DocumentTypeDescription; }
            set { _DocumentTypeDescription = value; }
        }

        /// <summary>
        /// Tipo da operacao do tipo de Documento
        /// </summary>
        public string DocumentTypeOperationType
        {
            get { return _DocumentTypeOperationType; }
            set { _DocumentTypeOperationType = value; }
        }

        /// <summary>
        /// Valor do documento
        /// </summary>
        public decimal DocumentValue
        {
            get {

                return Math.Round(DocumentAccountingLines.Where(line => line.PayedDocumentSignal == "+" && !line.IsToDelete).Select(line => line.PayedDocumentInPaymentValue).Sum()
                         - DocumentAccountingLines.Where(line => line.PayedDocumentSignal == "-" && !line.IsToDelete).Select(line => line.PayedDocumentInPaymentValue).Sum(),
                    SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits)+InterestTotalValue;
            }
            set
            {
                _DocumentValue = value;
            }
        }
        /// <summary>
        /// Valor do troco
        /// </summary>
        public decimal DocumentChangeValue
        {
            get
            {
                // Deleted payments and payments with any signal other than "+" or "-" are ignored.
                // Example: DocumentValue 131.20, a "+" payment of 150 and a "-" payment of 10 give
                // 131.20 - 140.00 = -8.80. A negative result means the payments exceed the
                // document value.
                decimal values = DocumentValue;
                // Payments are summed through PaydValueInOfficialCurrency, so a foreign-currency
                // payment counts at whatever converted amount that property holds.
                decimal plusPayments = DocumentAccountingPayments.Where(line => !line.IsDeleted && line.Signal == "+").Select(line => line.PaydValueInOfficialCurrency).Sum();
                decimal minusPayments = DocumentAccountingPayments.Where(line => !line.IsDeleted && line.Signal=="-").Select(line => line.PaydValueInOfficialCurrency).Sum();

                // Only the payment net is rounded here; DocumentValue is already rounded, so the
                // difference keeps the currency's digits.
                return values-Math.Round((plusPayments-minusPayments),SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits);
            }
            set
            {
                _DocumentChangeValue = value;
            }
        }

        /// <summary>
        /// Valor do valor em pagamento
        /// </summary>
        public decimal DocumentInPaymentValue
        {
            get {

                // Uses the same payment filter as DocumentChangeValue, but rounds through
                // GeneralHelpers.RoundAwayFromZero instead of Math.Round.
                decimal plussValues = DocumentAccountingPayments.Where(line => !line.IsDeleted && line.Signal == "+").Select(line => line.PaydValueInOfficialCurrency).Sum();
                decimal minusValues = DocumentAccountingPayments.Where(line => !line.IsDeleted && line.Signal == "-").Select(line => line.PaydValueInOfficialCurrency).Sum();
                 

               // Example: "+" payments of 60 and 40 and a "-" payment of 5 give 95, rounded to the
               // currency's display digits. The result is recomputed on every read, so the
               // setter's value is never returned.
               return Core.Helpers.GeneralHelpers.RoundAwayFromZero(plussValues-minusValues,                      
                    SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits); }
            set
            {
                _DocumentInPaymentValue = value;
            }
        }


        /// <summary>
        /// Valor do documento por extenso
        /// </summary>
        public string DocumentExtendedValue
        {
            get { return _DocumentExtendedValue; }
            set { _DocumentExtendedValue = value; }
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
        /// Valor bruto do documento
        /// </summary>
        public decimal DocumentGrossValue
        {
            get
            {

                // Same sum as DocumentValue but without interest.
                return Math.Round(DocumentAccountingLines.Where(line => line.PayedDocumentSignal == "+" && !line.IsToDelete).Select(line => line.PayedDocumentInPaymentValue).Sum()
                         - DocumentAccountingLines.Where(line => line.PayedDocumentSignal == "-" && !line.IsToDelete).Select(line => line.PayedDocumentInPaymentValue).Sum(),
                    SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits);
            }
            // Assigning has no effect on what the getter returns, because the getter always
            // recomputes from the lines.
            set
            {
                _DocumentGrossValue=value;
            }
        }

        /// <summary>
        /// Valor do Desconto
        /// </summary>
        public decimal DocumentDiscountValue
        {
            get { return _DocumentDiscountValue; }
            set { _DocumentDiscountValue = value; }
        }

        /// <summary>
        /// Valor do Desconto financeiro
        /// </summary>
        public decimal DocumentFinancialDiscountValue
        {
            get { return _DocumentFinancialDiscountValue; }
            set { _DocumentFinancialDiscountValue = value; }
        }

        /// <summary>
        /// Valor Tributavel
        /// </summary>
        public decimal DocumentTaxableValue
        {
            get { return _DocumentTaxableValue; }
            set { _DocumentTaxableValue = value; }
        }

        /// <summary>
        /// Valor do imposto
        /// </summary>
        public decimal DocumentTaxValue
        {
            get { return _DocumentTaxValue; }
            set { _DocumentTaxValue = value; }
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
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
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
        /// The entity fields are copies made in the constructor; reassigning properties on the
        /// original EntityModel later does not change this document.
        /// </summary>
        public string EntityAddressLine1
        {
            get { return _EntityAddressLine1; }
            set { _EntityAddressLine1 = value; }
        }

        /// <summary>
        /// EntityAddressLine2
        /// </summary>
        public string EntityAddressLine2
        {
            get { return _EntityAddressLine2; }
            set { _EntityAddressLine2 = value; }
        }

        /// <summary>
        /// EntityCountryID
        /// </summary>
        public string EntityCountryID
        {
            get { return _EntityCountryID; }
            set { _EntityCountryID = value; }
        }

        /// <summary>
        /// EntityLocality
        /// </summary>
        public string EntityLocality
        {
            get { return _EntityLocality; }
            set { _EntityLocality = value; }
        }

        /// <summary>
        /// EntityPOBox
        /// </summary>
        public string EntityPOBox
        {
            get { return _EntityPOBox; }
            set { _EntityPOBox = value; }
        }

        /// <summary>
        /// EntityCity
        /// </summary>
        public string EntityCity
        {
            get { return _EntityCity; }
            set { _EntityCity = value; }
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
        /// Observacoes
        /// </summary>
        public string Observation
        {
            get { return _Observation; }
            set { _Observation = value; }
        }

        /// <summary>
        /// TaskID
        /// </summary>
        public string TaskID
        {
            get { return _TaskID; }
            set { _TaskID = value; }
        }

        /// <summary>
        /// SystemIntegrated
        /// </summary>
        public bool SystemIntegrated
        {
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
        /// Objeto NumberingCounter
        /// </summary>
        public NumberingCountersModel NumberingCounter
        {
            get { return _NumberingCounter; }
            set { _NumberingCounter = value; }
        }

        /// <summary>
        /// DocumentAccountingLines
        /// </summary>
        public List<DocumentAccountingLineModel> DocumentAccountingLines
        {
            // Returns the live list, so callers add, flag or remove lines on it directly, and the
            // next read of any total reflects the change.
            get { return _DocumentAccountingLines; }
            set { _DocumentAccountingLines = value; }
        }

        /// <summary>
        /// DocumentAccountingPayments
        /// </summary>
        public List<DocumentAccountingPaymentModel> DocumentAccountingPayments
        {
            get { return _DocumentAccountingPayments; }
            set { _DocumentAccountingPayments = value; }
        }

        /// <summary>
        /// IsEnforced
        /// </summary>
        public bool IsEnforced
        {
            // IsEnforced and the three interest flags below are stored only. The interest totals
            // do not check them, so clearing InterestApplied does not remove interest from
            // DocumentValue.
            get { return _IsEnforced; }
            set { _IsEnforced = value; }
        }

        /// <summary>
        /// InterestApplied
        /// </summary>
        public bool InterestApplied
        {
            get { return _InterestApplied; }
            set { _InterestApplied = value; }
        }

        /// <summary>
        /// AccountingInterestApplied
        /// </summary>
        public bool AccountingInterestApplied
        {
            get { return _AccountingInterestApplied; }
            set { _AccountingInterestApplied = value; }
        }

        /// <summary>
        /// CheckInterestApplied
        /// </summary>
        public bool CheckInterestApplied
        {
            get { return _CheckInterestApplied; }
            set { _CheckInterestApplied = value; }
        }

        /// <summary>
        /// InterestPaymentsValue
        /// </summary>
        public decimal InterestPaymentsValue
        {
            // This is the payment-only part of InterestTotalValue. Non-deleted "+" payments with
            // InterestRate above zero contribute their InterestValue, so a payment with an
            // InterestValue but a zero rate adds nothing. Example: such payments with 0.40 and
            // 0.35 give 0.75.
            get { return Core.Helpers.GeneralHelpers.RoundAwayFromZero(DocumentAccountingPayments.Where(line => !line.IsDeleted && line.Signal == "+" && line.InterestRate > decimal.Zero).Select(line => line.InterestValue).Sum(),
                SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits); }
            set { _InterestPaymentsValue = value; }
        }


        /// <summary>
        /// InterestTotalValue
        /// </summary>
        public decimal InterestTotalValue
        {
            get {

                // Lines contribute interest only when something is being paid on them, their
                // signal is "+" and they are not flagged IsToDelete. Lines marked "-" never add
                // interest, even with an InterestValue set.
                decimal linesInterstTotal = DocumentAccountingLines.Where(line => line.PayedDocumentInPaymentValue > decimal.Zero &&
                       line.PayedDocumentSignal == "+" && !line.IsToDelete).Select(line=>line.InterestValue).Sum();

                // Payment interest uses a different filter from line interest: it requires
                // InterestRate above zero and ignores any in-payment amount, while lines require a
                // positive in-payment value and ignore the rate.
                decimal paymentsInterstTotal = DocumentAccountingPayments.Where(line => !line.IsDeleted && line.Signal=="+" && line.InterestRate>decimal.Zero).Select(line=>line.InterestValue).Sum();

                // Example: a "+" line paying 50 with InterestValue 1.25, a "+" line paying 0 with
                // InterestValue 2 (skipped), and a "+" payment with rate 0.05 and InterestValue
                // 0.40 give 1.65. The combined sum is rounded once with Math.Round, while
                // InterestPaymentsValue rounds its part through RoundAwayFromZero. DocumentValue
                // adds this result to its rounded line net.
                return Math.Round(linesInterstTotal+paymentsInterstTotal,SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits);  }
            set { _InterestTotalValue = value; }
        }


        /// <summary>
        /// ChangeToGive
        /// </summary>
        public decimal ChangeToGive
        {
            // Plain stored value; no getter in this class derives it from DocumentChangeValue.
            get { return _ChangeToGive; }
            set { _ChangeToGive = value; }
        }

        /// <summary>
        /// ATCUD
        /// </summary>
        public string ATCUD
        {
            // Starts as "0". ATCUD, the three hash fields and QRCodeInfo are only stored here and
            // are never derived from other properties of this class.
            get { return _ATCUD; }
            set { _ATCUD = value; }
        }

        /// <summary>
        /// DocumentLegalHash
        /// </summary>
        public string DocumentLegalHash
        {
            get { return _DocumentLegalHash; }
            set { _DocumentLegalHash = value; }
        }

        /// <summary>
        /// DocumentLegalPrintHash
        /// </summary>
        public string DocumentLegalPrintHash
        {
            get { return _DocumentLegalPrintHash; }
            set { _DocumentLegalPrintHash = value; }
        }

        /// <summary>
        /// PreviousDocumentLegalHash
        /// </summary>
        public string PreviousDocumentLegalHash
        {
            get { return _PreviousDocumentLegalHash; }
            set { _PreviousDocumentLegalHash = value; }
        }


        public string QRCodeInfo
        {
            get { return _QRCodeInfo; }
            set { _QRCodeInfo= value; }
        }
              
        #endregion
    }
}
