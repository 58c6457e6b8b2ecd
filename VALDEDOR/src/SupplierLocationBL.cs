/*
 * Reads and maintains supplier location rules (SupplierWiseLocationDetail rows) and their per-date
 * entries (SupplierWiseLocationDate rows), and looks up the cities, airports and airlines the
 * rules refer to. Each method opens its own STPEntities context in a using block and materializes
 * results before disposing it, so no context or tracked state is shared between calls. Edits and
 * deletes reload the row through FetchById in one context, then attach it to another to save. Grid
 * methods shape rows into JsonResult payloads with paging totals, and the check methods find rules
 * whose allow flag conflicts with another rule's. Semicolon-separated lines and supplied lists are
 * turned into rules and saved one at a time.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;


namespace VALDEDOR
{
    /// <summary>
    /// Many methods log failures through Log.Error and rethrow. Some let exceptions pass unlogged,
    /// and FetchCityCode and GetDataTabletFromCSVFile log and return null instead.
    /// </summary>
    public static class SupplierLocationBL
    {
        /// <summary>
        /// Get Supplier Location details
        /// </summary>
        /// <returns></returns>
        public static List<MELTAFEN.Models.SupplierWiseLocationDetail> FetchAll()
        {
            // Any query failure is logged with a fixed message and then rethrown unchanged, so
            // callers still see the original exception.
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // ToList runs the query while the context is still open, so the caller
                    // receives fully loaded rows ordered by SrNo even after the context is
                    // disposed.
                    return entity.SupplierWiseLocationDetail.OrderBy(b => b.SrNo).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAll SupplierWiseLocationDetail", ex);
                throw;
            }
        }

        /// <summary>
        /// This overload returns stored-procedure results for the given SId rather than location
        /// rows. The results are materialized before the context closes.
        /// </summary>
        public static List<MELTAFEN.Models.usp_GetCrossSaleList_Result> FetchAll(int SId)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    return entity.usp_GetCrossSaleList(SId).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAll GetCrossSaleList_Result", ex);
                throw;
            }
        }

        /// <summary>
        /// Get SupplierLocation details by the specified SupplierLocation id
        /// </summary>
        /// <param name="SrNo"></param>
        /// <returns></returns>
        public static MELTAFEN.Models.SupplierWiseLocationDetail FetchById(int SrNo)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // SingleOrDefault returns null when no row has this SrNo and throws if more
                    // than one does. Edit and Delete both depend on this lookup.
                    return entity.SupplierWiseLocationDetail.Where(t => t.SrNo == SrNo).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchById SupplierWiseLocationDetail SrNo " + SrNo, ex);
                throw;
            }
        }

        /// <summary>
        /// Get SupplierDateWise Location details by the specified SupplierLocationDate id
        /// </summary>
        /// <param name="SupplierDateId"></param>
        /// <returns></returns>
        public static MELTAFEN.Models.SupplierWiseLocationDate FetchLocationDateById(int SupplierDateId)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // Returns null when no date entry matches. A second row with the same
                    // SupplierDateId would make SingleOrDefault throw, and that exception is
                    // logged and rethrown.
                    return entity.SupplierWiseLocationDate.Where(t => t.SupplierDateId == SupplierDateId).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchLocationDateById SupplierDateId " + SupplierDateId, ex);
                throw;
            }
        }

        /// <summary>
        /// Get Supplier by the specified SupplierLocation origin city
        /// </summary>
        /// <param name="DepartureLocation"></param>
        /// <returns></returns>
        public static SupplierWiseLocationDetail FetchByOrginiCity(string DepartureLocation)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // First throws if no "Almenix" rule has this origin. The destination lookup
                    // below returns null instead.
                    return (entity.SupplierWiseLocationDetail.Where(t => t.Origin == DepartureLocation && t.Supplier == "Almenix").First());
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchByOrginiCity DepartureLocation " + DepartureLocation, ex);
                throw;
            }
        }

        /// <summary>
        /// Get Supplier by the specified SupplierLocation destination city
        /// </summary>
        /// <param name="ArrivalLocation"></param>
        /// <returns></returns>
        public static SupplierWiseLocationDetail FetchByDestinCity(string ArrivalLocation)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // Only rules whose Supplier equals the fixed literal are searched. When
                    // several match, which one is returned depends on database order, because no
                    // OrderBy is applied.
                    return (entity.SupplierWiseLocationDetail.Where(t => t.Destination == ArrivalLocation && t.Supplier == "Almenix").FirstOrDefault());
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchByDestinCity ArrivalLocation " + ArrivalLocation, ex);
                throw;
            }
        }

        /// <summary>
        /// Get SupplierLocation details by the specified CityCode
        /// </summary>
        /// <param name="CityCode"></param>
        /// <returns></returns>
        public static City FetchCityCodeOrigin(string CityCode)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // First throws InvalidOperationException when no City has this code. That
                    // exception is logged and rethrown, so callers never receive null here.
                    return (entity.City.Where(t => t.CityCode == CityCode).First());
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchCityCodeOrigin CityCode " + CityCode, ex);
                throw;
            }
        }

        public static string FetchCityDetailByCode(string CityCode)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // The current language id from CommonBL is narrowed to short for the procedure
                    // call. The first Result value is returned, or null when the procedure yields
                    // no rows.
                    return entity.Usp_CityCode_SupplierLocation(CityCode, (short)CommonBL.GetLanguageId(), null).Select(s => s.Result).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchCityDetailByCode CityCode " + CityCode, ex);
                throw;
            }
        }

        public static string FetchLocationForUpdate(string Code)
        {
            // This method has no try/catch, so database errors reach the caller without being
            // logged.
            using (STPEntities entity = new STPEntities())
            {
                // Returns the Location of the first row for the code in the current language, or
                // null if there is none.
                return entity.Usp_Air_SearchLocation(Code, (short)CommonBL.GetLanguageId(), null).Select(s => s.Location).FirstOrDefault();
            }
        }


        /// <summary>
        /// Get Grid Data
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>

        public static JsonResult FetchGridData(GridSettings grid)
        {
            // The context stays open until the projection below is turned into an array, because
            // the query returned by GridCommonSettings is only run by ToArray.
            using (STPEntities entity = new STPEntities())
            {
                int total;
                // Rows are ordered by SrNo before GridCommonSettings receives the grid settings.
                // That call reports the record count through its out parameter, which feeds
                // TotalPages and TotalRecords.
                var collection = entity.SupplierWiseLocationDetail.OrderBy(c => c.SrNo).AsQueryable<MELTAFEN.Models.SupplierWiseLocationDetail>().GridCommonSettings(grid, out total);

                // TotalPages rounds up. For example, 45 records with PageSize 20 give
                // ceiling(2.25) = 3, and 0 records give 0. PageSize must be positive for the count
                // to mean anything.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)total / grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalRecords = total,
                    Data = collection.Select(host => new
                    {
                        SrNo = host.SrNo,
                        ServiceType = host.ServiceType,
                        Supplier = host.Supplier,
                        Airline = host.Airline,
                        FlightNo = host.FlightNo,
                        Origin = host.Origin,
                        Destination = host.Destination,
                        Origin_City = ((host.Supplier == "FlyDubai") || (host.Supplier == "Jazeera")) ? "" : host.Origin_City,
                        Destination_City = ((host.Supplier == "FlyDubai") || (host.Supplier == "Jazeera")) ? "" : host.Destination_City,
                        OriginAirport = host.OriginAirport,
                        DestinationAirport = host.DestinationAirport,
                        OriginCountryCode = host.OriginCountryCode,
                        DestinationCountryCode = host.DestinationCountryCode,
                        AppliedTo_Type = string.IsNullOrEmpty(host.AppliedTo_Type) ? "" : host.AppliedTo_Type == En_Search_RQ_Type.B2.ToString() ? "META" : host.AppliedTo_Type == En_Search_RQ_Type.B2B.ToString() ? "MOAP" : host.AppliedTo_Type,
                        IsAllow = host.IsAllow,
                        IsActive = host.IsActive,
                        Date = host.Date
                    }).ToArray()
                });
            }
        }

        public static JsonResult FetchGridDataWiseSupplierLocation(GridSettings grid)
        {
            using (STPEntities entity = new STPEntities())
            {
                int total;
                // The inner join yields one row for each date entry. A location rule with no
                // SupplierWiseLocationDate rows is absent from this grid, and a rule with three
                // dates appears three times.
                var collection = entity.SupplierWiseLocationDetail
                                    .Join(entity.SupplierWiseLocationDate,
                                     supplierwise => supplierwise.SrNo,
                                     datewise => datewise.SupplierLocationId,
                                     (supplierwise, datewise) => new { supplierwise, datewise })
                                    .OrderBy(h => h.supplierwise.SrNo).Select(h => new
                                    {
                                        SrNo = h.supplierwise.SrNo,
                                        SupplierLocationId = h.datewise.SupplierLocationId,
                                        SupplierDateId = h.datewise.SupplierDateId,
                                        ServiceType = h.supplierwise.ServiceType,
                                        Supplier = h.supplierwise.Supplier,
                                        Airline = h.supplierwise.Airline,
                                        FlightNo = h.supplierwise.FlightNo,
                                        Origin = h.supplierwise.Origin,
                                        Destination = h.supplierwise.Destination,
                                        Origin_City = h.supplierwise.Origin_City,
                                        Destination_City = h.supplierwise.Destination_City,
                                        IsAllow = h.datewise.IsAllow,
                                        IsActive = h.datewise.IsActive,
                                        Date = h.datewise.Date
                                    })
                                    .GridCommonSettings(grid, out total);

                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)total / grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalRecords = total,
                    Data = collection.Select(host => new
                    {
                        SrNo = host.SrNo,
                        SupplierLocationId = host.SupplierLocationId,
                        SupplierDateId = host.SupplierDateId,
                        ServiceType = host.ServiceType,
                        Supplier = host.Supplier,
                        Airline = host.Airline,
                        FlightNo = host.FlightNo,
                        Origin = host.Origin,
                        Destination = host.Destination,
                        Origin_City = host.Origin_City,
                        Destination_City = host.Destination_City,
                        IsAllow = host.IsAllow,
                        IsActive = host.IsActive,
                        Date = host.Date
                    }).ToArray()
                });
            }
        }


        public static JsonResult FetchOriginDestinationListSupplierLocation(string searchtext)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Each procedure row's Result string is collected into a list, which is serialized
                // as a JSON array of strings for a search box.
                return new JsonResult(entity.Usp_CityName_SupplierLocation(searchtext, (short)CommonBL.GetLanguageId(), null).Select(s => s.Result).ToList().AsQueryable().ToList());
            }
        }


        public static JsonResult FetchAirlineListSupplierLocation(string searchtext)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Procedure rows are materialized first. The string projection then runs in
                // memory, not in the database.
                return new JsonResult(entity.Usp_Airline_SupplierLocation(searchtext, (short)CommonBL.GetLanguageId(), null).ToList().AsQueryable()
                          .Select(c => c.Result.ToString()).ToList().ToList());
            }
        }


        /// <summary>
        /// Get Airline details by the specified AirlineCode
        /// </summary>
        /// <param name="AirlineCode"></param>
        /// <returns></returns>
        public static Air_Airlines FetchAirline(string AirlineCode)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // The AirlineCode argument is compared with the AirlineName column. Null comes
                    // back when there is no match, and more than one match throws.
                    return entity.Air_Airlines.Where(t => t.AirlineName == AirlineCode).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAirline AirlineCode " + AirlineCode, ex);
                throw;
            }
        }

        /// <summary>
        /// Get Airline details by the specified AirlineCode
        /// </summary>
        /// <param name="AirlineName"></param>
        /// <returns></returns>
        public static Air_Airlines FetchAirlineName(string AirlineName)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // The reverse of FetchAirline: the AirlineName argument is compared with the
                    // AirlineCode column.
                    return entity.Air_Airlines.Where(t => t.AirlineCode == AirlineName).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAirlineName AirlineName " + AirlineName, ex);
                throw;
            }
        }

        /// <summary>
        /// Get City code by the specified Airport code
        /// </summary>
        /// <param name="AirPort"></param>
        /// <returns></returns>
        public static string FetchCityCode(string AirPort)
        {
            // The empty initial value is replaced by the query result. An unknown airport
            // therefore yields null, not "".
            string CityCode = "";
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    CityCode = entity.Air_Airport.Where(t => t.AirportCode == AirPort).Select(t => t.CityCode).SingleOrDefault();
                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchCityCode AirPort " + AirPort, ex);
                // Unlike the other lookups, a failure here is logged and swallowed. The caller
                // gets null and cannot tell a failure from an unknown airport.
                return null;
            }
            return CityCode;
        }

        /// <summary>
        /// Add Supplier Location
        /// </summary>
        /// <param name="objSupplierLocation"></param>
        public static void Add(SupplierWiseLocationDetail objSupplierLocation)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // The entity is inserted exactly as given. No duplicate check is made here,
                    // and SaveChanges writes it immediately in this call's own context.
                    entity.SupplierWiseLocationDetail.Add(objSupplierLocation);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add Supplier Wise Location Detail", ex);
                throw;
            }
        }

        /// <summary>
        /// Edit the specified SupplierLocationMaster
        /// </summary>
        /// <param name="objSupplierLocationMst"></param>
        public static void EditSupplierLocation(SupplierWiseLocationDetail objSupplierLocationMst)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // FetchById loads the row in its own, already disposed context. Attach makes
                    // this context track it, so the changes below are saved. An SrNo with no row
                    // gives Attach a null, which throws and is logged and rethrown.
                    SupplierWiseLocationDetail sMObj = FetchById(objSupplierLocationMst.SrNo);
                    entity.SupplierWiseLocationDetail.Attach(sMObj);
                    sMObj.ServiceType = objSupplierLocationMst.ServiceType;
                    sMObj.Supplier = objSupplierLocationMst.Supplier;
                    sMObj.AppliedTo_Type = objSupplierLocationMst.AppliedTo_Type;
                    sMObj.AppliedTo_List = objSupplierLocationMst.AppliedTo_List;
                    sMObj.OriginCountryCode = objSupplierLocationMst.OriginCountryCode;
                    sMObj.OriginAirport = objSupplierLocationMst.OriginAirport;
                    sMObj.DestinationCountryCode = objSupplierLocationMst.DestinationCountryCode;
                    sMObj.DestinationAirport = objSupplierLocationMst.DestinationAirport;
                    // For "Flight" rules the airline, origin and both city names are copied. For
                    // any other service type, Airline and Origin are cleared, but Origin_City and
                    // Destination_City keep their stored values.
                    if (objSupplierLocationMst.ServiceType == "Flight")
                    {
                        sMObj.Airline = objSupplierLocationMst.Airline;
                        sMObj.Origin = objSupplierLocationMst.Origin;
                        sMObj.Origin_City = objSupplierLocationMst.Origin_City;
                        sMObj.Destination_City = objSupplierLocationMst.Destination_City;

                    }
                    else
                    {
                        sMObj.Airline = null;
                        sMObj.Origin = null;
                    }
                    sMObj.Destination = objSupplierLocationMst.Destination;
                    sMObj.IsAllow = objSupplierLocationMst.IsAllow;
                    sMObj.IsActive = objSupplierLocationMst.IsActive;
                    // Update marks the whole entity as modified. Fields not copied above, such as
                    // Date, are therefore written back with their stored values.
                    entity.SupplierWiseLocationDetail.Update(sMObj);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in EditSupplierLocation", ex);
                throw;
            }
        }

        public static void Delete(int SrNo)
        {
            // A missing SrNo is ignored silently. There is no logging here, so a failure while
            // saving reaches the caller unlogged.
            SupplierWiseLocationDetail Supplierlocation = FetchById(SrNo);
            if (Supplierlocation != null)
            {
                using (STPEntities entity = new STPEntities())
                {
                    // The row comes from FetchById's disposed context, so it must be attached
                    // before Remove can mark it deleted in this one.
                    entity.SupplierWiseLocationDetail.Attach(Supplierlocation);
                    entity.SupplierWiseLocationDetail.Remove(Supplierlocation);
                    entity.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Change the activation status
        /// </summary>
        /// <param name="Status"></param>
        /// <param name="SrNo"></param>
        public static void ChangeSupplierLocationActivationStatus(bool Status, int SrNo)
        {
            using (STPEntities entity = new STPEntities())
            {
                // The two branches differ only in the value written: true sets IsActive to 1 and
                // false sets it to 0, for the one row whose SrNo matches.
                if (Status == true)
                {
                    entity.ExecuteStoreCommand("update SupplierWiseLocationDetail set IsActive=1 where SrNo='" + SrNo + "'");
                }
                else
                {
                    entity.ExecuteStoreCommand("update SupplierWiseLocationDetail set IsActive=0 where SrNo='" + SrNo + "'");
                }
                // The command above writes directly to the database. This context tracks no
                // entities, so SaveChanges has nothing further to save.
                entity.SaveChanges();
            }
        }

        /// <summary>
        /// Change the date activation status
        /// </summary>
        /// <param name="Status"></param>
        /// <param name="SupplierDateId"></param>
        public static void ChangeDateWiseSupplierLocationActivationStatus(bool Status, int SupplierDateId)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Same pattern as the rule-level status change, but it targets one date entry by
                // SupplierDateId in SupplierWiseLocationDate.
                if (Status == true)
                {
                    entity.ExecuteStoreCommand("update SupplierWiseLocationDate set IsActive=1 where SupplierDateId='" + SupplierDateId + "'");
                }
                else
                {
                    entity.ExecuteStoreCommand("update SupplierWiseLocationDate set IsActive=0 where SupplierDateId='" + SupplierDateId + "'");
                }
                entity.SaveChanges();
            }
        }


        /// <summary>
        /// Change the Allow status
        /// </summary>
        /// <param name="Allow"></param>
        /// <param name="SrNo"></param>
        public static void ChangeSupplierLocationAllowStatus(bool Allow, int SrNo)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Allow true writes IsAllow=1 and false writes 0. Only the rule whose SrNo matches
                // changes, and its date entries keep their own flags.
                if (Allow == true)
                {
                    entity.ExecuteStoreCommand("update SupplierWiseLocationDetail set IsAllow=1 where SrNo='" + SrNo + "'");
                }
                else
                {
                    entity.ExecuteStoreCommand("update SupplierWiseLocationDetail set IsAllow=0 where SrNo='" + SrNo + "'");
                }
                entity.SaveChanges();
            }
        }

        /// <summary>
        /// Change the date allow status
        /// </summary>
        /// <param name="Allow"></param>
        /// <param name="SupplierDateId"></param>
        public static void ChangeDateWiseSupplierLocationAllowStatus(bool Allow, int SupplierDateId)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Sets IsAllow for one date entry only. Its parent location rule is left as it is.
                if (Allow == true)
                {
                    entity.ExecuteStoreCommand("update SupplierWiseLocationDate set IsAllow=1 where SupplierDateId='" + SupplierDateId + "'");
                }
                else
                {
                    entity.ExecuteStoreCommand("update SupplierWiseLocationDate set IsAllow=0 where SupplierDateId='" + SupplierDateId + "'");
                }
                entity.SaveChanges();
            }
        }

        /// <summary>
        /// Finds other rules that conflict with the one being saved. A conflict is a rule with a
        /// different SrNo, so a rule never matches itself, the same service type, supplier,
        /// AppliedTo type and list and IsActive, and a different IsAllow.
        /// </summary>
        public static List<SupplierWiseLocationDetail> checkSupplier(int SrNo, string ServiceType, string Supplier, string AppliedTo_Type, string AppliedTo_List, bool? ISAllow, bool? IsActive)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Origin, destination and airline are not compared. Two rules for different routes
                // with the same AppliedTo settings and opposite IsAllow are still reported.
                var list = (entity.SupplierWiseLocationDetail.Where(c => c.SrNo != SrNo && c.ServiceType == ServiceType && c.AppliedTo_Type == AppliedTo_Type && c.AppliedTo_List == AppliedTo_List
                            && c.Supplier == Supplier && c.IsActive == IsActive && c.IsAllow != ISAllow)).ToList();

                return list;
            }

        }

        public static List<SupplierWiseLocationDate> checkDateWiseLocation(int SupplierDateId, bool? ISAllow, bool? IsActive)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Returns every other date rule of the same location rule and date with the
                // same IsActive and a different IsAllow.
                var list = (entity.SupplierWiseLocationDate.Where(c => c.SupplierDateId != SupplierDateId && c.IsActive == IsActive && c.IsAllow != ISAllow
                            && entity.SupplierWiseLocationDate.Any(d => d.SupplierDateId == SupplierDateId && d.SupplierLocationId == c.SupplierLocationId && d.Date == c.Date))).ToList();

                // An empty list means no other date entry on the same rule and date has the same
                // IsActive with an opposite IsAllow.
                return list;
            }

        }

        /// <summary>
        /// Fill Supplier Location Data
        /// </summary>
        /// <param name="CsvData"></param>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static string FillSupplierLocationModel(DataTable CsvData, string FilePath)
        {
            // Collects one entry per row, either "Success" or that row's exception message, and
            // reduces them to a single result at the end.
            List<string> status = new List<string>();
            if (CsvData != null)
            {
                for (int i = 0; i < CsvData.Rows.Count; i++)
                {
                    try
                    {
                        SupplierWiseLocationDetail obj = new SupplierWiseLocationDetail();
                        // Only the first column of each row is read, and it must hold a whole
                        // semicolon-separated line. For example, "AAA;BBB;CC;Active" gives origin
                        // AAA, destination BBB, airline CC and IsAllow true.
                        string str = CsvData.Rows[i].ItemArray[0].ToString();
                        obj.ServiceType = "Flight";
                        obj.Supplier = "Almenix";
                        // A line with fewer than four fields throws IndexOutOfRangeException. That
                        // exception is caught below, so only that row fails.
                        obj.Origin = str.Split(';')[0];
                        obj.Destination = str.Split(';')[1];
                        string Airline = str.Split(';')[2];

                        // Split never yields null elements, so the airline lookup always runs. An
                        // airline with no match returns null, and reading AirlineName then throws,
                        // which fails that row.
                        if (Airline != null)
                        {
                            var airline = SupplierLocationBL.FetchAirline(Airline);

                            obj.Airline = airline.AirlineName;

                        }

                        // The comparison is case-sensitive: only the exact text "Active" sets
                        // IsAllow, and any other value clears it. IsActive is always true for
                        // imported rows.
                        if (str.Split(';')[3] == "Active")
                        {
                            obj.IsAllow = true;
                        }
                        else
                        {
                            obj.IsAllow = false;
                        }
                        obj.IsActive = true;
                        // Each row is saved at once through Add in its own context. There is no
                        // shared transaction, so rows that succeeded stay in the database even if
                        // later rows fail.
                        SupplierLocationBL.Add(obj);
                        status.Add("Success");
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Error in FillSupplierLocationModel FilePath: " + FilePath, ex);
                        status.Add(ex.Message.ToString());
                    }
                }
            }
            else
            {
                // A null table is reported as "Failed". An empty table gives an empty status list,
                // and All over an empty list is true, so it reports "Success".
                return "Failed";
            }
            // A row that failed makes the upload "Failed", though the other rows stay saved.
            return status.All(s => s == "Success") ? "Success" : "Failed";
        }

        public static List<SpGetWebServiceSupplierWiseLocationResult> SpGetWebServiceSupplierWiseLocation()
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // Result blocks until the async procedure call completes, so the context is
                    // disposed only after the call has finished. A failure surfaces as an
                    // AggregateException, which is logged and rethrown.
                    return entity.Procedures.SpGetWebServiceSupplierWiseLocationAsync().Result;

                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in SpGetWebServiceSupplierWiseLocation", ex);
                throw;
            }

        }


        /// <summary>
        /// Get Data Tablet from CSV file
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static DataTable GetDataTabletFromCSVFile(string FilePath)
        {

            // Unlike FillSupplierLocationModel, which expects the whole line in one cell, this
            // splits each line into typed columns. Column positions 0 to 2 receive Origin,
            // Destination and Airline directly.
            DataTable csvData = new DataTable();
            try
            {
                using (StreamReader sr = new StreamReader(FilePath))
                {
                    csvData.Columns.Add("Origin");
                    csvData.Columns.Add("Destination");
                    csvData.Columns.Add("Airline");
                    csvData.Columns.Add("ServiceType");
                    csvData.Columns.Add("Supplier");
                    csvData.Columns.Add(new DataColumn("IsAllow", typeof(bool)));
                    csvData.Columns.Add(new DataColumn("IsActive", typeof(bool)));
                    int count = 0;
                    // A new row is added before the line is parsed, so each line of the file,
                    // including a blank one, becomes a row.
                    while (!sr.EndOfStream)
                    {
                        count = 0;
                        csvData.Rows.Add();
                        string[] rows = sr.ReadLine().Split(';');
                        foreach (string row in rows)
                        {
                            // Fields are written by position, except the fourth (index 3). That
                            // field is the status: "Active" sets both IsAllow and IsActive to
                            // true, and any other text sets both to false.
                            if (count != 3)
                            {
                                // A fifth, sixth or seventh field lands in the Supplier, IsAllow
                                // or IsActive column by position. An eighth field has no column
                                // and throws, and so does a non-boolean value for a bool column.
                                csvData.Rows[csvData.Rows.Count - 1][count] = row;
                            }
                            else
                            {
                                csvData.Rows[csvData.Rows.Count - 1]["IsAllow"] = row == "Active" ? true : false;
                                csvData.Rows[csvData.Rows.Count - 1]["IsActive"] = row == "Active" ? true : false;
                            }
                            count++;
                        }
                        // ServiceType and Supplier are set after the field loop, so they replace
                        // anything a fifth field wrote into the Supplier column.
                        csvData.Rows[csvData.Rows.Count - 1]["ServiceType"] = "Flight";
                        csvData.Rows[csvData.Rows.Count - 1]["Supplier"] = "Almenix";

                    }
                }
                return csvData;
            }
            catch (Exception ex)
            {
                // Any read or parse error discards the rows already read. The method logs and
                // returns null rather than a partial table.
                Log.Error("Error in GetDataTabletFromCSVFile FilePath: " + FilePath, ex);
                csvData = null;
                return csvData;
            }
        }


        public static DataTable ReadCSV(string FilePath)
        {
            DataTable dt = new DataTable();

            string[] headers = null;

            // The file is read whole and split into lines. The first line gives the column names
            // and each later line one row, with fields separated by tabs.
            var lines = File.ReadAllLines(FilePath);

            var connstr = ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("OBVATOEntities"));

            if (File.Exists(FilePath))
            {
                using (SqlConnection conn = new SqlConnection(connstr))
                {
                    conn.Open();
                    if (lines.Count() > 0)
                    {
                        headers = lines[0].Split('\t');

                        // Header text becomes the column names, so two equal headers make
                        // DataTable throw a DuplicateNameException.
                        foreach (var header in headers) dt.Columns.Add(header);
                    }

                    for (int i = 1; i < lines.Count(); i++)
                    {
                        var row = dt.NewRow();
                        var rowValues = lines[i].Split('\t');
                        // Extra values past the header count are dropped. A short line leaves its
                        // remaining columns as DBNull. For example, with three headers the line
                        // "x\ty" fills the first two columns only.
                        for (int j = 0; j < rowValues.Count() && j < headers.Count(); j++)
                        {
                            row[j] = rowValues[j];
                        }
                        dt.Rows.Add(row);
                    }

                    conn.Close();
                }

            }

            // A file with no lines yields a table with no columns and no rows.
            return dt;
        }


        /// <summary>
        /// Add SupplierWise Location from Web Service
        /// </summary>
        /// <param name="supplierWiseLocationDetails"></param>
        public static void AddAASupplierWiseLocation(List<SupplierWiseLocationDetail> supplierWiseLocationDetails)
        {
            // Merges a supplied list of rules, one item at a time. A rule with the same Origin,
            // Destination and Supplier is updated, and any other item is inserted.
            try
            {
                foreach (var item in supplierWiseLocationDetails)
                {
                    SupplierWiseLocationDetail checkdata = new SupplierWiseLocationDetail();
                    using (STPEntities entity = new STPEntities())
                    {
                        // The match is looked up in a short-lived context that is closed before
                        // the write, so the write context starts with nothing tracked.
                        checkdata = entity.SupplierWiseLocationDetail.Where(t => t.Origin == item.Origin && t.Destination == item.Destination && t.Supplier == item.Supplier).FirstOrDefault();
                    }
                    using (STPEntities entity = new STPEntities())
                    {
                        if (checkdata != null)
                        {
                            // The matched row is reloaded by SrNo, and Update makes this context
                            // save it. Only service type, supplier, route and, for "Flight",
                            // airline and city names are changed. IsAllow, IsActive and AppliedTo
                            // keep their stored values.
                            SupplierWiseLocationDetail supplierWise = FetchById(checkdata.SrNo);
                            supplierWise.ServiceType = item.ServiceType;
                            supplierWise.Supplier = item.Supplier;
                            // For non-"Flight" items, Airline and Origin are cleared, as
                            // EditSupplierLocation does.
                            if (item.ServiceType == "Flight")
                            {
                                supplierWise.Airline = item.Airline;
                                supplierWise.Origin = item.Origin;
                                supplierWise.Origin_City = item.Origin_City;
                                supplierWise.Destination_City = item.Destination_City;
                            }
                            else
                            {
                                supplierWise.Airline = null;
                                supplierWise.Origin = null;
                            }
                            supplierWise.Destination = item.Destination;
                            entity.SupplierWiseLocationDetail.Update(supplierWise);
                            // Each item is saved before the next one is looked up. A repeated
                            // route later in the list therefore finds the row just saved and
                            // updates it rather than inserting a second one.
                            entity.SaveChanges();
                        }
                        else
                        {
                            entity.SupplierWiseLocationDetail.Add(item);
                            entity.SaveChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The first failing item stops the loop. Items saved before it stay saved, and the
                // exception is logged and rethrown.
                Log.Error("Error in AddAASupplierWiseLocation", ex);
                throw;
            }
        }
    }
}
