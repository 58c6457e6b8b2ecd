/*
 * Six string keys for one supplier, from activation through currency, channel code and password,
 * login URL and city code. Each value copies its constant name, and renaming an identifier leaves
 * the key text unchanged.
 */
namespace TalviNex.Classes
{
    public class Const_Bookingagora
    {
        public Const_Bookingagora() { }
        public const string Bookingagora_IsActive = "Bookingagora_IsActive";
        public const string Bookingagora_CurrencyCode = "Bookingagora_CurrencyCode";
        public const string Bookingagora_ChannelCode = "Bookingagora_ChannelCode";
        public const string Bookingagora_ChannelPassword = "Bookingagora_ChannelPassword";
        public const string Bookingagora_LoginURL = "Bookingagora_LoginURL";
        public const string Bookingagora_CityCode = "Bookingagora_CityCode";

    }
}
