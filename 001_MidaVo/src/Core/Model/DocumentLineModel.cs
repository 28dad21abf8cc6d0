/*
 * Represents one line of a commercial document and turns its price, quantity, discount, offer and
 * tax inputs into stored totals. The properties are plain storage, except WithholdingTaxValue,
 * which is computed when read. CalculateValues reads the unit price, the quantities, the three
 * discount percentages, the per-unit discount, the header discount factor and the VAT and
 * other-tax settings. It also reads application parameters and the official currency's display
 * digits from SharedModel. It writes gross, discount, offer, net, tax and total values back onto
 * the same object. No setter triggers a recalculation, so callers set the inputs first and call
 * CalculateValues again after any change.
 */
using System;
using System.Collections.Generic;
using MidaVo.Core.Core.Model;
using MidaVo.Core.Helpers;

namespace MidaVo.Core.Model
{
    public class DocumentLineModel
    {
        #region Declarations

        private bool _EditMode = false;

        /// <summary>
        /// ID starts as Guid.Empty, but the constructor replaces it with a new Guid, so every new
        /// line gets its own ID.
        /// </summary>
        private Guid _ID = Guid.Empty;
        /// <summary>
        /// LineNumber starts at -1, and the constructor sets it to -1 again, until a caller assigns
        /// a number. The value appears in the CalculateValues log entries.
        /// </summary>
        private int _LineNumber = -1;
        private string _EntityID = string.Empty;
        private string _ArticleId = string.Empty;
        private string _BarcodeId = string.Empty;
        /// <summary>
        /// BarcodeQuantity is nullable but initialised to 0, so it is null only if a caller assigns
        /// null.
        /// </summary>
        private decimal? _BarcodeQuantity = 0;
        private string _BarcodeDescriptionAppend = string.Empty;
        private string _Lot = string.Empty;
        private string _LotExpirationDate = string.Empty;
        private string _SerialNumber = string.Empty;
        private string _DimensionCollumnId = string.Empty;
        private string _DimensionRowId = string.Empty;
        private bool _AffectsPoints = false;
        private bool _HasOffer = false;
        private string _LineDescription = string.Empty;
        private decimal _Quantity = 0;
        /// <summary>
        /// CalculateValues leaves OfferedQuantity out of GrossValue but counts it in Volume and
        /// CostPrice. ReturnQuantity, DamagedQuantity and RequestQuantity take no part in the
        /// calculation.
        /// </summary>
        private decimal _OfferedQuantity = 0;
        private decimal _ReturnQuantity = 0;
        private decimal _DamagedQuantity = 0;
        private decimal _RequestQuantity = 0;
        private bool _UsesDimentions = false;
        private bool _UsesLots = false;
        private bool _UsesSerialNumber = false;
        private bool _IsService = false;
        private string _QuantityUnitId = string.Empty;
        /// <summary>
        /// CalculateValues treats UnitPrice as VAT-exclusive, unless IsVatIncluded is true. In that
        /// case it is taken as the VAT-inclusive price and copied into UnitPriceWithVat.
        /// </summary>
        private decimal _UnitPrice = 0;
        private decimal _UnitPriceWithVat = 0;
        /// <summary>
        /// NetUnitPrice and GrossValue are outputs of CalculateValues and are overwritten on each
        /// run.
        /// </summary>
        private decimal _NetUnitPrice = 0;
        private decimal _GrossValue = 0;
        /// <summary>
        /// DiscountInValue is a per-unit amount on top of the percentages. CalculateValues
        /// multiplies it by Quantity for the line discount and by OfferedQuantity for the
        /// offered-units discount.
        /// </summary>
        private decimal _DiscountInValue = 0;
        /// <summary>
        /// The three percentages compound rather than add. For example, 10, 5 and 0 give a factor
        /// of 0.9 × 0.95 × 1 = 0.855, a 14.5% total, not 15%.
        /// </summary>
        private decimal _DiscountPercentage1 = 0;
        private decimal _DiscountPercentage2 = 0;
        private decimal _DiscountPercentage3 = 0;
        private bool _CommercialConditionsLocked = false;
        /// <summary>
        /// DiscountLinesValue, DiscountHeaderValue and DiscountTotalValue are likewise written by
        /// CalculateValues.
        /// </summary>
        private decimal _DiscountLinesValue = 0;
        private decimal _DiscountHeaderValue = 0;
        private decimal _DiscountTotalValue = 0;
        private decimal _ProposedUnitPrice = 0;
        private decimal _ProposedDiscountPercentage1 = 0;
        private decimal _ProposedDiscountPercentage2 = 0;
        private decimal _ProposedDiscountPercentage3 = 0;
        private bool _IsVatIncluded = false;
        private string _VatTypeId = string.Empty;
        private decimal _VatRate = 0;
        /// <summary>
        /// VatSAFTClassification defaults to "NOR", and CalculateValues never changes it.
        /// </summary>
        private string _VatSAFTClassification = "NOR";
        private string _VatExclusionReason = string.Empty;
        /// <summary>
        /// TaxValue, TaxableValue, OtherTaxValue, NetValue and TotalValue are outputs of
        /// CalculateValues. A value assigned directly lasts only until the next run.
        /// </summary>
        private decimal _TaxValue = 0;
        private decimal _TaxableValue = 0;
        private decimal _UnitOtherTaxValue = 0;
        private decimal _OtherTaxValue = 0;
        private decimal _NetValue = 0;
        private decimal _TotalValue = 0;

