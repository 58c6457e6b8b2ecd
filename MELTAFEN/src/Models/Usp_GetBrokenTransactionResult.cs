/*
 * Flat record of one search, with flight, hotel, Ins_, MG_, visa, transfer and package fields side
 * by side with payment, template and client-session data. Every member is a public get/set
 * property with no logic, so nothing checks that related fields agree. Legs and rooms are spread
 * over numbered properties instead of collections, so code reading them has to walk each numbered
 * name in turn. SearchId and IsEmailSend are the only non-nullable value types, and every other
 * field may be null.
 */
using System;

namespace MELTAFEN.Models
{
    public class Usp_GetBrokenTransactionResult
    {
        /// <summary>
        /// Non-nullable key that defaults to 0 when never assigned, so an unset key can't be told
        /// apart from a real 0.
        /// </summary>
        public int SearchId { get; set; }

        /// <summary>
        /// Origin and destination pair up on the same suffix, for example AirFromCity2 with
        /// AirToCity2, and the strings of an unset leg stay null.
        /// </summary>
        public string AirFromCity1 { get; set; }

        public string AirToCity1 { get; set; }

        public string AirFromCity2 { get; set; }

        public string AirToCity2 { get; set; }

        public string AirFromCity3 { get; set; }

        public string AirToCity3 { get; set; }

        public string AirFromCity4 { get; set; }

        public string AirToCity4 { get; set; }

        public string AirFromCity5 { get; set; }

        public string AirToCity5 { get; set; }

        public string AirFromCity6 { get; set; }

        public string AirToCity6 { get; set; }

        /// <summary>
        /// Destination cities continue to 10, but this type has no AirFromCity7 to 10, so pairing
        /// by suffix only works up to 6.
        /// </summary>
        public string AirToCity7 { get; set; }

        public string AirToCity8 { get; set; }

        public string AirToCity9 { get; set; }

        public string AirToCity10 { get; set; }

        /// <summary>
        /// Dates are nullable DateTime values, but the matching DepartureTimeN fields are strings,
        /// so a full departure moment needs DepartureDateN plus a parse of DepartureTimeN.
        /// </summary>
        public DateTime? DepartureDate1 { get; set; }

        public DateTime? DepartureDate2 { get; set; }

        public DateTime? DepartureDate3 { get; set; }

        public DateTime? DepartureDate4 { get; set; }

        public DateTime? DepartureDate5 { get; set; }

        public DateTime? DepartureDate6 { get; set; }

        public string DepartureTime1 { get; set; }

        public string DepartureTime2 { get; set; }

        public string DepartureTime3 { get; set; }

        public string DepartureTime4 { get; set; }

        public string DepartureTime5 { get; set; }

        public string DepartureTime6 { get; set; }

        /// <summary>
        /// There is one return date and time for the whole search, kept apart from the numbered
        /// legs.
        /// </summary>
        public DateTime? ReturnDate { get; set; }

        public string ReturnTime { get; set; }

        /// <summary>
        /// Lifted arithmetic on nullable ints turns Adult + Child + Infant into null when any term
        /// is null (2 + null + 1 gives null), so a head count needs ?? 0 on each term.
        /// </summary>
        public int? Adult { get; set; }

        public int? Child { get; set; }

        public int? Infant { get; set; }

        public string Class { get; set; }

        /// <summary>
        /// The trip-shape flags are three independent bool? values, so nothing here makes exactly
        /// one of OneWay, RoundTrip and MultiCity true.
        /// </summary>
        public bool? Directflightsonly { get; set; }

        public string Preferredairline { get; set; }

        public bool? OneWay { get; set; }

        public bool? RoundTrip { get; set; }

        public bool? MultiCity { get; set; }
        /// <summary>
        /// Hotel search fields start here. Nights is stored apart from the check-in and check-out
        /// dates and is not computed from them in this type.
        /// </summary>
        public string HotelDestinationCity { get; set; }

        public DateTime? Check_in_Date { get; set; }

        public DateTime? Check_out_Date { get; set; }

        public int? Nights { get; set; }

        public bool? AvailableHotelOnly { get; set; }

        public string HotelNationality { get; set; }

        public string Residence_Country { get; set; }

