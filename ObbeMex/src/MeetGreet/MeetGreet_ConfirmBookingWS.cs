using MELTAFEN.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.MeetGreet;

namespace ObbeMex.MeetGreet
{
    /// <summary>
    /// Meet and greet bookings (setting MeetGreet_URL): the confirmation sends the search with the
    /// travellers the travellers step kept (MeetGreet_PassengerDetailsRequest) and writes the supplier's
    /// BookingReferenceId and ConfirmStatus onto the request in session (a reply member "Error"
    /// is raised); the cancellation hands back the supplier's status text; the booking details
    /// are written onto the stored booking.
    /// </summary>
    public static class MeetGreet_ConfirmBookingWS
    {
        public static void ConfirmBooking(MeetGreet_Search_RQ objMeetGreet_Search_RQ)
        {
            var request = new { Search = objMeetGreet_Search_RQ, Travellers = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.MeetGreet_PassengerDetailsRequest.ToString()) };
            string reply = SupplierJson.Post("MeetGreet", "ConfirmBooking", request);
            if (string.IsNullOrWhiteSpace(reply))
            {
                throw new System.Exception("MeetGreet ConfirmBooking: empty reply");
            }
            string error = (string)JObject.Parse(reply)["Error"];
            if (!string.IsNullOrEmpty(error))
            {
                throw new System.Exception(error);
            }
            JsonConvert.PopulateObject(reply, objMeetGreet_Search_RQ);
            SessionHelper.SetObjectAsJson(En_Session.ObjectMeetGreet_Search_RQ.ToString(), objMeetGreet_Search_RQ);
        }

        public static string CancelBooking(string ActionType, string ConfirmationNumber)
        {
            return SupplierJson.Post("MeetGreet", "CancelBooking", new { ActionType, ConfirmationNumber });
        }

        public static void GetBookingDetails(string BookingRefNo, BookMaster bm)
        {
            string reply = SupplierJson.Post("MeetGreet", "BookingDetails", new { BookingRefNo });
            if (!string.IsNullOrWhiteSpace(reply) && bm != null)
            {
                JsonConvert.PopulateObject(reply, bm);
            }
        }
    }
}
