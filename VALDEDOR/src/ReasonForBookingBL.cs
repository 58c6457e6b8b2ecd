/*
 * Reads and writes booking-reason rows, and each method opens and disposes its own STPEntities
 * context, so no tracked state carries between calls. The fetch methods log and rethrow errors,
 * while add, update, status change and delete let exceptions propagate untouched. Delete relies on
 * FetchById: it loads the row in one context and then attaches it to a fresh one to remove it.
 * FetchGridData builds paged JSON for a grid and narrows rows to the signed-in user's linked
 * corporates when the session's user group is CRC.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VALDEDOR
{
    public class ReasonForBookingBL
    {
        public static List<ReasonforBooking> FetchAll()
        {
            try
            {
                 using (STPEntities ent = new STPEntities())
                {
                    return ent.ReasonforBooking.ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAll ReasonforBooking", ex);
                throw;
            }
        }
        public static ReasonforBooking FetchById(int ReasonId)
        {
            try
            {
                using (STPEntities ent = new STPEntities())
                {
                    // SingleOrDefault gives null when no row has this id and throws if the id
                    // matches more than one row; the catch logs that throw and rethrows it.
                    return ent.ReasonforBooking.Where(l => l.Reasonid == ReasonId).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById ReasonId {ReasonId} ReasonforBooking", ex);
                throw;
            }
        }
        public static void Add(ReasonforBooking objReason)
        {
            using (STPEntities ent = new STPEntities())
            {
                ent.ReasonforBooking.Add(objReason);
                ent.SaveChanges();
                
            }
        }
        public static void Update(ReasonforBooking objReason)
        {
            using (STPEntities ent = new STPEntities())
            {
                // A null argument saves nothing and raises no error.
                if (objReason != null)
                {
                    ent.ReasonforBooking.Update(objReason);
                    ent.SaveChanges();
                }
            }
        }
        public static void ChangeActivationStatus(bool Status, int Reasonid)
        {
            using (STPEntities ent = new STPEntities())
            {
                // Status true writes IsActive=1 and false writes IsActive=0 for the given
                // Reasonid, without loading the entity first.
                if (Status)
                {                    
                    ent.ExecuteStoreCommand("Update ReasonforBooking set IsActive=1 where Reasonid=" + Reasonid);
                }
                else
                {
                    ent.ExecuteStoreCommand("Update ReasonforBooking set IsActive=0 where Reasonid=" + Reasonid);                    
                }
                ent.SaveChanges();
            }
        }
        public static void Delete(int ReasonId)
        {
            // The row comes from a separate, already disposed context, so it must be attached here
            // before Remove can mark it deleted; an unknown id makes Delete do nothing.
            var reson = FetchById(ReasonId);
            if (reson != null)
            {
                using (STPEntities ent = new STPEntities())
                {
                    ent.ReasonforBooking.Attach(reson);
                    ent.ReasonforBooking.Remove(reson);
                    
                    ent.SaveChanges();
                }
            }
        }
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities ent = new STPEntities())
            {                
                // ToList materialises the procedure's result, so the CRC filter and the paging
                // below run over in-memory rows.
                var result = ent.spGetReasonforBooking(1).ToList().AsQueryable();
                // A missing User_Group session value counts as an empty string, and ToUpper makes
                // the CRC match ignore case.
                if ((STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.User_Group.ToString()) == null ? "" : STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.User_Group.ToString()).ToString()).ToUpper() == "CRC")
                {
                    // For CRC users, only rows whose Corporateid is among the corporates that
                    // Corporate_User_Link ties to the session's User_Id are kept.
                    int UserId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.User_Id.ToString()));
                    List<int> lstCorp = ent.Corporate_User_Link.Where(u => u.UserId == UserId).Select(c => c.CorporateId).ToList();
                    result = result.Where(c => lstCorp.Contains((Int32)c.Corporateid)).AsQueryable();
                }
                int count;
                // count is used as the total for paging; for example, 45 rows with PageSize 10
                // give PageCount Ceiling(4.5) = 5.
                var gridData = result.GridCommonSettings<spGetReasonforBooking_Result>(grid,out count);
                // Type is the En_BookingReasonType name of the stored Typeid, so each row's Typeid
                // needs a value.
                var gridModel = new
                {
                    PageCount = (int)Math.Ceiling((double)count / grid.PageSize),
                    pageindex = grid.PageIndex,
                    recordcount = count,
                    data = gridData.Select(host => new
                    {
                        Reasonid = host.Reasonid,
                        Reason = host.Reason,
                        CompanyName = host.CompanyName,
                        CorporateId = host.Corporateid,
                        Status = host.IsActive,
                        Type= ((En_BookingReasonType)host.Typeid.Value).ToString(),

                    }).ToArray(),

                };
                return new JsonResult(gridModel);
            }
        }

    }
}
