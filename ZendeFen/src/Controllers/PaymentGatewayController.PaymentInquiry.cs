using MELTAFEN.Data;
using MELTAFEN.Models;
using VALDEDOR;
using VALDEDOR.Payment;
using ZentaVik;

namespace ZendeFen.Controllers
{
    public partial class PaymentGatewayController
    {
        /// <summary>
        /// The pending-payment job (Tasks-CheckPendingPayment): asks the gateway again about every
        /// search whose payment is still pending, where the gateway has an inquiry call (Qpay), and
        /// logs its answer under the gateway's name.
        /// </summary>
        public static void PaymentInquiry()
        {
            List<USP_GetPendingPaymentTransaction_Result> pending;
            using (STPEntities db = new STPEntities())
            {
                pending = db.USP_GetPendingPaymentTransaction();
            }
            foreach (USP_GetPendingPaymentTransaction_Result item in pending)
            {
                try
                {
                    if (string.Equals(item.PG_Type, "qpay", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(item.PG_OrderNo))
                    {
                        Dictionary<string, string> response = new QpayBL().PaymentInquiry(item.PG_OrderNo);
                        ErrorLogBL.MyLog("PaymentInquiry_" + item.SearchId.ToString(), string.Join(Environment.NewLine, response.Select(r => r.Key + ": " + r.Value)), item.PG_Type, "Log");
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Error in PaymentGatewayController.PaymentInquiry SearchId " + item.SearchId.ToString(), ex);
                }
            }
        }
    }
}
