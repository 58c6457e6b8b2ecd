using System.Collections.Generic;
using TalviNex;

namespace ObbeMex.Air.Bookingagora
{
    /// <summary>Bookingagora JSON calls: the request goes to the URL the caller built from its login URL.</summary>
    public class BookingagoraCommon
    {
        public static string PostMethodGetResponse(string Request, string Url, string MethodName, int MultiSupplierId)
        {
            return SupplierHttp.Post(Url, Request, "application/json", null, En_Provider.Bookingagora.ToString(), MethodName, MultiSupplierId);
        }
    }
}
