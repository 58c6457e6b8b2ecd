/*
 * Builds a flight booking request as hand-assembled JSON text from the passenger details and the
 * AirResult kept in session, and posts it to the supplier's "BookFlight" operation. Traveller,
 * contact, baggage and (for issuing) payment sections are concatenated into one object, with
 * free-text values escaped by JsonText. After the request is built, the search record is updated,
 * the request is sent and the response is checked for a success URL. On success the supplier
 * reference replaces ViaComitinKey and the AirResult is written back to session. Errors in the
 * building and parsing phases are rewrapped with distinct exception types.
 */
#region Namespace Inclusion.
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using static ZentaVik.ErrorHandling;
#endregion

namespace ObbeMex.Air.ViaCom
{
    public static class ViaComBooking
    {
        /// <summary>
        /// Returns true on success and throws on every failure, so callers never see false. Expects
        /// the session to already hold AirResult, IssueAccount and AirSearch.
        /// </summary>
        public static bool BookingTicket(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            // These session reads sit outside the try, so an exception raised here is not wrapped
            // as a request-creation error.
            AirResult objAirResult = STPSessionHelper.SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
            string IssueOrderBooking = HttpContextHelper.Current.Session.GetString(En_Session.IssueAccount.ToString());
            string ViaComRequest = String.Empty;
            try
            {
                // Confirm=true sends "block" as "true" with no payment section; only the exact
                // value "Issue" switches to a booking that carries a deposit payment.
                bool Confirm = true;

                if (IssueOrderBooking == "Issue")
                {
                    Confirm = false;
                }
                #region Delivery Data

                string DeliveryData = "\"deliveryData\":{";
                DeliveryData += "\"mobile\": " + JsonText(objPassengerDetailsRequest.Phone_PhoneNumber) + ",";
                // isdCode is left out entirely when the country code is null or empty, rather than
                // sent blank.
                if (!string.IsNullOrEmpty(objPassengerDetailsRequest.Phone_CountryCode))
                {
                    DeliveryData += "\"isdCode\": " + JsonText(objPassengerDetailsRequest.Phone_CountryCode) + ",";
                }
                DeliveryData += "\"email\": " + JsonText(objPassengerDetailsRequest.Email) + "}";
                #endregion

                #region Traveller Data Building

                string TravellersData = string.Empty;
                // A comma is prepended before each traveller except the first, so the array has no
                // trailing separator.
                for (int i = 0; i < objPassengerDetailsRequest.PassengerDetails.Count(); i++)
                {
                    if (!string.IsNullOrEmpty(TravellersData)) { TravellersData += ","; }
                    // A passenger type other than ADT, CHD or INF leaves this empty, which sends
                    // "pType": "".
                    string paxtype = string.Empty;

                    if (objPassengerDetailsRequest.PassengerDetails[i].Type == En_PaxType.ADT)
                    {
                        paxtype = "adt";
                    }
                    if (objPassengerDetailsRequest.PassengerDetails[i].Type == En_PaxType.CHD)
                    {
                        paxtype = "chd";
                    }
                    if (objPassengerDetailsRequest.PassengerDetails[i].Type == En_PaxType.INF)
                    {
                        paxtype = "inf";
                    }

                    TravellersData += "{";
                    TravellersData += "\"pType\": \"" + paxtype + "\",";
                    TravellersData += "\"title\": " + JsonText(objPassengerDetailsRequest.PassengerDetails[i].Title) + ",";
                    TravellersData += "\"firstName\": " + JsonText(objPassengerDetailsRequest.PassengerDetails[i].FirstName) + ",";
                    TravellersData += "\"lastName\": " + JsonText(objPassengerDetailsRequest.PassengerDetails[i].SurName) + ",";
                    // Dates are written in a fixed yyyy-MM-dd form inside literal quotes rather
                    // than through JsonText.
                    TravellersData += "\"dob\": \"" + objPassengerDetailsRequest.PassengerDetails[i].DateOfBirth.ToString("yyyy-MM-dd") + "\",";
                    TravellersData += "\"addCoTrv\": true,";
                    TravellersData += "\"passport\":{";
                    TravellersData += "\"nat\":" + JsonText(objPassengerDetailsRequest.PassengerDetails[i].DocumentNationalityCountry) + ",";
                    TravellersData += "\"num\":" + JsonText(objPassengerDetailsRequest.PassengerDetails[i].DocumentNumber) + ",";
                    TravellersData += "\"doe\":\"" + objPassengerDetailsRequest.PassengerDetails[i].DocumentExpireDate.ToString("yyyy-MM-dd") + "\",";
                    TravellersData += "\"doi\":\"" + objPassengerDetailsRequest.PassengerDetails[i].DocumentIssueDate.ToString("yyyy-MM-dd") + "\"}";
                    // Each baggage item is checked against every leg, but only legs 0 and 1 can be
                    // marked selected, so baggage on a third or later leg is never sent. Example:
                    // bag Origin A, Destination B; leg 0 departs A and arrives B, and
                    // PreSelectedBagCode[i] is non-empty; one ssr entry is added with leg 0's
                    // ViaBaggageKeys and the bag's code.
                    if (objPassengerDetailsRequest.PassengerDetails[i].PaxBaggage != null)
                    {
                        string bagalllist = string.Empty;
                        for (int j = 0; j < objPassengerDetailsRequest.PassengerDetails[i].PaxBaggage.Count(); j++)
                        {
                            for (int k = 0; k < objAirResult.AirResultFromTo.Count(); k++)
                            {
                                bool isbaggselected = false;
                                // The pre-selection arrays are indexed by passenger position i, so
                                // a non-null array needs an entry for every passenger index
                                // reached here.
                                if (k == 0 && objAirResult.PreSelectedBagCode != null && objAirResult.PreSelectedBagCode[i] != null && objAirResult.PreSelectedBagCode[i] != string.Empty)
                                {
                                    isbaggselected = true;
                                }
                                if (k == 1 && objAirResult.PreSelectedBagCode1 != null && objAirResult.PreSelectedBagCode1[i] != null && objAirResult.PreSelectedBagCode1[i] != string.Empty)
                                {
                                    isbaggselected = true;
                                }
                                if (isbaggselected)
                                {
                                    if (objAirResult.AirResultFromTo[k].ArrivalLocation == objPassengerDetailsRequest.PassengerDetails[i].PaxBaggage[j].Destination &&
                                        objAirResult.AirResultFromTo[k].DepartureLocation == objPassengerDetailsRequest.PassengerDetails[i].PaxBaggage[j].Origin)
                                    {
                                        bagalllist += !string.IsNullOrEmpty(bagalllist) ? "," : "";
                                        bagalllist += "{";
                                        bagalllist += "\"key\": " + JsonText(objAirResult.AirResultFromTo[k].ViaBaggageKeys) + ",";
                                        bagalllist += "\"ssrType\":\"baggage\",";
                                        bagalllist += "\"code\":" + JsonText(objPassengerDetailsRequest.PassengerDetails[i].PaxBaggage[j].BaggCode);
                                        bagalllist += "}";
                                    }
                                }
                            }
                        }
                        // The ssr array is added only when at least one bag matched; otherwise the
                        // traveller has no ssr key.
                        if (!string.IsNullOrEmpty(bagalllist))
                        {
                            TravellersData += ",\"ssr\":[" + bagalllist + "]";
                        }
                    }

                    TravellersData += "}";
                }
                // Wraps the comma-joined traveller objects; with no passengers this gives an empty
                // array.
                TravellersData = "\"travellersData\": [" + TravellersData + "]";
                #endregion

                // Sums (EquivPrice + TaxFee) × PaxQty over all price entries; e.g. 100 + 20 for 2
                // passengers gives 240. Invariant culture keeps a '.' decimal separator in the
                // JSON number.
                decimal totalFare = objAirResult.PriceInfo.Sum(p => (p.EquivPrice + p.TaxFee) * p.PaxQty);
                string PaymentData = "\"payment\": {";
                PaymentData += "\"amountToCharge\":" + totalFare.ToString(CultureInfo.InvariantCulture) + ",";
                PaymentData += "\"itinKey\":" + JsonText(objAirResult.ViaComitinKey) + ",";
                PaymentData += "\"productType\":\"FLIGHT\",";
                PaymentData += "\"paymentSubType\":\"3\",";
                PaymentData += "\"paymentMode\":\"DEPOSIT\",";
                // Fixed deposit-mode values; only amountToCharge and itinKey vary per booking.
                PaymentData += "\"paymentDetail\":{},";
                PaymentData += "\"voucher\":{},";
                PaymentData += "\"depositAmount\":0,";
                PaymentData += "\"voucherAmt\":0,";
                PaymentData += "\"totalMarkup\":0";
                PaymentData += "}";

                #region CreateBooking
                // The final object always has deliveryData, travellersData, itinKey, block and
                // productType; payment is appended only when Confirm is false.
                ViaComRequest = "{" + DeliveryData + "," + TravellersData + ",";
                ViaComRequest += "\"itinKey\": " + JsonText(objAirResult.ViaComitinKey) + ",";
                // "block" is sent as a quoted string, not a JSON boolean.
                ViaComRequest += "\"block\": \"" + (Confirm ? "true" : "false") + "\",";
                ViaComRequest += "\"productType\": \"FLIGHT\"";
                if (!Confirm) { ViaComRequest += "," + PaymentData; }
                ViaComRequest += "}";
                #endregion

            }
            catch (Exception err)
            {
                // Any failure while assembling the request is reported as a request-creation error
                // for this provider.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Service_Request_Creation, MethodBase.GetCurrentMethod(), err, En_Provider.ViaCom.ToString()));
            }
            // The search record is updated only after the request text was built without error,
            // and before the supplier is contacted.
            WSSqlDb.UpdateSearchDetail(STPSessionHelper.SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString()).SearchId, "", "", En_Search_TransectionStatus.Searching.ToString(), 2);

