/*
 * Holds one manual search or template row as settable properties with no logic. It covers flight,
 * hotel, Ins_ and MG_ prefixed fields, booking, payment and void details. Repeated data is laid
 * out as numbered properties rather than collections: six flight segments, five rooms and four
 * child ages per room. ManualSearchId and IsTemplateActive are the only non-nullable value fields,
 * so every other number, date and flag can be null. Code that walks segments or rooms must address
 * each numbered property by name, because nothing here groups them.
 */
namespace MELTAFEN.Models
{
    public class sp_GetAirResult_From_Manual_TemplateResult
    {
        public int ManualSearchId { get; set; }
        public int? ParentTemplateID { get; set; }
        /// <summary>
        /// Segment k runs from AirFromCityk to AirToCityk for k = 1 to 6, and nothing here records
        /// how many of the six are in use.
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
        /// Departure dates are DateTime? while the matching DepartureTime1 to DepartureTime6 are
        /// strings, so building a full departure moment means parsing the text and combining the
        /// two.
        /// </summary>
        public System.DateTime? DepartureDate1 { get; set; }
        public System.DateTime? DepartureDate2 { get; set; }
        public System.DateTime? DepartureDate3 { get; set; }
        public System.DateTime? DepartureDate4 { get; set; }
        public System.DateTime? DepartureDate5 { get; set; }
        public System.DateTime? DepartureDate6 { get; set; }
        public string DepartureTime1 { get; set; }
        public string DepartureTime2 { get; set; }
        public string DepartureTime3 { get; set; }
        public string DepartureTime4 { get; set; }
        public string DepartureTime5 { get; set; }
        public string DepartureTime6 { get; set; }
        public System.DateTime? ReturnDate { get; set; }
        public string ReturnTime { get; set; }
        /// <summary>
        /// Adult, Child and Infant are separate nullable counts; nothing here sums them or checks
        /// them against MaxPax.
        /// </summary>
        public int? Adult { get; set; }
        public int? Child { get; set; }
        public int? Infant { get; set; }
        public string Class { get; set; }
        public bool? Directflightsonly { get; set; }
        public string Preferredairline { get; set; }
        /// <summary>
        /// OneWay, RoundTrip and MultiCity are three independent bool? flags, so nothing here keeps
        /// exactly one of them true.
        /// </summary>
        public bool? OneWay { get; set; }
        public bool? RoundTrip { get; set; }
        public bool? MultiCity { get; set; }
        public string HotelDestinationCity { get; set; }
        /// <summary>
        /// Nights is stored beside the check-in and check-out dates, not derived from them:
        /// check-in on the 10th and check-out on the 13th gives 3 only if the source sets it that
        /// way.
        /// </summary>
        public System.DateTime? Check_in_Date { get; set; }
        public System.DateTime? Check_out_Date { get; set; }
        public int? Nights { get; set; }
        public bool? AvailableHotelOnly { get; set; }
        public string HotelNationality { get; set; }
        public string Residence_Country { get; set; }
        /// <summary>
        /// Rooms 1 to 5 each have an adult count and a child count, but the properties are grouped
        /// by kind rather than by room.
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
        /// Child ages follow RoomR_ChildC_Age for R = 1 to 5 and C = 1 to 4, twenty fields in all,
        /// so a room child count above 4 has no age slot here.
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
        /// HotelStarRating is text here, so comparing it with a numeric rating requires parsing it
        /// first.
        /// </summary>
        public string HotelStarRating { get; set; }
        public decimal? HotelBudget { get; set; }
        public string HotelName { get; set; }
        public bool? PreferedHotelOnly { get; set; }
        public string Ins_CountryOfResidence { get; set; }
        public string Ins_Destination { get; set; }
        public System.DateTime? Ins_DepartureDate { get; set; }
        public System.DateTime? Ins_ReturnDate { get; set; }
        public bool? Ins_AnnualTrip { get; set; }
        public int? Ins_NumberofAdult { get; set; }
        public int? Ins_NumberofChild { get; set; }
        public int? Ins_NumberOfSenior { get; set; }
        public string AirAdultPaxType { get; set; }
        public string AirChildPaxType { get; set; }
        /// <summary>
        /// The per-segment class codes AirSegment1Class to AirSegment6Class are separate from the
        /// single trip-level Class field above.
        /// </summary>
        public string AirSegment1Class { get; set; }
        public string AirSegment2Class { get; set; }
        public string AirSegment3Class { get; set; }
        public string AirSegment4Class { get; set; }
        public string AirSegment5Class { get; set; }
        public string AirSegment6Class { get; set; }
        public string MG_Airport { get; set; }
        public string MG_Service { get; set; }
        public string MG_Origin { get; set; }
        public string MG_Terminal { get; set; }
        public System.DateTime? MG_TravelDate { get; set; }
        /// <summary>
        /// MG_FlightTime is a long? while the air segment times are strings, so the two forms must
        /// be converted before they can be compared.
        /// </summary>
        public long? MG_FlightTime { get; set; }
        public string MG_FlightNumber { get; set; }
        public int? TripTypeId { get; set; }
        /// <summary>
        /// The MG_Transfer fields repeat the airport, terminal, travel date, flight time and flight
        /// number shape of the MG_ fields above, with Destination in place of Origin and no Service
        /// field.
        /// </summary>
        public string MG_TransferAirport { get; set; }
        public string MG_TransferDestination { get; set; }
        public string MG_TransferTerminal { get; set; }
        public System.DateTime? MG_TransferTravelDate { get; set; }
        public long? MG_TransferFlightTime { get; set; }
        public string MG_TransferFlightNumber { get; set; }
        public string AirSegment1AirLine { get; set; }
        public string AirSegment2AirLine { get; set; }
        public string AirSegment3AirLine { get; set; }
        public string AirSegment4AirLine { get; set; }
        public string AirSegment5AirLine { get; set; }
        public string AirSegment6AirLine { get; set; }
        public System.DateTime? SearchDate { get; set; }
        public int? CorporateId { get; set; }
        public int? SubAgencyId { get; set; }
        public int? UserId { get; set; }
        public string BookingType { get; set; }
        public bool? DisplayinDSR { get; set; }
        /// <summary>
        /// PNRNo and MasterPNRNo are both strings here, while the booking result holds MasterPNRNo
        /// as a long, so moving values between the two needs parsing.
        /// </summary>
        public string PNRNo { get; set; }
        public string TransectionStatus { get; set; }
        public string PaymentType { get; set; }
        public System.DateTime? TravelDate { get; set; }
        public string PaxDetail { get; set; }
        public string BookingDetail { get; set; }
        public decimal? Amount { get; set; }
        /// <summary>
        /// VoidedBy, VoidedOn and VoidedByUserId are independent nullables, and nothing requires
        /// them to be set together.
        /// </summary>
        public string VoidedBy { get; set; }
        public System.DateTime? VoidedOn { get; set; }
        public int? VoidedByUserId { get; set; }
        public string Supplier { get; set; }
        public System.DateTime? CreatedDateTime { get; set; }
        public string SearchFrom { get; set; }
        public string TemplateName { get; set; }
        public int? MaxPax { get; set; }
        public bool? AccessibleToAllCustomer { get; set; }
        /// <summary>
        /// FlightNo1 and Baggage1 are declared here, while FlightNo2 to FlightNo6 and Baggage2 to
        /// Baggage6 come further down, so segment 1 of each set is split from the rest.
        /// </summary>
        public string FlightNo1 { get; set; }
        public string Baggage1 { get; set; }
        public string MasterPNRNo { get; set; }
        public bool? IsTemplate { get; set; }
        /// <summary>
        /// Arrivals use the same split as departures, a nullable date plus a text time, six of
        /// each.
        /// </summary>
        public System.DateTime? ArrivalDate1 { get; set; }
        public System.DateTime? ArrivalDate2 { get; set; }
        public System.DateTime? ArrivalDate3 { get; set; }
        public System.DateTime? ArrivalDate4 { get; set; }
        public System.DateTime? ArrivalDate5 { get; set; }
        public System.DateTime? ArrivalDate6 { get; set; }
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
        public string HotelChains { get; set; }
        public string HotelAddress { get; set; }
        public string HotelPhoneNo { get; set; }
        public string HotelRoomType { get; set; }
        public string HotelRateBasis { get; set; }
        /// <summary>
        /// Cost, VAT and Amount are separate nullable decimals, and Amount is not computed from
        /// Cost and VAT here.
        /// </summary>
        public decimal? Cost { get; set; }
        public decimal? VAT { get; set; }
        public string TerrifNote { get; set; }
        public string CouponCode { get; set; }
        public int? FD { get; set; }
        /// <summary>
        /// Duration1 to Duration6 are text, one per segment, so any arithmetic on them needs
        /// parsing.
        /// </summary>
        public string Duration1 { get; set; }
        public string Duration2 { get; set; }
        public string Duration3 { get; set; }
        public string Duration4 { get; set; }
        public string Duration5 { get; set; }
        public string Duration6 { get; set; }
        public string PG_Type { get; set; }
        public string PG_OrderNo { get; set; }
        public string PG_PaxEmailAddress { get; set; }
        /// <summary>
        /// PG_Requestcalled is an int? rather than a flag, and it sits next to the nullable
        /// PG_RequestCallTime.
        /// </summary>
        public int? PG_Requestcalled { get; set; }
        public System.DateTime? PG_RequestCallTime { get; set; }
        /// <summary>
        /// IsTemplateActive is non-nullable and reads false when unset, unlike the nullable
        /// IsTemplate flag above.
        /// </summary>
        public bool IsTemplateActive { get; set; }
        public string ResBookDesigCode1 { get; set; }
        public string ResBookDesigCode2 { get; set; }
        public string ResBookDesigCode3 { get; set; }
        public string ResBookDesigCode4 { get; set; }
        public string ResBookDesigCode5 { get; set; }
        public string ResBookDesigCode6 { get; set; }
        public int? NoOfStops { get; set; }
        public decimal? Strikethrough_Amount { get; set; }
        public bool? IsDisableServiceFee { get; set; }
        public bool? IsVisibleForPackage { get; set; }
    }
}
