/*
 * Defines string constants for one provider. Fields named with the Aljazeera_ prefix carry values
 * that begin with Jazeera_, while the last four fields use Jazeera_ in both name and value.
 * Callers therefore see two naming styles but a single value prefix.
 */
namespace TalviNex.Classes
{
    public class Const_Aljazeera
    {
        /// <summary>
        /// The name prefix and value prefix differ: Aljazeera_IsActive resolves to
        /// "Jazeera_IsActive", so a text search for the value will not find this field name.
        /// </summary>
        public const string Aljazeera_IsActive = "Jazeera_IsActive";
        public const string Aljazeera_UserID = "Jazeera_UserID";
        public const string Aljazeera_ChannelType = "Jazeera_ChannelType";
        public const string Aljazeera_Password = "Jazeera_Password";
        public const string Aljazeera_Domain = "Jazeera_Domain";
        public const string Aljazeera_URL = "Jazeera_URL";
        public const string Aljazeera_AgencyEmail = "Jazeera_AgencyEmail";
        public const string Aljazeera_AccountNo = "Jazeera_AccountNo";
        public const string Aljazeera_Installments = "Jazeera_Installments";
        public const string Aljazeera_CombineFlightclass = "Jazeera_CombineFlightclass";
        public const string Aljazeera_FareClass = "Jazeera_FareClass";
        /// <summary>
        /// Light, Value and Extra baggage allowances each get their own key next to the fare-class
        /// key; the constants hold only key text, not allowance amounts.
        /// </summary>
        public const string Aljazeera_LightBaggageAllowance = "Jazeera_LightBaggageAllowance";
        public const string Aljazeera_ValueBaggageAllowance = "Jazeera_ValueBaggageAllowance";
        public const string Aljazeera_ExtraBaggageAllowance = "Jazeera_ExtraBaggageAllowance";
        /// <summary>
        /// From here on the field names use the Jazeera_ prefix, so name and value match exactly.
        /// </summary>
        public const string Jazeera_BSPActive = "Jazeera_BSPActive";
        public const string Jazeera_BSPURL = "Jazeera_BSPURL";
        public const string Jazeera_Organization = "Jazeera_Organization";
        public const string Jazeera_BundlefareisActive = "Jazeera_BundlefareisActive";

    }
}
