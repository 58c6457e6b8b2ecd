using System;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.SyriVik
{
    public partial class IndigoSession
    {
        /// <summary>Ends the IndiGo login of the session's result (its signature), through AirSupplierJson (setting Indigo_URL); true when the airline accepted.</summary>
        public static bool Logout()
        {
            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(Convert.ToString(En_Session.AirResult));
            return ObbeMex.Air.AirSupplierJson.Call("Indigo", "Logout", null, new { Signature = objAirResult?.Indigo_Signature });
        }
    }
}
