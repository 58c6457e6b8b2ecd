using TalviNex.Insurance;

namespace ObbeMex.Insurance.WIS
{
    /// <summary>WIS (setting WIS_URL): issues the policy of the selected plan.</summary>
    public static class Ins_WIS
    {
        public static string IssueWIS_Policy(Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.Call("WIS", "IssuePolicy", null, objIns_Search_RQ);
        }
    }
}
