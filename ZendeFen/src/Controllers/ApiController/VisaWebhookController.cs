/*
 * Receives visa status data from outside callers and applies it to passenger records in the
 * database and to the back-office service called through BackOfficeBL. Two endpoints accept a CSV
 * upload, save it under wwwroot/VisaDocuments/VMSDocuments and process it away from the request:
 * UploadVisaDataCsv uses a fire-and-forget Task.Run, and UpdateVisaDetailsByCSV uses a dedicated
 * Thread that the request then waits on. UpdateVisaDetails takes one JSON record instead. Each
 * endpoint checks the APIAuthKey header against the configured Visa_Apiauthkey value, and rows are
 * matched to BookPaxDetails by the lowercased key FileNo_PassportNo compared with TicketNo.
 * Background work opens its own service scope for the database context and gathers messages in a
 * list that WriteToLogFile appends to a per-run text file.
 */
using System.Diagnostics;
using System.Text.Json;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using VALDEDOR.BackOffice;
using VALDEDOR.Visa;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Visa;
using static TalviNex.Visa.VMSModel;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;

namespace ZendeFen.Controllers.ApiController
{
    /// <summary>
    /// Contains Visa WebHook APIs
    /// </summary>
    /// <remarks>
    /// UploadVisaDataCsv
    /// UpdateVisaDetailsByCSV
    /// GetBaseUrl
    /// UpdateVisaDetails
    /// </remarks>
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class VisaWebhookController : ControllerBase
    {
        /// <summary>
        /// Used by the background paths and by UpdateVisaDetails to open a fresh scope, so each run
        /// gets its own RENLERIXContext instead of the request's.
        /// </summary>
        private IServiceScopeFactory _serviceScopeFactory;

        /// <summary>
        /// Read by GetBaseUrl to reach the current request's scheme and host.
        /// </summary>
        private IHttpContextAccessor _httpContextAccessor;

        /// <summary>
        /// Configured key checked by UpdateVisaDetailsByCSV and UpdateVisaDetails; set in the
        /// constructor, and an empty string when the setting is null or empty.
        /// </summary>
        private string _authKey;
        /// <summary>
        /// Same setting as _authKey, read in a field initializer; only UploadVisaDataCsv and
        /// CallUpdateVisaDetailsAPI use this copy.
        /// </summary>
        private string AuthKey = (string.IsNullOrEmpty(Shared.Value("Visa_Apiauthkey")) ? "" : Shared.Value("Visa_Apiauthkey"));

        public VisaWebhookController(IServiceScopeFactory serviceScopeFactory, IHttpContextAccessor httpContextAccessor)
        {
            // A missing setting becomes an empty string, and the endpoints reject every request
            // while it is empty.
            _authKey = (string.IsNullOrEmpty(Shared.Value("Visa_Apiauthkey")) ? "" : Shared.Value("Visa_Apiauthkey"));
            _serviceScopeFactory = serviceScopeFactory;
            _httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// Updates visa records based on the uploaded CSV file data.
        /// </summary>
        /// <remarks>
        /// Expected CSV FIle Columns
        /// •	VisaFileNo
        /// •	PassportNo
        /// •	PaymentRefNo
        /// •	VisaApplicationNo
        /// •	VisaNo
        /// •	VisaReceivedDate
        /// •	VisaEnteredDate
        /// •	VisaExitedDate
        /// •	Gdrfad_Status
        /// •	VisaFDocumentlink
        /// </remarks>
        /// <returns>Status code and success or error message</returns>
        [HttpPost]
        [AllowAnonymous]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> UploadVisaDataCsv(IFormFile file)
        {

            // Request headers are read here for the APIAuthKey check.
            var headers = HttpContext.Request.Headers;

            // An empty configured key always fails. A missing header yields empty StringValues,
            // which does not equal a non-empty key, so it also returns 401.
            if (string.IsNullOrEmpty(AuthKey) || headers["APIAuthKey"] != AuthKey)
            {
                return Unauthorized(new { message = "Invalid authentication key.", statusCode = 401 });
            }
            try
            {
                // Validate file
                if (file == null || file.Length == 0)
                {
                    // A null file and a zero-length file are treated the same way, and both are
                    // rejected before anything is written to disk.
                    return BadRequest(new { message = "No file uploaded or file is empty.", status = "Failed", statusCode = 400 });
                }

                // Check file extension
                var fileExtension = Path.GetExtension(file.FileName);
                // Only the file name's extension is checked, ignoring case, so "DATA.CSV" passes;
                // the content itself is not inspected here.
                if (!fileExtension.Equals(".csv", StringComparison.OrdinalIgnoreCase))
                {
                    return BadRequest(new { message = "Only CSV files are allowed.", status = "Failed", statusCode = 400 });
                }


                //Save the file
                var fileName = $"VMSVisaData_{DateTime.Now:yyyyMMdd_HHmmss}.csv";
                // The path is built by plain concatenation: ContentRootPath (handed on with its
                // separator) followed by wwwroot/VisaDocuments/VMSDocuments in the system's separators.
                var uploadsFolder = (HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/VisaDocuments/VMSDocuments".Replace("~", "").Replace("/", "\\")).Replace('\\', System.IO.Path.DirectorySeparatorChar);
                // The name is stamped to the second, so two uploads in the same second resolve to
                // the same path and FileMode.Create below overwrites the earlier file.
                var filePath = Path.Combine(uploadsFolder, fileName);

                // The upload is written to disk before background work starts, because the
                // IFormFile stream belongs to the request and the background task reads the saved
                // file instead.
                using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    await file.CopyToAsync(fileStream);
                }

                // Run background processing in a separate task
                _ = Task.Run(() =>
                {
                    // Runs on a thread-pool task with only the saved path, so it does not depend
                    // on the request's objects, which end when the response is sent.
                    ProcessCsvStream(filePath);
                });

                // Returned as soon as the file is saved; the task above is not awaited, so
                // processing results appear only in its log file, and failures there never reach
                // the caller.
                return Ok(new { message = $"File '{fileName}' uploaded successfully and is being processed.", status = "Success", statusCode = 200 });
            }
            catch (Exception ex)
            {
                // Catches failures of validation, saving or task scheduling, not of the background
                // processing.
                return StatusCode(500, new { message = "Error processing CSV: " + ex.Message, status = "Failed", statusCode = 500 });
            }
        }

        /// <summary>
        /// Processes a CSV file stream to update visa records.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        [ApiExplorerSettings(IgnoreApi = true)]
        private void ProcessCsvStream(string filePath)
        {
            // A new Guid per run gives every run its own log file, even when several run on the
            // same day.
            string logFileName = Guid.NewGuid().ToString() + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";

            // Messages are kept in memory and written once in the finally block, so nothing is on
            // disk until the run ends.
            List<string> logMessages = new List<string>();

            try
            {
                logMessages.Add("Processing started.");
                // Own scope and context for the whole file; the scope is disposed when processing
                // finishes.
                using (IServiceScope scope = _serviceScopeFactory.CreateScope())
                {
                    // One context tracks every loaded passenger for the whole run, which lets
                    // SaveChangesBatch persist the edits made to them.
                    var dbContext = scope.ServiceProvider.GetRequiredService<RENLERIXContext>();
                    using (StreamReader sr = new StreamReader(filePath, System.Text.Encoding.UTF8))
                    {
                        // The first line is discarded as the header without checking it, so a file
                        // without a header loses its first data row.
                        sr.ReadLine(); // Read header (skip)

                        // Holds only passengers whose values changed; it is flushed at batchSize
                        // and once more after the loop.
                        var bookPaxUpdates = new List<BookPaxDetails>();
                        // A save happens each time 5000 changed passengers have gathered, not
                        // every 5000 lines read.
                        int batchSize = 5000; // Process in bulk (adjustable)
                        // Load only visa bookings from DB
                        var visaBookingIds = dbContext.BookMaster
                                                      .Where(b => b.BookingType == "visa")
                                                      .Select(b => b.BookingId)
                                                      .ToList();

                        // Loads every visa-booking passenger that has a TicketNo into memory once;
                        // each CSV row is then matched in memory instead of querying per row.
                        var passengerDetails = dbContext.BookPaxDetails
                                                        .Where(p => visaBookingIds.Contains(p.BookingId) && !string.IsNullOrEmpty(p.TicketNo))
                                                        .ToList();

                        // Load all relevant Passenger Details in ONE Query

                        logMessages.Add($"Total Visa Bookings: {visaBookingIds.Count}, Passenger Records: {passengerDetails.Count}");

                        // Reads one line per pass until end of file; there is no row limit on this
                        // path.
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            try
                            {
                                // A row that cannot be parsed comes back as null and is logged and
                                // skipped without stopping the file.
                                var record = ParseCsvLine(line);
                                if (record == null)
                                {
                                    logMessages.Add("Skipping invalid record.");
                                    continue;
                                }

                                // Key built from the file and passport numbers, e.g. FileNo "F12"
                                // and PassportNo "AB34" give "f12_ab34", compared with the
                                // lowercased TicketNo.
                                string documentNumber = (record.FileNo + "_" + record.PassportNo).ToLower();

                                // Process each record individually
                                var passenger = passengerDetails
                                    .FirstOrDefault(p => p.TicketNo.ToLower() == documentNumber);

                                // No match only logs "Not Found"; nothing is created.
                                if (passenger != null)
                                {
                                    // Only the enter date, exit date and status are compared on
                                    // this path; the other CSV columns are parsed but not applied.
                                    bool isUpdated = false;

                                    // Update only if the new value is different from the existing one
                                    if (record.EnterDate != null && passenger.VisaEnteredDate != record.EnterDate)
                                    {
                                        // A null date from an empty or unparseable field never
                                        // clears an existing value, because the check above
                                        // requires a value.
                                        passenger.VisaEnteredDate = record.EnterDate;
                                        isUpdated = true;
                                    }
                                    if (record.ExitDate != null && passenger.VisaExitedDate != record.ExitDate)
                                    {
                                        passenger.VisaExitedDate = record.ExitDate;
                                        isUpdated = true;
                                    }
                                    // An empty status leaves the stored status alone.
                                    if (!string.IsNullOrEmpty(record.Status) && passenger.gdrfad_status != record.Status)
                                    {
                                        passenger.gdrfad_status = record.Status;
                                        isUpdated = true;
                                    }

                                    if (isUpdated)
                                    {
                                        // Added before the back-office call, so the database save
                                        // happens even when that call fails.
                                        bookPaxUpdates.Add(passenger);
                                        logMessages.Add("Updated: " + documentNumber);

                                        #region Update Visa Details
                                        // The request is built from the passenger's values already
                                        // updated above, so the back office receives the new dates
                                        // and status.
                                        string rqData = VisaServiceBL.GetVisaDetailsUpdateRQ(passenger);
                                        string tPCode = BackOfficeBL.UpdateVisaDetails(rqData);

                                        // Any reply other than exactly "Success" is logged as a
                                        // failure with the reply text, and processing moves on to
                                        // the next row.
                                        if (tPCode == "Success")
                                        {
                                            logMessages.Add($"Successfully updated in STAX: {documentNumber}");
                                        }
                                        else
                                        {
                                            logMessages.Add($"Failed to update in STAX: {documentNumber}. Response: {tPCode}");
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        logMessages.Add("Skipped (No Changes): " + documentNumber);
                                    }

                                }
                                else
                                {
                                    logMessages.Add("Not Found: " + documentNumber);
                                }

                                // Batch Update to avoid slow DB operations
                                if (bookPaxUpdates.Count >= batchSize)
                                {
                                    // Saves the gathered changes and clears the list afterwards; a
                                    // failed save is only logged inside SaveChangesBatch, so those
                                    // changes are not retried.
                                    SaveChangesBatch(dbContext, bookPaxUpdates, logMessages);
                                    bookPaxUpdates.Clear(); // Reset batch
                                }
                            }
                            catch (Exception ex)
                            {
                                // An error on one row is logged with the raw line, and the loop
                                // continues with the next line.
                                logMessages.Add("Error processing record: " + line + ". Error: " + ex.Message);
                            }
                        }

                        // Final Save
                        if (bookPaxUpdates.Count > 0)
                        {
                            // Saves the remainder smaller than batchSize; with no changes at all,
                            // no save is made.
                            SaveChangesBatch(dbContext, bookPaxUpdates, logMessages);
                        }

                        logMessages.Add("Processing completed.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the row loop, such as opening the file or loading from
                // the database; processing stops there.
                logMessages.Add("Error: " + ex.Message);
            }
            finally
            {
                // Write log for each individual thread
                WriteToLogFile(logFileName, logMessages);
            }
        }

        /// <summary>
        /// Parses a single CSV line into a VisaRecordVM object.
        /// </summary>
        /// <param name="line">The CSV line string.</param>
        /// <returns>VisaRecordVM or null if parsing fails.</returns>
        [ApiExplorerSettings(IgnoreApi = true)]
        private static VisaRecordVM? ParseCsvLine(string line)
        {
            try
            {
                // Plain split on every comma with no quote handling, so a quoted field containing
                // a comma shifts the later columns.
                var values = line.Split(','); // CSV uses comma delimiter

                // Fewer than ten fields returns null; extra fields beyond the tenth are ignored.
                if (values.Length < 10)
                {
                    return null; // Ensure row has all required fields
                }

                // Text fields are trimmed; date fields go through ParseDate, which gives null for
                // empty or unreadable values instead of throwing.
                return new VisaRecordVM
                {
                    FileNo = values[0].Trim(),
                    PassportNo = values[1].Trim(),
                    PaymentRefNo = values[2].Trim(),
                    ApplicationNo = values[3].Trim(),
                    VisaNo = values[4].Trim(),
                    VisaReceivedDate = ParseDate(values[5]),
                    EnterDate = ParseDate(values[6]),
                    ExitDate = ParseDate(values[7]),
                    Status = values[8].Trim(),
                    VisaDocumentUrl = values[9].Trim()
                };
            }
            catch
            {
                // Any exception during parsing is turned into null, so the caller's "skip invalid
                // record" path handles it.
                return null; // Skip invalid rows
            }
        }

        /// <summary>
        /// Saves the changes to the database in batches
        /// </summary>
        /// <param name="dbContext">Instance of the ATMDB context</param>
        /// <param name="batchUpdates">batch to be updated</param>
        /// <param name="logMessages">log messages</param>
        [ApiExplorerSettings(IgnoreApi = true)]
        private void SaveChangesBatch(RENLERIXContext dbContext, List<BookPaxDetails> batchUpdates, List<string> logMessages)
        {
            try
            {
                // UpdateRange marks every entity in the batch as modified, so all their columns
                // are written, not only the changed ones.
                dbContext.BookPaxDetails.UpdateRange(batchUpdates); // Bulk Update
                // Errors here are caught below and only logged, so a failed batch does not stop
                // the file from being processed.
                dbContext.SaveChanges();
                logMessages.Add($"Batch update successful. Records updated: {batchUpdates.Count}");
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; the caller clears the batch either way.
                logMessages.Add("Database Update Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Helper method to safely parse date strings.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        private static DateTime? ParseDate(string dateStr)
        {
            // Uses the current culture's date rules; an empty field or text that is not a date
            // gives null, which the update methods treat as no value.
            return DateTime.TryParse(dateStr, out DateTime date) ? date : null;
        }

        /// <summary>
        /// Writes log messages to a file.
        /// </summary>
        /// <param name="FileName">Log File Name</param>
        /// <param name="messages">Log Messages</param>
        [ApiExplorerSettings(IgnoreApi = true)]
        public static void WriteToLogFile(string FileName, List<string> messages)
        {
            try
            {
                // The log folder must already exist: AppendAllLines creates the file but not the
                // directory, and the failure is caught below.
                string logFilePath = Path.Combine(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot", "ServiceRQRS", "MyLogs");
                var logFile = Path.Combine(logFilePath, FileName);
                // Each line is stamped with the time of writing, so all messages of one run share
                // nearly the same timestamp rather than the time they were added.
                System.IO.File.AppendAllLines(logFile, messages.Select(m => $"{DateTime.Now}, {m}"));
            }
            catch (Exception ex)
            {
                // Logging failures are written to the console and swallowed, so they never reach
                // the caller.
                Console.WriteLine("Logging Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Updates visa records based on the uploaded CSV file data.
        /// </summary>
        /// <remarks>
        /// Expected CSV FIle Columns
        /// •	VisaFileNo
        /// •	PassportNo
        /// •	PaymentRefNo
        /// •	VisaApplicationNo
        /// •	VisaNo
        /// •	VisaReceivedDate
        /// •	VisaEnteredDate
        /// •	VisaExitedDate
        /// •	Gdrfad_Status
        /// •	VisaFDocumentlink
        /// </remarks>
        /// <returns>Status code and success or error message</returns>
        [HttpPost]
        [AllowAnonymous]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult UpdateVisaDetailsByCSV(IFormFile file)
        {
            string URL = GetBaseUrl();
            var headers = HttpContext.Request.Headers;

            // Same key check as UploadVisaDataCsv but against _authKey; an empty key or a
            // mismatched header returns 401.
            if (string.IsNullOrEmpty(_authKey) || headers["APIAuthKey"] != _authKey)
            {
                return Unauthorized(new { message = "Invalid authentication key.", statusCode = 401 });
            }
            try
            {
                // Validate file
                if (file == null || file.Length == 0)
                {
                    // Same file validation as UploadVisaDataCsv.
                    return BadRequest(new { message = "No file uploaded or file is empty.", status = "Failed", statusCode = 400 });
                }

                // Check file extension
                var fileExtension = Path.GetExtension(file.FileName);
                if (!fileExtension.Equals(".csv", StringComparison.OrdinalIgnoreCase))
                {
                    return BadRequest(new { message = "Only CSV files are allowed.", status = "Failed", statusCode = 400 });
                }


                //Save the file
                var fileName = $"VMSVisaData_{DateTime.Now:yyyyMMdd_HHmmss}.csv";
                // Same folder as UploadVisaDataCsv, so uploads from both endpoints share one
                // directory and one naming scheme.
                var uploadsFolder = (HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/VisaDocuments/VMSDocuments".Replace("~", "").Replace("/", "\\")).Replace('\\', System.IO.Path.DirectorySeparatorChar);
                var filePath = Path.Combine(uploadsFolder, fileName);

                using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    // Copied synchronously, since this method is not async.
                    file.CopyTo(fileStream);
                }

                // Bundles what the worker needs, because Thread passes only a single object to its
                // start method.
                CompositeVisaClass CompObj = new()
                {
                    ObjFilePath = filePath,
                    ContextRef = HttpContextHelper.Current,
                    ScopeFactory = _serviceScopeFactory
                };
                // A dedicated thread runs the static ProcessCsvStreamNew with the bundle as its
                // argument.
                Thread VMSCSVThread = new Thread(ProcessCsvStreamNew);
                VMSCSVThread.Start(CompObj);

                do
                {
                    // Polls once a second until the worker ends, so the request does not return
                    // until processing has finished.
                    Thread.Sleep(1000);
                } while (VMSCSVThread.IsAlive);

                // Sent after the worker has ended, so by this point the file has already been
                // processed.
                return Ok(new { message = $"File '{fileName}' uploaded successfully and is being processed.", status = "Success", statusCode = 200 });
            }
            catch (Exception ex)
            {
                // Exceptions thrown on the worker thread are not caught here; only failures on the
                // request thread reach this.
                return StatusCode(500, new { message = "Error processing CSV: " + ex.Message, status = "Failed", statusCode = 500 });
            }
        }



        /// <summary>
        /// Class to pass Required Value to the Thread
        /// </summary>
        internal class CompositeVisaClass
        {
            /// <summary>
            /// Must be non-null, or ProcessCsvStreamNew returns without doing anything.
            /// </summary>
            public HttpContext ContextRef;
            /// <summary>
            /// Used by the worker to open its own scope and get its own RENLERIXContext.
            /// </summary>
            public IServiceScopeFactory ScopeFactory;
            /// <summary>
            /// Full path of the saved CSV file that the worker reads.
            /// </summary>
            public string ObjFilePath = "";
        }

        /// <summary>
        /// To Process the Automation CSV File.
        /// </summary>
        /// <param name="Obj">Composite Class Object</param>
        [ApiExplorerSettings(IgnoreApi = true)]
        private static void ProcessCsvStreamNew(object Obj)
        {
            #region Thread preparation
            // A wrong argument type or any missing member ends the thread silently, with no log
            // file written.
            if (Obj is not CompositeVisaClass CompObj ||
                CompObj.ContextRef == null || CompObj.ObjFilePath == null || CompObj.ScopeFactory == null)
            {
                return;
            }

            var filePath = CompObj.ObjFilePath;
            IServiceScopeFactory serviceScopeFactory = CompObj.ScopeFactory;

            #endregion

            // A new Guid per run gives every run its own log file.
            string logFileName = Guid.NewGuid().ToString() + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            List<string> logMessages = new List<string>();
            try
            {
                logMessages.Add($" {DateTime.Now} Processing started.");
                using (IServiceScope scope = serviceScopeFactory.CreateScope())
                {
                    var dbContext = scope.ServiceProvider.GetRequiredService<RENLERIXContext>();

                    // Reads the saved file line by line as UTF-8.
                    using (StreamReader sr = new StreamReader(filePath, System.Text.Encoding.UTF8))
                    {
                        // The first line is discarded as the header without checking it.
                        sr.ReadLine(); // Read header (skip)

                        // Counts every data line read, including invalid rows and rows that threw,
                        // because it is incremented in the finally block.
                        int RecordLog = 0;
                        string? line = sr.ReadLine();
                        while (RecordLog < 5000 && line != null)
                        {
                            try
                            {
                                var record = ParseCsvLine(line);
                                if (record == null)
                                {
                                    logMessages.Add("Skipping invalid record.");
                                    // continue still runs the finally block, which advances the
                                    // counter and reads the next line, so the loop does not stall
                                    // on a bad row.
                                    continue;
                                }

                                // Not lowercased here; the query lowercases both sides instead,
                                // and the log keeps the original casing.
                                string documentNumber = record.FileNo + "_" + record.PassportNo;
                                // One database query per row, with no filter on booking type; any
                                // passenger whose TicketNo matches is used.
                                var passenger = dbContext.BookPaxDetails.FirstOrDefault(x => x.TicketNo.ToLower() == documentNumber.ToLower());

                                // Rows with no matching passenger are not logged on this path.
                                if (passenger != null)
                                {
                                    // Applies the record and saves it at once, one save per
                                    // matched row.
                                    bool isUpdated = UpdatePassengerDetails(passenger, record, dbContext);
                                    isUpdated = true;
                                    if (isUpdated)
                                    {
                                        #region Update Visa Details
                                        // Built after UpdatePassengerDetails, so the request
                                        // carries the values just saved.
                                        string rqData = VisaServiceBL.GetVisaDetailsUpdateRQ(passenger);
                                        // Sets the session value "ServiceNo" to "0" before the
                                        // back-office call, reaching the session through
                                        // HttpContextHelper.Current.
                                        HttpContextHelper.Current.Session.SetString("ServiceNo", "0");
                                        string tPCode = BackOfficeBL.UpdateVisaDetails(rqData);

                                        // Any reply other than exactly "Success" is logged as a
                                        // failure with the reply text.
                                        if (tPCode == "Success")
                                        {
                                            logMessages.Add($"Successfully updated in STAX: {documentNumber}");
                                        }
                                        else
                                        {
                                            logMessages.Add($"Failed to update in STAX: {documentNumber}. Response: {tPCode}");
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        logMessages.Add("Skipped (No Changes): " + documentNumber);
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                // An error on one row is logged with the raw line, and the finally
                                // block still moves on to the next line.
                                logMessages.Add("Error processing record: " + line + ". Error: " + ex.Message);
                            }
                            finally
                            {
                                RecordLog++;
                                // The next line is read here for every outcome, so rows are never
                                // processed twice.
                                line = sr.ReadLine();
                            }
                        }

                        logMessages.Add($" {DateTime.Now} Processing completed.");

                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the row loop, such as opening the file or creating the
                // scope.
                logMessages.Add($" {DateTime.Now} Error: {ex.Message}");
            }

            finally
            {
                // Write log for each individual thread
                WriteToLogFile(logFileName, logMessages);
            }
        }


        /// <summary>
        /// Call Update Visa Details API
        /// </summary>
        /// <param name="record">Visa Data</param>
        [ApiExplorerSettings(IgnoreApi = true)]
        private async Task CallUpdateVisaDetailsAPI(VisaRecordVM record)
        {
            // Targets the same host that served the current request.
            string url = GetBaseUrl();
            string apiUrl = url + "/api/VMS/UpdateVisaDetails";

            using HttpClient httpClient = new HttpClient();
            // Sends the AuthKey field value as the APIAuthKey header.
            httpClient.DefaultRequestHeaders.Add("APIAuthKey", AuthKey);

            // Serialised with Newtonsoft.Json, using its default property names.
            var jsonContent = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(record), System.Text.Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync(apiUrl, jsonContent);

            // The result is written to the console only; nothing is returned or thrown for a
            // failed status.
            if (response.IsSuccessStatusCode)
            {
                Console.WriteLine("Successfully updated visa details for " + record.FileNo);
            }
            else
            {
                Console.WriteLine($"Failed to update visa details. Status: {response.StatusCode}");
            }
        }


        /// <summary>
        /// Return Base URL
        /// </summary>
        /// <returns>Base URL</returns>
        [ApiExplorerSettings(IgnoreApi = true)]
        public string GetBaseUrl()
        {
            // Taken from the accessor's current HttpContext, so it reflects the request being
            // served.
            var request = _httpContextAccessor.HttpContext?.Request;
            return request.Scheme + "://" + request.Host.Value;
        }

        /// <summary>
        /// Updates a single row of Visa Data
        /// </summary>
        /// <param name="visaRecord">Visa Data Object</param>
        /// <returns>Status</returns>
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> UpdateVisaDetails([FromBody] VisaRecordVM visaRecord)
        {
            // A new Guid per call gives every request its own log file.
            string logFileName = Guid.NewGuid().ToString() + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            List<string> logMessages = new List<string>();

            // Separate id that ties together the database log entries written by GenerateVMSLog
            // for this call.
            Guid guid = Guid.NewGuid();
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            var responses = new List<object>();
            // Name recorded in the database log for this endpoint.
            string MethodName = "UpdateStatusByVisaFileNumberFromVMS";
            string logMessage = "Failed";

            logMessages.Add("Processing started.");

            using IServiceScope scope = _serviceScopeFactory.CreateScope();
            // A fresh scope, so this context is separate from any context the request scope holds.
            var dbContext = scope.ServiceProvider.GetRequiredService<RENLERIXContext>();

            // Checked before authentication, so a null body gets 400 even when the key is wrong;
            // both early returns come before the try block, so the text log file is not written
            // for them.
            if (visaRecord == null)
            {
                logMessage = "No data found in the request.";
                return HandleErrorResponse(visaRecord, responses, stopwatch, logMessage, MethodName, guid, 400);
            }

            var headers = HttpContext.Request.Headers;

            // Same key rule as the CSV endpoints: an empty configured key rejects every call.
            if (string.IsNullOrEmpty(_authKey) || headers["APIAuthKey"] != _authKey)
            {
                logMessage = "Invalid authentication key.";
                return HandleErrorResponse(visaRecord, responses, stopwatch, logMessage, MethodName, guid, 401);
            }

            try
            {
                // Key built from FileNo and PassportNo and lowercased, e.g. "F12" and "AB34" give
                // "f12_ab34", compared with the lowercased TicketNo.
                string documentNumber = (visaRecord.FileNo + "_" + visaRecord.PassportNo).ToLower();
                // Matches any passenger with that TicketNo, with no filter on booking type.
                var passengerDetails = dbContext.BookPaxDetails.FirstOrDefault(x => x.TicketNo.ToLower() == documentNumber);

                if (passengerDetails != null)
                {
                    // Saves every supplied value, but the result is true only when the status
                    // changed, and only then is the back office called.
                    var isUpdated = UpdatePassengerDetails(passengerDetails, visaRecord, dbContext);

                    // A history entry is written for every matched record, changed or not. A null
                    // status is recorded as an empty string.
                    VisaServiceBL.InsertVisaHistoryEntry(passengerDetails.PaxId, (passengerDetails.gdrfad_status ?? "").ToUpper(), "", "Auto", "", "API", "", "");

                    if (isUpdated)
                    {
                        #region Update Visa Details
                        // Built after the save, so the back office receives the new values.
                        string rqData = VisaServiceBL.GetVisaDetailsUpdateRQ(passengerDetails);
                        string tPCode = BackOfficeBL.UpdateVisaDetails(rqData);

                        // Any reply other than exactly "Success" is logged as a failure; the
                        // caller still receives a success entry for the record.
                        if (tPCode == "Success")
                        {
                            logMessages.Add($"Successfully updated in STAX: {documentNumber}");
                        }
                        else
                        {
                            logMessages.Add($"Failed to update in STAX: {documentNumber}. Response: {tPCode}");
                        }
                        #endregion
                    }
                    else
                    {
                        logMessages.Add("Skipped (No Changes): " + documentNumber);
                    }
                    // A matched record always produces a 200 entry, whether or not its status
                    // changed.
                    responses.Add(new
                    {
                        reference = visaRecord.FileNo,
                        message = $"VisaStatus updated successfully for VisaFileNo '{visaRecord.FileNo}'.",
                        status = "Success",
                        statusCode = 200
                    });
                }
                else
                {
                    // An unknown record is reported as a 404 inside the value list while the HTTP
                    // response itself stays 200.
                    responses.Add(new
                    {
                        reference = visaRecord.FileNo,
                        message = $"VisaFileNo '{visaRecord.FileNo}' does not exist in the system.",
                        status = "Failed",
                        statusCode = 404
                    });
                }

                logMessages.Add("Processing completed.");
                stopwatch.Stop();
                logMessage = "Successful";
                var response = new { value = responses, statusCode = 200 };
                // Elapsed time is passed as whole seconds, truncated; e.g. 2.9 seconds is logged
                // as 2.
                GenerateVMSLog(visaRecord, response, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Success,
                               logMessage, MethodName, guid.ToString());
                return Ok(new
                {
                    value = responses,
                    statusCode = 200
                });
            }
            catch (Exception ex)
            {
                logMessage = "An unexpected error occurred: " + ex.Message;
                // The error path logs to the database with Error status and returns 500 with the
                // exception message.
                return HandleErrorResponse(visaRecord, responses, stopwatch, logMessage, MethodName, guid, 500);
            }
            finally
            {
                // Write log for each individual thread
                WriteToLogFile(logFileName, logMessages);
            }
        }

        /// <summary>
        /// Updates the Passenger Details
        /// </summary>
        /// <param name="passengerDetails">Passenger Details</param>
        /// <param name="visaRecord">Visa Data</param>
        /// <returns>Status</returns>
        [ApiExplorerSettings(IgnoreApi = true)]
        private static bool UpdatePassengerDetails(BookPaxDetails passengerDetails, VisaRecordVM visaRecord, RENLERIXContext dbContext)
        {
            // Becomes true only through the status check; the other fields are written without
            // being compared.
            bool isUpdated = false;
            // Empty values never clear stored ones; only supplied values overwrite.
            if (!string.IsNullOrEmpty(visaRecord.ApplicationNo))
            {
                passengerDetails.VisaApplicationNo = visaRecord.ApplicationNo;
            }
            if (!string.IsNullOrEmpty(visaRecord.VisaNo))
            {
                passengerDetails.VisaNO = visaRecord.VisaNo;
            }
            // ToString on a nullable DateTime gives an empty string when it has no value, so this
            // is a has-value check.
            if (!string.IsNullOrEmpty(visaRecord.VisaReceivedDate.ToString()))
            {
                passengerDetails.VisaReceiveDate = visaRecord.VisaReceivedDate;
            }
            if (!string.IsNullOrEmpty(visaRecord.EnterDate.ToString()))
            {
                passengerDetails.VisaEnteredDate = visaRecord.EnterDate;
            }
            if (!string.IsNullOrEmpty(visaRecord.ExitDate.ToString()))
            {
                passengerDetails.VisaExitedDate = visaRecord.ExitDate;
            }
            // A status change is the only change reported to callers, e.g. a new VisaNo with the
            // same status is saved but returns false.
            if (!string.IsNullOrEmpty(visaRecord.Status) && passengerDetails.gdrfad_status != visaRecord.Status)
            {
                passengerDetails.gdrfad_status = visaRecord.Status;
                isUpdated = true;
            }

            // Saves on every call even if nothing changed; the context writes only the changes it
            // tracked.
            dbContext.SaveChanges();
            return isUpdated;
        }

        [ApiExplorerSettings(IgnoreApi = true)]
        private IActionResult HandleErrorResponse(VisaRecordVM visaRecord, List<object> responses,
            Stopwatch stopwatch, string logMessage, string methodName, Guid guid, int statusCode)
        {
            // The same object is logged and returned, so the caller sees exactly the logged
            // message and status code.
            var response = new { message = logMessage, statusCode = statusCode };
            responses.Add(response);
            stopwatch.Stop();
            // The database log receives the whole responses list, while the caller receives only
            // the single object.
            GenerateVMSLog(visaRecord, responses, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Error,
                           logMessage, methodName, guid.ToString());
            return StatusCode(statusCode, response);
        }

        /// <summary>
        /// Writes one entry through DBService for a webhook call; elapsedMilliseconds receives
        /// whole seconds from the callers shown.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        private void GenerateVMSLog(object request, object response, int elapsedMilliseconds, En_ExecutionStatus status, string message,
                                    string methodName, string guid)
        {
            // Serialised with System.Text.Json first, then reformatted below.
            var requestStr = JsonSerializer.Serialize(request);
            var responseStr = JsonSerializer.Serialize(response);
            try
            {
                // Re-parsed with Newtonsoft only to indent the JSON; if parsing fails, the compact
                // strings are kept and logging still proceeds.
                requestStr = Newtonsoft.Json.Linq.JToken.Parse(requestStr).ToString(Newtonsoft.Json.Formatting.Indented);
                responseStr = Newtonsoft.Json.Linq.JToken.Parse(responseStr).ToString(Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception)
            {
            }

            // Records the entry under module VISAWebhook and provider CustomAPI, with the status
            // text and the call's guid.
            DBService.GenerateLog(requestStr, responseStr, elapsedMilliseconds, status.ToString(), En_STP_Module.VISAWebhook.ToString(),
                                  En_Provider.CustomAPI.ToString(), methodName, message, 0, 0, guid.ToString());
        }
    }
}
