using TalviNex.SabreWebservices;

namespace ObbeMex.SyriVik
{
    /// <summary>
    /// IndiGo: cancels the journeys of the booking read; the reply's CancelAmount is the balance due (negative: owed back). The call goes through AirSupplierJson (setting Indigo_URL).
    /// </summary>
    public partial class IndigoAirCancel
    {
        public static void CancelPNR(AirResult objAirResult, bool IsRefundable)
        {
            ObbeMex.Air.AirSupplierJson.CallFor("Indigo", "CancelPNR", objAirResult, new { IsRefundable });
        }
    }
}
