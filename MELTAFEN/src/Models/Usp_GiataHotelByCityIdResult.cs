/*
 * Holds one hotel record: identifiers, address, contact and location text, plus one string
 * property for each of a long run of supplier columns. Only Id is a non-nullable value type; the
 * other ids and both timestamps are nullable, and all the remaining fields are strings with no
 * parsing or checks.
 */
using System;

namespace MELTAFEN.Models
{
    public class Usp_GiataHotelByCityIdResult
    {
        /// <summary>
        /// Non-nullable, unlike GiataCityId and GiataHotelId, so an unset instance reads Id as 0.
        /// </summary>
        public int Id { get; set; }
        public int? GiataCityId { get; set; }
        public int? GiataHotelId { get; set; }
        public string HotelName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        /// <summary>
        /// Both are strings spelled as shown, so any numeric use needs parsing by the caller.
        /// </summary>
        public string Langitude { get; set; }
        public string Lattitude { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string URL { get; set; }
        /// <summary>
        /// Supplier columns from Iceportal to _24x7 are plain strings, so an empty or null value is
        /// left as it is with no conversion.
        /// </summary>
        public string Iceportal { get; set; }
        public string DOTW { get; set; }
        public string GTA { get; set; }
        public string HotelBeds { get; set; }
        public string LOH { get; set; }
        public string GTE { get; set; }
        public string VaiCom { get; set; }
        public string Booking { get; set; }
        public string Yalago { get; set; }
        public string Sabre { get; set; }
        /// <summary>
        /// A C# identifier cannot begin with a digit, so this name needs a prefix; _24x7 and C_24x7
        /// further down are two separate properties.
        /// </summary>
        public string _24x7 { get; set; }
        public DateTime? CreatedDateTime { get; set; }
        public DateTime? UpdatedDatetime { get; set; }
        public string IcePortal_image { get; set; }
        public string IcePortal_Brochure { get; set; }
        public string Iata { get; set; }
        public string Filename { get; set; }
        public string Ibyta { get; set; }
        public string RateHawk { get; set; }
        public string TBO { get; set; }
        public string Rezlive { get; set; }
        public string TeamAmerica { get; set; }
        public string HotelRack { get; set; }
        public string TravelPortHotel { get; set; }
        public string StarRating { get; set; }
        public string CountryCode { get; set; }
        public string C_24x7 { get; set; }
    }
}
