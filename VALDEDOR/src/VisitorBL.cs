/*
 * Builds a JSON page of active sessions for a grid. It clears expired sessions, then filters and
 * pages the static active-session list using the grid settings. Each row marks the caller's own
 * session as "Current Session" and gets an idle time measured against now.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using TalviNex;
using TalviNex.Users;
using STPSessionHelper;
using static ZentaVik.Utility;
using System.Linq;

namespace VALDEDOR
{
    public static class VisitorBL
    {
        public static JsonResult FetchGridData(GridSettings grid)
        {
            CommonBL.Clear_ExpiredSession();
            using (STPEntities context = new STPEntities())
            {
                int totalRecords;

                var results = OBVATOStaticData.ST_ActiveSessions.AsQueryable().GridCommonSettings<ActiveSession>(grid, out totalRecords);

                // TotalPages rounds up, so 45 records at page size 20 gives 3 pages. The sort by
                // LastAccessOn runs after paging, so it orders only the rows on the current page.
                return new JsonResult(
                 new
                 {
                     TotalPages = (int)System.Math.Ceiling((double)totalRecords / grid.PageSize),
                     CurrentPage = grid.PageIndex,
                     TotalRecords = totalRecords,
                     Results = results.Select(host => new
                     {
                         SessionId = host.SessionId == HttpContextHelper.Current.Session.Id ? "Current Session" : host.SessionId,
                         host.Module,
                         host.UserName,
                         host.LastAccessOn,
                         host.CurrentPageURL,
                         host.CurrentPage,
                         Idle = DateTimeUtil.TimeDiffrence(host.LastAccessOn, System.DateTime.Now)
                     }).OrderByDescending(c => c.LastAccessOn).ToArray()
                 }
             );
            }
        }
    }
}
