/*
 * Defines five string constants for one provider, each value repeating its field name, covering an
 * active flag, username, password, URL and currency code.
 */
namespace TalviNex.Classes
{
    public class Const_AirSial
    {
        public const string AirSial_IsActive = "AirSial_IsActive";
        public const string AirSial_Username = "AirSial_Username";
        public const string AirSial_Password = "AirSial_Password";
        public const string AirSial_Url = "AirSial_Url";
        public const string AirSial_CurrencyCode = "AirSial_CurrencyCode";
    }
}
