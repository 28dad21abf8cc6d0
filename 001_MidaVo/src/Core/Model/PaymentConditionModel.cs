/*
 * Holds one payment condition whose string members start empty rather than null. Its constructor
 * fills CompanyID from SharedModel and sets the "DAYS" condition with zero days.
 */
namespace MidaVo.Core.Model
{
    public class PaymentConditionModel
    {
        public PaymentConditionModel()
        {
            try
            {
                CompanyID = SharedModel.currentCompany.CompanyID;
                Days = 0;
                PaymentConditionID = "DAYS";
            }
            catch { }
        }

        private string _CompanyID = "";
        public string CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        private string _PaymentConditionID = "";
        public string PaymentConditionID
        {
            get { return _PaymentConditionID; }
            set { _PaymentConditionID = value; }
        }

        private string _Description = "";
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private string _Abbreviation = "";
        public string Abbreviation
        {
            get { return _Abbreviation; }
            set { _Abbreviation = value; }
        }

        private string _PaymentConditionRule = "";
        public string PaymentConditionRule
        {
            get { return _PaymentConditionRule; }
            set { _PaymentConditionRule = value; }
        }

        private int _Days = 0;
        public int Days
        {
            get { return _Days; }
            set { _Days = value; }
        }

        private bool _AllowChange = false;
        public bool AllowChange
        {
            get { return _AllowChange; }
            set { _AllowChange = value; }
        }

        private bool _IsDefault = false;
        public bool IsDefault
        {
            get { return _IsDefault; }
            set { _IsDefault = value; }
        }

    }
}
