using System;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.URAirlines
{
    /// <summary>
    /// UR Airlines: reads the booking PNRNo back (an OTA_ReadRQ with URAirlines_AgentID as requestor,
    /// sent to URAirlines_URL); its OTA_AirBookRS is read as Fly Baghdad's (OTA_ReadWS.ToMyAirResult).
    /// </summary>
    public partial class OTA_ReadWS
    {
        /// <summary>The booking's reply (OTA_AirBookRS).</summary>
        public static string OTA_ReadRQ(string PNRNo)
        {
            string request = "<OTA_ReadRQ xmlns='http://www.opentravel.org/OTA/2003/05' EchoToken='50987' TimeStamp='" + SabreUtility.ToSabreDateTime(DateTime.Now)
                + "' Target='" + Shared.Value("URAirlines_Target") + "' Version='2.001' SequenceNmbr='1' PrimaryLangID='En-us'>"
                + "<POS><Source AirlineVendorID='UD' ISOCountry='IQ' ISOCurrency='" + Shared.Value("URAirlines_Currency") + "'><RequestorID Type='5' ID='" + Shared.Value("URAirlines_AgentID") + "'/></Source></POS>"
                + "<UniqueID Type='14' ID='" + System.Security.SecurityElement.Escape(PNRNo) + "'/></OTA_ReadRQ>";
            return URAirlinesCommon.GetResponse(request, URAirlinesCommon.En_RequestName.OTA_Read);
        }

        public static AirResult ToMyAirResult(string Response, bool IsTicketing)
        {
            return Flybaghdad.OTA_ReadWS.ToMyAirResult(Response);
        }
    }
}
