/*
 * Describes one flight segment, used as the items of OriginDestinationOption.FlightSegment and
 * Ticket_Detail.Flight_List. It carries nested airport and airline objects and also flat strings
 * such as Marketing_Airline, Origin_Location and deptdate. Nothing in the class keeps the two
 * forms in step, and all dates and times are strings.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class Flight
    {
        public string DepartureDateTime { get; set; }
        public string ArrivalDateTime { get; set; }
        public string RPH { get; set; }
        public string InfoSource { get; set; }
        public string TPAExtensions { get; set; }
        public OperatingAirline OperatingAirline { get; set; }
        public DepartureAirport DepartureAirport { get; set; }
        public ArrivalAirport ArrivalAirport { get; set; }
        public MarketingAirline MarketingAirline { get; set; }
        public string Marketing_Airline { get; set; }
        public string FlightNumber { get; set; }
        public string BookingClass { get; set; }
        public string deptdate { get; set; }
        public string depttime { get; set; }
        public string Origin_Location { get; set; }
        public string Destination_Location { get; set; }
        public string StatusCode { get; set; }
        public string baggage { get; set; }
        public string CodedStatus { get; set; }
    }
}
