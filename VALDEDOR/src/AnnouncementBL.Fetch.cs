using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using TalviNex;

namespace VALDEDOR
{
    public static partial class AnnouncementBL
    {
        /// <summary>
        /// The announcement with this id; null when there is none.
        /// </summary>
        public static Announcement FetchById(int Id)
        {
            using (var db = new STPEntities())
            {
                return db.ExecuteStoreQuery<Announcement>("select * from Announcement where AnnouncementId=@Id",
                    new object[] { new SqlParameter("@Id", Id) }).FirstOrDefault();
            }
        }

        /// <summary>
        /// The dashboard notifications of one user, as the other dashboard panels pick them: a
        /// traveller id, else a manager id, replaces the logged-in user. Today, Weekly and Monthly
        /// keep the announcements that started today, this week or this month; any other filter
        /// keeps all current ones.
        /// </summary>
        public static List<Announcement> Fetch_Current_Annoucement_byFiltertype(int UserId, string FilterType, int TravellerId, int BranchId, int ManagerId)
        {
            int forUser = TravellerId > 0 ? TravellerId : ManagerId > 0 ? ManagerId : UserId;
            string query = "select * from Announcement where IsActive=1 and CAST(GETDATE() as DATE) between CAST(StartDate as DATE) and CAST(EndDate as DATE)"
                + " and (ISNULL(UserId_List,'')='' or ','+UserId_List+',' like '%,'+@UserId+',%')";
            if (FilterType == En_Dashboard_FilterType.Today.ToString())
                query += " and CAST(StartDate as DATE) = CAST(GETDATE() as DATE)";
            else if (FilterType == En_Dashboard_FilterType.Weekly.ToString())
                query += " and CAST(StartDate as DATE) >= DATEADD(wk, DATEDIFF(wk, 0, GETDATE() - 1), 0)";
            else if (FilterType == En_Dashboard_FilterType.Monthly.ToString())
                query += " and CAST(StartDate as DATE) >= DATEADD(MONTH, DATEDIFF(MONTH, 0, GETDATE()), 0)";
            using (var db = new STPEntities())
            {
                return db.ExecuteStoreQuery<Announcement>(query + " order by StartDate desc",
                    new object[] { new SqlParameter("@UserId", forUser.ToString()) }).ToList();
            }
        }
    }
}
