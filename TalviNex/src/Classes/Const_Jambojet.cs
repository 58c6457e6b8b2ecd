/*
 * Defines string constants for one provider, each value repeating its field name. The constants
 * cover credentials and account details, several URLs, session and state settings, infant and
 * baggage prices, and version keys. They also include an agency email, keep-alive and
 * send-itinerary switches, and a JSON mode with its own URL and subscription key.
 */
namespace TalviNex.Classes
{
    public class Const_Jambojet
    {
        public const string Jambojet_IsActive = "Jambojet_IsActive";
        public const string Jambojet_URL = "Jambojet_URL";
        public const string Jambojet_Currency = "Jambojet_Currency";
        public const string Jambojet_UserName = "Jambojet_UserName";
        public const string Jambojet_Password = "Jambojet_Password";
        public const string Jambojet_AccountNo = "Jambojet_AccountNo";
        /// <summary>
        /// Booking, content and session each have their own URL key, apart from the plain
        /// Jambojet_URL key above.
        /// </summary>
        public const string Jambojet_BookingURL = "Jambojet_BookingURL";
        public const string Jambojet_ContentURL = "Jambojet_ContentURL";
        public const string Jambojet_RoleCode = "Jambojet_RoleCode";
        public const string Jambojet_SessionTime = "Jambojet_SessionTime";
        public const string Jambojet_SessionURL = "Jambojet_SessionURL";
        public const string Jambojet_DomainCode = "Jambojet_DomainCode";
        public const string Jambojet_INFPrice = "Jambojet_INFPrice";
        /// <summary>
        /// Baggage prices are keyed by two weight bands, 0To23KG and 24To32KG as the names give
        /// them; only the key text is held here, not the prices.
        /// </summary>
        public const string Jambojet_Baggage0To23KGPrice = "Jambojet_Baggage0To23KGPrice";
        public const string Jambojet_Baggage24To32KGPrice = "Jambojet_Baggage24To32KGPrice";
        public const string Jambojet_StateCode = "Jambojet_StateCode";
        /// <summary>
        /// VersionMessage and Version are two separate keys.
        /// </summary>
        public const string Jambojet_VersionMessage = "Jambojet_VersionMessage";
        public const string Jambojet_Version = "Jambojet_Version";
        public const string Jambojet_AgencyEmail = "Jambojet_AgencyEmail";
        public const string Jambojet_IsCallKeepAliveEverytime = "Jambojet_IsCallKeepAliveEverytime";
        public const string Jambojet_IsCallSendItinerary = "Jambojet_IsCallSendItinerary";
        /// <summary>
        /// The IsJSON_ fields share that prefix in their values too, so "Jambojet_IsJSON_URL" is a
        /// different key text from the plain "Jambojet_URL".
        /// </summary>
        public const string Jambojet_IsJSON = "Jambojet_IsJSON";
        public const string Jambojet_IsJSON_URL = "Jambojet_IsJSON_URL";
        public const string Jambojet_IsJSON_SubscriptionKey = "Jambojet_IsJSON_SubscriptionKey";
    }
}
