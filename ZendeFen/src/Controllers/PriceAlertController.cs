/*
 * Forwards stored price alerts to a remote HTTP API as JSON, but only inside an optional daily
 * time window. Settings, credentials and the base URL come from Shared.Value, and the alerts come
 * from PriceAlertBL.fetchlstpricealert. Each alert becomes an anonymous object with defaults for
 * missing values and is POSTed in one request. After that it calls
 * PriceAlertBL.deletepricealertbydata, whether or not anything was sent.
 */
using Hangfire.Server;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using VALDEDOR.PriceAlert;
using MELTAFEN.Models;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace ZendeFen.Controllers
{
    public class PriceAlertController : Controller
    {
         /// <summary>
         /// Static, so it can be called without a controller instance, for example from a scheduled
         /// job.
         /// </summary>
         public static void CheckCurrentPriceFromAPI()
        {
            // A missing or null setting becomes an empty string, so the window test below only has
            // to check for empty.
            string PriceAlert_StartTime = string.IsNullOrEmpty(Shared.Value("PriceAlert_StartTime")) ? "" : Shared.Value("PriceAlert_StartTime");
            string PriceAlert_EndTime = string.IsNullOrEmpty(Shared.Value("PriceAlert_EndTime")) ? "" : Shared.Value("PriceAlert_EndTime");
            string PriceAlert_UserName = string.IsNullOrEmpty(Shared.Value("PriceAlert_UserName")) ? "" : Shared.Value("PriceAlert_UserName");
            string PriceAlert_Password = string.IsNullOrEmpty(Shared.Value("PriceAlert_Password")) ? "" : Shared.Value("PriceAlert_Password");
            string AWSS3_OptionalUrl = string.IsNullOrEmpty(Shared.Value("AWSS3_OptionalUrl")) ? "" : Shared.Value("AWSS3_OptionalUrl");

            bool blnAllow = false;

            // If both bounds are empty there is no window and sending is always allowed; if either
            // one is set, both must parse as times.
            if (string.IsNullOrEmpty(PriceAlert_StartTime) && string.IsNullOrEmpty(PriceAlert_EndTime))
            {
                blnAllow = true;
            }
            else
            {
                // Formatting the current time as HH:mm and parsing it back puts it on today's date
                // at minute precision, the same way the configured bounds are parsed.
                var request = DateTime.Now.ToString("HH:mm");

                var startHour = Convert.ToDateTime(PriceAlert_StartTime);
                var endHour = Convert.ToDateTime(PriceAlert_EndTime);
                var todaytime = Convert.ToDateTime(request);
            // Both comparisons are strict. With 09:00 to 17:00, 12:30 is allowed but exactly 09:00
            // is not. A window that crosses midnight, such as 22:00 to 02:00, never allows
            // sending.
            if (startHour < todaytime && endHour > todaytime)
            {
                blnAllow = true;
            }
            }


            var lstPriceAlert=PriceAlertBL.fetchlstpricealert();
            if (lstPriceAlert != null && lstPriceAlert.Count > 0 && blnAllow==true)
            {
                List<object> lst = new List<object>();

                for (int i = 0; i < lstPriceAlert.Count(); i++)
                {
                   
                        // A null DayFrom or DayTo is sent as 0, and a null SpecificDate is sent as
                        // an empty string.
                        lst.Add(new
                        {
                            PricingAlertID=lstPriceAlert[i].PricingAlertID,
                            RouteType = lstPriceAlert[i].RouteType,
                            FromAirport = lstPriceAlert[i].FromAirport,
                            ToAirport = lstPriceAlert[i].ToAirport,
                            DayFrom = lstPriceAlert[i].DayFrom.HasValue ? lstPriceAlert[i].DayFrom : 0,
                            DayTo = lstPriceAlert[i].DayTo.HasValue ? lstPriceAlert[i].DayTo : 0,
                            SpecificDate = lstPriceAlert[i].SpecificDate.HasValue ? lstPriceAlert[i].SpecificDate.ToString() : string.Empty,
                            FlightNumber = lstPriceAlert[i].FlightNumber,
                            Suppliers = lstPriceAlert[i].Suppliers,
                            IsDirectFlight= lstPriceAlert[i].IsDirectFlight,

                        });
                    
                }
                // Serializes to a single object whose PriceAlert property holds the array of
                // alerts.
                var RQ_PRICE_ALERT = new { PriceAlert = lst.ToArray() };
                try
                {
                    int timetaken = 0;
                    Stopwatch stopWatch = new Stopwatch();
                    string JsonRequest = string.Empty;
                    string v_out = JsonConvert.SerializeObject(RQ_PRICE_ALERT);
                    HttpWebRequest hRQ = null;
                    WebResponse hresp = null;
                    byte[] data = UTF8Encoding.UTF8.GetBytes(v_out);
                    hRQ = (HttpWebRequest)WebRequest.Create(AWSS3_OptionalUrl + "/Api/TravelApi/PriceAlertAPI");
                    hRQ.Method = "POST";
                    hRQ.ContentType = "application/json";
                    hRQ.Headers.Add("UserName", PriceAlert_UserName);
                    hRQ.Headers.Add("Password", PriceAlert_Password);
                    try
                    {
                        Stream stream = hRQ.GetRequestStream();
                        stream.Write(data, 0, data.Length);
                        stream.Close();
                        // The stopwatch starts only after the body is written, so it times just
                        // the wait for the response. It is rounded up to whole seconds, so 1.2 s
                        // becomes 2.
                        stopWatch.Start();
                        hresp = hRQ.GetResponse();
                        stopWatch.Stop();
                        timetaken = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
                    }

                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
            // Runs even when the time window blocked sending or the request threw, because those
            // exceptions are caught above.
            PriceAlertBL.deletepricealertbydata();
        }
    }

}
