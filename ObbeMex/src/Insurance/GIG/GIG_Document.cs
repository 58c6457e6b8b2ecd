using TalviNex.Insurance;

namespace ObbeMex.Insurance.GIG
{
    /// <summary>GIG (setting GIG_URL): the booked policy's document, saved under wwwroot/InsurancePDF.</summary>
    public static class GIG_Document
    {
        public static void GetPolicyDocument(Ins_Search_RQ objIns_Search_RQ)
        {
            InsuranceHttp.SaveDocument("GIG", "PolicyDocument", objIns_Search_RQ);
        }
    }
}
