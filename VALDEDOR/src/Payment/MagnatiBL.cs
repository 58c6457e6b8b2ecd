/*
 * Sends a card authorisation request for the paid amount to an ECR web service on localhost as a
 * form POST, then reads the XML reply. The amount is sent in minor units and the cart id as the
 * retrieval reference; the other fields are fixed values. Reply fields are read from clsMembers
 * elements in the tempuri.org namespace. The task returns no value, and a non-success status or
 * any exception is written to the console and rethrown.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System;
using System.Xml.Linq;
using System.Net.Mail;

namespace VALDEDOR.Payment
{
    public class MagnatiBL
    {
        public static async Task Magnati_BLAsync(Dictionary<string, dynamic> pgparameter)
        {
            HttpClient client = new HttpClient();

            // Converts the amount to minor units using banker's rounding, so 12.50 gives 1250 and
            // 0.125 gives 12, because 12.5 rounds to even; the result is written with the
            // invariant culture.
            var amoudecimal = Convert.ToDecimal(pgparameter["pg_paidAmount"]);
            // cartid must hold a string at runtime, since the dynamic value fills the string slot
            // of a KeyValuePair<string, string>.
            var val = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("Amount", Convert.ToString((long)Math.Round(amoudecimal * 100), System.Globalization.CultureInfo.InvariantCulture)),
                new KeyValuePair<string, string>("TerminalId", "<TERMINAL_ID>"),
                new KeyValuePair<string, string>("TransType", "1"),
                new KeyValuePair<string, string>("TxnComplitionAmount", "1"),
                new KeyValuePair<string, string>("TIPAmount", "1"),
                new KeyValuePair<string, string>("OrgionalRcptNum", "123"),
                new KeyValuePair<string, string>("ECRRcptNum", "234676"),
                new KeyValuePair<string, string>("RetRefNo", pgparameter["cartid"])
            };

            // The pairs are sent as an application/x-www-form-urlencoded body.
            FormUrlEncodedContent content = new FormUrlEncodedContent(val);
            // HTTP POST
            string POSServerURL = "http://localhost/FABECRWeb/ECRWebService.asmx/Web_VFI_GetAuth";
            try
            {
                HttpResponseMessage response = await client.PostAsync(POSServerURL, content);

                if (response.IsSuccessStatusCode)
                {
                    var contents = await response.Content.ReadAsStringAsync();
                    XDocument responseXML = XDocument.Parse(contents);
                    XNamespace nses = "http://tempuri.org/";
                    // XDocument.Elements looks only at the root, so the loop body runs only when
                    // the root element itself is clsMembers in the tempuri.org namespace.
                    if (responseXML.Elements(nses + "clsMembers") != null)
                    {
                        foreach (var tem in responseXML.Elements(nses + "clsMembers"))
                        {
                            if (tem.Element(nses + "VFI_ECRRcptNum") != null)
                            {
                                string strECRRecptNo = tem.Element(nses + "VFI_ECRRcptNum").Value.ToString();
                            }
                            if (tem.Element(nses + "VFI_Amount") != null)
                            {
                                string strRefAmount = tem.Element(nses + "VFI_Amount").Value.ToString();
                            }
                            if (tem.Element(nses + "VFI_DomesticCurr") != null)
                            {
                                string strDomesticCurr = tem.Element(nses + "VFI_DomesticCurr").Value.ToString();
                            }
                            if (tem.Element(nses + "VFI_RespMess") != null)
                            {
                                string strRespMess = tem.Element(nses + "VFI_RespMess").Value.ToString();

                            }
                            if (tem.Element(nses + "VFI_CardSchemeName") != null)
                            {
                                string strCappSchema = tem.Element(nses + "VFI_CardSchemeName").Value.ToString();
                            }
                            if (tem != null && tem.Element(nses + "VFI_CardNum") != null)
                            {
                                // Substring(12) keeps everything from the thirteenth character,
                                // which is the last four digits of a 16-digit number; a value
                                // shorter than 12 characters throws ArgumentOutOfRangeException,
                                // which the catch rethrows.
                                string strcappMaskNumber = tem.Element(nses + "VFI_CardNum").Value.ToString().Substring(12);
                            }
                            if (tem != null && tem.Element(nses + "VFI_OrgionalRcptNum") != null)
                            {
                                string strOrginRef = tem.Element(nses + "VFI_OrgionalRcptNum").Value.ToString();
                            }
                        }
                    }
                    // A success status returns here, so EnsureSuccessStatusCode below runs only
                    // for failures and always throws HttpRequestException.
                    return;
                }
                response.EnsureSuccessStatusCode();
            }
            catch (Exception ex)
            {

                // The message goes to the console and the exception is rethrown unchanged, so
                // callers see network, XML parse and status errors alike.
                Console.WriteLine(ex.Message);
                throw;
            }
        }
    }
}
