/*
 * Reads, lists, updates and deletes manual templates, which are ManualSearchDetails rows, together
 * with their TemplatePaxDetails passenger rows, and manages manual flight groups that pair an
 * outbound template with an inbound template. Methods open their own short-lived STPEntities
 * context, so the entities they return are detached, and methods that delete such entities attach
 * them to a new context first. The grid methods load a full stored-procedure result or table into
 * memory, apply GridSettings to it, and wrap the page in a GridPageReply returned as JSON. The A2A
 * section copies a template under a new PNR inside a transaction, then can send the purchase
 * number to the STFS back office after the commit.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.WebService;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using TalviNex.SabreWebservices.Air;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;


namespace VALDEDOR
{
   /// <summary>
   /// Declares no fields, so calls share nothing but the database and the configuration read
   /// through ObbeMex.Shared.
   /// </summary>
   public static class ManualTemplateBL
    {
        #region SP use 
        /// <summary>
        /// Builds one grid page of B2B templates from sp_B2B_GetManualTemplate, with the supplier,
        /// customer, status and type strings passed to the procedure as given.
        /// </summary>
        public static JsonResult FetchManualTemplateB2B(GridSettings grid, DateTime? FromDate = null, DateTime? ToDate = null, string Supplier = "", string Customer = "",string StatusMode="",string TemplateType="")
        {
            using (STPEntities context = new STPEntities())
            {
                // A missing FromDate, or one bound as DateTime.MinValue, becomes the current local
                // time. ToDate is passed on unchanged and may stay null.
                if (FromDate == null || FromDate == DateTime.MinValue)
                {
                    FromDate = DateTime.Now;
                }

                Int32 totalRecordCount;
                // The procedure result is awaited through .Result, which blocks this thread, and
                // ToList loads every matching row before GridCommonSettings runs in memory and
                // reports the total count. Dates are formatted as dd/MM/yyyy, where the slash is
                // the current culture's date separator. A null arrival date becomes an empty
                // string, and a null departure date comes out as 01/01/0001.
                B2BManualTemplateRow<int, int, int?, int, bool, string, string, string, string, DateTime?, string, string, string, string, string, string, int?, string, int>[] rows = 
                    (from ManualTemp in context.Procedures.sp_B2B_GetManualTemplateAsync(FromDate, ToDate, Supplier, Customer, StatusMode, TemplateType).Result.ToList().AsQueryable().GridCommonSettings(grid, out totalRecordCount)
                     select new 
                     B2BManualTemplateRow<int, int, int?, int, bool, string, string, string, string, DateTime?, string, string, string, string, string, string, int?, string, int>
                     (
                        ManualTemp.ManualSearchId,
                        ManualTemp.MaxPax,
                        ManualTemp.SeatsLeft,
                        ManualTemp.bookpax,
                        ManualTemp.IsTemplateActive,
                        ManualTemp.TemplateType,
                        ManualTemp.BookingType,
                        ManualTemp.MasterPNRNo,
                        ManualTemp.PNRNo,
                        ManualTemp.SearchDate,
                        Convert.ToDateTime(ManualTemp.DepartureDate1).ToString("dd/MM/yyyy"),
                        ManualTemp.ArrivalDate != null ? Convert.ToDateTime(ManualTemp.ArrivalDate).ToString("dd/MM/yyyy") : "",
                       
                        ManualTemp.TemplateName,
                        ManualTemp.AirLine_Hotel,
                        ManualTemp.Client,
                        ManualTemp.Segment,
                        ManualTemp.InBoundId,
                        ManualTemp.displayname,
                        ManualTemp.UnsoldTickets
                        )).ToArray();

                // The page count is the total divided by the page size, rounded up. For example,
                // 45 rows at 20 per page give Ceiling(2.25) = 3 pages, and 0 rows give 0 pages.
                GridPageReply<int, int, int, B2BManualTemplateRow<int, int, int?, int, bool, string, string, string, string, DateTime?, string, string, string, string, string, string, int?, string, int>[]> reply =
                    new GridPageReply<int, int, int, B2BManualTemplateRow<int, int, int?, int, bool, string, string, string, string, DateTime?, string, string, string, string, string, string, int?, string, int>[]>
                    ((int)Math.Ceiling((double)totalRecordCount / (double)grid.PageSize), grid.PageIndex, totalRecordCount, rows);

                // The reply object is serialized as it stands, so the row type's members decide
                // the JSON shape the grid receives.
                return new JsonResult(reply);
            }
        }
        /// <summary>
        /// Builds a grid page from sp_GetManualTemplate. DepartureOn goes into both of the first
        /// two procedure parameters, the next three are null, and TemplateType is the last
        /// parameter.
        /// </summary>
        public static JsonResult FetchManualTemplate(GridSettings grid, string TemplateType = "", DateTime? DepartureOn = null)
        {


            using (STPEntities context = new STPEntities())
            {

                Int32 totalRecordCount;
                // As in the B2B listing, the full procedure result is loaded before grid settings
                // apply. This row type also carries audit fields, the split-PNR and purchase entry
                // numbers, the cost totals and the lock and publish flags. Only the departure date
                // is turned into a dd/MM/yyyy string here, and the other dates keep their
                // DateTime? values.
                ManualTemplateRow<int, int, int?, int, bool, string, string, string, DateTime?, string, string, string, string, string, string, string, DateTime?, string, DateTime?, string, string, string, int, string, decimal?, decimal?, bool?, bool?, bool?>[] rows = 
                    (from ManualTemp in context.Procedures.sp_GetManualTemplateAsync(DepartureOn, DepartureOn, null, null, null, TemplateType).Result.ToList().AsQueryable().GridCommonSettings(grid, out totalRecordCount)
                     select new ManualTemplateRow<int, int, int?, int, bool, string, string, string, DateTime?, string, string, string, string, string, string, string, DateTime?, string, DateTime?, string, string, string, int, string, decimal?, decimal?, bool?, bool?, bool?>
                     (
                        ManualTemp.ManualSearchId,
                        ManualTemp.MaxPax,
                        ManualTemp.SeatsLeft,
                        ManualTemp.bookpax,
                        ManualTemp.IsTemplateActive,
                        ManualTemp.BookingType,
                        ManualTemp.MasterPNRNo,
                        ManualTemp.PNRNo,
                        ManualTemp.SearchDate,
                        Convert.ToDateTime(ManualTemp.DepartureDate1).ToString("dd/MM/yyyy"),
                        ManualTemp.TemplateName,
                        ManualTemp.TemplateType,
                        ManualTemp.AirLine_Hotel,
                        ManualTemp.Client,
                        ManualTemp.Segment,
                        ManualTemp.displayname,
                        ManualTemp.CreatedOn,
                        ManualTemp.CreatedBy,
                        ManualTemp.ModifiedOn,
                        ManualTemp.ModifiedBy,
                        ManualTemp.SplitPNREnterNo,
                        ManualTemp.OtherPurchaseEnterNo,
                        ManualTemp.UnsoldTickets,
                        ManualTemp.UtilizedPNR,
                        ManualTemp.UtilizedAmount,
                        ManualTemp.TotalCost,
                        ManualTemp.SplitPNR,
                        ManualTemp.Lock,
                        ManualTemp.IsPublish
                        )).ToArray();

                // The page count is computed with the same rounding-up division as the B2B
                // listing.
                GridPageReply<int, int, int, ManualTemplateRow<int, int, int?, int, bool, string, string, string, DateTime?, string, string, string, string, string, string, string, DateTime?, string, DateTime?, string, string, string, int, string, decimal?, decimal?, bool?, bool?, bool?>[]> reply =
                    new GridPageReply<int, int, int, ManualTemplateRow<int, int, int?, int, bool, string, string, string, DateTime?, string, string, string, string, string, string, string, DateTime?, string, DateTime?, string, string, string, int, string, decimal?, decimal?, bool?, bool?, bool?>[]>
                    ((int)Math.Ceiling((double)totalRecordCount / (double)grid.PageSize), grid.PageIndex, totalRecordCount, rows);

                return new JsonResult(reply);
            }
        }

        /// <summary>
        /// Deletes a template and its passenger rows in two SaveChanges calls on one context.
        /// Failures are logged with the id and rethrown.
        /// </summary>
        public static void Delete(int SearchId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // The passenger rows come from AirSearchBL, outside this context, so each one
                    // is attached before Remove can mark it deleted.
                    var TemplatePaxDetails = AirSearchBL.FetchByTemplatePaxId(SearchId);
                    foreach (var item in TemplatePaxDetails)
                    {
                        context.TemplatePaxDetails.Attach(item);
                        context.TemplatePaxDetails.Remove(item);
                    }
                    // The passenger deletions are saved before the template row is loaded and
                    // removed, so the dependent rows are gone first. They stay deleted if a later
                    // step throws.
                    context.SaveChanges();

                    // A null result here makes the next line throw. The catch block then logs and
                    // rethrows that exception, after the passenger rows are already deleted.
                    var ManualDetails = AirSearchBL.FetchByManualSearchId(SearchId);
                    ManualDetails.ModifiedOn = DateTime.Now;
                    ManualDetails.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    ManualDetails.ModifiedIPAddress = Utility.GetClientIPAddress();
                    // Attach then Remove marks the template row deleted in this context, and the
                    // following SaveChanges issues the delete.
                    context.ManualSearchDetails.Attach(ManualDetails);
                    context.ManualSearchDetails.Remove(ManualDetails);



                    context.SaveChanges();

                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown with throw; so callers see the original stack trace
                // after it is logged.
                Log.Error("Error in FlightGroupDelete SearchId " + SearchId, ex);
                throw;
            }
        }



        /// <summary>
        /// Returns the BookMaster rows whose ManualId equals the given template id, or an empty
        /// list when none match.
        /// </summary>
        public static List<BookMaster> GetBookDetailsbyManualid(int SearchId)
        {
            using (STPEntities con = new STPEntities())
            {
                return (from m in con.BookMaster
                        where m.ManualId == SearchId
                        select m).ToList();
            }
        }

        /// <summary>
        /// Change Template Active status
        /// </summary>
        public static void ChangeTemplateActive(int SearchId, bool Status)
        {
            using (STPEntities con = new STPEntities())
            {
                // Runs a direct UPDATE without loading the row: true writes 1 and false writes 0.
                // No check is made that a row with that id exists, so an unknown id changes
                // nothing and raises no error.
                if (Status == true)
                {
                    con.ExecuteStoreCommand("update ManualSearchDetails set IsTemplateActive=1 where ManualSearchId='" + SearchId + "'");
                }
                else
                {
                    con.ExecuteStoreCommand("update ManualSearchDetails set IsTemplateActive=0  where ManualSearchId='" + SearchId + "'");
                }
            }
        }

        /// <summary>
        /// ToList runs the export procedure and materialises its rows while the context is still
        /// open.
        /// </summary>
        public static List<spManualTemplateDetailsExport_Result> FetchManualTemplateDetailsExport(int SearchId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.spManualTemplateDetailsExport(SearchId).ToList();
            }
        }
        /// <summary>
        /// Returns the matching template, detached once the context is disposed, or null when the
        /// id is not found.
        /// </summary>
        public static ManualSearchDetails GetManualDetailsbyManualSearchId(int ManualSearchId)
        {
            using (STPEntities context = new STPEntities())
            {
                return   (from m in context.ManualSearchDetails
                        where m.ManualSearchId == ManualSearchId
                        select m).FirstOrDefault();

            }
        }
        public static List<ManualSearchDetails> GetManualDetailsByLocation(string AirFromCity1, string AirToCity1)
        {
            List<ManualSearchDetails> objManualSearchDetails = new List<ManualSearchDetails>();

            using (STPEntities context = new STPEntities())
            {
                // Contains gives a substring match on both cities, so a shorter input can match
                // several city values. Only active templates of type "ManualFlight" are returned,
                // read without tracking.
                objManualSearchDetails = context.ManualSearchDetails.Where(c => c.AirFromCity1.Contains(AirFromCity1) && c.AirToCity1.Contains(AirToCity1) && c.IsTemplateActive == true && c.TemplateType == "ManualFlight").AsNoTracking().ToList();
                context.Dispose();
            }

            return objManualSearchDetails;
        }
        /// <summary>
        /// Reports whether any template already has this name, ignoring case and surrounding
        /// spaces. For example, " Summer " matches a stored "summer". TemplateName must not be
        /// null, because Trim is called on it first.
        /// </summary>
        public static bool CheckTemplateName(string TemplateName)
        {
            bool Status = false;
            TemplateName = TemplateName.Trim().ToLower();
            using (STPEntities context = new STPEntities())
            {
                ManualSearchDetails objManualSearchDetails = new ManualSearchDetails();
                // The stored name is trimmed and lowercased in the query too, so both sides are
                // compared in the same normalised form.
                objManualSearchDetails = context.ManualSearchDetails.Where(c => c.TemplateName.Trim().ToLower() == TemplateName).FirstOrDefault();
                if (objManualSearchDetails != null)
                {
                    Status = true;
                }
                else
                {
                    Status = false;
                }
            }
            return Status;
        }


        #endregion
        #region ManualFlightGroup

        public static JsonResult GetManualFlightGroup(GridSettings grid)
        {
            using (STPEntities context = new STPEntities())
            {

                Int32 totalRecordCount;
                // The whole ManualFlightGroup table is loaded with ToList before the grid settings
                // filter and page it in memory.
                ManualFlightGroupRow<int, int?, int?, bool?, string, string>[] rows = (from ManualTemp in context.ManualFlightGroup.ToList().AsQueryable().GridCommonSettings(grid, out totalRecordCount)
                                                                         select new ManualFlightGroupRow<int, int?, int?, bool?, string, string>
                                                                         (
                                                                                ManualTemp.ManualFlightGroupId,
                                                                                ManualTemp.OutBoundId,
                                                                                ManualTemp.InBoundId,
                                                                                ManualTemp.IsActive ,
                                                                                ManualTemp.OutBoundTemplate ,
                                                                                ManualTemp.InBoundTemplate 
                                                                         )).ToArray();

                // The page count uses the same rounding-up division as the template grids.
                GridPageReply<int, int, int, ManualFlightGroupRow<int, int?, int?, bool?, string, string>[]> reply =
                    new GridPageReply<int, int, int, ManualFlightGroupRow<int, int?, int?, bool?, string, string>[]>
                    ((int)Math.Ceiling((double)totalRecordCount / (double)grid.PageSize), grid.PageIndex, totalRecordCount, rows);

                return new JsonResult(reply);
            }
        }
        public static void ManualFlightGroupActive(int ManualFlightGroupId, bool Status)
        {
            using (STPEntities con = new STPEntities())
            {
                // Sets a flight group's IsActive with a direct UPDATE, true to 1 and false to 0.
                // An id with no row changes nothing.
                if (Status == true)
                {
                    con.ExecuteStoreCommand("update ManualFlightGroup set IsActive=1 where ManualFlightGroupId='" + ManualFlightGroupId + "'");
                }
                else
                {
                    con.ExecuteStoreCommand("update ManualFlightGroup set IsActive=0  where ManualFlightGroupId='" + ManualFlightGroupId + "'");
                }
            }
        }

        public static List<sp_GetManualTemplateResult> getTemplateList()
        {
            using (STPEntities context = new STPEntities())
            {
                // Passes null for all six procedure parameters and blocks on the result through
                // .Result.
                return context.Procedures.sp_GetManualTemplateAsync(null, null, null, null, null, null).Result.ToList();
            }
        }

        public static void AddNewFlightGroup(TalviNex.AdminModel.ManualFlightGroup objManualFlightGroup)
        {
            using (STPEntities context = new STPEntities())
            {
                // Copies the admin model into a new data entity. ManualFlightGroupId is left
                // unset, so the database assigns it on SaveChanges.
                var ManualFlight = new MELTAFEN.Models.ManualFlightGroup();
                ManualFlight.OutBoundTemplate = objManualFlightGroup.OutBoundTemplate;
                ManualFlight.InBoundTemplate = objManualFlightGroup.InBoundTemplate;
                ManualFlight.OutBoundId = objManualFlightGroup.OutBoundId;
                ManualFlight.InBoundId = objManualFlightGroup.InBoundId;
                ManualFlight.IsActive = objManualFlightGroup.IsActive;
                context.ManualFlightGroup.Add(ManualFlight);
                context.SaveChanges();
            }
        }
        public static void UpdateNewFlightGroup(TalviNex.AdminModel.ManualFlightGroup objManualFlightGroup)
        {
            using (STPEntities context = new STPEntities())
            {
                var ManualFlight = new MELTAFEN.Models.ManualFlightGroup();
                // The row is loaded and tracked by this context. The group id must exist, because
                // a null result makes Attach throw before any field is copied.
                ManualFlight = (from m in context.ManualFlightGroup
                                where m.ManualFlightGroupId == objManualFlightGroup.ManualFlightGroupId
                                select m).FirstOrDefault();

                // The row is already tracked from the query, so Attach leaves it tracked. Update
                // then marks every property modified, and SaveChanges writes all columns.
                context.ManualFlightGroup.Attach(ManualFlight);
                

                
                ManualFlight.OutBoundTemplate = objManualFlightGroup.OutBoundTemplate;
                ManualFlight.InBoundTemplate = objManualFlightGroup.InBoundTemplate;
                ManualFlight.OutBoundId = objManualFlightGroup.OutBoundId;
                ManualFlight.InBoundId = objManualFlightGroup.InBoundId;
                ManualFlight.IsActive = objManualFlightGroup.IsActive;
                context.ManualFlightGroup.Update(ManualFlight);
                context.SaveChanges();
            }
        }

        public static MELTAFEN.Models.ManualFlightGroup getManualFlightGroup(int ManualFlightGroupId)
        {
            MELTAFEN.Models.ManualFlightGroup objManualFlightGroup = new MELTAFEN.Models.ManualFlightGroup();
            using (STPEntities context = new STPEntities())
            {
                // Returns null when no group has this id; the placeholder instance created above
                // is replaced. The result is detached once the context is disposed.
                objManualFlightGroup = (from m in context.ManualFlightGroup
                                        where m.ManualFlightGroupId == ManualFlightGroupId
                                        select m).FirstOrDefault();
            }
            return objManualFlightGroup;
        }
        public static void FlightGroupDelete(int ManualFlightGroupId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // The group is loaded through getManualFlightGroup in its own context, so it
                    // has to be attached to this one before it can be removed. A missing id does
                    // nothing.
                    var ManualFlightGroup = getManualFlightGroup(ManualFlightGroupId);
                    if (ManualFlightGroup != null)
                    {
                        context.ManualFlightGroup.Attach(ManualFlightGroup);
                        context.ManualFlightGroup.Remove(ManualFlightGroup);
                        context.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the failing group id and rethrows the original exception.
                Log.Error("Error in FlightGroupDelete ManualFlightGroupId " + ManualFlightGroupId, ex);
                throw;
            }
        }

        public static List<MELTAFEN.Models.ManualFlightGroup> lstManualFlightGroup()
        {
            try
            {
                List<MELTAFEN.Models.ManualFlightGroup> lstFlightGroup = new List<MELTAFEN.Models.ManualFlightGroup>();
                using (STPEntities con = new STPEntities())
                {
                    // Returns only active groups, read without tracking.
                    lstFlightGroup = con.ManualFlightGroup.Where(c => c.IsActive == true).AsNoTracking().ToList();
                }
                return lstFlightGroup;
            }
            catch (Exception ex)
            {
                Log.Error("Error in lstManualFlightGroup",ex);
                throw;
            }
        }
        public static List<MELTAFEN.Models.ManualFlightGroup> FetchAllManualFlightGroup()
        {
            try
            {
                List<MELTAFEN.Models.ManualFlightGroup> lstFlightGroup = new List<MELTAFEN.Models.ManualFlightGroup>();
                using (STPEntities con = new STPEntities())
                {
                    // Returns every group whatever its IsActive value, read without tracking.
                    lstFlightGroup = con.ManualFlightGroup.AsNoTracking().ToList();
                }
                return lstFlightGroup;
            }
            catch (Exception ex)
            {
                Log.Error("Error in lstManualFlightGroup", ex);
                throw;
            }
        }
        public static MELTAFEN.Models.ManualFlightGroup GetFlightGroupFromManualSearchId(int ManualSearchId)
        {
            MELTAFEN.Models.ManualFlightGroup objManualFlightGroup = new MELTAFEN.Models.ManualFlightGroup();
            using (STPEntities con = new STPEntities())
            {
                // Finds an active group in which the template is either the outbound or the
                // inbound leg. With no ordering, any one of several matches may come back, and
                // null is returned when none match.
                objManualFlightGroup = (from m in con.ManualFlightGroup
                                        where (m.OutBoundId == ManualSearchId || m.InBoundId == ManualSearchId) && m.IsActive == true
                                        select m).FirstOrDefault();
            }

            return objManualFlightGroup;
        }
        public static List<ManualSearchDetails> GetManualSearchDetailsforFilterTemplate(string DepartureLocation, string ArrivalLocation, string Supplier)
        {

            List<ManualSearchDetails> lstManualSearch = new List<ManualSearchDetails>();
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // Unlike GetManualDetailsByLocation, the cities must match exactly and
                    // IsTemplateActive is not checked. The entities stay tracked until the context
                    // is disposed.
                    lstManualSearch = context.ManualSearchDetails.Where(c => c.AirFromCity1 == DepartureLocation && c.AirToCity1 == ArrivalLocation && c.TemplateType == "ManualFlight").ToList();
                }
            }
            catch (Exception)
            {
            }

            // Any exception in the query leaves the list empty, and the empty list is returned.
            return lstManualSearch;
        }

        #endregion

        #region A2A

        /// <summary>
        /// Creates a new A2A template by copying an existing template and its passenger rows under
        /// a new PNR. When the copy is published and the back office is STFS, it also records the
        /// other-purchase entry number.
        /// </summary>
        public static void addPNR(AddPNR objAddPNR)
        {
            try
            {
                ManualSearchDetails objManualSearchDetails = new ManualSearchDetails();
                using (STPEntities context = new STPEntities())
                {
                    using (var transaction = context.Database.BeginTransaction())
                    {
                        // A PNR may belong to only one A2A template. A duplicate throws "PNR
                        // Already Exist" before anything is written, and the transaction is then
                        // disposed without a commit.
                        if (context.ManualSearchDetails.Any(c => c.PNRNo == objAddPNR.PNRNo && c.TemplateType == "A2A") == false)
                        {


                            // SingleOrDefault throws if more than one row has this id. An unknown
                            // TemplateId skips the copy, leaving ManualSearchId at 0, so no
                            // back-office export runs later.
                            ManualSearchDetails objManualSearchDetails_Old = context.ManualSearchDetails.AsNoTracking().Where(c => c.ManualSearchId == objAddPNR.TemplateId).SingleOrDefault();
                            if (objManualSearchDetails_Old != null)
                            {
                                // This is the same instance as the source row, read without
                                // tracking. Setting ManualSearchId to 0 and calling Add makes EF
                                // insert it as a new row with a new identity, while the source row
                                // in the database stays unchanged.
                                objManualSearchDetails = objManualSearchDetails_Old;
                                objManualSearchDetails.SplitPNR = false;
                                // Split-PNR and purchase entry numbers, unsold count, credits and
                                // penalties are cleared so the copy starts with none of the
                                // source's sales figures.
                                objManualSearchDetails.SplitPNREnterNo = "";
                                objManualSearchDetails.OtherPurchaseEnterNo = "";
                                objManualSearchDetails.UnsoldTickets = 0;
                                objManualSearchDetails.NewPNR = "";

                                objManualSearchDetails.CreditAmount = 0;
                                objManualSearchDetails.PenaltyCharges = 0;

                                objManualSearchDetails.IsTemplateActive = true;
                                objManualSearchDetails.IsTemplate = true;
                                objManualSearchDetails.IsPublish = false;

                                // The source id is saved as ParentTemplateID before ManualSearchId
                                // is reset, linking the copy to its source.
                                objManualSearchDetails.ParentTemplateID = objManualSearchDetails_Old.ManualSearchId;
                                objManualSearchDetails.ManualSearchId = 0;
                                // The copy's name is the source name plus a hyphen and the PNR.
                                // For example, "DEL-DXB" with PNR "ABC123" becomes
                                // "DEL-DXB-ABC123".
                                objManualSearchDetails.TemplateName = objManualSearchDetails_Old.TemplateName + "-" + objAddPNR.PNRNo;
                                objManualSearchDetails.PNRNo = objAddPNR.PNRNo;
                                objManualSearchDetails.CorporateAgencyGroupId = objAddPNR.CorporateAgencyGroupId;
                                objManualSearchDetails.UtilizedPNR = objAddPNR.UtilizedPNR;
                                objManualSearchDetails.TotalCost = objAddPNR.TotalCost;
                                objManualSearchDetails.UtilizedAmount = objAddPNR.UtilizedAmount;
                                objManualSearchDetails.IsPublish = objAddPNR.IsPublish;
                                // Convert.ToInt32 turns the PAX value into MaxPax. A numeric
                                // string such as "4" gives 4.
                                objManualSearchDetails.MaxPax = Convert.ToInt32(objAddPNR.PAX);
                                objManualSearchDetails.ModifiedOn = DateTime.Now;
                                objManualSearchDetails.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                                objManualSearchDetails.ModifiedIPAddress = Utility.GetClientIPAddress();
                                // MasterPNRNo takes the airline PNR, while PNRNo above holds the
                                // PNR being added.
                                objManualSearchDetails.MasterPNRNo = objAddPNR.AirlinePNR;

                                context.ManualSearchDetails.Add(objManualSearchDetails);

                                // ToList materialises the passenger rows, read without tracking,
                                // before they are modified. Each row gets TemplatePaxId 0 and is
                                // added with the new template, which inserts a new row the same way
                                // as the template copy above.
                                foreach (TemplatePaxDetails objTemplatePaxDetails in context.TemplatePaxDetails.AsNoTracking().Where(c => c.SearchId == objAddPNR.TemplateId).ToList())
                                {
                                    TemplatePaxDetails objTemplatePax = new TemplatePaxDetails();
                                    objTemplatePax = objTemplatePaxDetails;
                                    objTemplatePax.TemplatePaxId = 0;
                                    // SearchId is set to the source id, while the Search
                                    // navigation points at the new template that is added in the
                                    // same SaveChanges.
                                    objTemplatePax.SearchId = objManualSearchDetails_Old.ManualSearchId;
                                    objTemplatePax.Search = objManualSearchDetails;
                                    context.TemplatePaxDetails.Add(objTemplatePax);
                                }
                                // One SaveChanges inserts the template copy and all its passenger
                                // rows. The commit that follows makes them visible together.
                                context.SaveChanges();
                                transaction.Commit();
                            }
                        }
                        else
                        {
                            throw new Exception("PNR Already Exist");
                        }
                    }
                }
                // SaveChanges has filled in the database-generated id, so a value above 0 means
                // the copy was inserted and committed.
                if (objManualSearchDetails.ManualSearchId > 0)
                {
                    if (objManualSearchDetails.IsPublish != null)
                    {

                        // The STFS export runs only for a published copy when the
                        // BackOffice_Provider setting is "STFS". It runs after the commit, so a
                        // failure here leaves the new template saved.
                        if (objManualSearchDetails.IsPublish.Value == true && ObbeMex.Shared.Value("BackOffice_Provider") == "STFS")
                        {
                            // The back office returns an entry number, which is then stored on a
                            // freshly loaded copy of the row through a new context. Update marks
                            // all of that row's properties modified.
                            string OtherPurchaseEnterNo = BackOffice.BackOfficeBL.A2AOtherPurcaseInSTFS(objManualSearchDetails.ManualSearchId);
                            ManualSearchDetails objManualSearchDetails_Save = CommonSearchDetailsBL.FetchManualSearchIdById(objManualSearchDetails.ManualSearchId);
                            using (STPEntities context = new STPEntities())
                            {
                                objManualSearchDetails_Save.OtherPurchaseEnterNo = OtherPurchaseEnterNo;
                                context.ManualSearchDetails.Update(objManualSearchDetails_Save);
                                context.SaveChanges();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void ExportOtherPurchaseToSTFS(int id)
        {

            // Sends an existing template's other purchase to STFS and stores the returned entry
            // number in OtherPurchaseEnterNo. When the provider setting is not "STFS" the method
            // does nothing.
            if (ObbeMex.Shared.Value("BackOffice_Provider") == "STFS")
            {
                string OtherPurchaseEnterNo = BackOffice.BackOfficeBL.A2AOtherPurcaseInSTFS(id);
                ManualSearchDetails objManualSearchDetails_Save = CommonSearchDetailsBL.FetchManualSearchIdById(id);
                using (STPEntities context = new STPEntities())
                {
                    objManualSearchDetails_Save.OtherPurchaseEnterNo = OtherPurchaseEnterNo;
                    context.ManualSearchDetails.Update(objManualSearchDetails_Save);
                    context.SaveChanges();
                }
            }

        }
        public static void ExportSplitPNRToSTFS(int id)
        {

            if (ObbeMex.Shared.Value("BackOffice_Provider") == "STFS")
            {
                // Works like ExportOtherPurchaseToSTFS, but sends the split PNR and stores the
                // returned number in SplitPNREnterNo.
                string SplitPNREnterNo = BackOffice.BackOfficeBL.A2ASplitPNRInSTFS(id);
                ManualSearchDetails objManualSearchDetails_Save = CommonSearchDetailsBL.FetchManualSearchIdById(id);
                using (STPEntities context = new STPEntities())
                {
                    objManualSearchDetails_Save.SplitPNREnterNo = SplitPNREnterNo;
                    context.ManualSearchDetails.Update(objManualSearchDetails_Save);
                    context.SaveChanges();
                }
            }

        }
        public static List<int> FetchA2ATemplateManualIdlst()
        {
            using (STPEntities context = new STPEntities())
            {
                // Returns the ids of all A2A templates, active or not, in no set order.
                var result = context.ManualSearchDetails.Where(x => x.TemplateType == "A2A").Select(x => x.ManualSearchId).ToList();
                return result;
            }
        }
        #endregion
    }
}
