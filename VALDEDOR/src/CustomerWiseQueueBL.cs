/*
 * Stores and maintains CustomerWiseQueue rows through Entity Framework: a paged grid listing,
 * lookups by corporate and by queue id, and add, edit, delete and activation changes. Each method
 * opens its own short-lived STPEntities context. An entity returned by
 * FetchCustomerWiseQueueFromQueue is therefore no longer tracked, so DeleteCustomerWiseQueue and
 * EditCustomerWiseQueue attach that lookup result to a fresh context before changing it. Writes
 * record the acting user from the current HTTP context and the client IP from Utility: Created
 * fields on add, and Modified fields on edit and activation change.
 */
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;
using System.Transactions;

namespace VALDEDOR
{
    public static class CustomerWiseQueueBL
    {
        /// <summary>
        /// This function is use for FetchGridData.
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static JsonResult FetchGridData(GridSettings grid)
        {

            using (var db = new STPEntities())
            {
                // Ordering by QueueId first gives the grid settings a fixed row order to work on.
                // The count of all matching rows comes back through totalRecords. The anonymous
                // projection leaves AppliedTo_Type and AppliedTo_List out of the grid JSON.
                var output = db.CustomerWiseQueue.AsQueryable().OrderBy(c => c.QueueId).GridCommonSettings(grid, out int totalRecords).AsQueryable().Select(host =>
                    new
                    {
                       host.QueueId,
                       host.Supplier,
                       host.PCC,
                       host.QueueNo,
                        host.IsActive,
                       host.CreatedBy,
                       host.CreatedOn,
                       host.CreatedIPAddress,
                       host.ModifiedBy,
                       host.ModifiedOn,
                       host.ModifiedIPAddress
                    }).ToArray();
                // TotalPages rounds up: 45 records at a PageSize of 10 give 4.5, which becomes 5
                // pages. The double cast keeps the division from truncating to 4.
                return new JsonResult(new { TotalPages = (int)Math.Ceiling((double)totalRecords / grid.PageSize), PageIndex = grid.PageIndex, TotalRecords = totalRecords, Records = output });
            }
        }

