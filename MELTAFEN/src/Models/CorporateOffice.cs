/*
 * Holds the map position of a corporate office under an integer key.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class CorporateOffice
    {
        /// <summary>
        /// Latitude and Longitude are strings here, so they must be parsed before any numeric use.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public int CorporateOfficeId { get; set; }
    }
}
