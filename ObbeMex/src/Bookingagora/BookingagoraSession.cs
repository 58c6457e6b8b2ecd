using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Bookingagora
{
    /// <summary>Bookingagora sign-in.</summary>
    public class BookingagoraSession
    {
        /// <summary>
        /// Signs in with the channel code and password in session (BookingagoraUtility) at the
        /// login URL and returns the reply's Token; empty when the reply has none.
        /// </summary>
        public static string GetToken(int MultiSupplierId)
        {
            BookingagoraCredentials cred = SessionHelper.GetObjectFromJson<BookingagoraCredentials>(En_Session.LoginBookingagora.ToString());
            string request = JsonConvert.SerializeObject(new { request = new { ChannelCode = cred.Bookingagora_ChannelCode, ChannelPassword = cred.Bookingagora_ChannelPassword } });
            JObject reply = JObject.Parse(BookingagoraCommon.PostMethodGetResponse(request, cred.Bookingagora_LoginURL + "/Authentication.svc/Rest/Json/Login", "Login", MultiSupplierId));
            return (string)(reply.SelectToken("Result.Token") ?? reply.SelectToken("Token")) ?? "";
        }
    }
}
