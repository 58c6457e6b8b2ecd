/*
 * Reads and writes CustomerwiseSearch rows through Entity Framework: a paged grid listing, lookups
 * by id or of every row, and insert, update and delete. Every method opens its own STPEntities
 * context. Update and Delete both get their row through FetchById and then attach it to a second
 * context, because the entity it returns is no longer tracked.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace VALDEDOR

{
    public static class CustomerwiseSearchBL
    {
        public static JsonResult FetchGridData(GridSettings grid, string UserGroupType, int _UserId)
        {
            using (var db = new STPEntities())
            {
                // The projection sends only the columns the grid shows, so CorporateId and
                // SubAgencyId stay out of the JSON. totalRecords carries the count of all matching
                // rows.
                var output = db.CustomerwiseSearch.AsQueryable().GridCommonSettings(grid, out int totalRecords).AsQueryable().Select(host => new
                {
                    host.CustomerwiseSearchId,
                    host.AppliedTo_Type,                    
                    host.ServiceType,
                    host.SearchRuleType,
                    host.Limit,
                    host.BookingLimit,
                    host.Message
                }).ToArray();
                // Pages round up: 21 records at a PageSize of 10 give 3 pages.
                return new JsonResult(new { TotalPages = (int)Math.Ceiling((double)totalRecords / grid.PageSize), PageIndex = grid.PageIndex, TotalRecords = totalRecords, Records = output });
            }
        }

        public static CustomerwiseSearch FetchById(int CustomerwiseSearchId)
        {
            using (STPEntities db = new STPEntities())
            {
                // Returns null when no row has this id, and throws if several do.
                return db.CustomerwiseSearch.Where(c => c.CustomerwiseSearchId == CustomerwiseSearchId).SingleOrDefault();
            }
        }

        public static List<CustomerwiseSearch> FetchAll()
        {
            using (STPEntities db = new STPEntities())
            {
                // Loads the whole table into memory before the context is disposed.
                return db.CustomerwiseSearch.ToList();
            }
        }

        public static void Insert(CustomerwiseSearch obj_CustomerwiseSearch)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // The caller's object is added as it is, so every field it carries, including
                    // any key value, goes to the insert.
                    db.CustomerwiseSearch.Add(obj_CustomerwiseSearch);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
        }

        public static void Update(CustomerwiseSearch objCustomerwiseSearch)
        {
            using (STPEntities dc = new STPEntities())
            {
                // The id must exist: a null result would reach Attach with no check.
                CustomerwiseSearch objCustomerwiseSearch1 = FetchById(objCustomerwiseSearch.CustomerwiseSearchId);
                // The row came from FetchById's own disposed context, so attaching it here lets
                // the assignments below be saved.
                dc.CustomerwiseSearch.Attach(objCustomerwiseSearch1);
                objCustomerwiseSearch1.CustomerwiseSearchId = objCustomerwiseSearch.CustomerwiseSearchId;
                objCustomerwiseSearch1.AppliedTo_Type = objCustomerwiseSearch.AppliedTo_Type;
                objCustomerwiseSearch1.CorporateId = objCustomerwiseSearch.CorporateId;
                objCustomerwiseSearch1.SubAgencyId = objCustomerwiseSearch.SubAgencyId;
                objCustomerwiseSearch1.ServiceType = objCustomerwiseSearch.ServiceType;
                objCustomerwiseSearch1.SearchRuleType = objCustomerwiseSearch.SearchRuleType;
                objCustomerwiseSearch1.Limit = objCustomerwiseSearch.Limit;
                objCustomerwiseSearch1.BookingLimit = objCustomerwiseSearch.BookingLimit;
                objCustomerwiseSearch1.Message = objCustomerwiseSearch.Message;
                // Update flags every column as modified, so all fields are written, not only the
                // ones copied above.
                dc.CustomerwiseSearch.Update(objCustomerwiseSearch1);
                dc.SaveChanges();
            }
        }
        public static void Delete(int CustomerwiseSearchId)
        {
            // An unknown id makes the delete a no-op.
            CustomerwiseSearch objCustomerwiseSearch = FetchById(CustomerwiseSearchId);
            if (objCustomerwiseSearch != null)
            {
                using (STPEntities dc = new STPEntities())
                {
                    // Attaching first lets this context track the row so that Remove can schedule
                    // its deletion.
                    dc.CustomerwiseSearch.Attach(objCustomerwiseSearch);
                    dc.CustomerwiseSearch.Remove(objCustomerwiseSearch);
                    dc.SaveChanges();
                }
            }
        }
    }
}
