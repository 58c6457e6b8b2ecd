/*
 * Decides whether a visitor should be redirected by looking up the country of their IP address
 * through a geolocation web API and comparing it with a target country. The API address, the key
 * and the redirect page come from configuration entries looked up by key name; a missing or
 * repeated entry makes the lookup throw before any request is sent. The first method fetches
 * through the shared Request helper, while the V1 variant makes its own GET and turns any later
 * error into false. Request performs a GET or a JSON POST and returns the body, or an empty string
 * on any failure.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;

namespace ZendeFen.Classes
{
    public class GeoLocation
    {
        public static bool VerifyRequestRedirectionGEOLocation(string CurrentURL, string IpAddress, string RedirectCountry)
        {
            bool IsRedirect = false;
            string commonString = "";

            string Key = TalviNex.OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "GeoLocation_API_Key").SingleOrDefault().Val;
            string url = TalviNex.OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "GeoLocation_API_URL").SingleOrDefault().Val;
            string ReirectURL = TalviNex.OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "Misc_IndianClientRedirectURL").SingleOrDefault().Val;

            // Values are joined without URL encoding; with url U, key K and IP A the request is
            // U?api_key=K&ip_address=A.
            commonString = url + "?api_key=" + Key + "&ip_address=" + IpAddress;
            string response = "";
            // false selects GET. An empty reply, which Request also returns on failure, leaves
            // IsRedirect false.
            response = Request(commonString, "", false);

            if (!string.IsNullOrEmpty(response))
            {
                JObject o = JObject.Parse(response);
                string countryCode = "";
                // The indexer gives null when country_code is absent, which is read as an empty
                // code; this method has no catch.
                countryCode = o["country_code"]?.ToString() ?? "";

                // The country match ignores case, and the URL check keeps a request already on the
                // redirect page from being sent there again.
                if (countryCode.ToLower() == RedirectCountry.ToLower() && CurrentURL != ReirectURL)
                {
                    IsRedirect = true;
                }
            }
            return IsRedirect;
        }

        /// <summary>
        /// Makes the same decision as above, but everything after the configuration lookup sits in
        /// one try, so a network error, bad JSON or a missing country_code returns false instead of
        /// throwing.
        /// </summary>
        public static bool VerifyRequestRedirectionGEOLocationV1(string CurrentURL, string IpAddress, string RedirectCountry)
        {
            bool IsRedirect = false;
            string commonString = "";

            string Key = TalviNex.OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "GeoLocation_API_Key").SingleOrDefault().Val;
            string url = TalviNex.OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "GeoLocation_API_URL").SingleOrDefault().Val;
            string ReirectURL = TalviNex.OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "Misc_IndianClientRedirectURL").SingleOrDefault().Val;

            commonString = url + "?api_key=" + Key + "&ip_address=" + IpAddress;

            string requestData = Convert.ToString(commonString);

            string response = "";
            string apiResult = string.Empty;
            try
            {
                Uri uri = new Uri(requestData);
                HttpWebResponse httpResponse = null;
                try
                {
                    HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(uri);
                    httpRequest.Accept = "text/xml,text/plain,text/html";
                    httpRequest.Method = "GET";
                    // No Timeout is set, so HttpWebRequest's default of 100 seconds applies.
                    httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                }
                catch (Exception ex)
                {
                }
                // If GetResponse threw, httpResponse is still null, so this line throws and the
                // outer catch yields false.
                Stream resStream = httpResponse.GetResponseStream();
                // ASCII decoding turns any non-ASCII byte into '?'.
                StreamReader readerv = new StreamReader(resStream, System.Text.Encoding.ASCII);
                string readerVs = readerv.ReadToEnd();
                response = readerVs.ToString();
                readerv.Close();

                if (!string.IsNullOrEmpty(response))
                {
                    JObject o = JObject.Parse(response);
                    string countryCode = "";
                    countryCode = o["country_code"].ToString();

                    if (countryCode.ToLower() == RedirectCountry.ToLower() && CurrentURL != ReirectURL)
                    {
                        IsRedirect = true;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return IsRedirect;
        }

        /// <summary>
        /// Sends url with GET, or with POST when ismethod is true, and returns the response body;
        /// request is the POST body and is not used for GET.
        /// </summary>
        public static string Request(string url, string request, bool ismethod)
        {
            string res = "";
            string Username = ObbeMex.Shared.Value("Booking_Username");
            string Password = ZentaVik.Encryptions.Decrypt_AESString(ObbeMex.Shared.Value("Booking_Password"));
            string coded = Username + ":" + Password;
            Stopwatch st = new Stopwatch();
            int timetaken = 0;

            HttpWebRequest webReq = null;
            HttpWebResponse webResp = null;
            StreamReader reader = null;
            string method = url.Split('?').First();

            Stream rs = null;
            try
            {
                webReq = (HttpWebRequest)WebRequest.Create(url);

                if (ismethod) //POST
                {
                    method = method.Replace("https://secure-distribution-xml.booking.com/2.4/xml/", "");
                    webReq.Method = "POST";
                    webReq.ContentType = "application/json";
                    // The body is ASCII-encoded, and ContentLength is set from its byte count
                    // before the request stream is opened, as HttpWebRequest requires.
                    byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(request);
                    webReq.ContentLength = byteArray.Length;
                    rs = webReq.GetRequestStream();
                    rs.Write(byteArray, 0, byteArray.Length);
                    rs.Close();
                }
                else //GET
                {
                    webReq.Method = "GET";
                    webReq.ContentType = "application/json";
                }
                try
                {
                    st.Start();
                    // Non-success status codes make GetResponse throw a WebException. It is
                    // swallowed here, webResp stays null, and the outer catch leaves res empty.
                    webResp = (HttpWebResponse)webReq.GetResponse();
                    st.Stop();
                    timetaken = (int)Math.Ceiling(st.Elapsed.TotalSeconds);
                    if (ismethod)
                        rs.Dispose();
                }
                catch (Exception ex)
                {
                }

                Stream resStream = webResp.GetResponseStream();

                reader = new StreamReader(webResp.GetResponseStream(), System.Text.Encoding.Default);
                // This reader replaces the one above, so the body is decoded as UTF-8 with
                // byte-order-mark detection.
                reader = new StreamReader(webResp.GetResponseStream());

                res = reader.ReadToEnd();
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // The null-conditional closes run whether or not the reader and the response were
                // ever created.
                reader?.Close();
                webResp?.Close();
            }
            // Empty on any failure, so callers cannot tell an error from an empty body.
            return res;
        }
    }
}
