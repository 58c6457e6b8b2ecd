using TalviNex.Insurance;

namespace ObbeMex.Insurance.WIS
{
    /// <summary>WIS (setting WIS_URL): the inbound policy's documents, saved under wwwroot/InsurancePDF; false when WIS sent none.</summary>
    public static class WIS_PurchaseWS
    {
        public static bool Inbound_Getdocuments(Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.SaveDocument("WIS", "InboundDocuments", objIns_Search_RQ);
        }
    }
}
