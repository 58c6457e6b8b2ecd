/*
 * Holds one booking form entry: the traveller's names and contact details, address and
 * nationality, the chosen package and language, travel and return dates, notes and audit fields.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Cms_UserBooking
    {
        public string AdditionalRequirements { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Adult, Child and Infants are strings, not numbers, so any arithmetic on them needs
        /// parsing first, and empty text has to be handled.
        /// </summary>
        public string Adult { get; set; }
        public string Child { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string HotelPreference { get; set; }
        public string Infants { get; set; }
        public int? LanguageId { get; set; }
        public string LastName { get; set; }
        public string Mobile { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string Nationality { get; set; }
        public string Notes { get; set; }
        public int? PackageId { get; set; }
        public string PackageName { get; set; }
        /// <summary>
        /// ReturnDate and TravelDate are non-nullable, unlike the audit dates, so an unset value
        /// reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ReturnDate { get; set; }
        public string Telephone { get; set; }
        public DateTime TravelDate { get; set; }
        /// <summary>
        /// Uid is the non-nullable integer key of the booking.
        /// </summary>
        public int Uid { get; set; }
    }
}
