/*
 * Holds one line of a quotation, keyed by QuotationDetailId and tied to a QuotationId. It has an
 * ItemType and column groups for flights, hotels, Ins_ items, MG_ items and Other_ services.
 * Nothing in the class ties a group to ItemType, so any mix of groups may be set at once. Each
 * group has its own price beside the general Price and AgentFee, and the class sums nothing.
 * HelpDeskId is the int? form of HelpDeskDetail.HelpDeskId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class QuotationDetails
    {
        /// <summary>
        /// Adult, child and infant counts are short?, but SeniorCount is a string, so a total such
        /// as 2 + 1 + 0 + seniors needs SeniorCount parsed first.
        /// </summary>
        public short? AdultCount { get; set; }
        public decimal? AgentFee { get; set; }
        public string AgentFeeOperation { get; set; }
        public string AirlineCode { get; set; }
        public short? ChildCount { get; set; }
        public string Class { get; set; }
        public string FlightTripType { get; set; }
        public string Flight_ExtraBagDetail { get; set; }
        /// <summary>
        /// This is a second extra-bag string, and the class does not relate it to
        /// Flight_ExtraBagDetail.
        /// </summary>
        public string Flight_ExtraBagDetail1 { get; set; }
        public DateTime? Flight_OrgDepartureDate { get; set; }
        public DateTime? Flight_OrgReturnDate { get; set; }
        public string Flight_Summary { get; set; }
        public int? HelpDeskId { get; set; }
        public string HotelName { get; set; }
        public DateTime? Hotel_CheckInDate { get; set; }
        public DateTime? Hotel_CheckOutDate { get; set; }
        public string Hotel_City { get; set; }
        public string Hotel_Code { get; set; }
        public string Hotel_Location { get; set; }
        /// <summary>
        /// Nights and rooms are strings, so arithmetic such as nights times rooms needs parsing
        /// first.
        /// </summary>
        public string Hotel_NoOfNights { get; set; }
        public string Hotel_NoOfRooms { get; set; }
        public decimal? Hotel_Price { get; set; }
        public string Hotel_Summary { get; set; }
        public short? InfantCount { get; set; }
        public string Ins_AdventureSport { get; set; }
        public string Ins_AreaOfCover { get; set; }
        public string Ins_Destination { get; set; }
        public string Ins_Duration { get; set; }
        public string Ins_EmergencyMedical { get; set; }
        public DateTime? Ins_EndDate { get; set; }
        public string Ins_PolicyName { get; set; }
        public decimal? Ins_Price { get; set; }
        public string Ins_Rules { get; set; }
        public DateTime? Ins_StartDate { get; set; }
        public string Ins_Terrorism { get; set; }
        public string Ins_TravelInconvenience { get; set; }
        /// <summary>
        /// IsBook and IsSelected are bool?, and under == true and == false tests a null value
        /// matches neither.
        /// </summary>
        public bool? IsBook { get; set; }
        public bool? IsSelected { get; set; }
        public string ItemType { get; set; }
        public string MG_Airport { get; set; }
        public string MG_Description { get; set; }
        public string MG_ListProductCode { get; set; }
        public string MG_OriginDestination { get; set; }
        public decimal? MG_Price { get; set; }
        public string MG_ServiceName { get; set; }
        public string MG_ServiceType { get; set; }
        public DateTime? MG_TravelDate { get; set; }
        public short? NoOfPax { get; set; }
        public string Other_Duration { get; set; }
        public string Other_From { get; set; }
        public decimal? Other_Price { get; set; }
        public string Other_ServiceDescription { get; set; }
        public string Other_ServiceName { get; set; }
        public string Other_Service_Rules { get; set; }
        public string Other_To { get; set; }
        public decimal? Price { get; set; }
        public int QuotationDetailId { get; set; }
        public int QuotationId { get; set; }
        public string Rules { get; set; }
        public int? SearchId { get; set; }
        public string SeniorCount { get; set; }
        public string Supplier { get; set; }
    }
}
