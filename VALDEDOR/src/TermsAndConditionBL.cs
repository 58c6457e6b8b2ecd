/*
 * Reads, writes and toggles TermsAndConditions rows. Each method opens its own STPEntities context
 * and disposes it before returning, so no entity stays tracked between calls. FetchGridData builds
 * display models from FetchAll and from VisaTypeMasterBL.FetchAll, swapping the stored ServiceType
 * id for the matching visa type name. It then pages and sorts those models in memory through
 * GridCommonSettings and returns a total/page/records/rows JSON shape. Insert and Update stamp
 * audit fields from the current user and client IP before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.EntityFrameworkCore;
using TalviNex;
using TalviNex.AdminModel;


namespace VALDEDOR
{
    public static class TermsAndConditionBL
    {
        public static Microsoft.AspNetCore.Mvc.JsonResult FetchGridData(GridSettings grid, string Id)
        {
            using var dbContext = new STPEntities();
            var list = new List<TermsAndConditionModel>();
            // Both lists are loaded in full before the loop, so each visa lookup below is an
            // in-memory search rather than a separate query.
            var result = TermsAndConditionBL.FetchAll();
            var visaList = VALDEDOR.Visa.VisaTypeMasterBL.FetchAll();
            foreach (var _terms in result)
            {
                var model = new TermsAndConditionModel();
                model.Id = _terms.Id;
                model.ServiceCategory = _terms.ServiceCategory;
                // ServiceType stores a visa type id as text and Convert.ToInt16 parses it. For
                // example, a stored "3" shows the VisaType whose VisaTypeId is 3. A non-numeric
                // value throws FormatException, and an id with no matching visa type leaves
                // ServiceType null.
                model.ServiceType = visaList.Where(c => c.VisaTypeId == Convert.ToInt16(_terms.ServiceType)).Select(c => c.VisaType).FirstOrDefault();
                model.IsActive =Convert.ToBoolean(_terms.IsActive);
                list.Add(model);
            }
            int total;
            // Paging and sorting run over the already built list. GridCommonSettings fills total,
            // which is used below as the record count and for the page count.
            var data = list.AsQueryable().GridCommonSettings(grid, out total);

            // The page count rounds up: 45 records at a PageSize of 20 give Math.Ceiling(2.25) = 3
            // pages.
            return new Microsoft.AspNetCore.Mvc.JsonResult(new
            {
                total = (int)Math.Ceiling((double)total / grid.PageSize),
                page = grid.PageIndex,
                records = total,
                rows = (from host in data
                        select new
                        {
                            // The row id and the first cell both carry the record Id, so the
                            // client can key rows on it.
                            id = host.Id,
                            cell = new object[]{
                                host.Id,
                                host.ServiceCategory,
                                host.ServiceType,
                                host.IsActive
                              }
                        }).ToArray()
            });
        }

        public static List<TermsAndConditions> FetchAll()
        {
            using var dbContext = new STPEntities();
            return dbContext.TermsAndConditions.ToList();
        }

        public static void Insert(TermsAndConditions termsAndCondition)
        {
            try
            {
                using (var dbContext = new STPEntities())
                {
                    // Audit fields are set on the caller's object before Add, so the caller still
                    // sees them after the call returns.
                    termsAndCondition.CreatedOn = DateTime.Now;
                    termsAndCondition.CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    termsAndCondition.CreatedIPAddress = ZentaVik.Utility.GetClientIPAddress();
                    dbContext.TermsAndConditions.Add(termsAndCondition);
                    dbContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public static void Update(TermsAndConditions termsAndCondition)
        {
            using (var dbContext = new STPEntities())
            {
                // Attach starts tracking the detached object, and Update then marks all of its
                // properties modified. The whole row is therefore written from the caller's
                // object, not just the Modified fields.
                dbContext.TermsAndConditions.Attach(termsAndCondition);
                termsAndCondition.ModifiedOn = DateTime.Now;
                termsAndCondition.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                termsAndCondition.ModifiedIPAddress = ZentaVik.Utility.GetClientIPAddress();
                dbContext.TermsAndConditions.Update(termsAndCondition);
                dbContext.SaveChanges();
            }
        }

        public static bool ServiceTypeExists(string serviceTypeName, int excludeId = 0)
        {
            using (var dbContext = new STPEntities())
            {
                // Both sides are trimmed and lowercased, so " Visa " matches "visa". excludeId
                // lets an edit skip its own row; with the default 0, only a row whose Id is 0 is
                // skipped.
                return dbContext.TermsAndConditions.Any(v => v.ServiceType.Trim().ToLower() == serviceTypeName.Trim().ToLower() && v.Id != excludeId);
            }
        }

        public static TermsAndConditions FetchTermsAndConditionbyID(int id)
        {
            using (var dbContext = new STPEntities())
            {
                // Returns null when no row has that id.
                return dbContext.TermsAndConditions.FirstOrDefault(x => x.Id == id);
            }
        }

        public static TermsAndConditions FetchTermsandConditionbyServiceType(int id)
        {
            using (var dbContext = new STPEntities())
            {
                // ServiceType is stored as text, so the int is converted with ToString before an
                // exact match. Unlike ServiceTypeExists, this does no trimming or case folding,
                // and if several rows share the type it returns the first one.
                return dbContext.TermsAndConditions.FirstOrDefault(x => x.ServiceType == id.ToString());
            }
        }

        #region -- Public Methods --

        /// <summary>
        /// Deletes a TermsAndConditions from the database.
        /// </summary>
        /// <param name="Id">The TermsAndConditions to be deleted.</param>
        public static void Delete(int Id)
        {
            try
            {
                using var dbContext = new STPEntities();
                TermsAndConditions objTermsAndConditions = dbContext.TermsAndConditions.FirstOrDefault(c => c.Id == Id);

                // A missing id returns quietly instead of raising an error.
                if (objTermsAndConditions is null)
                    return;

                dbContext.TermsAndConditions.Remove(objTermsAndConditions);
                dbContext.SaveChanges();
            }
            catch (Exception ex)
            {
                // Logs with the id, then rethrows the original exception unchanged.
                ZentaVik.Log.Error($"Error in Delete TermsAndConditions: {Id} TermsAndConditionBL", ex);
                throw;
            }
        }
        #endregion


        public static void ChangeTermsAndConditionActivationStatus(bool Status, int Id)
        {
            using(var dbContext=new STPEntities())
            {
                // Status picks one of two update statements that set IsActive to 1 or 0 for the
                // given Id. Both go straight to the database without loading the entity.
                if (Status)
                {
                    dbContext.ExecuteStoreCommand("update dbo.TermsAndConditions set IsActive=1 where Id='" + Id.ToString() + "'");
                }
                else
                {
                    dbContext.ExecuteStoreCommand("update dbo.TermsAndConditions set IsActive=0 where Id='" + Id.ToString() + "'");
                }
                dbContext.SaveChanges();
            }
        }
    }
}
