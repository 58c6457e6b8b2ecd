using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TravelPortNDC
{
    /// <summary>
    /// Travelport NDC: the refund a cancellation of the reservation would give, and the cancellation itself (its refund). The call goes through AirSupplierJson (setting TravelPortNDC_URL).
    /// </summary>
    public partial class TPNDC_VoidTickets
    {
        public static string RefundQuote(string PNRNo, AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("TravelPortNDC", "RefundQuote", objAirResult, new { PNRNo });
        }

        public static string CancelBooking(string PNRNo, AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("TravelPortNDC", "CancelBooking", objAirResult, new { PNRNo });
        }
    }
}
