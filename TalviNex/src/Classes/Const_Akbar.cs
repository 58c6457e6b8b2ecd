/*
 * Defines five string constants for one provider, each value repeating its field name, covering an
 * active flag, client ID and secret, a URL and a token URL.
 */
namespace TalviNex.Classes
{
    public class Const_Akbar
    {
        public const string Akbar_IsActive = "Akbar_IsActive";
        public const string Akbar_ClientId = "Akbar_ClientId";
        public const string Akbar_ClientSecret = "Akbar_ClientSecret";
        public const string Akbar_URL = "Akbar_URL";
        public const string Akbar_TokenURL = "Akbar_TokenURL";
    }
}
