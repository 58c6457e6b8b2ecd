using TalviNex.SabreWebservices;

namespace ObbeMex.Air.USBangla
{
    /// <summary>
    /// US-Bangla: the refund a cancellation of the booking would give, and the cancellation itself (its refund). The call goes through AirSupplierJson (setting USBangla_URL).
    /// </summary>
    public partial class USBangla_Cancel
    {
        public static string PrepareCancel(string PNRNo)
        {
            return AirSupplierJson.TextFor("USBangla", "PrepareCancel", null, new { PNRNo });
        }

        public static string Cancel(string PNRNo)
        {
            return AirSupplierJson.TextFor("USBangla", "Cancel", null, new { PNRNo });
        }
    }
}