            // This call is outside both try blocks, so anything it throws reaches the caller
            // without the provider-specific wrapping.
            string Response = ViaComCommon.PostMethodGetResponse(ViaComRequest, "BookFlight");
            try
            {
                // Parsed as a dynamic Json.NET object; a missing "url" property makes the access
                // below throw, which lands in the parsing catch.
                dynamic dyResponse = JsonConvert.DeserializeObject<dynamic>(Response);
                // A response URL containing "newBook=true" is the only success signal. Without it,
                // an error is raised, carrying "msg" when it is non-empty.
                if (!dyResponse["url"].Value.ToString().Contains("newBook=true"))
                {
                    // A null or empty "msg" falls through to the generic message below.
                    if (dyResponse["msg"] != null && !string.IsNullOrEmpty(dyResponse["msg"].Value))
                    {
                        throw new Exception(dyResponse["msg"].Value.ToString());
                    }
                    throw new Exception("The supplier did not confirm the booking.");
                }
                else
                {
                    // The supplier's reference overwrites the itinerary key field, so later
                    // readers of ViaComitinKey get the booking reference.
                    objAirResult.ViaComitinKey = dyResponse["reference"].Value.ToString();
                }
                // The session is saved on the success path.
                SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
            }
            catch (Exception err)
            {
                // The deliberate throws above land here too, so the supplier's message ends up
                // nested inside a response-parsing error.
                throw new Exception(CustomErrorMessage(En_ExceptionType.Service_Response_Parsing, MethodBase.GetCurrentMethod(), err, En_Provider.ViaCom.ToString()));
            }
            return true;
        }

        /// <summary>
        /// Converts any value to its string form and emits it as a quoted, escaped JSON string
        /// literal; null becomes "" (an empty quoted string), and embedded quotes or backslashes
        /// are escaped so names cannot break the hand-built JSON.
        /// </summary>
        private static string JsonText(object value)
        {
            return JsonConvert.ToString(value?.ToString() ?? string.Empty);
        }

    }

}
