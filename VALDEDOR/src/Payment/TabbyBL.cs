/*
 * Builds, sends and reads checkout, payment lookup and capture calls to the Tabby API, turning the
 * JSON replies into string-keyed dictionaries for the caller. Checkout reads the current product
 * module's booking and contact details from session, builds a payment payload with the amount,
 * cart id and callback URLs, posts it and returns the session id and redirect URL. GetPayment
 * later fetches a payment by id and adds its status, order reference, amount and description to
 * the caller's dictionary. CapturePayment then takes that same dictionary, posts a capture and
 * maps the resulting status to success or failure. Response carries all HTTP traffic using a
 * bearer secret key and base URL from configuration, logging each exchange, while PaymentIdSegment
 * checks and escapes ids before they enter a URL path.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.Insurance;
using TalviNex.Model;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Xml;
using AirSearch = TalviNex.SabreWebservices.AirSearch;
using FareLocation = TalviNex.SabreWebservices.FareLocation;
using PassengerDetailsRequest = TalviNex.Hotel.PassengerDetailsRequest;

namespace VALDEDOR.Payment
{
   /// <summary>
   /// Holds no fields; every call works only from its arguments, session values and configuration
   /// settings, so calls share no state here.
   /// </summary>
   public static class TabbyBL
    {
        /// <summary>
        /// pgperameter must hold en_stp_module, pg_paidAmount, cartid, currency and success_url,
        /// plus amount for Insurance when present. On success the result has id, IsSuccess and,
        /// when a redirect is offered, redirect_url. Count steers a single re-send: when a redirect
        /// URL is present and Count is not 1, the whole checkout is sent again with Count 1.
        /// </summary>
        public static Dictionary<string, object> Checkout(Dictionary<string, dynamic> pgperameter,int Count)
        {
            bool IsSuccess = false;
            Dictionary<string, object> dict = new Dictionary<string, object>();
            string PGStatus = "";
            // Read once per call from configuration and sent as merchant_code in the body.
            string MerchantCode= Shared.Value("Tabby_MerchantCode");
            try
            {
                // The stored value is cast to En_STP_Module and turned into its name, so each
                // branch below compares enum names as strings. A module matching no branch leaves
                // the contact strings and rep_request empty, and the payment is still sent with
                // those empty values.
                var en_stp_module = Convert.ToString((En_STP_Module)pgperameter["en_stp_module"]);
                string Email = "";
                string FirstName = "";
                string LastName = "";
                string Mobileno = "";
                string rep_request = "";
                // Each branch below fills Mobileno, Email, FirstName and LastName for the buyer
                // block. Branches that read a PassengerDetails list take index 0, so an empty list
                // throws, and the catch at the end logs and rethrows.
                if (en_stp_module == En_STP_Module.Hotel.ToString())
                {
                    Hotel_Search_RQ Hotelcartdetails = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelSearch.ToString());
                    PassengerDetailsRequest passengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.guestBookingModel.ToString());
                    // Phone and email are trimmed here, so a null phone or email in session throws
                    // instead of being sent.
                    Mobileno = passengerDetailsRequest.Phone_PhoneNumber.Trim();
                    Email = passengerDetailsRequest.Email.Trim();
                    FirstName = passengerDetailsRequest.PassengerDetails[0].FirstName.Trim();
                    // Unlike the first name, the surname is used as stored, so surrounding spaces
                    // stay in the name sent to the gateway.
                    LastName = passengerDetailsRequest.PassengerDetails[0].SurName;
                    List<object> buyers = new List<object>();
                    var buyer = new
                    {
                        name = FirstName + " " + LastName,
                        first_name = FirstName,
                        last_name = LastName,
                        dob = passengerDetailsRequest.PassengerDetails[0].DateOfBirth
                    };
                    buyers.Add(buyer);
                    List<object> items = new List<object>();
                    // Stay details ride in the title, description, category and reference fields:
                    // hotel name, address, city, check-in, check-out and room count.
                    var item = new
                    {
                        title = Hotelcartdetails.HotelName,
                        description = Hotelcartdetails.HotelAddress,
                        category = Hotelcartdetails.HotelCityName,
                        reference_id = Hotelcartdetails.CheckInDate,
                        reference_id1= Hotelcartdetails.CheckOutDate,
                        reference_id2= Hotelcartdetails.Rooms,
                    };
                    items.Add(item);
                    // rep_request is only ever placed into payment.headers.Content_Type of the
                    // body built further down.
                    rep_request = JsonConvert.SerializeObject(new { items = items.ToArray(), buyers = buyers.ToArray() });
                }
                else if (en_stp_module == En_STP_Module.Flights.ToString())
                {
                    AirResult Flightcartdetails = SessionHelper.GetObjectFromJson<AirResult>(En_Session.FlightCartDetails.ToString());
                    AirSearch Flightsearchdetails = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.Flightsearchdetails.ToString());
                    TalviNex.SabreWebservices.PassengerDetailsRequest passengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.FlightPassengerDetails.ToString());
                    Mobileno = passengerDetailsRequest.Phone_PhoneNumber.Trim();
                    Email = passengerDetailsRequest.Email.Trim();
                    FirstName = passengerDetailsRequest.PassengerDetails[0].FirstName.Trim();
                    LastName = passengerDetailsRequest.PassengerDetails[0].SurName;
                    List<object> buyers = new List<object>();
                    var buyer = new
                    {
                        name = FirstName + " " + LastName,
                        first_name = FirstName,
                        last_name = LastName,
                        dob = passengerDetailsRequest.PassengerDetails[0].DateOfBirth
                    };
                    buyers.Add(buyer);
                    List<object> items = new List<object>();
                    // Gives one item per leg of the search, so a trip searched with two legs
                    // produces two entries under flights.
                    foreach (FareLocation farelocations in Flightsearchdetails.FareLocations)
                    {
                        var item = new
                        {
                            title = farelocations.DepartureLocation,
                            description = farelocations.ArrivalLocation,
                            category = farelocations.DepartureOn,
                        };
                        items.Add(item);
                    }
                    rep_request = JsonConvert.SerializeObject(new { flights = items.ToArray(), buyers = buyers.ToArray() });
                }
                else if (en_stp_module == En_STP_Module.Insurance.ToString())
                {
                    Ins_Search_RQ Hotelcartdetails = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                    TalviNex.Insurance.PassengerDetailsRequest passengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(En_Session.PassengerDetailRequest.ToString());
                    Mobileno = passengerDetailsRequest.Phone_PhoneNumber.Trim();
                    Email = passengerDetailsRequest.Email.Trim();
                    FirstName = passengerDetailsRequest.PassengerDetails[0].FirstName.Trim();
                    LastName = passengerDetailsRequest.PassengerDetails[0].SurName;
                    List<object> buyers = new List<object>();
                    var buyer = new
                    {
                        name = FirstName + " " + LastName,
                        first_name = FirstName,
                        last_name = LastName,
                        dob = passengerDetailsRequest.PassengerDetails[0].DateOfBirth,
                        title = "P",
                    };
                    buyers.Add(buyer);
                    List<object> items = new List<object>();
                    var item = new
                    {
                        title = Hotelcartdetails.PlanCode,
                        description = Hotelcartdetails.DepartureDate,
                        category = Hotelcartdetails.ReturnDate,
                        reference_id = pgperameter.ContainsKey("amount")? pgperameter["amount"]: pgperameter["pg_paidAmount"],

                    };
                    items.Add(item);
                    rep_request = JsonConvert.SerializeObject(new { plans = items.ToArray(), buyers = buyers.ToArray() });
                }
                else if (en_stp_module == En_STP_Module.MeetGreet.ToString())
                {
                    TalviNex.MeetGreet.MeetGreet_Search_RQ Hotelcartdetails = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.MeetGreetCartDetails.ToString());
                    TalviNex.MeetGreet.PassengerDetailsRequest passengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.PassengerDetailsRequest>(En_Session.MeetGreetPassengerDetails.ToString());
                    Mobileno = passengerDetailsRequest.Phone_PhoneNumber.Trim();
                    Email = passengerDetailsRequest.Email.Trim();
                    FirstName = passengerDetailsRequest.PassengerDetails[0].FirstName.Trim();
                    LastName = passengerDetailsRequest.PassengerDetails[0].SurName;
                    // For this module both registered_since and loyalty_level carry the travel
                    // date in yyyy-MM-dd form rather than customer data.
                    var buyer = new
                    {
                        name = FirstName + " " + LastName,
                        is_existing_customer = false,
                        registered_since = Hotelcartdetails.TravelDate.ToString("yyyy-MM-dd"),
                        loyalty_level = Hotelcartdetails.TravelDate.ToString("yyyy-MM-dd"),
                    };
                    rep_request = JsonConvert.SerializeObject(new { order = buyer });
                }
                else if (en_stp_module == En_STP_Module.Visa.ToString())
                {
                    TalviNex.Visa.Visa_Search_RQ Hotelcartdetails = SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(En_Session.VisaCartDetails.ToString());
                    TalviNex.Visa.PassengerDetailsRequest passengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.Visa.PassengerDetailsRequest>(En_Session.VisaPassengerDetails.ToString());
                    Mobileno = passengerDetailsRequest.Phone_PhoneNumber.Trim();
                    Email = passengerDetailsRequest.Email.Trim();
                    FirstName = passengerDetailsRequest.PassengerDetails[0].FirstName.Trim();
                    LastName = passengerDetailsRequest.PassengerDetails[0].SurName;
                    var buyer = new
                    {
                        name = FirstName + " " + LastName,
                        is_existing_customer = false,
                        registered_since = Hotelcartdetails.VisaDepartureDate.ToString("yyyy-MM-dd"),
                        loyalty_level = Hotelcartdetails.VisaDepartureDate.ToString("yyyy-MM-dd"),
                    };
                    rep_request = JsonConvert.SerializeObject(new { order = buyer });
                }
                else if (en_stp_module == En_STP_Module.Package.ToString())
                {
                    // Package names come straight from the final booking object, not from a
                    // passenger list, so no index 0 lookup happens here.
                    TalviNex.PackageBooking.PassengerDetails passengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.PackageBooking.PassengerDetails>(En_Session.FinalPackageBooking.ToString());
                    Mobileno = passengerDetailsRequest.Phone_PhoneNumber.Trim();
                    Email = passengerDetailsRequest.Email.Trim();
                    FirstName = passengerDetailsRequest.FirstName;
                    LastName = passengerDetailsRequest.LastName;
                    var buyer = new
                    {
                        name = FirstName + " " + LastName,
                        is_existing_customer = false,
                        registered_since = DateTime.Now.ToString("yyyy-MM-dd"),
                        loyalty_level = DateTime.Now.ToString("yyyy-MM-dd"),
                    };
                    rep_request = JsonConvert.SerializeObject(new { order = buyer });
                }
                else if (en_stp_module == En_STP_Module.Product.ToString())
                {
                    PaymentRequestModel PayData = SessionHelper.GetObjectFromJson<PaymentRequestModel>(En_Session.FinalPaymentRequestModel.ToString());
                    Mobileno = PayData.Phone.Trim();
                    Email = PayData.Email.Trim();
                    // First and last name both take PaxName, so the sent name repeats it, for
                    // example a PaxName of "A B" becomes "A B A B".
                    FirstName = PayData.PaxName;
                    LastName = PayData.PaxName;
                    var buyer = new
                    {
                        name = FirstName + " " + LastName,
                        is_existing_customer = false,
                        registered_since = DateTime.Now.ToString("yyyy-MM-dd"),
                        loyalty_level = DateTime.Now.ToString("yyyy-MM-dd"),
                    };
                    rep_request = JsonConvert.SerializeObject(new {order = buyer });
                }
                else if (en_stp_module == En_STP_Module.Groups.ToString())
                {
                    User user = SessionHelper.GetObjectFromJson<User>(En_Session.CurrentUser.ToString());
                    // An empty or null user phone falls back to the first portal setting's phone,
                    // and only a user-supplied phone is trimmed.
                    Mobileno = String.IsNullOrEmpty(user.Phone) ? OBVATOStaticData.ST_PORTAL_SETTINGS[0].Phone: user.Phone.Trim();
                    Email = user.Email.Trim();
                    FirstName = user.FirstName;
                    LastName = user.LastName;
                    var buyer = new
                    {
                        name = FirstName + " " + LastName,
                        is_existing_customer = false,
                        registered_since = DateTime.Now.ToString("yyyy-MM-dd"),
                        loyalty_level = DateTime.Now.ToString("yyyy-MM-dd"),
                    };
                    rep_request = JsonConvert.SerializeObject(new { order = buyer });
                }


                // A non-empty dictionary is needed to send anything; an empty one skips the
                // request and the method returns only IsSuccess false.
                if (pgperameter != null && pgperameter.Keys.Count > 0)
                {
                    // UTC time with milliseconds and a Z suffix, used both as the payment's
                    // created_at and as meta.reference_id.
                    string DateTimFormat = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fff") + "Z";
                    // The dynamic cast converts any numeric value stored under pg_paidAmount to
                    // decimal at run time; a string value fails the conversion and throws.
                    decimal amount = (decimal)pgperameter["pg_paidAmount"];
                    string Decimal = "0.00";
                    if (string.IsNullOrEmpty(Decimal))
                    {
                        Decimal = "0.00";
                    }
                    // Rounds to two places by formatting and parsing back, for example 125.456
                    // becomes "125.46" and then 125.46; both steps use the current culture, so the
                    // separator matches.
                    amount = Convert.ToDecimal(amount.ToString(Decimal));

                    // A single line item with quantity 1 carries the whole amount under the module
                    // name, using the cart id as its reference.
                    var items = new
                    {
                        title = en_stp_module,
                        quantity = 1,
                        unit_price = amount.ToString(),
                        reference_id = pgperameter["cartid"].ToString(),
                        category = "Travelling",
                    };
                    List<Object> itemsquantity = new List<Object>();
                    itemsquantity.Add(items);
                    // Serialised as an explicit null tax value.
                    object Tax = null;
                    var buyerest = new
                    {
                        phone =Mobileno,
                        email = Email,
                        name = FirstName + " " + LastName
                    };
                    List<Object> payment = new List<Object>();
                    var paymentdetails = new
                    {
                        created_at = DateTimFormat,
                        amount = amount.ToString(),
                        currency = "card",
                        description = "new",
                        buyer = new
                        {
                            phone = Mobileno,
                            email = Email,
                            name = FirstName + " " + LastName,
                        }
                    };
                    payment.Add(paymentdetails);
                    // This is the full checkout body: the payment with buyer, shipping address
                    // from the first portal setting, and order keyed by cart id, followed by lang,
                    // merchant code and callback URLs. Indented formatting only changes
                    // whitespace.
                    string ConfigID = JsonConvert.SerializeObject(new
                    {
                        payment = new
                        {
                            amount = amount.ToString(),
                            currency = pgperameter["currency"],
                            description = en_stp_module,
                            buyer = buyerest,
                            shipping_address = new
                            {
                                city = OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityName.ToString(),
                                address = OBVATOStaticData.ST_PORTAL_SETTINGS[0].Address1.ToString(),
                                zip = OBVATOStaticData.ST_PORTAL_SETTINGS[0].ZipCode.ToString(),
                            },
                            order = new
                            {
                                reference_id = pgperameter["cartid"].ToString(),
                                items = itemsquantity.ToArray(),
                            },
                            meta = new
                            {
                                reference_id = DateTimFormat,
                                shipping_amount = 0,
                            },
                            payments = payment.ToArray(),
                            headers = new
                            {
                                Content_Type = rep_request,
                                application = "application/vnd.tabby.v1+json"
                            }
                        },
                        lang = "en",
                        merchant_code = MerchantCode,
                        merchant_urls = new
                        {
                            success = pgperameter["success_url"],
                            cancel = pgperameter["success_url"],
                            failure = pgperameter["success_url"],
                        },
                        external_customer_id = false,
                        tax = Tax,
                    }, Newtonsoft.Json.Formatting.Indented);
                    // POSTs the body, and Response returns the reply text whatever the HTTP
                    // status, so error bodies are parsed below as well.
                    PGStatus = Response("api/v2/checkout", ConfigID, "POST");
                    if (!string.IsNullOrEmpty(PGStatus))
                    {
                        // Parsed once as a dynamic JSON object only to test for a top-level
                        // rejection_reason_code; if one is present, the checkout stops with a
                        // localised message.
                        dynamic ResponseData = JsonConvert.DeserializeObject<object>(PGStatus);
                        if (ResponseData["rejection_reason_code"] != null)
                        {
                            throw new Exception(Resources.GetResourceString("tabby.rejectionreason"));
                        }
                        // A second parse as a dictionary. Its indexer throws KeyNotFoundException
                        // when a top-level key such as configuration or id is absent, which the
                        // catch logs and rethrows.
                        Dictionary<string, dynamic> userData = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(PGStatus);
                        if (userData != null)
                        {
                            if (userData["configuration"] != null)
                            {
                                // A returned id marks an accepted session and leads to the
                                // redirect lookup; without one, the code looks for a rejection
                                // reason instead.
                                if (userData["id"] != null)
                                {
                                    dict.Add("id", userData["id"].ToString());
                                }
                                if (userData["configuration"]["available_products"] != null)
                                {
                                    if (userData["configuration"]["available_products"]["installments"] != null)
                                    {
                                        // installments is a JSON array, and only its first entry's
                                        // web_url is used as the redirect.
                                        if (userData["configuration"]["available_products"]["installments"].Count > 0)
                                        {
                                            if (userData["configuration"]["available_products"]["installments"][0]["web_url"] != null)
                                            {
                                                // Only a call made with Count equal to 1 records
                                                // redirect_url; a first call with any other Count
                                                // goes to the re-send below instead.
                                                if (Count == 1)
                                                {
                                                    dict.Add("redirect_url", userData["configuration"]["available_products"]["installments"][0]["web_url"].ToString()); 
                                                    
                                                }
                                                else
                                                {
                                                    // Returns the second call's dictionary, so the id
                                                    // added above in this call is dropped. The recursion
                                                    // is one level deep because the inner call always
                                                    // passes 1.
                                                    return Checkout(pgperameter,1);
                                                }
                                               
                                            }
                                        }
                                    }
                                    // Set whenever an id was returned, even if no web_url was
                                    // found and redirect_url is missing.
                                    IsSuccess = true;
                                }
                                else
                                {
                                    if (userData["configuration"]["products"] != null)
                                    {
                                        if (userData["configuration"]["products"]["installments"] != null)
                                        {
                                            if (userData["configuration"]["products"]["installments"]["rejection_reason"] != null)
                                            {
                                                // The reason is compared case-insensitively:
                                                // "cancellation" and "failure" get their own
                                                // localised messages, and any other value gets the
                                                // generic rejection message.
                                                string StrSplit = userData["configuration"]["products"]["installments"]["rejection_reason"].Value;
                                                if (StrSplit.ToLower()== "cancellation")
                                                {
                                                    throw new Exception(Resources.GetResourceString("tabby.rejectionreasoncancellation"));
                                                }
                                                else if (StrSplit.ToLower() == "failure")
                                                {
                                                    throw new Exception(Resources.GetResourceString("tabby.rejectionreasonfailure"));
                                                }
                                                throw new Exception(Resources.GetResourceString("tabby.rejectionreason"));

                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    
                }
            }
            catch (Exception ex)
              {
                // The error is logged under the Tabby category and the original exception is
                // rethrown, so no dictionary reaches the caller on failure.
                ErrorLogBL.MyLog("Tabby_Session_Request_Error", "Exception-" + ex.Message, "Tabby", "Log", ex);
                throw;
              }

            // Every normal return ends with IsSuccess. On a reply with no id and no rejection
            // reason, it is the only key and is false.
            dict.Add("IsSuccess", IsSuccess);
            return dict;
        }
        /// <summary>
        /// Needs payment_id in response and adds status, cartid, amount and en_stp_module to that
        /// same dictionary before returning it. Dictionary.Add throws if a key already exists, so a
        /// dictionary that already holds them stops partway, and the error is logged.
        /// </summary>
        public static Dictionary<string, string> GetPayment(Dictionary<string, string> response)
        {
            string Message = "";

            try
            {
                // For GET, Response appends the escaped id as the last path segment, giving
                // Tabby_URL/api/v2/payments/{id}.
                Message = Response("api/v2/payments", PaymentIdSegment(response["payment_id"]), "GET");
                if (!string.IsNullOrEmpty(Message))
                {
                    Dictionary<string, dynamic> userData = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(Message);
                    if (userData != null)
                    {
                        // The dictionary indexer throws when status, order, amount or description
                        // is missing from the reply; the catch then leaves only the keys added so
                        // far.
                        if (userData["status"] != null)
                        {
                            response.Add("status", userData["status"].ToString());
                        }
                        var orders = userData["order"];
                        if (orders != null)
                        {
                            if (orders["reference_id"] != null)
                            {
                                // The order reference is the cart id that Checkout sent, so the
                                // booking can be matched again here.
                                response.Add("cartid", orders["reference_id"].ToString());
                            }
                        }
                        var amount = userData["amount"];
                        if (amount != null)
                        {
                            response.Add("amount", userData["amount"]);
                        }
                        var description = userData["description"];
                        if (description != null)
                        {
                            // Checkout sent the module name as the payment description, so storing
                            // it under en_stp_module recovers the module for the capture step.
                            response.Add("en_stp_module", userData["description"]);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is joined to the raw reply for the log, and the error is not
                // rethrown, so callers must check which keys were added.
                Message = (ex.Message.ToString() + "," + Message);
                ErrorLogBL.MyLog("Receipt", Message, "Tabby", "Log", ex);

            }
            return response;
        }
        /// <summary>
        /// Expects the dictionary filled by GetPayment, needing amount, cartid, en_stp_module and
        /// payment_id. It adds capture details and Status, PaymentMode and en_stp_module, and
        /// returns the same instance.
        /// </summary>
        public static Dictionary<string, string> CapturePayment(Dictionary<string, string> paymentResponse)
        {
            string Message = "";

            try
            {
                if (paymentResponse != null && paymentResponse.Keys.Count > 0)
                {
                    // Parsed with the current culture, so an amount string written in another
                    // culture's format may fail or misread.
                    decimal amount = Convert.ToDecimal(paymentResponse["amount"].ToString());

                    string DateTimFormat = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fff") + "Z";

                    string Decimal = "0.00";
                    if (string.IsNullOrEmpty(Decimal))
                    {
                        Decimal = "0.00";
                    }
                    // Same two-decimal rounding as in Checkout, for example 80.005 becomes 80.01.
                    amount = Convert.ToDecimal(amount.ToString(Decimal));
                    var items = new
                    {
                        title = paymentResponse["en_stp_module"],
                        quantity = 1,
                        unit_price = amount.ToString(),
                        reference_id = paymentResponse["cartid"].ToString(),
                        category = paymentResponse["en_stp_module"],
                    };
                    
                    List<Object> itemsquantity = new List<Object>();
                    itemsquantity.Add(items);
                    // The capture body has the rounded amount and one item that repeats the module
                    // name as both title and category.
                    var ConfigID = new
                    {
                        amount = amount.ToString(),
                        items = itemsquantity.ToArray(),
                    };
                    string captures_mentid_new = PaymentIdSegment(paymentResponse["payment_id"].ToString());
                    string request = JsonConvert.SerializeObject(ConfigID, Newtonsoft.Json.Formatting.Indented);
                   
                    // Captures use the v1 path built around the escaped id, for example
                    // api/v1/payments/{id}/captures, while checkout and lookup use v2.
                    Message = Response("api/v1/payments/" + captures_mentid_new + "/captures", request, "POST");
                    if (!string.IsNullOrEmpty(Message))
                    {
                        Dictionary<string, dynamic> userData = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(Message);
                        if (userData != null)
                        {
                            if (userData["id"] != null)
                            {
                                // Add throws if the dictionary already holds an id key; the catch
                                // then logs and returns what was added so far.
                                paymentResponse.Add("id", userData["id"].ToString());
                            }
                            if (userData["status"] != null)
                            {
                                var statusdetails = userData["status"].ToString();
                                paymentResponse.Add("captures_status", statusdetails);
                                // The first capture's id and the order reference are read without
                                // null checks, so a reply lacking captures or order throws and is
                                // logged by the catch.
                                paymentResponse.Add("Captures_ID", userData["captures"][0]["id"].ToString());
                                paymentResponse.Add("OrderId", userData["order"]["reference_id"].ToString());
                                paymentResponse.Add("PGStatus", statusdetails);
                                paymentResponse.Add("CurrencyCode", userData["currency"]);

                                // Only the exact status CLOSED counts as success; any other value,
                                // for example AUTHORIZED, maps to Failure.
                                if (statusdetails == "CLOSED")
                                {
                                    // Indexer assignment overwrites existing entries instead of
                                    // throwing. Both PaymentMode and en_stp_module take the status
                                    // text, replacing the module name GetPayment stored.
                                    paymentResponse[En_Payment_RS.Status.ToString()] = En_Payment_ResponseType.Success.ToString();
                                    paymentResponse[En_Payment_RS.PaymentMode.ToString()] = userData["status"].ToString();
                                    paymentResponse[En_Payment_RS.en_stp_module.ToString()] = userData["status"].ToString();

                                }
                                else
                                {
                                    paymentResponse[En_Payment_RS.Status.ToString()] = En_Payment_ResponseType.Failure.ToString();
                                    paymentResponse[En_Payment_RS.PaymentMode.ToString()] = userData["status"].ToString();
                                    paymentResponse[En_Payment_RS.en_stp_module.ToString()] = userData["status"].ToString();
                                }
                            }

                        }

                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the raw reply and swallowed, so the returned dictionary
                // may lack the capture keys and the Status entry.
                Message = (ex.Message.ToString() + "," + Message);
                ErrorLogBL.MyLog("Receipt", Message, "Tabby", "Log", ex);

            }
            return paymentResponse;
        }
        /// <summary>
        /// Rejects exactly "." and "..", which would act as dot segments in the URL path. Every
        /// other id is percent-escaped so it stays a single segment, for example "a/b" becomes
        /// "a%2Fb"; a null id makes Uri.EscapeDataString throw.
        /// </summary>
        private static string PaymentIdSegment(string paymentId)
        {
            if (paymentId == "." || paymentId == "..")
            {
                throw new ArgumentException("Invalid payment id.", nameof(paymentId));
            }
            return Uri.EscapeDataString(paymentId);
        }
        /// <summary>
        /// For POST the request string is the JSON body sent to Tabby_URL/apiURL; for any other
        /// MethodType it becomes the final path segment of a GET.
        /// </summary>
        public static string Response(string apiURL, string request, string MethodType = "POST")
        {
            string responseFromServer = "";
            // The last path segment names the call in the log, for example "api/v2/checkout" gives
            // "checkout" and a capture path gives "captures".
            string WSName = apiURL.Split("/").Last();
            string Key = Shared.Value("Tabby_SecretKey");
            string Tabby_URL = Shared.Value("Tabby_URL");

            try
            {
                HttpClientHandler handler = new HttpClientHandler();
                // A new client is created on each call and the base address is set, but the full
                // URL is still passed below.
                HttpClient client = new HttpClient() { BaseAddress = new Uri(Tabby_URL) };
                client.BaseAddress = new Uri(Tabby_URL);
                // Every call is authorised with the configured secret key as a bearer token.
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Key);
                // The content is built for every call but only sent with POST.
                var Content = new StringContent(request.ToString(), Encoding.UTF8, "application/json");
                if (MethodType == "POST")
                {
                    // Blocks on .Result and reads the body whatever the status code, so a
                    // non-success reply is returned as text rather than thrown.
                    responseFromServer = client.PostAsync(Tabby_URL + "/" + apiURL, Content).Result.Content.ReadAsStringAsync().Result;
                }
                else
                {
                    responseFromServer = client.GetAsync(Tabby_URL + "/" + apiURL + "/" + request).Result.Content.ReadAsStringAsync().Result;
                }
                // Logged as Success whenever a reply body was read, whatever its HTTP status.
                DBService.GenerateLog(request, responseFromServer, 0, En_ExecutionStatus.Success.ToString(), En_STP_Module.WebServices.ToString(), En_Provider.Pesapal.ToString(), WSName);
            }
            catch (Exception ex)
            {
                // Transport or URI failures are logged with the exception message and rethrown.
                // Because of the blocking .Result, the caught exception is often an
                // AggregateException wrapping the real cause.
                DBService.GenerateLog(request, ex.Message.ToString(), 0, En_ExecutionStatus.Failure.ToString(), En_STP_Module.WebServices.ToString(), En_Provider.Pesapal.ToString(), WSName);
                throw;
            }
            return responseFromServer;

        }
    }
}
