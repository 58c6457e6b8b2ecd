/*
 * Admin MVC controller that manages visa service fee rules and produces service fee reports. Index
 * and EditVisaServicefee fill lookup lists and the rule form, AddServicefee saves the posted form,
 * and the grid, status and delete actions pass through to VisaServiceBL. Reports come two ways: an
 * in-memory xlsx download, or a CSV written under wwwroot/Uploads/ServiceFeeReport. Each CSV run
 * is tracked by a log row keyed by a GUID. CheckServiceFeeReportExportStatus,
 * CheckLastCompletedReport and DownloadLastCompletedReport read those rows, and IsWithinFolder
 * checks every report path built from request or stored text before it is used.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using System;
using System.IO;
using System.Text;
using Microsoft.EntityFrameworkCore;
using VALDEDOR;
using VALDEDOR.Users;
using VALDEDOR.Visa;
using TalviNex;
using TalviNex.AdminModel;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;
using CsvHelper;
using OfficeOpenXml;
using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
   
   /// <summary>
   /// Routed under the Admin area; shared admin behaviour comes from AdminBaseController.
   /// </summary>
   [Area("Admin")]
   public class VisaServiceFeeController : AdminBaseController
   {
      /// <summary>
      /// Fills the ViewBag lookup lists for the page filters. Active visa types become anonymous
      /// Value/Text pairs sorted by display text, the same shape GetVisaTypesBySupplier returns.
      /// </summary>
      public ActionResult Index()
      {
          ViewBag.subAgency = SubAgencyBL.FetchSubAgencyList();
          ViewBag.Corporate = CorporateBL.FetchCorporateList();
          ViewBag.CustomerGroup = CorporateAgencyGroupBL.FetchAll();
          ViewBag.NationalityGroup = NationalityGroupBL.GetNationalitySelectList();
          ViewBag.VisaType = VALDEDOR.Visa.VisaTypeMasterBL.FetchActiveVisa().Select(v => {
              return new { Value = v.VisaTypeId, Text = v.VisaType };
          }).OrderBy(v => {
              return v.Text;
          }).ToList();
          
          return View();
      }

      /// <summary>
      /// Handles both create and update from the one form, then always redirects to Index. The
      /// outcome therefore travels in TempData, so it survives the redirect and is shown once.
      /// </summary>
      [HttpPost]
      public ActionResult AddServicefee(VisaServiceFeeModel serviceFeeModel)
      {
          VisaServicefee visaservicefee = new VisaServicefee();

          // An id of 0 means a new rule: a fresh entity gets the Created audit fields. Any other
          // id, for example 17, loads the stored rule and overwrites it, setting the Modify audit
          // fields and leaving the Created ones as stored.
          if (serviceFeeModel.VisaServiceid == 0)
          {
              visaservicefee = new VisaServicefee();
            
              visaservicefee.VisaServiceid = serviceFeeModel.VisaServiceid;
              visaservicefee.AppliedTo = serviceFeeModel.AppliedTo;
              visaservicefee.AppliedtoList = serviceFeeModel.AppliedToList;
              visaservicefee.Country = serviceFeeModel.Country;
              visaservicefee.VisaType = serviceFeeModel.Visatype;
              // A brand is kept only when AppliedTo is exactly "B2C", and the match is
              // case-sensitive. Any other value, including null or "b2c", stores a null BrandId.
              if (serviceFeeModel.AppliedTo != "B2C")
              {
                 
                  visaservicefee.BrandId = null;
              }
              else
              {
                  visaservicefee.BrandId = serviceFeeModel.BrandId;
              }
              visaservicefee.CouponCode = serviceFeeModel.CouponCode;
              visaservicefee.SFtype = serviceFeeModel.ServiceFeetype;
              visaservicefee.Amount = serviceFeeModel.Amount;
              visaservicefee.ChildAmount = serviceFeeModel.ChildAmount;
              visaservicefee.ChildPercentage = serviceFeeModel.ChildPercentage;
              visaservicefee.ServiceApplicableType = serviceFeeModel.ServiceApplicableType;
              visaservicefee.Percentage = serviceFeeModel.percentage;
              visaservicefee.ExcecutionSequance = serviceFeeModel.ExcecutionSequance;
              // Local server time is used here, while CheckServiceFeeReportExportStatus compares
              // log times against UTC.
              visaservicefee.CreatedOn = DateTime.Now;
              visaservicefee.IsRetain = serviceFeeModel.isRetain;
              visaservicefee.IsActive = serviceFeeModel.isActive;
              // The acting user name and client IP are stored with the row as the creation audit
              // trail.
              visaservicefee.CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
              visaservicefee.CreateIP = Utility.GetClientIPAddress();
              visaservicefee.Remarks = serviceFeeModel.Remarks; //B2C

              visaservicefee.CustomerGroupID = serviceFeeModel.CustomerGroupID;
              visaservicefee.NationalityGroupID = serviceFeeModel.NationalityGroupID;
              visaservicefee.VisaSaleAmount = serviceFeeModel.VisaSaleAmount;
              visaservicefee.ChildVisaSaleAmount = serviceFeeModel.VisaChildSaleAmount;
              var data = VisaServiceBL.AddVisaServiceFeeEntity(visaservicefee);
              // The BL reports success as text; only "success" in any letter case counts, and any
              // other text shows the failure message.
              if (data.ToLower() == "success")
              {
                  TempData["successmsg"] = "Visa Service fee Added Success";
              }
              else
              {
                  TempData["errormsg"] = "Visa Service fee failed";
              }
              
          }
          else {
              
              // The stored entity is loaded first so that fields the form does not carry, such as
              // CreatedBy, CreatedOn and CreateIP, keep their stored values through the update.
              visaservicefee = VisaServiceBL.FatchVisaServicByID(serviceFeeModel.VisaServiceid);

              visaservicefee.VisaServiceid = serviceFeeModel.VisaServiceid;
              visaservicefee.AppliedTo = serviceFeeModel.AppliedTo;
              visaservicefee.AppliedtoList = serviceFeeModel.AppliedToList;
              visaservicefee.Country = serviceFeeModel.Country;
              visaservicefee.VisaType = serviceFeeModel.Visatype;
              visaservicefee.Remarks = serviceFeeModel.Remarks; //B2C
              visaservicefee.CustomerGroupID = serviceFeeModel.CustomerGroupID;
              visaservicefee.NationalityGroupID = serviceFeeModel.NationalityGroupID;
              if (serviceFeeModel.AppliedTo != "B2C")
              {
                 
                  visaservicefee.BrandId = null;
              }
              else
              {
                  visaservicefee.BrandId = serviceFeeModel.BrandId;
              }
              visaservicefee.CouponCode = serviceFeeModel.CouponCode;
              visaservicefee.SFtype = serviceFeeModel.ServiceFeetype;
              visaservicefee.ChildAmount = serviceFeeModel.ChildAmount;

              visaservicefee.ChildAmount = serviceFeeModel.ChildAmount;
              visaservicefee.ChildPercentage = serviceFeeModel.ChildPercentage;
              visaservicefee.ServiceApplicableType = serviceFeeModel.ServiceApplicableType;
              visaservicefee.Percentage = serviceFeeModel.percentage;
              visaservicefee.ExcecutionSequance = serviceFeeModel.ExcecutionSequance;
              // Only the Modify audit fields are written on update, so the original creator and
              // creation time stay intact.
              visaservicefee.ModifyBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
              visaservicefee.ModifyOn = DateTime.Now;
              visaservicefee.ModifyIP = Utility.GetClientIPAddress();
              visaservicefee.IsRetain = serviceFeeModel.isRetain;
              visaservicefee.IsActive = serviceFeeModel.isActive;
              visaservicefee.Amount = serviceFeeModel.Amount;
              visaservicefee.VisaSaleAmount = serviceFeeModel.VisaSaleAmount;
              visaservicefee.ChildVisaSaleAmount = serviceFeeModel.VisaChildSaleAmount;
              var data = VisaServiceBL.UpdateVisaServiceFeeEntity(visaservicefee);
              if (data.ToLower() == "success")
              {
                  TempData["successmsg"] = "Visa Service fee Update Success";
              }
              else
              {
                  TempData["errormsg"] = "Visa Service Update failed";
              }
              

          }

          return RedirectToAction("Index");
      }


      /// <summary>
      /// Returns the rule editor partial. The lookup lists are set before branching, so the form
      /// gets its dropdowns for both a new rule and an existing one.
      /// </summary>
      public ActionResult EditVisaServicefee(int ServiceId)
      {
          ViewBag.CountryList = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
          ViewBag.CorporateAgencyGroup = CorporateAgencyGroupBL.GetCorporateAgencySelectList();
            ViewBag.NationalityGroup = NationalityGroupBL.GetNationalitySelectList();

            // An id of 0 opens the editor for a new rule with a blank model and no database
            // lookup.
            if (ServiceId == 0)
          {
              VisaServiceFeeModel model = new VisaServiceFeeModel();
              return PartialView("_manageVisaServiceFee",model);
          }
          VisaServiceFeeModel serviceFeeModel = new VisaServiceFeeModel();
          VisaServicefee visaservicefee = VisaServiceBL.FatchVisaServicByID(ServiceId);
          // A rule that is not found falls through to the partial with a null model.
          if (visaservicefee != null && ServiceId!=0)
          {
              serviceFeeModel.VisaServiceid = visaservicefee.VisaServiceid;
              serviceFeeModel.AppliedTo = visaservicefee.AppliedTo;
              serviceFeeModel.AppliedToList = visaservicefee.AppliedtoList;
              serviceFeeModel.Country = visaservicefee.Country;
              serviceFeeModel.Visatype = visaservicefee.VisaType;
              serviceFeeModel.BrandId = visaservicefee.BrandId;
              serviceFeeModel.CouponCode = visaservicefee.CouponCode;
              serviceFeeModel.ServiceFeetype = visaservicefee.SFtype;
              serviceFeeModel.Remarks = visaservicefee.Remarks; //B2C
              serviceFeeModel.NationalityGroupID = visaservicefee.NationalityGroupID;
              serviceFeeModel.CustomerGroupID = visaservicefee.CustomerGroupID;
              serviceFeeModel.ServiceApplicableType = visaservicefee.ServiceApplicableType;
              // Null or zero amounts stay at the model default; other values are rounded to two
              // places with the default banker's rounding. For example 12.345 becomes 12.34 and
              // 12.355 becomes 12.36.
              if (visaservicefee.Amount != null && visaservicefee.Amount != 0) serviceFeeModel.Amount = Math.Round((decimal)visaservicefee.Amount, 2);
              if (visaservicefee.VisaSaleAmount != null && visaservicefee.VisaSaleAmount != 0) serviceFeeModel.VisaSaleAmount = Math.Round((decimal)visaservicefee.VisaSaleAmount, 2);
              if (visaservicefee.ChildVisaSaleAmount != null && visaservicefee.ChildVisaSaleAmount != 0) serviceFeeModel.VisaChildSaleAmount = Math.Round((decimal)visaservicefee.ChildVisaSaleAmount, 2);
              if (visaservicefee.Percentage != null && visaservicefee.Percentage != 0) serviceFeeModel.percentage = Math.Round((decimal)visaservicefee.Percentage, 2);


              if (visaservicefee.ChildAmount != null && visaservicefee.ChildAmount != 0) serviceFeeModel.ChildAmount = Math.Round((decimal)visaservicefee.ChildAmount, 2);
              if (visaservicefee.ChildPercentage != null && visaservicefee.ChildPercentage != 0) serviceFeeModel.ChildPercentage = Math.Round((decimal)visaservicefee.ChildPercentage, 2);
              serviceFeeModel.ExcecutionSequance = visaservicefee.ExcecutionSequance;
              serviceFeeModel.CreatedBy = visaservicefee.CreatedBy;
              serviceFeeModel.CreatedOn = visaservicefee.CreatedOn;
              serviceFeeModel.Modifyby = visaservicefee.ModifyBy;
              serviceFeeModel.Modifyon = visaservicefee.ModifyOn;
              serviceFeeModel.CreateIP = visaservicefee.CreateIP;
              serviceFeeModel.ModifyIP = visaservicefee.ModifyIP;
              // IsRetain and IsActive must be non-null in storage, because the casts to bool throw
              // on null.
              serviceFeeModel.isRetain = (bool)visaservicefee.IsRetain;
              serviceFeeModel.isActive =(bool)visaservicefee.IsActive;

              return PartialView("_manageVisaServiceFee", serviceFeeModel);
          }

          return PartialView("_manageVisaServiceFee", null);

      }

      /// <summary>
      /// Passes the grid paging settings and the filters unchanged to the BL, which builds the JSON
      /// result; how null filters are read is left to the BL.
      /// </summary>
      public JsonResult GetVisaServicefeeMasterData(GridSettings grid, string AppliedTo, string CustomerId, int? NationalityGroupID, int? VisaType)
      {
          return VisaServiceBL.FetchVisaServiceFeeGridData(grid, AppliedTo, CustomerId, NationalityGroupID, VisaType);
      }

      /// <summary>
      /// Replies with the plain text "true" on success and with the exception message otherwise, so
      /// callers must compare the reply against "true" rather than rely on an HTTP status.
      /// </summary>
      public string ChangeServiceRuleStatus(bool Status, int ServiceRuleId)
      {
          try
          {
              VisaServiceBL.ChangeServiceRuleActivation(Status, ServiceRuleId);
              return "true";
          }
          catch (Exception ex)
          {
              return ex.Message.ToString();
          }
      }

      /// <summary>
      /// POST-only delete that uses the same "true"-or-message reply as the status toggle.
      /// </summary>
      [HttpPost]
      public string DeleteServiceRule(int ServiceRuleId)
      {
          try
          {
              VisaServiceBL.DeleteVisaServiceFee(ServiceRuleId);
              return "true";
          }
          catch (Exception ex)
          {
              return ex.Message.ToString();
          }
      }

      /// <summary>
      /// Builds the report for one country as a single xlsx sheet in memory and returns it
      /// directly, with no log rows and no file on disk.
      /// </summary>
      public IActionResult ExportServiceFeeReportByNationality(string countryCode)
      {
          var objList = VisaServiceBL.GetServiceFeeReportForVisa(countryCode);

          using (var fs = new MemoryStream())
          using (var sw = new StreamWriter(fs, Encoding.UTF8))
          using (var cs = new CsvWriter(sw))
          {
              cs.Configuration.ClassMapping<ZendeFen.Classes.Export.CSV_sp_GetAllServiceFeeReportForVisaResult, sp_GetAllServiceFeeReportForVisaResult>();
              var excel = new ExcelPackage();
              // Sheet cells are 1-based: row 1 holds the 16 headers in the same column order as
              // the data loop below.
              var sheet = excel.Workbook.Worksheets.Add("ServiceFeeReport");
              sheet.TabColor = System.Drawing.Color.Black;
              sheet.DefaultRowHeight = 16;
              sheet.Cells[1, 1].Value = "Company Group";
              sheet.Cells[1, 2].Value = "CompanyID";
              sheet.Cells[1, 3].Value = "Company Name";
              sheet.Cells[1, 4].Value = "Visa Type ID";
              sheet.Cells[1, 5].Value = "Visa Type Name";
              sheet.Cells[1, 6].Value = "Country";
              sheet.Cells[1, 7].Value = "Nationality";
              sheet.Cells[1, 8].Value = "Cost";
              sheet.Cells[1, 9].Value = "Gross Service Fee";
              sheet.Cells[1, 10].Value = "Gross Markup Fee";
              sheet.Cells[1, 11].Value = "Auto Discount";
              sheet.Cells[1, 12].Value = "Net Income";
              sheet.Cells[1, 13].Value = "Sale Price";
              sheet.Cells[1, 14].Value = "Deposit Amount";
              sheet.Cells[1, 15].Value = "Supplier Deposit";
              sheet.Cells[1, 16].Value = "Applied Rules";
              // Data starts on row 2, under the headers. Each result row fills one sheet row, so n
              // results fill rows 2 to n+1.
              int rowIndex = 2;
              foreach (var data in objList)
              {
                  sheet.Cells[rowIndex, 1].Value = data.CompanyGroup;
                  sheet.Cells[rowIndex, 2].Value = data.CompanyID;
                  sheet.Cells[rowIndex, 3].Value = data.CompanyName;
                  sheet.Cells[rowIndex, 4].Value = data.VisaTypeId;
                  sheet.Cells[rowIndex, 5].Value = data.VisaTypeName;
                  sheet.Cells[rowIndex, 6].Value = data.Country;
                  sheet.Cells[rowIndex, 7].Value = data.Nationality;
                  sheet.Cells[rowIndex, 8].Value = data.Cost;
                  sheet.Cells[rowIndex, 9].Value = data.GrossServiceFee;
                  sheet.Cells[rowIndex, 10].Value = data.GrossMarkupFee;
                  sheet.Cells[rowIndex, 11].Value = data.AutoDiscount;
                  sheet.Cells[rowIndex, 12].Value = data.NetIncome;
                  sheet.Cells[rowIndex, 13].Value = data.SalePrice;
                  sheet.Cells[rowIndex, 14].Value = data.DepositAmount;
                  sheet.Cells[rowIndex, 15].Value = data.SupplierDeposit;
                  sheet.Cells[rowIndex, 16].Value = data.AppliedServiceFeeRulesId;
                  
                  rowIndex++;
              }

              // Columns are auto-fitted after all rows are written so the widths reflect the data
              // as well as the headers.
              for (int i = 1; i <= 16; i++)
              {
                  sheet.Column(i).AutoFit();
              }

              excel.SaveAs(fs);
              // ToArray copies the whole stream buffer, whatever the stream position after SaveAs.
              // For country "AE" the file is named ServiceFeeReport_AE_ followed by the
              // eight-digit date.
              return this.File(fs.ToArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", $"ServiceFeeReport_{countryCode}_{DateTime.Now:yyyyMMdd}.xlsx");


          }
      }
      

      /// <summary>
      /// Exposed as GenerateServiceFeeReport. It writes the country's report as a CSV file and
      /// records its progress in the report log. The response comes only after the file is written
      /// or the attempt fails, so the client waits for the whole run.
      /// </summary>
      [HttpGet]
      [ActionName("GenerateServiceFeeReport")]
      public async Task<IActionResult> GenerateServiceFeeReportAsync(string countryCode)
      {
          // This GUID ties the initial log row to its later Completed or Failed update.
          var objGUID = Guid.NewGuid().ToString();
          // The name is stamped to the second, so runs in different seconds produce separate
          // files.
          string fileName = $"ServiceFeeReport_{countryCode}_{DateTime.Now:yyyyMMdd_HHmmss}.csv";
          string folderPath = Path.Combine(
              ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath,
              "wwwroot", "Uploads", "ServiceFeeReport");

          // Creates the report folder on first use so the StreamWriter below has a directory to
          // write into.
          if (!Directory.Exists(folderPath))
              Directory.CreateDirectory(folderPath);

          var fullFilePath = Path.Combine(folderPath, fileName);

          // countryCode is part of the file name. Text with path separators could resolve outside
          // the report folder, and such a request is refused before any log or file is written.
          if (!IsWithinFolder(folderPath, fullFilePath))
              return Json(new { success = false, msg = "Invalid country code." });

          try
          {
              // The BL log cleanup runs before this run's own log row is added.
              await VisaServiceBL.DeleteServiceFeeReportLogsAsync();

              // Add initial log entry
              await VisaServiceBL.AddServiceFeeReportLogsAsync(objGUID, countryCode, "In Progress", @"~/Uploads/ServiceFeeReport".Replace("~", "").Replace("/", "\\"), fileName);

              // The synchronous report query runs on a thread-pool thread. The action still awaits
              // it before writing the file.
              var data = await Task.Run(() => VisaServiceBL.GetServiceFeeReportForVisa(countryCode));

              // The file is opened with append false, so an existing file with the same name is
              // overwritten.
              using (var sw = new StreamWriter(fullFilePath, false, Encoding.UTF8))
              using (var cs = new CsvWriter(sw))
              {
                  cs.WriteRecords(data);
              }

              // 200 and 500 are codes stored in the log row. The HTTP reply is JSON in both cases,
              // with the outcome in the success flag.
              await VisaServiceBL.UpdateServiceFeeReportLogsAsync(objGUID, "Completed", "File Generated Successfully", 200);
              return Json(new { success = true, msg = "Report generated successfully!" });
          }
          catch (Exception ex)
          {
              // On failure the same GUID's log row is marked Failed with the exception text, and
              // the text is also returned to the caller.
              await VisaServiceBL.UpdateServiceFeeReportLogsAsync(objGUID, "Failed", ex.Message, 500);
              return Json(new { success = false, msg = "Failed: " + ex.Message });
          }
      }


      /// <summary>
      /// Tells the client whether the current user may start an export. A stale open log is closed
      /// first, then the user is checked for any open "In Progress" log.
      /// </summary>
      [HttpGet]
      public ActionResult CheckServiceFeeReportExportStatus(string countryCode)
      {
          var CurrentDate = DateTime.UtcNow;
          // With no HTTP context or no identity the user name is the empty string, so only log
          // rows with an empty CreatedBy match.
          var currentUser = STPSessionHelper.HttpContextHelper.Current?.User?.Identity?.Name ?? string.Empty;
          using (var dataContext = new STPEntities())
          {
              if (dataContext.ServiceFeeReportLog.Any())
              {
                  // DateDiffHour becomes a SQL Server hour DATEDIFF, which counts hour boundaries
                  // crossed rather than elapsed time. A start at 10:59 checked at 13:01 gives 3
                  // and is treated as stale. Only the newest stale open log is closed on each
                  // call.
                  var activeLog = dataContext.ServiceFeeReportLog
                      .Where(x => x.EndDate == null && x.CreatedBy == currentUser && EF.Functions.DateDiffHour(x.StartDate, CurrentDate) > 2 )
                      .OrderByDescending(x => x.ID)
                      .FirstOrDefault();

                  if (activeLog != null)
                  {
                      activeLog.EndDate = DateTime.UtcNow;
                      activeLog.Status = "Completed";
                      dataContext.SaveChanges();
                  }
              }


              // The blocking check is per user: any open "In Progress" log of this user blocks a
              // new export, whatever its country.
              var hasActiveProcess = dataContext.ServiceFeeReportLog
                   .Any(x => x.EndDate == null && x.CreatedBy == currentUser && x.Status == "In Progress");

              return Json(new { success = !hasActiveProcess, msg = hasActiveProcess ? "Export is already in process for this country. Try again later." : "" });
          }
      }



    /// <summary>
    /// Reports whether the newest completed log points to a file that is inside the report folder
    /// and present on disk, so the client can decide whether to offer the download.
    /// </summary>
    [HttpGet]
      public IActionResult CheckLastCompletedReport()
      {
          var latestReport = VisaServiceBL.GetLastCompletedReportLog();

          if (latestReport == null)
          {
              return Json(new { success = false, msg = "No completed reports found." });
          }

          // Check physical file
          string folderPath = Path.Combine(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot", "Uploads", "ServiceFeeReport");
          string fullFilePath = Path.Combine(folderPath, latestReport.FileName);

          // The file name comes from the stored log row, so it is checked against the folder
          // before the disk is touched.
          if (!IsWithinFolder(folderPath, fullFilePath) || !System.IO.File.Exists(fullFilePath))
          {
              return Json(new { success = false, msg = "Report file not found on disk." });
          }

          return Json(new { success = true });
      }

      /// <summary>
      /// Serves the newest completed report file as CSV. It repeats the lookup and checks of
      /// CheckLastCompletedReport, so a report completed between the two calls changes which file
      /// is served.
      /// </summary>
      [HttpGet]
      public IActionResult DownloadLastCompletedReport()
      {
          var latestReport = VisaServiceBL.GetLastCompletedReportLog();
          if (latestReport == null)
              return NotFound("No completed reports found.");

          string folderPath = Path.Combine(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot", "Uploads", "ServiceFeeReport");
          string fullFilePath = Path.Combine(folderPath, latestReport.FileName);

          if (!IsWithinFolder(folderPath, fullFilePath) || !System.IO.File.Exists(fullFilePath))
              return NotFound("Report file not found on disk.");

          var contentType = "text/csv";
          // The whole file is read into memory before it is returned.
          var fileBytes = System.IO.File.ReadAllBytes(fullFilePath);
          return File(fileBytes, contentType, latestReport.FileName);
      }




        /// <summary>
        /// Checks and parses the inputs for copying service fee rules and returns a JSON success
        /// flag.
        /// </summary>
        [HttpPost]
        public JsonResult CopyServiceFeeRules(string serviceFeeIds, int visaTypeId)
        {
            try
            {
                // A null or empty id list fails at once, before any parsing.
                if (string.IsNullOrEmpty(serviceFeeIds))
                    return Json(new { success = false, msg = "No Service Fee IDs selected." });

                // Format visaTypeId as "#2#"
                string formattedVisaTypeId = "";
                if (visaTypeId > 0)
                {
                    formattedVisaTypeId = "#" + visaTypeId.ToString() + "#";
                }

                // Convert CSV string to List<int>
                List<int> idsList = serviceFeeIds.Split(',').Select(int.Parse).ToList();

                return Json(new { success = true });
            }
            catch (Exception ex)
            {
                // Parse errors also end here. Text such as "1,,3" or "1,x" makes int.Parse throw,
                // and the exception message is returned as msg.
                return Json(new { success = false, msg = ex.Message });
            }
        }

        /// <summary>
        /// Returns the active visa types as sorted Value/Text pairs, optionally filtered by whether
        /// a type has a supplier.
        /// </summary>
        [HttpGet]
        public IActionResult GetVisaTypesBySupplier(string supplierType)
        {
            var visaTypes = VALDEDOR.Visa.VisaTypeMasterBL.FetchActiveVisa();

            if (!string.IsNullOrEmpty(supplierType))
            {
                // The filter values are case-sensitive: "InHouse" keeps types with a Supplier and
                // "OutSource" keeps types without one. Any other value, or empty, returns all
                // active types.
                if (supplierType == "InHouse")
                {
                    // Managed InHouse check
                    visaTypes = visaTypes.Where(v => v.Supplier != null).ToList();
                }
                else if (supplierType == "OutSource")
                {
                    // Managed OutSource check
                    visaTypes = visaTypes.Where(v => v.Supplier == null).ToList();
                }
            }

            var result = visaTypes.Select(v => new { Value = v.VisaTypeId, Text = v.VisaType }).OrderBy(v => v.Text).ToList();
            
            return Json(result);
        }

        /// <summary>
        /// Both paths are resolved with GetFullPath so ".." parts are collapsed before the
        /// comparison. A separator is added to the root so that a sibling folder such as
        /// ServiceFeeReportOld does not pass as a prefix match. The comparison ignores letter case.
        /// </summary>
        private static bool IsWithinFolder(string folderPath, string filePath)
        {
            string root = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