        /// <summary>
        /// Up to five rooms, each with its own adult and child count under the same RoomN_ prefix.
        /// </summary>
        public int? Room1_Adult { get; set; }

        public int? Room2_Adult { get; set; }

        public int? Room3_Adult { get; set; }

        public int? Room4_Adult { get; set; }

        public int? Room5_Adult { get; set; }

        public int? Room1_Child { get; set; }

        public int? Room2_Child { get; set; }

        public int? Room3_Child { get; set; }

        public int? Room4_Child { get; set; }

        public int? Room5_Child { get; set; }

        /// <summary>
        /// Child ages form a 5 by 4 grid named RoomN_ChildM_Age, so each room has four age slots.
        /// For Room3_Child = 2, the ages to read are Room3_Child1_Age and Room3_Child2_Age.
        /// </summary>
        public int? Room1_Child1_Age { get; set; }

        public int? Room1_Child2_Age { get; set; }

        public int? Room1_Child3_Age { get; set; }

        public int? Room1_Child4_Age { get; set; }

        public int? Room2_Child1_Age { get; set; }

        public int? Room2_Child2_Age { get; set; }

        public int? Room2_Child3_Age { get; set; }

        public int? Room2_Child4_Age { get; set; }

        public int? Room3_Child1_Age { get; set; }

        public int? Room3_Child2_Age { get; set; }

        public int? Room3_Child3_Age { get; set; }

        public int? Room3_Child4_Age { get; set; } 

        public int? Room4_Child1_Age { get; set; }

        public int? Room4_Child2_Age { get; set; }

        public int? Room4_Child3_Age { get; set; }

        public int? Room4_Child4_Age { get; set; }

        public int? Room5_Child1_Age { get; set; }

        public int? Room5_Child2_Age { get; set; }

        public int? Room5_Child3_Age { get; set; }

        public int? Room5_Child4_Age { get; set; }

        /// <summary>
        /// The star rating is text, not a number, so ordering or comparing ratings needs parsing
        /// first.
        /// </summary>
        public string HotelStarRating { get; set; }

        public decimal? HotelBudget { get; set; }

        public string HotelName { get; set; }

        public bool? PreferedHotelOnly { get; set; }

        /// <summary>
        /// Ins_-prefixed fields form their own group, with residence, destination, two dates, an
        /// annual-trip flag and three separate head counts.
        /// </summary>
        public string Ins_CountryOfResidence { get; set; }

        public string Ins_Destination { get; set; }

        public DateTime? Ins_DepartureDate { get; set; }

        public DateTime? Ins_ReturnDate { get; set; }

        public bool? Ins_AnnualTrip { get; set; }

        public int? Ins_NumberofAdult { get; set; }

        public int? Ins_NumberofChild { get; set; }

        public int? Ins_NumberOfSenior { get; set; }

        /// <summary>
        /// Per-segment class codes use suffixes 1 to 6, the same suffixes as the departure fields.
        /// </summary>
        public string AirAdultPaxType { get; set; }

        public string AirChildPaxType { get; set; }

        public string AirSegment1Class { get; set; }

        public string AirSegment2Class { get; set; }

        public string AirSegment3Class { get; set; }

        public string AirSegment4Class { get; set; }

        public string AirSegment5Class { get; set; }

        public string AirSegment6Class { get; set; }

        /// <summary>
        /// MG_ fields form one group. The MG_Transfer fields further down repeat its airport,
        /// terminal, travel date, flight time and flight number for a second part.
        /// </summary>
        public string MG_Airport { get; set; }

        public string MG_Service { get; set; }

        public string MG_Origin { get; set; }

        public string MG_Terminal { get; set; }

        public DateTime? MG_TravelDate { get; set; }

        /// <summary>
        /// Flight time is a long? rather than a DateTime or TimeSpan, and the type gives no unit
        /// for it.
        /// </summary>
        public long? MG_FlightTime { get; set; }

        public string MG_FlightNumber { get; set; }

        public int? TripTypeId { get; set; }

        public string MG_TransferAirport { get; set; }

        public string MG_TransferDestination { get; set; }

        public string MG_TransferTerminal { get; set; }

        public DateTime? MG_TransferTravelDate { get; set; }

        public long? MG_TransferFlightTime { get; set; }

