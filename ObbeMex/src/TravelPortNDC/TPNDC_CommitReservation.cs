using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TravelPortNDC
{
    /// <summary>
    /// Travelport NDC: commits the paid workbench (tickets). The call goes through AirSupplierJson (setting TravelPortNDC_URL).
    /// </summary>
    public class TPNDC_CommitReservation
    {
        public static bool CommitReservation(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("TravelPortNDC", "CommitReservation", objPaxReq, null);
        }
    }
}