        private string _OfferIssueType = string.Empty;
        private decimal _OfferedValue = 0;

        private decimal _Points = 0;

        private bool _IsDeleted = false;
        private bool _ExternalSystemIntegrated = false;

        private string _Observation = string.Empty;
        /// <summary>
        /// This initialiser is evaluated at construction, so SharedModel.currentUser must refer to
        /// an object before any line is created. Otherwise constructing a line throws a
        /// NullReferenceException.
        /// </summary>
        private string _CreationUser = SharedModel.currentUser.UserID;
        /// <summary>
        /// CreationDate holds the local time at which the object is constructed.
        /// </summary>
        private DateTime _CreationDate = DateTime.Now;
        private decimal _CurrentStock = 0;

        /// <summary>
        /// HeaderComercialDiscountFactor is the multiplier left after the header commercial
        /// discount: 1 means no header discount, and 0.98 means 2%. CalculateValues takes
        /// DiscountHeaderValue as GrossValue × (1 − factor).
        /// </summary>
        private decimal _HeaderComercialDiscountFactor = 1;

        private bool _SubjectToWithholding = false;
        private decimal _WithholdingTaxRate = 0;
        private decimal _WithholdingTaxValue = 0;

        private bool _HasComponents = false;
        private bool _IsComponent = false;
        private int _CompoundLineNumber = -1;

        /// <summary>
        /// Components starts as an empty list, unlike PromotionSteps, which stays null until
        /// assigned.
        /// </summary>
        private List<ArticleComponentsModel> _Components = new List<ArticleComponentsModel>();

        private decimal _Volume = 0;
        private decimal _UnitVolume = 0;

        private decimal _UnitCostPrice = 0;
        private decimal _CostPrice = 0;

        private string _ExternalDocNumber = string.Empty;
        private string _ExternalDocSerie = string.Empty;
        private string _ExternalDocLineNumber = string.Empty;

        private string _SalesFormulaID = string.Empty;

        private decimal _FormulaVariableA = 0;
        private decimal _FormulaVariableB = 0;
        private decimal _FormulaVariableC = 0;
        private decimal _FormulaQuantity = 1;

        private string _FreeField01 = string.Empty;
        private string _FreeField02 = string.Empty;
        private string _FreeField03 = string.Empty;
        
        #region Promotions

