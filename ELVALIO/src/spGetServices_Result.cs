/*
 * Holds one row of spGetServices, a flat record that puts company, booking, passenger, fare and
 * payment columns side by side with per-service columns for air, hotel, insurance and
 * meet-and-greet. Rows are created by ExecuteFunction when the context's spGetServices result is
 * enumerated, which matches result columns to these properties. Each value-type property is
 * Nullable, because EF cannot store a NULL column in a non-nullable property and would throw while
 * reading the row.
 */
using System;

namespace ELVALIO
{
    public partial class spGetServices_Result
    {
        public string PCC { get; set; }
        public string CompanyType { get; set; }
        public string CompanyName { get; set; }
        public string GDSDKNumber { get; set; }
        public string Branch { get; set; }
        /// <summary>
        /// BookingId is long while PaxId is int; copying a BookingId into an int needs a cast and
        /// overflows for any id above 2,147,483,647.
        /// </summary>
        public Nullable<long> BookingId { get; set; }
        public Nullable<int> PaxId { get; set; }
        public string ServiceType { get; set; }
        public Nullable<System.DateTime> BookDate { get; set; }
        public Nullable<System.DateTime> ServiceDate { get; set; }
        public string TripType { get; set; }
        /// <summary>
        /// PaxCount is a short, so arithmetic on it yields an int in C# and needs a cast to assign
        /// back.
        /// </summary>
        public Nullable<short> PaxCount { get; set; }
        public string PaxType { get; set; }
        public string PaxName { get; set; }
        public string DeptCode { get; set; }
        public string ArrivalCode { get; set; }
        public string ArrivalAirportCode { get; set; }
        public string DeptAirportCode { get; set; }
        public string ArrivalCountryCode { get; set; }
        public string DeptCountryCode { get; set; }
        public string ProviderName { get; set; }
        public string Currency { get; set; }
        public Nullable<decimal> TotalAmount { get; set; }
        public Nullable<decimal> NetAmount { get; set; }
        public string PaymentType { get; set; }
        public string TicketType { get; set; }
        /// <summary>
        /// Long, like BookingId, so the same int-overflow limit applies when narrowing it.
        /// </summary>
        public Nullable<long> MasterPNRNo { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public string UserGroup { get; set; }
        public string DocumentNo { get; set; }
        public string AirJourneyType { get; set; }
        public string Segment { get; set; }
        public string AirLineName { get; set; }
        public string FlightNumber { get; set; }
        public string ClassName { get; set; }
        public string ClassCode { get; set; }
        public Nullable<System.DateTime> DepartDateTime { get; set; }
        public Nullable<System.DateTime> ArrivalDateTime { get; set; }
        public string TicketNo { get; set; }
        public string HotelCity { get; set; }
        public string HotelName { get; set; }
        public string HotelCountry { get; set; }
        public string HotelChain { get; set; }
        public string RoomType { get; set; }
        public string RoomCategory { get; set; }
        /// <summary>
        /// Properties prefixed Hotel_, Ins_ and MeetGreet_ group columns by service type;
        /// Hotel_RoomNo is numeric while Hotel_BookingRefNo is text.
        /// </summary>
        public Nullable<int> Hotel_RoomNo { get; set; }
        public Nullable<System.DateTime> CheckInDate { get; set; }
        public Nullable<System.DateTime> CheckOutDate { get; set; }
        public Nullable<int> NoOfNight { get; set; }
        public Nullable<decimal> PerNightRate { get; set; }
        public string Hotel_BookingRefNo { get; set; }
        public string Ins_Product { get; set; }
        public string Ins_AreaOfCover { get; set; }
        public Nullable<int> Ins_Duration { get; set; }
        public Nullable<System.DateTime> Ins_FromDate { get; set; }
        public Nullable<System.DateTime> Ins_ToDate { get; set; }
        public Nullable<System.DateTime> PolicyExpiryDate { get; set; }
        public string Ins_policyId { get; set; }
        public string Ins_PolicyNumber { get; set; }
        public string Ins_CertificationNo { get; set; }
        public string MeetGreet_AirPortName { get; set; }
        public string MeetGreet_TerminalName { get; set; }
        public string MeetGreet_BookingRefrenceNo { get; set; }
        public string MeetGreet_ServiceName { get; set; }
        public string ServiceCityName { get; set; }
        public string ServiceTypeName { get; set; }
        /// <summary>
        /// Fare and fee parts are separate nullable decimals, and summing them with + gives null if
        /// any part is null. Use GetValueOrDefault when a total should treat NULL as 0; for
        /// example, BaseFare 100 plus a null Tax yields null, not 100.
        /// </summary>
        public Nullable<decimal> BaseFare { get; set; }
        public Nullable<decimal> Tax { get; set; }
        public Nullable<decimal> MarkupFee { get; set; }
        public Nullable<decimal> ServiceFee { get; set; }
        public Nullable<decimal> AgentFee { get; set; }
        public Nullable<decimal> AutoDiscount { get; set; }
        public Nullable<decimal> ManualDiscount { get; set; }
        public Nullable<decimal> Cost { get; set; }
        public Nullable<decimal> NetSF { get; set; }
        public Nullable<decimal> SaleAmount { get; set; }
        /// <summary>
        /// Payment amounts are held in one column per payment method; nothing here checks that they
        /// add up to SaleAmount or InvoiceAmount.
        /// </summary>
        public Nullable<decimal> Cash { get; set; }
        public Nullable<decimal> Cheque { get; set; }
        public Nullable<decimal> OfflineCC { get; set; }
        public Nullable<decimal> UCCFCustomer { get; set; }
        public Nullable<decimal> UCCFAgency { get; set; }
        public Nullable<decimal> B2CCC { get; set; }
        public Nullable<decimal> InvoiceAmount { get; set; }
        public Nullable<decimal> CRVoucherAmount { get; set; }
        public string CRApproval { get; set; }
        public string HelpDeskUser { get; set; }
        /// <summary>
        /// Nullable bool: true, false, or null when the column is NULL.
        /// </summary>
        public Nullable<bool> IsAgencyPayment { get; set; }
        public string Ins_Destination { get; set; }
    }
}
