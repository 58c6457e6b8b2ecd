/*
 * Each issue method passes the passenger and search requests to InsuranceHttp.Call with its own
 * provider key and the action "IssuePolicy", and returns the reply string unchanged. The PDF
 * method asks InsuranceHttp.Document for a policy's bytes and wraps them in a stream.
 */
using System.IO;
using TalviNex.Insurance;

namespace ObbeMex.Insurance
{
    /// <summary>Policy issue with AXA, AIG and ISA (settings AXA_URL, AIG_URL, ISA_URL) and AXA's policy PDF.</summary>
    public static class InsuranceWS
    {
        public static string IssuePolicy(PassengerDetailsRequest objPassengerDetailsRequest, Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.Call("AXA", "IssuePolicy", objPassengerDetailsRequest, objIns_Search_RQ);
        }

        public static string IssueAIGPolicy(PassengerDetailsRequest objPassengerDetailsRequest, Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.Call("AIG", "IssuePolicy", objPassengerDetailsRequest, objIns_Search_RQ);
        }

        public static string ISA_IssuePolicy(PassengerDetailsRequest objPassengerDetailsRequest, Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.Call("ISA", "IssuePolicy", objPassengerDetailsRequest, objIns_Search_RQ);
        }

        public static MemoryStream Get_PDFStreamData_ByPolicyId(int PolicyId)
        {
            byte[] document = InsuranceHttp.Document("AXA", "PolicyDocument", new { PolicyId });
            // No bytes gives a null stream, not an empty one. Otherwise the stream reads the
            // returned array from position 0.
            return document == null ? null : new MemoryStream(document);
        }
    }
}
