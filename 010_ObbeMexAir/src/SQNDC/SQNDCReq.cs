using ObbeMex.Air;
using TalviNex.SabreWebservices;

namespace SQNDC
{
    /// <summary>
    /// The SQ NDC (IATA NDC) orders: reads an order back, reshops it for its refund and cancels it. The call goes through AirSupplierJson (setting SQNDC_URL).
    /// </summary>
    public partial class SQNDCReq
    {
        public static AirResult IATA_OrderRetrieve(string PNRNo)
        {
            return AirSupplierJson.ResultFor("SQNDC", "OrderRetrieve", new { PNRNo });
        }

        /// <summary>The amount a cancellation returns, null when refused.</summary>
        public static string OrderReshop(string PNRNo, AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("SQNDC", "OrderReshop", objAirResult, new { PNRNo });
        }

        /// <summary>The amount the cancellation returns, null when refused.</summary>
        public static string OrderCancel(AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("SQNDC", "OrderCancel", objAirResult);
        }
    }
}
