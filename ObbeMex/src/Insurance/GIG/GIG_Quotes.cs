using TalviNex.Insurance;

namespace ObbeMex.Insurance.GIG
{
    /// <summary>GIG quotes (setting GIG_URL): GetQuotes sets Quote_Id on the request, PutQuotes sends the chosen plan for it.</summary>
    public static class GIG_Quotes
    {
        public static void GetQuotes(Ins_Search_RQ objIns_Search_RQ)
        {
            InsuranceHttp.Step("GIG", "GetQuotes", null, objIns_Search_RQ);
        }

        public static void PutQuotes(Ins_Search_RQ objIns_Search_RQ)
        {
            InsuranceHttp.Step("GIG", "PutQuotes", null, objIns_Search_RQ);
        }
    }
}
