/*
 * Defines five string constants for one provider, each value repeating its field name, covering an
 * active flag, user ID, password, URL and version.
 */
namespace TalviNex.Classes
{
    public class Const_MultireisenFlight
    {
        public const string MultireisenFlight_IsActive = "MultireisenFlight_IsActive";
        public const string MultireisenFlight_UserID = "MultireisenFlight_UserID";
        public const string MultireisenFlight_Password = "MultireisenFlight_Password";
        public const string MultireisenFlight_URL= "MultireisenFlight_URL";
        public const string MultireisenFlight_Version = "MultireisenFlight_Version";
    }
}
