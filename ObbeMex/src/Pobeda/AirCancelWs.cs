using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Pobeda
{
    /// <summary>
    /// Pobeda: cancels the journeys of the booking read; the reply's CancelAmount is the amount the airline returns. The call goes through AirSupplierJson (setting Pobeda_URL).
    /// </summary>
    public partial class AirCancelWs
    {
        public static void CancelPNR(AirResult objAirResult, bool IsRefundable)
        {
            AirSupplierJson.CallFor("Pobeda", "CancelPNR", objAirResult, new { IsRefundable });
        }
    }
}
