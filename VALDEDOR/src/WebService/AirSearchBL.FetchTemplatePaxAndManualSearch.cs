using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>
        /// The passenger price rows of the manual template SearchId (untracked).
        /// </summary>
        public static List<TemplatePaxDetails> FetchByTemplatePaxId(int SearchId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.TemplatePaxDetails.Where(c => c.SearchId == SearchId).ToList();
            }
        }

        /// <summary>
        /// The manual template ManualSearchId (untracked); null when there is none.
        /// </summary>
        public static ManualSearchDetails FetchByManualSearchId(int ManualSearchId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.ManualSearchDetails.Where(c => c.ManualSearchId == ManualSearchId).FirstOrDefault();
            }
        }
    }
}
