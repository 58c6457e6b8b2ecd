/*
 * Booking-area JSON endpoints for visa applicants: tour destination and category lookups, visa
 * history with notes and attachments, a move of Flyadeal segment files, and grouping of passengers
 * under a head applicant. SaveVisaHistory either writes a note or checks a status or remark change
 * against the newest history row. It then chooses the new owner from configured status lists and,
 * for an STP back office, sends the pax's visa details there. Grouping is stored on
 * BookPaxDetails.VisaGroupingId: VisaGroupByheadApplicant sets or clears it, and
 * GetVisaGroupJsonlist reads the group back. Most lookups return null JSON on any error.
 */
using ZentaVik;
using TalviNex;
using STPSessionHelper;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using VALDEDOR;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex.Model;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Net.Http;

using VALDEDOR.BackOffice;
using ZendeFen.Classes;


using TalviNex.Visa;
using VALDEDOR.Visa;

namespace ZendeFen.Areas.Booking.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Returns id and title of each destination that has a package of the given tour type meant
        /// for CMS or both modes, or with no mode set. A TourType that is not a number, or any
        /// other error, returns null.
        /// </summary>
        public JsonResult GetTourDestination(string TourType)
        {
            JsonResult jsonResult = new JsonResult("");
            try
            {
                var typeid = int.Parse(TourType);
                using (STPEntities _db = new STPEntities())
                {
                    var ids = _db.Cms_Package.Where(x => x.TypeId == typeid && x.TypeId != null
                        && (x.PackageFor == null || x.PackageFor == Convert.ToString(En_PGMode.Both) || x.PackageFor == Convert.ToString(En_PGMode.CMS))).Select(x => x.DestinationId).ToList();
                    var query = _db.Cms_Destination.Where(x => ids.Contains(x.DestinationId)).Select(x => new { x.DestinationId, x.Title }).ToList();
                    jsonResult = new JsonResult(query);
                }
            }
            catch
            {
                return null;
            }
            return jsonResult;
        }

        public JsonResult GetTourCategory(string TourType)
        {
            JsonResult jsonResult = new JsonResult("");
            try
            {
                var typeid = int.Parse(TourType);
                using (STPEntities _db = new STPEntities())
                {
                    var packageidlst = _db.Cms_Package.Where(x => x.TypeId == typeid
                        && (x.PackageFor == null || x.PackageFor == Convert.ToString(En_PGMode.Both) || x.PackageFor == Convert.ToString(En_PGMode.CMS))).Select(x => x.PackageId).ToList();
                    // Packages are mapped to categories through Cms_PackageCategory. Distinct
                    // ensures that a category shared by several packages is listed only once.
                    var catid = _db.Cms_PackageCategory.Where(x => packageidlst.Contains(x.PackageId)).Select(x => x.CategoryId).Distinct().ToList();
                    var query = _db.Cms_Category.Where(x => catid.Contains(x.CategoryId)).Select(x => new { x.CategoryId, x.Title }).ToList();
                    jsonResult = new JsonResult(query);
                }
            }
            catch
            {
                return null;
            }
            return jsonResult;
        }
        /// <summary>
        /// Adds one visa history step for a passenger and returns {Message, Status}. With
        /// Zaldarel_VisaIsActive = 1 only a note is written, and it keeps the latest status and
        /// owner. Otherwise an optional agency attachment is saved, a status or remark change is
        /// checked against the latest history row, a new owner is chosen, and the back office may
        /// be updated.
        /// </summary>
        public JsonResult SaveVisaHistory(TalviNex.Visa.VisaHistoryModel paxDetailsModel, IFormFile Visa_AttchmentFromAgency)
        {
            bool ok = false;
            bool isEligible = false;
            string message = string.Empty;
            string messageField = "";
            JsonResult result = new JsonResult("");
            string visa_AttchmentFromAgency = "";
            string userType = "";
            string Userid = string.Empty;
            vw_Users UserObj = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.user.ToString());
            if (UserObj != null && UserObj.UserId != 0)
            {
                userType = UserObj.UserName;

            }
            // The newest history row, the one with the highest VisaHistoryId, is the reference for
            // the repeat checks and for the fallback owner.
            var lasthistoryobj = VALDEDOR.Visa.VisaServiceBL.VisaHistoryByPaxid(paxDetailsModel.PaxID).OrderByDescending(x => x.VisaHistoryId).FirstOrDefault();
            //add add visa notes
            if (Zaldarel_VisaIsActive == 1)
            {
                if (!string.IsNullOrEmpty(paxDetailsModel.Visa_remark))
                {
                    paxDetailsModel.Visa_Status = lasthistoryobj?.Visa_Status;
                    Userid = lasthistoryobj?.Owner;
                    try
                    {
                        // A failed note insert is only logged, so the reply keeps Status false
                        // with an empty message.
                        VALDEDOR.Visa.VisaServiceBL.InsertVisaNotesEntry(paxDetailsModel.PaxID, paxDetailsModel.Visa_Status, paxDetailsModel.Visa_remark, Userid, UserObj.GroupType, userType, visa_AttchmentFromAgency, "");
                        ok = true;
                        message = Resources.GetResourceString("Visa.History.VisaNotesAdded", true, "B2B");
                    }
                    catch (Exception ex)
                    {
                        Log.Error($"Error in InsertVisaHistoryEntry PaxId {paxDetailsModel.PaxID} Visa Status {paxDetailsModel.Visa_Status}", ex);
                    }
                }
                else
                {
                    ok = false;
                    message = "Please Enter Remark";
                }
            }
            else
            {
                if (Visa_AttchmentFromAgency != null)
                {
                    if (!AttachmentExtensions.Contains(Path.GetExtension(Visa_AttchmentFromAgency.FileName).ToLowerInvariant()))
                    {
                        return new JsonResult(new { Message = "Invalid file type.", Status = false });
                    }
                    // The attachment name is the current local time with "/", spaces and ":"
                    // removed, plus "_" and the uploaded file name without spaces. Its exact text
                    // depends on the server culture's date format.
                    visa_AttchmentFromAgency = DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "");
                    visa_AttchmentFromAgency = (visa_AttchmentFromAgency) + "_" + (Path.GetFileName(Visa_AttchmentFromAgency.FileName).Replace(" ", ""));
                    if (Visa_AttchmentFromAgency.Length > 0)
                    {
                        string visaPath = "~/VisaDocuments/";
                        string path = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + visaPath.Replace("~", "").Replace("/", "\\");
                        var fullPath = path + visa_AttchmentFromAgency;

                        using (var fileStream = System.IO.File.Create(fullPath))
                        {
                            Visa_AttchmentFromAgency.CopyTo(fileStream);
                            fileStream.Flush();
                        }
                    }
                    else
                    {
                        message = "Please Select File";
                        ok = false;
                    }
                }
                // A status or a remark is required. With neither, nothing is saved and "Please
                // Enter Status or Remark" is returned, though an attachment may already have been
                // written to disk.
                if (!string.IsNullOrEmpty(paxDetailsModel.Visa_Status) || !string.IsNullOrEmpty(paxDetailsModel.Visa_remark))
                {
                    string assigntravelagency = ObbeMex.Shared.Value("Visa_AssignToTravelAgencyStatus");
                    string assigntosubagency = ObbeMex.Shared.Value("Visa_AssignToSubagencyStatus");
                    string assigntomonitor = ObbeMex.Shared.Value("Visa_AssignToMonitorStatus");

                    // With no earlier history isEligible stays false, so no entry is written.
                    // Otherwise the change is refused when the status is the same as last time
                    // (trimmed, case-insensitive) and the remark is empty or the same. For
                    // example, last "Approved"/"ok" and new "approved "/"" gives field "status".
                    // It is also refused when only a remark is given and it matches the last one,
                    // giving field "remark".
                    if (lasthistoryobj != null)
                    {
                        if (paxDetailsModel.Visa_Status != null && lasthistoryobj.Visa_Status != null
                            && lasthistoryobj.Visa_Status.ToLower().Trim() == paxDetailsModel.Visa_Status.ToLower().Trim()
                            && (string.IsNullOrEmpty(paxDetailsModel.Visa_remark) || (lasthistoryobj.Remark != null && lasthistoryobj.Remark.ToLower().Trim() == paxDetailsModel.Visa_remark.ToLower().Trim())))
                        {
                            isEligible = false;
                            message = "Please chnage status or remark";
                            messageField = "status";
                        }
                        else if (paxDetailsModel.Visa_remark != null && lasthistoryobj.Remark != null && lasthistoryobj.Remark.ToLower().Trim() == paxDetailsModel.Visa_remark.ToLower().Trim() && string.IsNullOrEmpty(paxDetailsModel.Visa_Status))
                        {
                            isEligible = false;
                            message = "Please chnage status or remark";
                            messageField = "remark";
                        }
                        else
                        {
                            isEligible = true;
                        }
                    }

                    // Statuses are matched as substrings of each configured setting,
                    // case-insensitively and trimmed. The checks run in order, so a status found
                    // in several lists ends with Monitor over Subagency over TravelAgency.
                    if (!string.IsNullOrEmpty(paxDetailsModel.Visa_Status) && assigntravelagency.ToLower().Trim().Contains(paxDetailsModel.Visa_Status.ToLower().Trim()))
                    {
                        Userid = En_VisaHistoryOwnerType.TravelAgency.ToString();
                    }

                    if (!string.IsNullOrEmpty(paxDetailsModel.Visa_Status) && assigntosubagency.ToLower().Trim().Contains(paxDetailsModel.Visa_Status.ToLower().Trim()))
                    {
                        Userid = En_VisaHistoryOwnerType.Subagency.ToString();
                    }

                    if (!string.IsNullOrEmpty(paxDetailsModel.Visa_Status) && assigntomonitor.ToLower().Trim().Contains(paxDetailsModel.Visa_Status.ToLower().Trim()))
                    {
                        Userid = En_VisaHistoryOwnerType.Monitor.ToString();
                    }

                    // A status not found in any list keeps the previous row's owner.
                    if (string.IsNullOrEmpty(Userid))
                    {
                        Userid = lasthistoryobj?.Owner;
                    }

                    if (isEligible)
                    {
                        VALDEDOR.Visa.VisaServiceBL.InsertVisaHistoryEntry(paxDetailsModel.PaxID, paxDetailsModel.Visa_Status, paxDetailsModel.Visa_remark, Userid, UserObj.GroupType, userType, visa_AttchmentFromAgency, "");
                        ok = true;
                        message = "visa " + messageField + " updated and assigned to " + Userid;
                    }

                    #region UpadateDocIssueDate

                    // The back-office update runs whenever a status or remark was given, including
                    // when the history entry was refused. Its response is not inspected.
                    string BackofficeProvider = ObbeMex.Shared.Value("BackOffice_Provider");
                    string AccessCode = ObbeMex.Shared.Value("BackOffice_AccessCode");

                    if (BackofficeProvider == Convert.ToString(En_Provider.STP) && !string.IsNullOrEmpty(AccessCode))
                    {
                        BookPaxDetails bookpaxdetails = BookingBL.FetchPaxDetailsByPaxId(paxDetailsModel.PaxID);
                        string strVisaRq = VALDEDOR.Visa.VisaServiceBL.GetVisaDetailsUpdateRQ(bookpaxdetails);
                        string strVisaRS = VALDEDOR.BackOffice.BackOfficeBL.UpdateVisaDetails(strVisaRq);
                    }

                    #endregion
                }
                else
                {
                    ok = false;
                    message = "Please Enter Status or Remark";
                }
            }

            var resultObj = new { Message = message, Status = ok };
            result = new JsonResult(resultObj);
            return result;
        }

        /// <summary>
        /// Returns the passenger's visa history as JSON, or only the newest row, the one with the
        /// highest VisaHistoryId, when getLastRows is set. Each row carries a dd/MM/yyyy 12-hour
        /// timestamp and a status text. Any error returns null.
        /// </summary>
        public JsonResult GetVisaHistoryJsonList(int Paxid, bool getLastRows = false)
        {
            JsonResult jsonResult = new JsonResult("");
            try
            {

                if (getLastRows)
                {
                    // A status that parses as En_VisaStatusCode is shown as its system status
                    // text; an empty or unknown status is shown as "".
                    var _query = VALDEDOR.Visa.VisaServiceBL.VisaHistoryByPaxid(Paxid).OrderByDescending(x => x.VisaHistoryId)
                       .Select(x => new { TimeStamp = Convert.ToDateTime(x.TimeStamp).ToString("dd/MM/yyyy hh:mm tt"), StatusText = (!string.IsNullOrEmpty(x.Visa_Status) && Enum.TryParse<En_VisaStatusCode>(x.Visa_Status, out En_VisaStatusCode visastatuscode)) ? VALDEDOR.Visa.VisaStatusMasterBL.FetchSystemStatusbyStatusCode(visastatuscode.ToString()) : "", Remark = x.Remark, _Visa_AttchmentFromAgency = x.Visa_AttchmentFromAgency, Entity = x.Entity, Userid = x.Userid, Owner = x.Owner }).FirstOrDefault();
                    jsonResult = new JsonResult(_query);
                }
                else
                {
                    var query = VALDEDOR.Visa.VisaServiceBL.VisaHistoryByPaxid(Paxid)
                        .Select(x => new { TimeStamp = Convert.ToDateTime(x.TimeStamp).ToString("dd/MM/yyyy hh:mm tt"), StatusText = (!string.IsNullOrEmpty(x.Visa_Status) && Enum.TryParse<En_VisaStatusCode>(x.Visa_Status, out En_VisaStatusCode visastatuscode)) ? VALDEDOR.Visa.VisaStatusMasterBL.FetchSystemStatusbyStatusCode(visastatuscode.ToString()) : "", Remark = x.Remark, _Visa_AttchmentFromAgency = x.Visa_AttchmentFromAgency, Entity = x.Entity, Userid = x.Userid, Owner = x.Owner });
                    jsonResult = new JsonResult(query);
                }
            }
            catch
            {
                return null;
            }
            return jsonResult;
        }

        /// <summary>
        /// Saves the first uploaded form file as the passenger's confirmed visa and returns true
        /// only when it was stored and recorded. A missing or empty file, a disallowed extension or
        /// any error returns false.
        /// </summary>
        [HttpPost]
        public ActionResult AddVisaAttachmentFromHistory(string _paxid)
        {
            bool isUploaded = false;
            string message = "";

            try
            {
                BookPaxDetails bookpaxdetails = BookingBL.FetchPaxDetailsByPaxId(int.Parse(_paxid));
                BookMaster bookingObj = BookingBL.BookMastersByID(bookpaxdetails.BookingId);
                if (HttpContextHelper.Current.Request.Form.Files.Count > 0)
                {
                    if (HttpContextHelper.Current.Request.Form.Files[0].Length > 0 && AttachmentExtensions.Contains(Path.GetExtension(HttpContextHelper.Current.Request.Form.Files[0].FileName).ToLowerInvariant()))
                    {
                        // The stored name is "{MasterPNRNo}-{paxid}_{file name}": PNR 1234, pax
                        // "56" and visa.pdf give "1234-56_visa.pdf". The disk path uses the text
                        // after the last comma, while the whole name is saved in Visa_ConfirmVisa.
                        message = (bookingObj.MasterPNRNo.ToString() + "-" + _paxid) + "_" + Path.GetFileName(HttpContextHelper.Current.Request.Form.Files[0].FileName);
                        string visaPath = "~/VisaDownload/";
                        string path = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + visaPath.Replace("~", "").Replace("/", "\\");
                        var fullPath = path + message.Split(',').LastOrDefault();

                        using (var fileStream = System.IO.File.Create(fullPath))
                        {
                            HttpContextHelper.Current.Request.Form.Files[0].CopyTo(fileStream);
                            fileStream.Flush();
                        }
                        isUploaded = true;
                    }
                    else
                    {
                        isUploaded = false;
                    }

                }

                if (isUploaded)
                {
                    // The pax loaded earlier is attached to this new context with Update, which
                    // marks the record as modified before it is saved.
                    using (STPEntities _db = new STPEntities())
                    {
                        if (!string.IsNullOrEmpty(message))
                        {
                            bookpaxdetails.Visa_ConfirmVisa = message;
                        }
                        _db.BookPaxDetails.Update(bookpaxdetails);
                        _db.SaveChanges();
                    }
                }
            }
            catch
            {
                isUploaded = false;
            }
            return Json(isUploaded);
        }

        /// <summary>
        /// Moves a Flyadeal search segment file from WebSupplier\Flyadeal\BookingPending to
        /// WebSupplier\Flyadeal\Booking. The name keeps the stored name's text before its first "_"
        /// and appends "_{Searchid}.txt", so "abc_9.txt" for search 7 becomes "abc_7.txt". When
        /// that file is absent it returns "File not exists".
        /// </summary>
        public string MoveFlyadealFileToBooking(int Searchid)
        {
            string Filename;
            Filename = CommonSearchDetailsBL.FlyadealSearchSegmentFilebySearchID(Searchid);
            Filename = Filename.Split('_').FirstOrDefault() + "_" + Searchid.ToString() + ".txt";
            if (System.IO.File.Exists(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/WebSupplier/Flyadeal/BookingPending".Replace("~", "").Replace("/", "\\") + "\\" + Filename))
            {
                FileInfo File = new FileInfo(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/WebSupplier/Flyadeal/BookingPending".Replace("~", "").Replace("/", "\\") + "\\" + Filename);
                File.MoveTo(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/WebSupplier/Flyadeal/Booking".Replace("~", "").Replace("/", "\\") + "\\" + File.Name);

                return "Success";
            }
            else { return "File not exists"; }


        }
        /// <summary>
        /// Returns the passengers whose VisaGroupingId equals the given pax id, that is the group
        /// headed by that applicant. Any error returns null.
        /// </summary>
        public JsonResult GetVisaGroupJsonlist(int paxid)
        {
            JsonResult jsonResult = new JsonResult("");
            List<BookPaxDetailsModel> objpaxmodel = new List<BookPaxDetailsModel>();
            BookPaxDetailsModel paxmodel = new BookPaxDetailsModel();
            try
            {
                using (STPEntities _db = new STPEntities())
                {

                    var paxlist = _db.BookPaxDetails.Where(x => x.VisaGroupingId == paxid).ToList();
                    if (paxlist.Count > 0)
                    {
                        foreach (var pax in paxlist)
                        {
                            paxmodel = BookingBL.FatchBookPaxByPaxId(pax.PaxId);
                            objpaxmodel.Add(paxmodel);
                        }
                    }
                    jsonResult = new JsonResult(objpaxmodel);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            return jsonResult;
        }

        /// <summary>
        /// Looks passengers up by a search number. It first tries the number as a MasterPNRNo and
        /// lists that booking's passengers that have no ticket number. When no booking matches, it
        /// tries the number as a passport number and returns at most one pax. It returns an empty
        /// list when neither matches.
        /// </summary>
        public JsonResult GetPaxdetailsbySearchnumber(string searchnumber)
        {
            try
            {
                JsonResult jsonResult = new JsonResult("");
                List<BookPaxDetailsModel> objpaxmodel = new List<BookPaxDetailsModel>();
                BookPaxDetailsModel paxmodel = new BookPaxDetailsModel();
                long searchNumberAsLong;
                // An entry that is not numeric leaves the number at 0 and is still tried as a PNR
                // before the document-number lookup.
                long.TryParse(searchnumber, out searchNumberAsLong);
                using (STPEntities _db = new STPEntities())
                {

                    var bookingid = _db.BookMaster.Where(x => x.MasterPNRNo == searchNumberAsLong).Select(x => x.BookingId).Distinct().FirstOrDefault();
                    if (bookingid > 0)
                    {
                        var paxids = _db.BookPaxDetails.Where(x => x.BookingId == bookingid && string.IsNullOrEmpty(x.TicketNo)).Select(x => x.PaxId).Distinct().ToList();
                        if (paxids.Count > 0)
                        {
                            foreach (var paxid in paxids)
                            {

                                paxmodel = BookingBL.FatchBookPaxByPaxId(paxid);
                                objpaxmodel.Add(paxmodel);
                            }
                        }
                    }
                    if (bookingid == 0)
                    {
                        var paxid = _db.BookPaxDetails.Where(x => x.DocumentNumber == searchnumber).Select(x => x.PaxId).Distinct().FirstOrDefault();
                        if (paxid > 0)
                        {
                            paxmodel = BookingBL.FatchBookPaxByPaxId(paxid);
                            objpaxmodel.Add(paxmodel);
                        }
                    }

                    jsonResult = new JsonResult(objpaxmodel);
                }
                return jsonResult;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Groups the selected passengers under HeadApplicant by setting their VisaGroupingId.
        /// Unselected passengers that belong to a group are reset to 0. Changes are saved after
        /// each pax, so an exception part-way leaves the earlier ones saved.
        /// </summary>
        public JsonResult VisaGroupByheadApplicant(int HeadApplicant, int[] Selectedpaxids, int[] UnselectedPaxIds)
        {
            try
            {
                if (Selectedpaxids.Length > 0)
                {
                    using (STPEntities _db = new STPEntities())
                    {
                        foreach (var paxid in Selectedpaxids)
                        {
                            var paxlist = _db.BookPaxDetails.Where(x => x.PaxId == paxid).FirstOrDefault();
                            paxlist.VisaGroupingId = HeadApplicant;
                            _db.SaveChanges();
                        }
                    }
                }


                if (UnselectedPaxIds.Length > 0)
                {
                    using (STPEntities _db = new STPEntities())
                    {
                        foreach (var paxid in UnselectedPaxIds)
                        {
                            var paxlist = _db.BookPaxDetails.Where(x => x.PaxId == paxid).FirstOrDefault();
                            // Only a VisaGroupingId that is non-null and non-zero is reset, so
                            // passengers that were never grouped are not saved again.
                            if (paxlist.VisaGroupingId != 0)
                            {
                                if (paxlist.VisaGroupingId != null)
                                {
                                    paxlist.VisaGroupingId = 0;
                                    _db.SaveChanges();
                                }
                            }
                        }
                    }

                }
                return Json("ok");
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
