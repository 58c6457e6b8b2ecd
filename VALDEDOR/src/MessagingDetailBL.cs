/*
 * Reads and changes rows of the MessagingDetail table, each method opening its own STPEntities
 * context and disposing it before it returns. FetchGridData narrows the rows by client type and by
 * a client id, pages them and shapes the JSON the grid reads. The other methods find, add,
 * overwrite, remove or switch one row by its id, and an unknown id is ignored rather than
 * reported.
 */
using System;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using VALDEDOR.Users;
using ZentaVik;

namespace VALDEDOR
{
    /// <summary>
    /// The messages shown to clients on search/booking (MessagingDetail table): grid, add, edit,
    /// delete and the active/default/include switches of the admin screen.
    /// </summary>
    public class MessagingDetailBL
    {
        /// <summary>
        /// The grid page of messages; with AppliedTo given only those of that client type, and with
        /// CustomerId also only those whose "#id#" list names that client.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string AppliedTo, string CustomerId)
        {
            using (STPEntities dataContext = new STPEntities())
            {
                var query = dataContext.MessagingDetail.AsQueryable();
                if (!string.IsNullOrEmpty(AppliedTo))
                {
                    query = query.Where(m => m.AppliedTo_Type == AppliedTo);
                }
                if (!string.IsNullOrEmpty(CustomerId))
                {
                    // Ids are wrapped in '#' because AppliedTo_List keeps them between '#' marks:
                    // with the list "#5#12#", id 12 gives "#12#" and matches, while id 1 gives
                    // "#1#" and does not, where a bare "1" would.
                    string id = "#" + CustomerId + "#";
                    query = query.Where(m => m.AppliedTo_List.Contains(id));
                }
                int records;
                // GridCommonSettings applies the grid's sorting and paging and fills records with
                // the count used for the totals below; ToList runs the query now, while the
                // context is still open.
                var queryData = query.GridCommonSettings(grid, out records).ToList();
                // TotalPages rounds up: 45 records at 20 per page give 45 / 20 = 2.25, so 3 pages.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)records / grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalRecords = records,
                    Records = (from host in queryData
                               select new
                               {
                                   // This projection runs in memory over the page already loaded,
                                   // so UsersBL.FetchClientNameForGrid is called once per row to
                                   // fill AppliedTo from that row's type and id list.
                                   host.MessagingDetailId,
                                   host.ServiceRuleName,
                                   host.MessageDetail,
                                   host.AppliedTo_Type,
                                   AppliedTo = UsersBL.FetchClientNameForGrid(host.AppliedTo_Type, host.AppliedTo_List),
                                   host.Origin,
                                   host.Destination,
                                   host.AirlineCodeList,
                                   host.FromDate,
                                   host.ToDate,
                                   host.Priority,
                                   host.IsActive,
                                   host.IsDefault
                               }).ToArray()
                });
            }
        }

        /// <summary>
        /// Returns null when no row has the id, and SingleOrDefault throws if more than one does.
        /// The entity outlives its context, so changes made to it are saved only by passing it to
        /// Update.
        /// </summary>
        public static MessagingDetail FetchMessagingDetailById(int MessagingDetailId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.MessagingDetail.Where(m => m.MessagingDetailId == MessagingDetailId).SingleOrDefault();
            }
        }

        public static void Insert(MessagingDetail objMessagingDetail)
        {
            using (STPEntities context = new STPEntities())
            {
                context.MessagingDetail.Add(objMessagingDetail);
                context.SaveChanges();
            }
        }

        public static void Update(MessagingDetail objMessagingDetail)
        {
            using (STPEntities context = new STPEntities())
            {
                // Update attaches the object and marks every property modified, so each column is
                // written from it; a property left unset on the object overwrites the stored
                // value.
                context.MessagingDetail.Update(objMessagingDetail);
                context.SaveChanges();
            }
        }

        public static void Delete(int MessagingDetailId)
        {
            using (STPEntities context = new STPEntities())
            {
                MessagingDetail objMessagingDetail = context.MessagingDetail.Where(m => m.MessagingDetailId == MessagingDetailId).SingleOrDefault();
                if (objMessagingDetail != null)
                {
                    context.MessagingDetail.Remove(objMessagingDetail);
                    context.SaveChanges();
                }
            }
        }

        /// <summary>Sets IsActive (Active) or IsDefault (Default) of the message to Status.</summary>
        public static void ChangeMessagingDetailActivation_Includeaction(En_Air_DealCodestatus OperationStatus, bool Status, int MessagingDetailId)
        {
            using (STPEntities context = new STPEntities())
            {
                MessagingDetail objMessagingDetail = context.MessagingDetail.Where(m => m.MessagingDetailId == MessagingDetailId).SingleOrDefault();
                if (objMessagingDetail == null)
                {
                    return;
                }
                // Any other OperationStatus value changes nothing, and the SaveChanges below then
                // has nothing to write.
                if (OperationStatus == En_Air_DealCodestatus.Active)
                {
                    objMessagingDetail.IsActive = Status;
                }
                else if (OperationStatus == En_Air_DealCodestatus.Default)
                {
                    objMessagingDetail.IsDefault = Status;
                }
                context.SaveChanges();
            }
        }
    }
}
