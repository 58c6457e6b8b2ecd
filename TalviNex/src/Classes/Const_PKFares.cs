/*
 * Six string keys for one supplier, each equal to its name; PKFares_IsNewVersion sits beside the
 * URL and partner keys, with partnerId and PartnerKEY cased as written.
 */
namespace TalviNex.Classes
{
    public class Const_PKFares
    {
        public Const_PKFares() { }
        public const string PKFares_IsActive = "PKFares_IsActive";
        public const string PKFares_Signature = "PKFares_Signature";
        public const string PKFares_URL = "PKFares_URL";
        public const string PKFares_partnerId = "PKFares_partnerId";
        public const string PKFares_PartnerKEY = "PKFares_PartnerKEY";
        public const string PKFares_IsNewVersion = "PKFares_IsNewVersion";
    }
}
