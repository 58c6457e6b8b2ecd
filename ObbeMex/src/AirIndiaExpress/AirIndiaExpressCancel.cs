using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AirIndiaExpress
{
    /// <summary>
    /// Air India Express: puts the paid booking for ticketing (modify). The call goes through AirSupplierJson (setting AirIndiaExpress_URL).
    /// </summary>
    public partial class AirIndiaExpressCancel
    {
        public static bool PutBookingForModify()
        {
            return AirSupplierJson.Call("AirIndiaExpress", "PutBookingForModify", null, null);
        }
    }
}