        /// <summary>
        /// This function is use to fetch customer wise queue
        /// </summary>
        /// <param name="CorporateID"></param>
        /// <returns></returns>
        public static List<CustomerWiseQueue> FetchCustomerWiseQueue(int CorporateID)
        {
            try
            {
                using (STPEntities dc = new STPEntities())
                {
                    // AppliedTo_List holds ids wrapped in hash signs, so the delimiters stop
                    // partial matches. For CorporateID 12 the search text is "#12#": a list
                    // "#5#12#" matches, but "#112#" does not. Only active queues are returned.
                    return dc.CustomerWiseQueue.Where(t => t.IsActive == true && (t.AppliedTo_List.Contains("#" + CorporateID.ToString() + "#"))).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchCustomerWiseQueue() CustomerWiseQueueBL", ex);
                throw;
            }
        }

        // FetchCustomerWiseQueueFromQueue

        /// <summary>
        /// This Function is use to fetch Customer wise queue from customer wise queue
        /// </summary>
        /// <param name="QueueID"></param>
        /// <returns></returns>
        public static CustomerWiseQueue FetchCustomerWiseQueueFromQueue(int QueueID)
        {
            try
            {
                using (STPEntities dc = new STPEntities())
                {
                    // SingleOrDefault returns null when no row has this id and throws if more than
                    // one does. The throw is logged with the id and rethrown.
                    return dc.CustomerWiseQueue.Where(t => t.QueueId == QueueID).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchCustomerWiseQueueFromQueue() QueueID: {QueueID} CustomerWiseQueueBL", ex);
                throw;
            }
        }

        public static void DeleteCustomerWiseQueue(int QueueID)
        {
            // The lookup runs in its own context, which is disposed before this method continues.
            // A missing id is simply a no-op.
            var data = FetchCustomerWiseQueueFromQueue(QueueID);
            if (data != null)
            {
                using (var dc = new STPEntities())
                {
                    // The fetched entity is not tracked by this new context, so it must be
                    // attached before Remove can mark it deleted for SaveChanges.
                    dc.CustomerWiseQueue.Attach(data);
                    dc.CustomerWiseQueue.Remove(data);
                    dc.SaveChanges();
                }
            }
        }

        /// <summary>
        /// This Function is use to Update the customer wise queue details.
        /// </summary>
        /// <param name="objCustomerWiseQueue"></param>
        public static void EditCustomerWiseQueue(CustomerWiseQueue objCustomerWiseQueue)
        {
            try
            {
                using (var dc = new STPEntities())
                {
                    // The QueueId must match an existing row, because the lookup result is
                    // attached and then written to with no null check.
                    var data = FetchCustomerWiseQueueFromQueue(objCustomerWiseQueue.QueueId);
                    // Attaching to this context lets the field changes below be saved here, even
                    // though the row was read through a different context.
                    dc.CustomerWiseQueue.Attach(data);
                    data.Supplier = objCustomerWiseQueue.Supplier;
                    data.PCC = objCustomerWiseQueue.PCC;
                    data.QueueNo = objCustomerWiseQueue.QueueNo;
                    data.AppliedTo_Type = objCustomerWiseQueue.AppliedTo_Type;
                    data.AppliedTo_List = objCustomerWiseQueue.AppliedTo_List;
                    data.IsActive = objCustomerWiseQueue.IsActive;
                    // Only the listed fields are overwritten, so the Created fields and QueueId
                    // keep their stored values.
                    data.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    data.ModifiedOn = DateTime.Now;
                    data.ModifiedIPAddress = Utility.GetClientIPAddress();
                    // Update marks the whole entity as modified, so SaveChanges writes every
                    // column, not just the ones that changed.
                    dc.CustomerWiseQueue.Update(data);
                    dc.SaveChanges();
                }//end of using
            }
            catch (Exception ex)
            {
                Log.Error("Error in EditBranch() BranchMasterBAL", ex);
                throw;
            }
        }//end of function

        /// <summary>
        /// This function is use to Add the customer Wise DTL.
        /// </summary>
        /// <param name="objCustomerWiseQueue"></param>
        public static void AddCustomerWiseQueue(CustomerWiseQueue objCustomerWiseQueue)
        {
            try
            {
                using (var dc = new STPEntities())
                {
                    // The fields are copied into a new entity instead of adding the caller's
                    // object. Any QueueId or Modified values on the input are therefore not
                    // inserted.
                    CustomerWiseQueue newBranchMaster = new CustomerWiseQueue();
                    newBranchMaster.Supplier = objCustomerWiseQueue.Supplier;
                    newBranchMaster.PCC = objCustomerWiseQueue.PCC;
                    newBranchMaster.QueueNo = objCustomerWiseQueue.QueueNo;
                    newBranchMaster.AppliedTo_Type = objCustomerWiseQueue.AppliedTo_Type;
                    newBranchMaster.AppliedTo_List = objCustomerWiseQueue.AppliedTo_List;
                    newBranchMaster.IsActive = objCustomerWiseQueue.IsActive;
                    // The Created fields are stamped here from the current user, the local clock
                    // and the client IP. Any values the caller set for them are ignored.
                    newBranchMaster.CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    newBranchMaster.CreatedOn = DateTime.Now;
                    newBranchMaster.CreatedIPAddress = Utility.GetClientIPAddress();
                    dc.CustomerWiseQueue.Add(newBranchMaster);
                    dc.SaveChanges();
                }//end of using
            }
            catch (Exception ex)
            {
                Log.Error("Error in EditBranch() BranchMasterBAL", ex);
                throw;
            }
        }// end of function

        // Activation and Deactivation Function 

        /// <summary>
        /// This Function is use to Change the customer wise queue Details.
        /// </summary>
        /// <param name="Status"></param>
        /// <param name="QueueId"></param>
        public static void ChangeCustomerWiseQueueActivation(bool Status, int QueueId)
        {
            using (var dc = new STPEntities())
            {
                // The row is loaded in the same context that saves it, so it is already tracked
                // and needs no attach.
                CustomerWiseQueue data = dc.CustomerWiseQueue.SingleOrDefault(sr => sr.QueueId == QueueId);
                // An unknown QueueId leaves the data unchanged, with no error raised.
                if (data != null)
                {
                    data.IsActive = Status;
                    data.ModifiedOn = DateTime.Now;
                    data.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    data.ModifiedIPAddress = Utility.GetClientIPAddress();
                    dc.CustomerWiseQueue.Update(data);
                    dc.SaveChanges();
                }
                dc.SaveChanges();
            }
        }//end funtion
    }
}
