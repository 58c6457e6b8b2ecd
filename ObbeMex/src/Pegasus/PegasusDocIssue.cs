using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Pegasus
{
    /// <summary>
    /// Pegasus: buys and issues the documents of the order. The call goes through AirSupplierJson (setting Pegasus_URL).
    /// </summary>
    public class PegasusDocIssue
    {
        public static bool OrderPurchase(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("Pegasus", "OrderPurchase", objPaxReq, null);
        }
    }
}
