/*
 * Lists, reads, creates, edits, deletes and toggles cross-sale ad records, and reads sample-add
 * details. Each method opens its own short-lived context and materialises results before that
 * context is disposed. Edit and delete first load the row through FetchById in a separate context,
 * then attach the detached entity to a new context so it is tracked there. Error handling differs:
 * some methods log and rethrow, the stored-procedure fetch logs and returns null, and the rest let
 * exceptions propagate unlogged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;
using System.Data;
using TalviNex;
using System.Linq.Expressions;

namespace VALDEDOR
{
    public static class CrossSaleBL
    {
        public static List<CrossSale> FetchAll()
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {


                    // ToList runs the query before the context is disposed, so callers receive
                    // plain, untracked objects.
                    return db.CrossSale.OrderBy(s => s.CrossSaleId).ToList();

                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchAll CrossSaleBL", ex);

                throw;
            }
        }

        /// <summary>
        /// Passes null as the procedure's second argument; on failure it logs and returns null
        /// instead of throwing, so callers must check for null.
        /// </summary>
        public static List<usp_GetCrossSaleList_Result> FetchAll(int SId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    return db.usp_GetCrossSaleList(SId, null).ToList();
                }

            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($"Error in FetchAll SID: {SId} CrossSaleBL", ex);

                return null;
            }

        }

        public static CrossSale FetchById(int CrossSaleId)
        {

            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // Returns null when no row matches and throws if more than one does; that
                    // exception is logged and rethrown.
                    return db.CrossSale.Where(t => t.CrossSaleId == CrossSaleId).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($"Error in FetchById CrossSaleId: {CrossSaleId} CrossSaleBL", ex);

                throw;
            }

        }

        public static SampleAddDetail FetchSampleAddById(int SampleAddId)
        {
            using (STPEntities db = new STPEntities())
            {
                // Unlike the methods above, no try/catch, so errors reach the caller unlogged.
                return db.SampleAddDetail.Where(f => f.SampleAddId == SampleAddId).SingleOrDefault();
            }
        }
        public static List<SampleAddDetail> FetchSampleAddType(string AddSampleType)
        {
            List<SampleAddDetail> resultList = new List<SampleAddDetail>();
            using (STPEntities db = new STPEntities())
            {

                // Filters to rows for the requested target, then keeps one row per distinct
                // SampleAddType; the result is an empty list when nothing matches.
                resultList = db.SampleAddDetail.Where(element => element.SampleAddFor == AddSampleType).GroupBy(element => element.SampleAddType).Select(groups => groups.OrderBy(p => p.SampleAddType).FirstOrDefault()).ToList();
            }
            return resultList;
        }

        public static Microsoft.AspNetCore.Mvc.JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities db = new STPEntities())
            {
                int total;
                // total receives the record count, which is reported as "records" and used to work
                // out the page count.
                var CrossSaleList = db.CrossSale.OrderBy(c => c.CrossSaleId).AsQueryable().GridCommonSettings(grid, out total);
                // Rounds up so a partial last page counts, e.g. 45 records with PageSize 20 gives
                // 2.25, so 3 pages.
                int totalPage = (int)Math.Ceiling((double)total / grid.PageSize);
                var JsonResult = new Microsoft.AspNetCore.Mvc.JsonResult(new
                {
                    total = totalPage,
                    page = grid.PageIndex,
                    records = total,
                    rows = (from host in CrossSaleList

                            select new
                            {
                                host.CrossSaleId,
                                host.ConfirmationPage,
                                host.CrossSaleType,
                                host.Destination,
                                host.Location,
                                host.AdsAfter,
                                host.AdsType,
                                host.AdsContent,
                                host.Supplier,
                                host.LinkUrl,
                                host.IsActive
                            }).ToArray()
                });

                return JsonResult;
            }
        }

        public static void Add(CrossSale objCrossSale)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    db.CrossSale.Add(objCrossSale);

                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in Add CrossSaleBL", ex);

                throw;
            }
        }

        public static void EditCrossSale(CrossSale objCrossSaleMst)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // FetchById uses its own context, so objCs comes back detached; Attach makes
                    // this context track it. If the id is not found, objCs is null and Attach
                    // throws.
                    CrossSale objCs = FetchById(objCrossSaleMst.CrossSaleId);
                    db.CrossSale.Attach(objCs);
                    objCs.ConfirmationPage = objCrossSaleMst.ConfirmationPage;
                    objCs.CrossSaleType = objCrossSaleMst.CrossSaleType;
                    objCs.Destination = objCrossSaleMst.Destination;
                    objCs.Location = objCrossSaleMst.Location;
                    objCs.AdsAfter = objCrossSaleMst.AdsAfter;
                    objCs.AdsType = objCrossSaleMst.AdsType;
                    objCs.AdsContent = objCrossSaleMst.AdsContent;
                    objCs.Supplier = objCrossSaleMst.Supplier;
                    objCs.LinkUrl = objCrossSaleMst.LinkUrl;
                    objCs.IsActive = objCrossSaleMst.IsActive;
                    // Update marks every property modified, so all columns are written.
                    db.CrossSale.Update(objCs);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in EditCrossSale CrossSaleBL", ex);

                throw;
            }
        }



        public static void Delete(int CrossSaleId)
        {
            // When the id is not found, the method does nothing and reports nothing.
            CrossSale objCrossSale = FetchById(CrossSaleId);
            if (objCrossSale != null)
            {
                using (STPEntities db = new STPEntities())
                {
                    db.CrossSale.Attach(objCrossSale);
                    db.CrossSale.Remove(objCrossSale);
                    db.SaveChanges();
                }
            }
        }


        public static void ChangeCrossSaleActivationStatus(bool Status, int CrossSaleId)
        {
            using (STPEntities db = new STPEntities())
            {
                // Status true stores IsActive 1 and false stores 0, for the single CrossSaleId
                // given.
                if (Status)
                {
                    db.ExecuteStoreCommand("update CrossSale set IsActive=1 where CrossSaleId='" + CrossSaleId.ToString() + "'");

                }
                else
                {
                    db.ExecuteStoreCommand("update CrossSale set IsActive=0 where CrossSaleId='" + CrossSaleId.ToString() + "'");
                }
                // No entities are tracked here, so this call saves nothing beyond the command
                // above.
                db.SaveChanges();
            }
        }

    }
}
