using TalviNex.SabreWebservices;

namespace ObbeMex.Air.MultireisenFlight
{
    /// <summary>
    /// Multireisen: reads the booking back; an empty result when refused. The call goes through AirSupplierJson (setting MultireisenFlight_URL).
    /// </summary>
    public partial class MultireisenFlightPNR
    {
        public static AirResult RetrievePNR(string PNRNo, string BookingReferenceID)
        {
            return AirSupplierJson.ResultFor("MultireisenFlight", "RetrievePNR", new { PNRNo, BookingReferenceID }) ?? new AirResult();
        }
    }
}
