using TalviNex.SabreWebservices;

namespace ObbeMex.Air.BadrAir
{
    /// <summary>
    /// Badr Airlines: the refund a cancellation of the booking would give, and the cancellation itself (its refund). The call goes through AirSupplierJson (setting BadrAir_URL).
    /// </summary>
    public partial class BadrAir_Cancel
    {
        public static string PrepareCancel(string PNRNo)
        {
            return AirSupplierJson.TextFor("BadrAir", "PrepareCancel", null, new { PNRNo });
        }

        public static string Cancel(string PNRNo)
        {
            return AirSupplierJson.TextFor("BadrAir", "Cancel", null, new { PNRNo });
        }
    }
}
