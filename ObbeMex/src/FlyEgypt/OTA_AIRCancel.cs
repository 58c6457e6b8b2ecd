using TalviNex.SabreWebservices;

namespace ObbeMex.Air.FlyEgypt
{
    /// <summary>
    /// FlyEgypt: the refund a cancellation of the booking would give, and the cancellation itself (its refund). The call goes through AirSupplierJson (setting FlyEgypt_URL).
    /// </summary>
    public partial class OTA_AIRCancel
    {
        public static string GetRefundAmount(string PNRNo)
        {
            return AirSupplierJson.TextFor("FlyEgypt", "RefundAmount", null, new { PNRNo });
        }

        public static string CancelPNR(string PNRNo)
        {
            return AirSupplierJson.TextFor("FlyEgypt", "Cancel", null, new { PNRNo });
        }
    }
}
