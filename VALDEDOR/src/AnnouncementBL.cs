using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    /// <summary>
    /// Announcements shown on the dashboard.
    /// </summary>
    public static partial class AnnouncementBL
    {
        /// <summary>
        /// The active announcements whose date window holds today and that name the user in their
        /// user list or have no user list.
        /// </summary>
        public static List<Announcement> Fetch_Current_Annoucement_ForDashboard(int UserId)
        {
            using (var db = new STPEntities())
            {
                return db.ExecuteStoreQuery<Announcement>("select * from Announcement where IsActive=1 and CAST(GETDATE() as DATE) between CAST(StartDate as DATE) and CAST(EndDate as DATE)"
                    + " and (ISNULL(UserId_List,'')='' or ','+UserId_List+',' like '%,'+@UserId+',%')",
                    new object[] { new SqlParameter("@UserId", UserId.ToString()) }).ToList();
            }
        }
    }
}
