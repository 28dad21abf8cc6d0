/*
 * Holds the settings of one document type as a flat set of private fields, each exposed through a
 * get/set property that stores and returns its value with no checks, conversion or side effects.
 * The constructor is the only code with logic. It stamps the record with the current company and
 * user from SharedModel, sets both the creation and update timestamps from the local clock, and
 * creates an empty NumberingSeriesModel. Every other value starts at its type's default until a
 * caller assigns it. No property touches any field but its own, so keeping related settings
 * consistent is left to the code that fills and reads the model.
 */
using System;

namespace MidaVo.Core.Model
{
    /// <summary>
    /// Plain data holder: all state is in the private fields below, and callers reach it only
    /// through the paired properties. Because no setter validates or normalises anything, whatever
    /// a caller assigns is exactly what a later read returns. For example, assigning NumberOfCopies
    /// = -3 and reading it back gives -3.
    /// </summary>
    public class DocumentTypeModel
    {
        /// <summary>
        /// Identity fields; the constructor fills _CompanyID, while _DocumentTypeId stays null
        /// until a caller sets it, so a freshly built instance has no document type key.
        /// </summary>
        private string _CompanyID;
        private string _DocumentTypeId;
        private string _Description;
        private string _Abbreviation;
        /// <summary>
        /// Kept as a string rather than a number, so any text, including null, is accepted and no
        /// digit count or numeric range is enforced here.
        /// </summary>
        private string _Shortdigits;
        /// <summary>
        /// Held independently of _NumberSeries: assigning one never updates the other, so the two
        /// can disagree unless the caller sets both.
        /// </summary>
        private string _NumberSerieID;
        private string _OperationType;
        /// <summary>
        /// Bool flags like this one start as false on a new instance, because the constructor does
        /// not assign them; a document type built in code therefore has every switch off until set.
        /// </summary>
        private bool _IsActive;
        private bool _DisplayPriceValues;
        private bool _AllowManualCreation;
        private bool _NeedDocumentOrigin;
        private bool _IsPurchaseOrder;
        private bool _IsAcountingReceipt;
        /// <summary>
        /// String settings such as this start as null, not as an empty string, since the
        /// constructor leaves them unassigned; readers must allow for null.
        /// </summary>
        private string _AccountingReceiptType;
        private bool _EnforcePayment;
        private bool _IsConsignment;
        private bool _IsReturn;
        private bool _IsStockMovementOnly;
        private bool _ApplyEntityDiscounts;
        private string _EntityActiveDiscounts;
        private bool _ShowDocumentPreview;
        private bool _EnforceCreditControl;
        /// <summary>
        /// Decimal defaults to 0m and keeps the scale it is given, so assigning 1500.00m reads back
        /// as 1500.00, not 1500.
        /// </summary>
        private decimal _CreditLimitValue;
        /// <summary>
        /// Int day counts like this and _BadCreditLimitDays default to 0, and nothing here limits
        /// them to a non-negative range.
        /// </summary>
        private int _CreditLimitDays;
        private int _BadCreditLimitDays;
        private bool _ValidatesDocumentDate;
        private bool _ApplyPromotions;
        private bool _AffectsStock;
        /// <summary>
        /// Stored as free text next to the _AffectsStock flag; no code here ties the two, so a
        /// signal may be present while the flag is false, or the reverse.
        /// </summary>
        private string _StockSignal;
        private bool _AffectsAverageCostPrice;
        private bool _AffectsLastCostPrice;
        private bool _AffectsAccounting;
        private string _AccountingSignal;
        private string _AccountingAccountToUse;
        private bool _AffectsPoints;
        private string _PointsSignal;
        private string _PriceToUse;
        private string _PriceToUsePriceListID;
        /// <summary>
        /// Int that starts at 0 on a new instance; it is never derived from any other field.
        /// </summary>
        private int _ReturnLimitDays;
        private string _TicketFooterNotes;
        private bool _IsPrintable;
        /// <summary>
        /// Defaults to 0 on a new instance, since the constructor does not set a copy count; a
        /// caller that expects at least one copy has to assign it.
        /// </summary>
        private int _NumberOfCopies;
        private string _PrintFiles;
        private bool _AffectsStatistics;
        private bool _UsesLotes;
        private bool _UsesSerialNumber;
        private bool _AllowEditing;
        private bool _UsesContract;
        private bool _AllowEndingInputs;
        private bool _AllowSendByEmail;
        private bool _AllowDeliveryDateInput;
        private bool _AllowUrgentStatusInput;
        private bool _AllowViewDocumentValues;
        private bool _AllowOtherEndingInputs;
        private bool _AllowLineDiscounts;
        private bool _AllowUnitPriceChange;
        private bool _AllowOfferQuantity;
        private bool _AllowReturnQuantity;
        private bool _AllowDamagedQuantity;
        private bool _AllowRequestQuantity;
        private string _RequestQuantityLabel;
        private string _QuantityLabel;
        private bool _AllowGenericEntity;
        /// <summary>
        /// Audit fields: the constructor sets all four, but no setter elsewhere in the class
        /// refreshes _UpdateDate or _UpdateUser, so they change only when a caller assigns them.
        /// </summary>
        private DateTime _CreationDate;
        private string _CreationUser;
        private DateTime _UpdateDate;
        private string _UpdateUser;
        private bool _GroupLinesByArticle;
        private bool _IsFavorite;
        private string _EntityType;
        /// <summary>
        /// Name kept as it is used by its property; it holds an opaque string with no format check.
        /// </summary>
        private string _BoddyListID;
        private string _FixedEntityID;
        private bool _IsStockLoadingDocument;
        private bool _IsGlobalCarriageDocument;
        private bool _IsSignedDocument;
        private bool _IsValidInvoice;
        private string _InvoiceType;
        private bool _ExportsToSAFT;
        private string _GlobalCarriageDocumentType;
        private bool _UseCatalogByDefault;
        private bool _AllowUseCatalog;
        private bool _EnforceMarginControl;
        /// <summary>
        /// The only field holding another model object; the constructor fills it with a new
        /// NumberingSeriesModel, so a fresh instance starts with a non-null series.
        /// </summary>
        private NumberingSeriesModel _NumberSeries;
        private bool _IsVatIncluded;
        private string _ArticleFilterRule;
        private string _LineActiveDiscounts;
        /// <summary>
        /// First of three line free-field groups (01 to 03), each with the same eight members:
        /// three bools that start false and five strings that start null.
        /// </summary>
        private bool _LineFreeField01Visible;
        private bool _LineFreeField01Enabled;
        private bool _LineFreeField01ClearOnNew;
        private string _LineFreeField01Label;
        private string _LineFreeField01Type;
        private string _LineFreeField01Format;
        private string _LineFreeField01PopUpList;
        private string _LineFreeField01DefaultValue;
        private bool _LineFreeField02Visible;
        private bool _LineFreeField02Enabled;
        private bool _LineFreeField02ClearOnNew;
        private string _LineFreeField02Label;
        private string _LineFreeField02Type;
        private string _LineFreeField02Format;
        private string _LineFreeField02PopUpList;
        private string _LineFreeField02DefaultValue;
        private bool _LineFreeField03Visible;
        private bool _LineFreeField03Enabled;
        private bool _LineFreeField03ClearOnNew;
        private string _LineFreeField03Label;
        private string _LineFreeField03Type;
        private string _LineFreeField03Format;
        private string _LineFreeField03PopUpList;
        private string _LineFreeField03DefaultValue;
        /// <summary>
        /// First of four header free-field groups (01 to 04), shaped like the line groups; the four
        /// matching default-value query strings are declared after the fourth group.
        /// </summary>
        private bool _FreeField01Visible;
        private bool _FreeField01Enabled;
        private bool _FreeField01ClearOnNew;
        private string _FreeField01Label;
        private string _FreeField01Type;
        private string _FreeField01Format;
        private string _FreeField01PopUpList;
        private string _FreeField01DefaultValue;
        private bool _FreeField02Visible;
        private bool _FreeField02Enabled;
        private bool _FreeField02ClearOnNew;
        private string _FreeField02Label;
        private string _FreeField02Type;
        private string _FreeField02Format;
        private string _FreeField02PopUpList;
        private string _FreeField02DefaultValue;
        private bool _FreeField03Visible;
        private bool _FreeField03Enabled;
        private bool _FreeField03ClearOnNew;
        private string _FreeField03Label;
        private string _FreeField03Type;
        private string _FreeField03Format;
        private string _FreeField03PopUpList;
        private string _FreeField03DefaultValue;
        private bool _FreeField04Visible;
        private bool _FreeField04Enabled;
        private bool _FreeField04ClearOnNew;
        private string _FreeField04Label;
        private string _FreeField04Type;
        private string _FreeField04Format;
        private string _FreeField04PopUpList;
        private string _FreeField04DefaultValue;
        /// <summary>
        /// One query string per header free field, matched to it only by the number in the name; no
        /// code here links a query to its field's default value.
        /// </summary>
        private string _FreeField01DefaultValueQuery;
        private string _FreeField02DefaultValueQuery;
        private string _FreeField03DefaultValueQuery;
        private string _FreeField04DefaultValueQuery;