        public string MG_TransferFlightNumber { get; set; }

        /// <summary>
        /// The airline for each segment uses suffixes 1 to 6, alongside AirSegmentNClass.
        /// </summary>
        public string AirSegment1AirLine { get; set; }

        public string AirSegment2AirLine { get; set; }

        public string AirSegment3AirLine { get; set; }

        public string AirSegment4AirLine { get; set; }

        public string AirSegment5AirLine { get; set; }

        public string AirSegment6AirLine { get; set; }

        /// <summary>
        /// From here the fields describe the stored search itself: when it was made, the ids of who
        /// made it, its booking type, status text and payment type.
        /// </summary>
        public DateTime? SearchDate { get; set; }

        public int? CorporateId { get; set; }

        public int? SubAgencyId { get; set; }

        public int? UserId { get; set; }

        public string BookingType { get; set; }

        public bool? DisplayinDSR { get; set; }

        public string PNRNo { get; set; }

        /// <summary>
        /// Status is free text, so any check against it is a string comparison and depends on exact
        /// spelling and case.
        /// </summary>
        public string TransectionStatus { get; set; }

        public string PaymentType { get; set; }

        public DateTime? TravelDate { get; set; }
        public string PaxDetail { get; set; }

        public string BookingDetail { get; set; }

        /// <summary>
        /// Amount, Cost and VAT are separate nullable decimals, and none of them is derived from
        /// the others in this type.
        /// </summary>
        public decimal? Amount { get; set; }

        /// <summary>
        /// Void data is split into a display string, a timestamp and a user id, each nullable, so a
        /// record can carry some of these without the others.
        /// </summary>
        public string VoidedBy { get; set; }

        public DateTime? VoidedOn { get; set; }

        public int? VoidedByUserId { get; set; }

        public string Supplier { get; set; }

        public DateTime? CreatedDateTime { get; set; }

        public string SearchFrom { get; set; }

        /// <summary>
        /// Template fields such as TemplateName, MaxPax, AccessibleToAllCustomer, IsTemplate and
        /// IsTemplateActive sit in the same record as the search data.
        /// </summary>
        public string TemplateName { get; set; }

        public int? MaxPax { get; set; }

        public bool? AccessibleToAllCustomer { get; set; }

        /// <summary>
        /// FlightNo and Baggage also run 1 to 6, but only suffix 1 is declared here, and suffixes 2
        /// to 6 appear further down.
        /// </summary>
        public string FlightNo1 { get; set; }

        public string Baggage1 { get; set; }

        public string MasterPNRNo { get; set; }

        public bool? IsTemplate { get; set; }

        /// <summary>
        /// Arrival fields mirror the departure pair: nullable dates with times kept as strings,
        /// using suffixes 1 to 6.
        /// </summary>
        public DateTime? ArrivalDate1 { get; set; }

        public DateTime? ArrivalDate2 { get; set; }

        public DateTime? ArrivalDate3 { get; set; }

        public DateTime? ArrivalDate4 { get; set; }

        public DateTime? ArrivalDate5 { get; set; }

        public DateTime? ArrivalDate6 { get; set; }

        public string ArrivalTime1 { get; set; }

        public string ArrivalTime2 { get; set; }

        public string ArrivalTime3 { get; set; }

        public string ArrivalTime4 { get; set; }

        public string ArrivalTime5 { get; set; }

        public string ArrivalTime6 { get; set; }

        public string FlightNo2 { get; set; }

        public string FlightNo3 { get; set; }

        public string FlightNo4 { get; set; }

        public string FlightNo5 { get; set; }

        public string FlightNo6 { get; set; }

        public string Baggage2 { get; set; }

        public string Baggage3 { get; set; }

        public string Baggage4 { get; set; }

        public string Baggage5 { get; set; }

        public string Baggage6 { get; set; }

        /// <summary>
        /// Hotel booking details are all plain strings, so any numbers in them, such as a phone
        /// number, keep their original formatting.
        /// </summary>
        public string HotelChains { get; set; }

        public string HotelAddress { get; set; }

        public string HotelPhoneNo { get; set; }

        public string HotelRoomType { get; set; }

        public string HotelRateBasis { get; set; }

        public decimal? Cost { get; set; }

        public decimal? VAT { get; set; }

