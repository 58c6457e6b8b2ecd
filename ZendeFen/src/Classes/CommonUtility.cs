/*
 * Sends a blocking GET to the URL passed in as any object, times the call in whole seconds and
 * reads the body as ASCII text. The elapsed time and the body stay in locals. The method returns
 * nothing, and its two catches swallow every exception.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Web;

namespace ZendeFen.Classes
{
    public class CommonUtility
    {
        public static void GetResponse(object requestData1)
        {
            // Convert.ToString turns null into an empty string, which the Uri constructor rejects,
            // so null input ends in the outer catch.
            string requestData = Convert.ToString(requestData1);
            var timeTake = 0;
            var response = "";
            Stopwatch st = new Stopwatch();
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
                    // 600000 ms is a ten-minute limit.
                    httpRequest.Timeout = 600000;

                    st.Start();
                    httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                    st.Stop();
                    // Rounded up, so 0.2 s gives 1 and 1.0 s also gives 1.
                    timeTake = (int)Math.Ceiling(st.Elapsed.TotalSeconds);
                }
                catch (Exception ex)
                {
                }
                Stream resStream = httpResponse.GetResponseStream();
                StreamReader readerv = new StreamReader(resStream, System.Text.Encoding.ASCII);
                string readerVs = readerv.ReadToEnd();
                response = readerVs.ToString();
                readerv.Close();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
