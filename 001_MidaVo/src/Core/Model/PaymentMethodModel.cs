/*
 * Holds one payment method together with the amounts of a payment made with it: type flags, check
 * details, total, interest and a derived discharge value. The constructor starts the sign at "+"
 * and the total and interest at zero. PaymentDischarge is the only computed member and reads as
 * PaymentTotalValue minus InterestValue, so callers set the total and interest and then read the
 * discharge. Every other property stores and returns its field as given.
 */
using System;

namespace MidaVo.Core.Model
{
    public class PaymentMethodModel
    {
        public PaymentMethodModel()
        {
            PaymentSignal = "+";
            PaymentTotalValue = 0;
            PaymentDischarge = 0;
            InterestValue = 0;
        }

        /// <summary>
        /// Unlike the entity and route models, CompanyID is not filled from SharedModel here, so it
        /// stays null until assigned.
        /// </summary>
        private string _CompanyID;
        public string CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        private string _PaymentMethodId;
        public string PaymentMethodId
        {
            get { return _PaymentMethodId; }
            set { _PaymentMethodId = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private string _Abbreviation;
        public string Abbreviation
        {
            get { return _Abbreviation; }
            set { _Abbreviation = value; }
        }

        private string _CurrencyId;
        public string CurrencyId
        {
            get { return _CurrencyId; }
            set { _CurrencyId = value; }
        }

        /// <summary>
        /// The Is flags are independent booleans; nothing here enforces that exactly one is true,
        /// so a method can be both cash and check, or neither.
        /// </summary>
        private bool _IsCash;
        public bool IsCash
        {
            get { return _IsCash; }
            set { _IsCash = value; }
        }

        private bool _IsCheck;
        public bool IsCheck
        {
            get { return _IsCheck; }
            set { _IsCheck = value; }
        }

        /// <summary>
        /// Check details start as empty strings and a fixed initial CheckDate, so they are never
        /// null even when the method is not a check.
        /// </summary>
        private string _CheckBankID = "";
        public string CheckBankID
        {
            get { return _CheckBankID; }
            set { _CheckBankID = value; }
        }

        private DateTime _CheckDate = new DateTime(1900, 1, 1);
        public DateTime CheckDate
        {
            get { return _CheckDate; }
            set { _CheckDate = value; }
        }

        private string _CheckNumber = "";
        public string CheckNumber
        {
            get { return _CheckNumber; }
            set { _CheckNumber = value; }
        }

        private string _CheckIdentification = "";
        public string CheckIdentification
        {
            get { return _CheckIdentification; }
            set { _CheckIdentification = value; }
        }

        private bool _IsCard;
        public bool IsCard
        {
            get { return _IsCard; }
            set { _IsCard = value; }
        }

        private bool _IsCredit;
        public bool IsCredit
        {
            get { return _IsCredit; }
            set { _IsCredit = value; }
        }

        private bool _IsPoints;
        public bool IsPoints
        {
            get { return _IsPoints; }
            set { _IsPoints = value; }
        }

        private bool _IsSupplierVoucher;
        public bool IsSupplierVoucher
        {
            get { return _IsSupplierVoucher; }
            set { _IsSupplierVoucher = value; }
        }

        private bool _IsVoucherReceive;
        public bool IsVoucherReceive
        {
            get { return _IsVoucherReceive; }
            set { _IsVoucherReceive = value; }
        }

        private bool _IsTPA;
        public bool IsTPA
        {
            get { return _IsTPA; }
            set { _IsTPA = value; }
        }

        /// <summary>
        /// Stored only; this class does not validate the check fields against it.
        /// </summary>
        private bool _MustSpecifyCheckInformation;
        public bool MustSpecifyCheckInformation
        {
            get { return _MustSpecifyCheckInformation; }
            set { _MustSpecifyCheckInformation = value; }
        }

        private string _Photo;
        public string Photo
        {
            get { return _Photo; }
            set { _Photo = value; }
        }

        private bool _IsActive;
        public bool IsActive
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }

        private decimal _PaymentDischarge;
        public decimal PaymentDischarge
        {
            // Computed on each read: PaymentTotalValue 100 with InterestValue 5 reads 95, and
            // changing either member changes the result at once.
            get { return PaymentTotalValue - InterestValue; }
            set { _PaymentDischarge = value; }
        }

        private decimal _PaymentTotalValue;
        public decimal PaymentTotalValue
        {
            get { return _PaymentTotalValue; }
            set { _PaymentTotalValue = value; }
        }

        /// <summary>
        /// A string, not a numeric sign; nothing restricts which text it holds or applies it to any
        /// amount here.
        /// </summary>
        private string _PaymentSignal = "+";
        public string PaymentSignal
        {
            get { return _PaymentSignal; }
            set { _PaymentSignal = value; }
        }

        /// <summary>
        /// InterestExceededDays and InterestRate are stored only; InterestValue is not computed
        /// from them, so the caller sets it and PaymentDischarge follows.
        /// </summary>
        private int _InterestExceededDays;
        public int InterestExceededDays
        {
            get { return _InterestExceededDays; }
            set { _InterestExceededDays = value; }
        }

        private decimal _InterestRate;
        public decimal InterestRate
        {
            get { return _InterestRate; }
            set { _InterestRate = value; }
        }

        private decimal _InterestValue;
        public decimal InterestValue
        {
            get { return _InterestValue; }
            set { _InterestValue = value; }
        }
    }
}
