/*
 * Seven string keys for one supplier, covering activation, endpoint, a secret and an API key, a
 * name, a reference version number and an agency ID; each value equals its constant name.
 */
namespace TalviNex.Classes
{
    public class Const_Babylon
    {
        public Const_Babylon()
        { }

        public const string Babylon_IsActive = "Babylon_IsActive";
        public const string Babylon_URL = "Babylon_URL";
        public const string Babylon_SecretKey = "Babylon_SecretKey";
        public const string Babylon_APIKey = "Babylon_APIKey";
        public const string Babylon_Name = "Babylon_Name";
        public const string Babylon_RefVersionNumber = "Babylon_RefVersionNumber";
        public const string Babylon_AgencyID = "Babylon_AgencyID";
    }
}
