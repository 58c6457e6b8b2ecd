using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.Classes;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;

namespace ObbeMex.Air.GTRSystem
{
    /// <summary>
    /// Reads a booking back from the supplier after booking or ticketing: its status, PNR and the
    /// passengers' ticket numbers, and writes them onto the session's AirResult and passengers.
    /// </summary>
    public class GTRSystem_BookingDetails
    {
        /// <summary>
        /// Posts {"booking_id"} to GTRSystem_URL/booking-details with the Apikey and Secretecode
        /// headers; an empty BookingId means the booking of the session's AirResult (OrderID, else
        /// its airline PNR). Returns the reply text.
        /// </summary>
        public static string GTRSystem_BookingDetailsRQ(string BookingId)
        {
            if (string.IsNullOrEmpty(BookingId))
            {
                AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
                BookingId = string.IsNullOrEmpty(objAirResult?.OrderID) ? objAirResult?.AirlinePNRNo : objAirResult.OrderID;
            }
            return Post("/booking-details", new JObject { ["booking_id"] = BookingId }.ToString(Formatting.None), "BookingDetails");
        }

        /// <summary>
        /// Posts the JSON body to GTRSystem_URL + Path with the Apikey and Secretecode headers;
        /// returns the reply text.
        /// </summary>
        internal static string Post(string Path, string Body, string RequestName)
        {
            var headers = new Dictionary<string, string>
            {
                { "apikey", Shared.Value(Const_GTRSystem.GTRSystem_Apikey) ?? "" },
                { "secretecode", Shared.Value(Const_GTRSystem.GTRSystem_Secretecode) ?? "" }
            };
            string url = (Shared.Value(Const_GTRSystem.GTRSystem_URL) ?? "").TrimEnd('/') + Path;
            return SupplierHttp.Post(url, Body, "application/json", headers, En_Provider.GTRSystem.ToString(), RequestName);
        }

        /// <summary>
        /// True when the reply's "status" is "success" and, when IsTicketing, every passenger in it
        /// has a ticket number. The PNR goes onto the AirResult, each ticket number onto the session
        /// passenger of the same first and last name; both are saved back when SaveToSession.
        /// </summary>
        public static bool GTRSystem_BookingDetailsRS(string Response, bool IsTicketing, bool SaveToSession)
        {
            var obj = JsonConvert.DeserializeObject<JObject>(Response);
            var data = obj?["data"];
            if (obj?["status"]?.ToString() != "success" || data == null || !data.HasValues)
            {
                return false;
            }
            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString()) ?? new AirResult();
            PassengerDetailsRequest objPaxReq = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString());
            if (data["pnr"] != null)
            {
                objAirResult.AirlinePNRNo = data["pnr"].ToString();
            }
            bool allTicketed = true;
            foreach (var passenger in data["passengers"] ?? new JArray())
            {
                string ticketNo = passenger["ticket_number"]?.ToString();
                if (string.IsNullOrEmpty(ticketNo))
                {
                    allTicketed = false;
                    continue;
                }
                PassengerDetails pax = objPaxReq?.PassengerDetails?.FirstOrDefault(p =>
                    string.Equals(p.FirstName, passenger["first_name"]?.ToString(), StringComparison.OrdinalIgnoreCase)
                    && string.Equals(p.LastName, passenger["last_name"]?.ToString(), StringComparison.OrdinalIgnoreCase));
                if (pax != null)
                {
                    pax.eTicketNumber = ticketNo;
                    pax.PNR_Ticket_List = new List<Ticket> { new Ticket { TicketNo = ticketNo, PaxName = pax.FirstName + " " + pax.LastName } };
                }
            }
            if (SaveToSession)
            {
                SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                if (objPaxReq != null)
                {
                    SessionHelper.SetObjectAsJson(En_Session.CompletedPaxDetails.ToString(), objPaxReq);
                }
            }
            return !IsTicketing || (allTicketed && data["passengers"] != null && data["passengers"].HasValues);
        }
    }
}
