using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;

namespace ObbeMex.Air.TKNDC
{
    /// <summary>
    /// Turkish Airlines NDC: reshops the order for its refund. The call goes through AirSupplierJson (setting TKNDC_URL).
    /// </summary>
    public partial class TKNDC_OrderReshop
    {
        /// <summary>The reshop reply for the order (reference, sequence numbers), null when refused.</summary>
        public static string TKNDC_Order_Reshop_Req(bool IsRefund, string ReferenceId, string SequenceNumber, string OrderSequence)
        {
            return AirSupplierJson.SendFor("TKNDC", "OrderReshop", null, new { IsRefund, ReferenceId, SequenceNumber, OrderSequence })?.ToString();
        }

        /// <summary>
        /// Reads the refund out of a reshop reply: its amount goes to the session (PriceAmount), its
        /// currency comes back; null when the reply holds none.
        /// </summary>
        public static string TKNDC_Order_Reshop_Refund(string Response)
        {
            JObject reply = JObject.Parse(Response);
            if (reply["RefundAmount"] == null)
            {
                return null;
            }
            HttpContextHelper.Current.Session.SetString(En_Session.PriceAmount.ToString(), (string)reply["RefundAmount"]);
            return (string)reply["Currency"];
        }
    }
}
