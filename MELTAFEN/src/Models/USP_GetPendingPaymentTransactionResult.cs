/*
 * Holds one flat record that combines air, hotel, insurance, meet-and-greet, visa, transfer and
 * package search fields with booking, payment and template fields. The class has only public
 * auto-implemented properties and no logic, so any caller can read or overwrite any field, and
 * nothing here checks that the values are consistent with each other. Repeated data uses numbered
 * properties, not collections, so code that walks segments, rooms or children has to name each
 * slot. Every value-type property except SearchId and IsEmailSend is nullable, so null stands for
 * "no value" instead of a default such as 0 or false.
 */
using System;

namespace MELTAFEN.Models
{
    public class USP_GetPendingPaymentTransactionResult
    {
        /// <summary>
        /// Non-nullable, so an instance that is never assigned reads 0 here rather than null;
        /// callers cannot tell "unset" from a real 0.
        /// </summary>
        public int SearchId { get; set; }
        /// <summary>
        /// Origin and destination pairs are numbered 1 to 6; a segment's two ends are read by
        /// matching suffixes, e.g. AirFromCity3 with AirToCity3.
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
        /// Destination slots go on from 7 to 10 with no matching origin property, so any loop over
        /// from/to pairs that runs past 6 has no origin to read.
        /// </summary>
        public string AirToCity7 { get; set; }
        public string AirToCity8 { get; set; }
        public string AirToCity9 { get; set; }
        public string AirToCity10 { get; set; }
        /// <summary>
        /// Departure dates use the same suffixes 1 to 6 as the city pairs, so DepartureDate2 goes
        /// with AirFromCity2/AirToCity2.
        /// </summary>
        public System.Nullable<System.DateTime> DepartureDate1 { get; set; }
        public System.Nullable<System.DateTime> DepartureDate2 { get; set; }
        public System.Nullable<System.DateTime> DepartureDate3 { get; set; }
        public System.Nullable<System.DateTime> DepartureDate4 { get; set; }
        public System.Nullable<System.DateTime> DepartureDate5 { get; set; }
        public System.Nullable<System.DateTime> DepartureDate6 { get; set; }
        /// <summary>
        /// Times are kept as strings apart from the DateTime dates above, so the type enforces no
        /// time format and the date and time must be combined by the caller.
        /// </summary>
        public string DepartureTime1 { get; set; }
        public string DepartureTime2 { get; set; }
        public string DepartureTime3 { get; set; }
        public string DepartureTime4 { get; set; }
        public string DepartureTime5 { get; set; }
        public string DepartureTime6 { get; set; }
        /// <summary>
        /// A single return date and time, apart from the numbered departure slots.
        /// </summary>
        public System.Nullable<System.DateTime> ReturnDate { get; set; }
        public string ReturnTime { get; set; }
        /// <summary>
        /// Passenger counts are nullable, so a total such as Adult + Child + Infant becomes null if
        /// any one of them is null, e.g. 2 + null + 0 gives null.
        /// </summary>
        public Nullable<int> Adult { get; set; }
        public Nullable<int> Child { get; set; }
        public Nullable<int> Infant { get; set; }
        public string Class { get; set; }
        /// <summary>
        /// Each trip-type flag is a separate nullable bool; nothing in the class forces exactly one
        /// of OneWay, RoundTrip and MultiCity to be true.
        /// </summary>
        public Nullable<bool> Directflightsonly { get; set; }
        public string Preferredairline { get; set; }
        public Nullable<bool> OneWay { get; set; }
        public Nullable<bool> RoundTrip { get; set; }
        public Nullable<bool> MultiCity { get; set; }
        public string HotelDestinationCity { get; set; }
        /// <summary>
        /// Check-in, check-out and Nights are stored separately, so Nights is not derived from the
        /// two dates and can disagree with them.
        /// </summary>
        public System.Nullable<System.DateTime> Check_in_Date { get; set; }
        public System.Nullable<System.DateTime> Check_out_Date { get; set; }
        public Nullable<int> Nights { get; set; }
        public Nullable<bool> AvailableHotelOnly { get; set; }
        public string HotelNationality { get; set; }
        public string Residence_Country { get; set; }
        /// <summary>
        /// Adult and child counts per room are numbered 1 to 5, one property per room.
        /// </summary>
        public Nullable<int> Room1_Adult { get; set; }
        public Nullable<int> Room2_Adult { get; set; }
        public Nullable<int> Room3_Adult { get; set; }
        public Nullable<int> Room4_Adult { get; set; }
        public Nullable<int> Room5_Adult { get; set; }
        public Nullable<int> Room1_Child { get; set; }
        public Nullable<int> Room2_Child { get; set; }
        public Nullable<int> Room3_Child { get; set; }
        public Nullable<int> Room4_Child { get; set; }
        public Nullable<int> Room5_Child { get; set; }
        /// <summary>
        /// Child ages are stored as four slots per room for five rooms, 20 properties in all;
        /// Room2_Child3_Age is the third child in room 2, and slots past that room's child count
        /// are expected to stay null.
        /// </summary>
        public Nullable<int> Room1_Child1_Age { get; set; }
        public Nullable<int> Room1_Child2_Age { get; set; }
        public Nullable<int> Room1_Child3_Age { get; set; }
        public Nullable<int> Room1_Child4_Age { get; set; }
        public Nullable<int> Room2_Child1_Age { get; set; }
        public Nullable<int> Room2_Child2_Age { get; set; }
        public Nullable<int> Room2_Child3_Age { get; set; }
        public Nullable<int> Room2_Child4_Age { get; set; }
        public Nullable<int> Room3_Child1_Age { get; set; }
        public Nullable<int> Room3_Child2_Age { get; set; }
        public Nullable<int> Room3_Child3_Age { get; set; }
        public Nullable<int> Room3_Child4_Age { get; set; }
        public Nullable<int> Room4_Child1_Age { get; set; }
        public Nullable<int> Room4_Child2_Age { get; set; }
        public Nullable<int> Room4_Child3_Age { get; set; }
        public Nullable<int> Room4_Child4_Age { get; set; }
        public Nullable<int> Room5_Child1_Age { get; set; }
        public Nullable<int> Room5_Child2_Age { get; set; }
        public Nullable<int> Room5_Child3_Age { get; set; }
        public Nullable<int> Room5_Child4_Age { get; set; }
        public string HotelStarRating { get; set; }
        public Nullable<decimal> HotelBudget { get; set; }
        public string HotelName { get; set; }
        public Nullable<bool> PreferedHotelOnly { get; set; }
        public string Ins_CountryOfResidence { get; set; }
        public string Ins_Destination { get; set; }
        public System.Nullable<System.DateTime> Ins_DepartureDate { get; set; }
        public System.Nullable<System.DateTime> Ins_ReturnDate { get; set; }
        public Nullable<bool> Ins_AnnualTrip { get; set; }
        public Nullable<int> Ins_NumberofAdult { get; set; }
        public Nullable<int> Ins_NumberofChild { get; set; }
        public Nullable<int> Ins_NumberOfSenior { get; set; }
        public string AirAdultPaxType { get; set; }
        public string AirChildPaxType { get; set; }
        /// <summary>
        /// Per-segment class strings use suffixes 1 to 6, the same as the departure dates.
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
        /// <summary>
        /// The travel date is a nullable DateTime, but the flight time next to it is a nullable
        /// long, not a string like DepartureTime1.
        /// </summary>
        public System.Nullable<System.DateTime> MG_TravelDate { get; set; }
        public Nullable<long> MG_FlightTime { get; set; }
        public string MG_FlightNumber { get; set; }
        public Nullable<int> TripTypeId { get; set; }
        public string MG_TransferAirport { get; set; }
        public string MG_TransferDestination { get; set; }
        public string MG_TransferTerminal { get; set; }
        public System.Nullable<System.DateTime> MG_TransferTravelDate { get; set; }
        public Nullable<long> MG_TransferFlightTime { get; set; }
        public string MG_TransferFlightNumber { get; set; }
        /// <summary>
        /// Per-segment airline strings use suffixes 1 to 6, matching AirSegment1Class to
        /// AirSegment6Class.
        /// </summary>
        public string AirSegment1AirLine { get; set; }
        public string AirSegment2AirLine { get; set; }
        public string AirSegment3AirLine { get; set; }
        public string AirSegment4AirLine { get; set; }
        public string AirSegment5AirLine { get; set; }
        public string AirSegment6AirLine { get; set; }
        public System.Nullable<System.DateTime> SearchDate { get; set; }
        public Nullable<int> CorporateId { get; set; }
        public Nullable<int> SubAgencyId { get; set; }
        public Nullable<int> UserId { get; set; }
        public string BookingType { get; set; }
        public Nullable<bool> DisplayinDSR { get; set; }
        public string PNRNo { get; set; }
        public string TransectionStatus { get; set; }
        public string PaymentType { get; set; }
        public System.Nullable<System.DateTime> TravelDate { get; set; }
        public string PaxDetail { get; set; }
        public string BookingDetail { get; set; }
        /// <summary>
        /// Nullable decimal, so arithmetic on it with other amounts gives null whenever it is
        /// unset.
        /// </summary>
        public Nullable<decimal> Amount { get; set; }
        public string VoidedBy { get; set; }
        public System.Nullable<System.DateTime> VoidedOn { get; set; }
        public Nullable<int> VoidedByUserId { get; set; }
        public string Supplier { get; set; }
        public System.Nullable<System.DateTime> CreatedDateTime { get; set; }
        public string SearchFrom { get; set; }
        public string TemplateName { get; set; }
        public Nullable<int> MaxPax { get; set; }
        public Nullable<bool> AccessibleToAllCustomer { get; set; }
        /// <summary>
        /// FlightNo1 and Baggage1 are declared here, while slots 2 to 6 of both are declared
        /// further down; all six share the same numbering.
        /// </summary>
        public string FlightNo1 { get; set; }
        public string Baggage1 { get; set; }
        public string MasterPNRNo { get; set; }
        public Nullable<bool> IsTemplate { get; set; }
        /// <summary>
        /// Arrival dates and times use suffixes 1 to 6, the same as the departure properties.
        /// </summary>
        public System.Nullable<System.DateTime> ArrivalDate1 { get; set; }
        public System.Nullable<System.DateTime> ArrivalDate2 { get; set; }
        public System.Nullable<System.DateTime> ArrivalDate3 { get; set; }
        public System.Nullable<System.DateTime> ArrivalDate4 { get; set; }
        public System.Nullable<System.DateTime> ArrivalDate5 { get; set; }
        public System.Nullable<System.DateTime> ArrivalDate6 { get; set; }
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
        /// Cost and VAT are separate nullable decimals; no total is computed in this class.
        /// </summary>
        public Nullable<decimal> Cost { get; set; }
        public Nullable<decimal> VAT { get; set; }
        public string TerrifNote { get; set; }
        public string CouponCode { get; set; }
        public Nullable<int> FD { get; set; }
        public string ResBookDesigCode { get; set; }
        /// <summary>
        /// Segment durations are strings with suffixes 1 to 6, so no unit or format is enforced by
        /// the type.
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
        public Nullable<int> PG_Requestcalled { get; set; }
        public Nullable<System.DateTime> PG_RequestCallTime { get; set; }
        public Nullable<bool> IsTemplateActive { get; set; }
        public string PG_PaxContactNo { get; set; }
        /// <summary>
        /// Non-nullable bool, so an unassigned instance reads false rather than null.
        /// </summary>
        public bool IsEmailSend { get; set; }
        public string WSCallSupplier { get; set; }
        public string Visa_CountryOfResidence { get; set; }
        public string Visa_Destination { get; set; }
        public System.Nullable<System.DateTime> Visa_DepartureDate { get; set; }
        public string VisaType { get; set; }
        public Nullable<int> Visa_NumberofPax { get; set; }
        public Nullable<int> BrandID { get; set; }
        public string Device { get; set; }
        public string Browser { get; set; }
        public string IPAddress { get; set; }
        public string Location { get; set; }
        public string SessionId { get; set; }
        public Nullable<int> Visa_NumerofChild { get; set; }
        public Nullable<bool> Nomad { get; set; }
        public string PickUpLocation { get; set; }
        public string DropLocation { get; set; }
        public System.Nullable<System.DateTime> PackageFromDate { get; set; }
        public System.Nullable<System.DateTime> PackageToDate { get; set; }
        public string PickupTime { get; set; }
        public string DropTime { get; set; }
        public Nullable<int> PaxQuantity { get; set; }
        public string Transfer_FlightNo { get; set; }
        public string Package_TourType { get; set; }
        public string PackageName { get; set; }
        public Nullable<int> Tour_PackageID { get; set; }
        /// <summary>
        /// Minimum and maximum night values use suffixes 1 to 10, one more range than the six
        /// segment-numbered groups above.
        /// </summary>
        public Nullable<int> AirMinNight1 { get; set; }
        public Nullable<int> AirMinNight2 { get; set; }
        public Nullable<int> AirMinNight3 { get; set; }
        public Nullable<int> AirMinNight4 { get; set; }
        public Nullable<int> AirMinNight5 { get; set; }
        public Nullable<int> AirMinNight6 { get; set; }
        public Nullable<int> AirMinNight7 { get; set; }
        public Nullable<int> AirMinNight8 { get; set; }
        public Nullable<int> AirMinNight9 { get; set; }
        public Nullable<int> AirMinNight10 { get; set; }
        public Nullable<int> AirMaxNight1 { get; set; }
        public Nullable<int> AirMaxNight2 { get; set; }
        public Nullable<int> AirMaxNight3 { get; set; }
        public Nullable<int> AirMaxNight4 { get; set; }
        public Nullable<int> AirMaxNight5 { get; set; }
        public Nullable<int> AirMaxNight6 { get; set; }
        public Nullable<int> AirMaxNight7 { get; set; }
        public Nullable<int> AirMaxNight8 { get; set; }
        public Nullable<int> AirMaxNight9 { get; set; }
        public Nullable<int> AirMaxNight10 { get; set; }
        public Nullable<bool> IsTicketIssue { get; set; }
        /// <summary>
        /// Held as a nullable int, so leading zeros in a value parsed into it are lost, e.g. 0421
        /// becomes 421.
        /// </summary>
        public Nullable<int> OTPForIssueTicket { get; set; }
    }
}
