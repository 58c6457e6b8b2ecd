/*
 * Nine string keys for one airline supplier: URL, activation, a login pair, currency, client IP,
 * MCO number and the short and full company names.
 */
namespace TalviNex.Classes
{
    public class Const_NesmaAirline
    {
        public Const_NesmaAirline() { }
        public const string NesmaAirline_URL = "NesmaAirline_URL";
        public const string NesmaAirline_IsActive = "NesmaAirline_IsActive";
        public const string NesmaAirline_UserName = "NesmaAirline_UserName";
        public const string NesmaAirline_Password = "NesmaAirline_Password";
        public const string NesmaAirline_Currency = "NesmaAirline_Currency";
        /// <summary>
        /// The mixed casing here and in the company name keys is part of the key text itself, since
        /// every value copies its identifier character for character.
        /// </summary>
        public const string NesmaAirline_clientIP = "NesmaAirline_clientIP";
        public const string NesmaAirline_MCONumber = "NesmaAirline_MCONumber";
        public const string NesmaAirline_companyShortName = "NesmaAirline_companyShortName";
        public const string NesmaAirline_companyFullName = "NesmaAirline_companyFullName";
    }
}
