using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;

namespace VALDEDOR.ApproveOrder
{
    public static partial class OrderApproveBL
    {
        /// <summary>
        /// One page of the approval list for the search criteria and the grid's search rules, in the grid's JSON shape.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, OrderApprovePageViewModel model)
        {
            int totalRecords;
            var custs = OrderApproveSearchRequestBL.FetchOrderApproveDetailsNew(model).AsQueryable();
            if (grid.IsSearch && grid.Where.groupOp == "AND")
            {
                foreach (var rule in grid.Where.rules)
                {
                    custs = custs.Where(rule.field, rule.data, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), rule.op));
                }
            }
            var rows = custs.GridCommonSettings(grid, out totalRecords);
            var pageCount = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize);
            return new JsonResult(new
            {
                Total = pageCount,
                Page = grid.PageIndex,
                Records = totalRecords,
                Rows = rows
            });
        }

        /// <summary>
        /// The bookings whose auto-approval time has come, with the action to take on each.
        /// </summary>
        public static List<spAutoApprovalProcess_Result> GetAutoApprovalProcess()
        {
            using (var db = new STPEntities())
            {
                return db.spAutoApprovalProcess();
            }
        }

        /// <summary>
        /// Clears the booking's auto-forward time once its auto action has been taken.
        /// </summary>
        public static void EmptyAutoForwardTimeStampInBookmaster(int BookingId)
        {
            using (var db = new STPEntities())
            {
                var booking = db.BookMaster.FirstOrDefault(b => b.BookingId == BookingId);
                if (booking != null)
                {
                    booking.AutoForwardTimeStamp = null;
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// The user name of the user who made the booking.
        /// </summary>
        public static string GetUserNameIdByBookingId(int BookingId)
        {
            using (var db = new STPEntities())
            {
                var userId = db.BookMaster.Where(b => b.BookingId == BookingId).Select(b => b.UserId).FirstOrDefault();
                return db.vw_Users.Where(u => u.UserId == userId).Select(u => u.UserName).FirstOrDefault();
            }
        }

        /// <summary>
        /// Takes the booking out of its trip request.
        /// </summary>
        public static void RemoveServiceFromTripPlanner(int BookingId)
        {
            using (var db = new STPEntities())
            {
                var booking = db.BookMaster.FirstOrDefault(b => b.BookingId == BookingId);
                if (booking != null)
                {
                    booking.OrderNo = null;
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// The approval history of the booking.
        /// </summary>
        public static List<vw_OrderApproveHistory> GetOrderApproveHistory(int UserId, int BookingId)
        {
            using (var db = new STPEntities())
            {
                return db.vw_OrderApproveHistory.Where(h => h.BookingMasterID == BookingId).ToList();
            }
        }
    }
}
