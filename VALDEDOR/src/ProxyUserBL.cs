/*
 * Reads and writes proxy assignments, which are rows pairing a user with a proxy user over an
 * optional date range with an active flag. Each method opens its own STPEntities context and
 * disposes it before returning. Insert and Update stamp the current identity, the local time and
 * the client IP taken from the current HTTP context, so they need a request in progress.
 * FetchGridData pages the rows for a grid and fills in user display names from the full user list
 * in memory.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using STPSessionHelper;
using ZentaVik;
using ObbeMex.Hotel;
using System.Linq.Expressions;

namespace VALDEDOR
{
    public class ProxyUserBL
    {
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (var db = new STPEntities())
            {
                // total receives the unpaged row count from GridCommonSettings, while data holds
                // only the current page.
                int total;
                var data = db.ProxyUserMaster.
                    AsQueryable().GridCommonSettings(grid, out total).ToArray();

                // All users are loaded once and searched in memory for each row, rather than
                // joined in the database query.
                List<vw_Users> user = Users.UsersBL.FetchAll();

                // TotalPages rounds up, so 45 rows with a PageSize of 10 gives ceiling(4.5) = 5.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling(total / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = total,
                    Data = (from item in data
                            select new
                            {
                                // UserName and ProxyUserName are sequences of "DisplayName-UserId"
                                // strings, such as "Ann-42". A user id with no matching user
                                // yields an empty sequence. Dates are formatted as dd/MM/yyyy,
                                // with an empty string when unset.
                                item.Id,
                                UserName = user.Where(c => c.UserId == item.UserId).
                                Select(c => c.DisplayName + "-" + Convert.ToString(c.UserId).Replace(" ", "").Trim()),
                                ProxyUserName = user.Where(c => c.UserId == item.ProxyUserId).
                                Select(c => c.DisplayName + "-" + Convert.ToString(c.UserId).Replace(" ", "").Trim()),
                                FromDate = item.FromDate.HasValue ? item.FromDate.Value.ToString("dd/MM/yyyy") : string.Empty,
                                ToDate = item.ToDate.HasValue ? item.ToDate.Value.ToString("dd/MM/yyyy") : string.Empty,
                                item.IsActive,
                                item.CreatedBy,
                                item.CreatedOn,
                                item.UpdatedBy,
                                item.UpdatedOn,
                                item.CreatedIPAddress,
                                item.ModifiedIPAddress
                            }).ToArray()
                });
            }
        }

        public static List<ProxyUserMaster> FetchAll()
        {
            using (var db = new STPEntities())
            {
                return db.ProxyUserMaster.ToList();
            }
        }

        public static List<ProxyUserMaster> FetchActive()
        {
            using (var db = new STPEntities())
            {
                // Rows whose IsActive is null are left out, along with those set to false.
                return db.ProxyUserMaster.Where(x => x.IsActive == true).ToList();
            }
        }

        public static ProxyUserMaster FetchById(int id)
        {
            using (var db = new STPEntities())
            {
                return db.ProxyUserMaster.SingleOrDefault(x => x.Id == id);
            }
        }

        public static void Insert(ProxyUserMaster obj)
        {
            try
            {
                obj.CreatedOn = DateTime.Now;
                obj.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                obj.CreatedIPAddress = Utility.GetClientIPAddress();

                using (var db = new STPEntities())
                {
                    db.ProxyUserMaster.Add(obj);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Callers receive a new exception that carries only the inner message, so the
                // original exception and its stack are not kept.
                throw new Exception("Error inserting ProxyUserMaster: " + ex.Message);
            }
        }

        public static void Update(ProxyUserMaster obj)
        {
            using (var db = new STPEntities())
            {
                var existing = db.ProxyUserMaster.SingleOrDefault(x => x.Id == obj.Id);
                // A missing id is ignored silently, with nothing saved and no error raised.
                if (existing == null) return;
                db.ProxyUserMaster.Attach(existing);

                // Only these fields are copied from obj, so the Created fields keep the values
                // first stored.
                existing.UserId = obj.UserId;
                existing.ProxyUserId = obj.ProxyUserId;
                existing.FromDate = obj.FromDate;
                existing.ToDate = obj.ToDate;
                existing.IsActive = obj.IsActive;
                existing.UpdatedBy = HttpContextHelper.Current.User.Identity.Name;
                existing.UpdatedOn = DateTime.Now;
                existing.ModifiedIPAddress = Utility.GetClientIPAddress();
                db.SaveChanges();
            }
        }

        public static void Delete(int id)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    var data = db.ProxyUserMaster.SingleOrDefault(x => x.Id == id);
                    if (data == null) return;
                    db.ProxyUserMaster.Remove(data);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error deleting ProxyUserMaster: {id}", ex);
                // Rethrowing with a bare throw keeps the original stack after logging.
                throw;
            }
        }

        public static void ChangeActivationStatus(bool Status, int id)
        {
            using (STPEntities _DBEntities = new STPEntities())
            {
                // ExecuteStoreCommand runs the update against the table at once, outside the
                // entities the context tracks. UpdatedBy, UpdatedOn and ModifiedIPAddress are not
                // changed by this path.
                if (Status)
                    _DBEntities.ExecuteStoreCommand("update dbo.ProxyUserMaster set IsActive=1 where Id='" + id.ToString() + "'");
                else
                    _DBEntities.ExecuteStoreCommand("update dbo.ProxyUserMaster set IsActive=0 where Id='" + id.ToString() + "'");

                _DBEntities.SaveChanges();
            }
        }

        public static bool Exists(string userId, string proxyUserId, DateTime FromDate,DateTime ToDate, int excludeId = 0)
        {
            using (var db = new STPEntities())
            {
                // A match needs exact equality on both ids and both dates, so overlapping but
                // different ranges don't count. Passing a row's own Id as excludeId keeps an
                // update from matching that row against itself.
                return db.ProxyUserMaster.Any(x =>
                     x.UserId == userId.ToInt() &&
                     x.ProxyUserId == proxyUserId.ToInt() &&
                     x.FromDate == FromDate &&
                     x.ToDate == ToDate &&
                     x.Id != excludeId);
            }
        }

        public static ProxyUserMaster FetchByUserId(int id)
        {
            using (var db = new STPEntities())
            {
                // A null IsActive counts as inactive. If several active rows exist for the user,
                // whichever one the database returns first is used.
                return db.ProxyUserMaster.Where(x => x.UserId == id && x.IsActive.HasValue && x.IsActive.Value).FirstOrDefault();
            }
        }
    }
}
