using TalviNex.SabreWebservices;

namespace ObbeMex.Air.BraveVo
{
    /// <summary>
    /// BraveVo: updates the held booking before ticketing. The call goes through AirSupplierJson (setting BraveVo_URL).
    /// </summary>
    public class BraveVo_AirBookModify
    {
        public static bool AirBookModify()
        {
            return AirSupplierJson.Call("BraveVo", "AirBookModify", null, null);
        }
    }
}
