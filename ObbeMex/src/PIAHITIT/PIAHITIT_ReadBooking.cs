using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.PIAHITIT
{
    /// <summary>
    /// PIA: reads the booking PNRNo back; null when refused. It is kept as the session's result, on which the void works. The call goes through AirSupplierJson (setting PIAHITIT_URL).
    /// </summary>
    public partial class PIAHITIT_ReadBooking
    {
        public static AirResult RetrievePNR(string PNRNo)
        {
            AirResult result = AirSupplierJson.ResultFor("PIAHITIT", "ReadBooking", new { PNRNo });
            if (result != null)
            {
                SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), result);
            }
            return result;
        }
    }
}
