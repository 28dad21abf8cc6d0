/*
 * Holds the data of one user's working period: kilometre readings, task and document counts,
 * document value totals, start and end times, and flags for completion and integration. The
 * constructor fills nearly every field with a default, taking the user ID from
 * SharedModel.currentUser and the week number from the current local date. The other members are
 * plain get/set properties with no validation or derived values. Consistency is left to callers,
 * for example end after start or the final reading at least the initial one.
 */
using System;

namespace MidaVo.Core.Model
{
    public class WorkCicleModel
    {
        /// <summary>
        /// Reads SharedModel.currentUser during construction, so a current user must already be
        /// set. The user ID is copied once and does not follow later changes of the current user.
        /// </summary>
        public WorkCicleModel() {
            this.IsStarted = false;
            // The instance has no identity yet; CicleID stays Guid.Empty until a caller assigns a
            // real value.
            this.CicleID = Guid.Empty;
            this.UserID = SharedModel.currentUser.UserID;
            // Takes the calendar and week rules from the pt-PT culture, so the week number does
            // not depend on the machine's own culture settings.
            var myCI = new System.Globalization.CultureInfo("pt-PT");
            var myCal = myCI.Calendar;
            var myCWR = myCI.DateTimeFormat.CalendarWeekRule;
            var myFirstDOW = myCI.DateTimeFormat.FirstDayOfWeek;
            // GetWeekOfYear returns a value from 1 to 53 for the current local date and the
            // culture's rules.
            this.CicleWeek = myCal.GetWeekOfYear(System.DateTime.Now, myCWR, myFirstDOW);
            this.DefaultRoute = "";
            this.InitialCarriageKm = 0;
            this.FinalCarriageKm = 0;
            // TraveledCarriageKm is a separate stored value that this class never computes from
            // the initial and final readings.
            this.TraveledCarriageKm = 0;
            this.NumberOfTasks = 0;
            this.NumberOfDocuments = 0;
            this.ValueOfSalesDocuments = Decimal.Zero;
            this.ValueOfAccountDocuments = Decimal.Zero;
            // These three values come from separate DateTime.Now calls, so they can differ by a
            // few ticks. EndTime is not a real end time until a caller sets it.
            this.StartTime = DateTime.Now;
            this.EndTime = DateTime.Now;
            this.CreationDate = DateTime.Now;
            this.CicleCompleted = false;
            this.SystemIntegrated = false;
            this.ExternalSystemIntegrated = false;
        }
        private DateTime _CreationDate;
        public DateTime CreationDate { get { return _CreationDate;  } set { _CreationDate = value; } }
        private Guid _CicleID;
        public Guid CicleID { get { return _CicleID; } set { _CicleID = value; } }
        private String _UserID;
        public String UserID { get { return _UserID; } set { _UserID = value; } }
        private int _CicleWeek;
        public int CicleWeek { get { return _CicleWeek; } set { _CicleWeek = value; } }
        private String _DefaultRoute;
        public String DefaultRoute { get { return _DefaultRoute; } set { _DefaultRoute = value; } }
        private int _InitialCarriageKm;
        public int InitialCarriageKm { get { return _InitialCarriageKm; } set { _InitialCarriageKm = value; } }
        private int _FinalCarriageKm;
        public int FinalCarriageKm { get { return _FinalCarriageKm; } set { _FinalCarriageKm = value; } }
        private int _TraveledCarriageKm;
        public int TraveledCarriageKm { get { return _TraveledCarriageKm; } set { _TraveledCarriageKm = value; } }
        private int _NumberOfTasks;
        public int NumberOfTasks { get { return _NumberOfTasks; } set { _NumberOfTasks = value; } }
        private int _NumberOfDocuments;
        public int NumberOfDocuments { get { return _NumberOfDocuments; } set { _NumberOfDocuments = value; } }
        private Decimal _ValueOfSalesDocuments;
        public Decimal ValueOfSalesDocuments { get { return _ValueOfSalesDocuments; } set { _ValueOfSalesDocuments = value; } }
        private Decimal _ValueOfAccountDocuments;
        public Decimal ValueOfAccountDocuments { get { return _ValueOfAccountDocuments; } set { _ValueOfAccountDocuments = value; } }
        private DateTime _StartTime;
        public DateTime StartTime { get { return _StartTime; } set { _StartTime = value; } }
        private DateTime _EndTime;
        public DateTime EndTime { get { return _EndTime; } set { _EndTime = value; } }
        private bool _IsStarted;
        public bool IsStarted { get { return _IsStarted; } set { _IsStarted = value; } }
        private bool _CicleCompleted;
        public bool CicleCompleted { get { return _CicleCompleted; } set { _CicleCompleted = value; } }
        private bool _SystemIntegrated;
        public bool SystemIntegrated { get { return _SystemIntegrated; } set { _SystemIntegrated = value; } }
        private bool _ExternalSystemIntegrated;
        public bool ExternalSystemIntegrated { get { return _ExternalSystemIntegrated; } set { _ExternalSystemIntegrated = value; } }
        /// <summary>
        /// The constructor leaves Observation, WorkCicleVehicleID and WorkCicleDriver unset, so
        /// they stay null until assigned.
        /// </summary>
        private string _Observation;
        public string Observation { get { return _Observation; } set { _Observation = value; } }
        private string _WorkCicleVehicleID;
        public string WorkCicleVehicleID { get { return _WorkCicleVehicleID; } set { _WorkCicleVehicleID = value; } }
        private string _WorkCicleDriver;
        public string WorkCicleDriver { get { return _WorkCicleDriver; } set { _WorkCicleDriver = value; } }
    }
}
