/*
 * Holds the values for one row, derived from FetchSAPTravelRequestGridResult. Its twenty-four
 * private fields each back one public property marked as a data member. Values pass through
 * setters that skip only equal values and through getters that return them unchanged. BookingDate
 * and ReturnDate are the only nullable members; every other date always holds a value. No property
 * is validated or derived from another.
 */
using System;
using System.Runtime.Serialization;
namespace MELTAFEN.Models
{
    public class FetchSAPTravelRequestGrid_Result : FetchSAPTravelRequestGridResult
    {
        /// <summary>
        /// These fields start at their type defaults: 0 for the numeric ids, the OTP and
        /// SuperPnrno, false for LinkStatus, null for the strings and the two nullable dates, and
        /// DateTime.MinValue for the other dates.
        /// </summary>
        private int _sAPTravelRequestID;
        private string _sAPTokenID;
        private string _sAPTripID;
        private string _passenger;
        private string _employeeNo;
        private string _travel_itinerary;
        private string _flightClass;
        private DateTime _travelRequestDate;
        private Nullable<DateTime> _bookingDate;
        private string _flightFrom;
        private string _flightTo;
        private string _tripType;
        private DateTime _travelDate;
        private Nullable<DateTime> _returnDate;
        private string _pNRNo;
        private string _ticketNo;
        private long _superPnrno;
        private string _airline;
        private bool _linkStatus;
        private string _status;
        private string _bookedby;
        private int _sAPUserID;
        private int _oTP;
        private DateTime _oTPRequestDate;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SAPTravelRequestID
        {
            get
            {
                return this._sAPTravelRequestID;
            }
            set
            {
                // The guard only skips an equal value and raises nothing, so assigning the same id
                // again has no effect.
                if ((this._sAPTravelRequestID != value))
                {
                    this._sAPTravelRequestID = value;
                }
            }
        }

        /// <summary>
        /// The string identifiers are stored as given, with no format, length or null check.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SAPTokenID
        {
            get
            {
                return this._sAPTokenID;
            }
            set
            {
                if ((this._sAPTokenID != value))
                {
                    this._sAPTokenID = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SAPTripID
        {
            get
            {
                return this._sAPTripID;
            }
            set
            {
                if ((this._sAPTripID != value))
                {
                    this._sAPTripID = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Passenger
        {
            get
            {
                return this._passenger;
            }
            set
            {
                if ((this._passenger != value))
                {
                    this._passenger = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EmployeeNo
        {
            get
            {
                return this._employeeNo;
            }
            set
            {
                if ((this._employeeNo != value))
                {
                    this._employeeNo = value;
                }
            }
        }

        /// <summary>
        /// The underscore carries into the serialized member name, because the attribute gives no
        /// explicit Name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Travel_itinerary
        {
            get
            {
                return this._travel_itinerary;
            }
            set
            {
                if ((this._travel_itinerary != value))
                {
                    this._travel_itinerary = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FlightClass
        {
            get
            {
                return this._flightClass;
            }
            set
            {
                if ((this._flightClass != value))
                {
                    this._flightClass = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime TravelRequestDate
        {
            get
            {
                return this._travelRequestDate;
            }
            set
            {
                // DateTime != compares ticks, not Kind, so a Utc and a Local value with equal
                // ticks count as equal and the stored Kind stays.
                if ((this._travelRequestDate != value))
                {
                    this._travelRequestDate = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<DateTime> BookingDate
        {
            get
            {
                return this._bookingDate;
            }
            set
            {
                // Uses Nullable's lifted !=. Two nulls are equal and are skipped. Null against a
                // value is unequal, so assigning null clears a stored date and assigning a date
                // fills an empty one. Two values are compared by ticks.
                if ((this._bookingDate != value))
                {
                    this._bookingDate = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FlightFrom
        {
            get
            {
                return this._flightFrom;
            }
            set
            {
                if ((this._flightFrom != value))
                {
                    this._flightFrom = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FlightTo
        {
            get
            {
                return this._flightTo;
            }
            set
            {
                if ((this._flightTo != value))
                {
                    this._flightTo = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TripType
        {
            get
            {
                return this._tripType;
            }
            set
            {
                if ((this._tripType != value))
                {
                    this._tripType = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime TravelDate
        {
            get
            {
                return this._travelDate;
            }
            set
            {
                // Unlike ReturnDate this cannot be null, so an unset TravelDate reads as
                // DateTime.MinValue rather than as missing.
                if ((this._travelDate != value))
                {
                    this._travelDate = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<DateTime> ReturnDate
        {
            get
            {
                return this._returnDate;
            }
            set
            {
                // Can be set back to null to clear a date stored earlier, because null compares
                // unequal to any value.
                if ((this._returnDate != value))
                {
                    this._returnDate = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PNRNo
        {
            get
            {
                return this._pNRNo;
            }
            set
            {
                // This string is independent of TicketNo and of the numeric SuperPnrno; none of
                // the three is derived from another.
                if ((this._pNRNo != value))
                {
                    this._pNRNo = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TicketNo
        {
            get
            {
                return this._ticketNo;
            }
            set
            {
                if ((this._ticketNo != value))
                {
                    this._ticketNo = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long SuperPnrno
        {
            get
            {
                return this._superPnrno;
            }
            set
            {
                // A long that defaults to 0, so a row without this number reads as 0 rather than
                // as missing.
                if ((this._superPnrno != value))
                {
                    this._superPnrno = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Airline
        {
            get
            {
                return this._airline;
            }
            set
            {
                if ((this._airline != value))
                {
                    this._airline = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool LinkStatus
        {
            get
            {
                return this._linkStatus;
            }
            set
            {
                // Not tied to Status: a true LinkStatus can sit beside any Status text, including
                // null.
                if ((this._linkStatus != value))
                {
                    this._linkStatus = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Status
        {
            get
            {
                return this._status;
            }
            set
            {
                if ((this._status != value))
                {
                    this._status = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Bookedby
        {
            get
            {
                return this._bookedby;
            }
            set
            {
                if ((this._bookedby != value))
                {
                    this._bookedby = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SAPUserID
        {
            get
            {
                return this._sAPUserID;
            }
            set
            {
                if ((this._sAPUserID != value))
                {
                    this._sAPUserID = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int OTP
        {
            get
            {
                return this._oTP;
            }
            set
            {
                // Stored as an int, so leading zeros are lost. For example, a code parsed from
                // "0421" is held as 421 and prints as 421; to show it as entered it has to be
                // formatted back to a fixed width.
                if ((this._oTP != value))
                {
                    this._oTP = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime OTPRequestDate
        {
            get
            {
                return this._oTPRequestDate;
            }
            set
            {
                // Setting OTP does not touch this date; the two are updated separately, and this
                // one reads DateTime.MinValue until assigned.
                if ((this._oTPRequestDate != value))
                {
                    this._oTPRequestDate = value;
                }
            }
        }
    }
}