        private IList<PromotionStepModel> _PromotionSteps;

        #endregion

        #region "Sincronização - Modelo Web"

        /// <summary>
        /// rowGUID is a new GUID string for each instance and is generated separately from ID, so
        /// the two identifiers differ on a new line.
        /// </summary>
        private string _rowGUID = Guid.NewGuid().ToString();

        #endregion

        #endregion

        #region Properties

        public bool EditMode { get { return _EditMode; } set { _EditMode = value; } }

        public Guid ID { get { return _ID; } set { _ID = value; } }
        public int LineNumber { get { return _LineNumber; } set { _LineNumber = value; } }
        public string EntityID { get { return _EntityID; } set { _EntityID = value; } }
        public string ArticleId { get { return _ArticleId; } set { _ArticleId = value; } }
        public string BarcodeId { get { return _BarcodeId; } set { _BarcodeId = value; } }
        public decimal? BarcodeQuantity { get { return _BarcodeQuantity; } set { _BarcodeQuantity = value; } }
        public string BarcodeDescriptionAppend { get { return _BarcodeDescriptionAppend; } set { _BarcodeDescriptionAppend = value; } }
        public string Lot { get { return _Lot; } set { _Lot = value; } }
        public string LotExpirationDate { get { return _LotExpirationDate; } set { _LotExpirationDate = value; } }
        public string SerialNumber { get { return _SerialNumber; } set { _SerialNumber = value; } }
        public string DimensionCollumnId { get { return _DimensionCollumnId; } set { _DimensionCollumnId = value; } }
        public string DimensionRowId { get { return _DimensionRowId; } set { _DimensionRowId = value; } }
        public bool AffectsPoints { get { return _AffectsPoints; } set { _AffectsPoints = value; } }
        public bool UsesLots { get { return _UsesLots; } set { _UsesLots = value; } }
        public bool UsesSerialNumber { get { return _UsesSerialNumber; } set { _UsesSerialNumber = value; } }
        public bool UsesDimensions { get { return _UsesDimentions; } set { _UsesDimentions = value; } }
        public bool IsService { get { return _IsService; } set { _IsService = value; } }
        public bool HasOffer { get { return _HasOffer; } set { _HasOffer = value; } }
        public string LineDescription { get { return _LineDescription; } set { _LineDescription = value; } }
        public decimal Quantity { get { return _Quantity; } set { _Quantity = value; } }
        public decimal OfferedQuantity { get { return _OfferedQuantity;} set { _OfferedQuantity = value;} }
        public decimal ReturnQuantity { get { return _ReturnQuantity; } set { _ReturnQuantity = value; } }
        public decimal DamagedQuantity { get { return _DamagedQuantity; } set { _DamagedQuantity = value; } }
        public decimal RequestQuantity { get { return _RequestQuantity; } set { _RequestQuantity = value; } }
        public string QuantityUnitId { get { return _QuantityUnitId; } set { _QuantityUnitId = value; } }
        public decimal UnitPrice { get { return _UnitPrice; } set { _UnitPrice = value; } }
        public decimal UnitPriceWithVat { get { return _UnitPriceWithVat;} set { _UnitPriceWithVat = value;} }
        public decimal NetUnitPrice { get { return _NetUnitPrice; } set { _NetUnitPrice = value; } }
        public decimal GrossValue { get { return _GrossValue; } set { _GrossValue = value; } }
        public decimal DiscountInValue { get { return _DiscountInValue; } set { _DiscountInValue = value; } }
        public decimal DiscountPercentage1 { get { return _DiscountPercentage1; } set { _DiscountPercentage1 = value; } }
        public decimal DiscountPercentage2 { get { return _DiscountPercentage2; } set { _DiscountPercentage2 = value; } }
        public decimal DiscountPercentage3 { get { return _DiscountPercentage3; } set { _DiscountPercentage3 = value; } }
        public bool CommercialConditionsLocked { get { return _CommercialConditionsLocked; } set { _CommercialConditionsLocked = value; } }
        public decimal DiscountLinesValue { get { return _DiscountLinesValue; } set { _DiscountLinesValue = value; } }
        public decimal DiscountHeaderValue { get { return _DiscountHeaderValue; } set { _DiscountHeaderValue = value; } }
        public decimal DiscountTotalValue { get { return _DiscountTotalValue; } set { _DiscountTotalValue = value; } }
        public decimal ProposedUnitPrice { get { return _ProposedUnitPrice; } set { _ProposedUnitPrice = value; } }
        public decimal ProposedDiscountPercentage1 { get { return _ProposedDiscountPercentage1; } set { _ProposedDiscountPercentage1 = value; } }
        public decimal ProposedDiscountPercentage2 { get { return _ProposedDiscountPercentage2; } set { _ProposedDiscountPercentage2 = value; } }
        public decimal ProposedDiscountPercentage3 { get { return _ProposedDiscountPercentage3; } set { _ProposedDiscountPercentage3 = value; } }
        public bool IsVatIncluded { get { return _IsVatIncluded; } set { _IsVatIncluded = value; } }
        public string VatTypeId { get { return _VatTypeId; } set { _VatTypeId = value; } }
        public decimal VatRate { get { return _VatRate; } set { _VatRate = value; } }
        public string VatSAFTClassification { get { return _VatSAFTClassification; } set { _VatSAFTClassification = value; } }
        public string VatExclusionReason { get { return _VatExclusionReason; } set { _VatExclusionReason = value; } }
        public decimal TaxValue { get { return _TaxValue; } set { _TaxValue = value; } }
        public decimal TaxableValue { get { return _TaxableValue; } set { _TaxableValue = value; } }
        public decimal UnitOtherTaxValue { get { return _UnitOtherTaxValue; } set { _UnitOtherTaxValue = value; } }
        public decimal OtherTaxValue { get { return _OtherTaxValue; } set { _OtherTaxValue = value; } }
        public decimal NetValue { get { return _NetValue; } set { _NetValue = value; } }
        public decimal TotalValue { get { return _TotalValue; } set { _TotalValue = value; } }
        public string OfferIssueType { get { return _OfferIssueType; } set { _OfferIssueType = value; } }
        public decimal OfferedValue { get { return _OfferedValue; } set { _OfferedValue = value; } }
        public decimal Points { get { return _Points; } set { _Points = value; } }
        public bool IsDeleted { get { return _IsDeleted; } set { _IsDeleted = value; } }
        public bool ExternalSystemIntegrated { get { return _ExternalSystemIntegrated; } set { _ExternalSystemIntegrated = value; } }
        public string Observation { get { return _Observation; } set { _Observation = value; } }
        public string CreationUser { get { return _CreationUser; } set { _CreationUser = value; } }
        public DateTime CreationDate { get { return _CreationDate; } set { _CreationDate = value; } }
        public decimal CurrentStock { get { return _CurrentStock; } set { _CurrentStock = value; } }
        public decimal HeaderComercialDiscountFactor { get { return _HeaderComercialDiscountFactor; } set { _HeaderComercialDiscountFactor = value; } }
        public bool SubjectToWithholding { get { return _SubjectToWithholding; } set { _SubjectToWithholding = value; } }
        public decimal WithholdingTaxRate { get { return _WithholdingTaxRate; } set { _WithholdingTaxRate = value; } }
        /// <summary>
        /// WithholdingTaxValue is computed on every read from the current NetValue and
        /// WithholdingTaxRate: NetValue 200 at rate 25 gives 50. It follows NetValue as last set,
        /// so it reflects current inputs only after CalculateValues has run.
        /// </summary>
        public decimal WithholdingTaxValue { get { return NetValue * (WithholdingTaxRate / 100); } set { _WithholdingTaxValue = value; } }
        public bool HasComponents { get { return _HasComponents; } set { _HasComponents = value; } }
        public bool IsComponent { get { return _IsComponent; } set { _IsComponent = value; } }
        public int CompoundLineNumber { get { return _CompoundLineNumber; } set { _CompoundLineNumber = value; } }
        
