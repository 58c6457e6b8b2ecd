/*
 * Reads and records user login activity through the STPEntities context. FetchList returns the
 * login view narrowed by the caller's role. FetchGridData applies date bounds, role scoping from
 * session values and module-status exclusions, then pages the rows into a JSON grid payload.
 * Insert writes one login row for a user ID. Each method opens and disposes its own context, and
 * all of them rely on CommonBL role checks or the current HTTP session.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    public static class Login_ActivityBL
    {
        public static List<vw_LoginActivity> FetchList()
        {
            using (var context = new STPEntities())
            {
                string roleName = CommonBL.GetRolename();

                var list = context.vw_LoginActivity.AsQueryable();

                // Corporate and subagency admins see only rows whose UserTypeName matches their
                // own role name, while every other role gets the unfiltered view.
                if (CommonBL.Is_CorporateAdmin() || CommonBL.Is_SubagencyAdmin())
                {
                    list = list.Where(w => w.UserTypeName == roleName).AsQueryable();
                    
                }

                return list.ToList();
            }
        }

        public static JsonResult FetchGridData(GridSettings grid, string FromDate, string ToDate)
        {
            using (var context = new STPEntities())
            {
                var Data = context.vw_LoginActivity.AsQueryable();

                if (!string.IsNullOrEmpty(FromDate))
                {
                    DateTime from = Convert.ToDateTime(FromDate);
                    // The lower bound is inclusive from midnight of FromDate, so any time part in
                    // the input is dropped.
                    Data = Data.Where(w => w.LoginOn >= from.Date).AsQueryable();
                }

                if (!string.IsNullOrEmpty(ToDate))
                {
                    DateTime to = Convert.ToDateTime(ToDate);
                    // The upper bound is exclusive at midnight after ToDate, so a ToDate carrying
                    // 14:00 still admits logins up to the end of that day.
                    Data = Data.Where(w => w.LoginOn < to.Date.AddDays(1)).AsQueryable();
                }

                // Only the first matching role branch applies. Corporate admins and subagents are
                // limited to their own login ID, and subagency admins to their sub-agency.
                if (CommonBL.Is_CorporateAdmin())
                {
                    string userName = STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.LoginID.ToString()).ToString();
                    Data = Data.Where(w => w.UserName == userName).AsQueryable();
                }
                else if (CommonBL.Is_SubagencyAdmin())
                {
                    // The session must hold a numeric sub-agency ID, because Convert.ToInt32
                    // throws on non-numeric text.
                    int subAgencyId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.SubAgency_ID.ToString()).ToString());
                    Data = Data.Where(w => w.SubAgencyId == subAgencyId).AsQueryable();
                }

                else if (CommonBL.Is_Subagenct())
                {
                    string userName = STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.LoginID.ToString()).ToString();
                    Data = Data.Where(w => w.UserName == userName).AsQueryable();
                }

                // These exclusions stack on top of the role filter: each module whose status check
                // is false hides its user types.
                if (!CommonBL.Is_Corporate_Active_D())
                {
                    Data = Data.Where(w => w.UserTypeName != "CorporateAdmin").AsQueryable();
                }

                if (!CommonBL.Is_SubAgency_Active_D())
                {
                    Data = Data.Where(w => w.UserTypeName != "SubAgencyAdmin" && w.UserTypeName != "SubAgent").AsQueryable();
                }

                if (!CommonBL.Is_TC_Active_D())
                {
                    Data = Data.Where(w => w.UserTypeName != "TC").AsQueryable();
                }

                // DevAdmin's rows are visible only to a DevAdmin caller.
                if (!CommonBL.Is_DevAdmin())
                {
                    Data = Data.Where(w => w.UserName != "DevAdmin").AsQueryable();
                }

                int totalRecord;

                // Returns the current page of rows and sets totalRecord, which the page count
                // below needs.
                var dt = Data.GridCommonSettings(grid, out totalRecord);

                // TotalPage rounds up, so 45 records with a page size of 20 gives 2.25, which
                // becomes 3 pages.
                var Json = new
                {
                    TotalPage = (int)Math.Ceiling((double)totalRecord / (double)grid.PageSize),
                    PageIndex = grid.PageIndex,
                    TotalRecord = totalRecord,
                    Records = (
                        from host in dt
                        select new
                        {
                            host.LoginActivityId,
                            host.UserTypeName,
                            host.UserName,
                            host.LoginOn,
                            host.IPAddress,
                            host.SessionId,
                            host.Device
                        })
                        .ToArray()
                };

                return new JsonResult(Json);
            }
        }

        public static void Insert(string userId)
        {
            try
            {
                using (var context = new STPEntities())
                {
                    Login_Activity Login_Activity = new Login_Activity();

                    // Guid.Parse throws on malformed input. The catch below logs that error with
                    // the raw ID and rethrows it.
                    Guid UserId = Guid.Parse(userId);

                    Login_Activity.UserId = UserId;
                    Login_Activity.IPAddress = Utility.GetClientIPAddress();
                    Login_Activity.SessionId = STPSessionHelper.HttpContextHelper.Current.Session.Id;
                    // The row stores local server time, not UTC.
                    Login_Activity.LoginOn = DateTime.Now;
                    Login_Activity.Device = CommonBL.GetRequestDevice();

                    context.Login_Activity.Add(Login_Activity);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Insert UserId " + userId + " LoginActivityBL", ex);
                // A bare throw rethrows the exception with its original stack trace, so callers
                // still see the failure.
                throw;
            }
        }
    }
}
