/*
 * Defines five string constants for one provider, each value repeating its field name. They cover
 * an active flag, a URL, an access token, a currency and an airline filter.
 */
namespace TalviNex.Classes
{
    public class Const_ViaComFlight
    {
        public const string ViaComFlight_IsActive = "ViaComFlight_IsActive";
        public const string ViaComFlight_URL = "ViaComFlight_URL";
        public const string ViaComFlight_AccessToken = "ViaComFlight_AccessToken";
        public const string ViaComFlight_Currency = "ViaComFlight_Currency";
        public const string ViaComFlight_FilterAirline = "ViaComFlight_FilterAirline";

    }
}
