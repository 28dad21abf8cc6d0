/*
 * Holds one route assignment for the current company and user, with constructor defaults of empty
 * strings and day zero.
 */
namespace MidaVo.Core.Model
{
    public class RouteModel
    {
        /// <summary>
        /// Reads SharedModel.currentCompany and currentUser without a catch, so both must be set
        /// first or construction throws NullReferenceException.
        /// </summary>
        public RouteModel()
        {
            RouteID = "";
            CompanyID = SharedModel.currentCompany.CompanyID;
            UserID = SharedModel.currentUser.UserID;
            RouteDescription = "";
            AssociatedDayOfTheWeek = 0;
            EntityID = "";
        }

        private string _CompanyID;
        public string CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        private string _UserID;
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        private string _RouteID;
        public string RouteID
        {
            get { return _RouteID; }
            set { _RouteID = value; }
        }

        private string _RouteDescription;
        public string RouteDescription
        {
            get { return _RouteDescription; }
            set { _RouteDescription = value; }
        }

        /// <summary>
        /// An int with no range check; 0 is the constructor default.
        /// </summary>
        private int _AssociatedDayOfTheWeek;
        public int AssociatedDayOfTheWeek
        {
            get { return _AssociatedDayOfTheWeek; }
            set { _AssociatedDayOfTheWeek = value; }
        }

        private string _EntityID;
        public string EntityID
        {
            get { return _EntityID; }
            set { _EntityID = value; }
        }

        private int _DisplayOrder;
        public int DisplayOrder
        {
            get
            {
                return 0;
            }
            set { _DisplayOrder = value; }
        }

    }
}
