/*
 * Builds the sign-in request, wraps it in a SOAP makeRequest envelope and posts it through
 * SOAPService. It then unwraps the reply twice, first the SOAP body and then the XML text inside
 * it, and keeps the first Session_ID in the static config list. A reply without one raises an
 * exception and leaves the stored value unchanged.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using TalviNex;

namespace ObbeMex.Air.GoldMedal
{
    /// <summary>Opens a Gold Medal session and keeps its ID as the setting Goldmedal_SessionID.</summary>
    public class SigninWS
    {
        /// <summary>
        /// Signs in with Goldmedal_Username, Goldmedal_Password and Goldmedal_CompanyCode (the
        /// "signin" query of the makeRequest service at Goldmedal_URL) and stores the Session_ID
        /// the reply names in the cached settings, where the next request reads it.
        /// </summary>
        public static void SignIn()
        {
            // Escape turns characters such as < and & into entities, so a password containing them
            // cannot break the request XML.
            string xmlRequest = "<SignInRQ><UserName>" + System.Security.SecurityElement.Escape(Shared.Value("Goldmedal_Username")) + "</UserName>"
                + "<Password>" + System.Security.SecurityElement.Escape(Shared.Value("Goldmedal_Password")) + "</Password>"
                + "<CompanyCode>" + System.Security.SecurityElement.Escape(Shared.Value("Goldmedal_CompanyCode")) + "</CompanyCode></SignInRQ>";
            string envelope = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:prod=\"http://product.webservices.vtech.com\">"
                + "<soapenv:Header/><soapenv:Body><prod:makeRequest><prod:productCode>air</prod:productCode><prod:queryCode>signin</prod:queryCode>"
                + "<prod:requestXml><![CDATA[" + xmlRequest + "]]></prod:requestXml></prod:makeRequest></soapenv:Body></soapenv:Envelope>";
            string soapresp = SOAPService.Request(envelope, Shared.Value("Goldmedal_URL"), "signin", true);

            XNamespace soapenvNS = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace prodNS = "http://product.webservices.vtech.com";
            // responseXml carries a second XML document as text, so it is parsed again below; if
            // any element in this chain is missing, a NullReferenceException is thrown before the
            // Session_ID check.
            string responseXml = XDocument.Parse(soapresp).Element(soapenvNS + "Envelope").Element(soapenvNS + "Body")
                .Element(prodNS + "makeRequestResponse").Element(prodNS + "responseXml").Value;
            // Descendants searches at any depth, and the first Session_ID found wins.
            string sessionId = XDocument.Parse(responseXml).Descendants("Session_ID").Select(e => e.Value).FirstOrDefault();
            if (string.IsNullOrEmpty(sessionId))
            {
                throw new Exception("Gold Medal sign-in returned no Session_ID");
            }
            // The key is matched ignoring case, so an existing entry spelled differently is
            // updated rather than duplicated.
            var config = OBVATOStaticData.ObvatoConfig.FirstOrDefault(c => string.Equals(c.KeyName, "Goldmedal_SessionID", StringComparison.OrdinalIgnoreCase));
            if (config == null)
            {
                OBVATOStaticData.ObvatoConfig.Add(new MELTAFEN.Models.Config { KeyName = "Goldmedal_SessionID", Val = sessionId });
            }
            else
            {
                config.Val = sessionId;
            }
        }
    }
}
