using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Fz
{
    /// <summary>
    /// FlyDubai (V3): pays and confirms the held booking in one call. The call goes through AirSupplierJson (setting FlyDubai_URL).
    /// </summary>
    public class FzV3Book
    {
        public static bool ProcessFOP(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("FlyDubai", "ProcessFOP", objPaxReq, null);
        }
    }
}
