/*
 * Holds the values for one row, derived from FetchHotelRoomPricingGridResult. Its twenty-three
 * private fields each back one public property marked as a data member. Setters store the incoming
 * value unless it already equals the stored one, and getters return the stored value unchanged.
 * Paired-looking members are fully independent: RefundPolicy and RefundPolicy1, CreatedBy and
 * CreatedBy1, and the Is flags with their text fields are each stored separately, with no
 * cross-checks or derived values.
 */
using System;
using System.Runtime.Serialization;
namespace MELTAFEN.Models
{
    public class FetchHotelRoomPricingGrid_Result : FetchHotelRoomPricingGridResult
    {
        /// <summary>
        /// Until assigned, the fields hold their type defaults: 0 for the ints, 0m for the amount,
        /// false for the flags, null for the strings and DateTime.MinValue for the dates.
        /// </summary>
        private int _roomPricingId;
        private int _hotelRoomId;
        private string _hotelName;
        private string _roomName;
        private string _subAgencyName;
        private string _roomDisplayName;
        private bool _isRefundable;
        private string _refundPolicy;
        private bool _isMealIncluded;
        private string _mealPlan;
        private int _maxAdult;
        private int _maxChild;
        private bool _isAllowBookWithLessPax;
        private bool _isActive;
        private DateTime _fromDate;
        private DateTime _toDate;
        private decimal _amount;
        private string _refundPolicy1;
        private string _createdBy;
        private DateTime _createdOn;
        private string _createdBy1;
        private string _modifiedBy;
        private DateTime _modifiedOn;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RoomPricingId
        {
            get
            {
                return this._roomPricingId;
            }
            set
            {
                // Skipping an equal value is the only thing the guard does. No notification or
                // dirty flag exists, so it behaves like a plain assignment.
                if ((this._roomPricingId != value))
                {
                    this._roomPricingId = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HotelRoomId
        {
            get
            {
                return this._hotelRoomId;
            }
            set
            {
                if ((this._hotelRoomId != value))
                {
                    this._hotelRoomId = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HotelName
        {
            get
            {
                return this._hotelName;
            }
            set
            {
                if ((this._hotelName != value))
                {
                    this._hotelName = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoomName
        {
            get
            {
                return this._roomName;
            }
            set
            {
                if ((this._roomName != value))
                {
                    this._roomName = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubAgencyName
        {
            get
            {
                return this._subAgencyName;
            }
            set
            {
                if ((this._subAgencyName != value))
                {
                    this._subAgencyName = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoomDisplayName
        {
            get
            {
                return this._roomDisplayName;
            }
            set
            {
                if ((this._roomDisplayName != value))
                {
                    this._roomDisplayName = value;
                }
            }
        }

        /// <summary>
        /// Stored independently of RefundPolicy and RefundPolicy1, so a false flag can sit beside a
        /// non-null policy text, or the other way round.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRefundable
        {
            get
            {
                return this._isRefundable;
            }
            set
            {
                if ((this._isRefundable != value))
                {
                    this._isRefundable = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RefundPolicy
        {
            get
            {
                return this._refundPolicy;
            }
            set
            {
                if ((this._refundPolicy != value))
                {
                    this._refundPolicy = value;
                }
            }
        }

        /// <summary>
        /// Not tied to MealPlan: setting either one leaves the other as it was.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMealIncluded
        {
            get
            {
                return this._isMealIncluded;
            }
            set
            {
                if ((this._isMealIncluded != value))
                {
                    this._isMealIncluded = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MealPlan
        {
            get
            {
                return this._mealPlan;
            }
            set
            {
                if ((this._mealPlan != value))
                {
                    this._mealPlan = value;
                }
            }
        }

        /// <summary>
        /// MaxAdult and MaxChild are stored without bounds, so zero or negative counts are kept.
        /// Nothing relates them to IsAllowBookWithLessPax.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxAdult
        {
            get
            {
                return this._maxAdult;
            }
            set
            {
                if ((this._maxAdult != value))
                {
                    this._maxAdult = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxChild
        {
            get
            {
                return this._maxChild;
            }
            set
            {
                if ((this._maxChild != value))
                {
                    this._maxChild = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAllowBookWithLessPax
        {
            get
            {
                return this._isAllowBookWithLessPax;
            }
            set
            {
                if ((this._isAllowBookWithLessPax != value))
                {
                    this._isAllowBookWithLessPax = value;
                }
            }
        }

        /// <summary>
        /// Reads false until it is explicitly set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return this._isActive;
            }
            set
            {
                if ((this._isActive != value))
                {
                    this._isActive = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime FromDate
        {
            get
            {
                return this._fromDate;
            }
            set
            {
                // DateTime != compares ticks only, so the same instant with a different Kind is
                // not stored. Nothing checks that FromDate is on or before ToDate, so an inverted
                // range is kept as given.
                if ((this._fromDate != value))
                {
                    this._fromDate = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime ToDate
        {
            get
            {
                return this._toDate;
            }
            set
            {
                if ((this._toDate != value))
                {
                    this._toDate = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount
        {
            get
            {
                return this._amount;
            }
            set
            {
                // Decimal != compares numeric value and ignores scale. For example, with 1.0m
                // stored, assigning 1.00m counts as equal and is skipped, so the stored value
                // keeps one decimal place and prints as 1.0.
                if ((this._amount != value))
                {
                    this._amount = value;
                }
            }
        }

        /// <summary>
        /// This is a separate field from RefundPolicy. The two are stored and serialized
        /// independently under their own names.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RefundPolicy1
        {
            get
            {
                return this._refundPolicy1;
            }
            set
            {
                if ((this._refundPolicy1 != value))
                {
                    this._refundPolicy1 = value;
                }
            }
        }

        /// <summary>
        /// Spelled CreatedBy here, while the room and contract grid results use Createdby. A
        /// consumer reading several of these types by member name has to handle both spellings.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreatedBy
        {
            get
            {
                return this._createdBy;
            }
            set
            {
                if ((this._createdBy != value))
                {
                    this._createdBy = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CreatedOn
        {
            get
            {
                return this._createdOn;
            }
            set
            {
                if ((this._createdOn != value))
                {
                    this._createdOn = value;
                }
            }
        }

        /// <summary>
        /// This is a separate field from CreatedBy, and setting one never changes the other.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreatedBy1
        {
            get
            {
                return this._createdBy1;
            }
            set
            {
                if ((this._createdBy1 != value))
                {
                    this._createdBy1 = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModifiedBy
        {
            get
            {
                return this._modifiedBy;
            }
            set
            {
                if ((this._modifiedBy != value))
                {
                    this._modifiedBy = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime ModifiedOn
        {
            get
            {
                return this._modifiedOn;
            }
            set
            {
                // Same ticks-only comparison as the other dates. Reads DateTime.MinValue if it was
                // never assigned.
                if ((this._modifiedOn != value))
                {
                    this._modifiedOn = value;
                }
            }
        }
    }
}
