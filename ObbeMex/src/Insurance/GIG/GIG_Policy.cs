using TalviNex.Insurance;

namespace ObbeMex.Insurance.GIG
{
    /// <summary>GIG (setting GIG_URL): issues the policy of the quote in Quote_Id.</summary>
    public static class GIG_Policy
    {
        public static string GetPolicy(PassengerDetailsRequest objPassengerDetailsRequest, Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.Call("GIG", "Policy", objPassengerDetailsRequest, objIns_Search_RQ);
        }
    }
}
