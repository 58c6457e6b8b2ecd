/*
 * Receives calls from an external visa management system and writes them into the booking data:
 * batch status updates, visa PDFs pulled from URLs or uploaded as form files or base64,
 * single-record detail updates, supplier changes, clone requests, rate lookups and the status
 * list. Every endpoint compares an APIAuthKey header with a key read from shared configuration,
 * and most locate the passenger row through a ticket number built as the lower-cased
 * "fileNo_passport" pair. UpdateVisaDetails and UploadVisaFileBase64 forward work to another
 * country's portal when the agent code has a route. They tag that call with a FromSTBE header, so
 * the receiving instance handles the work itself instead of forwarding it again. Most paths record
 * request, response, elapsed time and outcome through GenerateVMSLog, and several also append
 * progress lines to a per-request text file through WriteToLogFile.
 */
using HtmlAgilityPack;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VALDEDOR.Admin;
using VALDEDOR.BackOffice;
using VALDEDOR.Visa;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Visa;
using static TalviNex.Visa.VMSModel;
using STPSessionHelper;
using ZendeFen.Areas.Visa.Controllers;
using ZendeFen.Models;
using ZentaVik;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Text.Json;
using Path = System.IO.Path;
using Visa_HomeController = ZendeFen.Areas.Visa.Controllers.HomeController;

