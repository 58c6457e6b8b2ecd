/*
 * Static data-access helpers that read and change ServiceItem rows in the STPEntities store, each
 * call opening and disposing its own context. Reads return single items, active items, or grid
 * pages. Insert and Update copy fields from a ServiceItemModel and save inside a transaction.
 * Activation changes and deletes send SQL commands straight to the store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using TalviNex;
using MELTAFEN.Data;
using System.Data.SqlClient;
using TalviNex.ServiceItemNm;
using Microsoft.AspNetCore.Mvc;

namespace VALDEDOR.ServiceItemBal
{
    public static class ServiceItemBL
    {

        public static ServiceItem FetchServiceItemById(int ServiceItemId)
        {
            using (STPEntities context = new STPEntities())
            {
                // SingleOrDefault returns null when no row matches the id.
                return context.ServiceItem.Where(c => c.ServiceItemId == ServiceItemId).SingleOrDefault();
            }
        }
        public static List<ServiceItem> FetchServiceItems()
        {
            using (STPEntities context = new STPEntities())
            {
                // Only rows with IsActive true are returned; inactive items are left out.
                return context.ServiceItem.Where(c => c.IsActive == true).ToList();
            }
        }
        public static IQueryable<ServiceItem> FetchGridData(GridSettings grid)
        {
            using (STPEntities context = new STPEntities())
            {
                int Total;
                var data = context.ServiceItem.AsQueryable().GridCommonSettings(grid, out Total);
                // ToList loads the rows before the context is disposed, so the returned IQueryable
                // runs against memory, not the database; Total is discarded.
                return data.ToList().AsQueryable();
            }
        }
        public static JsonResult FetchGridData_ServiceItems(GridSettings grid)
        {
            using (STPEntities context = new STPEntities())
            {
                int Total;
                // The projection keeps only the four columns the grid needs rather than whole
                // entities.
                var Data = (from host in context.ServiceItem.AsQueryable().GridCommonSettings(grid, out Total)
                            select new
                            {
                                host.ServiceItemId,
                                host.ServiceItemName,
                                host.STFSMappingName,
                                host.IsActive,
                            }).ToArray();
                return new JsonResult(new
                {
                    TotalPage = (int)Math.Ceiling((double)Total / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecord = Total,
                    data = Data
                });
            }
        }
        public static void Insert(ServiceItemModel objServiceItemsModel)
        {
            using (STPEntities context = new STPEntities())
            {
                using (var txnScope = context.Database.BeginTransaction())
                {
                    var objServiceItems = new ServiceItem();
                    objServiceItems.ServiceItemName = objServiceItemsModel.ServiceItemName;
                    objServiceItems.STFSMappingName = objServiceItemsModel.STFSMappingName;
                    objServiceItems.IsActive = objServiceItemsModel.IsActive;
                    context.ServiceItem.Add(objServiceItems);

                    // SaveChanges writes the new row and Commit then makes it permanent; a throw
                    // before Commit leaves the transaction uncommitted when it is disposed.
                    context.SaveChanges();
                    txnScope.Commit();
                }
            }
        }
        public static void Update(ServiceItemModel objServiceItems)
        {
            using (STPEntities context = new STPEntities())
            {
                using (var txnScope = context.Database.BeginTransaction())
                {
                    // The item comes from a separate context, so Update must attach it here to
                    // mark it modified; the id must exist, or objItems is null and the next line
                    // throws.
                    var objItems = FetchServiceItemById(objServiceItems.ServiceItemId);
                    objItems.IsActive = objServiceItems.IsActive;
                    objItems.ServiceItemName = objServiceItems.ServiceItemName;
                    objItems.STFSMappingName = objServiceItems.STFSMappingName;
                    context.ServiceItem.Update(objItems);

                    context.SaveChanges();
                    txnScope.Commit();
                }
            }
        }
        public static void ChangeActivationStatus(int ServiceUniqueId, bool Status)
        {
            using (STPEntities context = new STPEntities())
            {
                if (Status)
                {
                    // The command runs directly on the store, so no SaveChanges is needed; a
                    // status of true stores 1 and false stores 0.
                    context.ExecuteStoreCommand("UPDATE ServiceItem SET IsActive=1 WHERE ServiceItemId=" + ServiceUniqueId);
                }
                else
                {
                    context.ExecuteStoreCommand("update ServiceItem SET IsActive=0  WHERE ServiceItemId=" + ServiceUniqueId);
                }

            }

        }
        public static void Delete(int ServiceItemId)
        {
            using (STPEntities context = new STPEntities())
            {

                // The row is removed with a direct command, without loading the entity first.
                context.ExecuteStoreCommand("Delete From ServiceItem WHERE ServiceItemId=" + ServiceItemId);
            }
        }
    }
}
