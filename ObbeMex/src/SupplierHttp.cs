/*
 * Post builds one request message, sends it on a shared HttpClient under a timeout taken from
 * settings, reads the reply text and only then checks the status. Success and failure are both
 * logged with the elapsed seconds. PostSoap is Post with the SOAP 1.1 content type and action
 * header.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Reflection;
using System.Text;
using TalviNex;
using ZentaVik;

namespace ObbeMex.Air
{
    /// <summary>
    /// The one transport of the supplier helpers: posts the request the adapter built to the
    /// supplier's URL, logs request and reply (DBService), and hands the reply text back. A failed
    /// connection or an HTTP error status is raised as the provider's web-connection error.
    /// </summary>
    public static class SupplierHttp
    {
        /// <summary>
        /// One client serves every call, so headers and timeout go on each message and token, never
        /// on the client.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();

        public static string Post(string Url, string Body, string ContentType, IDictionary<string, string> Headers, string Provider, string RequestName, int MultiSupplierId = 0)
        {
            string response = null;
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, Url))
                {
                    // A null body goes out as an empty UTF-8 string.
                    message.Content = new StringContent(Body ?? "", Encoding.UTF8, ContentType);
                    if (Headers != null)
                    {
                        foreach (var header in Headers)
                        {
                            // A header the request collection refuses, such as a content header,
                            // is tried on the content instead; a header both refuse is dropped
                            // without error.
                            if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                            {
                                message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                            }
                        }
                    }
                    // The setting is in seconds with "60" as its fallback, and when it runs out
                    // the send is cancelled and lands in the catch.
                    int timeout = Shared.Value<int>("MISC_FlightTimeoutSeconds", "60");
                    using (var cts = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(timeout)))
                    using (HttpResponseMessage reply = client.SendAsync(message, cts.Token).Result)
                    {
                        // The body is read before the status check, so the log keeps an error
                        // reply's text too.
                        response = reply.Content.ReadAsStringAsync().Result;
                        reply.EnsureSuccessStatusCode();
                    }
                }
                sw.Stop();
                // Seconds are rounded up, e.g. 0.2 s logs as 1 and 1.0 s as 1.
                DBService.GenerateLog(Body, response, (int)Math.Ceiling(sw.Elapsed.TotalSeconds), En_ExecutionStatus.Success.ToString(), En_STP_Module.Flight.ToString(), Provider, RequestName, "Successful");
                return response;
            }
            catch (Exception ex)
            {
                sw.Stop();
                DBService.GenerateLog(Body, response, (int)Math.Ceiling(sw.Elapsed.TotalSeconds), En_ExecutionStatus.Error.ToString(), En_STP_Module.Flight.ToString(), Provider, RequestName, ex.Message);
                // Callers receive a new plain Exception whose message is built by ErrorHandling
                // from the original exception.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebConnectionForRS, MethodBase.GetCurrentMethod(), ex, Provider));
            }
        }

        /// <summary>A SOAP 1.1 post: text/xml with the SOAPAction header.</summary>
        public static string PostSoap(string Url, string Envelope, string SoapAction, string Provider, string RequestName)
        {
            // The action is wrapped in double quotes, e.g. urn:Book goes out as "urn:Book".
            return Post(Url, Envelope, "text/xml", new Dictionary<string, string> { { "SOAPAction", "\"" + SoapAction + "\"" } }, Provider, RequestName);
        }
    }
}
