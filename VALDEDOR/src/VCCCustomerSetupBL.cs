/*
 * Data access for the admin screen of virtual-card customer setups: a paged grid read, lookup by
 * id, insert, full update, activation toggle and delete. Every method opens its own STPEntities
 * context and disposes it before returning. No state is shared between calls, and entities passed
 * in or handed out are not tracked by any open context.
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
    /// The customers paying suppliers by virtual card (VCCCustomerSetupMaster table): grid, add,
    /// edit, activation and delete of the admin screen. Card number and security code arrive
    /// already encrypted.
    /// </summary>
    public class VCCCustomerSetupBL
    {
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities dataContext = new STPEntities())
            {
                int records;
                // GridCommonSettings is given the whole table as a query. It hands back the rows
                // to show and reports the count used as TotalRecords through records. ToList runs
                // the query while the context is still open.
                var queryData = dataContext.VCCCustomerSetupMaster.AsQueryable().GridCommonSettings(grid, out records).ToList();
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)records / grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalRecords = records,
                    Records = (from host in queryData
                               select new
                               {
                                   host.VCCCustomerId,
                                   host.AppliedTo,
                                   host.AppliedToList,
                                   host.CustomerGroupID,
                                   host.CustomerId,
                                   host.PaymentVia,
                                   host.SupplierId,
                                   host.CardVendor,
                                   host.CardProvider,
                                   host.CardExpiryDate,
                                   host.IsActive
                               }).ToArray()
                });
            }
        }

        public static VCCCustomerSetupMaster FetchById(int VCCCustomerId)
        {
            using (STPEntities context = new STPEntities())
            {
                // SingleOrDefault gives null when no row has the id and throws when more than one
                // does. The entity it returns is no longer tracked once the context is disposed.
                return context.VCCCustomerSetupMaster.Where(v => v.VCCCustomerId == VCCCustomerId).SingleOrDefault();
            }
        }

        /// <summary>Adds the entry, stamped with the current time.</summary>
        public static void Insert(VCCCustomerSetupMaster objVCCCustomerSetup)
        {
            using (STPEntities context = new STPEntities())
            {
                objVCCCustomerSetup.CreatedOn = DateTime.Now;
                context.VCCCustomerSetupMaster.Add(objVCCCustomerSetup);
                context.SaveChanges();
            }
        }

        /// <summary>Saves the changed entry, stamped with the current time.</summary>
        public static void Update(VCCCustomerSetupMaster objVCCCustomerSetup)
        {
            using (STPEntities context = new STPEntities())
            {
                objVCCCustomerSetup.ModifiedOn = DateTime.Now;
                // Update marks every property of the passed entity as modified, so the object must
                // carry the full row. Any field left unset on it, CreatedOn included, is written
                // over the stored value.
                context.VCCCustomerSetupMaster.Update(objVCCCustomerSetup);
                context.SaveChanges();
            }
        }

        public static void ChangeActivationStatus(bool Status, int VCCCustomerId)
        {
            using (STPEntities context = new STPEntities())
            {
                // The row is loaded and tracked by this context, so SaveChanges writes only the
                // changed IsActive column. An unknown id does nothing and reports nothing.
                VCCCustomerSetupMaster objVCCCustomerSetup = context.VCCCustomerSetupMaster.Where(v => v.VCCCustomerId == VCCCustomerId).SingleOrDefault();
                if (objVCCCustomerSetup != null)
                {
                    objVCCCustomerSetup.IsActive = Status;
                    context.SaveChanges();
                }
            }
        }

        public static void Delete(int VCCCustomerId)
        {
            using (STPEntities context = new STPEntities())
            {
                // An id with no row is ignored without error. Otherwise the tracked row is deleted
                // by the SaveChanges below.
                VCCCustomerSetupMaster objVCCCustomerSetup = context.VCCCustomerSetupMaster.Where(v => v.VCCCustomerId == VCCCustomerId).SingleOrDefault();
                if (objVCCCustomerSetup != null)
                {
                    context.VCCCustomerSetupMaster.Remove(objVCCCustomerSetup);
                    context.SaveChanges();
                }
            }
        }
    }
}
