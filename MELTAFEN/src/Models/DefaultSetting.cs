/*
 * Holds default search values for a corporate, sub agency, user or policy group: airline,
 * airports, hotel and insurance destinations, journey and trip type, nationality and residence,
 * and the MnG origin, destination and service.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class DefaultSetting
    {
        public string Airline { get; set; }
        public string Airport_FromCity { get; set; }
        public string Airport_ToCity { get; set; }
        public string AppliedTo_Type { get; set; }
        public int? CorporateId { get; set; }
        public string CountryResidence { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int DefaultSettingId { get; set; }
        /// <summary>
        /// FareClass is a nullable decimal, not text, unlike the other search fields.
        /// </summary>
        public decimal? FareClass { get; set; }
        public string Hotel_DestinationCity { get; set; }
        public string Ins_DestinationCity { get; set; }
        public bool? IsActive { get; set; }
        /// <summary>
        /// Is_DirectFlight and IsActive are nullable, so null must be handled apart from false.
        /// </summary>
        public bool? Is_DirectFlight { get; set; }
        public string JourneyType { get; set; }
        public string MnG_Destination { get; set; }
        public string MnG_Origin { get; set; }
        public string MnG_Service { get; set; }
        public string Nationality { get; set; }
        /// <summary>
        /// PerformedDate is kept apart from CreatedDate, and both are nullable timestamps.
        /// </summary>
        public DateTime? PerformedDate { get; set; }
        public int? PolicyGroupID { get; set; }
        public int? SubAgencyId { get; set; }
        public int? TripTypeId { get; set; }
        public int? UserId { get; set; }
        public string UserName { get; set; }
    }
}
