/*
 * Defines the data shapes of a trip request. A header holds requester, status and approval fields.
 * Lists of flight, hotel, insurance and meet-and-greet booking details each wrap a BookMaster with
 * its own passengers, numeric status and approval history. Per-service summary classes pair a
 * search request or result with a list of comparison rows, and those row classes give their string
 * members defaults in constructors. TRRequestCart and TRRequestItem give a flat list of booked
 * items under one order number.
 */
using MELTAFEN.Models;
using TalviNex.Hotel;
using TalviNex.Insurance;
using TalviNex.MeetGreet;
using TalviNex.SabreWebservices;
using TalviNex.Visa;
using System;
using System.Collections.Generic;

namespace TalviNex.TripPlanner
{
    /// <summary>
    /// Every list member here is a nullable auto-property that starts as null, so readers must
    /// check it before iterating.
    /// </summary>
    public class TripPlanner
    {
        public long TRRequestNo { get; set; }
        public string? TRPrefix { get; set; }
        public long SuperPNRNo { get; set; }
        public string? TripType { get; set; }
        public string? Department { get; set; }
        public string? Requester { get; set; }
        public string? Agenda { get; set; }
        public string? AgendaDownload { get; set; }
        public bool IsOutSide { get; set; }
        public bool IsUsed { get; set; }
        public bool IsFirstSetp { get; set; }
        /// <summary>
        /// TrStatus holds a number and Status holds text; they are separate properties and neither
        /// is derived from the other here.
        /// </summary>
        public int TrStatus { get; set; }
        public string? Status { get; set; }
        public int UserId { get; set; }
        public string? NextApprovalId { get; set; }
        public List<TripPlanner_FlightDetail>? FlightBooking { get; set; }
        public List<TripPlanner_HotelDetail>? HotelBooking { get; set; }
        public List<TripPlanner_InsuranceDetail>? InsuranceBooking { get; set; }
        public List<TripPlanner_MeetGreetDetail>? MeetGreetBooking { get; set; }
        public List<TripPlanner_paxDetail>? paxDetail { get; set; }
        public List<OrderApprove>? lstOrderApprove { get; set; }
    }

    /// <summary>
    /// The flight, hotel, insurance and meet-and-greet detail classes have the same four members
    /// but are distinct types, so code written for one does not accept the others.
    /// </summary>
    public class TripPlanner_FlightDetail
    {
        public BookMaster? bookMaster { get; set; }
        public List<TripPlanner_paxDetail>? paxDetail { get; set; }
        public List<vw_OrderApproveHistory>? TRHistory { get; set; }
        public int TRStatus { get; set; }
    }

    public class TripPlanner_HotelDetail
    {
        public BookMaster? bookMaster { get; set; }
        public List<TripPlanner_paxDetail>? paxDetail { get; set; }
        public List<vw_OrderApproveHistory>? TRHistory { get; set; }
        public int TRStatus { get; set; }
    }

    public class TripPlanner_InsuranceDetail
    {
        public BookMaster? bookMaster { get; set; }
        public List<TripPlanner_paxDetail>? paxDetail { get; set; }
        public List<vw_OrderApproveHistory>? TRHistory { get; set; }
        public int TRStatus { get; set; }
    }

    public class TripPlanner_MeetGreetDetail
    {
        public BookMaster? bookMaster { get; set; }
        public List<TripPlanner_paxDetail>? paxDetail { get; set; }
        public List<vw_OrderApproveHistory>? TRHistory { get; set; }
        public int TRStatus { get; set; }
    }

    /// <summary>
    /// The names are nullable strings with no validation or case handling, unlike the upper-casing
    /// name setters on the user models.
    /// </summary>
    public class TripPlanner_paxDetail
    {
        public int BookingId { get; set; }
        public string? Type { get; set; }
        public string? FirstName { get; set; }
        public string? LastName { get; set; }
    }

    public class TripPlanner_FlightSummary
    {
        /// <summary>
        /// AirResut is kept as spelled, because name-based serialization and callers bind to that
        /// exact name.
        /// </summary>
        public AirResult? AirResut { get; set; }
        public List<FlightComparisonDetails>? lstFlightComparisonDetails { get; set; }
    }

    [Serializable]
    public class FlightComparisonDetails
    {
        /// <summary>
        /// The chained assignment sets Airline, Class, Stops, Duration and OutPolicyReason to
        /// empty, then Stops is overwritten. A new row therefore shows "No Stop", while DeptTime
        /// and ArrTime are not set and stay null.
        /// </summary>
        public FlightComparisonDetails()
        {
            Airline = Class = Stops = Duration = OutPolicyReason = string.Empty;
            // InPolicy and OutPolicy are two independent flags, so a row can have both false, both
            // true or one of each; nothing here ties them together.
            InPolicy = OutPolicy = false;
            Stops = "No Stop";
        }

