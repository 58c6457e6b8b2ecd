using System;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;

namespace VALDEDOR
{
    /// <summary>
    /// The GetCurrentXRate call of the BiletBank web service (BilletBank_URL), signed in with the
    /// agency's BilletBank_Username, BilletBank_Password and BilletBank_ClientName.
    /// </summary>
    public static class BilletBank_GetCurrentXRate
    {
        /// <summary>
        /// The SOAP answer (the current exchange rates between the two currencies); null when no
        /// URL is set or the call fails.
        /// </summary>
        public static string BilletBank_GetCurrentXRateRQ(string BaseCurrency, string QuoteCurrency)
        {
            string url = ObbeMex.Shared.Value("BilletBank_URL");
            if (string.IsNullOrEmpty(url))
                return null;
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace tempuri = "http://tempuri.org/";
            var envelope = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap),
                new XElement(soap + "Body", new XElement(tempuri + "GetCurrentXRate",
                    new XElement(tempuri + "UserName", ObbeMex.Shared.Value("BilletBank_Username")),
                    new XElement(tempuri + "Password", ObbeMex.Shared.Value("BilletBank_Password")),
                    new XElement(tempuri + "ClientName", ObbeMex.Shared.Value("BilletBank_ClientName")),
                    new XElement(tempuri + "BaseCurrency", BaseCurrency),
                    new XElement(tempuri + "QuoteCurrency", QuoteCurrency))));
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    var content = new StringContent(envelope.ToString(), Encoding.UTF8, "text/xml");
                    content.Headers.Add("SOAPAction", "\"http://tempuri.org/GetCurrentXRate\"");
                    return client.PostAsync(url, content).Result.Content.ReadAsStringAsync().Result;
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("BilletBank_GetCurrentXRateRQ", ex);
                return null;
            }
        }
    }
}
