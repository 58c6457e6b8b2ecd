/*
 * Holds one row of booking details as plain properties that a caller fills and reads; no member
 * here queries anything or computes a value. Every setter compares the incoming value with the
 * stored one and writes only when they differ. For these types that leaves the same result as a
 * plain assignment, except where equality ignores part of the value, as with decimal scale and
 * DateTime kind. No setter raises an event or calls into change tracking, so nothing is notified
 * when a value is assigned.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class Usp_GetBookingDetails_New_Result : global::MELTAFEN.Models.Usp_GetBookingDetails_NewResult
    {
        #region Extensibility Method Definitions
        #endregion

        #region Scalar Property BookingId

        /// <summary>
        /// Backing store for BookingId; a new instance holds 0 until a value is assigned, so 0
        /// cannot be told apart from an unset id.
        /// </summary>
        private int _bookingId;

        [DataMember]
        public int BookingId
        {
            get { return _bookingId; }
            set
            {
                if (_bookingId != value)
                {
                    _bookingId = value;
                }
            }
        }

        #endregion

        #region Scalar Property BookingDetail

        /// <summary>
        /// Null until assigned; the setter's != compares string contents ordinally, so null and an
        /// empty string count as different values.
        /// </summary>
        private string _bookingDetail;

        [DataMember]
        public string BookingDetail
        {
            get { return _bookingDetail; }
            set
            {
                if (_bookingDetail != value)
                {
                    _bookingDetail = value;
                }
            }
        }

        #endregion

        #region Scalar Property Userid

        private Nullable<int> _userid;

        [DataMember]
        public Nullable<int> Userid
        {
            get { return _userid; }
            set
            {
                // Lifted nullable comparison: null against null is equal and skips the write,
                // while null against 5 differs and stores the new value.
                if (_userid != value)
                {
                    _userid = value;
                }
            }
        }

        #endregion

        #region Scalar Property CorporateId

        private Nullable<int> _corporateId;

        [DataMember]
        public Nullable<int> CorporateId
        {
            get { return _corporateId; }
            set
            {
                // Same lifted comparison as Userid; no link between CorporateId and SubAgencyId is
                // checked.
                if (_corporateId != value)
                {
                    _corporateId = value;
                }
            }
        }

        #endregion

        #region Scalar Property SubAgencyId

        private Nullable<int> _subAgencyId;

        [DataMember]
        public Nullable<int> SubAgencyId
        {
            get { return _subAgencyId; }
            set
            {
                if (_subAgencyId != value)
                {
                    _subAgencyId = value;
                }
            }
        }

        #endregion

        #region Scalar Property SearchId

        private Nullable<int> _searchId;

        [DataMember]
        public Nullable<int> SearchId
        {
            get { return _searchId; }
            set
            {
                if (_searchId != value)
                {
                    _searchId = value;
                }
            }
        }

        #endregion

        #region Scalar Property Supplier

        private string _supplier;

        [DataMember]
        public string Supplier
        {
            get { return _supplier; }
            set
            {
                if (_supplier != value)
                {
                    _supplier = value;
                }
            }
        }

        #endregion

        #region Scalar Property Provider

        private string _provider;

        [DataMember]
        public string Provider
        {
            get { return _provider; }
            set
            {
                if (_provider != value)
                {
                    _provider = value;
                }
            }
        }

        #endregion

        #region Scalar Property PG_ReceiptNo

        private string _pG_ReceiptNo;

        [DataMember]
        public string PG_ReceiptNo
        {
            get { return _pG_ReceiptNo; }
            set
            {
                // Receipt text is stored exactly as given; no trimming or case folding happens
                // before the comparison or the write.
                if (_pG_ReceiptNo != value)
                {
                    _pG_ReceiptNo = value;
                }
            }
        }

        #endregion

        #region Scalar Property DisplayName

        private string _displayName;

        [DataMember]
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                if (_displayName != value)
                {
                    _displayName = value;
                }
            }
        }

        #endregion

        #region Scalar Property BookDate

        /// <summary>
        /// Defaults to DateTime.MinValue until assigned, since the field is a non-nullable struct.
        /// </summary>
        private System.DateTime _bookDate;

        [DataMember]
        public System.DateTime BookDate
        {
            get { return _bookDate; }
            set
            {
                // DateTime equality compares ticks only, so assigning a UTC value whose ticks
                // equal the stored Local value skips the write and keeps the old Kind.
                if (_bookDate != value)
                {
                    _bookDate = value;
                }
            }
        }

        #endregion

        #region Scalar Property BookingType

        private string _bookingType;

        [DataMember]
        public string BookingType
        {
            get { return _bookingType; }
            set
            {
                // Free text; the class defines no set of allowed booking types.
                if (_bookingType != value)
                {
                    _bookingType = value;
                }
            }
        }

        #endregion

        #region Scalar Property PaxCount

        /// <summary>
        /// Stored as a 16-bit short, so counts range from -32768 to 32767; nothing here rejects
        /// zero or negative counts.
        /// </summary>
        private short _paxCount;

        [DataMember]
        public short PaxCount
        {
            get { return _paxCount; }
            set
            {
                if (_paxCount != value)
                {
                    _paxCount = value;
                }
            }
        }

        #endregion

        #region Scalar Property EmailAddress

        private string _emailAddress;

        [DataMember]
        public string EmailAddress
        {
            get { return _emailAddress; }
            set
            {
                // No format check; any string, including null, is accepted.
                if (_emailAddress != value)
                {
                    _emailAddress = value;
                }
            }
        }

        #endregion

        #region Scalar Property MainPersonName

        private string _mainPersonName;

        [DataMember]
        public string MainPersonName
        {
            get { return _mainPersonName; }
            set
            {
                if (_mainPersonName != value)
                {
                    _mainPersonName = value;
                }
            }
        }

        #endregion

        #region Scalar Property PaymentType

        private string _paymentType;

        [DataMember]
        public string PaymentType
        {
            get { return _paymentType; }
            set
            {
                // Stored as given; nothing here maps it to a fixed set of payment kinds.
                if (_paymentType != value)
                {
                    _paymentType = value;
                }
            }
        }

        #endregion

        #region Scalar Property TotalAmount

        /// <summary>
        /// No relation among TotalAmount, ServiceFee, NetAmount, Paid and Remaining is enforced
        /// here; each is stored independently of the others.
        /// </summary>
        private decimal _totalAmount;

        [DataMember]
        public decimal TotalAmount
        {
            get { return _totalAmount; }
            set
            {
                // Decimal equality ignores scale: with 10.0m stored, assigning 10.00m compares
                // equal, the write is skipped and the value keeps one decimal place.
                if (_totalAmount != value)
                {
                    _totalAmount = value;
                }
            }
        }

        #endregion

        #region Scalar Property ServiceFee

        private decimal _serviceFee;

        [DataMember]
        public decimal ServiceFee
        {
            get { return _serviceFee; }
            // Non-nullable, so a fee that was never assigned reads 0m rather than null, unlike
            // NetAmount.
            set
            {
                if (_serviceFee != value)
                {
                    _serviceFee = value;
                }
            }
        }

        #endregion

        #region Scalar Property NetAmount

        private Nullable<decimal> _netAmount;

        [DataMember]
        public Nullable<decimal> NetAmount
        {
            get { return _netAmount; }
            set
            {
                // Nullable decimal: null means no value was supplied, distinct from 0m, and a
                // change between them always passes the inequality test.
                if (_netAmount != value)
                {
                    _netAmount = value;
                }
            }
        }

        #endregion

        #region Scalar Property Paid

        private decimal _paid;

        [DataMember]
        public decimal Paid
        {
            get { return _paid; }
            set
            {
                if (_paid != value)
                {
                    _paid = value;
                }
            }
        }

        #endregion

        #region Scalar Property Remaining

        private decimal _remaining;

        [DataMember]
        public decimal Remaining
        {
            get { return _remaining; }
            set
            {
                // Not derived from TotalAmount minus Paid; whatever the caller assigns is kept,
                // including negatives.
                if (_remaining != value)
                {
                    _remaining = value;
                }
            }
        }

        #endregion

        #region Scalar Property SubAgentFee

        private Nullable<decimal> _subAgentFee;

        [DataMember]
        public Nullable<decimal> SubAgentFee
        {
            get { return _subAgentFee; }
            set
            {
                // Both the scale and null rules apply: assigning 5.00m over 5.0m is skipped, while
                // assigning null when 0m is stored is written.
                if (_subAgentFee != value)
                {
                    _subAgentFee = value;
                }
            }
        }

        #endregion

    }
}