namespace ZendeFen.Controllers.ApiController
{
    /// <summary>
    /// Each public action is reached at api/VMS/&lt;action name&gt;. [ApiController] also returns
    /// an automatic 400 when the JSON body cannot be bound, before the action body runs.
    /// </summary>
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class VMSController : ControllerBase
    {
        /// <summary>
        /// Scoped context used by UpdateStatusByVisaFileNumber, UpdateVisaDetails and
        /// UpdatePassengerDetails. Other endpoints open their own STPEntities instead, so a change
        /// tracked here is saved only by a SaveChanges call on this same context.
        /// </summary>
        private readonly MELTAFEN.Data.RENLERIXContext _context;
        private readonly IWebHostEnvironment _hostingEnvironment;
        /// <summary>
        /// Holds the configured key, or an empty string when the setting is missing. With an empty
        /// key HasValidAuthKey rejects every request, so no endpoint that uses it can be reached.
        /// </summary>
        private readonly string? _authKey;


        public VMSController(MELTAFEN.Data.RENLERIXContext context, IWebHostEnvironment hostingEnvironment)
        {
            // Reads the setting once per controller instance, which means once per request, and
            // turns null or empty into "" so later comparisons never see null.
            _authKey = string.IsNullOrEmpty(ObbeMex.Shared.Value("Visa_Apiauthkey")) ? "" : ObbeMex.Shared.Value("Visa_Apiauthkey");
            _context = context;
            _hostingEnvironment = hostingEnvironment;
        }

        /// <summary>
        /// Accepts a request only when a key is configured and the header holds exactly that one
        /// value, compared case-sensitively. A missing header gives an empty StringValues, and a
        /// header sent twice gives two values; neither equals the single configured string, so both
        /// are rejected.
        /// </summary>
        private bool HasValidAuthKey(StringValues providedKey)
        {
            return !string.IsNullOrEmpty(_authKey) && providedKey == _authKey;
        }

        /// <summary>
        /// Updates status and entered and exited dates for a batch of visa file numbers. Each item
        /// gets its own result entry, and the whole batch is committed with one save at the end.
        /// The empty-list check runs before the key check, so an empty body gets a 400 even without
        /// a valid key.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public async Task<IActionResult> UpdateStatusByVisaFileNumber([FromBody] List<UpdateVisaStatusRequest> visaFileNumberList)
        {
            // Serves as the session id under which every log entry of this call is grouped.
            Guid guid = Guid.NewGuid();
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // Collects one result object per item. On an early exit it holds only the single error
            // object, and that object is what gets logged.
            var responses = new List<object>();
            string methodName = "UpdateStatusByVisaFileNumberFromVMS";
            string Message = "Failed";

            // A null list and an empty list are treated the same. The null request is still passed
            // to the log, where it is serialized as JSON null.
            if (visaFileNumberList == null || !visaFileNumberList.Any())
            {
                Message = "No data found in the request.";
                var errorResponse = new { message = Message, statuscode = 400 };
                responses.Add(errorResponse);
                stopwatch.Stop();
                GenerateVMSLog(visaFileNumberList, responses, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, Message, methodName, guid.ToString());
                return BadRequest(errorResponse);
            }
            var r = Request.Headers;
            if (!HasValidAuthKey(r["APIAuthKey"]))
            {
                Message = "Invalid authentication key.";
                var errorResponse = new { message = Message, statuscode = 401 };
                responses.Add(errorResponse);
                stopwatch.Stop();
                GenerateVMSLog(visaFileNumberList, responses, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, Message, methodName, guid.ToString());
                return Unauthorized(errorResponse);
            }

            try
            {
                // Builds the list of non-empty file numbers used in the database filter below.
                // Items without a number still pass through the loop and get their own 400 entry
                // there.
                var visaFileNos = visaFileNumberList.Select(v => v.VisaFileNo).Where(v => !string.IsNullOrEmpty(v)).ToList();
                if (!visaFileNos.Any())
                {
                    Message = "All VisaFileNos are null or empty.";
                    var errorResponse = new { message = Message, statuscode = 400 };
                    responses.Add(errorResponse);
                    stopwatch.Stop();
                    GenerateVMSLog(visaFileNumberList, responses, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, Message, methodName, guid.ToString());
                    return BadRequest(errorResponse);
                }

                // Loads the ids of every booking of type "visa" into memory. The next query then
                // limits passenger rows to those bookings and to the requested file numbers. For
                // example, if the request holds A and B but only A belongs to a visa booking, B
                // gets a 404 entry.
                var visaBookingIds = _context.BookMaster.Where(b => b.BookingType == "visa").Select(b => b.BookingId).ToList();
                var paxDetails = _context.BookPaxDetails.Where(p => visaBookingIds.Contains(p.BookingId) && visaFileNos.Contains(p.VisaFileNo)).ToList();

                foreach (var item in visaFileNumberList)
                {
                    if (string.IsNullOrEmpty(item.VisaFileNo))
                    {
                        responses.Add(new { VisaFileNo = item.VisaFileNo, Message = "VisaFileNo is null or empty.", Status = "Failed", StatusCode = 400 });
                        continue;
                    }

                    // When several passenger rows share a file number, only the first one returned
                    // is updated. When the request repeats a file number, each repeat changes the
                    // same tracked entity, so the values of the last valid item win.
                    var passengerDetails = paxDetails.FirstOrDefault(p => p.VisaFileNo == item.VisaFileNo);
                    if (passengerDetails == null)
                    {
                        responses.Add(new { VisaFileNo = item.VisaFileNo, Message = $"VisaFileNo '{item.VisaFileNo}' does not exist in the system.", Status = "Failed", StatusCode = 404 });
                        continue;
                    }

                    // A status is required, while both dates are optional and are checked only
                    // when present.
                    if (string.IsNullOrEmpty(item.VisaStatus))
                    {
                        responses.Add(new { VisaFileNo = item.VisaFileNo, Message = "VisaStatus is missing or invalid in the request.", Status = "Failed", StatusCode = 400 });
                        continue;
                    }

                    // Validate VisaEnteredDate and VisaExistedDate formats
                    DateTime parsedDate;
                    // Only the exact year-month-day pattern with a four-digit year is accepted. A
                    // value in day/month/year order, or one carrying a time, makes the whole item
                    // fail before any field is changed.
                    if (!string.IsNullOrEmpty(item.VisaEnteredDate) && !DateTime.TryParseExact(item.VisaEnteredDate, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                    {
                        responses.Add(new { VisaFileNo = item.VisaFileNo, Message = "VisaEnteredDate is invalid. Expected format: 'yyyy-MM-dd'.", Status = "Failed", StatusCode = 400 });
                        continue;
                    }

                    // The request property is named VisaExistedDate, but its value ends up in the
                    // entity's VisaExitedDate below.
                    if (!string.IsNullOrEmpty(item.VisaExistedDate) && !DateTime.TryParseExact(item.VisaExistedDate, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                    {
                        responses.Add(new { VisaFileNo = item.VisaFileNo, Message = "VisaExistedDate is invalid. Expected format: 'yyyy-MM-dd'.", Status = "Failed", StatusCode = 400 });
                        continue;
                    }

                    // Fields are assigned only after every check for this item has passed, so a
                    // rejected item leaves its row exactly as it was.
                    passengerDetails.gdrfad_status = item.VisaStatus;
                    if (!string.IsNullOrEmpty(item.VisaEnteredDate))
                        passengerDetails.VisaEnteredDate = DateTime.Parse(item.VisaEnteredDate);
                    if (!string.IsNullOrEmpty(item.VisaExistedDate))
                        passengerDetails.VisaExitedDate = DateTime.Parse(item.VisaExistedDate);

                    // Marks the row as modified. Nothing is written until SaveChangesAsync runs
                    // after the loop.
                    _context.BookPaxDetails.Update(passengerDetails);
                    responses.Add(new { VisaFileNo = item.VisaFileNo, Message = $"VisaStatus updated successfully for VisaFileNo '{item.VisaFileNo}'.", Status = "Success", StatusCode = 200 });
                }

                // One save commits every accepted item together. If it throws, control goes to the
                // catch block, and the caller gets only the 500 message instead of the per-item
                // list.
                await _context.SaveChangesAsync();
                stopwatch.Stop();
                Message = "Successful";
                var result = new { message = responses, statuscode = 200 };
                // The success log records the wrapped result object, while the failure paths log
                // the bare responses list.
                GenerateVMSLog(visaFileNumberList, result, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Success, Message, methodName, guid.ToString());
                return Ok(new { message = responses, statuscode = 200 });
            }
            catch (Exception ex)
            {
                Message = $"An unexpected error occurred: {ex.Message}";
                var errorResponse = new { message = Message, statuscode = 500 };
                responses.Add(errorResponse);
                stopwatch.Stop();
                GenerateVMSLog(visaFileNumberList, responses, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, Message, methodName, guid.ToString());
                return StatusCode(500, errorResponse);
            }
        }


        /// <summary>
        /// For each item, downloads the file at VisaAttachmentPath, checks that it is a visa PDF
        /// for the passenger's ticket, stores it under wwwroot and records its details on the
        /// passenger row. Problems with a single item become result entries; only missing input, a
        /// bad key or a file number missing from any item rejects the whole request.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public async Task<IActionResult> UploadVisaAttachments([FromBody] List<UpdateVisaAttachmentRequest> attachments)
        {
            Guid guid = Guid.NewGuid();
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            var responses = new List<object>();
            string methodName = "UploadVisaAttachmentsFromVMS";
            string Message = "Failed";

            // Validate input
            if (attachments == null || !attachments.Any())
            {
                // The object written to the log carries statuscode 500, while the body returned to
                // the caller carries 400.
                Message = "No data found in the request.";
                var errorResponse = new { message = Message, statuscode = 500 };
                responses.Add(errorResponse);
                stopwatch.Stop();
                GenerateVMSLog(attachments, responses, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, Message, methodName, guid.ToString());
                return BadRequest(new { message = Message, statuscode = 400 });
            }
            var r = Request.Headers;
            if (!HasValidAuthKey(r["APIAuthKey"]))
            {
                Message = "Invalid authentication key.";
                var errorResponse = new { message = Message, statuscode = 500 };
                responses.Add(errorResponse);
                stopwatch.Stop();
                GenerateVMSLog(attachments, responses, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, Message, methodName, guid.ToString());
                return Unauthorized(new { message = Message, statuscode = 401 });
            }

            // Validate each attachment
            if (attachments.Any(a => string.IsNullOrEmpty(a.VisaFileNo)))
            {
                Message = "One or more attachments have a null or empty VisaFileNo.";
                var errorResponse = new { message = Message, statuscode = 500 };
                responses.Add(errorResponse);
                stopwatch.Stop();
                GenerateVMSLog(attachments, responses, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, Message, methodName, guid.ToString());
                return BadRequest(new { message = Message, statuscode = 400 });
            }

            try
            {
                // One context covers the whole batch. ProcessAttachment only changes tracked rows,
                // and the single SaveChanges below writes them all at once. Files are written to
                // disk item by item before that save, so if the save throws, the files stay on
                // disk while the rows stay unchanged.
                using (var ctx = new STPEntities())
                {
                    // Items run one after another, so each download finishes before the next one
                    // starts.
                    foreach (var attachment in attachments)
                    {
                        var response = await ProcessAttachment(ctx, attachment);
                        responses.Add(response);
                    }

                    ctx.SaveChanges();

                    Message = "Successful";
                    var result = new { message = responses, statuscode = 200 };
                    stopwatch.Stop();
                    GenerateVMSLog(attachments, result, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Success, Message, methodName, guid.ToString());

                    return Ok(new { message = responses, statuscode = 200 });
                }
            }
            catch (Exception ex)
            {
                Message = $"An unexpected error occurred: {ex.Message}";
                var errorResponse = new { message = Message, statuscode = 500 };
                responses.Add(errorResponse);
                stopwatch.Stop();
                GenerateVMSLog(attachments, responses, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, Message, methodName, guid.ToString());
                return StatusCode(500, new { message = Message, statuscode = 500 });
            }
        }



        /// <summary>
        /// Runs the steps for one attachment and returns a result object instead of throwing, so
        /// one bad item cannot stop the batch. It changes the passenger entity but never saves; the
        /// caller's SaveChanges persists the change.
        /// </summary>
        private async Task<object> ProcessAttachment(STPEntities ctx, UpdateVisaAttachmentRequest attachment)
        {
            // Validate VisaAttachmentPath
            if (string.IsNullOrEmpty(attachment.VisaAttachmentPath))
            {
                return new { VisaFileNo = attachment.VisaFileNo, Message = "VisaAttachmentPath is null or empty", Status = "Failed", StatusCode = 400 };
            }

            try
            {
                // Step 1: Fetch Booking ID and Ticket Number from Visa File Number
                var bookPaxDetails = ctx.BookPaxDetails.FirstOrDefault(x => x.VisaFileNo == attachment.VisaFileNo);

                // The ticket number is required because both the stored file name and the PDF text
                // check depend on it.
                if (bookPaxDetails == null || string.IsNullOrEmpty(bookPaxDetails.TicketNo))
                {
                    return new { VisaFileNo = attachment.VisaFileNo, Message = $"Invalid VisaFileNo {attachment.VisaFileNo} or no ticket number found", Status = "Failed", StatusCode = 400 };
                }

                // Step 2: Download file from URL
                var fileBytes = await DownloadFileFromUrl(attachment.VisaAttachmentPath);
                // DownloadFileFromUrl returns null on any failure. An empty body is treated the
                // same way, so nothing is written for it.
                if (fileBytes == null || fileBytes.Length == 0)
                {
                    return new { VisaFileNo = attachment.VisaFileNo, Message = $"Could not download file for VisaFileNo {attachment.VisaFileNo}", Status = "Failed", StatusCode = 400 };
                }

                // Step 3: Construct File Name
                string fileName = $"Visa_{bookPaxDetails.TicketNo.Replace("/", "")}.pdf";
                // For a ticket number "AB/12", the slash is removed and the file becomes
                // wwwroot/VisaDownload/Visa_AB12.pdf. An existing file with that name is
                // overwritten.
                string filePath = GetFilePath("Visa", fileName);

                // Step 4: Verify PDF Content
                var verificationResult = VerifyPdfContent(fileBytes, bookPaxDetails.TicketNo, "Visa", out var PDFText, out var validityDate, out var fileNumber, out var uidNumber);
                // The file is written and the row changed only when verification passes. The
                // extracted PDFText is not used afterwards.
                if (verificationResult)
                {
                    // Step 5: Save the File
                    await System.IO.File.WriteAllBytesAsync(filePath, fileBytes);

                    // Step 6: Update Booking Details in Database
                    UpdateBookPaxDetails(bookPaxDetails, fileName, "Visa", validityDate, fileNumber, uidNumber);

                    return new { VisaFileNo = attachment.VisaFileNo, Message = $"File for VisaFileNo {attachment.VisaFileNo} processed successfully", Status = "Success", StatusCode = 200 };
                }
                else
                {
                    return new { VisaFileNo = attachment.VisaFileNo, Message = $"File verification failed for VisaFileNo {attachment.VisaFileNo}", Status = "Failed", StatusCode = 400 };
                }
            }
            catch (Exception ex)
            {
                // Any exception, for example a failed write because the target folder is missing,
                // becomes a 500 entry for this item only.
                return new { VisaFileNo = attachment.VisaFileNo, Message = $"An internal server error for VisaFileNo {attachment.VisaFileNo}: {ex.Message}", Status = "Failed", StatusCode = 500 };
            }
        }

        /// <summary>
        /// Creates a new HttpClient for each call and disposes it afterwards. GetByteArrayAsync
        /// throws on a non-success status, on a malformed URL and on network errors, and every one
        /// of these is turned into a null result.
        /// </summary>
        private async Task<byte[]> DownloadFileFromUrl(string fileUrl)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    return await client.GetByteArrayAsync(fileUrl);
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Only "Visa" maps to VisaDownload; any other type goes to VisaPostedApplication. The
        /// folder is not created here, so writing fails when it does not exist.
        /// </summary>
        private string GetFilePath(string fileType, string fileName)
        {
            // Define path based on file type
            string directoryPath = fileType == "Visa"
                ? Path.Combine(_hostingEnvironment.WebRootPath, "VisaDownload")
                : Path.Combine(_hostingEnvironment.WebRootPath, "VisaPostedApplication");

            return Path.Combine(directoryPath, fileName);
        }

        /// <summary>
        /// Extracts the text of page 1 only and passes when that text contains the ticket number
        /// plus "eVisa" for the Visa type, or "Application Form" for VisaPostedApplication. Both
        /// checks are case-sensitive. The out values are set before the try block, so callers
        /// always get defined values even when the result is false.
        /// </summary>
        private bool VerifyPdfContent(byte[] fileBytes, string ticketNo, string fileType, out string PDFText, out DateTime? validityDate, out string fileNumber, out string uidNumber)
        {
            PDFText = string.Empty;
            validityDate = null;
            fileNumber = string.Empty;
            uidNumber = string.Empty;

            try
            {
                using (var reader = new PdfReader(new MemoryStream(fileBytes)))
                {
                    ITextExtractionStrategy strategy = new SimpleTextExtractionStrategy();
                    PDFText = PdfTextExtractor.GetTextFromPage(reader, 1, strategy);
                }

                if (!string.IsNullOrEmpty(PDFText))
                {
                    // The line array feeds the fixed-position extractors below, which read the
                    // page by line position.
                    var pdfLines = PDFText.Split('\n');
                    var index = PDFText.IndexOf(ticketNo); // Ensures the ticket number is in the PDF

                    if (index != -1 && fileType == "Visa" && PDFText.Contains("eVisa"))
                    {
                        // These extracted values do not affect the result. A null date or an empty
                        // file number still returns true, and the empty or null values are then
                        // written to the row.
                        validityDate = ExtractValidityDate(pdfLines);
                        fileNumber = ExtractFileNumber(pdfLines);
                        uidNumber = ExtractUIDNumber(pdfLines);
                        return true;
                    }
                    else if (index != -1 && fileType == "VisaPostedApplication" && PDFText.Contains("Application Form"))
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }

            // Reached when the text is empty, the ticket number or marker word is missing, the
            // fileType is neither of the two, or reading the PDF threw. Exceptions thrown by the
            // extractors also end here.
            return false;
        }

        /// <summary>
        /// Reads element 14, the fifteenth line, takes the text after its first colon, trims it and
        /// converts it using the current culture. For "label : value" the result is "value". Too
        /// few lines, no colon or text that is not a date all give null.
        /// </summary>
        private DateTime? ExtractValidityDate(string[] pdfLines)
        {
            try
            {
                return Convert.ToDateTime(pdfLines[14].Split(':')[1].Trim());
            }
            catch { return null; }
        }

        /// <summary>
        /// Reads element 9, the tenth line, and removes every space and asterisk, so "*12 34*"
        /// becomes "1234". If the text has fewer lines, the result is an empty string.
        /// </summary>
        private string ExtractFileNumber(string[] pdfLines)
        {
            try
            {
                return pdfLines[9].Replace(" ", "").Replace("*", "");
            }
            catch { return string.Empty; }
        }

        /// <summary>
        /// Uses the first line containing "U.I.D. No" and returns the trimmed text between its
        /// first and second colon, so "U.I.D. No: 123" gives "123". A matching line without a colon
        /// throws here, and VerifyPdfContent turns that into a failed verification.
        /// </summary>
        private string ExtractUIDNumber(string[] pdfLines)
        {
            foreach (var line in pdfLines.Where(line => line.Contains("U.I.D. No")))
            {
                return line.Split(':')[1].Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Only sets properties and never saves. For "Visa" all four fields are overwritten,
        /// including with a null date or an empty number. Any type other than the two named leaves
        /// the row untouched.
        /// </summary>
        private void UpdateBookPaxDetails(BookPaxDetails bookPaxDetails, string fileName, string fileType, DateTime? validityDate, string fileNumber, string uidNumber)
        {
            if (fileType == "Visa")
            {
                bookPaxDetails.Visa_ConfirmVisa = fileName;
                bookPaxDetails.VisaValidityDate = validityDate;
                bookPaxDetails.VisaUIDNumber = uidNumber;
                bookPaxDetails.VisaCurrentFileNo = fileNumber;
            }
            else if (fileType == "VisaPostedApplication")
            {
                bookPaxDetails.Visa_PostedApplication = fileName;
            }
        }


        /// <summary>
        /// Accepts one PDF as multipart form data and finds the passenger whose ticket number
        /// matches "VisaFileNo_PassPortNo" case-insensitively. For example, F1 and P9 give "f1_p9".
        /// The key is checked before anything else, and every outcome is answered with a real HTTP
        /// status rather than a wrapped 200.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> UploadVisaAttchment([FromForm] string VisaFileNo, [FromForm] string VisaNumber = "", [FromForm] string PassPortNo = "")
        {
            HttpContext ctx = HttpContext;
            IHeaderDictionary headers = ctx.Request.Headers;
            // type is always "Visa", so each comparison with the Visa name further down is true on
            // this path.
            string type = $"{En_BookingType.Visa.ToString()}";

            if (HasValidAuthKey(headers["APIAuthKey"]))
            {
                try
                {
                    // Only the first uploaded file is looked at; any other files in the form are
                    // ignored.
                    var file = Request.Form.Files.FirstOrDefault();
                    if (file == null || file.Length == 0)
                    {
                        return BadRequest(new
                        {
                            VisaFileNo = VisaFileNo,
                            Message = "No file found in the request",
                            Status = "Error",
                            StatusCode = 400
                        });
                    }

                    // The declared content type and the file extension must both say PDF. Whether
                    // the bytes really form a PDF is only found out by the text extraction below.
                    if (file.ContentType != "application/pdf" || !Path.GetExtension(file.FileName).Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                    {
                        return BadRequest(new
                        {
                            VisaFileNo = VisaFileNo,
                            Message = "Only PDF files are allowed.",
                            Status = "Error",
                            StatusCode = 400
                        });
                    }

                    string ticketNo = "";
                    string virtualPath = "";
                    // With PassPortNo left at its default, the key becomes "f1_", which matches
                    // only a ticket number ending in an underscore.
                    string documentNo = (VisaFileNo + "_" + PassPortNo).ToLower();

                    using (var entities = new STPEntities())
                    {
                        // Lower-cases the stored ticket number inside the query, so the match
                        // ignores case. When several rows match, the first one returned is used.
                        var paxDetail = entities.BookPaxDetails
                                           .Where(x => x.TicketNo.ToLower() == documentNo)
                                           .FirstOrDefault();
                        if (paxDetail != null && !string.IsNullOrEmpty(paxDetail.TicketNo))
                        {
                            // Slashes are removed so the ticket number can be used in a file name.
                            ticketNo = paxDetail.TicketNo.Replace("/", "");
                            string fileName = $"{type}_{ticketNo}.pdf";
                            // The folder is not created here. If VisaDownload is missing,
                            // FileStream throws and the outer catch returns 500.
                            virtualPath = Path.Combine(_hostingEnvironment.WebRootPath, "VisaDownload", fileName);

                            string content = string.Empty;
                            bool isValidFile = false;
                            DateTime? ValidityDate = null;
                            string fileNumber = "";
                            string uidNumber = "";

                            try
                            {
                                using (PdfReader pdfReader = new PdfReader(file.OpenReadStream()))
                                {
                                    ITextExtractionStrategy strategy = new SimpleTextExtractionStrategy();
                                    content = PdfTextExtractor.GetTextFromPage(pdfReader, 1, strategy);
                                }

                                if (!string.IsNullOrEmpty(content))
                                {
                                    string[] lines = content.Split('\n');
                                    if (type == En_BookingType.Visa.ToString())
                                    {
                                        // "eVisa" must appear somewhere but not at the very start.
                                        // Text that begins with "eVisa" gives index 0 and so fails
                                        // verification, exactly like text that does not contain it
                                        // at all.
                                        if (content.IndexOf("eVisa") != 0 && content.IndexOf("eVisa") != -1)
                                            isValidFile = true;
                                        // Unlike ExtractValidityDate, this splits the text after
                                        // the colon on spaces and takes element 1. For "label: D
                                        // T" the split of " D T" gives "", "D" and "T", so "D" is
                                        // converted. A failure leaves ValidityDate null.
                                        try { ValidityDate = Convert.ToDateTime(lines[14].Split(':')[1].Split(' ')[1]); } catch { }
                                        // Same rule as ExtractFileNumber: the tenth line with
                                        // spaces and asterisks removed, or "" when the text has
                                        // fewer lines.
                                        try { fileNumber = lines[9].Replace(" ", "").Replace("*", ""); } catch { }
                                        // Takes the text between the first and second colon of the
                                        // first "U.I.D. No" line. Unlike ExtractUIDNumber, an
                                        // exception here only leaves uidNumber empty and does not
                                        // fail verification.
                                        try
                                        {
                                            foreach (var line in lines)
                                                if (line.Contains("U.I.D. No")) { uidNumber = line.Split(':')[1].Trim(); break; }
                                        }
                                        catch { }
                                    }
                                }
                            }
                            catch { }

                            if (!isValidFile)
                            {
                                return BadRequest(new
                                {
                                    VisaFileNo = VisaFileNo,
                                    Message = "File verification failed",
                                    Status = "Error",
                                    StatusCode = 400
                                });
                            }

                            // Always true at this point, because an invalid file has already
                            // returned above.
                            if (isValidFile)
                            {
                                // FileMode.Create replaces any earlier visa file for the same
                                // ticket number.
                                using (var stream = new FileStream(virtualPath, FileMode.Create))
                                {
                                    file.CopyTo(stream);
                                }

                                if (type == En_BookingType.Visa.ToString())
                                {
                                    paxDetail.Visa_ConfirmVisa = fileName;
                                    // A missing validity date is replaced by a fixed fallback
                                    // value, so the column is always written with a date.
                                    if (ValidityDate == null)
                                    {
                                        ValidityDate = new DateTime(1753, 1, 1);
                                    }
                                    paxDetail.VisaValidityDate = Convert.ToDateTime(ValidityDate);
                                    paxDetail.VisaUIDNumber = uidNumber;
                                    // The current file number and visa number are overwritten only
                                    // when a non-empty value is available, so existing values
                                    // survive.
                                    if (!string.IsNullOrEmpty(fileNumber)) paxDetail.VisaCurrentFileNo = fileNumber;
                                    if (!string.IsNullOrEmpty(VisaNumber)) paxDetail.VisaNO = VisaNumber;
                                }
                            }

                            // Saved only after the file is on disk; if the save throws, the new
                            // file stays in place.
                            entities.SaveChanges();

                            // Runs only after the row has been saved. The controller instance is
                            // created directly, without a request context. An exception from this
                            // call produces the 500 response even though the file and the row are
                            // already stored.
                            Visa_HomeController vhc = new Visa_HomeController();
                            vhc.CreateSendVisaEmail();

                            return Ok(new
                            {
                                VisaFileNo = VisaFileNo,
                                Message = $"Visa status updated successfully for VisaFileNo '{VisaFileNo}'.",
                                Status = "Success",
                                StatusCode = 200
                            });
                        }
                        else
                        {
                            // No passenger matched the built ticket number, so nothing was
                            // written.
                            return NotFound(new
                            {
                                VisaFileNo = VisaFileNo,
                                Message = "Record not found",
                                Status = "Error",
                                StatusCode = 404
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    return StatusCode(500, new
                    {
                        VisaFileNo = VisaFileNo,
                        Message = ex.Message,
                        Status = "Error",
                        StatusCode = 500
                    });
                }
            }
            else
            {
                return Unauthorized(new
                {
                    VisaFileNo = VisaFileNo,
                    Message = "Invalid authentication key",
                    Status = "Error",
                    StatusCode = 401
                });
            }
        }

        /// <summary>
        /// Handles one visa record. It has no HTTP verb attribute, so the route accepts any method;
        /// SendVisaToOtherCountry reaches it with POST. The steps run in this order: null check,
        /// key check, optional forwarding, status validation, passenger update, history entry,
        /// back-office sync, email, optional ban clone, logging. Error paths go through
        /// HandleErrorResponse and therefore return HTTP 200 with the error inside the body.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult UpdateVisaDetails([FromBody] VisaRecordVM visaRecord)
        {
            // Create a file name using GUID and the current date
            string fileName = Guid.NewGuid().ToString() + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            // Kept so the Visa controller used for the ban clone can be initialized with this
            // request's context.
            HttpContext ctx = HttpContext;
            // Progress lines for the text log file written in the finally block.
            List<string> messages = new List<string>();
            Guid guid = Guid.NewGuid();
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            var responses = new List<object>();
            // Logged under the same method name as UpdateStatusByVisaFileNumber, so log entries
            // from both endpoints share this name.
            string methodName = "UpdateStatusByVisaFileNumberFromVMS";
            string Message = "Failed";
            messages.Add("Processing started.");
            // Checked before the key, so a null body gets the no-data error even without a valid
            // key.
            if (visaRecord == null)
            {
                Message = "No data found in the request.";
                return HandleErrorResponse(visaRecord,responses, stopwatch, Message, methodName, guid, 400);
            }
            // The passenger lookup key and the log session id. For example, FileNo "F1" and
            // PassportNo "P9" give "f1_p9".
            string documentNo = (visaRecord.FileNo + "_" + visaRecord.PassportNo).ToLower();
            var r = HttpContext.Request.Headers;
            if (!HasValidAuthKey(r["APIAuthKey"]))
            {
                Message = "Invalid authentication key.";
                return HandleErrorResponse(visaRecord, responses, stopwatch, Message, methodName, guid, 401, documentNo);
            }
            
            // Only the presence of the header counts; its value is ignored. A forwarded call
            // carries it, so the receiving instance handles the record locally and does not
            // forward it again.
            var fromSTBE = HttpContext.Request.Headers.ContainsKey("FromSTBE");
            // A null route means the record belongs to this instance and is processed locally.
            var route = CountryPortalMappingBL.GetCountryRoute(visaRecord.AgentCode);

            // The remote result is returned unchanged and logged as Success whatever it contains.
            // The log session id becomes "<CountryCode>_<documentNo>", for example "XX_f1_p9"; it
            // falls back to documentNo when the route has no country code, and to the guid when
            // documentNo is empty.
            if (route != null && !fromSTBE)
            {
                // Forward to different country
                var result = SendVisaToOtherCountry(route, visaRecord);
                stopwatch.Stop();
                GenerateVMSLog(
                    visaRecord,
                    result,
                    (int)stopwatch.Elapsed.TotalSeconds,
                    En_ExecutionStatus.Success,
                    $"Forwarded to {route.CountryCode}",
                    methodName,
                    !string.IsNullOrEmpty(documentNo)
                        ? (!string.IsNullOrEmpty(route.CountryCode) ? $"{route.CountryCode}_{documentNo}" : documentNo)
                        : guid.ToString()
                );
                return Ok(result);
            }

            // The incoming status must map to a known status code. If it does not, the resource
            // message with #RequestedStatus# replaced by the sent status is returned with inner
            // status code 401, inside an HTTP 200 response.
            if (string.IsNullOrEmpty(VisaStatusMasterBL.FetchStatusCodebyVMSStatus(visaRecord.Status)))
            {
                Message = Resources.GetResourceString("Visa.Error.UpdateStatusAPI.InvalidVisaStatus", true, "All").Replace("#RequestedStatus#", visaRecord.Status);
                return HandleErrorResponse(visaRecord, responses, stopwatch, Message, methodName, guid, 401, documentNo);
            }
            try
            {
                // Looked up through _context, the same context UpdatePassengerDetails saves, so
                // the assignments made there are persisted.
                var paxDetail = _context.BookPaxDetails.FirstOrDefault(p => p.TicketNo.ToLower() == documentNo);
                if (paxDetail != null)
                {
                    // The previous status is captured before the update so that the history entry
                    // and the email both receive the old value.
                    var oldDetails = paxDetail.gdrfad_status;
                    bool isUpdated = UpdatePassengerDetails(paxDetail, visaRecord);

                    // A history entry is inserted on every call for a known passenger, even when
                    // no field changed.
                    VisaServiceBL.InsertVisaHistoryEntry(paxDetail.PaxId, visaRecord.Status, visaRecord.StatusRemark, "Auto", "", "API", "", oldDetails);

                    // Back-office sync and email run only when at least one field was copied and
                    // saved.
                    if (isUpdated)
                    {
                        // Reloads the passenger by id after the save, so the request sent to the
                        // back office reflects the stored values.
                        var updatedPaxDetail = VALDEDOR.BookingBL.FetchPaxDetailsByPaxId(paxDetail.PaxId);
                        string reqRQ = VisaServiceBL.GetVisaDetailsUpdateRQ(updatedPaxDetail);
                        // Call BackOfficeBL method
                        string response = BackOfficeBL.UpdateVisaDetails(reqRQ);
                        // An email failure is ignored and does not change the response or the
                        // back-office result.
                        try
                        {
                            // Send Email
                            VALDEDOR.BookingBL.SendEmailVisaStatusChange(paxDetail.PaxId, oldDetails);
                        }
                        catch (Exception)
                        {

                        }
                        // The back-office outcome appears only in the text log. The response
                        // reports success either way.
                        if (response == "Success")
                        {
                            messages.Add("Successfully updated in STAX: " + documentNo);
                        }
                        else
                        {
                            messages.Add($"Failed to update in STAX: {documentNo}. Response: {response}");
                        }
                    }
                    else
                    {
                        messages.Add("Skipped (No Changes): " + documentNo);
                    }


                    #region Visa Ban Clone
                    // Runs when a ban file number is present. The Visa controller is initialized
                    // with the current request context because VMSBanClone drives its
                    // session-based booking steps. The returned string is not used, but an
                    // exception from the clone reaches the catch block after the passenger changes
                    // have already been saved.
                    if (!string.IsNullOrEmpty(visaRecord.BanVisaFileNO))
                    {
                        Visa_HomeController Visa = new Visa_HomeController();
                        Visa.InitializeController(ctx);
                        string b = VMSBanClone(visaRecord, Visa);
                    }
                    #endregion


                    // Add success response
                    responses.Add(new { VisaFileNo = visaRecord.FileNo, Message = $"VisaStatus updated successfully for VisaFileNo '{visaRecord.FileNo}'.", Status = "Success", StatusCode = 200 });

                }
                else
                {
                    // An unknown document still produces HTTP 200, with a 404 entry in the list.
                    responses.Add(new { VisaFileNo = visaRecord.FileNo, Message = $"VisaFileNo '{visaRecord.FileNo}' does not exist in the system.", Status = "Failed", StatusCode = 404 });
                }
                messages.Add("Processing completed.");
                stopwatch.Stop();
                Message = "Successful";
                var result = new { message = responses, statuscode = 200 };
                // The session id is documentNo whenever it is non-empty, so logs can be looked up
                // by passenger.
                GenerateVMSLog(visaRecord, result, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Success, Message, methodName, !string.IsNullOrEmpty(documentNo) ? documentNo : guid.ToString());
                return Ok(new { message = responses, statuscode = 200 });
            }
            catch (Exception ex)
            {
                Message = $"An unexpected error occurred: {ex.Message}";
                return HandleErrorResponse(visaRecord, responses, stopwatch, Message, methodName, guid, 500, documentNo);
            }
            finally
            {
                // Runs only for paths that reached the try block. The earlier returns for a null
                // body, a bad key, forwarding and an invalid status write no text log.
                WriteToLogFile(fileName, messages);
            }
        }

        /// <summary>
        /// Posts the record as JSON to the route's /api/VMS/UpdateVisaDetails with the route's own
        /// key and the FromSTBE marker, and blocks on .Result until the reply arrives. A
        /// non-success reply is not an error here: its body is deserialized as it is. Only an
        /// exception produces the substitute result with an outer StatusCode of 200 and one failed
        /// item carrying 500.
        /// </summary>
        private STBEForwardResult SendVisaToOtherCountry(CountryPortalMapping route, VisaRecordVM visaRecord)
        {
            using (var client = new HttpClient())
            {
                System.Diagnostics.Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                string json = Newtonsoft.Json.JsonConvert.SerializeObject(visaRecord);
                // Trailing slashes are removed from the route URL so the path does not contain a
                // double slash.
                var request = new HttpRequestMessage(HttpMethod.Post, $"{route.URL.TrimEnd('/')}/api/VMS/UpdateVisaDetails");
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                request.Headers.Add("APIAuthKey", route.AuthKey);
                request.Headers.Add("FromSTBE", "UAE");
                request.Headers.Add("User-Agent", "STBE-Sync-Service");

                try
                {
                    var response = client.SendAsync(request).Result;
                    var content = response.Content.ReadAsStringAsync().Result;
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<STBEForwardResult>(content);
                }
                catch (Exception)
                {
                    return new STBEForwardResult
                    {
                        StatusCode = 200,
                        Responses = new List<STBEForwardItem>
        {
            new STBEForwardItem
            {
                VisaFileNo = visaRecord.FileNo,
                Message = $"Failed to connect {route.CountryCode} STBE",
                Status = "Failed",
                StatusCode = 500
            }
        }
                    };
                }
            }
        }


        /// <summary>
        /// Copies every non-empty field of the record onto the passenger and saves through _context
        /// when anything was copied. The return value tells the caller whether back-office sync and
        /// email should run. Empty fields never clear existing values. Note the mapping: VisaNo
        /// goes to VisaCurrentFileNo and PaymentRefNo goes to ImmigrationRVNo.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        private bool UpdatePassengerDetails(BookPaxDetails passengerDetails, VisaRecordVM visaRecord)
        {
            bool isUpdated = false;

            if (!string.IsNullOrEmpty(visaRecord.ApplicationNo))
            {
                passengerDetails.VisaApplicationNo = visaRecord.ApplicationNo;
                isUpdated = true;
            }

            if (!string.IsNullOrEmpty(visaRecord.VisaNo))
            {
                passengerDetails.VisaCurrentFileNo = visaRecord.VisaNo;
                isUpdated = true;
            }

            if (!string.IsNullOrEmpty(visaRecord.PaymentRefNo))
            {
                passengerDetails.ImmigrationRVNo = visaRecord.PaymentRefNo;
                isUpdated = true;
            }
            if (!string.IsNullOrEmpty(visaRecord.DepositIIMID))
            {
                passengerDetails.DepositIIMID = visaRecord.DepositIIMID;
                isUpdated = true;
            }
            if (!string.IsNullOrEmpty(visaRecord.DepositTrackingNo))
            {
                passengerDetails.DepositTrackingNo = visaRecord.DepositTrackingNo;
                isUpdated = true;
            }

            // The date checks test the value's string form; a nullable date without a value has an
            // empty string form, so it is skipped and the stored date is kept.
            if (!string.IsNullOrEmpty(visaRecord.VisaReceivedDate.ToString()))
            {
                passengerDetails.VisaReceiveDate = visaRecord.VisaReceivedDate;
                isUpdated = true;
            }

            if (!string.IsNullOrEmpty(visaRecord.EnterDate.ToString()))
            {
                passengerDetails.VisaEnteredDate = visaRecord.EnterDate;
                isUpdated = true;
            }

            if (!string.IsNullOrEmpty(visaRecord.ExitDate.ToString()))
            {
                passengerDetails.VisaExitedDate = visaRecord.ExitDate;
                isUpdated = true;
            }

            if (!string.IsNullOrEmpty(visaRecord.Status))
            {
                passengerDetails.gdrfad_status = visaRecord.Status;
                isUpdated = true;
            }
            if (!string.IsNullOrEmpty(visaRecord.StatusRemark))
            {
                passengerDetails.VisaRemark = visaRecord.StatusRemark;
                isUpdated = true;
            }

            // Save changes only if there are updates
            if (isUpdated)
            {
                // Saves every change tracked by _context, not only this passenger's, at this point
                // in UpdateVisaDetails.
                _context.SaveChanges();
            }
            return isUpdated;
        }

        /// <summary>
        /// Builds the error object with SessionID set to documentNo, or to the guid when documentNo
        /// is empty, then stops the timer and logs. A logging failure is only printed to the
        /// console. The HTTP result is always 200 with statuscode 200, so callers must read the
        /// inner StatusCode to see the real outcome.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        private IActionResult HandleErrorResponse<T>(T vereCord, List<object> responses, Stopwatch stopwatch, string logMessage, string methodName, Guid guid, int statusCode, string documentNo = "")
        {
            var errorResponse = new { Message = logMessage, Status = "Error", StatusCode = statusCode, SessionID = !string.IsNullOrEmpty(documentNo) ? documentNo : guid.ToString() };
            responses.Add(errorResponse);

            stopwatch.Stop();
            try
            {
                GenerateVMSLog(vereCord, errorResponse, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, logMessage, methodName, errorResponse.SessionID);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Log error: " + ex.Message);
            }


            return Ok(new { message = errorResponse, statuscode = 200 });
        }

        /// <summary>
        /// Serializes both objects with System.Text.Json and then re-indents them with Newtonsoft.
        /// If re-parsing fails, the compact text is kept. Callers pass whole seconds truncated from
        /// the stopwatch in elapsedMilliseconds. Every entry is tagged with the Visa module and the
        /// VMS provider.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        private void GenerateVMSLog(object request, object response, int elapsedMilliseconds, En_ExecutionStatus status, string message, string methodName, string guid)
        {
            string requestDetails = System.Text.Json.JsonSerializer.Serialize(request);
            string responseDetails = System.Text.Json.JsonSerializer.Serialize(response);
            try
            {
                requestDetails = JToken.Parse(requestDetails).ToString(Formatting.Indented);
                responseDetails = JToken.Parse(responseDetails).ToString(Formatting.Indented);
            }
            catch (Exception) { }

            ObbeMex.DBService.GenerateLog(requestDetails, responseDetails, elapsedMilliseconds, status.ToString(), En_STP_Module.Visa.ToString(), En_Provider.VMS.ToString(), methodName, message, guid: guid.ToString());
        }

        /// <summary>
        /// Appends each message, prefixed with the current local time, to
        /// ContentRoot/wwwroot/ServiceRQRS/MyLogs/&lt;FileName&gt;. The file is created if needed,
        /// but the folder is not, and any error is only printed to the console.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        public static void WriteToLogFile(string FileName, List<string> messages)
        {
            try
            {
                string appRoot = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath;
                string wwwroot = Path.Combine(appRoot, "wwwroot", "ServiceRQRS", "MyLogs");
                string fileName = Path.Combine(wwwroot, FileName);

                System.IO.File.AppendAllLines(fileName, messages.Select(m => $"{DateTime.Now}, {m}"));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Logging Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Stores visa or insurance files sent as base64, one passenger per item. Items whose agent
        /// code has a route are grouped and forwarded per country; the rest are handled here. Every
        /// outcome, including a bad key or a null body, returns HTTP 200 with a message array whose
        /// entries carry their own Status, and local entries are tagged with CountryCode "UAE".
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> UploadVisaFileBase64([FromBody] List<DownloadVisaFile> downloadVisaList)
        {

            var headers = HttpContext.Request.Headers;
            List<object> responses = new List<object>();
            string methodName = "UploadVisaFileBase64ByVisaFileNumberFromVMS";
            Stopwatch stopwatch = Stopwatch.StartNew();
            Guid guid = Guid.NewGuid();

            // The key is checked before the null check here, and both failures are logged with
            // zero elapsed time.
            if (!HasValidAuthKey(headers["APIAuthKey"]))
            {
                var response = new { Message = "Invalid API key", Status = "Error", StatusCode = 401 };
                GenerateVMSLog(downloadVisaList, response, 0, En_ExecutionStatus.Failure, "Invalid API key", methodName, guid.ToString());
                return Ok(new { statuscode = 200, message = (new[] { response }) });
            }

            if (downloadVisaList == null)
            {
                var response = new { Message = "No data found in the request.", Status = "Error", StatusCode = 400 };
                GenerateVMSLog(downloadVisaList, response, 0, En_ExecutionStatus.Failure, "No data found in the request.", methodName, guid.ToString());
                return Ok(new { statuscode = 200, message = (new[] { response }) });
            }
            // Builds a distinct list of lower-cased "fileNo_passport" values that serves as the
            // log session id. For example, f1_p9, f1_p9 and f2_p3 give "f1_p9, f2_p3".
            List<string> currentDocsList = new List<string>();

            foreach (var item in downloadVisaList)
            {
                var currentDoc = $"{item.VisaFileNo}_{item.PassPortNo}".ToLower();
                if (!currentDocsList.Contains(currentDoc))
                    currentDocsList.Add(currentDoc);
            }
            string currentDocs = string.Join(", ", currentDocsList);

            // Validation for DocumentType null or blank
            if (downloadVisaList.Any(x => (string.IsNullOrWhiteSpace(x.DocumentType))))
            {
                var response = new { Message = "DocumentType cannot be null or blank.", Status = "Error", StatusCode = 400 };
                GenerateVMSLog(downloadVisaList, response, 0, En_ExecutionStatus.Failure, "Invalid DocumentType", methodName, !string.IsNullOrEmpty(currentDocs) ? currentDocs : guid.ToString());
                return Ok(new { statuscode = 200, message = (new[] { response }) });
            }
            var fromSTBE = HttpContext.Request.Headers.ContainsKey("FromSTBE");
            var localList = new List<DownloadVisaFile>();
            var forwardMap = new Dictionary<string, List<DownloadVisaFile>>();
            using (var ctx = new STPEntities())
            {
                // Groups items by route country code. Without the FromSTBE header, every routed
                // item is forwarded; on a forwarded call every item stays local.
                foreach (var item in downloadVisaList)
                {
                    var route = CountryPortalMappingBL.GetCountryRoute(item.AgentCode);

                    if (route != null && !fromSTBE)
                    {
                        if (!forwardMap.ContainsKey(route.CountryCode))
                            forwardMap[route.CountryCode] = new List<DownloadVisaFile>();

                        forwardMap[route.CountryCode].Add(item);
                    }
                    else
                    {
                        localList.Add(item);
                    }
                }
            }
            // Sends one request per country. The route is looked up again from the group's first
            // item, and each remote entry is copied with that country code.
            foreach (var kvp in forwardMap)
            {
                var route = CountryPortalMappingBL.GetCountryRoute(kvp.Value.First().AgentCode);
                var result = SendVisaFileToOtherCountry(route, kvp.Value);
                foreach (var item in result.Responses)
                {
                    responses.Add(new
                    {
                        CurrentDoc = item.CurrentDoc,
                        DocumentType = item.DocumentType,
                        Message = item.Message,
                        Status = item.Status,
                        CountryCode = route.CountryCode
                    });
                }
            }

            // Only process localList now
            downloadVisaList = localList;
            // From here the list holds only the local items, so the final log records only those,
            // while responses also contain the forwarded entries.
            try
            {
                foreach (var item in downloadVisaList)
                {
                    string CurrentDoc = $"{item.VisaFileNo}_{item.PassPortNo}".ToLower();
                    // Only "Visa" and "Insurance" are accepted, compared without regard to case.
                    // Other items fail without stopping the batch.
                    if (!item.DocumentType.Equals(En_BookingType.Visa.ToString(), StringComparison.OrdinalIgnoreCase) && !item.DocumentType.Equals(En_BookingType.Insurance.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        responses.Add(new
                        {
                            CurrentDoc = CurrentDoc,
                            DocumentType = item.DocumentType,
                            Message = "Only 'Visa' or 'Insurance' DocumentType is allowed.",
                            Status = "Failed",
                            CountryCode = "UAE"
                        });
                        continue;
                    }

                    try
                    {
                        if (string.IsNullOrEmpty(item.VisaFileBase64String))
                        {
                            responses.Add(new { CurrentDoc = CurrentDoc, DocumentType = item.DocumentType, Message = "Base64 data missing.", Status = "Failed", CountryCode = "UAE" });
                            continue;
                        }

                        // Strips a data-URL prefix: for "data:application/pdf;base64,QUJD" only
                        // the part after the first comma, "QUJD", is decoded.
                        var cleanBase64 = item.VisaFileBase64String.Contains(",") ? item.VisaFileBase64String.Split(',')[1] : item.VisaFileBase64String;
                        // Invalid base64 throws and is caught per item. If decoding yields no
                        // bytes, reading bytes[0] below also throws, with the same per-item
                        // result.
                        var bytes = Convert.FromBase64String(cleanBase64);

                        // Looks only at the first byte: 0x25 is stored as .pdf and 0xFF as .jpg.
                        // Any other first byte is rejected.
                        string ext = bytes[0] == 0x25 ? ".pdf" : (bytes[0] == 0xFF ? ".jpg" : "");
                        if (ext == "")
                        {
                            responses.Add(new { CurrentDoc = CurrentDoc, DocumentType = item.DocumentType, Message = "Only PDF or JPG allowed.", Status = "Failed", CountryCode = "UAE" });
                            continue;
                        }

                        using (var ctx = new MELTAFEN.Data.STPEntities())
                        {
                            // Each item uses its own context and its own save, so items that
                            // succeeded stay stored when a later item fails.
                            var doc = ctx.BookPaxDetails.FirstOrDefault(x => x.TicketNo.ToLower() == CurrentDoc);
                            if (doc == null)
                            {
                                responses.Add(new { CurrentDoc = CurrentDoc, DocumentType = item.DocumentType, Message = "Record not found.", Status = "Failed", CountryCode = "UAE" });
                                continue;
                            }
                            // The stored name keeps the ticket number's original case without
                            // slashes. A Visa PDF for ticket "F1_P9" becomes "Visa_F1_P9.pdf", and
                            // an Insurance JPG becomes "Insurance_F1_P9.jpg".
                            string ticketNo = doc.TicketNo.Replace("/", "");
                            string id = string.Empty;
                            if (item.DocumentType.Equals(En_BookingType.Insurance.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                id = $"{En_BookingType.Insurance.ToString()}_{ticketNo}{ext}";
                            }
                            if (item.DocumentType.Equals(En_BookingType.Visa.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                id = $"{En_BookingType.Visa.ToString()}_{ticketNo}{ext}";
                            }

                            // The folder is created if missing, and an existing file with the same
                            // name is overwritten.
                            var physical = Path.Combine(_hostingEnvironment.WebRootPath, "VisaDownload", id);
                            Directory.CreateDirectory(Path.GetDirectoryName(physical));
                            System.IO.File.WriteAllBytes(physical, bytes);

                            // Visa files are also copied to VisaDocuments under the same name;
                            // insurance files are not.
                            if (item.DocumentType.Equals(En_BookingType.Visa.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                var documentPath = Path.Combine(_hostingEnvironment.WebRootPath, "VisaDocuments", id);
                                Directory.CreateDirectory(Path.GetDirectoryName(documentPath));
                                System.IO.File.WriteAllBytes(documentPath, bytes);
                            }


                            // The "Current Visa Copy" category is used for both types. If it is
                            // not found, the ?. accesses leave the ids and the name null.
                            var categoryDetials = new VisaDocumentCategory();
                            categoryDetials = VisaDocumentCategoryBL.FetchDocumentCategoryByName("Current Visa Copy");


                            // Add to BookPaxDocumentDetails
                            var docDetil = new BookPaxDocumentDetails
                            {
                                BookingId = doc.BookingId,
                                BookPaxDetailId = doc.PaxId,
                                DocumentURL = id,
                                GenericDocumentId = categoryDetials?.GenericDocumentId,
                                VisaDocTypeID = categoryDetials?.Id,
                                DocName = categoryDetials?.DocumentName
                            };
                            // An insurance file gets the name "Insurance" in place of the category
                            // name.
                            if (item.DocumentType.Equals(En_BookingType.Insurance.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                docDetil.DocName = En_BookingType.Insurance.ToString();
                            }
                            if (item.DocumentType.Equals(En_BookingType.Visa.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                doc.Visa_ConfirmVisa = id;
                            }
                            if (item.DocumentType.Equals(En_BookingType.Insurance.ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                doc.Visa_InsuranceFile = id;
                            }

                            // A new document row is added on every upload, so uploading the same
                            // file again adds another row while the file on disk is replaced.
                            ctx.BookPaxDocumentDetails.Add(docDetil);
                            ctx.SaveChanges();

                            responses.Add(new { CurrentDoc = CurrentDoc, DocumentType = item.DocumentType, Message = $"File '{id}' uploaded successfully.", Status = "Success", CountryCode = "UAE" });
                        }
                    }
                    catch (Exception ex)
                    {
                        responses.Add(new
                        {
                            CurrentDoc = CurrentDoc,
                            DocumentType = item.DocumentType,
                            Message = $"Exception: {ex.Message}",
                            Status = "Failed",
                            CountryCode = "UAE"
                        });
                    }
                }

                // Final response
                stopwatch.Stop();
                // Relies on anonymous objects printing their property values, so any entry whose
                // Status or Message contains "Failed" counts as a failure. Forwarded failures such
                // as "Failed to connect" count too.
                bool hasFailure = responses.Any(r => r.ToString().Contains("Failed"));
                var status = hasFailure ? En_ExecutionStatus.Failure : En_ExecutionStatus.Success;
                var logMessage = hasFailure ? "Some uploads failed" : "All files uploaded successfully";
                GenerateVMSLog(downloadVisaList, responses, (int)stopwatch.Elapsed.TotalSeconds, status, logMessage, methodName, !string.IsNullOrEmpty(currentDocs) ? currentDocs : guid.ToString());

                return Ok(new { statuscode = 200, message = responses });
            }
            catch (Exception ex)
            {
                stopwatch.Stop();
                GenerateVMSLog(downloadVisaList, responses, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, ex.Message, methodName, !string.IsNullOrEmpty(currentDocs) ? currentDocs : guid.ToString());

                return Ok(new { statuscode = 200, message = (new[] { new { Message = "Unexpected error: " + ex.Message, Status = "Error" } }) });
            }
        }
        /// <summary>
        /// Works like SendVisaToOtherCountry but posts the whole group to the remote
        /// UploadVisaFileBase64 and returns its result unchanged. On an exception, the whole group
        /// is reported as one failed entry named after the first item's VisaFileNo.
        /// </summary>
        private STBEForwardResult SendVisaFileToOtherCountry(CountryPortalMapping route, List<DownloadVisaFile> list)
        {
            using (var client = new HttpClient())
            {
                string json = JsonConvert.SerializeObject(list);
                var request = new HttpRequestMessage(HttpMethod.Post, $"{route.URL.TrimEnd('/')}/api/VMS/UploadVisaFileBase64");
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                request.Headers.Add("APIAuthKey", route.AuthKey);
                request.Headers.Add("FromSTBE", "UAE");
                request.Headers.Add("User-Agent", "STBE-Sync-Service");

                try
                {
                    var response = client.SendAsync(request).Result;
                    var content = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<STBEForwardResult>(content);
                }
                catch
                {
                    return new STBEForwardResult
                    {
                        StatusCode = 500,
                        Responses = new List<STBEForwardItem>
            {
                new STBEForwardItem
                {
                    CurrentDoc = list.FirstOrDefault()?.VisaFileNo,
                    DocumentType = "",
                    Message = $"Failed to connect {route.CountryCode} STBE",
                    Status = "Failed"
                }
            }
                    };
                }
            }
        }

        #region New changes
        /// <summary>
        /// Checks the key, then passes the body to VisaServiceBL.VisaApplicationClones and returns
        /// an empty 200. The outcome of the clone is not reported to the caller, and this endpoint
        /// writes no log.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> CloneBookingEnteryMaster([FromBody] CloneVisaBooking cloneVisa)
        {
            HttpContext ctx = HttpContext;
            IHeaderDictionary headers = ctx.Request.Headers;

            if (!HasValidAuthKey(headers["APIAuthKey"]))
            {
                return Unauthorized(new
                {
                   VisaFileNo = cloneVisa.BookingID,
                   Message = "Invalid authentication key",
                    Status = "Error",
                    StatusCode = 401
                });
            }

            if (cloneVisa == null)
            {
                return BadRequest("No data found in the request.");
            }

            VisaServiceBL.VisaApplicationClones(cloneVisa);
            return Ok();
        }

        /// <summary>
        /// Changes the supplier on a visa booking. It looks up the rate by RateID, resolves the
        /// supplier name and stores it on the BookMaster row matched by VMS_FileNO, then finds the
        /// passenger and sends the change to the back office. The BookMaster change is saved before
        /// the passenger lookup, so a 404 for a missing passenger leaves the new supplier stored.
        /// All returns happen inside the try block, so the finally block always writes the text
        /// log.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> VisaSupplierChange([FromBody] SupplierChange supplierChange)
        {
            var headers = HttpContext.Request.Headers;
            string fileName = $"{Guid.NewGuid()}_{DateTime.Now:yyyy-MM-dd}.txt";
            List<string> messages = new();
            Guid guid = Guid.NewGuid();
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            string endpoint = $"UpdateVisaSupplierFromVMS";
            string status = "Failed";

            List<object> responses = new();

            messages.Add("Processing started.");

            try
            {
                // The key is checked inside the try block, so even a rejected call writes its text
                // log. GenerateVMSLog is not called for this or for the 404 paths.
                if (!HasValidAuthKey(headers["APIAuthKey"]))
                {
                    messages.Add("Invalid authentication key.");
                    return Unauthorized(new
                    {
                        VisaFileNo = supplierChange?.VMSFileNO ?? "N/A",
                        Message = "Invalid authentication key",
                        Status = "Error",
                        StatusCode = 401
                    });
                }

                if (supplierChange == null)
                {
                    messages.Add("Request body is null.");
                    return BadRequest(new
                    {
                        VisaFileNo = "N/A",
                        Message = "Request body is null",
                        Status = "Error",
                        StatusCode = 400
                    });
                }

                using (var ctx = new MELTAFEN.Data.STPEntities())
                {
                    // Fetch NewSupplier from VisaRate using RateID
                    var visaRate = new MELTAFEN.Models.VisaRateMaster();
                    visaRate = VisaRateBL.FetchById(supplierChange.RateID);

                    if (visaRate == null)
                    {
                        messages.Add($"No VisaRate found for RateID: {supplierChange.RateID}");
                        return NotFound(new
                        {
                            VisaFileNo = supplierChange.VMSFileNO,
                            Message = $"VisaRate not found for RateID: {supplierChange.RateID}",
                            Status = "Error",
                            StatusCode = 404
                        });
                    }

                    // Fetches the same rate a second time to read its supplier. A null supplier
                    // converts to 0.
                    int supplierId = Convert.ToInt32(VisaRateBL.FetchById(supplierChange.RateID)?.Supplier);
                    // An unknown supplier id gives a null name, and that null is written to
                    // BookMaster.Supplier.
                    string supplierName = VALDEDOR.Supplier.SupplierBL.FetchVisaSupplierByID(supplierId)?.SupplierName;


                    // Fetch and update BookMaster
                    var bookMaster = ctx.BookMaster.FirstOrDefault(x => x.VMS_FileNO == supplierChange.VMSFileNO);
                    if (bookMaster == null)
                    {
                        messages.Add("No BookMaster found for VMSFileNO: " + supplierChange.VMSFileNO);

                        return NotFound(new
                        {
                            VisaFileNo = supplierChange.VMSFileNO,
                            Message = "BookMaster record not found",
                            Status = "Error",
                            StatusCode = 404
                        });
                    }

                    bookMaster.Supplier = supplierName;
                    ctx.BookMaster.Update(bookMaster);
                    ctx.SaveChanges();


                    // Fetch PaxId from BookPaxDetails using DocumentNo
                    string documentNo = $"{supplierChange.VMSFileNO}_{supplierChange.PassportNO}".ToLower();

                    var paxDetail = ctx.BookPaxDetails.FirstOrDefault(x => x.TicketNo.ToLower() == documentNo);
                    if (paxDetail == null)
                    {
                        messages.Add("No PaxDetail found for DocumentNo: " + documentNo);
                                
                        return NotFound(new
                        {
                            VisaFileNo = supplierChange.VMSFileNO,
                            Message = "Passenger details not found",
                            Status = "Error",
                            StatusCode = 404
                        });
                    }

                    int PaxId = paxDetail.PaxId;

                    // Construct RQ and send to BackOffice
                    string ReqRQ = VisaServiceBL.GetVisaSupplierUpdateRQNew(supplierChange.RateID, documentNo, "");
                    string response = BackOfficeBL.UpdateVisaSupplierDetails(ReqRQ, PaxId, "UpdateVisaSupplierDetails");

                    if (response == "Success")
                    {
                        status = "Success";
                        responses.Add(new { VisaFileNo = supplierChange.VMSFileNO, Message = $"Supplier updated successfully for VisaFileNo '{supplierChange.VMSFileNO}'.", Status = "Success", StatusCode = 200 });
                        var result = new { message = responses, statuscode = 200 };

                         // The word "Success" is logged as the message. Elapsed time is read here,
                         // before the stopwatch is stopped in the finally block.
                         GenerateVMSLog(supplierChange, result, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Success, status, endpoint, guid.ToString());

                        return Ok(new
                        {
                            VisaFileNo = supplierChange.VMSFileNO,
                            Message = "Supplier updated successfully",
                            Status = "Success",
                            StatusCode = 200
                        });
                    }

                    // Any back-office reply other than exactly "Success" is treated as a failure
                    // and answered with HTTP 500.
                    responses.Add(new { VisaFileNo = supplierChange.VMSFileNO, Message = "Failed to update supplier in BackOffice", Status = "Error", StatusCode = 500 });
                    var errors = new { message = responses, statuscode = 500 };
                    GenerateVMSLog(supplierChange, errors, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, status, endpoint, guid.ToString());

                    messages.Add("Supplier update failed in STAX.");

                    return StatusCode(500, new
                    {
                        VisaFileNo = supplierChange.VMSFileNO,
                        Message = "Failed to update supplier in BackOffice",
                        Status = "Error",
                        StatusCode = 500
                    });
                }
            }
            catch (Exception ex)
            {
                messages.Add("Exception: " + ex.Message);
                responses.Add(new { VisaFileNo = supplierChange.VMSFileNO, Message = "Failed to update supplier in BackOffice", Status = "Error", StatusCode = 500 });
                var errors = new { message = responses, statuscode = 500 };


                GenerateVMSLog(supplierChange, errors, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, status, endpoint, guid.ToString());

                return StatusCode(500, new
                {
                    VisaFileNo = supplierChange?.VMSFileNO ?? "N/A",
                    Message = $"An internal server error occurred: {ex.Message}",
                    Status = "Failed",
                    StatusCode = 500
                });
            }
            finally
            {
                stopwatch.Stop();
                messages.Add("Processing ended.");
                WriteToLogFile(fileName, messages);
            }
        }

        /// <summary>
        /// Returns the visa rates for a visa type, identified by its VMS fee code, and a
        /// nationality. A non-numeric fee code makes Convert.ToInt32 throw, which ends in the 500
        /// path. Status is true only when at least one rate is found, but an empty result is still
        /// answered with HTTP 200.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetVisaRatesByTypeAndNationality([FromBody] VisaRateRequest request)
        {
            var headers = HttpContext.Request.Headers;
            string LogFileName = $"{Guid.NewGuid()}_{DateTime.Now:yyyy-MM-dd}.txt";
            var logMessages = new List<string>();

            Guid sessionId = Guid.NewGuid();
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            var endpoint = "FetchApplicableRates";

            var error = "Failed";
            try
            {
                logMessages.Add("Processing started.");

                // Step 1: Authentication
                if (!HasValidAuthKey(headers["APIAuthKey"]))
                {
                    error = $"Unauthorized API access attempt.";
                    // The response logged here is null; only the request and the reason are
                    // recorded.
                    GenerateVMSLog(request, null, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, error, endpoint, sessionId.ToString());
                    return Unauthorized(new { Status = false, Message = "Invalid or missing APIAuthKey." });
                }


                // The fee code is checked with IsNullOrEmpty and the nationality with
                // IsNullOrWhiteSpace. A fee code made only of spaces passes this check and then
                // fails the integer conversion.
                if (request == null || string.IsNullOrEmpty(request.VMSFeeCode) || string.IsNullOrWhiteSpace(request.NationalityCode))
                {
                    return BadRequest(new { Status = false, Message = "VMSFeeCode and NationalityCode are required." });
                }

                // Normalize nationality code to uppercase for robust comparison
                request.NationalityCode = request.NationalityCode.Trim().ToUpper();

                // Step 2: Fetch visa type by VMS code
                var visaTypeData = VisaTypeMasterBL.FetchVisatypeByVMSId(Convert.ToInt32(request.VMSFeeCode));
                if (visaTypeData == null)
                {
                    error = "Visa type not found.";
                    GenerateVMSLog(request, null, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, error, endpoint, sessionId.ToString());

                    var visaRateEmptyResponse = new FetchApplicableRatesResult
                    {
                        Message = "Visa type not found for given VMSFeeCode.",
                        SessionID = sessionId.ToString(),
                        Status = false,
                        VisaRates = new List<VisaRateMasterModel>()
                    };

                    return NotFound(visaRateEmptyResponse);
                }

                // Step 3: Fetch applicable rates
                var rates = VisaRateBL.FetchApplicableRates(visaTypeData.VisaTypeId, request.NationalityCode);

                // Step 4: Prepare response
                var visaRateResponse = new FetchApplicableRatesResult
                {
                    Message = rates != null && rates.Any() ? "Success" : "No applicable visa rates found.",
                    SessionID = sessionId.ToString(),
                    Status = rates != null && rates.Any(),
                    VisaRates = rates ?? new List<VisaRateMasterModel>()
                };

                error = visaRateResponse.Message;

                // Step 5: Logging
                GenerateVMSLog(request, rates, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Success, error, endpoint, sessionId.ToString());

                return Ok(visaRateResponse);
            }
            catch (Exception ex)
            {
                error = "Exception: " + ex.Message;
                GenerateVMSLog(request, null, (int)stopwatch.Elapsed.TotalSeconds, En_ExecutionStatus.Failure, error, endpoint, sessionId.ToString());

                var errorResponse = new FetchApplicableRatesResult
                {
                    Message = "Internal server error. Please contact support.",
                    SessionID = sessionId.ToString(),
                    Status = false,
                    VisaRates = new List<VisaRateMasterModel>()
                };

                return StatusCode(500, errorResponse);
            }
            finally
            {
                stopwatch.Stop();
                logMessages.Add("Processing ended.");
                WriteToLogFile(LogFileName, logMessages);
            }
        }



        #endregion


        /// <summary>
        /// Runs the booking flow for a ban clone only when VMSServiceBL.VMSBanVisaService accepts
        /// the record: search, traveller details, credit-card confirmation, then a PDF of the
        /// confirmation view. The search request and passenger details are read from session, so
        /// they must be present there when this runs. Returns the search result, or an empty string
        /// when no clone was made. A confirmation other than "Success" is thrown as an exception.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        public static string VMSBanClone(VisaRecordVM visaRecord, Visa_HomeController Visa)
        {

            bool isvisabanclone = VMSServiceBL.VMSBanVisaService(visaRecord);
            string searchRes = "";
            if (isvisabanclone)
            {
                var searchRQ = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_SearchRQ.ToString());
                var passengerDetails = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.Visa_PassengerDetails.ToString());
                // An empty form and null optional arguments are passed to Travellers, so the flow
                // uses only the passenger details taken from session.
                var form = new FormCollection(new Dictionary<string, StringValues>(), null);
                //Step1:Search
                searchRes = Visa.Search(searchRQ);
                if (searchRes == "Success")
                {
                    //Step2:Fill the passenger details
                    var result = Visa.Travellers(passengerDetails, form, null, null, null, null, null, null, null, null, null, null, null, null, null);
                    // Travellers must return a JsonResult; any other result type throws an
                    // InvalidCastException here.
                    var data = (Microsoft.AspNetCore.Mvc.JsonResult)result;
                    var jsonValue = data.Value.ToString();
                    // Continues only when the returned value prints as exactly this token; any
                    // other value ends the flow and the search result is returned.
                    if (jsonValue == "SuccessReturnToConfirmationWaiting")
                    {
                        //Step4 Confirmation 
                        var confir = Visa.ConfirmationProcessing("", En_PaymentType.CreditCard.ToString());
                        if (confir == "Success")
                        {
                            //Step5 PDF 
                            bool mailStatus = true;
                            try
                            {

                                // Passenger details are read again after confirmation, so the
                                // rendered view uses the session's current value whenever one is
                                // present.
                                if (SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.Visa_PassengerDetails.ToString()) != null)
                                {
                                    passengerDetails = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.Visa_PassengerDetails.ToString());
                                }
                                int langId = Convert.ToInt32(VALDEDOR.CommonBL.GetLanguageId());
                                string cssStyle = "";
                                // Language id 2 adds the "ar" class to the printed body; every
                                // other id leaves it empty.
                                if (langId == 2)
                                {
                                    cssStyle = "ar";
                                }
                                var contentData = ZendeFen.Classes.Helper.viewtostring(Visa, "~/Areas/Visa/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml", passengerDetails);
                                HtmlDocument doc = new HtmlDocument();
                                doc.LoadHtml(contentData);

                                // Reuses the rendered page's head with responsive.css swapped for
                                // responsiveNotUse.css, plus the inner HTML of the divPrint
                                // element. If either element is missing, an exception is thrown;
                                // the catch below absorbs it and sets mailStatus to false, so the
                                // method still returns normally.
                                string head = doc.DocumentNode.Descendants("head").FirstOrDefault().InnerHtml;
                                head = head.Replace("responsive.css", "responsiveNotUse.css");
                                string body = doc.GetElementbyId("divPrint").InnerHtml;
                                string html = "<html><meta http-equiv='Content-Type' content='text/html;charset=UTF-8'><meta name='viewport' content='width=device-width, initial-scale=1' /><head>" + head + "</head><body class='print_bg " + cssStyle + "'> <div class='wapper content'>" + body + "</div></body></html>";
                                Visa.ConfirmationToPdf(html, null);
                            }
                            catch (Exception) { mailStatus = false; }
                        }
                        else
                        {
                            throw new Exception(confir);
                        }
                    }
                }
            }
      

            return searchRes;

        }


        /// <summary>
        /// Returns the visa status mapping list. It reads the key straight from configuration
        /// rather than using _authKey. Every outcome is HTTP 200 with statuscode 200, and the real
        /// result sits in the inner StatusCode: 401, 200, 204 or 500.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetVisaStatusMasterList()
        {
            var api_auth_key = ObbeMex.Shared.Value("Visa_Apiauthkey") ?? "";
            Guid Guid = Guid.NewGuid();
            var headers = Request.Headers;

            try
            {
                // A missing configured key rejects every call, as does a missing header or a
                // header whose value does not equal the configured key.
                if (string.IsNullOrEmpty(api_auth_key) || !headers.ContainsKey("APIAuthKey") || headers["APIAuthKey"] != api_auth_key)
                {
                    var responses = new
                    {
                        Message = "Invalid authentication key.",
                        StatusCode = 401,
                        SessionID = Guid
                    };

                    return Ok(new { Message = responses, statuscode = 200 });
                }
                // Exposes only the five mapping fields of each status row.
                var visaStatus = VisaStatusMasterBL.FetchAll()
                    .Select(x => new
                    {
                        SystemStatus = x.SystemStatus,
                        VMSStatus = x.VMSStatus,
                        VMSGenericCode = x.VMSGenericCode,
                        VMSGenericId = x.VMSGenericId,
                        StatusCode = x.StatusCode
                    })
                    .ToList();

                if (visaStatus != null && visaStatus.Any())
                {

                    var responses = new
                    {
                        Message = "Data fetched successfully.",
                        StatusCode = 200,
                        Data = visaStatus
                    };
                    return Ok(new { Message = responses, statuscode = 200 });
                }
                else
                {
                    var responses = new
                    {
                        Message = "No record found.",
                        StatusCode = 204,
                        SessionID = Guid
                    };
                    return Ok(new { Message = responses, statuscode = 200 });
                }


          
            }
            catch (Exception)
            {
                var responses = new
                {
                    Message = "An error occurred while processing your request.", 
                    StatusCode = 500, 
                    SessionID = Guid
                };
                return Ok(new { Message = responses, statuscode = 200 });
            }
        }
    }
}
