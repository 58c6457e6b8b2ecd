using TalviNex.Insurance;

namespace ObbeMex.Insurance.TuneProtect
{
    /// <summary>Tune Protect (setting TuneProtect_URL): confirms the purchase of the selected plan.</summary>
    public static class Ins_TuneProtect
    {
        public static string TuneProtectIssuePolicy_ConfirmPurchaseWS(PassengerDetailsRequest objPassengerDetailsRequest, Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.Call("TuneProtect", "ConfirmPurchase", objPassengerDetailsRequest, objIns_Search_RQ);
        }
    }
}
