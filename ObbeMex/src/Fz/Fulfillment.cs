using Newtonsoft.Json;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Fz
{
    /// <summary>
    /// FlyDubai payment of the held reservation (ProcessPNRPayment) for the reservation amount the
    /// fee assessment gave, through AirSupplierJson (setting FlyDubai_URL).
    /// </summary>
    public class Fulfillment
    {
        private AirSearch objSearch;

        public Fulfillment(ref AirSearch objAirSearch)
        {
            objSearch = objAirSearch;
        }

        /// <summary>The airline's payment reply (Exceptions[0].ExceptionCode 0 when paid).</summary>
        public ObbeMex.SalamAirReservation.Request.ViewPNR processPnarPayment(PassengerDetailsRequest objPaxReq, AirResult objAirResult)
        {
            string reply = AirSupplierJson.Text("FlyDubai", "ProcessPNRPayment", objPaxReq, new { objSearch.fz.SecurityGUID, objSearch.fz.ReservationAmt });
            return reply == null ? null : JsonConvert.DeserializeObject<ObbeMex.SalamAirReservation.Request.ViewPNR>(reply);
        }
    }
}
