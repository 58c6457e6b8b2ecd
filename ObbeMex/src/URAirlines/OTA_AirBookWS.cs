/*
 * Sends a ticketing request for the PNR held in the session's AirResult and copies the returned
 * ticket numbers onto the matching passengers. The request XML is built as one string and sent
 * through URAirlinesCommon.GetResponse. Before parsing, the reply has its default namespace text
 * removed.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.URAirlines
{
    /// <summary>
    /// UR Airlines: tickets the held booking of the session's AirResult: an OTA_AirBookModifyRQ for
    /// its PNR paid by direct bill (URAirlines_AgentID, URAirlines_CompanyShortName), sent to
    /// URAirlines_URL. The reply's ticket numbers go on the passengers (by ReferenceNo).
    /// </summary>
    public class OTA_AirBookWS
    {
        public static bool OTA_AirBookModifyRQ(PassengerDetailsRequest objPaxReq)
        {
            // The session must hold an AirResult; without one, res is null and reading PNRNo below
            // throws.
            AirResult res = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
            string agentId = Shared.Value("URAirlines_AgentID");
            // The PNR goes through SecurityElement.Escape, so quotes or ampersands in it keep the
            // ID attribute well formed.
            string request = "<OTA_AirBookModifyRQ xmlns='http://www.opentravel.org/OTA/2003/05' EchoToken='50987' TimeStamp='" + SabreUtility.ToSabreDateTime(DateTime.Now)
                + "' Target='" + Shared.Value("URAirlines_Target") + "' Version='2.001' SequenceNmbr='1' PrimaryLangID='En-us'>"
                + "<POS><Source AirlineVendorID='UD' ISOCountry='IQ' ISOCurrency='" + Shared.Value("URAirlines_Currency") + "'><RequestorID Type='5' ID='" + agentId + "'/></Source></POS>"
                + "<AirBookModifyRQ><BookingReferenceID Type='14' ID='" + System.Security.SecurityElement.Escape(res.PNRNo) + "'/><Fulfillment><PaymentDetails><PaymentDetail PaymentType='2'>"
                + "<DirectBill DirectBill_ID='" + agentId + "'><CompanyName CompanyShortName='" + Shared.Value("URAirlines_CompanyShortName") + "' Code='" + agentId + "'/></DirectBill>"
                + "</PaymentDetail></PaymentDetails></Fulfillment></AirBookModifyRQ></OTA_AirBookModifyRQ>";
            // Removing that exact xmlns text leaves the elements in no namespace, so plain names
            // such as Ticketing match them below.
            XDocument reply = XDocument.Parse(URAirlinesCommon.GetResponse(request, URAirlinesCommon.En_RequestName.OTA_AirBookModify).Replace("xmlns=\"http://www.opentravel.org/OTA/2003/05\"", ""));
            // Only Ticketing elements that carry a TicketDocumentNbr are kept.
            var tickets = reply.Descendants("Ticketing").Where(t => t.Attribute("TicketDocumentNbr") != null).ToList();
            // A null request or a null passenger list is treated as empty, so no passenger is
            // changed.
            foreach (PassengerDetails pax in objPaxReq?.PassengerDetails ?? new System.Collections.Generic.List<PassengerDetails>())
            {
                // Compares TravelerRefNumber with ReferenceNo as strings, and the first match
                // wins. With tickets for refs "1" and "2", passenger "2" gets the second number,
                // and a passenger with no match keeps the eTicketNumber it already had.
                pax.eTicketNumber = (string)tickets.FirstOrDefault(t => (string)t.Attribute("TravelerRefNumber") == pax.ReferenceNo)?.Attribute("TicketDocumentNbr") ?? pax.eTicketNumber;
            }
            // Returns true when any ticket number came back, even if none matched a passenger.
            return tickets.Count > 0;
        }
    }
}
