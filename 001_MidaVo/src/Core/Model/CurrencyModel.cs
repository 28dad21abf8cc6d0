/*
 * A mutable record of one currency with plain get/set properties: id, description, ISO code, two
 * decimal-digit counts, display and print labels, and audit stamps. It has no constructor or
 * validation, so every field starts at its type default.
 */
using System;

namespace MidaVo.Core.Model
{
    public class CurrencyModel
    {
        private string _CurrencyID;
        private string _Description;
        /// <summary>
        /// Stored as given; no check on its length or case.
        /// </summary>
        private string _ISO3;
        /// <summary>
        /// DecimalDigits and DisplayDecimalDigits are independent, both start at 0, and nothing
        /// here requires one to be at least the other.
        /// </summary>
        private int _DecimalDigits;
        private int _DisplayDecimalDigits;
        /// <summary>
        /// DisplayLabel and PrintLabel are separate strings, and neither falls back to the other
        /// when null.
        /// </summary>
        private string _DisplayLabel;
        private string _PrintLabel;
        private DateTime _CreationDate;
        private string _CreationUser;
        private DateTime _UpdateDate;
        private string _UpdateUser;

        public string CurrencyID
        {
            get { return _CurrencyID; }
            set { _CurrencyID = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string ISO3
        {
            get { return _ISO3; }
            set { _ISO3 = value; }
        }

        public int DecimalDigits
        {
            get { return _DecimalDigits; }
            set { _DecimalDigits = value; }
        }

        public int DisplayDecimalDigits
        {
            get { return _DisplayDecimalDigits; }
            set { _DisplayDecimalDigits = value; }
        }

        public string DisplayLabel
        {
            get { return _DisplayLabel; }
            set { _DisplayLabel = value; }
        }

        public string PrintLabel
        {
            get { return _PrintLabel; }
            set { _PrintLabel = value; }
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
    }
}
