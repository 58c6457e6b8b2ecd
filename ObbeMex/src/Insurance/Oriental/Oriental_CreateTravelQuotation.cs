using TalviNex.Insurance;

namespace ObbeMex.Insurance.Oriental
{
    /// <summary>
    /// Oriental (setting Oriental_URL) travel quotation steps: the passengers, the additional
    /// insured and their documents, each answered with a non-empty reply on success; the policy
    /// summary ends the issue ("" on success, else the insurer's error).
    /// </summary>
    public static class Oriental_CreateTravelQuotation
    {
        public static string SavePassengerInfo(PassengerDetailsRequest objPassengerDetailsRequest, Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.Step("Oriental", "SavePassengerInfo", objPassengerDetailsRequest, objIns_Search_RQ);
        }

        public static string SaveAdditionalInsuredInfo(PassengerDetailsRequest objPassengerDetailsRequest, Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.Step("Oriental", "SaveAdditionalInsuredInfo", objPassengerDetailsRequest, objIns_Search_RQ);
        }

        public static string UploadPassengerDocuments(PassengerDetailsRequest objPassengerDetailsRequest, Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.Step("Oriental", "UploadPassengerDocuments", objPassengerDetailsRequest, objIns_Search_RQ);
        }

        public static string TravelPolicySummary(Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.Call("Oriental", "TravelPolicySummary", null, objIns_Search_RQ);
        }
    }
}
