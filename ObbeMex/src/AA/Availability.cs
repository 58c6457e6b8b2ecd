using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AA
{
    /// <summary>
    /// AA: tickets the held PNR. The call goes through AirSupplierJson (setting AA_URL).
    /// </summary>
    public partial class Availability
    {
        public static bool BookTicketWithPnr()
        {
            return AirSupplierJson.Call("AA", "BookTicketWithPnr", null, null);
        }
    }
}
