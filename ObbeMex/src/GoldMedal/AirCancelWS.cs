/*
 * Sends cancel and void requests to the Gold Medal service. Each public method builds an inner OTA
 * XML string with escaped values. MakeRequest adds the session id, wraps the request in a SOAP
 * makeRequest envelope, posts it and parses the inner reply, and Outcome turns that reply into
 * Success or an error text. A sign-in happens first when no session id is configured.
 */
using System;
using System.Linq;
using System.Security;
using System.Xml.Linq;

namespace ObbeMex.Air.GoldMedal
{
    /// <summary>Gold Medal cancel and void: the "cancel" and "voidticket" queries of the makeRequest service at Goldmedal_URL.</summary>
    public static class AirCancelWS
    {
        /// <summary>Cancels the booking; "Success" when the reply has no Error element, else the error text.</summary>
        public static string CancelPNR(string PNRNo, string BookingReferenceID, string CreationDate)
        {
            // Every value goes through SecurityElement.Escape, so quotes, ampersands and angle
            // brackets cannot break the markup.
            string xmlRequest = "<OTA_CancelRQ><UniqueID ID=\"" + SecurityElement.Escape(PNRNo) + "\"/>"
                + "<BookingReferenceID ID=\"" + SecurityElement.Escape(BookingReferenceID) + "\"/>"
                + "<TPA_Extensions><CreationDate>" + SecurityElement.Escape(CreationDate) + "</CreationDate></TPA_Extensions></OTA_CancelRQ>";
            return Outcome(MakeRequest("cancel", xmlRequest));
        }

        /// <summary>
        /// Voids the tickets of the travellers named (comma-separated ids and names, in the same
        /// order); "Success" when the reply has no Error element, else the error text.
        /// </summary>
        public static string VoidTicket(string PNRNo, string BookingReferenceID, string CreationDate, string TravellerIds, string FirstNames, string LastNames)
        {
            // Null lists become empty strings, and splitting an empty string still gives one empty
            // item, so at least one Traveler element is always sent.
            string[] ids = (TravellerIds ?? "").Split(',');
            string[] firstNames = (FirstNames ?? "").Split(',');
            string[] lastNames = (LastNames ?? "").Split(',');
            // Names are paired with ids by position, missing names become empty and extra names
            // are ignored. For example, ids 1,2 with first names A give the second traveler an
            // empty GivenName.
            string travellers = string.Concat(ids.Select((id, i) => "<Traveler TravelerID=\"" + SecurityElement.Escape(id) + "\">"
                + "<GivenName>" + SecurityElement.Escape(i < firstNames.Length ? firstNames[i] : "") + "</GivenName>"
                + "<Surname>" + SecurityElement.Escape(i < lastNames.Length ? lastNames[i] : "") + "</Surname></Traveler>"));
            string xmlRequest = "<OTA_VoidTicketRQ><UniqueID ID=\"" + SecurityElement.Escape(PNRNo) + "\"/>"
                + "<BookingReferenceID ID=\"" + SecurityElement.Escape(BookingReferenceID) + "\"/>"
                + "<Travelers>" + travellers + "</Travelers>"
                + "<TPA_Extensions><CreationDate>" + SecurityElement.Escape(CreationDate) + "</CreationDate></TPA_Extensions></OTA_VoidTicketRQ>";
            return Outcome(MakeRequest("voidticket", xmlRequest));
        }

        private static XDocument MakeRequest(string queryCode, string xmlRequest)
        {
            // An empty Goldmedal_SessionID triggers SignIn, after which the setting is read again
            // and used as it then stands.
            string sessionId = Shared.Value("Goldmedal_SessionID");
            if (string.IsNullOrEmpty(sessionId))
            {
                SigninWS.SignIn();
                sessionId = Shared.Value("Goldmedal_SessionID");
            }
            // The session id is inserted as the first child of TPA_Extensions by text replacement.
            // Escaped values cannot contain that tag, so only the builders' own element is
            // matched.
            xmlRequest = xmlRequest.Replace("<TPA_Extensions>", "<TPA_Extensions><Session_ID>" + SecurityElement.Escape(sessionId) + "</Session_ID>");
            // The inner request travels as CDATA, so the envelope parser treats it as text.
            string envelope = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:prod=\"http://product.webservices.vtech.com\">"
                + "<soapenv:Header/><soapenv:Body><prod:makeRequest><prod:productCode>air</prod:productCode><prod:queryCode>" + queryCode + "</prod:queryCode>"
                + "<prod:requestXml><![CDATA[" + xmlRequest + "]]></prod:requestXml></prod:makeRequest></soapenv:Body></soapenv:Envelope>";
            string soapresp = SOAPService.Request(envelope, Shared.Value("Goldmedal_URL"), queryCode, true);
            XNamespace soapenvNS = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace prodNS = "http://product.webservices.vtech.com";
            // A missing envelope element throws a NullReferenceException straight to the caller,
            // since nothing here catches it.
            string responseXml = XDocument.Parse(soapresp).Element(soapenvNS + "Envelope").Element(soapenvNS + "Body")
                .Element(prodNS + "makeRequestResponse").Element(prodNS + "responseXml").Value;
            return XDocument.Parse(responseXml);
        }

        private static string Outcome(XDocument reply)
        {
            // The first Error at any depth decides the result, and its Value joins all of its text
            // content.
            XElement error = reply.Descendants("Error").FirstOrDefault();
            return error == null ? "Success" : "Error: " + error.Value;
        }
    }
}
