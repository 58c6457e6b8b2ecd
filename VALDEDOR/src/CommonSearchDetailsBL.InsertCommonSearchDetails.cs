/*
 * Records one SearchDetails row for each activities, dynamic package or offline service search.
 * Each row is stamped with the client's IP, location, device, browser and session id, plus the
 * corporate, sub-agency and user ids read from session. Once the row is committed, the generated
 * SearchId is copied into the caller's request object, that object is stored in session as JSON,
 * and the session SearchId flag is set to "true". On any exception the insert methods log the
 * error and set the flag to "false" instead of throwing, so callers learn of failure only through
 * that flag. CopyA2AFlight works differently: it clones a ManualSearchDetails template and its
 * TemplatePaxDetails rows under a new PNR, may post the copy to the back office, and rethrows
 * errors.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Activities;
using TalviNex.ManualServices;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using TalviNex.DynamicPackage;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    public static partial class CommonSearchDetailsBL
    {
        #region Insert common Seach Details

        #region Activities

        /// <summary>
        /// Only the first activities location supplies the destination city and check-in date, so
        /// an empty location list fails on FirstOrDefault() and ends in the catch with the flag set
        /// to "false". The pax loop assigns rather than adds, so if two entries share a type, the
        /// later one wins; infants get a count but no pax type string.
        /// </summary>
        public static void InsertActivitiesSearchDetails(ActivitiesSearch activitiesSearch)
        {
            try
            {
                using (STPEntities dbcontext = new STPEntities())
                {

                    // The transaction is committed before the session is touched, so session state
                    // only ever refers to a row that exists. If an exception is thrown before
                    // Commit, disposing the uncommitted transaction rolls it back.
                    using (var scope = dbcontext.Database.BeginTransaction())
                    {
                        MELTAFEN.Models.SearchDetails search = new MELTAFEN.Models.SearchDetails();
                        search.HotelDestinationCity = activitiesSearch.ActivitiesLocations.FirstOrDefault().DestinationCity;
                        search.Check_in_Date = activitiesSearch.ActivitiesLocations.FirstOrDefault().DepartureOn;
                        foreach (PaxType req in activitiesSearch.PaxType)
                        {
                            if (req.Type == En_PaxType.Adult)
                            {
                                search.Adult = req.Qty;
                                search.AirAdultPaxType = req.ADTPaxType.ToString();
                            }

                            if (req.Type == En_PaxType.Child)
                            {
                                search.Child = req.Qty;
                                search.AirChildPaxType = req.ChildPaxType.ToString();
                            }

                            if (req.Type == En_PaxType.Infant)
                            {
                                search.Infant = req.Qty;
                            }
                        }
                        // SearchDate keeps only the calendar day for grouping by date, while
                        // CreatedDateTime below keeps the full local timestamp.
                        search.SearchDate = DateTime.Today.Date;
                        search.IPAddress = Utility.GetClientIPAddress();
                        search.Location = CommonBL.GetLocationByIPaddress(Utility.GetClientIPAddress());
                        search.Device = CommonBL.GetRequestDevice();
                        search.Browser = CommonBL.GetBrowserDetails("");
                        if (HttpContextHelper.Current.Session.Id != null)
                        {
                            search.SessionId = HttpContextHelper.Current.Session.Id;
                        }
                        search.CreatedDateTime = DateTime.Now;
                        // A missing session value becomes 0, and a numeric string such as "42"
                        // becomes 42. A non-numeric string makes Convert.ToInt32 throw a
                        // FormatException, which the catch turns into a "false" flag.
                        search.CorporateId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateUserId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateUserId.ToString())) : 0;
                        search.SubAgencyId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyID.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyID.ToString())) : 0;
                        search.UserId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString())) : 0;
                        search.BookingType = En_BookingType.CorpPortalActivities.ToString();
                        dbcontext.SearchDetails.Add(search);
                        // After SaveChanges, search.SearchId holds the key the store assigned,
                        // which is what gets copied back into activitiesSearch after the commit.
                        dbcontext.SaveChanges();

                        scope.Commit();
                        activitiesSearch.SearchId = search.SearchId;
                        // The request is re-stored with its SearchId so later steps that read it
                        // from session can tie their work to this row.
                        SessionHelper.SetObjectAsJson(TalviNex.En_Session.ActivitiesSearch.ToString(), activitiesSearch);
                        HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchId.ToString(), "true");
                    }

                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred because the data layer usually wraps
                // the real database error one level down; only that single level is unwrapped.
                string exceptionMsg = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(TalviNex.En_STP_Module.Activities, TalviNex.En_ErrorType.ActivitiesSearch, exceptionMsg, true, ex);
                HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchId.ToString(), "false");
            }

        }

        #endregion

        #region Dynamic Package

        /// <summary>
        /// Adults and children are summed across all package rooms. For example, rooms of 2 adults
        /// plus 1 child and 1 adult plus 0 children give Adult 3 and Child 1. Infants, destination
        /// and dates are not recorded for this booking type.
        /// </summary>
        public static void InsertDynamicPackageDetails(SearchPackageModel searchPackage)
        {
            try
            {
                using (STPEntities dBContext = new STPEntities())
                {

                    using (var scope = dBContext.Database.BeginTransaction())
                    {
                        MELTAFEN.Models.SearchDetails search = new MELTAFEN.Models.SearchDetails();
                        foreach (var packRoom in searchPackage.PackageRoom)
                        {
                            search.Adult = search.Adult + Convert.ToInt32(packRoom.NumberOfAdult);
                            search.Child = search.Child + Convert.ToInt32(packRoom.NumberOfChild);
                        }
                        search.SearchDate = DateTime.Today.Date;
                        search.IPAddress = Utility.GetClientIPAddress();
                        search.Location = CommonBL.GetLocationByIPaddress(Utility.GetClientIPAddress());
                        search.Device = CommonBL.GetRequestDevice();
                        search.Browser = CommonBL.GetBrowserDetails("");
                        if (HttpContextHelper.Current.Session.Id != null)
                        {
                            search.SessionId = HttpContextHelper.Current.Session.Id;
                        }
                        search.CreatedDateTime = DateTime.Now;
                        search.CorporateId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateUserId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateUserId.ToString())) : 0;
                        search.SubAgencyId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyID.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyID.ToString())) : 0;
                        search.UserId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString())) : 0;
                        search.BookingType = En_BookingType.CorpPortalDynamicPackage.ToString();
                        dBContext.SearchDetails.Add(search);
                        dBContext.SaveChanges();

                        scope.Commit();
                        // SearchID is written back only after the commit, so a failed insert
                        // leaves the package model's SearchID unchanged.
                        searchPackage.SearchID = search.SearchId;
                        SessionHelper.SetObjectAsJson(TalviNex.En_Session.SearchPackageModel.ToString(), searchPackage);
                        HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchId.ToString(), "true");
                    }

                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(TalviNex.En_STP_Module.DynamicPackage, TalviNex.En_ErrorType.DynamicPackage_Search, exceptionMsg, true, ex);
                HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchId.ToString(), "false");
            }
        }
        #endregion

        #region Manual Copy
        /// <summary>
        /// Returns the ManualSearchId of the new copy. It throws if an A2A row already uses this
        /// PNR, and a TemplateId that matches no row makes template null, so building templateName
        /// throws. Every exception is rethrown to the caller.
        /// </summary>
        public static int CopyA2AFlight(ManualCopyDetail manualCopyDetail)
        {
            int id = 0;

            try
            {
                ManualSearchDetails manualSearch = new ManualSearchDetails();
                using (STPEntities dbcontext = new STPEntities())
                {
                    if (!dbcontext.ManualSearchDetails.Any(a => a.PNRNo == manualCopyDetail.PNRNo && a.TemplateType == "A2A"))
                    {
                        ManualSearchDetails template = new ManualSearchDetails();
                        List<TemplatePaxDetails> templatePaxDetails = new List<TemplatePaxDetails>();
                        // AsNoTracking lets the loaded template and pax objects be re-added as new
                        // entities without the context treating them as the existing rows.
                        template = dbcontext.ManualSearchDetails.AsNoTracking().Where(a => a.ManualSearchId == manualCopyDetail.TemplateId).FirstOrDefault();

                        templatePaxDetails = dbcontext.TemplatePaxDetails.AsNoTracking().Where(a => a.SearchId == manualCopyDetail.TemplateId).ToList();

                        string templateName = template.TemplateName + "-" + manualCopyDetail.PNRNo.ToString();

                        // manualSearch becomes the same object as the untracked template, not a
                        // copy; the field changes below turn that instance into the new row.
                        manualSearch = template;
                        // Copies of a root template point at the root, and copies of copies keep
                        // the root as parent. For example, template 10 with no parent yields a
                        // copy whose parent is 10; copying that copy (id 11, parent 10) still
                        // gives parent 10.
                        if (template.ParentTemplateID == 0 || template.ParentTemplateID == null)
                        {
                            manualSearch.ParentTemplateID = template.ManualSearchId;
                        }
                        // A key of 0 makes the context insert a new row with a store-generated id
                        // instead of targeting the template's row.
                        manualSearch.ManualSearchId = 0;
                        manualSearch.PNRNo = manualCopyDetail.PNRNo;
                        manualSearch.MasterPNRNo = manualCopyDetail.PNRNo;
                        manualSearch.TotalCost = manualCopyDetail.TotalCost;
                        manualSearch.UtilizedPNR = manualCopyDetail.UtilizedPNR;
                        manualSearch.UtilizedAmount = manualCopyDetail.UtilizedAmount;
                        manualSearch.TemplateName = templateName;
                        // These per-booking fields are reset so the copy starts clean.
                        // OtherPurchaseEnterNo is cleared to "" here, which is what lets the
                        // back-office step below run.
                        manualSearch.SplitPNR = false;
                        manualSearch.SplitPNREnterNo = "";
                        manualSearch.OtherPurchaseEnterNo = "";
                        manualSearch.UnsoldTickets = 0;
                        manualSearch.NewPNR = "";
                        manualSearch.CreditAmount = 0;
                        manualSearch.PenaltyCharges = 0;
                        manualSearch.IsTemplateActive = true;
                        manualSearch.IsTemplate = true;
                        manualSearch.SearchDate = DateTime.Today.Date;
                        manualSearch.CreatedDateTime = DateTime.Now;
                        manualSearch.BookingType = En_BookingType.CorpPortalA2ATicket.ToString();
                        manualSearch.CreatedOn = DateTime.Now;
                        manualSearch.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                        manualSearch.CreatedIPAddress = Utility.GetClientIPAddress();
                        dbcontext.ManualSearchDetails.Add(manualSearch);
                        // Each untracked pax row is reused with its key cleared and linked through
                        // the Search navigation property. The link matters because ManualSearchId
                        // is still 0 at this point; the context fills in the real SearchId when it
                        // saves.
                        foreach (var i in templatePaxDetails)
                        {
                            TemplatePaxDetails templatePax = new TemplatePaxDetails();
                            templatePax = i;
                            templatePax.TemplatePaxId = 0;
                            templatePax.SearchId = manualSearch.ManualSearchId;
                            templatePax.Search = manualSearch;
                            dbcontext.TemplatePaxDetails.Add(templatePax);
                        }
                        // A single SaveChanges inserts the header and all pax rows together, so
                        // either all of them are written or none are.
                        dbcontext.SaveChanges();
                    }
                    else
                    {
                        throw new Exception("PNR Already Exist!");
                    }
                    // This runs only after the insert has produced a positive id, and only when
                    // the configured back office provider is "STFS".
                    if (manualSearch.ManualSearchId > 0 && Shared.Value("BackOffice_Provider") == "STFS" && string.IsNullOrEmpty(manualSearch.OtherPurchaseEnterNo))
                    {
                        string pnr = BackOffice.BackOfficeBL.A2AOtherPurcaseInSTFS(manualSearch.ManualSearchId);
                        FetchManualSearchIdById(manualSearch.ManualSearchId);
                        manualSearch.OtherPurchaseEnterNo = pnr;
                        // The entity is already tracked after the first save, so Update plus
                        // SaveChanges writes the returned purchase number onto the same row. The
                        // copy is already saved by then, so a failure here leaves it in place
                        // while the exception still reaches the caller.
                        dbcontext.ManualSearchDetails.Update(manualSearch);
                        dbcontext.SaveChanges();
                    }
                }

                // Stays 0 if the back-office branch never ran and no copy was saved, though in
                // practice the duplicate check throws first.
                id = manualSearch.ManualSearchId;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return id;
        }

        #endregion

        #region Offline 
        /// <summary>
        /// Records an offline service search with no pax counts, adding the payment type. It
        /// returns the same instance it was given, with Transfer.SearchId set on success.
        /// </summary>
        public static OfflineServices InsertOfflineSearchDetails(OfflineServices objOfflineServices)
        {
            try
            {
                using (STPEntities dbcontext = new STPEntities())
                {

                    using (var scope = dbcontext.Database.BeginTransaction())
                    {
                        MELTAFEN.Models.SearchDetails search = new MELTAFEN.Models.SearchDetails();
                        search.SearchDate = DateTime.Today.Date;
                        search.IPAddress = Utility.GetClientIPAddress();
                        search.Location = CommonBL.GetLocationByIPaddress(Utility.GetClientIPAddress());
                        search.Device = CommonBL.GetRequestDevice();
                        search.Browser = CommonBL.GetBrowserDetails("");
                        if (HttpContextHelper.Current.Session.Id != null)
                        {
                            search.SessionId = HttpContextHelper.Current.Session.Id;
                        }
                        search.CreatedDateTime = DateTime.Now;
                        search.CorporateId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateUserId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.CorporateUserId.ToString())) : 0;
                        search.SubAgencyId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyID.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SubAgencyID.ToString())) : 0;
                        search.UserId = HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserId.ToString())) : 0;
                        search.BookingType = En_BookingType.CorpPortalOthers.ToString();
                        search.PaymentType = objOfflineServices.PaymentType.ToString();
                        dbcontext.SearchDetails.Add(search);
                        dbcontext.SaveChanges();

                        scope.Commit();
                        // The generated id goes onto the nested Transfer object rather than the
                        // top-level model.
                        objOfflineServices.Transfer.SearchId = search.SearchId;
                        SessionHelper.SetObjectAsJson(TalviNex.En_Session.OfflineService.ToString(), objOfflineServices);
                        HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchId.ToString(), "true");
                        // The same object is stored under a second session key so code reading
                        // OtherServiceId sees the same data as code reading OfflineService.
                        SessionHelper.SetObjectAsJson(TalviNex.En_Session.OtherServiceId.ToString(),objOfflineServices);
                    }
                }
            }

            catch (Exception ex)
            {
                string exceptionMsg = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                // Unlike the other insert methods, the flag is set before logging, so it reads
                // "false" even if the logging call itself throws.
                HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SearchId.ToString(), "false");
                ErrorLogBL.LogError(TalviNex.En_STP_Module.Offline, TalviNex.En_ErrorType.OfflineServices_SearchRequest, exceptionMsg, true, ex);
            }
            return objOfflineServices;

        }

  
        #endregion

        #endregion

    }

}
