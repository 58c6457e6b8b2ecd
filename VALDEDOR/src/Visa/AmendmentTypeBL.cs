/*
 * Serves amendment type master records to the rest of the program: a paged grid feed, lookups,
 * insert, update, delete, a duplicate check and an activation toggle. Every method opens and
 * disposes its own STPEntities context, so any entity it returns is detached once the method ends.
 * Insert and Update stamp audit fields from the current HTTP user and client IP, so they depend on
 * a live request context.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;


namespace VALDEDOR.Visa
{
    public static class AmendmentTypeBL
    {
        public static Microsoft.AspNetCore.Mvc.JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities db = new STPEntities())
            {

                int TotalRecords;
                // GridCommonSettings applies the grid's filtering, sorting and paging to the query
                // and reports the unpaged row count through TotalRecords.
                var result = db.AmendmentTypeMaster.AsQueryable().GridCommonSettings(grid, out TotalRecords);
                return new Microsoft.AspNetCore.Mvc.JsonResult(new
                {
                    Total = (int)Math.Ceiling((double)TotalRecords / (double)grid.PageSize),
                    Page = grid.PageIndex,
                    Records = TotalRecords,
                    Rows = (
                        from host in result
                        select new
                        {
                            AmendmentId = host.AmendmentId,
                            ServiceType = host.ServiceType,
                            Name = host.Name,
                            IsActive = host.IsActive,
                            IsDeleted = host.IsDeleted,
                            CreatedBy = host.CreatedBy,
                            CreatedOn = host.CreatedOn,
                            ModifiedBy = host.ModifiedBy,
                            ModifiedOn = host.ModifiedOn
                        }).ToArray()

                });
            }
        }

        public static AmendmentTypeMaster FetchById(int id)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.AmendmentTypeMaster.FirstOrDefault(obj => obj.AmendmentId == id);
            }
        }

        public static List<AmendmentTypeMaster> FetchAll()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.AmendmentTypeMaster.ToList();
            }
        }

        public static List<AmendmentTypeMaster> FetchActiveAmendmentTypes()
        {
            using (STPEntities db = new STPEntities())
            {
                // Only rows flagged as deleted are dropped; inactive rows are still returned,
                // sorted by Name.
                return db.AmendmentTypeMaster.Where(x => x.IsDeleted != true).OrderBy(x => x.Name).ToList();
            }
        }

        public static void Insert(AmendmentTypeMaster objAmendmentType)
        {
            try
            {
                // Creation audit fields are set on the caller's object before saving, so the
                // caller sees them filled in afterwards.
                objAmendmentType.CreatedOn = DateTime.Now;
                objAmendmentType.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                objAmendmentType.CreatedIPAddress = Utility.GetClientIPAddress();
                using (STPEntities db = new STPEntities())
                {
                    db.AmendmentTypeMaster.Add(objAmendmentType);
                    db.SaveChanges();
                }
            }
            catch (System.Exception ex)
            {
                // Any failure reaches the caller as a plain Exception carrying only the original
                // message.
                throw new Exception(ex.Message);
            }
        }

        public static void Update(AmendmentTypeMaster objAmendmentType)
        {
            using (STPEntities db = new STPEntities())
            {
                // The record comes from FetchById's own context and is detached here; Update below
                // attaches it to db and marks it modified. The id must exist, since a null result
                // makes the next assignment throw.
                var objAmendmentTypeEntity = FetchById(objAmendmentType.AmendmentId);
                objAmendmentTypeEntity.ServiceType = objAmendmentType.ServiceType;
                objAmendmentTypeEntity.Name = objAmendmentType.Name;
                objAmendmentTypeEntity.IsActive = objAmendmentType.IsActive;
                objAmendmentTypeEntity.IsDeleted = objAmendmentType.IsDeleted;
                objAmendmentTypeEntity.ModifiedOn = DateTime.Now;
                objAmendmentTypeEntity.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                objAmendmentTypeEntity.ModifiedIPAddress = Utility.GetClientIPAddress();
                db.AmendmentTypeMaster.Update(objAmendmentTypeEntity);
                db.SaveChanges();
            }
        }

        public static void Delete(int Id)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    AmendmentTypeMaster objAmendmentType = db.AmendmentTypeMaster.FirstOrDefault(obj => obj.AmendmentId == Id);
                    // An unknown id is ignored rather than treated as an error.
                    if (objAmendmentType == null)
                        return;
                    db.AmendmentTypeMaster.Remove(objAmendmentType);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The failure is logged with the id, then rethrown unchanged.
                Log.Error("Error in Delete AmendmentTypeMaster: " + Id + " AmendmentTypeBL", ex);
                throw;
            }
        }

        public static bool Exists(string serviceType, string name, int excludeId = 0)
        {
            using (STPEntities db = new STPEntities())
            {
                // Pass the edited record's own id as excludeId so it is not counted as its own
                // duplicate; the default 0 excludes only a row whose id is 0.
                return db.AmendmentTypeMaster.Any(obj => obj.ServiceType == serviceType && obj.Name == name && obj.AmendmentId != excludeId);
            }
        }

        public static void ChangeActivationStatus(bool Status, int Id)
        {
            using (STPEntities db = new STPEntities())
            {
                // Both branches run the same UPDATE, differing only in the IsActive value written.
                if (Status)
                {
                    db.ExecuteStoreCommand("update dbo.AmendmentTypeMaster set IsActive=1 where Id='" + Id.ToString() + "'");
                }
                else
                {
                    db.ExecuteStoreCommand("update dbo.AmendmentTypeMaster set IsActive=0 where Id='" + Id.ToString() + "'");
                }
                db.SaveChanges();
            }
        }
    }
}
