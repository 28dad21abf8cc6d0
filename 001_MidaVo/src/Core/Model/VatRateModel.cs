/*
 * Holds one VAT rate entry as plain get/set properties, with no validation. VatTypeID and
 * VatExclusionReason start as empty strings, ClassificationSAFT starts as "NOR",
 * VatRateDescription starts null and VatRate starts at zero.
 */
namespace MidaVo.Core.Model
{
    public class VatRateModel
    {
        public string ClassificationSAFT { get { return _ClassificationSAFT; } set { _ClassificationSAFT = value; } }
        public string VatExclusionReason { get { return _VatExclusionReason; } set { _VatExclusionReason = value; } }
        private string _VatRateDescription;
        public string VatRateDescription { get { return _VatRateDescription; } set { _VatRateDescription = value; } }
        public string VatTypeID { get { return _VatTypeID; } set { _VatTypeID = value; } }
        private decimal _VatRate;
        public decimal VatRate { get { return _VatRate;} set { _VatRate = value;} } 
        private string _VatTypeID = "";
        /// <summary>
        /// Any VatRateModel whose classification is never assigned keeps this default.
        /// </summary>
        private string _ClassificationSAFT = "NOR";
        private string _VatExclusionReason = "";
    }
}
