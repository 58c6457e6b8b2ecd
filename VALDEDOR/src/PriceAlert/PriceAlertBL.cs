/*
 * Manages price alert definitions in PriceAlertMaster and their per-date price rows in
 * PricebyDate, with each method using its own short-lived STPEntities context.
 * DeletePriceAlertMaster looks up the alert by ID and then reattaches that detached result to a
 * new context before removing it. Activation changes and the purge of past departure dates go
 * through raw SQL via ExecuteStoreCommand instead of tracked entities. Error handling differs per
 * method: some return null or the exception message, one only logs, and the rest let exceptions
 * propagate.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.PriceAlert
{
    public class PriceAlertBL
    {
        public static List<MELTAFEN.Models.PriceAlertMaster> fetchlstpricealert()
        {
            using (STPEntities dc = new STPEntities())
            {
                
                var resu = dc.PriceAlertMaster.AsNoTracking().Where(p => p.IsActive == true);
                if (resu != null)
                {
                    // AsNoTracking loads the active alerts without change tracking, so edits to
                    // the returned objects are not saved by this context.
                    return dc.PriceAlertMaster.AsNoTracking().Where(p => p.IsActive == true).ToList();
                }
                else
                {
                    return null;
                }

            }

        }
        public static void deletepricealertbydata()
        {
            using (STPEntities dc = new STPEntities())
            {
                string para = "";
                para += "DELETE FROM PricebyDate ";
                // The cutoff is today's local date formatted yyyy-MM-dd, so every PricebyDate row
                // whose DeptDate falls before the start of the current day is removed, and rows
                // for today remain.
                para += "WHERE DeptDate < '"+ DateTime.Now.ToString("yyyy-MM-dd") + "' ";

                dc.ExecuteStoreCommand(para);
                dc.SaveChanges();
            }
        }

           public static PriceAlertMaster fetchlstpricealertbyid(int PricealertID)
        {
            using (STPEntities dc = new STPEntities())
            {
                // FirstOrDefault returns null when no alert has this ID and the first match if
                // several share it.
                return dc.PriceAlertMaster.Where(p => p.PricingAlertID == PricealertID).FirstOrDefault();

            }

        }

        public static List<PriceAlertMaster> FetchlstPriceAlertMaster()
        {
            try
            {
                using (STPEntities cont = new STPEntities())
                {
                    return cont.PriceAlertMaster.ToList<PriceAlertMaster>();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchlstPriceAlertMaster() PriceAlert.PriceAlertBAL", ex);
                // Failures are logged and turned into a null result, so callers must check for
                // null rather than catch.
                return null;
            }
        }


        public static String InsertPriceAlertMaster(PriceAlertMaster priceAlertMaster)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    context.PriceAlertMaster.Add(priceAlertMaster);
                    context.SaveChanges();
                    // The return value is either Success or the exception text, so callers tell
                    // success from failure by comparing against that exact string.
                    return "Success";
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in InsertPriceAlertMaster() PriceAlert.PriceAlertBAL", ex);
                return ex.Message;
            }
        }
        public static String UpdatePriceAlertMaster(PriceAlertMaster priceAlertMaster)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // Update attaches the passed object and marks all its properties modified, so
                    // the whole row is overwritten from it; the result string follows the same
                    // rule as InsertPriceAlertMaster.
                    context.PriceAlertMaster.Update(priceAlertMaster);
                    context.SaveChanges();
                    return "Success";
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in UpdatePriceAlertMaster() PriceAlert.PriceAlertBAL", ex);
                return ex.Message;
            }
        }
        public static void DeletePriceAlertMaster(int PriceAlertId)
        {
            // The alert is loaded through a separate, already disposed context, so it must be
            // attached here before Remove can mark it deleted; an unknown ID does nothing.
            PriceAlertMaster objPricealert = fetchpricealertbypricealertid(PriceAlertId);
            if (objPricealert != null)
            {
                using (STPEntities context = new STPEntities())
                {
                    context.PriceAlertMaster.Attach(objPricealert);
                    context.PriceAlertMaster.Remove(objPricealert);
                    context.SaveChanges();
                }
            }
        }
        public static void ChangePriceAlertActivation(Boolean Status, int PriceAlertId)
        {
            using (STPEntities dc = new STPEntities())
            {
                // Both branches issue the same UPDATE keyed on PricingAlertID and differ only in
                // writing IsActive as 1 or 0.
                if(Status == true)
                {
                    string para = "";
                    para += "Update PriceAlertMaster Set IsActive = 1 ";
                    para += "where PricingAlertID = " + PriceAlertId + "";
                    dc.ExecuteStoreCommand(para);
                }
                else
                {
                    string para = "";
                    para += "Update PriceAlertMaster Set IsActive = 0 ";
                    para += "where PricingAlertID = " + PriceAlertId + " ";
                    dc.ExecuteStoreCommand(para);
                }
                dc.SaveChanges();
            }
        }

        public static PriceAlertMaster fetchpricealertbypricealertid(int PriceAlertId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.PriceAlertMaster.Where(x => x.PricingAlertID == PriceAlertId).FirstOrDefault();

            }
        }

        public static List<PricebyDate> FetchListPricebyDate()
        {
             using (STPEntities context = new STPEntities())
            {
                if(context.PricebyDate != null)
                {
                    return context.PricebyDate.ToList();
                }
                return null;
                
            }
        }

        public static List<PricebyDate> FetchPricebyDatebyAlertId(int PricieAlertId)
        {
            using (STPEntities context = new STPEntities())
            {
                if(context.PricebyDate.Where(p => p.PricieAlertId == PricieAlertId) != null)
                {
                   // ToList runs the query and returns an empty list when the alert has no price
                   // rows.
                   return  context.PricebyDate.Where(p => p.PricieAlertId == PricieAlertId).ToList();
                }
                return null;
               
            }
        }

        public static PricebyDate FetchPricebyDate(int PricieAlertId,string FlightNumber,DateTime DeptDate)
        {
             using (STPEntities context = new STPEntities())
            {
                // DeptDate is compared as a whole DateTime, so a stored value with a time part
                // matches only the identical date and time.
                return context.PricebyDate.Where(p =>p.PricieAlertId == PricieAlertId && p.FlightNumber == FlightNumber && p.DeptDate == DeptDate).FirstOrDefault();

            }
                
            
        }

        
         public static void UpdatePriceByDate(PricebyDate PricebyDate)
        {
             using (STPEntities context = new STPEntities())
            {
                // No error handling here, so failures from Update or SaveChanges reach the caller.
                context.PricebyDate.Update(PricebyDate);
                context.SaveChanges();

            }
        }

        public static void InsertPriceByDate(PricebyDate PricebyDate)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    context.PricebyDate.Add(PricebyDate);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so a failed insert returns normally and the
                // caller cannot tell it apart from a successful one.
                Log.Error("Error in InsertPriceByDate() PriceAlert.PriceAlertBAL", ex);
            }
        }

        public static JsonResult FetchPriceAlertMaster(GridSettings grid)
        {
            using (STPEntities context = new STPEntities())
            {
                int totalRecords;
                // ToList reads the entire PriceAlertMaster table into memory, so the grid settings
                // are applied in memory rather than in the database; the page total rounds up, so
                // 45 records at a PageSize of 20 give 3.
                var Result= context.PriceAlertMaster.ToList().AsQueryable().GridCommonSettings(grid, out totalRecords);
                var JsonData = new
                {
                    total = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,

                    rows = (Result.Select((PriceAlert) => new
                    {
                        PricingAlertID = PriceAlert.PricingAlertID,
                        RouteDescription = PriceAlert.RouteDescription,
                        RouteType= PriceAlert.RouteType,
                        FromAirport= PriceAlert.FromAirport,
                        ToAirport= PriceAlert.ToAirport,
                        DayFrom= PriceAlert.DayFrom,
                        DayTo= PriceAlert.DayTo,
                        SpecificDate= PriceAlert.SpecificDate,
                        FlightNumber = PriceAlert.FlightNumber,
                        IsDirectFlight= PriceAlert.IsDirectFlight,
                        Suppliers= PriceAlert.Suppliers,
                        IsActive= PriceAlert.IsActive

                    }).ToArray())

                };
                return new JsonResult(JsonData);

            }

        }
    }
}
