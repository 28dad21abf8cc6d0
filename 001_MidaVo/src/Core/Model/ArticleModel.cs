/*
 * A mutable record that describes one sellable article. It holds identity, classification, ten
 * numbered unit prices, discounts, units, tax settings, stock, flags, free fields, audit stamps
 * and photo references, each behind a plain get/set property with no validation. The constructor
 * is the only code with logic. It stamps the company, creation and update data from the shared
 * session state and starts the photo list empty. The TempLine and Alert members at the end carry
 * values for a line being entered against this article, not stored article data. No setter updates
 * any other member, so callers must keep related values consistent themselves.
 */
using System;
using System.Collections.Generic;
using MidaVo.Core.Core.Model;

namespace MidaVo.Core.Model
{
    public class ArticleModel
    {
        /// <summary>
        /// Filled by the constructor from the current company, so a new article belongs to whatever
        /// company the session holds at construction time; the setter can still overwrite it.
        /// </summary>
        private string _CompanyID;
        private string _ArticleID;
        /// <summary>
        /// Held only as a string; nothing here checks that it names an existing article or that it
        /// differs from ArticleID.
        /// </summary>
        private string _MainArticleID;
        private string _Description;
        private string _ShortDescription;
        private string _Type;
        private string _Family;
        private string _SubFamily;
        private string _BrandID;

        /// <summary>
        /// BaseUnitPrice and the ten numbered price slots are independent decimals that start at 0.
        /// No code in this class picks one of them or derives one from another.
        /// </summary>
        private decimal _BaseUnitPrice;
        private decimal _UnitPrice01;
        private decimal _UnitPrice02;
        private decimal _UnitPrice03;
        private decimal _UnitPrice04;
        private decimal _UnitPrice05;
        private decimal _UnitPrice06;
        private decimal _UnitPrice07;
        private decimal _UnitPrice08;
        private decimal _UnitPrice09;
        private decimal _UnitPrice10;
        /// <summary>
        /// Only recorded. No price getter or setter in this class adds or removes tax based on this
        /// flag.
        /// </summary>
        private bool _IsVatIncluded;
        private bool _AskUnitPrice;
        /// <summary>
        /// The setters do not enforce these bounds against any unit price. Both start at 0, so a 0
        /// maximum looks the same as a limit that was never set.
        /// </summary>
        private decimal _MinimumUnitPrice;
        private decimal _MaximumUnitPrice;
        private decimal _CostPrice;

        /// <summary>
        /// The three numbered discounts and the value discount are stored separately. This class
        /// neither combines them nor fixes the order in which they apply.
        /// </summary>
        private decimal _Discount01;
        private decimal _Discount02;
        private decimal _Discount03;
        private decimal _DiscountInValue;

        private string _SaleUnit;
        /// <summary>
        /// Stored as given, with no check that the minimum is below the maximum or that a quantity
        /// falls between them.
        /// </summary>
        private decimal _MinimumSaleQuantity;
        private decimal _MaximumSaleQuantity;
        private decimal _MinimumSaleUnit;
        private string _ChargeUnit;

        private string _AlternativeUnit;
        /// <summary>
        /// Starts at 0 until assigned, so any code that converts with it sees 0 on an article whose
        /// factor was never set.
        /// </summary>
        private decimal _AlternativeUnitConversionFactor;

        private string _VatCode;
        private string _VatType;
        private string _VatExclusionReason;

        /// <summary>
        /// The ecotax and other-tax amounts and percentages are each stored on their own; neither
        /// is computed from the other here.
        /// </summary>
        private decimal _EcotaxValue;
        private decimal _EcotaxPercentage;
        private decimal _OtherTaxValue;
        private decimal _OtherTaxPercentage;

        private string _DefaultBarcode;
        private string _Observations;
        /// <summary>
        /// A stored figure that this class never recalculates; it changes only when a caller
        /// assigns it.
        /// </summary>
        private decimal _HeadWarehouseStock;

