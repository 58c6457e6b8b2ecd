using TalviNex.Insurance;

namespace ObbeMex.Insurance.QIC
{
    /// <summary>QIC (setting QIC_URL): the net premium of the selected plan, then the policy issue.</summary>
    public static class QIC_GetQuote
    {
        public static void Netpremium(Ins_Search_RQ objIns_Search_RQ)
        {
            InsuranceHttp.Step("QIC", "NetPremium", null, objIns_Search_RQ);
        }

        public static string IssueQICPolicy(PassengerDetailsRequest objPassengerDetailsRequest, Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.Call("QIC", "IssuePolicy", objPassengerDetailsRequest, objIns_Search_RQ);
        }
    }
}