        public string TerrifNote { get; set; }

        public string CouponCode { get; set; }

        public int? FD { get; set; }

        public string ResBookDesigCode { get; set; }

        /// <summary>
        /// Each leg's duration is a string, so adding durations together needs parsing first.
        /// </summary>
        public string Duration1 { get; set; }

        public string Duration2 { get; set; }

        public string Duration3 { get; set; }

        public string Duration4 { get; set; }

        public string Duration5 { get; set; }

        public string Duration6 { get; set; }

        /// <summary>
        /// PG_-prefixed fields hold a type, an order number, contact email and phone, and
        /// PG_Requestcalled, an int?, paired with PG_RequestCallTime.
        /// </summary>
        public string PG_Type { get; set; }

        public string PG_OrderNo { get; set; }

        public string PG_PaxEmailAddress { get; set; }

        public int? PG_Requestcalled { get; set; }

        public DateTime? PG_RequestCallTime { get; set; }

        public bool? IsTemplateActive { get; set; }

        public string PG_PaxContactNo { get; set; }

        /// <summary>
        /// Non-nullable, so it reads false when never assigned, unlike most other flags in this
        /// type, which can be null.
        /// </summary>
        public bool IsEmailSend { get; set; }

        public string WSCallSupplier { get; set; }

        /// <summary>
        /// Visa_ fields hold residence, destination, departure date, type and pax count. The child
        /// count sits apart further down as Visa_NumerofChild.
        /// </summary>
        public string Visa_CountryOfResidence { get; set; }

        public string Visa_Destination { get; set; }

        public DateTime? Visa_DepartureDate { get; set; }

        public string VisaType { get; set; }

        public int? Visa_NumberofPax { get; set; }

        /// <summary>
        /// Client session data (brand id, device, browser, IP address, location and session id) is
        /// all optional.
        /// </summary>
        public int? BrandID { get; set; }

        public string Device { get; set; }

        public string Browser { get; set; }

        public string IPAddress { get; set; }

        public string Location { get; set; }

        public string SessionId { get; set; }
        
        public int? Visa_NumerofChild { get; set; }

        public bool? Nomad { get; set; }

        /// <summary>
        /// Pick-up and drop locations and times are strings, while the package date range uses
        /// nullable dates.
        /// </summary>
        public string PickUpLocation { get; set; }

        public string DropLocation { get; set; }

        public DateTime? PackageFromDate { get; set; }

        public DateTime? PackageToDate { get; set; }

        public string PickupTime { get; set; }

        public string DropTime { get; set; }

        public int? PaxQuantity { get; set; }

        public string Transfer_FlightNo { get; set; }

        public string Package_TourType { get; set; }

        public string PackageName { get; set; }

        public int? Tour_PackageID { get; set; }

        /// <summary>
        /// Minimum and maximum nights run 1 to 10 like AirToCity, not 1 to 6 like the other leg
        /// fields, and AirMinNightN goes with AirMaxNightN.
        /// </summary>
        public int? AirMinNight1 { get; set; }
        public int? AirMinNight2 { get; set; }
        public int? AirMinNight3 { get; set; }
        public int? AirMinNight4 { get; set; }
        public int? AirMinNight5 { get; set; }
        public int? AirMinNight6 { get; set; }
        public int? AirMinNight7 { get; set; }

        public int? AirMinNight8 { get; set; }
        public int? AirMinNight9 { get; set; }
        public int? AirMinNight10 { get; set; }
        public int? AirMaxNight1 { get; set; }
        public int? AirMaxNight2 { get; set; }
        public int? AirMaxNight3 { get; set; }
        public int? AirMaxNight4 { get; set; }
        public int? AirMaxNight5 { get; set; }
        public int? AirMaxNight6 { get; set; }
        public int? AirMaxNight7 { get; set; }
        public int? AirMaxNight8 { get; set; }
        public int? AirMaxNight9 { get; set; }
        public int? AirMaxNight10 { get; set; }

        /// <summary>
        /// OTPForIssueTicket is an int?, which keeps no leading zeros, so a code such as 012345
        /// reads back as 12345.
        /// </summary>
        public bool? IsTicketIssue { get; set; }

        public int? OTPForIssueTicket { get; set; }
    }
}
