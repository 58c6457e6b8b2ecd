using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;

namespace ObbeMex.Air.TKNDC
{
    /// <summary>
    /// Turkish Airlines NDC: cancels the order. The call goes through AirSupplierJson (setting TKNDC_URL).
    /// </summary>
    public partial class TKNDC_OrderCancel
    {
        /// <summary>
        /// True when the airline cancelled the order; the refund amount and its currency go to the
        /// session (PriceAmount, VerteilCurrencyCode).
        /// </summary>
        public static bool TKNDC_Order_Cancel(bool IsQuote, string ReferenceId, string SequenceNumber, string SegmentKey, bool IsVoid, string OrderSequence)
        {
            JObject reply = AirSupplierJson.SendFor("TKNDC", "OrderCancel", null, new { IsQuote, ReferenceId, SequenceNumber, SegmentKey, IsVoid, OrderSequence });
            if (reply == null)
            {
                return false;
            }
            HttpContextHelper.Current.Session.SetString(En_Session.PriceAmount.ToString(), (string)reply["RefundAmount"] ?? "0");
            HttpContextHelper.Current.Session.SetString(En_Session.VerteilCurrencyCode.ToString(), (string)reply["Currency"] ?? "");
            return true;
        }
    }
}
