/*
 * Holds a set of values for one row, derived from FetchHotelRoomContractGridResult. Each of its
 * fourteen private fields backs exactly one public property, and every property is marked as a
 * data member for serialization. Values go in only through the setters and come out through the
 * getters unchanged. Nothing is computed, validated or shared between properties, so they can be
 * set in any order and give the same object.
 */
using System;

namespace MELTAFEN.Models
{
    public class FetchHotelRoomContractGrid_Result : FetchHotelRoomContractGridResult
    {
        /// <summary>
        /// Until a setter runs, each field holds its type default. That is 0 for the ints, null for
        /// the strings, false for the flag and DateTime.MinValue for the dates, so an unset column
        /// cannot be told apart from a real zero or empty value.
        /// </summary>
        private int _roomContractId;
        private int _hotelRoomId;
        private string _hotelName;
        private string _roomName;
        private string _subAgencyName;
        private DateTime _fromDate;
        private DateTime _toDate;
        private int _quantity;
        private string _type;
        private bool _isAllowOnHoldBooking;
        private DateTime _createdOn;
        private string _createdby;
        private string _modifiedBy;
        private DateTime _modifiedOn;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RoomContractId
        {
            get
            {
                return this._roomContractId;
            }
            set
            {
                // The inequality guard only skips writing a value that is already held. No event
                // or flag is raised either way, so every setter here behaves like a plain
                // assignment.
                if ((this._roomContractId != value))
                {
                    this._roomContractId = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string HotelName
        {
            get
            {
                return this._hotelName;
            }
            set
            {
                // String != compares contents, not references, so an equal string from elsewhere
                // is skipped. Null and the empty string count as different values and both are
                // stored as given.
                if ((this._hotelName != value))
                {
                    this._hotelName = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime FromDate
        {
            get
            {
                return this._fromDate;
            }
            set
            {
                // DateTime != compares ticks only. A value with the same ticks but a different
                // Kind (Utc versus Local) is therefore not stored, and the Kind already held
                // stays.
                if ((this._fromDate != value))
                {
                    this._fromDate = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                // No range check is made: zero or negative quantities are stored exactly as given.
                if ((this._quantity != value))
                {
                    this._quantity = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Type
        {
            get
            {
                return this._type;
            }
            set
            {
                if ((this._type != value))
                {
                    this._type = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAllowOnHoldBooking
        {
            get
            {
                return this._isAllowOnHoldBooking;
            }
            set
            {
                // Reads false until assigned, so a row whose flag was never set looks the same as
                // one that was explicitly set to false.
                if ((this._isAllowOnHoldBooking != value))
                {
                    this._isAllowOnHoldBooking = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        /// Spelled with a lower-case b, unlike ModifiedBy. With no Name on the attribute, the
        /// serialized member name follows this spelling, so consumers must match Createdby exactly.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Createdby
        {
            get
            {
                return this._createdby;
            }
            set
            {
                if ((this._createdby != value))
                {
                    this._createdby = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        /// <summary>
        /// Uses the same ticks-only comparison as the other dates, and reads DateTime.MinValue if
        /// it was never assigned.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime ModifiedOn
        {
            get
            {
                return this._modifiedOn;
            }
            set
            {
                if ((this._modifiedOn != value))
                {
                    this._modifiedOn = value;
                }
            }
        }
}
}
