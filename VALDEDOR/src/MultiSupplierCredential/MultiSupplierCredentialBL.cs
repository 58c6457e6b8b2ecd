/*
 * Stores and serves credential key/value rows for multi-suppliers in the STPEntities database. A
 * grid endpoint returns one supplier's rows as a paged JSON payload, and two lookups fetch one row
 * by supplier id and key name or all of a supplier's rows. An update method changes a row's value
 * or description. Each method opens and disposes its own context, so the update reads the row
 * through FetchByKeyName and then attaches it to its own context to save it.
 */
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.MultiSupplierCredential
{
    public class MultiSupplierCredentialBL
    {
        public static JsonResult FetchGridDataForMultiCredentialMaster(GridSettings grid, int id)
        {
            using (STPEntities context = new STPEntities())
            {
                int totalRecords;
                IQueryable<MultiSupplierCredentialMaster> result;

                // An id of zero yields a query that matches nothing, so the grid gets zero records
                // instead of every supplier's rows.
                if (id != 0)
                {
                    var supp = context.MultiSupplierCredentialMaster.Where(c => c.MultiSupplierId == id).OrderBy(c=>c.MultiSupplierId);
                    result = supp;
                }
                else
                {
                    result = context.MultiSupplierCredentialMaster.Where(c => false);
                }

                // The unpaged match count comes back through totalRecords and feeds the page count
                // below.
                var idsd = result.GridCommonSettings(grid, out totalRecords);

                // The page count rounds up: 45 records with a page size of 20 gives ceiling(2.25)
                // = 3 pages.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                    grid.PageIndex,
                    records = totalRecords,
                    rows = (from host in idsd
                            select new
                            {

                                host.KeyName,
                                host.KeyValue,
                                host.Description,
                                host.MultiSupplierId

                            }).ToArray()
                });
            }
        }
        /// <summary>
        /// Nothing happens when KeyName is null or no row matches id and KeyName. A non-null Val
        /// and a non-null Description each trigger their own save, so passing both writes twice.
        /// </summary>
        public static void UpdateConfigValue(string KeyName, string Val, string Description,int id)
        {
            try
            {
                if (KeyName != null)
                {
                    using (STPEntities context = new STPEntities())
                    {
                        var Config = FetchByKeyName(id,KeyName);

                        if (Config != null)
                        {
                            if (Val != null)
                            {
                                Config.KeyName = KeyName;
                                Config.Description = Config.Description;
                                Config.KeyValue = Val; 
                                
                                // The row was loaded in another, already disposed context, so
                                // Update attaches it here and marks it modified before SaveChanges
                                // writes it.
                                context.MultiSupplierCredentialMaster.Update(Config);
                                context.SaveChanges();
                            }
                            if (Description != null)
                            {
                                Config.KeyName = KeyName;
                                Config.Description = Description; 
                                context.MultiSupplierCredentialMaster.Update(Config);
                                context.SaveChanges();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in UpdateConfigValue KeyName:{KeyName} Description:{Description} ConfigSettingBL", ex);
                throw;
            }
        }
        public static MultiSupplierCredentialMaster FetchByKeyName(int id, string KeyName)
        {
            using (STPEntities context = new STPEntities())
            {
                // Returns null when no row matches, and throws if more than one row shares this
                // supplier id and key name.
                return context.MultiSupplierCredentialMaster.Where(c => c.MultiSupplierId == id && c.KeyName == KeyName).SingleOrDefault();
            }
        }
        public static List<MultiSupplierCredentialMaster> FetchByMultiSupplierId(int id)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    return context.MultiSupplierCredentialMaster.Where(c => c.MultiSupplierId == id).ToList();
                }
            }
            catch (Exception)
            {
                // Any failure yields an empty list, so callers cannot tell an error from a
                // supplier with no credentials.
                return new List<MultiSupplierCredentialMaster>();
            }
        }
    }
}
