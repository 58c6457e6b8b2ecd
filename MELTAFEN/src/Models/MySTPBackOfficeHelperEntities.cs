/*
 * Declares result classes that each derive from a base whose name is the class name with its last
 * underscore removed; for example, Sp_Deals_Result derives from Sp_DealsResult. Most of them add
 * only a public parameterless constructor that runs the base one, so an instance carries only what
 * the base declares. Four of them, sp_GetAllManualHotelRecord_Result, Sp_GetCBRReport_Result,
 * sp_GetManualTemplate_Result and Sp_GetSupplierList_Result, also add private fields. Each of
 * those fields is exposed through a property marked DataMember, and its setter writes the field
 * only when the incoming value differs from the stored one. The classes share no state and never
 * call one another, so they can be created and filled in any order.
 */
namespace MELTAFEN.Models
{
    /// <summary>
    /// Like every thin class here, this adds no members of its own, so reading or writing any data
    /// on it goes through whatever sp_CBRQuotationCountingByMonthResult declares. An instance can
    /// be passed wherever that base type is expected.
    /// </summary>
    public class sp_CBRQuotationCountingByMonth_Result : sp_CBRQuotationCountingByMonthResult
    {
        /// <summary>
        /// Chains to the base parameterless constructor with no arguments. If the base ever loses
        /// an accessible parameterless constructor, this line and every matching line below stop
        /// compiling.
        /// </summary>
        public sp_CBRQuotationCountingByMonth_Result() : base() { }
    }

    /// <summary>
    /// The name differs from the class above only in its middle part. Because C# names are
    /// case-sensitive, the sp_, Sp_ and SP_ prefixes used across this file must be copied exactly
    /// when these types are referenced.
    /// </summary>
    public class sp_CBRQuotationCountingByStatus_Result : sp_CBRQuotationCountingByStatusResult
    {
        public sp_CBRQuotationCountingByStatus_Result() : base() { }
    }

    /// <summary>
    /// Holds nothing beyond its base, so any per-row data seen on it comes from
    /// Sp_Customer_UsageResult.
    /// </summary>
    public class Sp_Customer_Usage_Result : Sp_Customer_UsageResult
    {
        public Sp_Customer_Usage_Result() : base() { }
    }

    public class Sp_DateWise_RoomPrice_Result : Sp_DateWise_RoomPriceResult
    {
        public Sp_DateWise_RoomPrice_Result() : base() { }
    }

    /// <summary>
    /// Sp_Deals_Result and Sp_FlightDeals_Result, below, are separate types with separate bases.
    /// Neither is assignable to the other.
    /// </summary>
    public class Sp_Deals_Result : Sp_DealsResult
    {
        public Sp_Deals_Result() : base() { }
    }

    public class Sp_FeaturedCategory_Result : Sp_FeaturedCategoryResult
    {
        public Sp_FeaturedCategory_Result() : base() { }
    }

    public class Sp_FeaturedDestination_Result : Sp_FeaturedDestinationResult
    {
        public Sp_FeaturedDestination_Result() : base() { }
    }

    public class Sp_FetchCouponCode_Result : Sp_FetchCouponCodeResult
    {
        public Sp_FetchCouponCode_Result() : base() { }
    }

    public class Sp_FetchManualbookingHotelDetails_Result : Sp_FetchManualbookingHotelDetailsResult
    {
        public Sp_FetchManualbookingHotelDetails_Result() : base() { }
    }

    public class Sp_FetchManualBookingRoomDetails_Result : Sp_FetchManualBookingRoomDetailsResult
    {
        public Sp_FetchManualBookingRoomDetails_Result() : base() { }
    }

    public class Sp_FetchResellHotel_Result : Sp_FetchResellHotelResult
    {
        public Sp_FetchResellHotel_Result() : base() { }
    }

    /// <summary>
    /// This is a different type from Sp_GetSupplierList_Result further down, which declares its own
    /// supplier fields. Code written against one cannot take an instance of the other.
    /// </summary>
    public class Sp_FetchSupplierList_Result : Sp_FetchSupplierListResult
    {
        public Sp_FetchSupplierList_Result() : base() { }
    }

