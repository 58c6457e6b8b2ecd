/*
 * Defines compile-time string constants for one provider: a base set, then three parallel sets
 * with the suffixes E5, 3O and 3L. Each of the three sets repeats the active flag, agent code,
 * user ID, password, URL and currency code fields. A const value is copied into any code that
 * references it when that code is compiled. Editing a value here therefore takes effect only after
 * the referencing code is rebuilt.
 */
namespace TalviNex.Classes
{
    public class Const_AirArebia
    {
        public const string AA_AgentCode = "AA_AgentCode";
        /// <summary>
        /// The field name and its value differ here: reading AA_IsAirProvider gives the text
        /// "AA_IsActive", so this field and a literal "AA_IsActive" name the same key.
        /// </summary>
        public const string AA_IsAirProvider = "AA_IsActive";
        public const string AA_Password = "AA_Password";
        public const string AA_Url = "AA_Url";
        public const string AA_UserID = "AA_UserID";
        public const string AA_ContryCode = "AA_ContryCode";
        public const string AA_AirCode = "AA_AirCode";
        public const string AA_Phone = "AA_Phone";
        public const string AA_Email = "AA_Email";
        public const string AA_BSPSetting = "AA_BSPSetting";

        /// <summary>
        /// These three values add 3L, 3O and 5E to the AA_BSPSetting text, so each is a separate
        /// key text from AA_BSPSetting itself.
        /// </summary>
        public const string AA_BSPSetting3L = "AA_BSPSetting3L";
        public const string AA_BSPSetting3O = "AA_BSPSetting3O";        
        public const string AA_BSPSetting5E = "AA_BSPSetting5E";

        public const string AA_CurrencyCode = "AA_CurrencyCode";

        /// <summary>
        /// Each of the following three sets lists the same six fields in the same order, with only
        /// the suffix changed, so a field added to one set has no counterpart in the others unless
        /// added there too.
        /// </summary>
        public const string AA_IsActiveE5 = "AA_IsActiveE5";
        public const string AA_AgentCodeE5 = "AA_AgentCodeE5";
        public const string AA_UserIDE5 = "AA_UserIDE5";
        public const string AA_PasswordE5 = "AA_PasswordE5";
        public const string AA_UrlE5 = "AA_UrlE5";
        public const string AA_CurrencyCodeE5 = "AA_CurrencyCodeE5";

        public const string AA_IsActive3O = "AA_IsActive3O";
        public const string AA_AgentCode3O = "AA_AgentCode3O";
        public const string AA_UserID3O = "AA_UserID3O";
        public const string AA_Password3O = "AA_Password3O";
        public const string AA_Url3O = "AA_Url3O";
        public const string AA_CurrencyCode3O = "AA_CurrencyCode3O";

        public const string AA_IsActive3L = "AA_IsActive3L";
        public const string AA_AgentCode3L = "AA_AgentCode3L";
        public const string AA_UserID3L = "AA_UserID3L";
        public const string AA_Password3L = "AA_Password3L";
        public const string AA_Url3L = "AA_Url3L";
        public const string AA_CurrencyCode3L = "AA_CurrencyCode3L";



    }
}
