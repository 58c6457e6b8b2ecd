using MELTAFEN.Data;
using MELTAFEN.Models;
using System.Linq;

namespace VALDEDOR
{
    /// <summary>
    /// Reads the results of the TP operation tree (table TP_Result).
    /// </summary>
    public static class TP_OpBL
    {
        public static TP_Result FetchTpResultById(int ResultId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.TP_Result.Where(r => r.ResultId == ResultId).FirstOrDefault();
            }
        }
    }
}