    public class Sp_FlightDeals_Result : Sp_FlightDealsResult
    {
        public Sp_FlightDeals_Result() : base() { }
    }

    public class sp_GetAirResult_From_Manual_Template_Result : sp_GetAirResult_From_Manual_TemplateResult
    {
        public sp_GetAirResult_From_Manual_Template_Result() : base() { }
    }

    /// <summary>
    /// This is a distinct type from sp_GetAllManualHotelRecord_Result, which follows, even though
    /// their names are close. The next class declares its own fields, while this one declares none.
    /// </summary>
    public class sp_GetAll_ManualHotel_Room_Record_Result : sp_GetAll_ManualHotel_Room_RecordResult
    {
        public sp_GetAll_ManualHotel_Room_Record_Result() : base() { }
    }

    /// <summary>
    /// Adds nineteen fields, each with its own DataMember property. A new instance starts with .NET
    /// defaults: 0 for the int and long fields, DateTime.MinValue for BookDate, and null for every
    /// string and nullable field. Nothing in this class checks that values are related, such as
    /// FromDate against ToDate or BaseFare against Amount.
    /// </summary>
    public class sp_GetAllManualHotelRecord_Result : sp_GetAllManualHotelRecordResult
    {
        /// <summary>
        /// Non-nullable, so a record whose BookingId was never set reads as 0. That is
        /// indistinguishable from a real id of 0.
        /// </summary>
        private int _bookingId;

        /// <summary>
        /// Nullable, unlike HotelId and BookingId, so "no value" is null and stays distinct from 0.
        /// </summary>
        private System.Nullable<int> _subAgencyId;

        private int _hotelId;

        private string _hotelName;

        /// <summary>
        /// Declared as long while HotelId is int. A value such as 3,000,000,000 fits here, but
        /// copying it into an int field would need an explicit cast and would not keep the value.
        /// </summary>
        private long _hotelRoomId;

        private int _roomPricingId;

        private string _roomDisplayName;

        /// <summary>
        /// Amount, BaseFare and inputVAT are all decimal?, so each can be null on its own. Code
        /// that sums them has to decide what a null contributes.
        /// </summary>
        private System.Nullable<decimal> _amount;

        private string _fullName;

        private string _hotel_BookingCode;

        /// <summary>
        /// FromDate and ToDate are both nullable, and no code here orders them. A ToDate earlier
        /// than FromDate is stored as given.
        /// </summary>
        private System.Nullable<System.DateTime> _fromDate;

        private System.Nullable<System.DateTime> _toDate;

        private string _phone;

        /// <summary>
        /// Declared as long? here, while sp_GetManualTemplate_Result holds a MasterPNRNo as string.
        /// Moving the value between the two needs a parse or a ToString.
        /// </summary>
        private System.Nullable<long> _masterPNRNo;

        /// <summary>
        /// BookDate is the only date in this class that is not nullable. Until it is set, it reads
        /// as DateTime.MinValue rather than null.
        /// </summary>
        private System.DateTime _bookDate;

        private string _mealPlan;

        private System.Nullable<decimal> _baseFare;

        private System.Nullable<decimal> _inputVAT;

        private string _packageOnRequest;

        /// <summary>
        /// Every property in the four field-bearing classes follows this shape. The getter returns
        /// the backing field, and the setter compares before assigning. Nothing besides the
        /// assignment runs on a change, so the comparison only skips rewriting an equal value.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int BookingId
        {
            get
            {
                return this._bookingId;
            }
            set
            {
                // For an int, the comparison is plain value equality. Setting BookingId to 42
                // twice writes the field once, and the second call leaves it unchanged.
                if ((this._bookingId != value))
                {
                    this._bookingId = value;
                }
            }
        }

