/*
 * Defines string constants for one provider, each value repeating its field name. The constants
 * cover an active flag, separate URLs for base, repricing, booking, token and search, and a grant
 * type with an API key and API secret key.
 */
namespace TalviNex.Classes
{
    public class Const_AmadeusQuick
    {

        public const string AmadeusQuick_IsActive = "AmadeusQuick_IsActive";
        public const string AmadeusQuick_BaseURL = "AmadeusQuick_BaseURL";
        public const string AmadeusQuick_RePriceingURL = "AmadeusQuick_RePriceingURL";
        public const string AmadeusQuick_BookingURL = "AmadeusQuick_BookingURL";
        /// <summary>
        /// Token URL, grant type, API key and API secret key sit together as the token-related
        /// keys, separate from the search and booking URL keys.
        /// </summary>
        public const string AmadeusQuick_TokenURL = "AmadeusQuick_TokenURL";
        public const string AmadeusQuick_SearchURL = "AmadeusQuick_SearchURL";
        public const string AmadeusQuick_GrantType = "AmadeusQuick_GrantType";
        public const string AmadeusQuick_ApiKey = "AmadeusQuick_ApiKey";
        public const string AmadeusQuick_ApiSecretKey = "AmadeusQuick_ApiSecretKey";

    }
}