        public List<ArticleComponentsModel> Components { get { return _Components; } set { _Components = value; } }

        public decimal Volume { get { return _Volume; } set { _Volume = value; } }
        public decimal UnitVolume { get { return _UnitVolume; } set { _UnitVolume = value; } }

        public decimal UnitCostPrice { get { return _UnitCostPrice; } set { _UnitCostPrice = value; } }
        public decimal CostPrice { get { return _CostPrice; } set { _CostPrice = value; } }

        public string ExternalDocNumber { get { return _ExternalDocNumber; } set { _ExternalDocNumber = value; } }
        public string ExternalDocSerie { get { return _ExternalDocSerie; } set { _ExternalDocSerie = value; } }
        public string ExternalDocLineNumber { get { return _ExternalDocLineNumber; } set { _ExternalDocLineNumber = value; } }

        public string SalesFormulaID { get { return _SalesFormulaID; } set { _SalesFormulaID = value; } }
        public decimal FormulaVariableA { get { return _FormulaVariableA; } set { _FormulaVariableA = value; } }
        public decimal FormulaVariableB { get { return _FormulaVariableB; } set { _FormulaVariableB = value; } }
        public decimal FormulaVariableC { get { return _FormulaVariableC; } set { _FormulaVariableC = value; } }
        public decimal FormulaQuantity { get { return _FormulaQuantity; } set { _FormulaQuantity = value; } }

