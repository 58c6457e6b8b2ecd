/*
 * Gathers one package enquiry in a single flat object: which package it is for, the person's name,
 * address and phone numbers, party sizes, travel dates, and free-text requests and notes.
 */
namespace ZendeFen.Models
{
    public class Cms_SavePackageEnquiry_ApiModel
    {
        public int LanguageId { get; set; }
        public int PackageId { get; set; }
        public string PackageName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Nationality { get; set; }
        /// <summary>
        /// The traveller counts are stored as strings, not numbers.
        /// </summary>
        public string Infants { get; set; }
        public string Child { get; set; }
        public string Adult { get; set; }
        public string Email { get; set; }
        public string Telephone { get; set; }
        public string Mobile { get; set; }
        public string HotelPreference { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so a date that is never set reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime TravelDate { get; set; }
        public DateTime ReturnDate { get; set; }
        public string AdditionalRequirements { get; set; }
        public string Notes { get; set; }
    }
}
