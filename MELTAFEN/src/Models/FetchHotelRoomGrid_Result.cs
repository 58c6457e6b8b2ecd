/*
 * Holds the values for one row, derived from FetchHotelRoomGridResult. Nine private fields each
 * back one public property, and each property is marked as a data member for serialization. The
 * setters store what they are given after an equality check that only skips redundant writes.
 * There is no validation, no derived value and no link between properties, so assignment order
 * does not matter.
 */
using System;
using System.Runtime.Serialization;
namespace MELTAFEN.Models
{
    public class FetchHotelRoomGrid_Result : FetchHotelRoomGridResult
    {
        /// <summary>
        /// These fields start at their defaults: 0 for the id, null for the strings and
        /// DateTime.MinValue for the dates. An unset row therefore reads as id 0.
        /// </summary>
        private long _hotelRoomId;
        private string _hotelRoomName;
        private string _hotelName;
        private string _subAgencyName;
        private string _roomDescription;
        private DateTime _createdOn;
        private string _createdby;
        private string _modifiedBy;
        private DateTime _modifiedOn;
        /// <summary>
        /// Declared long here, while HotelRoomId on the contract and pricing result types is int.
        /// Copying this value into those types needs a cast, and a value above int.MaxValue would
        /// not fit.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long HotelRoomId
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
        public string HotelRoomName
        {
            get
            {
                return this._hotelRoomName;
            }
            set
            {
                // The guard only avoids rewriting an equal string, and nothing observable depends
                // on it. String != compares contents, so null and empty remain distinct values.
                if ((this._hotelRoomName != value))
                {
                    this._hotelRoomName = value;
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
        public string RoomDescription
        {
            get
            {
                return this._roomDescription;
            }
            set
            {
                if ((this._roomDescription != value))
                {
                    this._roomDescription = value;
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
                // DateTime != ignores Kind, so assigning the same ticks with another Kind leaves
                // the stored Kind unchanged.
                if ((this._createdOn != value))
                {
                    this._createdOn = value;
                }
            }
        }

        /// <summary>
        /// The lower-case b is carried into the serialized member name, because the attribute sets
        /// no explicit Name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
                if ((this._modifiedOn != value))
                {
                    this._modifiedOn = value;
                }
            }
        }
    }
}