        /// <summary>
        /// With Nullable&lt;int&gt;, the != operator is lifted. Null compared with null counts as
        /// equal, so the write is skipped. Null compared with 7 counts as unequal, so the write
        /// happens. Setting null over 7 also writes, which clears the value.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Nullable<int> SubAgencyId
        {
            get
            {
                return this._subAgencyId;
            }
            set
            {
                if ((this._subAgencyId != value))
                {
                    this._subAgencyId = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public int HotelId
        {
            get
            {
                return this._hotelId;
            }
            set
            {
                if ((this._hotelId != value))
                {
                    this._hotelId = value;
                }
            }
        }

        /// <summary>
        /// String != compares contents with case, not references. Assigning a new "Hotel A"
        /// instance over an equal stored one is skipped, while "hotel a" is treated as different
        /// and replaces it.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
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

        /// <summary>
        /// Same guard on a long. Widening an int into this setter is implicit, so callers can pass
        /// HotelId-sized values directly.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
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

        [System.Runtime.Serialization.DataMember]
        public int RoomPricingId
        {
            get
            {
                return this._roomPricingId;
            }
            set
            {
                if ((this._roomPricingId != value))
                {
                    this._roomPricingId = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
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
        /// Decimal equality ignores scale, so 12.5m and 12.50m compare equal. If 12.5m is stored
        /// and 12.50m is assigned, the field keeps 12.5m, and ToString shows "12.5".
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Nullable<decimal> Amount
        {
            get
            {
                return this._amount;
            }
            set
            {
                if ((this._amount != value))
                {
                    this._amount = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string FullName
        {
            get
            {
                return this._fullName;
            }
            set
            {
                if ((this._fullName != value))
                {
                    this._fullName = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string Hotel_BookingCode
        {
            get
            {
                return this._hotel_BookingCode;
            }
            set
            {
                if ((this._hotel_BookingCode != value))
                {
                    this._hotel_BookingCode = value;
                }
            }
        }

        /// <summary>
        /// DateTime? equality compares ticks only and ignores DateTimeKind. A value with the same
        /// ticks but a different Kind counts as equal, so the field keeps its original Kind.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Nullable<System.DateTime> FromDate
        {
            get
            {
                return this._fromDate;
            }
            set
            {
                if ((this._fromDate != value))
                {
                    this._fromDate = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public System.Nullable<System.DateTime> ToDate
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

        [System.Runtime.Serialization.DataMember]
        public string Phone
        {
            get
            {
                return this._phone;
            }
            set
            {
                if ((this._phone != value))
                {
                    this._phone = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public System.Nullable<long> MasterPNRNo
        {
            get
            {
                return this._masterPNRNo;
            }
            set
            {
                if ((this._masterPNRNo != value))
                {
                    this._masterPNRNo = value;
                }
            }
        }

        /// <summary>
        /// This DateTime setter uses the same tick comparison. Assigning DateTime.MinValue to a
        /// fresh instance changes nothing, because that is already the default.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.DateTime BookDate
        {
            get
            {
                return this._bookDate;
            }
            set
            {
                if ((this._bookDate != value))
                {
                    this._bookDate = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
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

        [System.Runtime.Serialization.DataMember]
        public System.Nullable<decimal> BaseFare
        {
            get
            {
                return this._baseFare;
            }
            set
            {
                if ((this._baseFare != value))
                {
                    this._baseFare = value;
                }
            }
        }

        /// <summary>
        /// The property name starts in lower case. A DataMember with no explicit Name uses the
        /// member name as written, so the serialized name is inputVAT with that casing.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Nullable<decimal> inputVAT
        {
            get
            {
                return this._inputVAT;
            }
            set
            {
                if ((this._inputVAT != value))
                {
                    this._inputVAT = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string PackageOnRequest
        {
            get
            {
                return this._packageOnRequest;
            }
            set
            {
                if ((this._packageOnRequest != value))
                {
                    this._packageOnRequest = value;
                }
            }
        }
        /// <summary>
        /// Runs the base constructor and assigns none of the fields above. Each field keeps its
        /// default until a setter stores a different value.
        /// </summary>
        public sp_GetAllManualHotelRecord_Result() : base() { }
    }

    public class sp_getAttributeValue_Result : sp_getAttributeValueResult
    {
        public sp_getAttributeValue_Result() : base() { }
    }

    /// <summary>
    /// Adds twenty fields, each with a DataMember property. Departure data appears twice: DeptDate
    /// is a non-nullable DateTime, while DeptDateTime is nullable. Setting one does not touch the
    /// other.
    /// </summary>
    public class Sp_GetCBRReport_Result : Sp_GetCBRReportResult
    {
        private string _sAPTripID;

        private string _userName;

        /// <summary>
        /// BookingDate is nullable, while TravelRequestDate is not. An unset BookingDate reads as
        /// null, but an unset TravelRequestDate reads as DateTime.MinValue.
        /// </summary>
        private System.Nullable<System.DateTime> _bookingDate;

        private System.DateTime _travelRequestDate;

        /// <summary>
        /// Nullable int, so a missing EmployeeNo is null rather than 0.
        /// </summary>
        private System.Nullable<int> _employeeNo;

        private string _requestedSegment;

        /// <summary>
        /// Non-nullable, so it always holds some date. A freshly built report row shows
        /// DateTime.MinValue here until it is assigned.
        /// </summary>
        private System.DateTime _deptDate;

        private System.Nullable<System.DateTime> _returnDate;

        private string _ticketNo;

        private string _pNRNo;

        private string _status;

        private string _bookedby;

        /// <summary>
        /// SuperPnrNo is a non-nullable long, while PNRNo just above is a string. The class never
        /// derives one from the other.
        /// </summary>
        private long _superPnrNo;

        private string _airline;

        private string _flightClass;

        private string _flightNo;

        private string _segment;

        private System.Nullable<System.DateTime> _deptDateTime;

        private System.Nullable<System.DateTime> _arrivalDatetime;

        /// <summary>
        /// The only money field in this class. It is nullable, so a row can carry no price at all
        /// instead of 0.
        /// </summary>
        private System.Nullable<decimal> _price;

        /// <summary>
        /// Backed by _sAPTripID. As with every string property here, assigning null over null skips
        /// the write, while null over any non-null string writes it.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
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

        [System.Runtime.Serialization.DataMember]
        public string UserName
        {
            get
            {
                return this._userName;
            }
            set
            {
                if ((this._userName != value))
                {
                    this._userName = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public System.Nullable<System.DateTime> BookingDate
        {
            get
            {
                return this._bookingDate;
            }
            set
            {
                if ((this._bookingDate != value))
                {
                    this._bookingDate = value;
                }
            }
        }

        /// <summary>
        /// A non-nullable DateTime compared by ticks. Kind is ignored, so a Utc value with the same
        /// ticks as a stored Local value leaves the Local one in place.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.DateTime TravelRequestDate
        {
            get
            {
                return this._travelRequestDate;
            }
            set
            {
                if ((this._travelRequestDate != value))
                {
                    this._travelRequestDate = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public System.Nullable<int> EmployeeNo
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

        [System.Runtime.Serialization.DataMember]
        public string RequestedSegment
        {
            get
            {
                return this._requestedSegment;
            }
            set
            {
                if ((this._requestedSegment != value))
                {
                    this._requestedSegment = value;
                }
            }
        }

        /// <summary>
        /// DeptDate and DeptDateTime are set independently. No code here keeps them on the same
        /// day.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.DateTime DeptDate
        {
            get
            {
                return this._deptDate;
            }
            set
            {
                if ((this._deptDate != value))
                {
                    this._deptDate = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public System.Nullable<System.DateTime> ReturnDate
        {
            get
            {
                return this._returnDate;
            }
            set
            {
                if ((this._returnDate != value))
                {
                    this._returnDate = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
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

        [System.Runtime.Serialization.DataMember]
        public string PNRNo
        {
            get
            {
                return this._pNRNo;
            }
            set
            {
                if ((this._pNRNo != value))
                {
                    this._pNRNo = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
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

        [System.Runtime.Serialization.DataMember]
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

        /// <summary>
        /// A long compared by value. Assigning 0 to a new instance is a no-op, because 0 is the
        /// default.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long SuperPnrNo
        {
            get
            {
                return this._superPnrNo;
            }
            set
            {
                if ((this._superPnrNo != value))
                {
                    this._superPnrNo = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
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

        [System.Runtime.Serialization.DataMember]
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

        [System.Runtime.Serialization.DataMember]
        public string FlightNo
        {
            get
            {
                return this._flightNo;
            }
            set
            {
                if ((this._flightNo != value))
                {
                    this._flightNo = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string Segment
        {
            get
            {
                return this._segment;
            }
            set
            {
                if ((this._segment != value))
                {
                    this._segment = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public System.Nullable<System.DateTime> DeptDateTime
        {
            get
            {
                return this._deptDateTime;
            }
            set
            {
                if ((this._deptDateTime != value))
                {
                    this._deptDateTime = value;
                }
            }
        }

        /// <summary>
        /// Nullable, like DeptDateTime. No ordering between the two is enforced, so an arrival
        /// before departure is stored as given.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Nullable<System.DateTime> ArrivalDatetime
        {
            get
            {
                return this._arrivalDatetime;
            }
            set
            {
                if ((this._arrivalDatetime != value))
                {
                    this._arrivalDatetime = value;
                }
            }
        }

        /// <summary>
        /// Nullable decimal compared without regard to scale. Assigning 100.00m over a stored 100m
        /// keeps 100m.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Nullable<decimal> Price
        {
            get
            {
                return this._price;
            }
            set
            {
                if ((this._price != value))
                {
                    this._price = value;
                }
            }
        }
        /// <summary>
        /// Runs the base constructor only. All twenty fields start at their defaults.
        /// </summary>
        public Sp_GetCBRReport_Result() : base() { }
    }

    public class Sp_GetCurrencyList_Result : Sp_GetCurrencyListResult
    {
        public Sp_GetCurrencyList_Result() : base() { }
    }

    public class Sp_GetCustomerLimitExceeded_Result : Sp_GetCustomerLimitExceededResult
    {
        public Sp_GetCustomerLimitExceeded_Result() : base() { }
    }

    public class sp_GetDestinationPackagesByCategory_Result : sp_GetDestinationPackagesByCategoryResult
    {
        public sp_GetDestinationPackagesByCategory_Result() : base() { }
    }

    public class Sp_GetLpoNo_Result : Sp_GetLpoNoResult
    {
        public Sp_GetLpoNo_Result() : base() { }
    }

    public class sp_GetManualSearchDetails_Result : sp_GetManualSearchDetailsResult
    {
        public sp_GetManualSearchDetails_Result() : base() { }
    }

    /// <summary>
    /// Adds sixteen fields, each with a DataMember property. The seat counts bookpax, SeatsLeft and
    /// MaxPax are stored independently and are never checked against one another. For example,
    /// MaxPax 10 with bookpax 12 is accepted as given.
    /// </summary>
    public class sp_GetManualTemplate_Result : sp_GetManualTemplateResult
    {
        /// <summary>
        /// A non-nullable int that reads as 0 until it is set. The lower-case name carries through
        /// to the property and its serialized name.
        /// </summary>
        private int _bookpax;

        /// <summary>
        /// Nullable, unlike bookpax and MaxPax, so "unknown" is null while the other two fall back
        /// to 0.
        /// </summary>
        private System.Nullable<int> _seatsLeft;

        /// <summary>
        /// A plain bool that starts false. A template read before this is set therefore looks
        /// inactive.
        /// </summary>
        private bool _isTemplateActive;

        private string _bookingType;

        private string _pNRNo;

        /// <summary>
        /// Held as a string here, unlike the long? MasterPNRNo in
        /// sp_GetAllManualHotelRecord_Result. Comparisons on it are text comparisons, so "0123" and
        /// "123" differ.
        /// </summary>
        private string _masterPNRNo;

        private System.Nullable<System.DateTime> _searchDate;

        private int _manualSearchId;

        private int _maxPax;

        private string _templateName;

        private string _supplier;

        private System.Nullable<System.DateTime> _departureDate1;

        private string _displayname;

        private string _segment;

        private string _airLine_Hotel;

        private string _client;

        /// <summary>
        /// The same guarded setter as elsewhere, on an int with a lower-case property name.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int bookpax
        {
            get
            {
                return this._bookpax;
            }
            set
            {
                if ((this._bookpax != value))
                {
                    this._bookpax = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public System.Nullable<int> SeatsLeft
        {
            get
            {
                return this._seatsLeft;
            }
            set
            {
                if ((this._seatsLeft != value))
                {
                    this._seatsLeft = value;
                }
            }
        }

        /// <summary>
        /// For a bool, the guard writes only on a real flip. Setting false on a new instance is
        /// skipped.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool IsTemplateActive
        {
            get
            {
                return this._isTemplateActive;
            }
            set
            {
                if ((this._isTemplateActive != value))
                {
                    this._isTemplateActive = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string BookingType
        {
            get
            {
                return this._bookingType;
            }
            set
            {
                if ((this._bookingType != value))
                {
                    this._bookingType = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string PNRNo
        {
            get
            {
                return this._pNRNo;
            }
            set
            {
                if ((this._pNRNo != value))
                {
                    this._pNRNo = value;
                }
            }
        }

        /// <summary>
        /// Ordinal, case-sensitive string comparison. A value differing only in letter case
        /// replaces the stored one.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string MasterPNRNo
        {
            get
            {
                return this._masterPNRNo;
            }
            set
            {
                if ((this._masterPNRNo != value))
                {
                    this._masterPNRNo = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public System.Nullable<System.DateTime> SearchDate
        {
            get
            {
                return this._searchDate;
            }
            set
            {
                if ((this._searchDate != value))
                {
                    this._searchDate = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public int ManualSearchId
        {
            get
            {
                return this._manualSearchId;
            }
            set
            {
                if ((this._manualSearchId != value))
                {
                    this._manualSearchId = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public int MaxPax
        {
            get
            {
                return this._maxPax;
            }
            set
            {
                if ((this._maxPax != value))
                {
                    this._maxPax = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string TemplateName
        {
            get
            {
                return this._templateName;
            }
            set
            {
                if ((this._templateName != value))
                {
                    this._templateName = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string Supplier
        {
            get
            {
                return this._supplier;
            }
            set
            {
                if ((this._supplier != value))
                {
                    this._supplier = value;
                }
            }
        }

        /// <summary>
        /// A nullable DateTime. Null over null is skipped, and null over a date clears it.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Nullable<System.DateTime> DepartureDate1
        {
            get
            {
                return this._departureDate1;
            }
            set
            {
                if ((this._departureDate1 != value))
                {
                    this._departureDate1 = value;
                }
            }
        }

        /// <summary>
        /// The lower-case name is kept as is, so serializers see displayname rather than a
        /// capitalised form.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string displayname
        {
            get
            {
                return this._displayname;
            }
            set
            {
                if ((this._displayname != value))
                {
                    this._displayname = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string Segment
        {
            get
            {
                return this._segment;
            }
            set
            {
                if ((this._segment != value))
                {
                    this._segment = value;
                }
            }
        }

        /// <summary>
        /// A single string whose name joins two words with an underscore. The class does no
        /// splitting or validation on it.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string AirLine_Hotel
        {
            get
            {
                return this._airLine_Hotel;
            }
            set
            {
                if ((this._airLine_Hotel != value))
                {
                    this._airLine_Hotel = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string Client
        {
            get
            {
                return this._client;
            }
            set
            {
                if ((this._client != value))
                {
                    this._client = value;
                }
            }
        }
        /// <summary>
        /// Runs the base constructor. bookpax, ManualSearchId and MaxPax start at 0,
        /// IsTemplateActive starts false, and everything else starts null.
        /// </summary>
        public sp_GetManualTemplate_Result() : base() { }
    }

    public class sp_GetPackagesByCategory_Result : sp_GetPackagesByCategoryResult
    {
        public sp_GetPackagesByCategory_Result() : base() { }
    }

    public class Sp_GetQuotationNo_Result : Sp_GetQuotationNoResult
    {
        public Sp_GetQuotationNo_Result() : base() { }
    }

    public class sp_GetResellFlightDetails_Result : sp_GetResellFlightDetailsResult
    {
        public sp_GetResellFlightDetails_Result() : base() { }
    }

    /// <summary>
    /// Adds eleven fields, each with a DataMember property. Activity is held twice: IsActive is a
    /// string and Active is a bool?, and setting one leaves the other unchanged. Manual display is
    /// similar: DisplayforManual is a string, while ManualforFlight and ManualforHotel are separate
    /// bools.
    /// </summary>
    public class Sp_GetSupplierList_Result : Sp_GetSupplierListResult
    {
        /// <summary>
        /// A non-nullable int, so a supplier row built without it reads SupplierId 0.
        /// </summary>
        private int _supplierId;

        private string _supplierName;

        /// <summary>
        /// Free text rather than a bool. Any string, including null or an empty one, is accepted as
        /// given.
        /// </summary>
        private string _isActive;

        private string _configName;

        private string _backOfficeId;

        private string _backOfficeType;

        /// <summary>
        /// A three-state value: true, false or null. A null Active is a separate case from false
        /// for any code that reads it.
        /// </summary>
        private System.Nullable<bool> _active;

        private string _systemSupplier;

        private string _displayforManual;

        /// <summary>
        /// ManualforFlight and ManualforHotel are plain bools that start false. They can both be
        /// true at once, since nothing here ties them together.
        /// </summary>
        private bool _manualforFlight;

        private bool _manualforHotel;

        /// <summary>
        /// The usual guard on an int. Repeating the same SupplierId leaves the field untouched.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int SupplierId
        {
            get
            {
                return this._supplierId;
            }
            set
            {
                if ((this._supplierId != value))
                {
                    this._supplierId = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string SupplierName
        {
            get
            {
                return this._supplierName;
            }
            set
            {
                if ((this._supplierName != value))
                {
                    this._supplierName = value;
                }
            }
        }

        /// <summary>
        /// A string comparison, so "Y" and "y" count as different values and the second replaces
        /// the first.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string IsActive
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

        [System.Runtime.Serialization.DataMember]
        public string ConfigName
        {
            get
            {
                return this._configName;
            }
            set
            {
                if ((this._configName != value))
                {
                    this._configName = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string BackOfficeId
        {
            get
            {
                return this._backOfficeId;
            }
            set
            {
                if ((this._backOfficeId != value))
                {
                    this._backOfficeId = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string BackOfficeType
        {
            get
            {
                return this._backOfficeType;
            }
            set
            {
                if ((this._backOfficeType != value))
                {
                    this._backOfficeType = value;
                }
            }
        }

        /// <summary>
        /// Lifted comparison on bool?. Assigning false over null writes, because null and false are
        /// unequal.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Nullable<bool> Active
        {
            get
            {
                return this._active;
            }
            set
            {
                if ((this._active != value))
                {
                    this._active = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string SystemSupplier
        {
            get
            {
                return this._systemSupplier;
            }
            set
            {
                if ((this._systemSupplier != value))
                {
                    this._systemSupplier = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public string DisplayforManual
        {
            get
            {
                return this._displayforManual;
            }
            set
            {
                if ((this._displayforManual != value))
                {
                    this._displayforManual = value;
                }
            }
        }

        /// <summary>
        /// A bool setter. Only a change from false to true, or back, writes the field.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool ManualforFlight
        {
            get
            {
                return this._manualforFlight;
            }
            set
            {
                if ((this._manualforFlight != value))
                {
                    this._manualforFlight = value;
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public bool ManualforHotel
        {
            get
            {
                return this._manualforHotel;
            }
            set
            {
                if ((this._manualforHotel != value))
                {
                    this._manualforHotel = value;
                }
            }
        }
        /// <summary>
        /// Runs the base constructor only. SupplierId is 0, both Manualfor flags are false, and the
        /// rest are null until they are set.
        /// </summary>
        public Sp_GetSupplierList_Result() : base() { }
    }

    /// <summary>
    /// Returns to the thin pattern. Nothing but a constructor is declared for the remaining classes
    /// to the end of this namespace.
    /// </summary>
    public class sp_insertTP_Result : sp_insertTPResult
    {
        public sp_insertTP_Result() : base() { }
    }

    public class Sp_PackageCategory_Result : Sp_PackageCategoryResult
    {
        public Sp_PackageCategory_Result() : base() { }
    }

    public class Sp_PackageDestination_Result : Sp_PackageDestinationResult
    {
        public Sp_PackageDestination_Result() : base() { }
    }

    public class SP_QuotationCBRFooterDetail_Result : SP_QuotationCBRFooterDetailResult
    {
        public SP_QuotationCBRFooterDetail_Result() : base() { }
    }

    public class Sp_QuotationDoc_Result : Sp_QuotationDocResult
    {
        public Sp_QuotationDoc_Result() : base() { }
    }

    public class SP_QuoteHistory_Result : SP_QuoteHistoryResult
    {
        public SP_QuoteHistory_Result() : base() { }
    }

    public class Sp_Room_MaxAdultChild_Result : Sp_Room_MaxAdultChildResult
    {
        public Sp_Room_MaxAdultChild_Result() : base() { }
    }

    public class Sp_SearchCouponCode_Result : Sp_SearchCouponCodeResult
    {
        public Sp_SearchCouponCode_Result() : base() { }
    }

    public class sp_SearchVisitor_Result : sp_SearchVisitorResult
    {
        public sp_SearchVisitor_Result() : base() { }
    }

    public class sp_SelectCityDetails_Result : sp_SelectCityDetailsResult
    {
        public sp_SelectCityDetails_Result() : base() { }
    }

    /// <summary>
    /// Sp_Supplier_Pobeda_Result and Sp_Supplier_Pobeda_V1_Result, next, have separate bases. An
    /// instance of one cannot stand in for the other.
    /// </summary>
    public class Sp_Supplier_Pobeda_Result : Sp_Supplier_PobedaResult
    {
        public Sp_Supplier_Pobeda_Result() : base() { }
    }

    public class Sp_Supplier_Pobeda_V1_Result : Sp_Supplier_Pobeda_V1Result
    {
        public Sp_Supplier_Pobeda_V1_Result() : base() { }
    }

    public class Sp_Supplier_Usage_Result : Sp_Supplier_UsageResult
    {
        public Sp_Supplier_Usage_Result() : base() { }
    }

    /// <summary>
    /// sp_SupplierCityMapping_Result and sp_SupplierCityMapping_old_Result are distinct types. Each
    /// wraps its own base, so switching between them means changing the declared type at every use.
    /// </summary>
    public class sp_SupplierCityMapping_Result : sp_SupplierCityMappingResult
    {
        public sp_SupplierCityMapping_Result() : base() { }
    }

    public class sp_SupplierCityMapping_old_Result : sp_SupplierCityMapping_oldResult
    {
        public sp_SupplierCityMapping_old_Result() : base() { }
    }

    public class SP_SupplierWiseLocationDetail_Result : SP_SupplierWiseLocationDetailResult
    {
        public SP_SupplierWiseLocationDetail_Result() : base() { }
    }

    /// <summary>
    /// Like the others, it only chains to its base constructor, and the base name follows the same
    /// drop-the-last-underscore rule.
    /// </summary>
    public class sp_Trigger_And_UserDefineTypes_Cyralia_Result : sp_Trigger_And_UserDefineTypes_CyraliaResult
    {
        public sp_Trigger_And_UserDefineTypes_Cyralia_Result() : base() { }
    }

    /// <summary>
    /// The last class in the namespace. Its constructor, like every thin one here, only runs the
    /// base parameterless constructor.
    /// </summary>
    public class Sp_User_DeleteUsers_Result : Sp_User_DeleteUsersResult
    {
        public Sp_User_DeleteUsers_Result() : base() { }
    }
}
