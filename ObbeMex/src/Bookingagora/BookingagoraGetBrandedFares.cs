using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Bookingagora
{
    /// <summary>
    /// Bookingagora: the branded fares of the result (its BundleFareDetailsList), without
    /// booking. The call goes through AirSupplierJson.CallFor (setting Bookingagora_URL).
    /// </summary>
    public class BookingagoraGetBrandedFares
    {
        public static void BookingagoraGetBrandedFaresOnly(AirResult objAirResult)
        {
            AirSupplierJson.CallFor("Bookingagora", "GetBrandedFares", objAirResult);
        }
    }
}
