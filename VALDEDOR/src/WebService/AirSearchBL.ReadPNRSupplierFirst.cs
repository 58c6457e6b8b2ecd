namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>
        /// ReadPNR in the form the itinerary and order-approval pages call it: supplier first, then IsROE.
        /// </summary>
        public static void ReadPNR(string PNRNo, string Supplier, bool IsROE)
        {
            ReadPNR(PNRNo, IsROE, "", Supplier);
        }
    }
}
