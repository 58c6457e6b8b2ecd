using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TravelPortNDC
{
    /// <summary>
    /// Travelport NDC: reads the reservation PNRNo booked on BookDate back from the workbench. The call goes through AirSupplierJson (setting TravelPortNDC_URL).
    /// </summary>
    public partial class TPNDC_RetrieveTicketing
    {
        public static AirResult PostCommitWorkbench(string PNRNo, System.DateTime BookDate, bool IsTicketing)
        {
            return AirSupplierJson.ResultFor("TravelPortNDC", "RetrieveWorkbench", new { PNRNo, BookDate, IsTicketing });
        }
    }
}
