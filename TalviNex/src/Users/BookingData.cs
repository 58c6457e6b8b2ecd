/*
 * Shapes a booking profile read from JSON by System.Text.Json, with each property bound to one
 * fixed key through JsonPropertyName. BookingData holds lists of Passport and GenericValue records
 * and one Preferences object. Keys match only as written unless the serializer options ignore
 * case. Properties typed object or List<object> accept any JSON value at that key and do not map
 * it to a model.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TalviNex.Users
{
  public class BookingData
    {
        [JsonPropertyName("passports")]
        public List<Passport> Passports { get; set; }

        /// <summary>
        /// This key is all lower case, unlike its camel-case neighbours, so a payload that sends
        /// "employeeCards" binds here only when matching ignores case.
        /// </summary>
        [JsonPropertyName("employeecards")]
        public List<object> EmployeeCards { get; set; }

        [JsonPropertyName("visa")]
        public List<object> Visa { get; set; }

        [JsonPropertyName("preferences")]
        public Preferences Preferences { get; set; }

        [JsonPropertyName("railPreferences")]
        public object RailPreferences { get; set; } = null!;

        [JsonPropertyName("residentInformation")]
        public object ResidentInformation { get; set; } = null!;

        [JsonPropertyName("genericValues")]
        public List<GenericValue> GenericValues { get; set; }

        /// <summary>
        /// This stays null when the key is missing or holds JSON null, so callers must check
        /// HasValue before using it.
        /// </summary>
        [JsonPropertyName("webCard")]
        public int? WebCard { get; set; } = null!;

        [JsonPropertyName("hotelGuarantee")]
        public int? HotelGuarantee { get; set; } = null!;

        [JsonPropertyName("carGuarantee")]
        public int? CarGuarantee { get; set; } = null!;

        [JsonPropertyName("allianceMemberships")]
        public List<object> AllianceMemberships { get; set; }

        [JsonPropertyName("corporateAllianceMemberships")]
        public object CorporateAllianceMemberships { get; set; } = null!;
    }

    public class Passport
    {
        [JsonPropertyName("number")]
        public string Number { get; set; } = default!;

        [JsonPropertyName("nationality")]
        public string Nationality { get; set; } = default!;

        /// <summary>
        /// Dates are kept as the text that was sent and are not parsed, so their format is whatever
        /// the source used.
        /// </summary>
        [JsonPropertyName("issueDate")]
        public string IssueDate { get; set; } = default!;

        [JsonPropertyName("issuePlace")]
        public string IssuePlace { get; set; } = default!;

        [JsonPropertyName("expirationDate")]
        public string ExpirationDate { get; set; } = default!;

        [JsonPropertyName("issueCountry")]
        public string IssueCountry { get; set; } = default!;

        [JsonPropertyName("primary")]
        public bool? Primary { get; set; } = null!;
    }

    public class Preferences
    {
        [JsonPropertyName("preferredSeat")]
        public object PreferredSeat { get; set; } = null!;

        [JsonPropertyName("preferredFood")]
        public object PreferredFood { get; set; } = null!;

        [JsonPropertyName("smoker")]
        public bool? Smoker { get; set; } = null!;
    }
}
