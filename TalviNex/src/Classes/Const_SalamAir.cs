/*
 * Defines string constants for one provider, each value repeating its field name. The constants
 * cover two credential pairs, an IATA number, five service URLs plus a general URL, a currency, a
 * carrier code, an IP address and three baggage keys.
 */
namespace TalviNex.Classes
{
    public class Const_SalamAir
    {
        public const string SalamAir_IsActive = "SalamAir_IsActive";
        /// <summary>
        /// Two credential pairs are keyed: LogonID with Password, and TA_Username with TA_Password.
        /// </summary>
        public const string SalamAir_LogonID = "SalamAir_LogonID";
        public const string SalamAir_Password = "SalamAir_Password";
        public const string SalamAir_TA_Username = "SalamAir_TA_Username";
        public const string SalamAir_TA_Password = "SalamAir_TA_Password";
        public const string SalamAir_IATANum = "SalamAir_IATANum";
        /// <summary>
        /// Security, travel agent, fulfillment, pricing and reservation each have a URL key,
        /// separate from the general SalamAir_URL key declared after them.
        /// </summary>
        public const string SalamAir_SecurityURL = "SalamAir_SecurityURL";
        public const string SalamAir_TravelAgentURL = "SalamAir_TravelAgentURL";
        public const string SalamAir_FulfillmentURL = "SalamAir_FulfillmentURL";
        public const string SalamAir_PricingURL = "SalamAir_PricingURL";
        public const string SalamAir_ReservationURL = "SalamAir_ReservationURL";
        public const string SalamAir_Currency = "SalamAir_Currency";
        public const string SalamAir_CarrierCode = "SalamAir_CarrierCode";
        public const string SalamAir_IPAddress = "SalamAir_IPAddress";
        public const string SalamAir_URL = "SalamAir_URL";

        /// <summary>
        /// Friendly, FriendlyValue and FriendlyPlus baggage each get one key, with no domestic or
        /// route split.
        /// </summary>
        public const string SalamAir_Friendly_Baggage = "SalamAir_Friendly_Baggage";
        public const string SalamAir_FriendlyValue_Baggage = "SalamAir_FriendlyValue_Baggage";
        public const string SalamAir_FriendlyPlus_Baggage = "SalamAir_FriendlyPlus_Baggage";


    }
}
