/*
 * Holds one passenger of a quotation, with name, document, meal, seat and frequent-flyer fields,
 * linked back to the quotation by QuotationId.
 */
using System;

namespace TalviNex.Quotation
{
    /// <summary>
    /// Custom class QuotationPaxDetailsModel: one passenger of a quotation.
    /// </summary>
    [Serializable]
    public partial class QuotationPaxDetailsModel
    {
        /// <summary>
        /// Nullable, so a passenger that has no stored row yet can have no id, while QuotationId is
        /// always an int.
        /// </summary>
        public int? PaxId { get; set; }
        public int QuotationId { get; set; }
        public string Type { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// The birth date is free text, while DocumentExpireDate is a nullable DateTime; nothing
        /// here parses or validates either.
        /// </summary>
        public string DOB { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentCountry { get; set; }
        public string DocumentNationality { get; set; }
        public DateTime? DocumentExpireDate { get; set; }
        public string MealPreference { get; set; }
        public string Seat { get; set; }
        public string CarrierCode { get; set; }
        public string FFNo { get; set; }
    }
}
