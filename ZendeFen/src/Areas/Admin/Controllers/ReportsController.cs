/*
 * Serves the admin report screens: each report has a page action, a grid action that passes
 * filters and GridSettings to ReportBL and returns JSON, and for some reports a CSV export. CSV
 * exports use CsvHelper to write the fetched rows into a memory stream and return the bytes as a
 * download. Stored service request and response texts are read from the local wwwroot ServiceRQRS
 * folder first, then from AWS S3 or Azure blob storage, depending on two configuration flags read
 * through Shared.Value. The zip download puts those texts into one fixed temp folder, empties it
 * first, zips it to a fixed path and returns the archive bytes.
 */
using CsvHelper;
using Ionic.Zip;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using VALDEDOR;
using VALDEDOR.Report;
using VALDEDOR.Users;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel.Report;
using STPSessionHelper;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes.Export;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace ZendeFen.Areas.Admin.Controllers
{
    /// <summary>
    /// Every public method below is an action reachable by route under the Admin area.
    /// </summary>
    [Area("Admin")]
    public class ReportsController : AdminBaseController
    {
        #region Index Page
        /// <summary>
        /// Renders the Bookings view, not a view named Index, so the bookings report is the landing
        /// page of this controller.
        /// </summary>
        public ActionResult Index()
        {
            return View("Bookings");
        }
        #endregion

        #region Bookings Report

        public JsonResult GetBookingsByFilter(GridSettings grid, RPT_BookingDetail objRPT_BookingDetail)
        {
            // Query-string dates replace whatever model binding put into BookFromDate and
            // BookToDate. A value Convert.ToDateTime cannot parse throws FormatException, and
            // nothing here catches it.
            if (!string.IsNullOrEmpty(Convert.ToString(Request.Query["BookFromDate"])))
            {
                objRPT_BookingDetail.BookFromDate = Convert.ToDateTime(Convert.ToString(Request.Query["BookFromDate"]));
            }
            if (!string.IsNullOrEmpty(Convert.ToString(Request.Query["BookToDate"])))
            {
                objRPT_BookingDetail.BookToDate = Convert.ToDateTime(Convert.ToString(Request.Query["BookToDate"]));
            }

            // Returns the paged grid form of the booking details. The export below calls the
            // overload without GridSettings to get every matching row.
            return ReportBL.FetchBookingDetails(grid, objRPT_BookingDetail);
        }

        /// <summary>
        /// Both ViewBag entries are filled before the view is chosen, so every partial view can use
        /// the booking and passenger details. bookingtype must equal the lowercased enum name:
        /// "hotel" selects the hotel view, but "Hotel" matches nothing.
        /// </summary>
        public ActionResult GetBookingDetailById(int bookingId, string bookingtype)
        {
            string viewname = "";
            ViewBag.Booking_Detail = BookingBL.FetchBookingDetails(bookingId);
            ViewBag.Booking_PaxDetail = BookingBL.FetchBooking_PaxDetails(bookingId);
            if (bookingtype == En_BookingType.FLIGHTS.ToString().ToLower())
            {
                viewname = "_BookingDetail_Flight";
            }
            else if (bookingtype == En_BookingType.INSURANCE.ToString().ToLower())
            {
                viewname = "_BookingDetail_Insurance";
            }
            else if (bookingtype == En_BookingType.HOTEL.ToString().ToLower())
            {
                viewname = "_BookingDetail_Hotel";
            }
            // Any bookingtype other than the three handled ones leaves viewname empty when it is
            // passed to View.
            return View(viewname);
        }

        #region Export To CSV
        /// <summary>
        /// Reads the date filters from the query string the same way as GetBookingsByFilter, so the
        /// exported rows use the same date range as the grid.
        /// </summary>
        public FileResult Bookings_Export(GridSettings grid, RPT_BookingDetail objRPT_BookingDetail)
        {
            if (!string.IsNullOrEmpty(Convert.ToString(Request.Query["BookFromDate"])))
            {
                objRPT_BookingDetail.BookFromDate = Convert.ToDateTime(Convert.ToString(Request.Query["BookFromDate"]));
            }
            if (!string.IsNullOrEmpty(Convert.ToString(Request.Query["BookToDate"])))
            {
                objRPT_BookingDetail.BookToDate = Convert.ToDateTime(Convert.ToString(Request.Query["BookToDate"]));
            }

            // The writer is flushed before ToArray. Without the flush, text still buffered in the
            // StreamWriter would be missing from the file.
            using (var stream = new MemoryStream())
            using (var fileWriter = new StreamWriter(stream))
            using (var csv = new CsvWriter(fileWriter))
            {
                // The column layout for the Usp_GetBookingDetails_Result rows comes from
                // CSV_BookingDetail.
                csv.Configuration.ClassMapping<CSV_BookingDetail, Usp_GetBookingDetails_Result>();
                var list = ReportBL.FetchBookingDetails(objRPT_BookingDetail);

                csv.WriteRecords(list);
                fileWriter.Flush();
                // ToArray copies the whole buffer whatever the stream position is. The returned
                // byte array stays valid after the usings dispose the stream.
                return File(stream.ToArray(), "application/csv", "Bookings.csv");
            }
        }
        #endregion

        #region MultiPayment
        /// <summary>
        /// Returns the plain strings "success" or "fail" instead of JSON. bookingIds goes to
        /// BookingBL unparsed, so BookingBL decides its format.
        /// </summary>
        public string Multi_Payment(string bookingIds)
        {
            bool result = BookingBL.MultiplePayment(bookingIds);
            if (result)
                return "success";
            else
                return "fail";
        }
        #endregion

        #region SinglePayment
        public string Single_Payment()
        {
            // A missing form field gives a null string, which Convert turns into 0. Non-numeric
            // text throws FormatException, and nothing here catches it. Remaining is parsed with
            // the current culture's decimal separator.
            int bookingId = Convert.ToInt32((string)Request.Form["Id"]);
            decimal remaining = Convert.ToDecimal((string)Request.Form["Remaining"]);
            // The result of BookingBL.SinglePayment1 is mapped to the same "success"/"fail"
            // strings as Multi_Payment.
            bool result = BookingBL.SinglePayment1(bookingId, remaining);
            if (result)
                return "success";
            else
                return "fail";
        }

        #endregion

        #endregion


        #region Summary Report

        public ActionResult SummaryReport()
        {
            return View();
        }
        /// <summary>
        /// Has no filter parameters; only the grid's paging and sorting reach ReportBL.
        /// </summary>
        public JsonResult GetSummaryData(GridSettings grid)
        {
            return ReportBL.FetchSummaryReport(grid);
        }
        #region Export To CSV
        /// <summary>
        /// Exports the complete summary report. No grid or filter state is applied.
        /// </summary>
        public FileResult SummaryReport_Export()
        {
            using (var stream = new MemoryStream())
            using (var fileWriter = new StreamWriter(stream))
            using (var csv = new CsvWriter(fileWriter))
            {
                // The CSV columns for Usp_Summary_Report_Result rows follow CSV_SummaryReport.
                csv.Configuration.ClassMapping<CSV_SummaryReport, Usp_Summary_Report_Result>();
                var list = ReportBL.FetchSummaryReport();
                csv.WriteRecords(list);
                fileWriter.Flush();
                return File(stream.ToArray(), "application/csv", "Bookings Summary Report.csv");
            }
        }
        #endregion

        #endregion

        #region WS Usage Report

        public ActionResult WS_Usage_Summary_Report()
        {
            return View();
        }
        /// <summary>
        /// Grid data for the web-service usage summary. No filters besides GridSettings.
        /// </summary>
        public JsonResult Get_WS_Usage_SummaryData(GridSettings grid)
        {
            return ReportBL.Fetch_WS_Usage_SummaryReport(grid);
        }

        public ActionResult WS_Usage_Detail_Report()
        {
            return View();
        }

        public ActionResult Supplier_Usage_Report()
        {
            return View();
        }

        public ActionResult Customer_Usage_Report()
        {
            return View();
        }
        /// <summary>
        /// Loads the sub-agency and corporate lists into ViewBag before rendering, so the view can
        /// offer them as filter choices.
        /// </summary>
        public ActionResult VisitorAnalysisReport()
        {
            ViewBag.subAgency = SubAgencyBL.FetchSubAgencyList();
            ViewBag.Corporate = CorporateBL.FetchCorporateList();
            return View();
        }
        public ActionResult Customer_Limit_Exceeded_Report()
        {
            return View();
        }

        public JsonResult Get_WS_Usage_DetailData(GridSettings grid, string Type, string Supplier, string SessionId, int? UserId, DateTime? FromDate, DateTime? ToDate, string SearchId, string SuperPNR)
        {
            // A positive SearchId clears the date, type and session filters, so a lookup by search
            // id is not narrowed by them. A non-numeric SearchId makes Convert.ToInt64 throw, and
            // "0" leaves the filters as sent.
            if (!string.IsNullOrEmpty(SearchId) && Convert.ToInt64(SearchId) > 0)
            {
                FromDate = null;
                ToDate = null;
                Type = "";
                SessionId = "";
            }
            // The placeholder text "Select Supplier" means no supplier filter.
            if (Supplier == "Select Supplier")
            {
                Supplier = "";
            }
            // The client sends this supplier as "_24x7"; it is mapped to "24x7" before querying.
            if (Supplier == "_24x7")
            {
                Supplier = "24x7";
            }
            return ReportBL.Fetch_WS_Usage_DetailReport(grid, Type, Supplier, SessionId, UserId, FromDate, ToDate, SearchId, SuperPNR);
        }


        #region Service RQRS Zip Download

        /// <summary>
        /// Builds a zip of the request and response texts of every usage-history row matching
        /// SearchId or SuperPNR. The zip is named after the search id. On any failure it logs the
        /// error and returns null instead of a file.
        /// </summary>
        public ActionResult DownloadServiceRQRSFiles(string SearchId, string Supplier, string SuperPNR)
        {
            try
            {
                // Trimming first lets the numeric checks and the stored-procedure call accept ids
                // with surrounding spaces.
                if (!string.IsNullOrEmpty(SearchId))
                {
                    SearchId = SearchId.Trim();
                }
                if (!string.IsNullOrEmpty(SuperPNR))
                {
                    SuperPNR = SuperPNR.Trim();
                }

                // All other stored-procedure filters start empty or null, so only SearchId,
                // Supplier and SuperPNR narrow the history query.
                string Type = "";
                string SessionId = "";
                string UserType = "";
                int? UserId = null;
                DateTime? FromDate = null;
                DateTime? ToDate = null;

                // Convert.ToInt64 throws on a non-numeric SearchId or SuperPNR; the outer catch
                // then logs the error and returns null.
                if ((!string.IsNullOrEmpty(SearchId) && Convert.ToInt64(SearchId) > 0) || (!string.IsNullOrEmpty(SuperPNR) && Convert.ToInt64(SuperPNR) > 0))
                {
                    FromDate = null;
                    ToDate = null;
                    Type = "";
                    SessionId = "";
                    UserType = "";
                }

                // The full result list is fetched before the context is disposed. An empty list
                // redirects to the NotFound action of the Error controller.
                List<sp_WS_Usage_History_Result> dataList = new List<sp_WS_Usage_History_Result>();
                using (var context = new STPEntities())
                {
                    dataList = context.sp_WS_Usage_History(FromDate, ToDate, Type, Supplier, UserId, UserType, SessionId, SearchId, SuperPNR).ToList<sp_WS_Usage_History_Result>();
                }
                if (dataList.Count == 0)
                {
                    return RedirectToAction("NotFound", "Error");
                }
                // With only SuperPNR supplied, SearchId is taken from the first BookMaster row
                // with that MasterPNRNo so the zip can be named. If no row matches or its SearchId
                // is null, SearchId stays as it was. A null SearchId makes the zip name ".zip".
                // Convert.ToInt64 of a null SuperPNR gives 0.
                if (string.IsNullOrEmpty(SearchId))
                {
                    long MasterPNR = Convert.ToInt64(SuperPNR);
                    using (var Context = new STPEntities())
                    {
                        if (Context.BookMaster.Where(c => c.MasterPNRNo == MasterPNR).Count() > 0)
                        {
                            int? SearchIdTemp = Context.BookMaster.Where(c => c.MasterPNRNo == MasterPNR).FirstOrDefault().SearchId;
                            if (SearchIdTemp.HasValue)
                            {
                                SearchId = Convert.ToString(SearchIdTemp).Trim();
                            }
                        }
                    }
                }

                // The "~" paths become Windows-style folders under wwwroot:
                // "~/Content/Site/TempFiles" turns into "\Content\Site\TempFiles". The archive is
                // always saved to the same TempZipFiles.zip path.
                string SourcePath = "~/Content/Site";
                string TempSourcePath = "~/Content/Site/TempFiles";
                string tempZipFiles = "TempZipFiles.zip";
                string filename = SearchId + ".zip";
                string Server_path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + SourcePath.Replace("~", "").Replace("/", "\\") + "\\" + tempZipFiles;

                ErrorLogBL.MyLog("DownloadServiceRQRSFiles_236" , "236","Report", "Log");
                
                string tempDir = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + TempSourcePath.Replace("~", "").Replace("/", "\\");

                // The temp folder is created if absent and then emptied. The zip is built from
                // everything in the folder, so stale files would otherwise end up in this
                // download.
                if (!System.IO.Directory.Exists(tempDir))
                {
                    System.IO.Directory.CreateDirectory(tempDir);
                }
                string[] files = System.IO.Directory.GetFiles(tempDir);
                foreach (string file in files)
                {
                    System.IO.File.Delete(file);
                }
                // Each history row contributes two files: pass 0 uses RequestFileName and pass 1
                // uses ResponseFileName.
                foreach (var item in dataList)
                {
                    string strText1 = "";
                    string rqpath = item.RequestFileName;
                    string rspath = item.ResponseFileName;
                    string fileArrPath = "";

                    for (int i = 0; i < 2; i++)
                    {
                        if (i == 0)
                        {
                            fileArrPath = rqpath;
                        }
                        else
                        {
                            fileArrPath = rspath;
                        }
                        try
                        {
                            // An unset flag counts as "0". Only the exact value "1" enables a
                            // storage source.
                            string AWSS3_IsActive = string.IsNullOrEmpty(Shared.Value("AWSS3_IsActive")) ? Convert.ToString(0) : Shared.Value("AWSS3_IsActive");
                            string Azure_IsActive = string.IsNullOrEmpty(Shared.Value(AzureBloBConfig.Azure_blob_IsActive.ToString())) ? Convert.ToString(0) : Shared.Value(AzureBloBConfig.Azure_blob_IsActive.ToString());

                            string filepath = fileArrPath;
                            string serverpath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/".Replace("~", "").Replace("/", "\\") + fileArrPath;                            

                            // Local disk takes precedence, then S3, then Azure. If none applies,
                            // an empty text is written so the file still appears in the zip.
                            if (System.IO.File.Exists(serverpath))
                            {
                                strText1 = Content(System.IO.File.ReadAllText(serverpath), "text/plain").Content;
                            }
                            else if (AWSS3_IsActive == Convert.ToString(1))
                            {
                                strText1 = Content(DownloadServiceRQRSFromAWS(fileArrPath), "text/plain").Content;
                            }
                            else if (Azure_IsActive == Convert.ToString(1))
                            {
                                strText1 = Content(DownloadServiceRQRSFromAzure(fileArrPath), "text/plain").Content;
                            }
                            else
                            {
                                strText1 = "";
                            }

                            byte[] bytes1 = System.Text.Encoding.UTF8.GetBytes(strText1);
                            // The temp file keeps only the part after the last '/': "a/b/x_RQ.txt"
                            // becomes "x_RQ.txt". With no '/', LastIndexOf gives -1 and the whole
                            // name is used. Rows whose names end alike overwrite each other. A
                            // null file name throws here and reaches the catch below.
                            string fileName = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + TempSourcePath.Replace("~", "").Replace("/", "\\") + "\\" + fileArrPath.Substring(fileArrPath.LastIndexOf("/") + 1);
                            ZendeFen.Classes.AWSUtility.ByteArrayToFile(fileName, bytes1);
                        }
                        catch (Exception ex)
                        {
                            // A failure on any single file stops the whole download. The remaining
                            // files are skipped, the error is logged with its stack trace, and the
                            // action returns null.
                            var innerExceptionMessage = "";
                            if (ex.StackTrace != null)
                            {
                                innerExceptionMessage = ex.StackTrace;
                            }
                            ErrorLogBL.MyLog("DownloadServiceRQRSFiles", "325_Exception-" + ex.Message + " #Stack#" + innerExceptionMessage, "Report", "Log", ex);
                            return null;
                        }
                    }  
                }

                // Every file in the temp folder is added at the root of the archive (empty
                // directory path). The saved zip is read back and sent under the search-id name.
                string[] files1 = System.IO.Directory.GetFiles(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + TempSourcePath.Replace("~", "").Replace("/", "\\"));
                using (ZipFile zipfile = new ZipFile())
                {
                    zipfile.AddFiles(files1, "");
                    zipfile.Save(Server_path);
                }
                Byte[] btBytesFile = System.IO.File.ReadAllBytes(Server_path);
                return File(btBytesFile, "application/octet-stream", filename);
            }
            catch (Exception ex)
            {
                // The outer catch covers parsing, database, folder and zip failures. It logs the
                // message and stack trace and returns null.
                var innerExceptionMessage = "";
                if (ex.StackTrace != null)
                {
                    innerExceptionMessage = ex.StackTrace;
                }
                ErrorLogBL.MyLog("DownloadServiceRQRSFiles", "350_Exception-" + ex.Message + " #Stack#" + innerExceptionMessage, "Report", "Log", ex);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Takes dates as strings. A null date becomes DateTime.MinValue through
        /// Convert.ToDateTime, while an empty or malformed string throws. SearchId and SuperPNR are
        /// always passed empty.
        /// </summary>
        public JsonResult Get_WS_Usage_DetailData2(GridSettings grid, string Type, string Supplier, string SessionId, string FromDate, string ToDate, int? UserId)
        {
            return ReportBL.Fetch_WS_Usage_DetailReport(grid, Type, Supplier, SessionId, UserId, Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate),"","");
        }

        /// <summary>
        /// Same string-to-date conversion as Get_WS_Usage_DetailData2: a missing date becomes
        /// DateTime.MinValue.
        /// </summary>
        public JsonResult Get_Supplier_Usage(GridSettings grid, string FromDate, string ToDate, string type)
        {
            return ReportBL.Fetch_Sp_Supplier_Usage(grid, Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate), type);
        }
        /// <summary>
        /// Dates are converted the same way; only the date range and grid settings filter the
        /// customer-limit rows.
        /// </summary>
        public JsonResult Get_CustomerLimitExceeded(GridSettings grid, string FromDate, string ToDate)
        {
            return ReportBL.Fetch_Sp_CustomerLimitExceeded(grid, Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate));
        }
        /// <summary>
        /// Sets IsActive to 1 or 0 for one CustomerLimitExceeded row, then stamps the modifying IP,
        /// time and user name in three separate statements. The two branches differ only in the
        /// IsActive value. Returns "true", or the exception message text on failure.
        /// </summary>
        public string IsAciveCustomerLimitExceeded(int CustomerLimitExceededId, bool Status)
        {
            try
            {
                // The modification time is the server's local clock. A missing user name or IP is
                // stored as an empty string.
                DateTime dt = DateTime.Now;
                string UserName = HttpContextHelper.Current.User.Identity.Name;
                string IpAddress = Utility.GetClientIPAddress();
                using (var context = new STPEntities())
                {
                    if (Status)
                    {
                        context.ExecuteStoreCommand("update CustomerLimitExceeded set IsActive=1 where CustomerLimitExceededId='" + CustomerLimitExceededId.ToString() + "'");
                        // ExecuteSqlRaw runs each statement at once; the values are sent as
                        // parameters in the {0}, {1} positions.
                        context.Database.ExecuteSqlRaw("update CustomerLimitExceeded set ModifiedIPAddress={0} where CustomerLimitExceededId={1}", IpAddress ?? "", CustomerLimitExceededId.ToString());
                        context.Database.ExecuteSqlRaw("update CustomerLimitExceeded set ModifiedOn={0} where CustomerLimitExceededId={1}", dt, CustomerLimitExceededId.ToString());
                        context.Database.ExecuteSqlRaw("update CustomerLimitExceeded set ModifiedBy={0} where CustomerLimitExceededId={1}", UserName ?? "", CustomerLimitExceededId.ToString());
                    }
                    else
                    {
                        context.ExecuteStoreCommand("update CustomerLimitExceeded set IsActive=0 where CustomerLimitExceededId='" + CustomerLimitExceededId.ToString() + "'");
                        context.Database.ExecuteSqlRaw("update CustomerLimitExceeded set ModifiedIPAddress={0} where CustomerLimitExceededId={1}", IpAddress ?? "", CustomerLimitExceededId.ToString());
                        context.Database.ExecuteSqlRaw("update CustomerLimitExceeded set ModifiedOn={0} where CustomerLimitExceededId={1}", dt, CustomerLimitExceededId.ToString());
                        context.Database.ExecuteSqlRaw("update CustomerLimitExceeded set ModifiedBy={0} where CustomerLimitExceededId={1}", UserName ?? "", CustomerLimitExceededId.ToString());
                    }
                    // The raw statements have already run, so SaveChanges persists nothing from
                    // them.
                    context.SaveChanges();
                }
                return "true";
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }
        }
        public JsonResult Get_Customer_Usage(GridSettings grid, string FromDate, string ToDate)
        {
            return ReportBL.Fetch_Sp_Customer_Usage(grid, Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate));
        }

        /// <summary>
        /// Source, CustomerType and CustomerId default to false, null and 0 when the request omits
        /// them, and are passed on as they are.
        /// </summary>
        public JsonResult Get_VisitorAnalysis(GridSettings grid, string FromDate, string ToDate, bool Source = false, string CustomerType = null, int CustomerId = 0)
        {
            return ReportBL.Fetch_sp_VisitorAnalysis(grid, Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate), Source, CustomerType, CustomerId);
        }

        #region Export To CSV
        /// <summary>
        /// With no dates supplied, Convert.ToDateTime(null) gives DateTime.MinValue for both ends
        /// of the range.
        /// </summary>
        public FileResult ExportAllVisitorAnalysisToCSV(string FromDate = null, string ToDate = null)
        {
            using (var stream = new MemoryStream())
            using (var fileWriter = new StreamWriter(stream))
            using (var csv = new CsvWriter(fileWriter))
            {
                // Rows of sp_VisitorAnalysis_Result are written using the CSV_VisitorAnalysis
                // column layout.
                csv.Configuration.ClassMapping<CSV_VisitorAnalysis, sp_VisitorAnalysis_Result>();
                var list = ReportBL.FetchVisitorAnalysisData(Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate));
                csv.WriteRecords(list);
                fileWriter.Flush();
                return File(stream.ToArray(), "application/csv", "Visitor Analysis.csv");
            }
        }
        #endregion

        /// <summary>
        /// Looks up users matching the typed term and returns the result as JSON.
        /// </summary>
        public JsonResult GetUserByUserName(string term)
        {
            return UsersBL.FetchUserByUserNameterm(term);
        }

        /// <summary>
        /// Checks only that a request/response file can be obtained, without returning it. Returns
        /// "Success" or a role-dependent error message as JSON.
        /// </summary>
        public JsonResult chkServiceRQRSFile(string docPath)
        {
            try
            {
                string AWSS3_IsActive = string.IsNullOrEmpty(Shared.Value("AWSS3_IsActive")) ? Convert.ToString(0) : Shared.Value("AWSS3_IsActive");
                string Azure_IsActive = string.IsNullOrEmpty(Shared.Value(AzureBloBConfig.Azure_blob_IsActive.ToString())) ? Convert.ToString(0) : Shared.Value(AzureBloBConfig.Azure_blob_IsActive.ToString());

                var streamContent = "";
                
                // A null result means docPath resolved outside the ServiceRQRS folder, which is
                // reported as "Attachment is not found."
                streamContent = ResolveServiceRQRSPath(docPath);
                if (streamContent == null)
                {
                    return Json(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogicLayer, MethodBase.GetCurrentMethod(), new Exception(Resources.GetErrorResourceString("Attachment is not found.")), ""), true));
                }

                if (System.IO.File.Exists(streamContent))
                {
                    return Json("Success");
                }
                else if (AWSS3_IsActive == Convert.ToString(1))
                {
                    // The downloaded text is discarded; reaching the next line without an
                    // exception is what counts as found.
                    try
                    {
                        string filestreamContent = DownloadServiceRQRSFromAWS(docPath);
                        return Json("Success");
                    }
                    catch (Exception)
                    {
                        return Json(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogicLayer, MethodBase.GetCurrentMethod(), new Exception(Resources.GetErrorResourceString("Attachment is not found.")), ""), true));
                    }
                }
                else if (Azure_IsActive == Convert.ToString(1))
                {
                    try
                    {
                        string filestreamContent = DownloadServiceRQRSFromAzure(docPath);
                        return Json("Success");
                    }
                    catch (Exception)
                    {
                        return Json(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogicLayer, MethodBase.GetCurrentMethod(), new Exception(Resources.GetErrorResourceString("Attachment is not found.")), ""), true));
                    }
                }
                else
                {
                    return Json(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogicLayer, MethodBase.GetCurrentMethod(), new Exception(Resources.GetErrorResourceString("Attachment is not found.")), ""), true));
                }
            }
            catch (Exception ex)
            {
                // Unexpected failures are reported under En_ExceptionType.Other, unlike the
                // not-found cases above.
                return Json(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Other, MethodBase.GetCurrentMethod(), ex, ""), true));
            }
        }

        /// <summary>
        /// Returns the stored file as text/plain, looked up in the same order as
        /// chkServiceRQRSFile: local disk, then S3, then Azure. Every failure path, including a
        /// path outside the folder, returns null.
        /// </summary>
        public ActionResult DownloadServiceRQRS(string docPath)
        {
            try
            {
                string AWSS3_IsActive = string.IsNullOrEmpty(Shared.Value("AWSS3_IsActive")) ? Convert.ToString(0) : Shared.Value("AWSS3_IsActive");
                string Azure_IsActive = string.IsNullOrEmpty(Shared.Value(AzureBloBConfig.Azure_blob_IsActive.ToString())) ? Convert.ToString(0) : Shared.Value(AzureBloBConfig.Azure_blob_IsActive.ToString());

                var streamContent = "";

                string filepath = docPath;

                streamContent = ResolveServiceRQRSPath(docPath);
                if (streamContent == null)
                {
                    return null;
                }
                
                if (System.IO.File.Exists(streamContent))
                {
                    return Content(System.IO.File.ReadAllText(streamContent), "text/plain");
                }
                else if (AWSS3_IsActive == Convert.ToString(1))
                {
                    return Content(DownloadServiceRQRSFromAWS(docPath), "text/plain");
                }
                else if (Azure_IsActive == Convert.ToString(1))
                {
                    return Content(DownloadServiceRQRSFromAzure(docPath), "text/plain");
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The S3 key is "ServiceRQRS/" plus docPath, and the configured client name is lowercased,
        /// with a missing setting becoming "". On failure it throws a new Exception that carries
        /// only the formatted message, not the original exception object.
        /// </summary>
        public string DownloadServiceRQRSFromAWS(string docPath)
        {
            try
            {
                string keyName = "ServiceRQRS/" + docPath;
                string fileContent = null;
                string clientName = string.IsNullOrEmpty(Shared.Value("AWSS3_ClientName")) ? "" : Shared.Value("AWSS3_ClientName");
                fileContent = ZendeFen.Classes.AWSUtility.DownloadFromAWS<string>(fileContent, clientName.ToLower(), keyName);
                return fileContent;
            }
            catch (Exception ex)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Other, MethodBase.GetCurrentMethod(), ex, ""));
            }
        }

        /// <summary>
        /// The blob name is "ServiceRQRS/" plus docPath. Errors are rewrapped into a message-only
        /// Exception, as in the S3 variant.
        /// </summary>
        public string DownloadServiceRQRSFromAzure(string docPath)
        {
            try
            {
                string blobName = "ServiceRQRS/" + docPath;
                string fileContent = null;
                fileContent = AzureUtility.DownloadFileFromBlobStorage<string>(fileContent, "", blobName);
                return fileContent;
            }
            catch (Exception ex)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Other, MethodBase.GetCurrentMethod(), ex, ""));
            }
        }

        /// <summary>
        /// Resolves docPath against the local ServiceRQRS folder and returns null when the result
        /// lies outside it. GetFullPath collapses "." and ".." segments, so "..\\x.txt" resolves to
        /// the parent folder and fails the prefix test. The test ignores case.
        /// </summary>
        private static string ResolveServiceRQRSPath(string docPath)
        {
            string baseDir = Path.GetFullPath(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/".Replace("~", "").Replace("/", "\\"));
            string fullPath = Path.GetFullPath(baseDir + docPath);
            // "abc\\rq.txt" yields baseDir + "abc\\rq.txt", which starts with baseDir and is
            // returned.
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
        }
        #endregion

        #region - DE Reports

        /// <summary>
        /// Uses the two-argument View overload so ReportName becomes the model of the
        /// DEReportsFilter view rather than a view name.
        /// </summary>
        public ActionResult DEReportsFilter(string ReportName)
        {
            return View("DEReportsFilter", ReportName);
        }

        #endregion

        #region Log Report

        public ActionResult AuditLog()
        {
            return View();
        }

        /// <summary>
        /// Every filter is nullable and goes to ReportBL unchanged.
        /// </summary>
        public JsonResult AuditLog_DetailData(GridSettings grid, string Type, int? UserId, DateTime? FromDate, DateTime? ToDate, string Actionperform)
        {
            return ReportBL.AuditLogReportGrid(grid, Type, UserId, FromDate, ToDate, Actionperform);
        }

        #endregion

        #region CBR Report

        public ActionResult CBRReport()
        {            
            return View();
        }
        /// <summary>
        /// All nine filters go to ReportBL unchanged; a null value leaves that filter unset.
        /// </summary>
        public JsonResult CBRReportGridData(GridSettings grid, string Saptripid, string EmployeeNumber , string Status , DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? TravelFromDate, DateTime? TravelToDate, DateTime? TravelRequestFromDate, DateTime? TravelRequestToDate)
        {
            return ReportBL.CBRReportGrid(grid, Saptripid, EmployeeNumber, Status, FromBookingDate, ToBookingDate, TravelFromDate, TravelToDate, TravelRequestFromDate, TravelRequestToDate);
        }

        /// <summary>
        /// Takes the same filters as the CBR grid but no GridSettings, so the export contains every
        /// matching row.
        /// </summary>
        public FileResult ExportAllCBRReportToCSV(string Saptripid, string EmployeeNumber, string Status, DateTime? FromBookingDate, DateTime? ToBookingDate, DateTime? TravelFromDate, DateTime? TravelToDate, DateTime? TravelRequestFromDate, DateTime? TravelRequestToDate)
        {
            using (var stream = new MemoryStream())
            using (var fileWriter = new StreamWriter(stream))
            using (var csv = new CsvWriter(fileWriter))
            {
                // CBR rows are written with the CSV_CBRReport column layout. The writer is flushed
                // before the buffer is copied, as in the other exports.
                csv.Configuration.ClassMapping<CSV_CBRReport, Sp_GetCBRReport_Result>();
                var list = ReportBL.FetchCBRReportData(Saptripid, EmployeeNumber, Status, FromBookingDate, ToBookingDate, TravelFromDate, TravelToDate, TravelRequestFromDate, TravelRequestToDate);
                csv.WriteRecords(list);
                fileWriter.Flush();
                return File(stream.ToArray(), "application/csv", "CBRReport.csv");
            }
        }
        #endregion
    }
}
