/*
 * Carries one hotel's property record as plain settable values: two integer ids, then name,
 * address, contact and location text, then a run of string properties named after other sources.
 * No member validates or converts anything, so whatever a caller assigns is read back unchanged,
 * and unset strings stay null.
 */
namespace TalviNex.Hotel
{
    public class GiataHotelPropertyDto
    {
        public int GiataHotelId { get; set; }
        public int GiataCityId { get; set; }
        public string HotelName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        /// <summary>
        /// Longitude, Latitude and StarRating are strings, so a caller that needs numbers must
        /// parse them and handle null or malformed text.
        /// </summary>
        public string Longitude { get; set; }
        public string Latitude { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Url { get; set; }
        public string CountryCode { get; set; }
        public string StarRating { get; set; }
        public string Iata { get; set; }
        public string TBO { get; set; }
        public string Ibyta { get; set; }
        public string Rezlive { get; set; }
        public string TravelPortHotel { get; set; }
        public string Iceportal { get; set; }
        public string DOTW { get; set; }
        public string GTA { get; set; }
        public string HotelBeds { get; set; }
        public string LOH { get; set; }
        public string GTE { get; set; }
        public string VaiCom { get; set; }
        public string HotelRack { get; set; }
        public string RateHawk { get; set; }
    }
}
