/*
 * Defines string constants for one provider, each value repeating its field name. The constants
 * cover active and API flags, a booking waiting time, credentials with domain and currency, an
 * account number, a URL, a subscription key, an agency email and an extra-baggage switch.
 */
namespace TalviNex.Classes
{
    public class Const_FlyaDeal
    {
        public const string FlyaDeal_IsActive = "FlyaDeal_IsActive";
        public const string FlyaDeal_IsAPI = "FlyaDeal_IsAPI";
        public const string FlyaDeal_Booking_WaitingTime = "FlyaDeal_Booking_WaitingTime";
        public const string FlyaDeal_UserName = "FlyaDeal_UserName";
        public const string FlyaDeal_Password = "FlyaDeal_Password";
        public const string FlyaDeal_Domain = "FlyaDeal_Domain";
        public const string FlyaDeal_CurrencyCode = "FlyaDeal_CurrencyCode";
        public const string FlyaDeal_AccountNumber = "FlyaDeal_AccountNumber";
        public const string FlyaDeal_URL = "FlyaDeal_URL";
        /// <summary>
        /// The value keeps the lower-case spelling subscription_key from the name, so a
        /// case-sensitive comparison must use this exact text.
        /// </summary>
        public const string FlyaDeal_subscription_key = "FlyaDeal_subscription_key";
        public const string FlyaDeal_AgencyEmail = "FlyaDeal_AgencyEmail";
        public const string FlyaDeal_IsEnableExtraBaggage = "FlyaDeal_IsEnableExtraBaggage";
    }
}
