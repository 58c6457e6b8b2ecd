using System.Collections.Generic;
using System.Linq;
using STPSessionHelper;
using TalviNex;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace VALDEDOR
{
    public partial class CorporateAgencyGroupBL
    {
        /// <summary>
        /// Fetch the corporate/agency group by GroupID; null when there is none.
        /// </summary>
        public static CorporateAgencyGroup FetchById(int GroupID)
        {
            using (var db = new STPEntities())
            {
                return db.CorporateAgencyGroup.Where(g => g.GroupID == GroupID).FirstOrDefault();
            }
        }

        /// <summary>
        /// All corporate/agency groups.
        /// </summary>
        public static List<CorporateAgencyGroup> FetchAll()
        {
            using (var db = new STPEntities())
            {
                return db.CorporateAgencyGroup.ToList();
            }
        }

        /// <summary>
        /// The groups that hold the logged-in user's corporate or sub-agency; a group stores its
        /// members as "#id#" tokens joined by commas.
        /// </summary>
        public static List<CorporateAgencyGroup> getCorporateAgencyGroupFromCorporateSubAgency()
        {
            var user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.SessionLogin.ToString());
            if (user == null)
            {
                return new List<CorporateAgencyGroup>();
            }
            string corporate = "#" + user.CorporateId + "#";
            string subAgency = "#" + user.SubAgencyId + "#";
            bool hasCorporate = user.CorporateId > 0;
            bool hasSubAgency = user.SubAgencyId > 0;
            return FetchAll().Where(g => (hasCorporate && g.Corporate != null && g.Corporate.Contains(corporate))
                || (hasSubAgency && g.SubAgency != null && g.SubAgency.Contains(subAgency))).ToList();
        }

        /// <summary>
        /// The groups as drop-down items: group name shown, group id as the value.
        /// </summary>
        public static List<SelectListItem> GetCorporateAgencySelectList()
        {
            return FetchAll().Select(g => new SelectListItem { Text = g.GroupName, Value = g.GroupID.ToString() }).ToList();
        }
    }
}