        private string _DiscountCode;
        /// <summary>
        /// These flags are independent booleans that start false; nothing here stops, for example,
        /// IsService being true together with UsesLots.
        /// </summary>
        private bool _UsesLots;
        private bool _UsesSerialNumber;
        private bool _UsesDimensions;
        private bool _IsService;

        /// <summary>
        /// The text free fields start as null and the numeric ones as 0.
        /// </summary>
        private string _FreeField01;
        private string _FreeField02;
        private string _FreeField03;
        private decimal _FreeNumericField01;
        private decimal _FreeNumericField02;
        private decimal _FreeNumericField03;

        private string _Status;
        private decimal _Volume;
        private string _ExternalCode;
        private bool _UsesPriceAsValue;

        /// <summary>
        /// Not derived from ArticlePhotos or ArticlePhotoPath. It stays false until set, even if
        /// photos are added to the list.
        /// </summary>
        private bool _ArticleHasPhotos;
        private string _ArticlePhotoPath;

        private string _AnalyticDimension1;
        private string _AnalyticDimension2;
        private string _AnalyticDimension3;
        private string _AnalyticDimension4;

        /// <summary>
        /// All four audit fields are set by the constructor; later changes are up to callers.
        /// </summary>
        private DateTime _CreationDate;
        private string _CreationUser;
        private DateTime _UpdateDate;
        private string _UpdateUser;

        private string _ColumnDimensionsID;
        private string _RowDimensionsID;

        /// <summary>
        /// These two start as empty strings rather than null, unlike the other text fields, so they
        /// read as "" until assigned. The setters still accept null.
        /// </summary>
        private string _Composition = "";
        private string _ArticleInfo = "";

        private decimal _Points;
        private bool _SubjectToWithholding;

        /// <summary>
        /// Given an empty list by the constructor, so photo paths can be added straight after
        /// construction.
        /// </summary>
        private IList<string> _ArticlePhotos;

        /// <summary>
        /// Requires SharedModel.currentCompany and SharedModel.currentUser to be set before any
        /// article is created. The body reads a member of each and would throw a
        /// NullReferenceException if either were null.
        /// </summary>
        public ArticleModel()
        {
            CompanyID = SharedModel.currentCompany.CompanyID;
            // DateTime.Now is read separately for creation and update, so the two stamps can
            // differ by a few ticks.
            CreationDate = DateTime.Now;
            // The same user id goes into both the creation and update user.
            CreationUser = SharedModel.currentUser.UserID;
            UpdateDate = DateTime.Now;
            UpdateUser = SharedModel.currentUser.UserID;
            ArticlePhotos = new List<string>();
        }

        public string CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        public string ArticleID
        {
            get { return _ArticleID; }
            set { _ArticleID = value; }
        }

