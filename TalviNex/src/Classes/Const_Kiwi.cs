/*
 * Defines string constants for one provider, each value repeating its field name. The constants
 * cover an active flag, two API keys, a URL and version, a payment card URL, a currency and an
 * airline filter.
 */
namespace TalviNex.Classes
{
    public class Const_Kiwi
    {
        public const string Kiwi_IsActive = "Kiwi_IsActive";
        public const string Kiwi_APIkey = "Kiwi_APIkey";
        /// <summary>
        /// The plain API key and the Nomad API key are stored under different key texts.
        /// </summary>
        public const string Kiwi_Nomad_APIkey = "Kiwi_Nomad_APIkey";
        public const string Kiwi_Url = "Kiwi_Url";
        public const string Kiwi_Version = "Kiwi_Version";
        public const string Kiwi_PaymentCard_Url = "Kiwi_PaymentCard_Url";
        public const string Kiwi_Currency = "Kiwi_Currency";
        public const string Kiwi_FilterAirline = "Kiwi_FilterAirline";
    }
}
