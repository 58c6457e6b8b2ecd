/*
 * Describes one destination entry: serial and display numbers kept as text, service and flight
 * type, title, origin, destination, language, DestinationFor text, and nullable exclude, system,
 * active and featured flags.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_TopDestinations
    {
        public string SrNo { get; set; }
        public string ServiceType { get; set; }
        public string FlightType { get; set; }
        public string Title { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public int? LanguageId { get; set; }
        public string DisplayNo { get; set; }
        public bool? IsExclude { get; set; }
        public bool? IsSystem { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsFeatured { get; set; }
        public string DestinationFor { get; set; }
    }
}
