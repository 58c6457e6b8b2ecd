using TalviNex.SabreWebservices;

namespace ObbeMex.Air.SalamAir
{
    /// <summary>
    /// SalamAir: pays the retrieved reservation (ProcessPNRPayment). The call goes through AirSupplierJson (setting SalamAir_URL).
    /// </summary>
    public class SalamAirFulfillment
    {
        /// <summary>The airline's payment reply (Exceptions[0].ExceptionCode 0 when paid).</summary>
        public static ObbeMex.SalamAirReservation.Request.ViewPNR processPnarPayment(PassengerDetailsRequest objPaxReq)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ObbeMex.SalamAirReservation.Request.ViewPNR>(AirSupplierJson.Text("SalamAir", "ProcessPNRPayment", objPaxReq, null));
        }
    }
}
