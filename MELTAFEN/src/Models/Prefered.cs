/*
 * Holds one preference rule with airline, airport, place, hotel and supplier criteria, to whom it
 * applies, and a type, name and active flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Prefered
    {
        public string Airline { get; set; }
        public string Airport { get; set; }
        public string AppliedTo_List { get; set; }
        public string ApplyTo { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string HotelChain { get; set; }
        public string HotelName { get; set; }
        public bool? IsActive { get; set; }
        public int PreferedId { get; set; }
        public string PreferedRuleName { get; set; }
        public string PreferedType { get; set; }
        /// <summary>
        /// PreferenceNumber is int? but Priority is a string, so only PreferenceNumber sorts
        /// numerically.
        /// </summary>
        public int? PreferenceNumber { get; set; }
        public string Priority { get; set; }
        public string Supplier { get; set; }
    }
}