        public string MainArticleID
        {
            get { return _MainArticleID; }
            set { _MainArticleID = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string ShortDescription
        {
            get { return _ShortDescription; }
            // Despite the block form, this is a plain assignment with no trimming or length limit.
            set 
            { 
                _ShortDescription = value;
            }
        }

        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public string Family
        {
            get { return _Family; }
            set { _Family = value; }
        }

        public string SubFamily
        {
            get { return _SubFamily; }
            set { _SubFamily = value; }
        }

        public string BrandID
        {
            get { return _BrandID; }
            set { _BrandID = value; }
        }

        public decimal BaseUnitPrice
        {
            get { return _BaseUnitPrice; }
            set { _BaseUnitPrice = value; }
        }

        public decimal UnitPrice01
        {
            get { return _UnitPrice01; }
            set { _UnitPrice01 = value; }
        }

        public decimal UnitPrice02
        {
            get { return _UnitPrice02; }
            set { _UnitPrice02 = value; }
        }

        public decimal UnitPrice03
        {
            get { return _UnitPrice03; }
            set { _UnitPrice03 = value; }
        }

        public decimal UnitPrice04
        {
            get { return _UnitPrice04; }
            set { _UnitPrice04 = value; }
        }

        public decimal UnitPrice05
        {
            get { return _UnitPrice05; }
            set { _UnitPrice05 = value; }
        }

        public decimal UnitPrice06
        {
            get { return _UnitPrice06; }
            set { _UnitPrice06 = value; }
        }


        public decimal UnitPrice07
        {
            get { return _UnitPrice07; }
            set { _UnitPrice07 = value; }
        }

        public decimal UnitPrice08
        {
            get { return _UnitPrice08; }
            set { _UnitPrice08 = value; }
        }

        public decimal UnitPrice09
        {
            get { return _UnitPrice09; }
            set { _UnitPrice09 = value; }
        }

        public decimal UnitPrice10
        {
            get { return _UnitPrice10; }
            set { _UnitPrice10 = value; }
        }

        public bool IsVatIncluded
        {
            get { return _IsVatIncluded; }
            set { _IsVatIncluded = value; }
        }

        public bool AskUnitPrice
        {
            get { return _AskUnitPrice; }
            set { _AskUnitPrice = value; }
        }

        public decimal MinimumUnitPrice
        {
            get { return _MinimumUnitPrice; }
            set { _MinimumUnitPrice = value; }
        }

        public decimal MaximumUnitPrice
        {
            get { return _MaximumUnitPrice; }
            set { _MaximumUnitPrice = value; }
        }

        public decimal CostPrice
        {
            get { return _CostPrice; }
            set { _CostPrice = value; }
        }

        public decimal Discount01
        {
            get { return _Discount01; }
            set { _Discount01 = value; }
        }

        public decimal Discount02
        {
            get { return _Discount02; }
            set { _Discount02 = value; }
        }

        public decimal Discount03
        {
            get { return _Discount03; }
            set { _Discount03 = value; }
        }

        public decimal DiscountInValue
        {
            get { return _DiscountInValue; }
            set { _DiscountInValue = value; }
        }

        public string SaleUnit
        {
            get { return _SaleUnit; }
            set { _SaleUnit = value; }
        }

        public decimal MinimumSaleQuantity
        {
            get { return _MinimumSaleQuantity; }
            set { _MinimumSaleQuantity = value; }
        }

        public decimal MaximumSaleQuantity
        {
            get { return _MaximumSaleQuantity; }
            set { _MaximumSaleQuantity = value; }
        }

        public decimal MinimumSaleUnit
        {
            get { return _MinimumSaleUnit; }
            set { _MinimumSaleUnit = value; }
        }

        public string ChargeUnit
        {
            get { return _ChargeUnit; }
            set { _ChargeUnit = value; }
        }

        public string AlternativeUnit
        {
            get { return _AlternativeUnit; }
            set { _AlternativeUnit = value; }
        }

        public decimal AlternativeUnitConversionFactor
        {
            get { return _AlternativeUnitConversionFactor; }
            set { _AlternativeUnitConversionFactor = value; }
        }

        public string VatCode
        {
            get { return _VatCode; }
            set { _VatCode = value; }
        }

        public string VatType
        {
            get { return _VatType; }
            set { _VatType = value; }
        }

        public string VatExclusionReason
        {
            get { return _VatExclusionReason; }
            set { _VatExclusionReason = value; }
        }

        public decimal EcotaxValue
        {
            get { return _EcotaxValue; }
            set { _EcotaxValue = value; }
        }

        public decimal EcotaxPercentage
        {
            get { return _EcotaxPercentage; }
            set { _EcotaxPercentage = value; }
        }

        public decimal OtherTaxValue
        {
            get { return _OtherTaxValue; }
            set { _OtherTaxValue = value; }
        }

        public decimal OtherTaxPercentage
        {
            get { return _OtherTaxPercentage; }
            set { _OtherTaxPercentage = value; }
        }

        public string DefaultBarcode
        {
            get { return _DefaultBarcode; }
            set { _DefaultBarcode = value; }
        }

        public string Observations
        {
            get { return _Observations; }
            set { _Observations = value; }
        }

        public decimal HeadWarehouseStock
        {
            get { return _HeadWarehouseStock; }
            set { _HeadWarehouseStock = value; }
        }

        public string DiscountCode
        {
            get { return _DiscountCode; }
            set { _DiscountCode = value; }
        }

        public bool UsesLots
        {
            get { return _UsesLots; }
            set { _UsesLots = value; }
        }

        public bool UsesSerialNumber
        {
            get { return _UsesSerialNumber; }
            set { _UsesSerialNumber = value; }
        }

        public bool UsesDimensions
        {
            get { return _UsesDimensions; }
            set { _UsesDimensions = value; }
        }

        public bool IsService
        {
            get { return _IsService; }
            set { _IsService = value; }
        }

        public string FreeField01
        {
            get { return _FreeField01; }
            set { _FreeField01 = value; }
        }

        public string FreeField02
        {
            get { return _FreeField02; }
            set { _FreeField02 = value; }
        }

        public string FreeField03
        {
            get { return _FreeField03; }
            set { _FreeField03 = value; }
        }

        public decimal FreeNumericField01
        {
            get { return _FreeNumericField01; }
            set { _FreeNumericField01 = value; }
        }

        public decimal FreeNumericField02
        {
            get { return _FreeNumericField02; }
            set { _FreeNumericField02 = value; }
        }

        public decimal FreeNumericField03
        {
            get { return _FreeNumericField03; }
            set { _FreeNumericField03 = value; }
        }

        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public decimal Volume
        {
            get { return _Volume; }
            set { _Volume = value; }
        }

        public string ExternalCode
        {
            get { return _ExternalCode; }
            set { _ExternalCode = value; }
        }

        public bool UsesPriceAsValue
        {
            get { return _UsesPriceAsValue; }
            set { _UsesPriceAsValue = value; }
        }

        public bool ArticleHasPhotos
        {
            get { return _ArticleHasPhotos; }
            set { _ArticleHasPhotos = value; }
        }

        public string ArticlePhotoPath
        {
            get { return _ArticlePhotoPath; }
            set { _ArticlePhotoPath = value; }
        }

        public string AnalyticDimension1
        {
            get { return _AnalyticDimension1; }
            set { _AnalyticDimension1 = value; }
        }

        public string AnalyticDimension2
        {
            get { return _AnalyticDimension2; }
            set { _AnalyticDimension2 = value; }
        }

        public string AnalyticDimension3
        {
            get { return _AnalyticDimension3; }
            set { _AnalyticDimension3 = value; }
        }

        public string AnalyticDimension4
        {
            get { return _AnalyticDimension4; }
            set { _AnalyticDimension4 = value; }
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

        public string ColumnDimensionsID
        {
            get { return _ColumnDimensionsID; }
            set { _ColumnDimensionsID = value; }
        }

        public string RowDimensionsID
        {
            get { return _RowDimensionsID; }
            set { _RowDimensionsID = value; }
        }

        public decimal Points
        {
            get { return _Points; }
            set { _Points = value; }
        }

        public string Composition
        {
            get { return _Composition; }
            set { _Composition = value; }
        }

        public string ArticleInfo
        {
            get { return _ArticleInfo; }
            set { _ArticleInfo = value; }
        }
        public bool SubjectToWithholding
        {
            get { return _SubjectToWithholding; }
            set { _SubjectToWithholding = value; }
        }

        /// <summary>
        /// The setter replaces the list outright and accepts null. Code that reads ArticlePhotos
        /// after such an assignment sees null instead of the constructor's empty list.
        /// </summary>
        public IList<string> ArticlePhotos
        {
            get { return _ArticlePhotos; }
            set { _ArticlePhotos = value; }
        }

        private string _SalesFormulaID;
        /// <summary>
        /// The id and the SaleFormula object are separate members, and neither setter updates the
        /// other, so a caller changing one must change the other too.
        /// </summary>
        public string SalesFormulaID
        {
            get { return _SalesFormulaID; }
            set { _SalesFormulaID = value; }
        }

        private SaleFormulaModel _SaleFormula;
        public SaleFormulaModel SaleFormula
        {
            get { return _SaleFormula; }
            set { _SaleFormula = value; }
        }
        private string _Imagefile;
        /// <summary>
        /// Separate from ArticlePhotoPath and ArticlePhotos; nothing here relates the three.
        /// </summary>
        public string ImageFile
        {
            get { return _Imagefile; }
            set { _Imagefile = value; }
        }


        //transactional
        private decimal? _TempLineRequestQuantity;
        /// <summary>
        /// Nullable, so null means no quantity has been given; this is distinct from an entered 0.
        /// </summary>
        public decimal? TempLineRequestQuantity
        {
            get { return _TempLineRequestQuantity; }
            set { _TempLineRequestQuantity = value; }
        }

        private decimal? _TempLineQuantity;
        /// <summary>
        /// Null when unset, as with the request quantity, and not tied to it by any code here.
        /// </summary>
        public decimal? TempLineQuantity
        {
            get { return _TempLineQuantity; }
            set { _TempLineQuantity = value; }
        }
        
        /// <summary>
        /// Starts as an empty string, so an article with no alert reads as "" rather than null.
        /// </summary>
        private string _AlertMessage = "";
        public string AlertMessage
        {
            get { return _AlertMessage; }
            set { _AlertMessage = value; }
        }

        /// <summary>
        /// Also starts empty and is stored independently of AlertMessage.
        /// </summary>
        private string _AlertMessageAction = "";
        public string AlertMessageAction
        {
            get { return _AlertMessageAction; }
            set { _AlertMessageAction = value; }
        }
        /// <summary>
        /// The three label fields start as null, unlike the alert strings.
        /// </summary>
        private string _TempLineUnitPriceLabel;
        public string TempLineUnitPriceLabel
        {
            get { return _TempLineUnitPriceLabel; }
            set { _TempLineUnitPriceLabel = value; }
        }

        private string _TempLineRequestQuantityLabel;
        public string TempLineRequestQuantityLabel
        {
            get { return _TempLineRequestQuantityLabel; }
            set { _TempLineRequestQuantityLabel = value; }
        }

        private string _TempLineQuantityLabel;
        public string TempLineQuantityLabel
        {
            get { return _TempLineQuantityLabel; }
            set { _TempLineQuantityLabel = value; }
        }

        /// <summary>
        /// Stored with no reference to UsesLots; it can be set on an article whose UsesLots is
        /// false.
        /// </summary>
        private string _TempLineLot;
        public string TempLineLot
        {
            get { return _TempLineLot; }
            set { _TempLineLot = value; }
        }

        /// <summary>
        /// There are four line free fields here, compared with three free fields on the article
        /// itself.
        /// </summary>
        private string _TempLineFreeField01;
        public string TempLineFreeField01
        {
            get { return _TempLineFreeField01; }
            set { _TempLineFreeField01 = value; }
        }

        private string _TempLineFreeField02;
        public string TempLineFreeField02
        {
            get { return _TempLineFreeField02; }
            set { _TempLineFreeField02 = value; }
        }

        private string _TempLineFreeField03;
        public string TempLineFreeField03
        {
            get { return _TempLineFreeField03; }
            set { _TempLineFreeField03 = value; }
        }

        private string _TempLineFreeField04;
        public string TempLineFreeField04
        {
            get { return _TempLineFreeField04; }
            set { _TempLineFreeField04 = value; }
        }

        /// <summary>
        /// Each visibility flag has three states: true, false or null. Null is separate from false,
        /// so a caller must decide how to treat an unset flag.
        /// </summary>
        private bool? _TempLineFreeField01Visibility;
        public bool? TempLineFreeField01Visibility
        {
            get { return _TempLineFreeField01Visibility; }
            set { _TempLineFreeField01Visibility = value; }
        }

        private bool? _TempLineFreeField02Visibility;
        public bool? TempLineFreeField02Visibility
        {
            get { return _TempLineFreeField02Visibility; }
            set { _TempLineFreeField02Visibility = value; }
        }

        private bool? _TempLineFreeField03Visibility;
        public bool? TempLineFreeField03Visibility
        {
            get { return _TempLineFreeField03Visibility; }
            set { _TempLineFreeField03Visibility = value; }
        }

        private bool? _TempLineFreeField04Visibility;
        public bool? TempLineFreeField04Visibility
        {
            get { return _TempLineFreeField04Visibility; }
            set { _TempLineFreeField04Visibility = value; }
        }

    }
}
