/*
 * Manages visa rate master records, where each rate ties a visa type, a supplier and a nationality
 * group to adult and child cost, input VAT and deposit amounts. FetchGridData pages a list
 * produced by a stored procedure for a JSON grid. The fetch, insert, update, delete and activation
 * methods work directly on the VisaRateMaster table, and each opens its own short-lived context.
 * Insert and Update stamp audit fields from the current user and the client IP address. Exists
 * supports a duplicate check that can skip the record being edited, and FetchApplicableRates
 * returns the rates for a visa type and nationality through another stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using System.Data.SqlClient;
using MELTAFEN.Data;
using System.Data;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using TalviNex.Visa;

namespace VALDEDOR.Visa
{
    public static class VisaRateBL
    {
        /// <summary>
        /// Each filter defaults to 0, and a null argument is also turned into 0 before it reaches
        /// the stored procedure.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, int? pVisaType = 0, int? pSupplierId = 0, int? pNationalityGroupID = 0)
        {
            using (STPEntities db = new STPEntities())
            {
                int totalRows;
                // Result blocks until the asynchronous procedure call finishes, and the returned
                // rows are then paged in memory through AsQueryable.
                var dal = db.Procedures.Usp_FetchVisaRateMasterListAsync(pVisaType ?? 0, pSupplierId ?? 0, pNationalityGroupID ?? 0).Result.AsQueryable();

                var objDal = dal.GridCommonSettings(grid, out totalRows);

                VisaTypeMasterBL.FetchAll();
                NationalityGroupBL.FetchAll();
                CommonBL.GetActiveSupplier_Visa();

                return new JsonResult(

                new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRows / (double)grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalRows = totalRows,
                    Rows = (from host in objDal
                            select new
                            {
                                host.Id,
                                host.VisaTypeName,
                                host.SupplierName,
                                host.NationalityGroupName,
                                host.Cost,
                                host.DepositAmt,
                                host.InputVAT,
                                host.ChildCost,
                                host.ChildDepositAmt,
                                host.ChildInputVAT,
                                host.IsActive,
                            }).ToArray()
                }
                );
            }
        }

        public static VisaRateMaster FetchById(int Id)
        {
            using (STPEntities db = new STPEntities())
            {
                // Returns null when no row has the given Id.
                return db.VisaRateMaster.FirstOrDefault(c => c.Id == Id);
            }
        }

        public static List<VisaRateMaster> FetchAll()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.VisaRateMaster.ToList();
            }
        }
        public static List<VisaRateMaster> FetchActiveRates()
        {
            using (STPEntities db = new STPEntities())
            {
                // Keeps rows that are active and whose IsDeleted is not true.
                return db.VisaRateMaster.Where(v => v.IsActive == true && v.IsDeleted != true).ToList();
            }
        }

        public static void Insert(VisaRateMaster obj)
        {
            try
            {
                // The audit fields are set here, so any values the caller put in them are
                // overwritten.
                obj.CreatedOn = DateTime.Now;
                obj.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                obj.CreatedIPAddress = Utility.GetClientIPAddress();

                using (STPEntities db = new STPEntities())
                {
                    db.VisaRateMaster.Add(obj);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }

        public static void Update(VisaRateMaster objVisaRate)
        {
            using (STPEntities db = new STPEntities())
            {
                // The record is loaded through FetchById in a separate context and then attached
                // to this one, so the edits below are tracked here.
                VisaRateMaster visaRateModel = FetchById(objVisaRate.Id);
                db.VisaRateMaster.Attach(visaRateModel);

                // Only the rate, status and modification fields are copied, so the stored row
                // keeps its Created audit fields.
                visaRateModel.VisaType = objVisaRate.VisaType;
                visaRateModel.Supplier = objVisaRate.Supplier;
                visaRateModel.Cost = objVisaRate.Cost;
                visaRateModel.InputVAT = objVisaRate.InputVAT;
                visaRateModel.NationalityGroup = objVisaRate.NationalityGroup;
                visaRateModel.IsActive = objVisaRate.IsActive;
                visaRateModel.IsDeleted = objVisaRate.IsDeleted;
                visaRateModel.ModifiedOn = DateTime.Now;
                visaRateModel.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                visaRateModel.ModifiedIPAddress = Utility.GetClientIPAddress();
                visaRateModel.SupplierDeposit = objVisaRate.SupplierDeposit;
                visaRateModel.DepositAmt = objVisaRate.DepositAmt;
                visaRateModel.ChildCost = objVisaRate.ChildCost;
                visaRateModel.ChildInputVAT = objVisaRate.ChildInputVAT;
                visaRateModel.ChildDepositAmt = objVisaRate.ChildDepositAmt;

                // Update marks the whole entity as modified, so every column is written on
                // SaveChanges.
                db.VisaRateMaster.Update(visaRateModel);
                db.SaveChanges();
            }
        }

        public static void Delete(int Id)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    VisaRateMaster objR = db.VisaRateMaster.FirstOrDefault(c => c.Id == Id);
                    // An unknown Id does nothing; a failure is logged with the Id and rethrown
                    // with its original stack.
                    if (objR != null)
                    {
                        db.VisaRateMaster.Remove(objR);
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception Ex)
            {
                Log.Error("Error in Delete VisaRateMaster: " + Id + " VisaRateBL", Ex);
                throw;
            }
        }

        public static bool Exists(int VisaType, int NationalityGroup, string Supplier, int excludeId = 0)
        {
            using (STPEntities db = new STPEntities())
            {
                // Passing the Id of the record being edited leaves it out of the match, so saving
                // that record unchanged is not reported as a duplicate; with the default of 0,
                // only a row with Id 0 is skipped.
                return db.VisaRateMaster.Any(v => v.VisaType == VisaType && v.NationalityGroup == NationalityGroup && v.Supplier == Supplier && v.Id != excludeId);
            }
        }

        public static void ChangeVisaRateActivationStatus(bool Status, int Id)
        {
            using (STPEntities db = new STPEntities())
            {
                // Sets IsActive directly in the database with a raw update, so the Modified audit
                // fields are not touched.
                if (Status)
                {
                    db.ExecuteStoreCommand("update dbo.VisaRateMaster set IsActive=1 where Id='" + Id + "'");
                }
                else
                {
                    db.ExecuteStoreCommand("update dbo.VisaRateMaster set IsActive=0 where Id='" + Id + "'");
                }
                db.SaveChanges();
            }
        }

        public static List<VisaRateMasterModel> FetchApplicableRates(int visaTypeId, string nationalityCode = "")
        {
            var visaType = VisaTypeMasterBL.FetchById(visaTypeId);

            // An unknown visa type returns an empty list without opening a database context.
            if (visaType == null)
            {
                return new List<VisaRateMasterModel>();
            }
            using (STPEntities db = new STPEntities())
            {
                // Only the listed fields are mapped from each procedure row, and every other model
                // property keeps its default value.
                return db.Procedures.usp_FetchApplicableVisaRatesAsync(visaTypeId, nationalityCode).Result.Select(r => new VisaRateMasterModel
                {
                    Id = r.Id,
                    VisaType = r.VisaType,
                    Supplier = r.Supplier,
                    Cost = r.Cost,
                    InputVAT = r.InputVAT,
                    DepositAmt = r.DepositAmt,
                    ChildCost=r.ChildCost,
                    ChildInputVAT= r.ChildInputVAT,
                    ChildDepositAmt= r.ChildDepositAmt,
                    NationalityGroup = r.NationalityGroup,
                }).ToList();
            }

        }

    }
}
