/*
 * Holds one destination entry for display: origin, destination, dates, passenger count, airline
 * and hotel picks, price, image and up to nine via locations, each with minimum and maximum
 * nights. Flags mark the entry as active, excluded, featured or system-owned, and LanguageId
 * scopes it to one language.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class TopDestinations
    {
        /// <summary>
        /// AddDays is an int? while AddDaysDepa is a string, so the two are read differently.
        /// </summary>
        public int? AddDays { get; set; }
        public string AddDaysDepa { get; set; }
        public string AirlineCodeList { get; set; }
        /// <summary>
        /// This is a string while PriceBaseCurrency is a decimal?, so any arithmetic must use the
        /// decimal or parse this value first.
        /// </summary>
        public string AmountFrom { get; set; }
        public DateTime? DeptDate { get; set; }
        public string Description { get; set; }
        public string Destination { get; set; }
        public string DestinationFor { get; set; }
        public string DisplayNo { get; set; }
        public string FlightType { get; set; }
        public string HotelCode { get; set; }
        public string HotelName { get; set; }
        public string Image { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsExclude { get; set; }
        public bool? IsFeatured { get; set; }
        public bool? IsSystem { get; set; }
        public int? LanguageId { get; set; }
        public string NoofPax { get; set; }
        public string Origin { get; set; }
        public decimal? PriceBaseCurrency { get; set; }
        public DateTime? ReturnDate { get; set; }
        public string SearchUrl { get; set; }
        public string ServiceType { get; set; }
        public int SrNo { get; set; }
        public string Title { get; set; }
        public string ViaLocation_1 { get; set; }
        public string ViaLocation_2 { get; set; }
        public string ViaLocation_3 { get; set; }
        public string ViaLocation_4 { get; set; }
        public string ViaLocation_5 { get; set; }
        public string ViaLocation_6 { get; set; }
        public string ViaLocation_7 { get; set; }
        public string ViaLocation_8 { get; set; }
        public string ViaLocation_9 { get; set; }
        /// <summary>
        /// Only via locations 1 and 2 hold their night limits as int?; for 3 to 9 the limits are
        /// strings, so code checking a stay of, say, 3 nights against them must parse them first.
        /// </summary>
        public int? Vialocation_1_MaxNights { get; set; }
        public int? Vialocation_1_MinNights { get; set; }
        public int? Vialocation_2_MaxNights { get; set; }
        public int? Vialocation_2_MinNights { get; set; }
        /// <summary>
        /// From this point on, night limits are strings, and a null or non-numeric value must be
        /// handled when parsing.
        /// </summary>
        public string Vialocation_3_MaxNights { get; set; }
        public string Vialocation_3_MinNights { get; set; }
        public string Vialocation_4_MaxNights { get; set; }
        public string Vialocation_4_MinNights { get; set; }
        public string Vialocation_5_MaxNights { get; set; }
        public string Vialocation_5_MinNights { get; set; }
        public string Vialocation_6_MaxNights { get; set; }
        public string Vialocation_6_MinNights { get; set; }
        public string Vialocation_7_MaxNights { get; set; }
        public string Vialocation_7_MinNights { get; set; }
        public string Vialocation_8_MaxNights { get; set; }
        public string Vialocation_8_MinNights { get; set; }
        public string Vialocation_9_MaxNights { get; set; }
        public string Vialocation_9_MinNights { get; set; }
    }
}
