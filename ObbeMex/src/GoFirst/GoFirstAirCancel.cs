using TalviNex.SabreWebservices;

namespace ObbeMex.Air.GoFirst
{
    /// <summary>
    /// Go First: cancels the journeys of the booking read; the reply's CancelAmount is the balance due (negative: owed back). The call goes through AirSupplierJson (setting GoFirst_URL).
    /// </summary>
    public partial class GoFirstAirCancel
    {
        public static void CancelPNR(AirResult objAirResult, bool IsRefundable)
        {
            AirSupplierJson.CallFor("GoFirst", "CancelPNR", objAirResult, new { IsRefundable });
        }
    }
}
