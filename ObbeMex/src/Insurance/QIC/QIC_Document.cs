using TalviNex.Insurance;

namespace ObbeMex.Insurance.QIC
{
    /// <summary>QIC (setting QIC_URL): the booked policy's report, saved under wwwroot/InsurancePDF.</summary>
    public static class QIC_Document
    {
        public static void Policyreport(Ins_Search_RQ objIns_Search_RQ)
        {
            InsuranceHttp.SaveDocument("QIC", "PolicyReport", objIns_Search_RQ);
        }
    }
}
