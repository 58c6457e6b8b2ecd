/*
 * Thirteen string keys for one NDC connection: activation, an auth URL separate from the base URL,
 * a login pair, client ID and secret, currency, access group, version, an air pseudo city code
 * key, a UN country code key for the airline and a bundle-fare flag. Values match identifiers
 * exactly, including the ACCESSGROUP and BundlefareisActive casing.
 */
namespace TalviNex.Classes
{
    public class Const_TravelPortNDC
    {
        public Const_TravelPortNDC() { }
        public const string TravelPortNDC_IsActive = "TravelPortNDC_IsActive";
        public const string TravelPortNDC_Auth_URL = "TravelPortNDC_Auth_URL";
        public const string TravelPortNDC_BaseURL = "TravelPortNDC_BaseURL";
        public const string TravelPortNDC_UserName = "TravelPortNDC_UserName";
        public const string TravelPortNDC_Password = "TravelPortNDC_Password";
        public const string TravelPortNDC_ClientID = "TravelPortNDC_ClientID";
        public const string TravelPortNDC_ClientSecret = "TravelPortNDC_ClientSecret";
        public const string TravelPortNDC_Currency = "TravelPortNDC_Currency";
        public const string TravelPortNDC_ACCESSGROUP = "TravelPortNDC_ACCESSGROUP";
        public const string TravelPortNDC_Version = "TravelPortNDC_Version";
        public const string TravelPortNDC_Air_PseudoCityCode = "TravelPortNDC_Air_PseudoCityCode";
        public const string TravelPortNDC_UNCountryCodeForAirline = "TravelPortNDC_UNCountryCodeForAirline";
        public const string TravelPortNDC_BundlefareisActive = "TravelPortNDC_BundlefareisActive";
    }
}