        /// <summary>
        /// A single extra-button pair, a function string and a label string, both null until
        /// assigned.
        /// </summary>
        private string _ExtraButton01Function;
        private string _ExtraButton01Label;

        private string _MainEntityID;
        private bool _UsesMainEntity;

        private bool _SignatureRequired;
        /// <summary>
        /// Three independent decimal discount values that all start at 0m; nothing here combines
        /// them or checks that they fall within a range.
        /// </summary>
        private decimal _TemporaryOperationDiscount01;
        private decimal _TemporaryOperationDiscount02;
        private decimal _TemporaryOperationDiscount03;
        /// <summary>
        /// Starts at 0m, not 1, because the constructor does not assign it; code that needs a
        /// non-zero starting quantity must set one.
        /// </summary>
        private decimal _DefaultQuantity;
        /// <summary>
        /// Script, rule and query settings from here on are stored as opaque strings; this class
        /// never parses, runs or validates them.
        /// </summary>
        private string _FinalFunction;
        private string _FinalScript;
        private string _FinalScriptByLine;
        private string _LineInputsSequence;
        private string _LineDefaultAddLineInput;
        private bool _CanConvertFromOtherDocuments;
        private string _ConvertDocumentTypes;
        private string _ImportDocumentRule;
        private string _AvailableLotsRule;

        private bool _AllowChangeDocumentOrigin;
        private bool _ConvertDocumentIntegralCopy;
        private bool _ApplyLineDiscountsInValue;
        private bool _ApplyEntityDiscountsInValue;
        private string _eFaturaDocRule;
        private string _LoadScript;
        private string _ExtendedTagOptions;
        private string _ValidateDocumentRule;
        private string _LoadArticleQuery;
        private string _ArticleLabel;
        private string _ArticleSearchList;

