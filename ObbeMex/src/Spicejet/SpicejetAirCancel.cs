using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Spicejet
{
    /// <summary>
    /// SpiceJet: cancels the journeys of the booking read; the reply's CancelAmount is the balance due (negative: owed back). The call goes through AirSupplierJson (setting SpiceJet_URL).
    /// </summary>
    public partial class SpicejetAirCancel
    {
        public static void CancelPNR(AirResult objAirResult, bool IsRefundable)
        {
            AirSupplierJson.CallFor("SpiceJet", "CancelPNR", objAirResult, new { IsRefundable });
        }
    }
}
