/*
 * Holds one supplier rule for a route: origin and destination city, airport and country codes,
 * airline, flight number, date, service type and the list it applies to, together with an allow
 * flag and an optional active flag.
 */
using System;

#nullable disable

namespace MELTAFEN.Models
{
    public partial class SupplierWiseLocationDetail
    {
        public string Airline { get; set; }
        public string AppliedTo_List { get; set; }
        public string AppliedTo_Type { get; set; }
        public string Destination { get; set; }
        public string DestinationAirport { get; set; }
        public string DestinationCountryCode { get; set; }
        public string Destination_City { get; set; }
        public bool? IsActive { get; set; }
        /// <summary>
        /// Non-nullable, unlike IsActive, so a rule that never had it set reads false here.
        /// </summary>
        public bool IsAllow { get; set; }
        public string Origin { get; set; }
        public string OriginAirport { get; set; }
        public string OriginCountryCode { get; set; }
        public string Origin_City { get; set; }
        public string ServiceType { get; set; }
        public int SrNo { get; set; }
        public string Supplier { get; set; }
        public string FlightNo { get; set; }
        public DateTime? Date { get; set; }
    }
}
