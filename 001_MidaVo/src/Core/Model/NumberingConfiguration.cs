/*
 * Defines two plain data holders for document numbering. One is a series definition with grouping
 * flags, a number length and format masks. The other is a counter row recording the last number
 * and the last generated values for one combination of series and key parts. A series can carry
 * one counter in NumberingCounter, which starts null. Neither class computes a number, applies a
 * mask or advances LastNumber; all members are pass-through properties and both constructors are
 * empty.
 */
using System;

namespace MidaVo.Core.Model
{
    /// <summary>
    /// TerminalID is the only member with an initializer, so it reads as an empty string when
    /// unset, while the other string members read null.
    /// </summary>
    public class NumberingCountersModel
    {
        public NumberingCountersModel()
        { }

        private string _CompanyID;
        public string CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        private string _NumberingSerieID;
        public string NumberingSerieID
        {
            get { return _NumberingSerieID; }
            set { _NumberingSerieID = value; }
        }

        /// <summary>
        /// Year, Month and Day are ints with no range check, so a month of 13 or a day of 0 is
        /// stored as given; unset, they are 0.
        /// </summary>
        private int _Year;
        public int Year
        {
            get { return _Year; }
            set { _Year = value; }
        }

        private int _Month;
        public int Month
        {
            get { return _Month; }
            set { _Month = value; }
        }

        private int _Day;
        public int Day
        {
            get { return _Day; }
            set { _Day = value; }
        }

        /// <summary>
        /// UserID, DocumentTypeID and TerminalID, together with Year, Month and Day, line up with
        /// the ByUser, ByDocumentType, ByTerminal, ByYear, ByMonth and ByDay flags of
        /// NumberingSeriesModel. Neither class applies those flags, so the caller decides which of
        /// these members are filled.
        /// </summary>
        private string _UserID;
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        private string _DocumentTypeID;
        public string DocumentTypeID
        {
            get { return _DocumentTypeID; }
            set { _DocumentTypeID = value; }
        }

        private string _TerminalID = "";
        public string TerminalID
        {
            get { return _TerminalID; }
            set { _TerminalID = value; }
        }

        /// <summary>
        /// Nothing here increments LastNumber or relates it to the other Last members; the caller
        /// stores each new value.
        /// </summary>
        private int _LastNumber;
        public int LastNumber
        {
            get { return _LastNumber; }
            set { _LastNumber = value; }
        }

        /// <summary>
        /// LastGeneratedSerie, LastGeneratedNumber, LastGeneratedID and LastGeneratedHash are
        /// independent strings; the class does not derive them from LastNumber or from each other.
        /// </summary>
        private string _LastGeneratedSerie;
        public string LastGeneratedSerie
        {
            get { return _LastGeneratedSerie; }
            set { _LastGeneratedSerie = value; }
        }

        private string _LastGeneratedNumber;
        public string LastGeneratedNumber
        {
            get { return _LastGeneratedNumber; }
            set { _LastGeneratedNumber = value; }
        }

        private string _LastGeneratedID;
        public string LastGeneratedID
        {
            get { return _LastGeneratedID; }
            set { _LastGeneratedID = value; }
        }

        private string _LastGeneratedHash;
        public string LastGeneratedHash
        {
            get { return _LastGeneratedHash; }
            set { _LastGeneratedHash = value; }
        }

        /// <summary>
        /// Unset DateTime members read DateTime.MinValue, since DateTime is a value type and no
        /// initializer is given.
        /// </summary>
        private DateTime _LastGeneratedDate;
        public DateTime LastGeneratedDate
        {
            get { return _LastGeneratedDate; }
            set { _LastGeneratedDate = value; }
        }

        private DateTime _LastDocumenDate;
        public DateTime LastDocumenDate
        {
            get { return _LastDocumenDate; }
            set { _LastDocumenDate = value; }
        }

        private DateTime _CreationDate;
        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }

        private string _CreationUser;
        public string CreationUser
        {
            get { return _CreationUser; }
            set { _CreationUser = value; }
        }

        private DateTime _UpdateDate;
        public DateTime UpdateDate
        {
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
        }

        private string _UpdateUser;
        public string UpdateUser
        {
            get { return _UpdateUser; }
            set { _UpdateUser = value; }
        }

        /// <summary>
        /// Stored as given; it is not built from any other member here.
        /// </summary>
        private string _ATCUD;
        public string ATCUD
        {
            get { return _ATCUD; }
            set { _ATCUD = value; }
        }
    }

    /// <summary>
    /// Its constructor leaves every flag false, NumberLenght at 0 and both masks null.
    /// </summary>
    public class NumberingSeriesModel
    {
        public NumberingSeriesModel()
        { }

        private string _CompanyID;
        public string CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        private string _SerieID;
        public string SerieID
        {
            get { return _SerieID; }
            set { _SerieID = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private bool _ByYear;
        public bool ByYear
        {
            get { return _ByYear; }
            set { _ByYear = value; }
        }

        private bool _ByMonth;
        public bool ByMonth
        {
            get { return _ByMonth; }
            set { _ByMonth = value; }
        }

        private bool _ByDay;
        public bool ByDay
        {
            get { return _ByDay; }
            set { _ByDay = value; }
        }

        private bool _ByUser;
        public bool ByUser
        {
            get { return _ByUser; }
            set { _ByUser = value; }
        }

        private bool _ByDocumentType;
        public bool ByDocumentType
        {
            get { return _ByDocumentType; }
            set { _ByDocumentType = value; }
        }

        private bool _ByTerminal;
        public bool ByTerminal
        {
            get { return _ByTerminal; }
            set { _ByTerminal = value; }
        }

        /// <summary>
        /// An int with no range check; nothing here pads or cuts a number to this length.
        /// </summary>
        private int _NumberLenght;
        public int NumberLenght
        {
            get { return _NumberLenght; }
            set { _NumberLenght = value; }
        }

        /// <summary>
        /// SerieFormatMask and TotalFormatMask are plain strings; no member of either class
        /// interprets them.
        /// </summary>
        private string _SerieFormatMask;
        public string SerieFormatMask
        {
            get { return _SerieFormatMask; }
            set { _SerieFormatMask = value; }
        }

        private string _TotalFormatMask;
        public string TotalFormatMask
        {
            get { return _TotalFormatMask; }
            set { _TotalFormatMask = value; }
        }

        private DateTime _CreationDate;
        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }

        private string _CreationUser;
        public string CreationUser
        {
            get { return _CreationUser; }
            set { _CreationUser = value; }
        }

        private DateTime _UpdateDate;
        public DateTime UpdateDate
        {
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
        }

        private string _UpdateUser;
        public string UpdateUser
        {
            get { return _UpdateUser; }
            set { _UpdateUser = value; }
        }

        /// <summary>
        /// Starts null because the constructor creates no counter; code reading members through
        /// NumberingCounter has to assign one or check for null first.
        /// </summary>
        private NumberingCountersModel _NumberingCounter;
        public NumberingCountersModel NumberingCounter
        {
            get { return _NumberingCounter; }
            set { _NumberingCounter = value; }
        }
    }
}
