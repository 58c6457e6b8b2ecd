/*
 * Adds a payment to the supplier's reservation workbench for the session's order. It loads the
 * AirResult and token from session, picks the amount, builds a JSON body and headers, posts them,
 * and reports success when the reply parses and holds no Error token anywhere.
 */
using System.Linq;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.Classes;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TravelPortNDC
{
    /// <summary>
    /// Adds the booking's payment to the supplier's reservation workbench before it is committed.
    /// </summary>
    public class TPNDC_AddPayment
    {
        /// <summary>
        /// Posts the payment (the booking's invoice amount, else the AirResult's total price, in
        /// TravelPortNDC_Currency) to TravelPortNDC_BaseURL/payment/reservationworkbench/{OrderID}/payments
        /// with the session's token; true when the reply carries no error.
        /// </summary>
        public static bool AddPaymentToBooking(PassengerDetailsRequest objPaxReq)
        {
            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
            string token = HttpContextHelper.Current.Session.GetString(En_Session.TPV11_TokenResponse.ToString()) ?? "";
            // The session may hold either the bare token or the whole token reply as JSON; in the
            // JSON case only its access_token is kept. A missing session entry gives an empty
            // bearer token.
            if (token.TrimStart().StartsWith("{"))
            {
                token = (string)JObject.Parse(token)["access_token"];
            }
            // An invoice amount of zero or less, or no request at all, falls back to the AirResult
            // total; e.g. InvoiceAmount 0 with TotalPrice 250 sends 250.
            decimal amount = objPaxReq != null && objPaxReq.InvoiceAmount > 0 ? objPaxReq.InvoiceAmount : objAirResult.TotalPrice;
            var body = new JObject
            {
                ["PaymentDetail"] = new JObject
                {
                    ["@type"] = "Payment",
                    ["Amount"] = new JObject { ["code"] = Shared.Value(Const_TravelPortNDC.TravelPortNDC_Currency), ["value"] = amount }
                }
            };
            var headers = new Dictionary<string, string>
            {
                { "Authorization", "Bearer " + token },
                { "XAUTH_TRAVELPORT_ACCESSGROUP", Shared.Value(Const_TravelPortNDC.TravelPortNDC_ACCESSGROUP) ?? "" },
                { "TraceId", objAirResult.TPTraceId ?? "" }
            };
            // TrimEnd makes a base URL with or without a trailing slash give one slash before the
            // path; OrderID is inserted as-is.
            string url = (Shared.Value(Const_TravelPortNDC.TravelPortNDC_BaseURL) ?? "").TrimEnd('/') + "/payment/reservationworkbench/" + objAirResult.OrderID + "/payments";
            string response = SupplierHttp.Post(url, body.ToString(Formatting.None), "application/json", headers, En_Provider.TravelPortNDC.ToString(), "AddPayment");
            JObject reply = JsonConvert.DeserializeObject<JObject>(response);
            // The "..Error" path searches every depth, so an Error property nested anywhere in the
            // reply gives false, as does a reply that deserializes to null.
            return reply != null && !reply.SelectTokens("..Error").Any();
        }
    }
}
