/*
 * Fetches an AirIndiaExpress booking by PNR through AirSupplierJson, sending PNRNo and IsTicketing
 * as an anonymous object.
 */
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AirIndiaExpress
{
    public partial class AirIndiaExpressGetBooking
    {
        public static AirResult RetrievePNR(string PNRNo, bool IsTicketing)
        {
            return AirSupplierJson.ResultFor("AirIndiaExpress", "RetrievePNR", new { PNRNo, IsTicketing });
        }
    }
}
