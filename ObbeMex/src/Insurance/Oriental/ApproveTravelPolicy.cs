using TalviNex.Insurance;

namespace ObbeMex.Insurance.Oriental
{
    /// <summary>Oriental (setting Oriental_URL): approves the quoted travel policy (non-empty on success), and saves its certificate under wwwroot/InsurancePDF.</summary>
    public static class ApproveTravelPolicy
    {
        public static string ApprovePolicy(PassengerDetailsRequest objPassengerDetailsRequest, Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.Step("Oriental", "ApprovePolicy", objPassengerDetailsRequest, objIns_Search_RQ);
        }

        public static void GetTravelCertificate(Ins_Search_RQ objIns_Search_RQ)
        {
            InsuranceHttp.SaveDocument("Oriental", "TravelCertificate", objIns_Search_RQ);
        }
    }
}
