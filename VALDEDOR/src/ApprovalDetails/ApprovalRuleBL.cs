using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.ApprovalDetails
{
    public class ApprovalRuleBL
    {
        /// <summary>
        /// Fetch the approval rule by ApprovalRuleId; null when there is none.
        /// </summary>
        public static ApprovalRule FetchById(int ApprovalRuleId)
        {
            using (var db = new STPEntities())
            {
                return db.ApprovalRule.Where(r => r.ApprovalRuleId == ApprovalRuleId).FirstOrDefault();
            }
        }
    }
}
