/*
 * Turns the filters of an OrderApprovePageViewModel into arguments for the two approved-order
 * procedures and returns their rows as lists. Dates and numbers go through the ToParam overloads,
 * so an unset filter reaches the procedure as NULL. Dates are sent as yyyy-MM-dd strings.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.ApproveOrder
{
    /// <summary>
    /// Runs the approved-order list procedures with the criteria of an OrderApprovePageViewModel.
    /// </summary>
    public static class OrderApproveSearchRequestBL
    {
        public static List<Usp_ApprovedOrderList_New_Result> FetchOrderApproveDetailsNew(OrderApprovePageViewModel c)
        {
            using (STPEntities stp = new STPEntities())
            {
                // Unlike the other procedure, this one also takes the travel-date range. The
                // argument after PaxDetail is always null, and a Total of 0 is passed as null.
                return stp.Usp_ApprovedOrderList_New(c.UserId, c.filterOption, ToParam(c.FromDate), ToParam(c.ToDate), ToParam(c.FromTravelDate), ToParam(c.ToTravelDate),
                    c.Corporate, ToParam(c.TransNo), ToParam(c.OrderNo), ToParam(c.ApprovedDate), c.BookingType, ToParam(c.BookDate), c.OrderedBy, c.ApprovedBy, c.Status,
                    ToParam(c.TravelDate), c.BookingDetail, c.PaxDetail, null, c.Total == 0 ? null : c.Total, c.DocumentNo).ToList();
            }
        }

        /// <summary>
        /// Takes the same criteria as FetchOrderApproveDetailsNew, except for FromTravelDate and
        /// ToTravelDate.
        /// </summary>
        public static List<Usp_ApprovedOrderList_Result> FetchOrderApproveDetails2(OrderApprovePageViewModel c)
        {
            using (STPEntities stp = new STPEntities())
            {
                return stp.Usp_ApprovedOrderList(c.UserId, c.filterOption, ToParam(c.FromDate), ToParam(c.ToDate),
                    c.Corporate, ToParam(c.TransNo), ToParam(c.OrderNo), ToParam(c.ApprovedDate), c.BookingType, ToParam(c.BookDate), c.OrderedBy, c.ApprovedBy, c.Status,
                    ToParam(c.TravelDate), c.BookingDetail, c.PaxDetail, null, c.Total == 0 ? null : c.Total, c.DocumentNo).ToList();
            }
        }

        // A value left at its default is no criterion: the procedure gets NULL for it.
        private static string ToParam(DateTime value) => value == default(DateTime) ? null : value.ToString("yyyy-MM-dd");
        /// <summary>
        /// Zero counts as unset. An OrderNo of 0 becomes NULL, while 57 is passed on as 57.
        /// </summary>
        private static int? ToParam(int value) => value == 0 ? null : value;
        private static long? ToParam(long value) => value == 0 ? null : value;
    }
}
