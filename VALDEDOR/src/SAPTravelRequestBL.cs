using System.Linq;
using MELTAFEN.Data;

namespace VALDEDOR
{
    /// <summary>
    /// The SAP travel requests that come in with a token.
    /// </summary>
    public static class SAPTravelRequestBL
    {
        /// <summary>
        /// The SAP trip id of the travel request that came with this token; null when there is none.
        /// </summary>
        public static string FetchSAPtripidbySAPTokenID(string SAPTokenID)
        {
            using (var db = new STPEntities())
            {
                return db.SAPTravelRequest.Where(c => c.SAPTokenID == SAPTokenID).Select(c => c.SAPTripID).FirstOrDefault();
            }
        }
    }
}
