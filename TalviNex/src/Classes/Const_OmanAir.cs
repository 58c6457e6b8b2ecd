/*
 * String keys for one airline supplier in three groups: connection and login keys with a pseudo
 * city, agency identity keys with a trace ID, a TCName key and a subscription key, and a postal
 * address.
 */
namespace TalviNex.Classes
{
    public class Const_OmanAir
    {
        public Const_OmanAir()
        { }

        public const string OmanAir_IsActive = "OmanAir_IsActive";
        public const string OmanAir_URL = "OmanAir_URL";
        public const string OmanAir_UserName = "OmanAir_UserName";
        public const string OmanAir_Password = "OmanAir_Password";
        public const string OmanAir_PseudoCity = "OmanAir_PseudoCity";

        public const string OmanAir_AgencyName = "OmanAir_AgencyName";
        public const string OmanAir_AgencyPassword = "OmanAir_AgencyPassword";
        public const string OmanAir_AgencyID = "OmanAir_AgencyID";
        /// <summary>
        /// Spelled TraceID, while the matching key in Const_AegeanAir is TrackID, so the two
        /// classes differ at this key.
        /// </summary>
        public const string OmanAir_TraceID = "OmanAir_TraceID";
        public const string OmanAir_TCName = "OmanAir_TCName";
        public const string OmanAir_SubscriptionKey = "OmanAir_SubscriptionKey";
      
        /// <summary>
        /// The address is split into five keys (street, postal code, city name, state code and
        /// country code), each value equal to its own name.
        /// </summary>
        public const string OmanAir_StreetAddress = "OmanAir_StreetAddress";
        public const string OmanAir_PostalCode = "OmanAir_PostalCode";
        public const string OmanAir_AddressCityName = "OmanAir_AddressCityName";
        public const string OmanAir_AddressStateCode = "OmanAir_AddressStateCode";
        public const string OmanAir_AddressCountryCode = "OmanAir_AddressCountryCode";
    }
}
