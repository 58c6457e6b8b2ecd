/*
 * Voids a booking through the Bookingagora REST Void endpoint by posting the token, last name and
 * system PNR as JSON with session-stored credentials, then turns the reply into an exception or
 * HTML success lines.
 */
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;

using System;
using System.Reflection;
using Newtonsoft.Json;

namespace ObbeMex.Air.Bookingagora
{
    public class BookingagoraVoid
    {
        public static string Void(string Lastname,string SystemPnr,string Token)
        {
            string errorMessage = string.Empty;

            // This call runs outside the try block, so its failures skip the wrapping below.
            BookingagoraCredentials cred = SessionHelper.GetObjectFromJson<BookingagoraCredentials>(En_Session.LoginBookingagora.ToString());
            string url = cred.Bookingagora_LoginURL + "/Air.svc/Rest/Json/Void";
            try
            {
                var  responseJson = JsonConvert.DeserializeObject<dynamic>(BookingagoraCommon.PostMethodGetResponse(JsonConvert.SerializeObject(new { request = new { Token, Lastname, SystemPnr } }), url, "Void", cred.Bookingagora_MultiSupplierID));

                // A reply carrying ErrorCode, ErrorType and ErrorMessage together counts as
                // failure; the catch rewraps this message.
                if (responseJson != null && responseJson["ErrorCode"] != null && (responseJson["ErrorType"] != null && responseJson["ErrorMessage"] != null))
                {
                    throw new Exception(responseJson["ErrorMessage"].ToString());
                }
                if (responseJson != null && responseJson["Result"] != null && responseJson["Result"]["FlightBookingList"] != null)
                {
                    foreach (dynamic item in responseJson["Result"]["FlightBookingList"])
                    {
                        dynamic PaxList = item["PaxList"];
                        for (int i = 0; i < PaxList.Count; i++)
                        {
                            dynamic pax = PaxList[i];
                            dynamic PnrVoidRes = pax["StatusType"];
                            // Each passenger with a nonzero StatusType adds a line, so two such
                            // passengers report one PNR twice.
                            if (PnrVoidRes != 0)
                            {
                                errorMessage += string.Format("Success : {0} is voided <br/>", item["Pnr"]);
                            }
                        }
                    }
                }

                
                // Holds only success lines, and is empty when the reply has no booking list or no
                // passenger matched.
                return errorMessage;
            }
            catch (Exception ex)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.ExceptionLog, MethodBase.GetCurrentMethod(), ex, En_Provider.Bookingagora.ToString()));
            }
        }
    }
}
