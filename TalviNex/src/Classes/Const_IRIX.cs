/*
 * Defines string constants for one provider; the class is named IRIX, but every field and value
 * uses the IRIXFlight_ prefix. The constants cover an active flag, user ID, URL, client ID and
 * secret, a live switch and a payment method.
 */
namespace TalviNex.Classes
{
    public class Const_IRIX
    {
        public const string IRIXFlight_IsActive = "IRIXFlight_IsActive";
        public const string IRIXFlight_UserID = "IRIXFlight_UserID";
        public const string IRIXFlight_URL = "IRIXFlight_URL";
        public const string IRIXFlight_ClientSecret = "IRIXFlight_ClientSecret";
        public const string IRIXFlight_ClientId = "IRIXFlight_ClientId";
        public const string IRIXFlight_Live = "IRIXFlight_Live";
        public const string IRIXFlight_PaymentMethod = "IRIXFlight_PaymentMethod";
    }
}