        /// <summary>
        /// Builds a new record for the active session. It reads the company and user from
        /// SharedModel's static state, so both must be set before any instance is created.
        /// Otherwise the member access on a null currentCompany or currentUser throws, and no
        /// object is produced.
        /// </summary>
        public DocumentTypeModel()
        {
            // Assigned through the property, which only stores the value; the company is captured
            // once here and does not follow later changes to SharedModel.currentCompany.
            CompanyID = SharedModel.currentCompany.CompanyID;
            // DateTime.Now gives local time, and it is read separately for CreationDate and
            // UpdateDate, so the two can differ by a few ticks; comparing them for exact equality
            // does not reliably show that a record was never edited.
            CreationDate = DateTime.Now;
            // currentUser.UserID is read twice, once for creation and once for update, so a new
            // record starts with the same user on both audit fields unless SharedModel changes in
            // between.
            CreationUser = SharedModel.currentUser.UserID;
            UpdateDate = DateTime.Now;
            UpdateUser = SharedModel.currentUser.UserID;
            // Written straight to the backing field rather than through the property; the effect
            // is the same, because the NumberSeries setter only stores the value.
            _NumberSeries = new NumberingSeriesModel();
        }
        /// <summary>
        /// Set by the constructor from the current company, but freely overwritable afterwards, so
        /// a caller can move the record to another company before saving.
        /// </summary>
        public string CompanyID
        {
            get
            {
                return _CompanyID;
            }
            set
            {
                _CompanyID = value;
            }
        }
        /// <summary>
        /// Null on a new instance; no uniqueness or format rule is applied here.
        /// </summary>
        public string DocumentTypeId
        {
            get
            {
                return _DocumentTypeId;
            }
            set
            {
                _DocumentTypeId = value;
            }
        }
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }
        public string Abbreviation
        {
            get
            {
                return _Abbreviation;
            }
            set
            {
                _Abbreviation = value;
            }
        }
        /// <summary>
        /// Pass-through string; a value such as "4" is kept as text, and no conversion to a number
        /// happens in this class.
        /// </summary>
        public string Shortdigits
        {
            get
            {
                return _Shortdigits;
            }
            set
            {
                _Shortdigits = value;
            }
        }
        /// <summary>
        /// Changing this id leaves the NumberSeries object untouched, and replacing NumberSeries
        /// leaves this id untouched.
        /// </summary>
        public string NumberSerieID
        {
            get
            {
                return _NumberSerieID;
            }
            set
            {
                _NumberSerieID = value;
            }
        }
        /// <summary>
        /// Free-form string; no list of allowed operation types is checked here.
        /// </summary>
        public string OperationType
        {
            get
            {
                return _OperationType;
            }
            set
            {
                _OperationType = value;
            }
        }
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                _IsActive = value;
            }
        }
        public bool DisplayPriceValues
        {
            get
            {
                return _DisplayPriceValues;
            }
            set
            {
                _DisplayPriceValues = value;
            }
        }
        public bool AllowManualCreation
        {
            get
            {
                return _AllowManualCreation;
            }
            set
            {
                _AllowManualCreation = value;
            }
        }
        public bool NeedDocumentOrigin
        {
            get
            {
                return _NeedDocumentOrigin;
            }
            set
            {
                _NeedDocumentOrigin = value;
            }
        }
        /// <summary>
        /// Declared among the header flags even though its backing field sits further down the
        /// field list; property and field order do not match, which matters only to code that
        /// relies on declaration order.
        /// </summary>
        public bool AllowGenericEntity
        {
            get
            {
                return _AllowGenericEntity;
            }
            set
            {
                _AllowGenericEntity = value;
            }
        }
        public bool IsPurchaseOrder
        {
            get
            {
                return _IsPurchaseOrder;
            }
            set
            {
                _IsPurchaseOrder = value;
            }
        }
        /// <summary>
        /// Exposed under this exact spelling, so code or data that binds to it by name must use the
        /// same spelling.
        /// </summary>
        public bool IsAcountingReceipt
        {
            get
            {
                return _IsAcountingReceipt;
            }
            set
            {
                _IsAcountingReceipt = value;
            }
        }
        /// <summary>
        /// Read alongside IsAcountingReceipt, but the two are stored separately, and this string is
        /// not cleared when the flag is false.
        /// </summary>
        public string AccountingReceiptType
        {
            get
            {
                return _AccountingReceiptType;
            }
            set
            {
                _AccountingReceiptType = value;
            }
        }
        public bool EnforcePayment
        {
            get
            {
                return _EnforcePayment;
            }
            set
            {
                _EnforcePayment = value;
            }
        }
        public bool IsConsignment
        {
            get
            {
                return _IsConsignment;
            }
            set
            {
                _IsConsignment = value;
            }
        }
        public bool IsReturn
        {
            get
            {
                return _IsReturn;
            }
            set
            {
                _IsReturn = value;
            }
        }
        public bool IsStockMovementOnly
        {
            get
            {
                return _IsStockMovementOnly;
            }
            set
            {
                _IsStockMovementOnly = value;
            }
        }
        public bool ApplyEntityDiscounts
        {
            get
            {
                return _ApplyEntityDiscounts;
            }
            set
            {
                _ApplyEntityDiscounts = value;
            }
        }
        /// <summary>
        /// Holds a string list or rule as given; this class does not split or interpret it.
        /// </summary>
        public string EntityActiveDiscounts
        {
            get
            {
                return _EntityActiveDiscounts;
            }
            set
            {
                _EntityActiveDiscounts = value;
            }
        }
        public bool ShowDocumentPreview
        {
            get
            {
                return _ShowDocumentPreview;
            }
            set
            {
                _ShowDocumentPreview = value;
            }
        }
        public bool EnforceCreditControl
        {
            get
            {
                return _EnforceCreditControl;
            }
            set
            {
                _EnforceCreditControl = value;
            }
        }

        /// <summary>
        /// Stores any decimal, including 0 and negatives, without checking it against
        /// EnforceCreditControl; for example, a limit of 1000m is kept even while that flag is
        /// false.
        /// </summary>
        public decimal CreditLimitValue
        {
            get
            {
                return _CreditLimitValue;
            }
            set
            {
                _CreditLimitValue = value;
            }
        }

        /// <summary>
        /// Plain int day count with no bounds; 0 is both the default and a value a caller can set
        /// on purpose, and the two cases cannot be told apart here.
        /// </summary>
        public int CreditLimitDays
        {
            get
            {
                return _CreditLimitDays;
            }
            set
            {
                _CreditLimitDays = value;
            }
        }

        /// <summary>
        /// Independent of CreditLimitDays: no ordering between the two day counts is enforced, so
        /// either one may be the larger.
        /// </summary>
        public int BadCreditLimitDays
        {
            get
            {
                return _BadCreditLimitDays;
            }
            set
            {
                _BadCreditLimitDays = value;
            }
        }

        public bool ValidatesDocumentDate
        {
            get
            {
                return _ValidatesDocumentDate;
            }
            set
            {
                _ValidatesDocumentDate = value;
            }
        }

        public bool ApplyPromotions
        {
            get
            {
                return _ApplyPromotions;
            }
            set
            {
                _ApplyPromotions = value;
            }
        }

        public bool AffectsStock
        {
            get
            {
                return _AffectsStock;
            }
            set
            {
                _AffectsStock = value;
            }
        }
        /// <summary>
        /// Pairs with AffectsStock by convention only; setting AffectsStock to false does not clear
        /// this signal.
        /// </summary>
        public string StockSignal
        {
            get
            {
                return _StockSignal;
            }
            set
            {
                _StockSignal = value;
            }
        }

        /// <summary>
        /// The average-cost and last-cost flags are separate bools, so both, either or neither may
        /// be true.
        /// </summary>
        public bool AffectsAverageCostPrice
        {
            get
            {
                return _AffectsAverageCostPrice;
            }
            set
            {
                _AffectsAverageCostPrice = value;
            }
        }

        public bool AffectsLastCostPrice
        {
            get
            {
                return _AffectsLastCostPrice;
            }
            set
            {
                _AffectsLastCostPrice = value;
            }
        }

        public bool AffectsAccounting
        {
            get
            {
                return _AffectsAccounting;
            }
            set
            {
                _AffectsAccounting = value;
            }
        }

        /// <summary>
        /// Kept apart from AffectsAccounting and AccountingAccountToUse, with no cross-check
        /// between the three.
        /// </summary>
        public string AccountingSignal
        {
            get
            {
                return _AccountingSignal;
            }
            set
            {
                _AccountingSignal = value;
            }
        }

        public string AccountingAccountToUse
        {
            get
            {
                return _AccountingAccountToUse;
            }
            set
            {
                _AccountingAccountToUse = value;
            }
        }

        public bool AffectsPoints
        {
            get
            {
                return _AffectsPoints;
            }
            set
            {
                _AffectsPoints = value;
            }
        }

        /// <summary>
        /// Like the stock and accounting signals, this is free text not tied to its AffectsPoints
        /// flag.
        /// </summary>
        public string PointsSignal
        {
            get
            {
                return _PointsSignal;
            }
            set
            {
                _PointsSignal = value;
            }
        }

        /// <summary>
        /// Selector string for the price source; PriceToUsePriceListID is a separate value and is
        /// not cleared when this changes.
        /// </summary>
        public string PriceToUse
        {
            get
            {
                return _PriceToUse;
            }
            set
            {
                _PriceToUse = value;
            }
        }

        public string PriceToUsePriceListID
        {
            get
            {
                return _PriceToUsePriceListID;
            }
            set
            {
                _PriceToUsePriceListID = value;
            }
        }

        /// <summary>
        /// Int day limit, 0 by default; no link to IsReturn is enforced.
        /// </summary>
        public int ReturnLimitDays
        {
            get
            {
                return _ReturnLimitDays;
            }
            set
            {
                _ReturnLimitDays = value;
            }
        }
        /// <summary>
        /// Stored verbatim, including any line breaks the caller puts in the text.
        /// </summary>
        public string TicketFooterNotes
        {
            get
            {
                return _TicketFooterNotes;
            }
            set
            {
                _TicketFooterNotes = value;
            }
        }
        public bool IsPrintable
        {
            get
            {
                return _IsPrintable;
            }
            set
            {
                _IsPrintable = value;
            }
        }

        /// <summary>
        /// Returns exactly what was assigned; 0 on a new instance even if IsPrintable is later set
        /// to true.
        /// </summary>
        public int NumberOfCopies
        {
            get
            {
                return _NumberOfCopies;
            }
            set
            {
                _NumberOfCopies = value;
            }
        }

        /// <summary>
        /// Opaque string; if it names several files, any separators are for the reader to handle,
        /// since nothing here splits it.
        /// </summary>
        public string PrintFiles
        {
            get
            {
                return _PrintFiles;
            }
            set
            {
                _PrintFiles = value;
            }
        }

        public bool AffectsStatistics
        {
            get
            {
                return _AffectsStatistics;
            }
            set
            {
                _AffectsStatistics = value;
            }
        }
        /// <summary>
        /// Exposed under this name as it stands; the lot and serial-number flags are independent of
        /// each other.
        /// </summary>
        public bool UsesLotes
        {
            get
            {
                return _UsesLotes;
            }
            set
            {
                _UsesLotes = value;
            }
        }

        public bool UsesSerialNumber
        {
            get
            {
                return _UsesSerialNumber;
            }
            set
            {
                _UsesSerialNumber = value;
            }
        }

        public bool AllowEditing
        {
            get
            {
                return _AllowEditing;
            }
            set
            {
                _AllowEditing = value;
            }
        }

        public bool UsesContract
        {
            get
            {
                return _UsesContract;
            }
            set
            {
                _UsesContract = value;
            }
        }

        /// <summary>
        /// Part of a run of Allow* switches that all default to false and do not depend on each
        /// other.
        /// </summary>
        public bool AllowEndingInputs
        {
            get
            {
                return _AllowEndingInputs;
            }
            set
            {
                _AllowEndingInputs = value;
            }
        }
        public bool AllowSendByEmail
        {
            get
            {
                return _AllowSendByEmail;
            }
            set
            {
                _AllowSendByEmail = value;
            }
        }

        public bool AllowDeliveryDateInput
        {
            get
            {
                return _AllowDeliveryDateInput;
            }
            set
            {
                _AllowDeliveryDateInput = value;
            }
        }

        public bool AllowUrgentStatusInput
        {
            get
            {
                return _AllowUrgentStatusInput;
            }
            set
            {
                _AllowUrgentStatusInput = value;
            }
        }

        public bool AllowViewDocumentValues
        {
            get
            {
                return _AllowViewDocumentValues;
            }
            set
            {
                _AllowViewDocumentValues = value;
            }
        }

        public bool AllowOtherEndingInputs
        {
            get
            {
                return _AllowOtherEndingInputs;
            }
            set
            {
                _AllowOtherEndingInputs = value;
            }
        }

        public bool AllowLineDiscounts
        {
            get
            {
                return _AllowLineDiscounts;
            }
            set
            {
                _AllowLineDiscounts = value;
            }
        }
        public bool AllowUnitPriceChange
        {
            get
            {
                return _AllowUnitPriceChange;
            }
            set
            {
                _AllowUnitPriceChange = value;
            }
        }
        /// <summary>
        /// The offer, damaged, request and return quantity switches are declared in a different
        /// order from their fields; the order has no effect on behaviour.
        /// </summary>
        public bool AllowOfferQuantity
        {
            get
            {
                return _AllowOfferQuantity;
            }
            set
            {
                _AllowOfferQuantity = value;
            }
        }

        public bool AllowDamagedQuantity
        {
            get
            {
                return _AllowDamagedQuantity;
            }
            set
            {
                _AllowDamagedQuantity = value;
            }
        }

        public bool AllowRequestQuantity
        {
            get
            {
                return _AllowRequestQuantity;
            }
            set
            {
                _AllowRequestQuantity = value;
            }
        }

        /// <summary>
        /// Label string that is null until assigned; it is kept even when AllowRequestQuantity is
        /// false.
        /// </summary>
        public string RequestQuantityLabel
        {
            get
            {
                return _RequestQuantityLabel;
            }
            set
            {
                _RequestQuantityLabel = value;
            }
        }
        /// <summary>
        /// Null on a new instance, so a caller showing it needs its own fallback text.
        /// </summary>
        public string QuantityLabel
        {
            get
            {
                return _QuantityLabel;
            }
            set
            {
                _QuantityLabel = value;
            }
        }

        public bool AllowReturnQuantity
        {
            get
            {
                return _AllowReturnQuantity;
            }
            set
            {
                _AllowReturnQuantity = value;
            }
        }

        /// <summary>
        /// Initially the constructor's DateTime.Now reading, in local time; a caller loading a
        /// stored record overwrites it with the stored value.
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                return _CreationDate;
            }
            set
            {
                _CreationDate = value;
            }
        }

        /// <summary>
        /// Initially the session user's id from SharedModel; assigning a new value changes only
        /// this field, not UpdateUser.
        /// </summary>
        public string CreationUser
        {
            get
            {
                return _CreationUser;
            }
            set
            {
                _CreationUser = value;
            }
        }

        /// <summary>
        /// Not refreshed by any other setter: changing settings on the object leaves this at its
        /// previous value until a caller assigns it.
        /// </summary>
        public DateTime UpdateDate
        {
            get
            {
                return _UpdateDate;
            }
            set
            {
                _UpdateDate = value;
            }
        }

        /// <summary>
        /// Like UpdateDate, updated only by direct assignment; the constructor gives it the same
        /// user as CreationUser.
        /// </summary>
        public string UpdateUser
        {
            get
            {
                return _UpdateUser;
            }
            set
            {
                _UpdateUser = value;
            }
        }

        public bool GroupLinesByArticle
        {
            get
            {
                return _GroupLinesByArticle;
            }
            set
            {
                _GroupLinesByArticle = value;
            }
        }

        public bool IsFavorite
        {
            get
            {
                return _IsFavorite;
            }
            set
            {
                _IsFavorite = value;
            }
        }

        /// <summary>
        /// Free-form type string; FixedEntityID and MainEntityID are not checked against it.
        /// </summary>
        public string EntityType
        {
            get
            {
                return _EntityType;
            }
            set
            {
                _EntityType = value;
            }
        }

        public string BoddyListID
        {
            get
            {
                return _BoddyListID;
            }
            set
            {
                _BoddyListID = value;
            }
        }

        /// <summary>
        /// Null on a new instance; a fixed entity id is kept even if a different entity type is
        /// later assigned.
        /// </summary>
        public string FixedEntityID
        {
            get
            {
                return _FixedEntityID;
            }
            set
            {
                _FixedEntityID = value;
            }
        }

        public bool IsStockLoadingDocument
        {
            get
            {
                return _IsStockLoadingDocument;
            }
            set
            {
                _IsStockLoadingDocument = value;
            }
        }

        public bool IsGlobalCarriageDocument
        {
            get
            {
                return _IsGlobalCarriageDocument;
            }
            set
            {
                _IsGlobalCarriageDocument = value;
            }
        }

        public bool IsSignedDocument
        {
            get
            {
                return _IsSignedDocument;
            }
            set
            {
                _IsSignedDocument = value;
            }
        }

        public bool IsValidInvoice
        {
            get
            {
                return _IsValidInvoice;
            }
            set
            {
                _IsValidInvoice = value;
            }
        }

        /// <summary>
        /// Kept independently of IsValidInvoice; the string is not cleared when that flag is false.
        /// </summary>
        public string InvoiceType
        {
            get
            {
                return _InvoiceType;
            }
            set
            {
                _InvoiceType = value;
            }
        }

        /// <summary>
        /// Bool that starts false; it has no link to InvoiceType or IsSignedDocument.
        /// </summary>
        public bool ExportsToSAFT
        {
            get
            {
                return _ExportsToSAFT;
            }
            set
            {
                _ExportsToSAFT = value;
            }
        }

        /// <summary>
        /// Type string used alongside IsGlobalCarriageDocument; nothing enforces that it is set
        /// when that flag is true.
        /// </summary>
        public string GlobalCarriageDocumentType
        {
            get
            {
                return _GlobalCarriageDocumentType;
            }
            set
            {
                _GlobalCarriageDocumentType = value;
            }
        }

        /// <summary>
        /// The default-catalog and allow-catalog flags are separate, so UseCatalogByDefault can be
        /// true while AllowUseCatalog is false.
        /// </summary>
        public bool UseCatalogByDefault
        {
            get
            {
                return _UseCatalogByDefault;
            }
            set
            {
                _UseCatalogByDefault = value;
            }
        }

        public bool AllowUseCatalog
        {
            get
            {
                return _AllowUseCatalog;
            }
            set
            {
                _AllowUseCatalog = value;
            }
        }

        public bool EnforceMarginControl
        {
            get
            {
                return _EnforceMarginControl;
            }
            set
            {
                _EnforceMarginControl = value;
            }
        }

        /// <summary>
        /// Returns the instance made in the constructor until a caller replaces it; the setter
        /// stores the new value without checks and does not touch NumberSerieID.
        /// </summary>
        public NumberingSeriesModel NumberSeries
        {
            get
            {
                return _NumberSeries;
            }
            set
            {
                _NumberSeries = value;
            }
        }

        /// <summary>
        /// Simple flag that starts false; no price values in this class are recalculated when it
        /// changes.
        /// </summary>
        public bool IsVatIncluded
        {
            get
            {
                return _IsVatIncluded;
            }
            set
            {
                _IsVatIncluded = value;
            }
        }

        /// <summary>
        /// Rule stored as an opaque string; it is never parsed or validated here.
        /// </summary>
        public string ArticleFilterRule
        {
            get
            {
                return _ArticleFilterRule;
            }
            set
            {
                _ArticleFilterRule = value;
            }
        }

        public string LineActiveDiscounts
        {
            get
            {
                return _LineActiveDiscounts;
            }
            set
            {
                _LineActiveDiscounts = value;
            }
        }

        /// <summary>
        /// Line free field 01. Visible, Enabled and ClearOnNew are independent bools, so a field
        /// can be enabled while hidden, and all three start false.
        /// </summary>
        public bool LineFreeField01Visible
        {
            get
            {
                return _LineFreeField01Visible;
            }
            set
            {
                _LineFreeField01Visible = value;
            }
        }

        public bool LineFreeField01Enabled
        {
            get
            {
                return _LineFreeField01Enabled;
            }
            set
            {
                _LineFreeField01Enabled = value;
            }
        }

        public bool LineFreeField01ClearOnNew
        {
            get
            {
                return _LineFreeField01ClearOnNew;
            }
            set
            {
                _LineFreeField01ClearOnNew = value;
            }
        }

        /// <summary>
        /// Label, Type, Format, PopUpList and DefaultValue strings for line free field 01 all start
        /// null; Type and Format are not checked against each other.
        /// </summary>
        public string LineFreeField01Label
        {
            get
            {
                return _LineFreeField01Label;
            }
            set
            {
                _LineFreeField01Label = value;
            }
        }

        public string LineFreeField01Type
        {
            get
            {
                return _LineFreeField01Type;
            }
            set
            {
                _LineFreeField01Type = value;
            }
        }

        public string LineFreeField01Format
        {
            get
            {
                return _LineFreeField01Format;
            }
            set
            {
                _LineFreeField01Format = value;
            }
        }

        public string LineFreeField01PopUpList
        {
            get
            {
                return _LineFreeField01PopUpList;
            }
            set
            {
                _LineFreeField01PopUpList = value;
            }
        }
        /// <summary>
        /// Kept as text whatever Type says, so a numeric or date default is stored as its string
        /// form, for example "0" or "1.5".
        /// </summary>
        public string LineFreeField01DefaultValue
        {
            get
            {
                return _LineFreeField01DefaultValue;
            }
            set
            {
                _LineFreeField01DefaultValue = value;
            }
        }

        /// <summary>
        /// Line free field 02 mirrors field 01 member for member; each group is stored separately,
        /// with no shared state between them.
        /// </summary>
        public bool LineFreeField02Visible
        {
            get
            {
                return _LineFreeField02Visible;
            }
            set
            {
                _LineFreeField02Visible = value;
            }
        }

        public bool LineFreeField02Enabled
        {
            get
            {
                return _LineFreeField02Enabled;
            }
            set
            {
                _LineFreeField02Enabled = value;
            }
        }

        public bool LineFreeField02ClearOnNew
        {
            get
            {
                return _LineFreeField02ClearOnNew;
            }
            set
            {
                _LineFreeField02ClearOnNew = value;
            }
        }

        public string LineFreeField02Label
        {
            get
            {
                return _LineFreeField02Label;
            }
            set
            {
                _LineFreeField02Label = value;
            }
        }

        public string LineFreeField02Type
        {
            get
            {
                return _LineFreeField02Type;
            }
            set
            {
                _LineFreeField02Type = value;
            }
        }

        public string LineFreeField02Format
        {
            get
            {
                return _LineFreeField02Format;
            }
            set
            {
                _LineFreeField02Format = value;
            }
        }

        public string LineFreeField02PopUpList
        {
            get
            {
                return _LineFreeField02PopUpList;
            }
            set
            {
                _LineFreeField02PopUpList = value;
            }
        }
        public string LineFreeField02DefaultValue
        {
            get
            {
                return _LineFreeField02DefaultValue;
            }
            set
            {
                _LineFreeField02DefaultValue = value;
            }
        }

        /// <summary>
        /// Line free field 03, the last of the three line groups; it follows the same rules as 01
        /// and 02.
        /// </summary>
        public bool LineFreeField03Visible
        {
            get
            {
                return _LineFreeField03Visible;
            }
            set
            {
                _LineFreeField03Visible = value;
            }
        }

        public bool LineFreeField03Enabled
        {
            get
            {
                return _LineFreeField03Enabled;
            }
            set
            {
                _LineFreeField03Enabled = value;
            }
        }

        public bool LineFreeField03ClearOnNew
        {
            get
            {
                return _LineFreeField03ClearOnNew;
            }
            set
            {
                _LineFreeField03ClearOnNew = value;
            }
        }

        public string LineFreeField03Label
        {
            get
            {
                return _LineFreeField03Label;
            }
            set
            {
                _LineFreeField03Label = value;
            }
        }

        public string LineFreeField03Type
        {
            get
            {
                return _LineFreeField03Type;
            }
            set
            {
                _LineFreeField03Type = value;
            }
        }

        public string LineFreeField03Format
        {
            get
            {
                return _LineFreeField03Format;
            }
            set
            {
                _LineFreeField03Format = value;
            }
        }

        public string LineFreeField03PopUpList
        {
            get
            {
                return _LineFreeField03PopUpList;
            }
            set
            {
                _LineFreeField03PopUpList = value;
            }
        }
        public string LineFreeField03DefaultValue
        {
            get
            {
                return _LineFreeField03DefaultValue;
            }
            set
            {
                _LineFreeField03DefaultValue = value;
            }
        }
        /// <summary>
        /// Header free field 01. Same eight-member layout as the line fields, with bools defaulting
        /// to false and strings to null.
        /// </summary>
        public bool FreeField01Visible
        {
            get
            {
                return _FreeField01Visible;
            }
            set
            {
                _FreeField01Visible = value;
            }
        }

        public bool FreeField01Enabled
        {
            get
            {
                return _FreeField01Enabled;
            }
            set
            {
                _FreeField01Enabled = value;
            }
        }

        public bool FreeField01ClearOnNew
        {
            get
            {
                return _FreeField01ClearOnNew;
            }
            set
            {
                _FreeField01ClearOnNew = value;
            }
        }

        public string FreeField01Label
        {
            get
            {
                return _FreeField01Label;
            }
            set
            {
                _FreeField01Label = value;
            }
        }

        public string FreeField01Type
        {
            get
            {
                return _FreeField01Type;
            }
            set
            {
                _FreeField01Type = value;
            }
        }

        public string FreeField01Format
        {
            get
            {
                return _FreeField01Format;
            }
            set
            {
                _FreeField01Format = value;
            }
        }

        public string FreeField01PopUpList
        {
            get
            {
                return _FreeField01PopUpList;
            }
            set
            {
                _FreeField01PopUpList = value;
            }
        }
        /// <summary>
        /// The literal default for this field. FreeField01DefaultValueQuery is a separate string,
        /// and nothing here decides which of the two applies when both are set.
        /// </summary>
        public string FreeField01DefaultValue
        {
            get
            {
                return _FreeField01DefaultValue;
            }
            set
            {
                _FreeField01DefaultValue = value;
            }
        }

        /// <summary>
        /// Header free field 02, shaped and defaulted like field 01.
        /// </summary>
        public bool FreeField02Visible
        {
            get
            {
                return _FreeField02Visible;
            }
            set
            {
                _FreeField02Visible = value;
            }
        }

        public bool FreeField02Enabled
        {
            get
            {
                return _FreeField02Enabled;
            }
            set
            {
                _FreeField02Enabled = value;
            }
        }

        public bool FreeField02ClearOnNew
        {
            get
            {
                return _FreeField02ClearOnNew;
            }
            set
            {
                _FreeField02ClearOnNew = value;
            }
        }

        public string FreeField02Label
        {
            get
            {
                return _FreeField02Label;
            }
            set
            {
                _FreeField02Label = value;
            }
        }

        public string FreeField02Type
        {
            get
            {
                return _FreeField02Type;
            }
            set
            {
                _FreeField02Type = value;
            }
        }

        public string FreeField02Format
        {
            get
            {
                return _FreeField02Format;
            }
            set
            {
                _FreeField02Format = value;
            }
        }

        public string FreeField02PopUpList
        {
            get
            {
                return _FreeField02PopUpList;
            }
            set
            {
                _FreeField02PopUpList = value;
            }
        }
        public string FreeField02DefaultValue
        {
            get
            {
                return _FreeField02DefaultValue;
            }
            set
            {
                _FreeField02DefaultValue = value;
            }
        }

        /// <summary>
        /// Header free field 03, shaped and defaulted like field 01.
        /// </summary>
        public bool FreeField03Visible
        {
            get
            {
                return _FreeField03Visible;
            }
            set
            {
                _FreeField03Visible = value;
            }
        }

        public bool FreeField03Enabled
        {
            get
            {
                return _FreeField03Enabled;
            }
            set
            {
                _FreeField03Enabled = value;
            }
        }

        public bool FreeField03ClearOnNew
        {
            get
            {
                return _FreeField03ClearOnNew;
            }
            set
            {
                _FreeField03ClearOnNew = value;
            }
        }

        public string FreeField03Label
        {
            get
            {
                return _FreeField03Label;
            }
            set
            {
                _FreeField03Label = value;
            }
        }

        public string FreeField03Type
        {
            get
            {
                return _FreeField03Type;
            }
            set
            {
                _FreeField03Type = value;
            }
        }

        public string FreeField03Format
        {
            get
            {
                return _FreeField03Format;
            }
            set
            {
                _FreeField03Format = value;
            }
        }

        public string FreeField03PopUpList
        {
            get
            {
                return _FreeField03PopUpList;
            }
            set
            {
                _FreeField03PopUpList = value;
            }
        }

        public string FreeField03DefaultValue
        {
            get
            {
                return _FreeField03DefaultValue;
            }
            set
            {
                _FreeField03DefaultValue = value;
            }
        }

        /// <summary>
        /// Header free field 04, the last header group. Its default-value query is declared with
        /// the other three after this group.
        /// </summary>
        public bool FreeField04Visible
        {
            get
            {
                return _FreeField04Visible;
            }
            set
            {
                _FreeField04Visible = value;
            }
        }

        public bool FreeField04Enabled
        {
            get
            {
                return _FreeField04Enabled;
            }
            set
            {
                _FreeField04Enabled = value;
            }
        }

        public bool FreeField04ClearOnNew
        {
            get
            {
                return _FreeField04ClearOnNew;
            }
            set
            {
                _FreeField04ClearOnNew = value;
            }
        }

        public string FreeField04Label
        {
            get
            {
                return _FreeField04Label;
            }
            set
            {
                _FreeField04Label = value;
            }
        }

        public string FreeField04Type
        {
            get
            {
                return _FreeField04Type;
            }
            set
            {
                _FreeField04Type = value;
            }
        }

        public string FreeField04Format
        {
            get
            {
                return _FreeField04Format;
            }
            set
            {
                _FreeField04Format = value;
            }
        }

        public string FreeField04PopUpList
        {
            get
            {
                return _FreeField04PopUpList;
            }
            set
            {
                _FreeField04PopUpList = value;
            }
        }
        public string FreeField04DefaultValue
        {
            get
            {
                return _FreeField04DefaultValue;
            }
            set
            {
                _FreeField04DefaultValue = value;
            }
        }

        /// <summary>
        /// Query text for header free field 01's default; stored as given and never executed by
        /// this class.
        /// </summary>
        public string FreeField01DefaultValueQuery
        {
            get
            {
                return _FreeField01DefaultValueQuery;
            }
            set
            {
                _FreeField01DefaultValueQuery = value;
            }
        }

        /// <summary>
        /// Query text for header free field 02's default; stored as given.
        /// </summary>
        public string FreeField02DefaultValueQuery
        {
            get
            {
                return _FreeField02DefaultValueQuery;
            }
            set
            {
                _FreeField02DefaultValueQuery = value;
            }
        }
        /// <summary>
        /// Query text for header free field 03's default; stored as given.
        /// </summary>
        public string FreeField03DefaultValueQuery
        {
            get
            {
                return _FreeField03DefaultValueQuery;
            }
            set
            {
                _FreeField03DefaultValueQuery = value;
            }
        }
        /// <summary>
        /// Query text for header free field 04's default; stored as given.
        /// </summary>
        public string FreeField04DefaultValueQuery
        {
            get
            {
                return _FreeField04DefaultValueQuery;
            }
            set
            {
                _FreeField04DefaultValueQuery = value;
            }
        }

        /// <summary>
        /// Function string for the single extra button; null until set, and no check ties it to
        /// ExtraButton01Label.
        /// </summary>
        public string ExtraButton01Function
        {
            get
            {
                return _ExtraButton01Function;
            }
            set
            {
                _ExtraButton01Function = value;
            }
        }

        public string ExtraButton01Label
        {
            get
            {
                return _ExtraButton01Label;
            }
            set
            {
                _ExtraButton01Label = value;
            }
        }

        /// <summary>
        /// The id is kept separately from UsesMainEntity, so it can hold a value while that flag is
        /// false.
        /// </summary>
        public string MainEntityID
        {
            get
            {
                return _MainEntityID;
            }
            set
            {
                _MainEntityID = value;
            }
        }

        public bool UsesMainEntity
        {
            get
            {
                return _UsesMainEntity;
            }
            set
            {
                _UsesMainEntity = value;
            }
        }

        /// <summary>
        /// Bool that starts false; it is unrelated to IsSignedDocument in this class.
        /// </summary>
        public bool SignatureRequired
        {
            get
            {
                return _SignatureRequired;
            }
            set
            {
                _SignatureRequired = value;
            }
        }

        /// <summary>
        /// First of three discount decimals that start at 0m. They are stored exactly as given, so
        /// 5.25m reads back as 5.25m; no cap at 100 or floor at 0 is applied.
        /// </summary>
        public decimal TemporaryOperationDiscount01
        {
            get
            {
                return _TemporaryOperationDiscount01;
            }
            set
            {
                _TemporaryOperationDiscount01 = value;
            }
        }
        public decimal TemporaryOperationDiscount02
        {
            get
            {
                return _TemporaryOperationDiscount02;
            }
            set
            {
                _TemporaryOperationDiscount02 = value;
            }
        }
        public decimal TemporaryOperationDiscount03
        {
            get
            {
                return _TemporaryOperationDiscount03;
            }
            set
            {
                _TemporaryOperationDiscount03 = value;
            }
        }

        /// <summary>
        /// Starts at 0m on a new instance, and any decimal, including fractions such as 0.5m, is
        /// accepted.
        /// </summary>
        public decimal DefaultQuantity
        {
            get
            {
                return _DefaultQuantity;
            }
            set
            {
                _DefaultQuantity = value;
            }
        }

        /// <summary>
        /// The final function and the two final scripts are three independent strings; this class
        /// neither runs them nor fixes an order between them.
        /// </summary>
        public string FinalFunction
        {
            get
            {
                return _FinalFunction;
            }
            set
            {
                _FinalFunction = value;
            }
        }

        /// <summary>
        /// Declared before FinalScript even though its field comes after; the order has no effect
        /// on the stored values.
        /// </summary>
        public string FinalScriptByLine
        {
            get
            {
                return _FinalScriptByLine;
            }
            set
            {
                _FinalScriptByLine = value;
            }
        }

        public string FinalScript
        {
            get
            {
                return _FinalScript;
            }
            set
            {
                _FinalScript = value;
            }
        }

        /// <summary>
        /// Sequence held as one opaque string; nothing here splits it or checks the input names
        /// inside it.
        /// </summary>
        public string LineInputsSequence
        {
            get
            {
                return _LineInputsSequence;
            }
            set
            {
                _LineInputsSequence = value;
            }
        }

        public string LineDefaultAddLineInput
        {
            get
            {
                return _LineDefaultAddLineInput;
            }
            set
            {
                _LineDefaultAddLineInput = value;
            }
        }

        /// <summary>
        /// Flag that starts false. ConvertDocumentTypes and ImportDocumentRule keep their values
        /// whether or not it is set.
        /// </summary>
        public bool CanConvertFromOtherDocuments
        {
            get
            {
                return _CanConvertFromOtherDocuments;
            }
            set
            {
                _CanConvertFromOtherDocuments = value;
            }
        }

        /// <summary>
        /// Rule string for lots; stored whether or not UsesLotes is true.
        /// </summary>
        public string AvailableLotsRule
        {
            get
            {
                return _AvailableLotsRule;
            }
            set
            {
                _AvailableLotsRule = value;
            }
        }

        /// <summary>
        /// List stored as one string; duplicates or unknown type ids inside it are neither detected
        /// nor removed here.
        /// </summary>
        public string ConvertDocumentTypes
        {
            get
            {
                return _ConvertDocumentTypes;
            }
            set
            {
                _ConvertDocumentTypes = value;
            }
        }
        public string ImportDocumentRule
        {
            get
            {
                return _ImportDocumentRule;
            }
            set
            {
                _ImportDocumentRule = value;
            }
        }
        public bool AllowChangeDocumentOrigin
        {
            get
            {
                return _AllowChangeDocumentOrigin;
            }
            set
            {
                _AllowChangeDocumentOrigin = value;
            }
        }
        /// <summary>
        /// Flag that starts false; it is independent of CanConvertFromOtherDocuments and
        /// AllowChangeDocumentOrigin.
        /// </summary>
        public bool ConvertDocumentIntegralCopy
        {
            get
            {
                return _ConvertDocumentIntegralCopy;
            }
            set
            {
                _ConvertDocumentIntegralCopy = value;
            }
        }
        /// <summary>
        /// The line and entity "InValue" flags are separate from AllowLineDiscounts and
        /// ApplyEntityDiscounts; none of these four constrains the others.
        /// </summary>
        public bool ApplyLineDiscountsInValue
        {
            get
            {
                return _ApplyLineDiscountsInValue;
            }
            set
            {
                _ApplyLineDiscountsInValue = value;
            }
        }
        public bool ApplyEntityDiscountsInValue
        {
            get
            {
                return _ApplyEntityDiscountsInValue;
            }
            set
            {
                _ApplyEntityDiscountsInValue = value;
            }
        }
        /// <summary>
        /// Exposed under this exact name, lowercase first letter included; code that binds to it by
        /// name must match it.
        /// </summary>
        public string eFaturaDocRule
        {
            get
            {
                return _eFaturaDocRule;
            }
            set
            {
                _eFaturaDocRule = value;
            }
        }
        /// <summary>
        /// Script held as plain text, stored and returned unchanged.
        /// </summary>
        public string LoadScript
        {
            get
            {
                return _LoadScript;
            }
            set
            {
                _LoadScript = value;
            }
        }
        /// <summary>
        /// Options string stored verbatim; no parsing or key lookup happens in this class.
        /// </summary>
        public string ExtendedTagOptions
        {
            get
            {
                return _ExtendedTagOptions;
            }
            set
            {
                _ExtendedTagOptions = value;
            }
        }
        /// <summary>
        /// Rule text stored without validation; an invalid rule is accepted here and could only
        /// fail in code that interprets it.
        /// </summary>
        public string ValidateDocumentRule
        {
            get
            {
                return _ValidateDocumentRule;
            }
            set
            {
                _ValidateDocumentRule = value;
            }
        }
        /// <summary>
        /// Query text for loading articles, kept as given, alongside ArticleFilterRule and
        /// ArticleSearchList but not linked to either.
        /// </summary>
        public string LoadArticleQuery
        {
            get
            {
                return _LoadArticleQuery;
            }
            set
            {
                _LoadArticleQuery = value;
            }
        }
        public string ArticleLabel
        {
            get
            {
                return _ArticleLabel;
            }
            set
            {
                _ArticleLabel = value;
            }
        }
        /// <summary>
        /// Last setting in the class: a string that starts null and is stored and returned
        /// unchanged, like every other property here.
        /// </summary>
        public string ArticleSearchList
        {
            get
            {
                return _ArticleSearchList;
            }
            set
            {
                _ArticleSearchList = value;
            }
        }
    }
}
