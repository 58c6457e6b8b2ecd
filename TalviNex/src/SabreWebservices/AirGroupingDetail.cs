/*
 * Stores one grouped, priced itinerary: the total fare, per-passenger fares with tax breakdowns,
 * flat flight segments and ancillary services. The nested classes follow the classes in the Air
 * namespace but flatten them: amounts are strings instead of FareAmount objects, and each segment
 * keeps its airport and airline data in plain string fields instead of nested objects. Only
 * NetFare and the tax fields are decimals, so they read zero when unset.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    /// <summary>One priced itinerary of a cached search; fare amounts are text as the supplier gave them.</summary>
    public class AirGroupingDetail
    {
        public GroupingFare ItinTotalFare { get; set; }
        public string MarkupPrices { get; set; }
        public string CabinType { get; set; }
        public string CompanyName { get; set; }
        public List<GroupingPassengerFare> PassengerFare { get; set; }
        public List<GroupingSegment> FlightSegment { get; set; }
        public List<AncillaryServices> AncillaryServices { get; set; }

        /// <summary>
        /// Follows the shape of ItinTotalFareDetail, but every amount except NetFare is a string,
        /// so totals need parsing before any arithmetic.
        /// </summary>
        public class GroupingFare
        {
            public string BaseFare { get; set; }
            public string Taxes { get; set; }
            public string TotalFare { get; set; }
            public string EquivFare { get; set; }
            public string Fees { get; set; }
            public string TotalFareInfo { get; set; }
            public string FeeDetails { get; set; }
            public string TransactionFee { get; set; }
            public string ValueAddedTax { get; set; }
            public string PassengerFare { get; set; }
            public string taxDetails { get; set; }
            public decimal NetFare { get; set; }
        }

        /// <summary>
        /// Holds one passenger type's fare; Tax is a list of PassengerTax rows and stays null until
        /// assigned.
        /// </summary>
        public class GroupingPassengerFare
        {
            public string BookingTravelerRef { get; set; }
            public PassengerTypeQuantity PassengerTypeQuantity { get; set; }
            public string PassengerType { get; set; }
            public decimal NetFare { get; set; }
            public PassengerFareAmounts Fare { get; set; }
            public string ExtraMarkup { get; set; }
            public List<PassengerTax> Tax { get; set; }
        }

        /// <summary>
        /// Wraps only the passenger type code, while the PassengerType string on the fare is kept
        /// as a separate value beside it.
        /// </summary>
        public class PassengerTypeQuantity
        {
            public string Code { get; set; }
        }

        public class PassengerFareAmounts
        {
            public string TotalFare { get; set; }
            public string BaseFare { get; set; }
            public string Total { get; set; }
            public string TotalTax { get; set; }
        }

        /// <summary>
        /// Each named tax is its own decimal field, so a tax that is absent reads as zero, and a
        /// tax that is not listed here has no place in the row.
        /// </summary>
        public class PassengerTax
        {
            public decimal WHTTax { get; set; }
            public decimal GSTTax { get; set; }
            public decimal QP1 { get; set; }
            public decimal QP2 { get; set; }
            public decimal ZP { get; set; }
            public decimal AU { get; set; }
            public decimal I5 { get; set; }
            public decimal YQ { get; set; }
        }

        /// <summary>
        /// Flattens Flight's nested DepartureAirport, ArrivalAirport, OperatingAirline and
        /// MarketingAirline objects into plain string fields such as DepartureAirport_LocationCd
        /// and Marketing_Airline_Code.
        /// </summary>
        public class GroupingSegment
        {
            public string DepartureDateTime { get; set; }
            public string ArrivalDateTime { get; set; }
            public string RPH { get; set; }
            public string InfoSource { get; set; }
            public string TPAExtensions { get; set; }
            public string OperatingAirlineCode { get; set; }
            public string OperatingAirlineFlightNumber { get; set; }
            public string DepartureAirport_LocationCd { get; set; }
            public string DepartureAirport_Terminal { get; set; }
            public string ArrivalAirport_LocationCd { get; set; }
            public string ArrivalAirport_Terminal { get; set; }
            public string Marketing_Airline_Code { get; set; }
            public string Marketing_Airline_FlightNumber { get; set; }
        }
    }
}
