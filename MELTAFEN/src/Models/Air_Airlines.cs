/*
 * Describes one airline: its codes, its names in several languages, domestic and international
 * commission values, and who last changed it and from which IP address.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Air_Airlines
    {
        public string AirlineCode { get; set; }
        public string AirlineName { get; set; }
        public string ArabicName { get; set; }
        public string ChineseName { get; set; }
        public string KurdishName { get; set; }
        public int AirlineId { get; set; }
        public string Check_in_URL { get; set; }
        /// <summary>
        /// Both commission values are nullable decimals, so an unset commission is null rather than
        /// zero.
        /// </summary>
        public decimal? Commision_Domestic { get; set; }
        public decimal? Commision_International { get; set; }
        public bool? IsMealNotOffer { get; set; }
        public int? LanguageId { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        /// <summary>
        /// Kept as a string, unlike the integer AirlineId, so any leading zeros in the code
        /// survive.
        /// </summary>
        public string NumericAirlineCode { get; set; }
        public string RBD { get; set; }
        public string RefundRemark { get; set; }
        public bool? UccfSupportOn { get; set; }
    }
}
