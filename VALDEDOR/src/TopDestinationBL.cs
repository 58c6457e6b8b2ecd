/*
 * Reads and maintains TopDestinations rows, and looks up the cities, airlines, locations and
 * languages used to fill them in. Each method opens its own short-lived STPEntities context and
 * disposes it before returning, so entities handed back are no longer tracked by any context. Edit
 * and Delete load the row through FetchById and then attach that entity to a fresh context before
 * saving. Stored-procedure lookups pass the current language id from CommonBL.GetLanguageId(), and
 * the grid and autocomplete methods wrap their results in JsonResult. Several methods log failures
 * with Log.Error and rethrow the original exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;
using AutoMapper;
using System.Xml.Serialization;
using TalviNex;
using Microsoft.AspNetCore.Mvc;

namespace VALDEDOR
{
    /// <summary>
    /// Static helpers hold no state between calls; SelectDeepLink and FetchLanguage are instance
    /// methods and need an object to be created first.
    /// </summary>
    public class TopDestinationBL
    {
        /// <summary>
        /// Returns every TopDestinations row ordered by ServiceType, with Distinct applied to the
        /// ordered rows, and materialized before the context is disposed.
        /// </summary>
        public static List<TopDestinations> FetchAll()
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // ToList must run inside the using block, because enumerating the query after
                    // the context is disposed would fail.
                    return context.TopDestinations.OrderBy(b => b.ServiceType).Distinct().ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAll Top Destination", ex);
                // A bare throw keeps the original stack trace after logging, so callers still see
                // the database or query error.
                throw;
            }
        }

        /// <summary>
        /// Returns null when no row has this SrNo. SingleOrDefault throws if more than one row
        /// matches, and that exception is logged and rethrown.
        /// </summary>
        public static TopDestinations FetchById(int SrNo)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    return context.TopDestinations.Where(t => t.SrNo == SrNo).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById Top Destination SrNo {SrNo}", ex);
                throw;
            }
        }

        /// <summary>
        /// Unlike FetchById, this uses First, which throws when no City has the code; callers get
        /// that exception after it is logged, not a null.
        /// </summary>
        public static City FetchCityCodeOrigin(string CityCode)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    return context.City.Where(t => t.CityCode == CityCode).First();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchCityCodeOrigin CityCode "+ CityCode, ex);
                throw;
            }
        }


        /// <summary>
        /// Calls the Usp_CityCode_SupplierLocation procedure for the code in the current language
        /// and returns the Result of the first row, or null when the procedure returns no rows.
        /// </summary>
        public static string FetchCityDetailByCode(string CityCode)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    return context.Usp_CityCode_SupplierLocation(CityCode, (short)CommonBL.GetLanguageId()).Select(s => s.Result).FirstOrDefault();

                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchCityDetailByCode CityCode " + CityCode, ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the Location of the first row from Usp_Air_SearchLocation in the current
        /// language, or null if there is none. There is no catch here, so errors reach the caller
        /// without being logged.
        /// </summary>
        public static string FetchLocationForUpdate(string Code)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.Usp_Air_SearchLocation(Code, (short)CommonBL.GetLanguageId()).Select(s => s.Location).FirstOrDefault();

            }
        }

        /// <summary>
        /// Builds one page of the admin grid from vw_TopDestinations ordered by SrNo.
        /// GridCommonSettings returns the rows for the requested page and sets TotalRecord through
        /// its out parameter.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities context = new STPEntities())
            {
                int TotalRecord;

                // ToArray runs the query while the context is still open, so the projection below
                // works on rows already in memory.
                var record = context.vw_TopDestinations.OrderBy(c => c.SrNo).AsQueryable().GridCommonSettings(grid, out TotalRecord).ToArray();



                // total is the page count. For example, 45 records with PageSize 20 gives 45/20 =
                // 2.25, which rounds up to 3. LanguageId 1 to 5 map to English, Arabic, Chinese,
                // Italian and Spanish, and any other value, null included, shows as Kurdish.
                var json = new { total = (int)Math.Ceiling((double)TotalRecord / grid.PageSize), page = grid.PageIndex, records = TotalRecord, rows = (from host in record select new { host.SrNo, host.ServiceType, host.FlightType, host.Title, host.Origin, host.Destination, Language = host.LanguageId == 1 ? "English" : host.LanguageId == 2 ? "Arabic" : host.LanguageId == 3 ? "Chinese" : host.LanguageId == 4 ? "Italian" : host.LanguageId == 5 ? "Spanish" : "Kurdish", host.DisplayNo, host.IsExclude, host.IsSystem, host.IsActive, host.IsFeatured, host.DestinationFor }).ToArray() };
                return new JsonResult(json);
            }
        }

        /// <summary>
        /// Autocomplete source for origins and destinations. It returns the Result strings from
        /// Usp_CityName_SupplierLocation for the search text in the current language, serialized as
        /// a JSON array.
        /// </summary>
        public static JsonResult FetchOriginDestinationListSupplierLocation(string searchtext)
        {
            using (STPEntities context = new STPEntities())
            {

                var list = context.Usp_CityName_SupplierLocation(searchtext, (short)CommonBL.GetLanguageId()).Select(s => s.Result).AsQueryable();
                var obj = new JsonResult("");
                // ToList runs the procedure and copies the strings before the context is disposed
                // at the end of the using block.
                return new JsonResult(list.ToList());
            }
        }

        /// <summary>
        /// Airline autocomplete. Procedure rows are materialized first, then each Result is
        /// converted to a string for the JSON list.
        /// </summary>
        public static JsonResult FetchAirlineListSupplierLocation(string searchtext)
        {
            using (STPEntities context = new STPEntities())
            {
                var list = context.Usp_Airline_SupplierLocation(searchtext, (short)CommonBL.GetLanguageId()).ToList().AsQueryable().Select(c => c.Result.ToString()).ToList();
                var obj = new JsonResult("");
                return new JsonResult(list.ToList());
            }
        }

        /// <summary>
        /// Returns the airline with this code, or null when none exists. SingleOrDefault throws if
        /// the code matches more than one row.
        /// </summary>
        public static MELTAFEN.Models.Air_Airlines FetchAirline(string AirlineCode)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    return context.Air_Airlines.Where(t => t.AirlineCode == AirlineCode).SingleOrDefault();
                }
            }
            catch(Exception ex)
            {
                Log.Error("Error in FetchAirline AirlineCode "+ AirlineCode, ex);
                throw;
            }
        }
        /// <summary>
        /// Picks up to Take rows for one language that have an Image. Ordering by a new Guid per
        /// row shuffles them, so repeated calls can return different rows.
        /// </summary>
        public List<TopDestinations> SelectDeepLink(int Take, int LanguageId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    var data = context.TopDestinations.Where(p => p.Image != null && p.LanguageId == LanguageId).OrderBy(x => Guid.NewGuid()).Take(Take).ToList();
                    // AmountFrom is recomputed only on the returned objects. Nothing is saved, so
                    // the stored amounts stay unchanged.
                    for (int i = 0; i < data.Count; i++)
                    {
                        if (data[i].PriceBaseCurrency.HasValue)
                        {
                            // The new amount comes from CommonFunctions.getPackagePrice, given the
                            // row's PriceBaseCurrency and its current AmountFrom. Rows without a
                            // PriceBaseCurrency keep AmountFrom as stored.
                            data[i].AmountFrom = CommonFunctions.getPackagePrice(data[i].PriceBaseCurrency,data[i].AmountFrom);
                        }
                    }
                    context.Dispose();
                    return data;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in SelectDeepLink Take {Take} LanguageId {LanguageId}", ex);
                throw;
            }
        }

        /// <summary>
        /// Sets IsActive to 1 or 0 with a direct SQL update on the row with this SrNo. Nothing is
        /// loaded into the context, and no row is changed if the SrNo does not exist.
        /// </summary>
        public static void ChangeTopDestinationActivation(bool Status, int SrNo)
        {
            using (STPEntities context = new STPEntities())
            {
                if(Status)
                {
                    // SrNo is an int, so the quoted literal holds only digits and the database
                    // compares it with the SrNo column.
                    context.ExecuteStoreCommand("update TopDestinations set IsActive=1 where SrNo='" + SrNo.ToString() + "'");
                }
                else
                {
                    context.ExecuteStoreCommand("update TopDestinations set IsActive=0 where SrNo='" + SrNo.ToString() + "'");
                }

                context.SaveChanges();
            }

        }

        /// <summary>
        /// Same pattern as ChangeTopDestinationActivation, applied to the IsFeatured column.
        /// </summary>
        public static void ChangeTopDestinationFeatured(bool Featured, int SrNo)
        {
            using (STPEntities context = new STPEntities())
            {
                if (Featured)
                {
                    context.ExecuteStoreCommand("update TopDestinations set IsFeatured=1 where SrNo='" + SrNo.ToString() + "'");
                }
                else
                {
                    context.ExecuteStoreCommand("update TopDestinations set IsFeatured=0 where SrNo='" + SrNo.ToString() + "'");
                }

                context.SaveChanges();
            }

        }

        /// <summary>
        /// Same pattern as ChangeTopDestinationActivation, applied to the IsExclude column.
        /// </summary>
        public static void ChangeTopDestinationExclude(bool Exclude, int SrNo)
        {
            using (STPEntities context = new STPEntities())
            {
                if (Exclude)
                {
                    context.ExecuteStoreCommand("update TopDestinations set IsExclude=1 where SrNo='" + SrNo.ToString() + "'");
                }
                else
                {
                    context.ExecuteStoreCommand("update TopDestinations set IsExclude=0 where SrNo='" + SrNo.ToString() + "'");
                }

                context.SaveChanges();
            }

        }

        /// <summary>
        /// Inserts the given entity as a new row. SaveChanges runs inside the try, so key or
        /// constraint errors are logged and rethrown.
        /// </summary>
        public static void Add(TopDestinations objTopDestinations)
        {
            try
            {
                using (STPEntities objST = new STPEntities())
                {

                    objST.TopDestinations.Add(objTopDestinations);
                    objST.SaveChanges();
                }
            }
            catch(Exception ex)
            {
                Log.Error("Error in Add TopDestinations", ex);
                throw;
            }
        }

        /// <summary>
        /// Copies the edited values onto the stored row and saves them. The stored row comes from
        /// FetchById, whose own context is already disposed, so it has to be attached to objST
        /// before its changes can be saved.
        /// </summary>
        public static void EditTopDestination(TopDestinations objTopDestinationMst)
        {
            try
            {
                using (STPEntities objST = new STPEntities())
                {
                    // FetchById returns null when no row has this SrNo.
                    TopDestinations objEntity_TopDestionationMst = FetchById(objTopDestinationMst.SrNo);

                    // attach the entity
                    objST.TopDestinations.Attach(objEntity_TopDestionationMst);

                    objEntity_TopDestionationMst.ServiceType = objTopDestinationMst.ServiceType;

                    // For a Flight, Origin is taken from the input. ReturnDate is kept only for
                    // RoundTrip or Nomad and cleared for other flight types, and HotelName and
                    // HotelCode keep their stored values.
                    if (objTopDestinationMst.ServiceType == "Flight")
                    {
                        objEntity_TopDestionationMst.Origin = objTopDestinationMst.Origin;
                        if (objTopDestinationMst.FlightType == "RoundTrip" || objTopDestinationMst.FlightType == "Nomad")
                        {
                            objEntity_TopDestionationMst.ReturnDate = objTopDestinationMst.ReturnDate;
                        }
                        else
                        {
                            objEntity_TopDestionationMst.ReturnDate = null;
                        }
                    }
                    else
                    {
                        // For any other ServiceType, Origin is cleared, while ReturnDate and the
                        // hotel fields come from the input.
                        objEntity_TopDestionationMst.Origin = null;
                        objEntity_TopDestionationMst.ReturnDate = objTopDestinationMst.ReturnDate;
                        objEntity_TopDestionationMst.HotelName = objTopDestinationMst.HotelName;
                        objEntity_TopDestionationMst.HotelCode = objTopDestinationMst.HotelCode;

                    }
                    // Every field from here on is copied whatever the ServiceType, including the
                    // nine via locations and their minimum and maximum nights.
                    objEntity_TopDestionationMst.Destination = objTopDestinationMst.Destination;
                    objEntity_TopDestionationMst.IsExclude = objTopDestinationMst.IsExclude;
                    objEntity_TopDestionationMst.IsActive = objTopDestinationMst.IsActive;
                    objEntity_TopDestionationMst.IsSystem = objTopDestinationMst.IsSystem;
                    objEntity_TopDestionationMst.DisplayNo = objTopDestinationMst.DisplayNo;
                    objEntity_TopDestionationMst.FlightType = objTopDestinationMst.FlightType;
                    objEntity_TopDestionationMst.Title = objTopDestinationMst.Title;
                    objEntity_TopDestionationMst.Description = objTopDestinationMst.Description;
                    objEntity_TopDestionationMst.DeptDate = objTopDestinationMst.DeptDate;
                    objEntity_TopDestionationMst.AddDays = objTopDestinationMst.AddDays;
                    objEntity_TopDestionationMst.AddDaysDepa = objTopDestinationMst.AddDaysDepa;
                    objEntity_TopDestionationMst.PriceBaseCurrency = objTopDestinationMst.PriceBaseCurrency;
                    objEntity_TopDestionationMst.AmountFrom = objTopDestinationMst.AmountFrom;
                    objEntity_TopDestionationMst.NoofPax = objTopDestinationMst.NoofPax;
                    objEntity_TopDestionationMst.Image = objTopDestinationMst.Image;
                    objEntity_TopDestionationMst.SearchUrl = objTopDestinationMst.SearchUrl;
                    objEntity_TopDestionationMst.DestinationFor = objTopDestinationMst.DestinationFor;
                    objEntity_TopDestionationMst.ViaLocation_1 = objTopDestinationMst.ViaLocation_1;
                    objEntity_TopDestionationMst.ViaLocation_2 = objTopDestinationMst.ViaLocation_2;
                    objEntity_TopDestionationMst.ViaLocation_3 = objTopDestinationMst.ViaLocation_3;
                    objEntity_TopDestionationMst.ViaLocation_4 = objTopDestinationMst.ViaLocation_4;
                    objEntity_TopDestionationMst.ViaLocation_5 = objTopDestinationMst.ViaLocation_5;
                    objEntity_TopDestionationMst.ViaLocation_6 = objTopDestinationMst.ViaLocation_6;
                    objEntity_TopDestionationMst.ViaLocation_7 = objTopDestinationMst.ViaLocation_7;
                    objEntity_TopDestionationMst.ViaLocation_8 = objTopDestinationMst.ViaLocation_8;
                    objEntity_TopDestionationMst.ViaLocation_9 = objTopDestinationMst.ViaLocation_9;

                    objEntity_TopDestionationMst.Vialocation_1_MinNights = objTopDestinationMst.Vialocation_1_MinNights;
                    objEntity_TopDestionationMst.Vialocation_1_MaxNights = objTopDestinationMst.Vialocation_1_MaxNights;

                    objEntity_TopDestionationMst.Vialocation_2_MinNights = objTopDestinationMst.Vialocation_2_MinNights;
                    objEntity_TopDestionationMst.Vialocation_2_MaxNights = objTopDestinationMst.Vialocation_2_MaxNights;

                    objEntity_TopDestionationMst.Vialocation_3_MinNights = objTopDestinationMst.Vialocation_3_MinNights;
                    objEntity_TopDestionationMst.Vialocation_3_MaxNights = objTopDestinationMst.Vialocation_3_MaxNights;

                    objEntity_TopDestionationMst.Vialocation_4_MinNights = objTopDestinationMst.Vialocation_4_MinNights;
                    objEntity_TopDestionationMst.Vialocation_4_MaxNights = objTopDestinationMst.Vialocation_4_MaxNights;

                    objEntity_TopDestionationMst.Vialocation_5_MinNights = objTopDestinationMst.Vialocation_5_MinNights;
                    objEntity_TopDestionationMst.Vialocation_5_MaxNights = objTopDestinationMst.Vialocation_5_MaxNights;

                    objEntity_TopDestionationMst.Vialocation_6_MinNights = objTopDestinationMst.Vialocation_6_MinNights;
                    objEntity_TopDestionationMst.Vialocation_6_MaxNights = objTopDestinationMst.Vialocation_6_MaxNights;

                    objEntity_TopDestionationMst.Vialocation_7_MinNights = objTopDestinationMst.Vialocation_7_MinNights;
                    objEntity_TopDestionationMst.Vialocation_7_MaxNights = objTopDestinationMst.Vialocation_7_MaxNights;

                    objEntity_TopDestionationMst.Vialocation_8_MinNights = objTopDestinationMst.Vialocation_8_MinNights;
                    objEntity_TopDestionationMst.Vialocation_8_MaxNights = objTopDestinationMst.Vialocation_8_MaxNights;

                    objEntity_TopDestionationMst.Vialocation_9_MinNights = objTopDestinationMst.Vialocation_9_MinNights;
                    objEntity_TopDestionationMst.Vialocation_9_MaxNights = objTopDestinationMst.Vialocation_9_MaxNights;

                    objEntity_TopDestionationMst.IsFeatured = objTopDestinationMst.IsFeatured;

                    objEntity_TopDestionationMst.AirlineCodeList = objTopDestinationMst.AirlineCodeList;

                    // Update marks the attached entity as modified, so SaveChanges writes all of
                    // its columns and not only the ones that changed.
                    objST.TopDestinations.Update(objEntity_TopDestionationMst);
                    objST.SaveChanges();
                }
            }
            catch(Exception ex)
            {
                Log.Error("Error in EdittopDestination", ex);
                throw;
            }
        }

        /// <summary>
        /// Loads the row in a separate context, then attaches it to a new one so Remove can delete
        /// it. When no row matches, nothing happens, and there is no catch, so errors reach the
        /// caller unlogged.
        /// </summary>
        public static void Delete(int SrNo)
        {
            TopDestinations objTopDestinations_delete = FetchById(SrNo);

            if (objTopDestinations_delete != null)
            {
                using (STPEntities objST = new STPEntities())
                {
                    objST.TopDestinations.Attach(objTopDestinations_delete);

                    // delete the entity
                    objST.TopDestinations.Remove(objTopDestinations_delete);

                    // commit the change
                    objST.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns only languages with Published set to true, ordered by LanguageId.
        /// </summary>
        public List<Language> FetchLanguage()
        {
            using (STPEntities context = new STPEntities())
            {
                return context.Language.Where(c => c.Published == true).OrderBy(c => c.LanguageId).ToList();
            }
        }

    }
}
