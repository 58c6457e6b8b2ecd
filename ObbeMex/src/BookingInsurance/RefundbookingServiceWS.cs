/*
 * Sells, changes or voids refund-protection cover through one shared HttpClient. The two Book
 * methods read a flight or hotel booking from session and POST a new sale, while
 * Patchrefundbooking and Voidrefundbooking act on an existing reference. All four go through Send,
 * which adds the vendor settings and a static currency to the details as JSON, attaches the auth
 * header, and logs the exchange on success, failure or exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using STPSessionHelper;
using TalviNex;
using TalviNex.BookingInsurance;
using TalviNex.SabreWebservices;
using ZentaVik;

namespace ObbeMex.BookingInsurance
{
    /// <summary>
    /// Refund protection sales: sold (POST RefundProtect_BaseURL), changed (PATCH
    /// RefundProtect_BaseURL/ReferenceId) and voided (DELETE RefundProtect_DeleteURL/ReferenceId),
    /// with RefundProtect_VendorCode, RefundProtect_ProductCode, RefundProtect_OfferingMethod and the
    /// RefundProtect_AuthToken header. Each call is logged (DBService); true when the service
    /// accepted it.
    /// </summary>
    public class RefundbookingServiceWS
    {
        /// <summary>
        /// A single static HttpClient serves every call, so connections are reused rather than
        /// opened per request.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();

        /// <summary>Sells the cover of the ticketed flight booking in session (AirResult, PassengerDetailsRequest).</summary>
        public static bool BookRefundBookingForFlight()
        {
            // Both session objects are read on each call, so the booking must already be stored
            // there.
            AirResult airResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
            PassengerDetailsRequest pax = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
            // Names come from the first passenger only; the ?. chain leaves them null when pax,
            // its list or the first entry is missing. The end date is the arrival of the last
            // journey. With FFFFFF, trailing zero fractions and their decimal point are dropped,
            // and zzz adds the offset, for example +04:00.
            var details = new BookingInsurancePassengerDetails
            {
                FirstName = pax?.PassengerDetails?.FirstOrDefault()?.FirstName,
                LastName = pax?.PassengerDetails?.FirstOrDefault()?.SurName,
                ProductPrice = airResult.NetPrice,
                InsuranceEndDate = airResult.AirResultFromTo.Last().ArrivalDateTime.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFzzz"),
                ReferenceId = airResult.PNRNo,
                SalesDate = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFzzz"),
                sold = true
            };
            // A flight sale is logged under the Flight module name.
            return Send(HttpMethod.Post, Shared.Value("RefundProtect_BaseURL"), details, En_STP_Module.Flight.ToString());
        }

        /// <summary>Sells the cover of the confirmed hotel booking in session (Hotel_Search_RQ).</summary>
        public static bool BookRefundBookingForHotel()
        {
            // The price is the selected original net total and the reference is the first room's
            // confirmation code, so RoomDetail needs at least one room or the index throws. No
            // passenger names are sent for a hotel sale.
            var hotel = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
            var details = new BookingInsurancePassengerDetails
            {
                ProductPrice = hotel.Selected_OrginalNetTotal,
                InsuranceEndDate = hotel.CheckOutDate.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFzzz"),
                ReferenceId = hotel.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode,
                SalesDate = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFzzz"),
                sold = true
            };
            return Send(HttpMethod.Post, Shared.Value("RefundProtect_BaseURL"), details, En_STP_Module.Hotel.ToString());
        }

        /// <summary>Changes the sale ReferenceId (a partly refunded booking): its new price, holder and end date.</summary>
        public static bool Patchrefundbooking(BookingInsurancePassengerDetails Request, string Module)
        {
            // sold is forced to true before the PATCH, whatever the caller set.
            Request.sold = true;
            // The reference is URL-escaped, for example "AB 12" becomes "AB%2012". A null
            // reference becomes an empty segment, leaving the base URL followed by a bare slash.
            return Send(HttpMethod.Patch, Shared.Value("RefundProtect_BaseURL") + "/" + Uri.EscapeDataString(Request.ReferenceId ?? ""), Request, Module);
        }

        /// <summary>Voids the whole sale of the booking reference.</summary>
        public static bool Voidrefundbooking(string ReferenceId)
        {
            // A void sends no body and is logged under the module name "Void".
            return Send(HttpMethod.Delete, Shared.Value("RefundProtect_DeleteURL") + "/" + Uri.EscapeDataString(ReferenceId ?? ""), null, "Void");
        }

        /// <summary>
        /// Null Details means no request content, and the log records an empty body.
        /// </summary>
        private static bool Send(HttpMethod Method, string Url, BookingInsurancePassengerDetails Details, string Module)
        {
            // currencyCode is always the static OBVATOStaticData.ST_Currency, not a value taken
            // from the booking.
            string body = Details == null ? "" : JsonConvert.SerializeObject(new
            {
                vendorCode = Shared.Value("RefundProtect_VendorCode"),
                productCode = Shared.Value("RefundProtect_ProductCode"),
                offeringMethod = Shared.Value("RefundProtect_OfferingMethod"),
                currencyCode = OBVATOStaticData.ST_Currency,
                firstName = Details.FirstName,
                lastName = Details.LastName,
                productPrice = Details.ProductPrice,
                insuranceEndDate = Details.InsuranceEndDate,
                bookingReference = Details.ReferenceId,
                salesDate = Details.SalesDate,
                sold = Details.sold
            });
            // Declared outside the try so the catch can log any reply text read before an
            // exception.
            string response = null;
            try
            {
                using (var message = new HttpRequestMessage(Method, Url))
                {
                    // TryAddWithoutValidation adds the token as given, skipping the header format
                    // checks.
                    message.Headers.TryAddWithoutValidation("X-RefundProtect-AuthToken", Shared.Value("RefundProtect_AuthToken"));
                    if (Details != null)
                    {
                        // UTF-8 JSON content is attached only when there are details, so a DELETE
                        // goes out bare.
                        message.Content = new StringContent(body, Encoding.UTF8, "application/json");
                    }
                    // .Result blocks until the reply arrives; network errors and timeouts surface
                    // as exceptions and reach the catch below.
                    using (HttpResponseMessage reply = client.SendAsync(message).Result)
                    {
                        // The body is read even for error statuses, so a failed request is logged
                        // with the service's own text.
                        response = reply.Content.ReadAsStringAsync().Result;
                        DBService.GenerateLog(body, response, 0, (reply.IsSuccessStatusCode ? En_ExecutionStatus.Success : En_ExecutionStatus.Failed).ToString(), Module, En_Provider.RefundProtect.ToString(), Method.Method);
                        // Any 2xx status counts as accepted; the body is never inspected.
                        return reply.IsSuccessStatusCode;
                    }
                }
            }
            catch (Exception ex)
            {
                // Because .Result wraps failures in AggregateException, the logged message is that
                // wrapper's text, and the method reports false rather than rethrowing.
                DBService.GenerateLog(body, response, 0, En_ExecutionStatus.Failed.ToString(), Module, En_Provider.RefundProtect.ToString(), Method.Method, ex.Message);
                return false;
            }
        }
    }
}
