/*
 * Reads and maintains ServiceCategoryMaster rows, opening a new STPEntities context in each method
 * so no tracked entities are shared between calls. A grid query pages the rows and projects them
 * into JSON. Two lookups resolve a category name by falling back from specific matches to general
 * ones. Insert and Update stamp audit fields from the current HTTP user and client IP before
 * saving. IsDuplicate checks the same key combination while excluding one id.
 */
using VALDEDOR;
using MELTAFEN;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using Utility = ZentaVik.Utility;


using ObbeMex;
using System.Linq.Expressions;

namespace VALDEDOR
{
    public static class ServiceCategoryBL
    {
        public static JsonResult FetchGridData(GridSettings grid, string Id)
        {
            using (var db = new STPEntities())
            {
                int totalRecords;
                // GridCommonSettings fills totalRecords through the out parameter, and that count
                // drives the page count below.
                var accountingExportPendingList = db.ServiceCategoryMaster.AsQueryable().GridCommonSettings<ServiceCategoryMaster>(grid, out totalRecords);
                // TotalPages rounds up, so 23 records at a page size of 10 gives Ceiling(2.3) = 3.
                // ToArray runs the projection before the context is disposed at the end of the
                // using block.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                    PageIndex = grid.PageIndex,
                    TotalRecords = totalRecords,
                    
                    data = accountingExportPendingList.Select(host => new
                    {
                        host.ServiceCategoryId,
                        host.ServiceType,
                        host.Country,
                        host.City,
                        host.ServiceCategory,
                        host.CreatedBy,
                        host.CreatedOn,
                        host.ModifiedBy,
                        host.ModifiedOn,
                        host.CreatedIPAddress,
                        host.ModifiedIPAddress
                    }).ToArray()
                });
            }
        }

        /// <summary>
        /// Resolves a category through three fallbacks, each compared case-insensitively by
        /// lowercasing both sides. For Service "Hotel", City "Paris" and Country "France", a
        /// Paris/France row wins. Otherwise a France row with an empty City is used. Otherwise a
        /// row with both Country and City empty is used.
        /// </summary>
        public static string FetchServiceByForHotel(string Service, string City, string Country)
        {
            string ServiceCategory = string.Empty;
            // An empty or null Service returns an empty string without touching the database.
            if (string.IsNullOrEmpty(Service))
            {
                return "";
            }

            using (var db = new STPEntities())
            {
                // FirstOrDefault yields null when nothing matches, and ?. turns that into a null
                // category, which triggers the next fallback.
                ServiceCategory = db.ServiceCategoryMaster.Where(x => x.ServiceType.ToLower() == Service.ToLower() && x.Country.ToLower() == Country.ToLower() && x.City.ToLower() == City.ToLower())?.FirstOrDefault()?.ServiceCategory;
                if (string.IsNullOrEmpty(ServiceCategory))
                {
                    // Country-wide rows are those whose City is null or empty.
                    ServiceCategory = db.ServiceCategoryMaster.Where(x => x.ServiceType.ToLower() == Service.ToLower() && x.Country.ToLower() == Country.ToLower() && string.IsNullOrEmpty(x.City))?.FirstOrDefault()?.ServiceCategory;
                    if (string.IsNullOrEmpty(ServiceCategory))
                    {
                        // The global rows have neither Country nor City. If this also finds
                        // nothing, the method returns null rather than an empty string.
                        ServiceCategory = db.ServiceCategoryMaster.Where(x => x.ServiceType.ToLower() == Service.ToLower() && string.IsNullOrEmpty(x.Country) && string.IsNullOrEmpty(x.City))?.FirstOrDefault()?.ServiceCategory;
                    }
                }
            }
            return ServiceCategory;
        }

        /// <summary>
        /// Fetch By ID from ServiceCategoryMaster Table
        /// </summary>
        /// <param name="ID">int ID</param>
        /// <returns>ServiceCategoryMaster</returns>
        public static ServiceCategoryMaster FetchByID(int ID)
        {

            using (var db = new STPEntities())
            {
                // Returns null when the id is absent. The returned entity is no longer tracked
                // once the context is disposed.
                return db.ServiceCategoryMaster.FirstOrDefault(x => x.ServiceCategoryId == ID);
            }
        }

        /// <summary>
        /// Insert a new ServiceCategoryMaster in database
        /// </summary>
        /// <param name="serviceCategory">ServiceCategoryMaster object which is to be inserted</param>
        /// <returns>void</returns>
        public static void Insert(ServiceCategoryMaster serviceCategory)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    // The audit fields are set before Add, so they are written in the same
                    // SaveChanges. CreatedOn uses local server time.
                    serviceCategory.CreatedOn = DateTime.Now;
                    serviceCategory.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    serviceCategory.CreatedIPAddress = Utility.GetClientIPAddress();
                    db.ServiceCategoryMaster.Add(serviceCategory);
                    db.SaveChanges();
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Update ServiceCategoryMaster in database
        /// </summary>
        /// <param name="serviceCategory">ServiceCategoryMaster which is to be updated</param>
        /// <returns>void</returns>
        public static void Update(ServiceCategoryMaster serviceCategory)
        {
            using (var db = new STPEntities())
            {
                // Attach followed by Update marks every property as modified. The whole object
                // overwrites the row, so the caller must carry the existing Created* values or
                // those columns are overwritten with whatever the object holds.
                db.ServiceCategoryMaster.Attach(serviceCategory);
                serviceCategory.ModifiedOn = DateTime.Now;
                serviceCategory.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                serviceCategory.ModifiedIPAddress = Utility.GetClientIPAddress();
                db.ServiceCategoryMaster.Update(serviceCategory);
                db.SaveChanges();
            }

        }

        /// <summary>
        /// Deletes a ServiceCategoryMaster from a database table
        /// </summary>
        /// <param name="Id">The ServiceCategoryMaster ID to be deleted</param>
        /// <returns>void</returns>
        public static void Delete(int Id)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    // A missing id returns silently without an error.
                    var serviceCategory = db.ServiceCategoryMaster.FirstOrDefault(c => c.ServiceCategoryId == Id);
                    if (serviceCategory == null)
                    {
                        return;
                    }
                    db.ServiceCategoryMaster.Remove(serviceCategory);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The failure is logged with the id, then rethrown to the caller.
                Log.Error($"Error in Delete serviceCategory: {Id} ServiceCategoryBL", ex);
                throw;
            }
            
        }

        /// <summary>
        /// Check Duplication
        ///  </summary>
        /// <param name="id">ServiceCategory Id</param>
        /// <param name="ServiceType">ServiceType</param>
        /// <param name="country">Country</param>
        /// <param name="city">City</param>
        /// <param name="serviceCategory">Service Category</param>
        /// <returns>bool</returns>

        public static bool IsDuplicate(int id, string ServiceType, string country, string city, string serviceCategory)
        {
            // Null Country or City is treated as an empty string, so null and "" count as the same
            // value, and all text is compared case-insensitively. Excluding id lets an edited row
            // not clash with itself. If row 5 is Hotel/Standard/France/null, IsDuplicate(5, ...)
            // with those values is false, but any other id gives true.
            using (var db = new STPEntities())
                return db.ServiceCategoryMaster.Any(x => x.ServiceCategory.ToLower() == serviceCategory.ToLower() && x.ServiceType.ToLower() == ServiceType.ToLower() && (x.Country ?? "").ToLower() == (country ?? "").ToLower() && (x.City ?? "").ToLower() == (city ?? "").ToLower() && x.ServiceCategoryId != id);
        }

        /// <summary>
        /// Fetch Insurance Category only 
        ///  </summary>
        /// <returns>List<ServiceCategoryMaster></returns>
        public static List<ServiceCategoryMaster> FetchAllActive()
        {
            using (var db = new STPEntities())
            {
                // ServiceType is compared to Insurance directly, without the lowercasing used by
                // the other lookups.
                return db.ServiceCategoryMaster.Where(c => c.ServiceType == "Insurance").ToList();
            }
        }

        public static ServiceCategoryMaster FetchFirstServiceCategoryByService(string ServiceType)
        {
            using (var db = new STPEntities())
            {
                // No ordering is applied, so which matching row comes first is left to the
                // database. The method returns null when none match.
                return db.ServiceCategoryMaster.Where(c => c.ServiceType == ServiceType).FirstOrDefault();
            }
        }

        /// <summary>
        /// Fetch Offline Service Category Name
        ///  </summary>
        /// <param name="Module">Module</param>
        /// <param name="TripType">TripType</param>
        /// <param name="OtherType">OtherType</param>
        /// <returns>string</returns>
        public static string FetchServiceCategoryNameByModuleAndTripType(string Module, string TripType, string OtherType="")
        {
            // Module is only a starting value: every branch below overwrites it with the query
            // result, which may be null.
            string ServiceCategory = Module;

            using (var db = new STPEntities())
            {
                // For the Other module, a non-empty OtherType is matched against the OtherType
                // column. Otherwise TripType is matched against OtherServiceType. Every other
                // module matches TripType against Sector. All branches require ServiceType to be
                // Offline.
                if (Module == En_OfflineModule.Other.ToString())
                {
                    if (!string.IsNullOrEmpty(OtherType))
                    {
                        ServiceCategory = db.ServiceCategoryMaster.Where(x => x.ServiceType == "Offline" && x.EntryType.ToLower() == Module.ToLower() && x.OtherType.ToLower() == OtherType.ToLower())?.FirstOrDefault()?.ServiceCategory;
                    }
                    else
                    {
                        ServiceCategory = db.ServiceCategoryMaster.Where(x => x.ServiceType == "Offline" && x.EntryType.ToLower() == Module.ToLower() && x.OtherServiceType.ToLower() == TripType.ToLower())?.FirstOrDefault()?.ServiceCategory;
                    }
                }
                else
                {
                    ServiceCategory = db.ServiceCategoryMaster.Where(x => x.ServiceType == "Offline" && x.EntryType.ToLower() == Module.ToLower() && x.Sector.ToLower() == TripType.ToLower())?.FirstOrDefault()?.ServiceCategory;
                }

                // When no row supplies a category: Bus and Visa fall back to the module name.
                // Other with a TripType but no OtherType falls back to TripType. Every remaining
                // case returns OtherType, which defaults to an empty string, so an unmatched
                // module outside Bus, Visa and Other yields "".
                if (string.IsNullOrEmpty(ServiceCategory))
                {
                    if (Module == En_OfflineModule.Bus.ToString() || Module == En_OfflineModule.Visa.ToString())
                    {
                        ServiceCategory = Module;
                    }
                    else if (Module == En_OfflineModule.Other.ToString() && !string.IsNullOrEmpty(TripType) && string.IsNullOrEmpty(OtherType))
                    {
                        ServiceCategory = TripType;
                    }
                    else
                    {
                        ServiceCategory = OtherType;
                    }
                }
            }

            return ServiceCategory;
        }
    }
}
