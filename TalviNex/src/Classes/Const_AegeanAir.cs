/*
 * Groups the string keys for one airline supplier: activation, endpoint, login and pseudo-city
 * keys, then agency identity, tracking and subscription keys with location and country codes. Each
 * value is the constant's own name, letter for letter, so anything matching keys as text needs
 * that exact spelling. The constants are implicitly static and are compiled into callers.
 */
namespace TalviNex.Classes
{
    public class Const_AegeanAir
    {
        public Const_AegeanAir()
        { }
        public const string AegeanAir_IsActive = "AegeanAir_IsActive";
        public const string AegeanAir_URL = "AegeanAir_URL";
        public const string AegeanAir_UserName = "AegeanAir_UserName";
        public const string AegeanAir_Password = "AegeanAir_Password";
        public const string AegeanAir_PseudoCity = "AegeanAir_PseudoCity";

        public const string AegeanAir_AgencyName = "AegeanAir_AgencyName";
        public const string AegeanAir_AgencyPassword = "AegeanAir_AgencyPassword";
        public const string AegeanAir_AgencyID = "AegeanAir_AgencyID";
        public const string AegeanAir_TrackID = "AegeanAir_TrackID";
        public const string AegeanAir_TCName = "AegeanAir_TCName";
        public const string AegeanAir_SubscriptionKey = "AegeanAir_SubscriptionKey";
        public const string AegeanAir_IATALocationCode = "AegeanAir_IATALocationCode";
        public const string AegeanAir_CountryCode = "AegeanAir_CountryCode";
        /// <summary>
        /// The lowercase tail is part of the key text, since the value copies the identifier
        /// exactly.
        /// </summary>
        public const string AegeanAir_agtrole = "AegeanAir_agtrole";
    }
}