        public string FreeField01 { get { return _FreeField01; } set { _FreeField01 = value; } }
        public string FreeField02 { get { return _FreeField02; } set { _FreeField02 = value; } }
        public string FreeField03 { get { return _FreeField03; } set { _FreeField03 = value; } }
        
        #region Promotions

        public IList<PromotionStepModel> PromotionSteps
        {
            get { return _PromotionSteps; }
            set { _PromotionSteps = value; }
        }

        #endregion

        #region "Propriedades para Sincronização Web"

        public string rowGUID
        {
            get { return _rowGUID; }
            set { _rowGUID = value; }
        }

        #endregion

        #endregion

        /// <summary>
        /// By the time this body runs, the field initialisers have already executed, including the
        /// read of SharedModel.currentUser. The body then resets LineNumber and the formula values
        /// to their initial values and replaces the empty ID with a new Guid.
        /// </summary>
        public DocumentLineModel()
        {
            LineNumber = -1;
            ID = Guid.NewGuid();

            FormulaQuantity = 1;
            FormulaVariableA = 0;
            FormulaVariableB = 0;
            FormulaVariableC = 0;
        }

        /// <summary>
        /// Recomputes every derived value of the line in a fixed order and returns true. On any
        /// exception it logs the message and returns false. Properties assigned before the failure
        /// keep their new values, since nothing is rolled back. The example traced below uses
        /// UnitPrice 12.30 with VAT included at VatRate 23, Quantity 4, OfferedQuantity 1,
        /// discounts 10/5/0, DiscountInValue 0, header factor 0.98 and two display digits.
        /// </summary>
        public bool CalculateValues()
        {
            try
            {
                // The start and end log entries are written only when FullLogRegister is set. The
                // error entry in the catch is always written.
                if (SharedModel.FullLogRegister)
                {
                    GeneralHelpers.SaveToLog("DocumentLineModel CalculateValues: Start" + this.LineNumber.ToString(), "DocumentLineModel CalculateValues", true);
                }

                //Nota.: Caso isVatIncluded.: Unidade de cálculo.: Preço do Documento (sem IVA) !!!!!!!!

                decimal DiscountFactor = (1 - DiscountPercentage1 / 100) * (1 - DiscountPercentage2 / 100) * (1 - DiscountPercentage3 / 100);

                // The price as stored is the base for all values, and only the VAT-included branch
                // below replaces it.
                decimal UnitPriceToCalculateValues = this.UnitPrice;

                if (IsVatIncluded)
                {
                    // UnitPriceWithVat is refreshed only in this branch. When IsVatIncluded is
                    // false, it keeps whatever was last assigned.
                    UnitPriceWithVat = this.UnitPrice;
                    // This backs the VAT out of the inclusive price: 12.30 − 12.30 / 1.23 = 2.30
                    // per unit. A VatRate of −100 would divide by zero and end in the catch,
                    // returning false.
                    decimal UnitTaxValueToSubtract = this.UnitPriceWithVat - this.UnitPriceWithVat / (1 + this.VatRate / 100);

                    // When DOCUMENT_VATVALUES_ROUNDED_IN_LINE is on, the per-unit VAT is rounded
                    // to the official currency's display digits before it is subtracted. This
                    // keeps the VAT-exclusive base a rounded figure.
                    if (SharedModel.GetAppParameter("DOCUMENT_VATVALUES_ROUNDED_IN_LINE").BitValue)
                    {
                        UnitTaxValueToSubtract = GeneralHelpers.RoundAwayFromZero(UnitTaxValueToSubtract, SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits);
                    }

                    // This is the VAT-exclusive base: 12.30 − 2.30 = 10.00 in the example. Every
                    // value after this is computed from it.
                    UnitPriceToCalculateValues = this.UnitPriceWithVat - UnitTaxValueToSubtract;
                }

                // This is the value of the offered units before any discount: 1 × 10.00 = 10.00.
                decimal offeredValueWithoutDiscount = this.OfferedQuantity * UnitPriceToCalculateValues;

                decimal offeredValueWithDiscount = 0;

                // Only the billed Quantity enters GrossValue: 4 × 10.00 = 40.00, rounded to the
                // display digits. GrossValue must be set before the discount lines below read it.
                this.GrossValue = GeneralHelpers.RoundAwayFromZero((this.Quantity * UnitPriceToCalculateValues), SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits);

                // Volume and cost count billed and offered units together. With UnitVolume 0.5,
                // the example gives 0.5 × 5 = 2.5.
                this.Volume = this.UnitVolume * (this.Quantity + this.OfferedQuantity);
                this.CostPrice = this.UnitCostPrice * (this.Quantity + this.OfferedQuantity);

                //Desconto comercial do cabeçalho
                this.DiscountHeaderValue = this.GrossValue * (1 - this.HeaderComercialDiscountFactor);
                // DiscountHeaderValue (above) is 40.00 × 0.02 = 0.80. NetUnitPrice equals the base
                // price times DiscountFactor, 10.00 × 0.855 = 8.55, and neither the header factor
                // nor DiscountInValue enters it.
                this.NetUnitPrice = UnitPriceToCalculateValues - (UnitPriceToCalculateValues * (1 - DiscountFactor));
                this.NetUnitPrice = GeneralHelpers.RoundAwayFromZero(this.NetUnitPrice, SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits);

                //Desconto comercial das linhas
                this.DiscountLinesValue = ((this.GrossValue - this.DiscountHeaderValue) * (1 - DiscountFactor)) + (DiscountInValue * Quantity);

                // DiscountLinesValue (above) applies the line percentages to the gross left after
                // the header discount: 39.20 × 0.145 = 5.684. This total, 40.00 − 40.00 × 0.98 ×
                // 0.855 = 6.484, equals the header and line parts combined. DiscountInValue ×
                // Quantity is added to both the line discount and the total.
                this.DiscountTotalValue = this.GrossValue - (this.GrossValue * this.HeaderComercialDiscountFactor * DiscountFactor) + (DiscountInValue * Quantity);

                // This is the same formula as DiscountTotalValue, applied to the offered units, so
                // the variable ends up holding their discount: 10.00 − 10.00 × 0.98 × 0.855 =
                // 1.621.
                offeredValueWithDiscount = offeredValueWithoutDiscount - (offeredValueWithoutDiscount * this.HeaderComercialDiscountFactor * DiscountFactor) + (DiscountInValue * OfferedQuantity);

                // When DOCUMENT_DISCOUNTVALUES_ROUNDED_IN_LINE is on, the discounts are rounded
                // here, before NetValue uses DiscountTotalValue: 6.484 becomes 6.48 and 1.621
                // becomes 1.62. The header and line parts are rounded separately, so their sum can
                // differ from the rounded total in the last digit.
                if (SharedModel.GetAppParameter("DOCUMENT_DISCOUNTVALUES_ROUNDED_IN_LINE").BitValue)
                {
                    this.DiscountTotalValue = GeneralHelpers.RoundAwayFromZero(this.DiscountTotalValue, SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits);
                    offeredValueWithDiscount = GeneralHelpers.RoundAwayFromZero(offeredValueWithDiscount, SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits);                    
                    this.DiscountHeaderValue = (GeneralHelpers.RoundAwayFromZero(this.DiscountHeaderValue, SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits));
                    this.DiscountLinesValue = (GeneralHelpers.RoundAwayFromZero(this.DiscountLinesValue, SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits));
                }

                // HasOffer is derived from OfferedQuantity on each run, overwriting any value set
                // directly.
                this.HasOffer = (this.OfferedQuantity != 0);
                // OfferedValue is the offered units' value left after their discount: 10.00 −
                // 1.621 = 8.379, or 10.00 − 1.62 = 8.38 with discount rounding on.
                this.OfferedValue = offeredValueWithoutDiscount - offeredValueWithDiscount;

                //Outros impostos
                this.OtherTaxValue = GeneralHelpers.RoundAwayFromZero((this.UnitOtherTaxValue * this.Quantity), SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits);

                // OtherTaxValue (above) counts only the billed Quantity. NetValue adds it to the
                // discounted gross: 40.00 − 6.484 + 0 = 33.516, rounded to 33.52.
                this.NetValue = (GrossValue - this.DiscountTotalValue + this.OtherTaxValue);
                this.NetValue = GeneralHelpers.RoundAwayFromZero((this.NetValue), SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits);

                //Valor de imposto da linha
                this.TaxValue = this.NetValue * (this.VatRate / 100);

                // TaxValue (above) is taken on the already rounded NetValue, other taxes included:
                // 33.52 × 0.23 = 7.7096. This parameter rounds that to 7.71.
                if (SharedModel.GetAppParameter("DOCUMENT_VATVALUES_ROUNDED_IN_LINE").BitValue)
                {
                    this.TaxValue = GeneralHelpers.RoundAwayFromZero((this.TaxValue), SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits);
                }

                // TotalValue is net plus VAT, rounded again: 33.52 + 7.71 = 41.23. Without VAT
                // rounding, 41.2296 is rounded here to the same 41.23.
                this.TotalValue = (NetValue + TaxValue);
                this.TotalValue = GeneralHelpers.RoundAwayFromZero((this.TotalValue), SharedModel.currentCompany.OfficialCurrency.DisplayDecimalDigits);

                //Valor tributável da linha
                TaxableValue = this.NetValue;

                // TaxableValue (above) equals NetValue, so it includes any other tax. The end log
                // entry is written only under full logging.
                if (SharedModel.FullLogRegister)
                {
                    GeneralHelpers.SaveToLog("DocumentLineModel CalculateValues: End" + this.LineNumber.ToString(), "DocumentLineModel CalculateValues", true);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception lands here, such as decimal overflow or division by zero. Only its
                // message is logged, and the caller just sees false.
                GeneralHelpers.SaveToLog("DocumentLineModel CalculateValues: Error" + ex.Message.ToString(), "DocumentLineModel CalculateValues", true);
                
                return false;
            }
        }
    }
}
