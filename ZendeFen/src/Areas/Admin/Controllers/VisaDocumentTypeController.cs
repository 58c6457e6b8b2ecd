/*
 * Provides the admin screens for visa document type records: a grid listing, a create/edit form,
 * saving with validation, activation toggling, deletion and a CSV report export. The edit form and
 * every failed save fill the same ViewBag dropdowns before rendering the manageVisaDocumentType
 * view, because ViewBag does not survive a post. A save is validated, checked against existing
 * category, visa group, nationality group and country combinations, copied into a master entity
 * and then inserted or updated depending on whether its Id is zero. The report actions share the
 * DocumentTypeReportLog table through a GUID: generation writes an "In Progress" row and closes
 * it, the status check blocks a second export by the same user, and the download writes the newest
 * completed run as CSV.
 */
#region Namespace


using CsvHelper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using VALDEDOR;
using VALDEDOR.DynamicDropdown;
using VALDEDOR.Visa;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes.Export;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace ZendeFen.Areas.Admin.Controllers
{
    /// <summary>
    /// Every action hands persistence to static business-layer classes, except
    /// CheckDocumentTypeReportExportStatus, which opens its own database context.
    /// </summary>
    [Area("Admin")]
    public class VisaDocumentTypeController : AdminBaseController
    {

        #region Public Methods

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Hands the grid's settings straight to the business layer, which builds the JSON result
        /// the grid reads.
        /// </summary>
        public JsonResult GetVisaDocumentTypeMasterData(GridSettings grid)
        {
            return VisaDocumentTypeBL.FetchGridData(grid);
        }

        /// <summary>
        /// An Id of 0 opens an empty form for a new record; any other Id loads that record into the
        /// form.
        /// </summary>
        public ActionResult manageVisaDocumentType(int Id)
        {
            #region Dropdowns
            // The dropdowns are filled before the branch so that both the new and the edit form
            // have them.
            ViewBag.NationalityGroup = NationalityGroupBL.GetNationalitySelectList();
            ViewBag.VisaGroupList = VisaGroupTypeBL.FetchActiveVisaGroup().Select(v => new KeyValuePair<int, string>(v.Id, v.GroupName)).ToList();
            ViewBag.AvailableCountryList = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
            ViewBag.GetCategoryList = VisaDocumentCategoryBL.GetCategoryList(null);
            #endregion
            if (Id == 0)
            {
                VisaDocumentTypeModel objvisaDocumentTypeModel = new VisaDocumentTypeModel();
                return View("manageVisaDocumentType", objvisaDocumentTypeModel);
            }
            else
            {
                VisaDocumentTypeMaster data = VisaDocumentTypeBL.FetchById(Id);

                // Each flag goes through Convert.ToBoolean so that the view model receives plain
                // booleans.
                var objvisaDocumentTypeModel = new VisaDocumentTypeModel()
                {
                    Id = data.Id,
                    DocumentCategoryId = data.DocumentCategoryId,
                    DestinationCountryCode = data.DestinationCountryCode,
                    VisaGroupTypeId = data.VisaGroupTypeId,
                    NationalityGroupId = data.NationalityGroupId,
                    FromAge = data.FromAge,
                    ToAge = data.ToAge,
                    IsMandatoryBasedOnAge = Convert.ToBoolean(data.IsMandatoryBasedOnAge),
                    IsOnlyForAdult = Convert.ToBoolean(data.IsOnlyForAdult),
                    IsOnlyForChild = Convert.ToBoolean(data.IsOnlyForChild),
                    IsMandatoryForAdult = Convert.ToBoolean(data.IsMandatoryForAdult),
                    IsMandatoryForChild = Convert.ToBoolean(data.IsMandatoryForChild),
                    IsDisplayedForB2B = Convert.ToBoolean(data.IsDisplayedForB2B),
                    IsDisplayedForB2C = Convert.ToBoolean(data.IsDisplayedForB2C),
                    IsActive = Convert.ToBoolean(data.IsActive)
                };


                // Replaces the unfiltered list set above with only the groups for the record's
                // destination country, compared in lower case, so "ae" and "AE" match.
                ViewBag.VisaGroupList = VisaGroupTypeBL.FetchActiveVisaGroup().Where(c => c.DestinationCountryCode.ToLower() == objvisaDocumentTypeModel.DestinationCountryCode.ToLower()).Select(v => new KeyValuePair<int, string>(v.Id, v.GroupName)).ToList();

                return View("manageVisaDocumentType", objvisaDocumentTypeModel);
            }
        }

        [HttpPost]
        public ActionResult SaveVisaDocumentType(VisaDocumentTypeModel objvisaDocType)
        {
            #region Validation


            // Runs only when both ages are given, and equal ages also fail: From 18 and To 18 is
            // rejected because 18 <= 18.
            if (objvisaDocType.FromAge != null && objvisaDocType.ToAge !=null && objvisaDocType.ToAge <= objvisaDocType.FromAge)
            {
                // The TempData message is for the page's message area, and the model error makes
                // ModelState invalid so that the next check redisplays the form.
                TempData["errormsg"] = Resources.GetResourceString("Admin.Error.ToAgemustegreater", true, "B2B");
                ModelState.AddModelError("", "To Age must be greater than From Age.");
            }

            if (!ModelState.IsValid)
            {
                #region Dropdowns
                ViewBag.NationalityGroup = NationalityGroupBL.GetNationalitySelectList();
                ViewBag.VisaGroupList = VisaGroupTypeBL.FetchActiveVisaGroup().Select(v => new KeyValuePair<int, string>(v.Id, v.GroupName)).ToList();
                ViewBag.AvailableCountryList = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
                ViewBag.GetCategoryList = VisaDocumentCategoryBL.GetCategoryList(null);
                #endregion
                return View("manageVisaDocumentType", objvisaDocType);
            }

            // When the business layer reports that this category, visa group, nationality group
            // and country combination already exists, the form is shown again with its input kept
            // instead of being saved.
            if (VisaDocumentTypeBL.CheckIfDocumentCombinationExists(objvisaDocType.DocumentCategoryId , objvisaDocType.VisaGroupTypeId , objvisaDocType.NationalityGroupId , objvisaDocType.DestinationCountryCode , objvisaDocType.Id))
            {
                TempData["errormsg"] = Resources.GetResourceString("Admin.Error.Documentalreadyexist", true, "B2B");
                #region Dropdowns
                ViewBag.NationalityGroup = NationalityGroupBL.GetNationalitySelectList();
                ViewBag.VisaGroupList = VisaGroupTypeBL.FetchActiveVisaGroup().Select(v => new KeyValuePair<int, string>(v.Id, v.GroupName)).ToList();
                ViewBag.AvailableCountryList = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
                ViewBag.GetCategoryList = VisaDocumentCategoryBL.GetCategoryList(null);
                #endregion
                return View("manageVisaDocumentType", objvisaDocType);
            }
            #endregion

            #region Modal
            // The model is copied field by field into a new entity, and the Id is kept so that the
            // branch below can pick insert or update.
            VisaDocumentTypeMaster objvisaDocTypeMaster = new VisaDocumentTypeMaster();

            objvisaDocTypeMaster.Id = objvisaDocType.Id;
            objvisaDocTypeMaster.DocumentCategoryId = objvisaDocType.DocumentCategoryId;
            objvisaDocTypeMaster.DestinationCountryCode = objvisaDocType.DestinationCountryCode;
            objvisaDocTypeMaster.VisaGroupTypeId = objvisaDocType.VisaGroupTypeId;
            objvisaDocTypeMaster.NationalityGroupId = objvisaDocType.NationalityGroupId;
            objvisaDocTypeMaster.FromAge = objvisaDocType.FromAge;
            objvisaDocTypeMaster.ToAge = objvisaDocType.ToAge;
            objvisaDocTypeMaster.IsMandatoryBasedOnAge = objvisaDocType.IsMandatoryBasedOnAge;
            objvisaDocTypeMaster.IsOnlyForAdult = objvisaDocType.IsOnlyForAdult;
            objvisaDocTypeMaster.IsOnlyForChild = objvisaDocType.IsOnlyForChild;
            objvisaDocTypeMaster.IsMandatoryForAdult = objvisaDocType.IsMandatoryForAdult;
            objvisaDocTypeMaster.IsMandatoryForChild = objvisaDocType.IsMandatoryForChild;
            objvisaDocTypeMaster.IsDisplayedForB2B = objvisaDocType.IsDisplayedForB2B;
            objvisaDocTypeMaster.IsDisplayedForB2C = objvisaDocType.IsDisplayedForB2C;
            objvisaDocTypeMaster.IsActive = objvisaDocType.IsActive;

            #endregion
            try
            {
                // Id 0 means the record came from the empty form in manageVisaDocumentType.
                if (objvisaDocTypeMaster.Id == 0)
                {
                    VisaDocumentTypeBL.Insert(objvisaDocTypeMaster);
                    TempData["successmsg"] = "Document Type is added successfully.";
                }
                else
                {
                    VisaDocumentTypeBL.Update(objvisaDocTypeMaster);
                    TempData["successmsg"] = "Document Type is updated successfully.";
                }
            }
            catch (Exception)
            {
                // This fallback also sets ViewBag.VisaGroupType, which the other fallbacks do not.
                // The exception is not shown to the user, who sees only a general error.
                ViewBag.NationalityGroup = NationalityGroupBL.GetNationalitySelectList();
                ViewBag.VisaGroupType = DynamicDropdownBL.FetchDropdownValueByNameForVisa(En_DropdownType.Visa.ToString());
                ViewBag.VisaGroupList = VisaGroupTypeBL.FetchActiveVisaGroup().Select(v => new KeyValuePair<int, string>(v.Id, v.GroupName)).ToList();
                ViewBag.GetCategoryList = VisaDocumentCategoryBL.GetCategoryList(null);
                ViewBag.AvailableCountryList = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
                ModelState.AddModelError("", "An error occurred while saving. Please try again.");
                return View("manageVisaDocumentType", objvisaDocType);
            }
            // Only a successful save reaches this point; the redirect carries the success message
            // through TempData to Index.
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Returns the string "true" on success and the exception's message on failure, so callers
        /// can tell success only by that exact text.
        /// </summary>
        public string ChangeVisaDocumentTypeActivationStatus(bool Status, int Id)
        {
            try
            {
                VisaDocumentTypeBL.ChangeVisaDocumentTypeActivationStatus(Status, Id);

                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Follows the same "true"-or-message reply as the activation toggle.
        /// </summary>
        [HttpPost]
        public string DeleteVisaDocumentType(int Id)
        {
            try
            {
                VisaDocumentTypeBL.Delete(Id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// ActionName lets the route use the name without the Async suffix.
        /// </summary>
        [HttpGet]
        [ActionName("GenerateDocumentTypeReport")]
        public async Task<IActionResult> GenerateDocumentTypeReportAsync()
        {
            // This GUID links the log row to the results that the generation step writes, and the
            // download later finds those results by it.
            Guid objGUID = Guid.NewGuid();
            // The user name is read here, on the request thread, and passed into the background
            // work as a plain string.
            string createdBy = STPSessionHelper.HttpContextHelper.Current?.User?.Identity?.Name ?? string.Empty;

            try
            {
                // Old log rows are cleared before the new "In Progress" row is added, and that row
                // is what CheckDocumentTypeReportExportStatus looks for.
                await VisaDocumentTypeBL.DeleteDocumentTypeReportLogsAsync();                
                await VisaDocumentTypeBL.AddDocumentTypeReportLogsAsync(objGUID, "In Progress");                
                // The synchronous generation runs on a pool thread, but it is awaited, so the
                // request still waits for it to finish.
                await Task.Run(() =>
                {
                    VisaDocumentTypeBL.ExecuteGenerateDocumentTypeMappingResult(objGUID , createdBy);
                });

                // The log row is closed with status 200 only after generation returns without
                // throwing.
                await VisaDocumentTypeBL.UpdateDocumentTypeReportLogsAsync(objGUID, "Completed", "File Generated Successfully", 200);
                return Json(new { Success = true, Message = "Report generated successfully!" });
            }
            catch (Exception ex)
            {
                // On failure the same row is marked "Failed" with the message and 500, so it stops
                // counting as in progress.
                await VisaDocumentTypeBL.UpdateDocumentTypeReportLogsAsync(objGUID, "Failed", ex.Message, 500);
                return Json(new { Success = false, Message = "Failed: " + ex.Message });
            }
        }

        [HttpGet]
        public ActionResult CheckDocumentTypeReportExportStatus()
        {
            // UtcNow is used so the age comparison below works in the same time base as the stored
            // StartDate.
            DateTime CurrentDate = DateTime.UtcNow;
            string currentUser = STPSessionHelper.HttpContextHelper.Current?.User?.Identity?.Name ?? string.Empty;
            using (STPEntities dbContext = new STPEntities())
            {
   
                // A run still open after more than two hours is treated as abandoned. DateDiffHour
                // counts hour boundaries crossed, so a run started at 09:00 is not stale at 11:30
                // (2) but is stale at 12:05 (3). Only the newest such run for this user is closed,
                // and it is marked "Completed".
                if (dbContext.DocumentTypeReportLog.Any())
                {
                    var oldProcessRecord = dbContext.DocumentTypeReportLog
                        .Where(x => x.EndDate == null && x.CreatedBy == currentUser && EF.Functions.DateDiffHour(x.StartDate, CurrentDate) > 2)
                        .OrderByDescending(x => x.ID)
                        .FirstOrDefault();

                    if (oldProcessRecord != null)
                    {
                        oldProcessRecord.EndDate = DateTime.UtcNow;
                        oldProcessRecord.Status = "Completed";
                        dbContext.SaveChanges();
                    }
                }

                // This check runs after the cleanup, so an abandoned run that was just closed no
                // longer blocks a new export.
                bool isInProgress = dbContext.DocumentTypeReportLog
                    .Any(x => x.EndDate == null && x.CreatedBy == currentUser && x.Status == "In Progress");

                // IsSuccess is true when no export by this user is still open, meaning a new one
                // may start.
                return Json(new { IsSuccess = !isInProgress, Error = isInProgress ? "Export is already in process. Try again later." : "" });
            }
        }

        [HttpGet]
        public IActionResult CheckLastCompletedDocumentTypeReport()
        {
            // Only reports whether a completed run exists; no report data is loaded here.
            var lastCompleted = VisaDocumentTypeBL.GetLastCompletedDocumentTypeReportLog();

            if (lastCompleted == null)
            {
                return Json(new { success = false, message = "No completed reports found." });
            }

            return Json(new { success = true });
        }

        [HttpGet]
        public IActionResult DownloadLastCompletedDocumentTypeReport()
        {
            string currentUser = STPSessionHelper.HttpContextHelper.Current?.User?.Identity?.Name ?? "System";
            var lastCompleted = VisaDocumentTypeBL.GetLastCompletedDocumentTypeReportLog();
            // The status is checked again here so that only a run marked "Completed" can be
            // downloaded.
            if (lastCompleted == null || lastCompleted.Status != "Completed")
            {
                return NotFound("No completed reports found.");
            }

            // This overload uses the run's GUID and the current user to fetch the result rows that
            // the CSV will hold.
            var data = VisaDocumentTypeBL.GetLastCompletedDocumentTypeReportLog(lastCompleted.GUID.Value, currentUser);

            if (data == null || !data.Any())
            {
                return NotFound("No report data found.");
            }

            // The CSV is built in memory; writer.Flush must run before ToArray, or text still held
            // in the writer's buffer would be missing from the file.
            using (var memoryStream = new MemoryStream())
            using (var writer = new StreamWriter(memoryStream, System.Text.Encoding.UTF8))
            using (var csv = new CsvWriter(writer))
            {
                // The column layout comes from the mapping between
                // CSV_visaDocumentTypeMappingResult and DocumentTypeMappingResult, set here before
                // any record is written.
                csv.Configuration.ClassMapping<CSV_visaDocumentTypeMappingResult, DocumentTypeMappingResult>();
                csv.WriteRecords(data);

                writer.Flush();
                memoryStream.Position = 0;

                // The file name stamps the server's local time as year-month-day, then
                // hour-minute.
                string fileName = $"DocumentTypeReport_{DateTime.Now:yyyyMMdd_HHmm}.csv";
                return File(memoryStream.ToArray(), "text/csv", fileName);
            }
        }

        /// <summary>
        /// Returns the active visa groups for one destination country as a SelectList, with Id as
        /// each option's value and GroupName as its text.
        /// </summary>
        public JsonResult GetVisaGroupTypeByCountryCode(string destinationCode)
        {
            List<VisaGroupType> _objVisaGroupTypeList = VisaGroupTypeBL.FetchActiveVisaGroupTypeListByCountryCode(destinationCode);
            return Json(new SelectList(_objVisaGroupTypeList, "Id", "GroupName"));
        }

        #endregion
    }
}