        public int Type { get; set; }
        public string Airline { get; set; }
        public string Class { get; set; }
        public string Stops { get; set; }
        public string Duration { get; set; }
        public bool InPolicy { get; set; }
        public bool OutPolicy { get; set; }
        public string OutPolicyReason { get; set; }
        public string DeptTime { get; set; }
        public string ArrTime { get; set; }
        public decimal Amount { get; set; }
    }

    public class TripPlanner_HotelSummary
    {
        public Hotel_Search_RQ? HotelResut { get; set; }
        public List<HotelComparisonDetails>? lstHotelComparisonDetails { get; set; }
    }

    [Serializable]
    public class HotelComparisonDetails
    {
        /// <summary>
        /// Rating is left out of the chained assignment and defaults to "No Star". HotelName,
        /// Location and OutPolicyReason start empty, and Type and Amount start at zero.
        /// </summary>
        public HotelComparisonDetails()
        {
            HotelName = Location = OutPolicyReason = string.Empty;
            InPolicy = OutPolicy = false;
            Rating = "No Star";
        }
        public int Type { get; set; }
        public string HotelName { get; set; }
        public string Rating { get; set; }
        public string Location { get; set; }
        public bool InPolicy { get; set; }
        public bool OutPolicy { get; set; }
        public string OutPolicyReason { get; set; }
        public decimal Amount { get; set; }
    }

    public class TripPlanner_InsuranceSummary
    {
        public Ins_Search_RQ? InsuranceResult { get; set; }
        public List<InsuranceComparisonDetails>? lstInsuranceComparisonDetails { get; set; }
    }

    [Serializable]
    public class InsuranceComparisonDetails
    {
        /// <summary>
        /// Only ProductName, Duration and OutPolicyReason get defaults here. Unlike on the flight
        /// row, no placeholder text is set, so Duration stays empty.
        /// </summary>
        public InsuranceComparisonDetails()
        {
            ProductName = Duration = OutPolicyReason = string.Empty;
            InPolicy = OutPolicy = false;
        }
        public int Type { get; set; }
        public string ProductName { get; set; }
        public string Duration { get; set; }
        public bool InPolicy { get; set; }
        public bool OutPolicy { get; set; }
        public string OutPolicyReason { get; set; }
        public decimal Amount { get; set; }
    }

    public class TripPlanner_MeetGreetSummary
    {
        public MeetGreet_Search_RQ? MeetGreetResut { get; set; }
        public List<MeetGreetComparisonDetails>? lstMeetGreetComparisonDetails { get; set; }
    }

    [Serializable]
    public class MeetGreetComparisonDetails
    {
        /// <summary>
        /// ProductName, ProductCategory and OutPolicyReason start empty, and both policy flags
        /// start false, as they would without the assignment.
        /// </summary>
        public MeetGreetComparisonDetails()
        {
            ProductName = ProductCategory = OutPolicyReason = string.Empty;
            InPolicy = OutPolicy = false;
        }
        public int Type { get; set; }
        public string ProductName { get; set; }
        public string ProductCategory { get; set; }
        public bool InPolicy { get; set; }
        public bool OutPolicy { get; set; }
        public string OutPolicyReason { get; set; }
        public decimal Amount { get; set; }
    }

    public class TripPlanner_VisaSummary
    {
        public Visa_Search_RQ? VisaResult { get; set; }
        public List<VisaComparisonDetails>? lstVisaComparisonDetails { get; set; }
    }

    [Serializable]
    public class VisaComparisonDetails
    {
        /// <summary>
        /// Only VisaType gets a default. The visa row has no Type or policy flags, so code that
        /// handles the other comparison rows alike cannot read those members here.
        /// </summary>
        public VisaComparisonDetails()
        {
            VisaType = string.Empty;
        }
        public string VisaType { get; set; }
        public decimal Amount { get; set; }
    }

    public class TRRequestCart
    {
        /// <summary>
        /// OrderNo is a long, like TRRequestNo and SuperPNRNo on TripPlanner, while booking ids in
        /// this file are ints.
        /// </summary>
        public long OrderNo { get; set; }
        public bool IsAgendaUpload { get; set; }
        public List<TRRequestItem>? TrRequestItem { get; set; }
    }

    public class TRRequestItem
    {
        public int BookingId { get; set; }
        public string? BookingType { get; set; }
        /// <summary>
        /// Date is a string, so its format depends on whoever fills it, and sorting on it orders
        /// text rather than dates.
        /// </summary>
        public string? Date { get; set; }
        public string? Segment { get; set; }
        public string? Name { get; set; }
        public string? PNRNo { get; set; }
        public string? Supplier { get; set; }
        public string? TicketNo { get; set; }
        /// <summary>
        /// Each item carries its own TRStatus, and the cart has no status of its own, so items of
        /// one order can be in different states.
        /// </summary>
        public int TRStatus { get; set; }
    }
}
