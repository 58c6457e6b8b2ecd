/*
 * Serves an HTTP API for automation robots that process visa bookings: robots fetch pending
 * passengers, robot and visa settings and mail settings, and they post back status, file numbers,
 * history, expiry data and the visa PDFs they download. Every action first compares the
 * "APIAuthKey" request header with the AuthKey field and returns 400 "Invalid auth key" on a
 * mismatch. Each action opens its own short-lived STPEntities context, so no state is shared
 * between calls apart from AuthKey and the hosting environment. Most failures are caught and
 * returned as 400 with the exception message.
 */
using Microsoft.AspNetCore.Mvc;
using Hangfire;
using Microsoft.AspNetCore.Authorization;
using System;
using System.Collections.Generic;
using System.Text.Json;
using ObbeMex;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using MELTAFEN.Data;
using Microsoft.IdentityModel.Tokens;
using VALDEDOR.Visa;
using Newtonsoft.Json;
using ZendeFen.Models;
using System.Data;
using VALDEDOR;
using Microsoft.Data.SqlClient;
using Microsoft.AspNetCore.Http;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;

namespace ZendeFen.Controllers
{
    /// <summary>
    /// Actions are routed as api/VisaBot/{ActionName}, and all of them accept only POST. Because of
    /// [ApiController], complex parameters bind from the JSON body and unattributed simple
    /// parameters bind from the query string.
    /// </summary>
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class VisaBotController : ControllerBase
    {
        private readonly IWebHostEnvironment _hostingEnvironment;

        /// <summary>
        /// Read from the shared settings under "Visa_Apiauthkey" whenever a controller instance is
        /// created, which ASP.NET Core does for each request. If the setting is missing or empty,
        /// the field is empty and the non-empty check in every action rejects all calls, so an
        /// empty header can never match.
        /// </summary>
        private readonly string AuthKey = string.IsNullOrEmpty(ObbeMex.Shared.Value("Visa_Apiauthkey")) ? "" : ObbeMex.Shared.Value("Visa_Apiauthkey"); 

        /// <summary>
        /// The web host environment is kept only so UploadVisaAttchment can build save paths under
        /// WebRootPath.
        /// </summary>
        public VisaBotController(IWebHostEnvironment hostingEnvironment)
        {
            _hostingEnvironment = hostingEnvironment;
        }


        /// <summary>
        /// Counts the distinct passengers assigned to RobotID that have no ticket number yet. A
        /// passenger that appears in several BookPaxDetails rows counts once. The count is taken
        /// after the ids are loaded into memory.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult GetVisaApplicationInstanceCount(int RobotID)
        {
            try
            {
                var httpContext = HttpContext;

                // Access individual HTTP headers
                var headers = httpContext.Request.Headers;
                // A missing header gives empty header values, which never equal a non-empty
                // AuthKey.
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    int instancecount = 0;
                    using (var STPContext = new STPEntities())
                    {
                        // The RobotId != null test excludes unassigned rows before the equality
                        // test on RobotID.
                        instancecount = STPContext.BookPaxDetails.Where(x => x.RobotId != null && string.IsNullOrEmpty(x.TicketNo) && x.RobotId == RobotID)
                          .Select(x => x.PaxId)
                          .Distinct().
                          ToList().Count;
                    }

                    return Ok(instancecount);
                }
                return BadRequest("Invalid auth key");

            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }

        }

        /// <summary>
        /// Returns pending visa rows from SP_FetchPendingVisa for one bot. When GetAlldata is true,
        /// the request's pax range is ignored and 0, 0 is passed instead. Otherwise StartPaxID and
        /// EndPaxID go to the procedure unchanged. A BotID of 0 skips the query and returns an
        /// empty list.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult FetchVisaBooking([FromBody] FetchVisaBooking fetchVisaBooking)
        {
            try
            {
                var httpContext = HttpContext;

                // Access individual HTTP headers
                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    List<SP_FetchPendingVisaResult> BookingIds = new List<SP_FetchPendingVisaResult>();
                    List<int> bookIdlist = new List<int>();
                    FetchVisaBookingResponce fetchVisaBookingResponce = new FetchVisaBookingResponce();
                    if (fetchVisaBooking.BotID != 0)
                    {

                        using (var STPContext = new STPEntities())
                        {
                            if (fetchVisaBooking.GetAlldata)
                            {

                                // .Result blocks the request thread until the stored procedure
                                // finishes, so the context is still open when the results arrive.
                                BookingIds = STPContext.Procedures.SP_FetchPendingVisaAsync(fetchVisaBooking.BotID, 0, 0, fetchVisaBooking.GetAlldata).Result;


                            }
                            else
                            {
                                // The range bounds are passed straight through. Their meaning,
                                // including whether they are inclusive, depends on
                                // SP_FetchPendingVisa.
                                BookingIds = STPContext.Procedures.SP_FetchPendingVisaAsync(fetchVisaBooking.BotID, fetchVisaBooking.StartPaxID, fetchVisaBooking.EndPaxID, fetchVisaBooking.GetAlldata).Result;
                            }


                        }

                    }
                    // Only BookingIds goes into the response. The other locals declared above are
                    // never filled.
                    return Ok(BookingIds);
                }
                return BadRequest("Invalid auth key");

            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }

        }



        /// <summary>
        /// Returns the rows from SP_VisaBotGetVisaBooking for one passenger. PaxID and VisaIDtype
        /// come from form fields rather than JSON. PaxID 0 skips the query and returns an empty
        /// list.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult GetVisaBooking([FromForm] int PaxID, [FromForm] string VisaIDtype)
        {
            try
            {
                var httpContext = HttpContext;

                // Access individual HTTP headers
                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    string BookingIds = string.Empty;
                    FetchVisaBookingResponce fetchVisaBookingResponce = new FetchVisaBookingResponce();
                    List<SP_VisaBotGetVisaBookingResult> bookingdata = new List<SP_VisaBotGetVisaBookingResult>();

                    if (PaxID != 0)
                    {

                        using (var STPContext = new STPEntities())
                        {

                            // VisaIDtype is passed as given, possibly null, because only PaxID is
                            // checked before the call.
                            bookingdata = STPContext.Procedures.SP_VisaBotGetVisaBookingAsync(PaxID, VisaIDtype).Result;
                        }

                    }
                    return Ok(bookingdata);
                }
                return BadRequest("Invalid auth key");

            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }

        }

        /// <summary>
        /// Returns the RobotMaster row whose RId equals BotID, read from the JSON body as a bare
        /// number. BotID 0 returns a new, unpopulated RobotMaster. A non-zero id with no match
        /// returns null from FirstOrDefault.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult GetRobotConfig([FromBody] int BotID)
        {
            try
            {
                var httpContext = HttpContext;

                // Access individual HTTP headers
                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    string BookingIds = string.Empty;
                    RobotMaster robotmaster = new RobotMaster();
                    if (BotID != 0)
                    {

                        using (var STPContext = new STPEntities())
                        {

                            robotmaster = STPContext.RobotMaster.Where(x => x.RId == BotID).FirstOrDefault();

                        }

                    }
                    return Ok(robotmaster);
                }
                return BadRequest("Invalid auth key");

            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }

        }

        /// <summary>
        /// Records a robot heartbeat. It loads the robot row, stamps LastActivatedTime with the
        /// server's local clock, copies WorkStatus and NextRunTime from the request, and hands the
        /// entity to VisaServiceBL.UpdateVisaRoboteEntity. The string returned by that call becomes
        /// the response body. A null body skips the update and returns an empty string.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult UpdateRobotStatus([FromBody] UpdateRobotStatusRequest updateRobotStatus)
        {
            try
            {
                var httpContext = HttpContext;

                // Access individual HTTP headers
                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    string BookingIds = string.Empty;
                    RobotMaster robotmaster = new RobotMaster();
                    if (updateRobotStatus != null)
                    {

                        using (var STPContext = new STPEntities())
                        {

                            robotmaster = STPContext.RobotMaster.Where(x => x.RId == updateRobotStatus.RobotID).FirstOrDefault();
                            // LastActivatedTime is a string, so the time is written in the fixed
                            // sortable form "yyyy-MM-dd HH:mm:ss.fff" with milliseconds, for
                            // example "…  14:05:09.123".
                            robotmaster.LastActivatedTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                            robotmaster.WorkStatus = updateRobotStatus.WorkStatus;
                            robotmaster.NextRunTime = updateRobotStatus.NextRunTime;
                            // Persistence is done by VisaServiceBL, not by calling SaveChanges on
                            // this context.
                            BookingIds = VisaServiceBL.UpdateVisaRoboteEntity(robotmaster);

                        }

                    }
                    return Ok(BookingIds);
                }
                return BadRequest("Invalid auth key");

            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Adds one visa history entry through VisaServiceBL.InsertVisaHistoryEntry and answers
        /// "Success" once that call returns without throwing. The status is upper-cased first, so
        /// "approved" is stored as "APPROVED". A null Visa_Status, or a null request, throws inside
        /// the try and comes back as 400 with the message.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult AddVisaHistory([FromBody] AddVisaHistoryRequest addVisaHistoryRequest)
        {
            try
            {
                var httpContext = HttpContext;
                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    string BookingIds = string.Empty;

                    VisaServiceBL.InsertVisaHistoryEntry(addVisaHistoryRequest.Paxid, addVisaHistoryRequest.Visa_Status.ToUpper(), addVisaHistoryRequest.Remark,
                           addVisaHistoryRequest.Owner, addVisaHistoryRequest.Entity, addVisaHistoryRequest.UserID, addVisaHistoryRequest.VisaHistoryDocPath, "");

                    BookingIds = "Success";

                    return Ok(BookingIds);
                }
                return BadRequest("Invalid auth key");

            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Returns every Config row whose KeyName starts with "Visa", as a list of entities. Case
        /// sensitivity of the prefix match is decided by the database, since the filter runs in
        /// SQL.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult GetVisaConfig()
        {
            try
            {
                var httpContext = HttpContext;

                // Access individual HTTP headers
                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    string BookingIds = string.Empty;
                    List<Config> visaconfigfiltered = new List<Config>();

                    using (var STPContext = new STPEntities())
                    {

                        visaconfigfiltered = STPContext.Config.Where(c => c.KeyName.StartsWith("Visa")).ToList();
                        // The serialized string is not used in the response, which returns the
                        // list object itself.
                        BookingIds = Newtonsoft.Json.JsonConvert.SerializeObject(visaconfigfiltered);
                    }
                    return Ok(visaconfigfiltered);
                }
                return BadRequest("Invalid auth key");

            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }

        }



        /// <summary>
        /// Accepts a visa PDF from a robot and attaches it to a passenger after checking its
        /// content. Only the first uploaded file is used, and FileType must be "Visa" or
        /// "VisaPostedApplication". The file is saved and the BookPaxDetails row is updated only if
        /// the first PDF page contains the passenger's ticket number and the expected marker text
        /// after position 0. Any other outcome returns a 400 without writing anything. The auth
        /// check sits outside the try, so a bad key returns directly.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult UploadVisaAttchment([FromForm] int PaxID, [FromForm] string FileType = "")
        {
            var httpContext = HttpContext;

            // Access individual HTTP headers
            var headers = httpContext.Request.Headers;
            if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
            {
                try
                {
                    var file = Request.Form.Files.FirstOrDefault();

                    // A missing or zero-length file, or an empty FileType, is rejected before any
                    // database access.
                    if (file == null || file.Length == 0 || string.IsNullOrEmpty(FileType))
                    {
                        return BadRequest("No file found in the request");
                    }



                    string FilePath = "";

                    string FileName = "";

                    using (var STPContext = new STPEntities())
                    {
                        BookPaxDetails bookPaxDetails = STPContext.BookPaxDetails.Where(x => x.PaxId == PaxID).FirstOrDefault();
                        // A ticket number is required because it names the saved file and must
                        // appear in the PDF text.
                        if (bookPaxDetails != null && !string.IsNullOrEmpty(bookPaxDetails.TicketNo))
                        {

                            // For example, FileType "Visa" and TicketNo "T1" give "Visa_T1.pdf",
                            // saved under WebRootPath/VisaDownload. "VisaPostedApplication" gives
                            // the same name pattern under WebRootPath/VisaPostedApplication.
                            FileName = $"{FileType}_{bookPaxDetails.TicketNo}.pdf";
                            if (FileType == "Visa")
                            {
                                string folderPath = Path.Combine(_hostingEnvironment.WebRootPath, "VisaDownload");

                                FilePath = Path.Combine(folderPath, FileName);

                            }
                            else if (FileType == "VisaPostedApplication")
                            {
                                string folderPath = Path.Combine(_hostingEnvironment.WebRootPath, "VisaPostedApplication");

                                FilePath = Path.Combine(folderPath, FileName);

                            }





                            // Extract text from the first page of the uploaded PDF
                            string pageText = string.Empty;
                            // Despite its name, this flag is set to true when the content check
                            // passes. Only a true value lets the file be written and the row
                            // updated. For any FileType other than the two known ones, it stays
                            // false and FilePath stays empty.
                            bool IsExceptionOccured = false;

                            // These fields are parsed from the PDF text, and each keeps its
                            // default if its own parse fails.
                            DateTime? VisaValidityDate = null;
                            string CurrentFileNo = "";
                            string visaUIDNumber = "";
                            string VisaApplRef = "";





                            try
                            {
                                // Text is extracted from page 1 only, using the simple extraction
                                // strategy. The upload stream is reopened later for the copy to
                                // disk.
                                using (var pdfReader = new iTextSharp.text.pdf.PdfReader(file.OpenReadStream()))
                                {
                                    iTextSharp.text.pdf.parser.ITextExtractionStrategy strategy = new iTextSharp.text.pdf.parser.SimpleTextExtractionStrategy();
                                    pageText = iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(pdfReader, 1, strategy);
                                }



                                if (!string.IsNullOrEmpty(pageText))
                                {

                                    // Split the string by the new line character to get an array of sub-strings
                                    string[] subStrings = pageText.Split('\n');

                                    // The check requires the ticket number to occur somewhere
                                    // after the very start of the page text. A match at index 0,
                                    // or no match at all, fails validation.
                                    int IndexOfTicketNO = pageText.IndexOf(bookPaxDetails.TicketNo);

                                    if (IndexOfTicketNO != -1 && IndexOfTicketNO != 0)
                                    {

                                        if (FileType == "Visa")
                                        {
                                            // IndexOf is evaluated twice. A "Visa" upload passes
                                            // only when "eVisa" appears in the text at a position
                                            // greater than 0.
                                            if (pageText.IndexOf("eVisa") != 0 && pageText.IndexOf("eVisa") != -1)
                                            {
                                                IsExceptionOccured = true;
                                            }
                                            try
                                            {

                                                // Takes line index 14 of the page, the text after
                                                // its first colon, then the second space-separated
                                                // token, which is the token right after the space
                                                // following the colon. Any missing line, missing
                                                // colon or unparsable value is swallowed, and the
                                                // date stays null.
                                                VisaValidityDate = Convert.ToDateTime(subStrings[14].Split(':')[1].Split(' ')[1]);
                                            }
                                            catch { }

                                            try
                                            {
                                                // Line index 9, with spaces and asterisks removed,
                                                // becomes the current file number. If the page has
                                                // fewer lines, the catch leaves it empty.
                                                CurrentFileNo = subStrings[9].Replace(" ", "").Replace("*", "");

                                            }
                                            catch { }

                                            try
                                            {

                                                // Uses the first line containing "U.I.D. No" and
                                                // keeps the trimmed text between its first and
                                                // second colons. Later matching lines are ignored.
                                                foreach (string str in subStrings)
                                                {
                                                    if (str.Contains("U.I.D. No"))
                                                    {
                                                        //Split the string at ':' 
                                                        visaUIDNumber = str.Split(':')[1].Trim();
                                                        break;
                                                    }

                                                }
                                            }
                                            catch
                                            {

                                            }
                                        }
                                        else if (FileType == "VisaPostedApplication")
                                        {
                                            // A "VisaPostedApplication" upload passes only when
                                            // "Application Form" appears after position 0.
                                            if (pageText.IndexOf("Application Form") != 0 && pageText.IndexOf("Application Form") != -1)
                                            {
                                                IsExceptionOccured = true;
                                            }
                                        }






                                    }
                                }
                            }
                            catch
                            {

                            }
                            // Any exception from reading or parsing the PDF was swallowed above,
                            // so an unreadable PDF falls through to "File content could not be
                            // validated".
                            if (IsExceptionOccured)
                            {
                                // FileMode.Create overwrites an earlier upload with the same type
                                // and ticket number.
                                using (var stream = new FileStream(FilePath, FileMode.Create))
                                {
                                    file.CopyTo(stream);
                                }

                                if (FileType == "Visa")
                                {
                                    bookPaxDetails.Visa_ConfirmVisa = FileName;

                                    if (VisaValidityDate is null)
                                    {
                                        // When no validity date could be parsed, this fixed date
                                        // is stored instead of leaving the column unset.
                                        VisaValidityDate = new DateTime(1753, 01, 01);
                                    }

                                    bookPaxDetails.VisaValidityDate = Convert.ToDateTime(VisaValidityDate);
                                    // The UID is always written, so a page without a "U.I.D. No"
                                    // line clears any earlier value. The current file number below
                                    // is written only when it was found.
                                    bookPaxDetails.VisaUIDNumber = visaUIDNumber;

                                    if (!string.IsNullOrEmpty(CurrentFileNo))
                                    {
                                        bookPaxDetails.VisaCurrentFileNo = CurrentFileNo;
                                    }
                                }
                                else if (FileType == "VisaPostedApplication")
                                {
                                    bookPaxDetails.Visa_PostedApplication = FileName;
                                }
                            }
                            else
                            {
                                return BadRequest("File content could not be validated");
                            }

                            // Saves the changes made to the passenger row in either branch. The
                            // file itself is already on disk at this point.
                            STPContext.SaveChanges();

                        }
                        else
                        {
                            return BadRequest("Pax or ticket number not found");
                        }

                    }





                    return Ok("File uploaded successfully");
                }
                catch (Exception ex)
                {
                    return BadRequest(ex.Message);
                }
            }
            return BadRequest("Invalid auth key");
        }



        /// <summary>
        /// Builds the mail settings for the robot from the EmailConfiguration section of
        /// appsettings.json. The file is read from the process's current working directory on each
        /// call, not from the application's injected configuration.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult GetSMTPDetails()
        {
            VisaEmailConfigurationResponse visaEmailConfigResonse = new VisaEmailConfigurationResponse();

            Dictionary<string, object> errer = new Dictionary<string, object>();
            try
            {
                var httpContext = HttpContext;

                // Access individual HTTP headers
                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    // Reading the file again on every call means edits to appsettings.json are
                    // reflected without a restart, provided the working directory holds the file.
                    var builder = new ConfigurationBuilder().SetBasePath(Directory.GetCurrentDirectory()).AddJsonFile("appsettings.json");

                    var configuration = builder.Build();

                    errer.Add("From", "From key in Email Configuration not Found in STBE");
                    errer.Add("test2", "error2");

                    visaEmailConfigResonse.Errors = new object();

                    VisaEmailConfiguration visaEmailConfiguration = new VisaEmailConfiguration();

                    visaEmailConfiguration.From = configuration["EmailConfiguration:From"];
                    visaEmailConfiguration.FromName = configuration["EmailConfiguration:FromName"];
                    visaEmailConfiguration.SmtpServer = configuration["EmailConfiguration:SmtpServer"];
                    // A missing Port key converts from null to 0, and a missing EnableSSL key
                    // converts to false. Any other text that is not a number or a boolean throws,
                    // and the catch returns it as a 400.
                    visaEmailConfiguration.Port = Convert.ToInt32(configuration["EmailConfiguration:Port"]);
                    visaEmailConfiguration.Username = configuration["EmailConfiguration:Username"];
                    visaEmailConfiguration.Password = configuration["EmailConfiguration:Password"];
                    visaEmailConfiguration.EnableSSL = Convert.ToBoolean(configuration["EmailConfiguration:EnableSSL"]);


                    visaEmailConfigResonse.VisaEmailConfiguration = visaEmailConfiguration;


                    // This replaces the placeholder object assigned earlier, so the response
                    // carries the dictionary filled above.
                    visaEmailConfigResonse.Errors = errer;


                    return Ok(visaEmailConfigResonse);
                }
                return BadRequest("Invalid auth key");

            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }

        }

        /// <summary>
        /// Partially updates one passenger row. Only non-empty request fields overwrite existing
        /// values, so a field cannot be cleared through this call. The gdrfad status is upper-cased
        /// before it is stored. An unknown PaxId returns "Invalid Paxid". A null body skips all
        /// work but still returns the success text.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult UpdateBookPaxDetails([FromBody] UpdateBookPaxDetailsRequest updateBookPaxDetailsRequest)
        {
            try
            {
                var httpContext = HttpContext;

                // Access individual HTTP headers
                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    if (updateBookPaxDetailsRequest != null)
                    {
                        BookPaxDetails bookingPaxDetails = new BookPaxDetails();
                        bool IsSaveToDB = true;
                        using (var STPContext = new STPEntities())
                        {
                            bookingPaxDetails = STPContext.BookPaxDetails.Where(x => x.PaxId == updateBookPaxDetailsRequest.PaxId).FirstOrDefault();

                            if (bookingPaxDetails == null)
                            {
                                return BadRequest("Invalid Paxid");
                            }

                            if (!string.IsNullOrEmpty(updateBookPaxDetailsRequest.gdrfad_status))
                            {
                                bookingPaxDetails.gdrfad_status = updateBookPaxDetailsRequest.gdrfad_status.ToUpper();
                            }

                            if (!string.IsNullOrEmpty(updateBookPaxDetailsRequest.gdrfad_User))
                            {
                                bookingPaxDetails.gdrfad_User = updateBookPaxDetailsRequest.gdrfad_User;
                            }

                            if (!string.IsNullOrEmpty(updateBookPaxDetailsRequest.TicketNo))
                            {
                                bookingPaxDetails.TicketNo = updateBookPaxDetailsRequest.TicketNo;
                            }
                            if (!string.IsNullOrEmpty(updateBookPaxDetailsRequest.AgencyName))
                            {
                                bookingPaxDetails.AgencyName = updateBookPaxDetailsRequest.AgencyName;
                            }

                            // After the updates, a status equal to "Not Found" in any case blocks
                            // saving. For example, a request with "not found" is upper-cased to
                            // "NOT FOUND", matches here, and the other fields from the same
                            // request are discarded too.
                            if (string.Equals(bookingPaxDetails.gdrfad_status, "Not Found", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(bookingPaxDetails.gdrfad_status))
                            {
                                IsSaveToDB = false;
                            }


                            // The response is the same success message whether or not the changes
                            // were saved.
                            if (bookingPaxDetails != null && IsSaveToDB)
                                STPContext.SaveChanges();
                        }
                    }

                    return Ok("Successfully Bookpaxdetails updated");
                }
                return BadRequest("Invalid auth key");

            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }

        }


        /// <summary>
        /// Returns the rows from SP_DownloadVisaBooking for the robot named in the JSON body, given
        /// as a bare string. A null or empty name is rejected before the database is opened.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult GetVisaBookingForDownload([FromBody] string RobotName)
        {
            try
            {
                var httpContext = HttpContext;

                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    if (!string.IsNullOrEmpty(RobotName))
                    {
                        List<SP_DownloadVisaBookingResult> robotName = new List<SP_DownloadVisaBookingResult>();

                        using (var STPContext = new STPEntities())
                        {

                            robotName = STPContext.Procedures.SP_DownloadVisaBookingAsync(RobotName).Result;

                        }

                        return Ok(robotName);
                    }
                    return BadRequest("Robotname is empty");
                }
                return BadRequest("Invalid auth key");

            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }

        }

        /// <summary>
        /// Answers true only when a passenger with this PaxId has exactly this document number and
        /// has no ticket number yet. A wrong passport number, an unknown pax or an already ticketed
        /// pax all give false. A null body returns a 400.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult CheckDocumentNumber([FromBody] CheckDocumentNumberRequest CheckDoc)
        {
            bool isvalid = false;
            try
            {
                var httpContext = HttpContext;

                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    if (CheckDoc != null)
                    {
                        using (var STPContext = new STPEntities())
                        {
                            var bookpaxdetails = STPContext.BookPaxDetails.Where(x => x.PaxId == CheckDoc.PaxId && x.DocumentNumber == CheckDoc.PassportNumber).FirstOrDefault();

                            if (bookpaxdetails != null && string.IsNullOrEmpty(bookpaxdetails.TicketNo))
                            {
                                isvalid = true;
                            }

                        }

                        return Ok(isvalid);
                    }
                    return BadRequest("Robotname is empty");
                }
                return BadRequest("Invalid auth key");

            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }

        }

        /// <summary>
        /// Stores the target and current visa file numbers reported for one passenger. Each is
        /// written only when it is non-empty, so sending just one leaves the other unchanged.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult SaveVisaFileNumber([FromBody] VisaFilenumber filenumber)
        {
            try
            {
                var httpContext = HttpContext;

                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    if (filenumber != null)
                    {
                        using (var STPContext = new STPEntities())
                        {
                            var bookpaxdetails = STPContext.BookPaxDetails.Where(x => x.PaxId == filenumber.PaxiD).FirstOrDefault();

                            if (!string.IsNullOrEmpty(filenumber.TargetFileNo))
                            {
                                bookpaxdetails.VisaTargetFileNo = filenumber.TargetFileNo;
                            }
                            if (!string.IsNullOrEmpty(filenumber.CurrentFileNo))
                            {
                                bookpaxdetails.VisaCurrentFileNo = filenumber.CurrentFileNo;
                            }

                            // "Data received" is returned only after SaveChanges succeeds. A
                            // failure is reported through the catch as a 400.
                            STPContext.SaveChanges();
                            return Ok("Data received");
                        }
                    }
                    return BadRequest("Invalid data");
                }
                return BadRequest("Invalid auth key");
            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }

        }

        /// <summary>
        /// Hands the list to InsertSaveVisaExpiryDetailsIntoDatabase on a thread-pool task without
        /// awaiting it, then answers "Data received" straight away. The caller therefore never
        /// learns whether any row was stored. Exceptions from the insert never reach this method
        /// because the worker swallows them.
        /// </summary>
        [HttpPost]

        [AllowAnonymous]
        public async Task<IActionResult> SaveVisaExpiryDetails([FromBody] List<VisaDependentDetails> dependentDetails)
        {
            try
            {
                var httpContext = HttpContext;

                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    // The task gets its own STPEntities inside the worker, so nothing tied to the
                    // request is used after the response has been sent.
                    _ = Task.Run(() =>
                    {
                        return InsertSaveVisaExpiryDetailsIntoDatabase(dependentDetails);
                    });
                    return Ok("Data received");
                }
                return BadRequest("Invalid auth key");
            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Calls SP_SaveVisaExpiryDetails once per item, then once more with 'UpdateExitDate' after
        /// all items. A failure on one item is swallowed and the loop moves on to the next. The
        /// final call runs even if every item failed, and any failure outside the loop is swallowed
        /// as well.
        /// </summary>
        private async Task InsertSaveVisaExpiryDetailsIntoDatabase(List<VisaDependentDetails> dependentDetails)
        {
            try
            {
                using (var STPContext = new STPEntities())
                {
                    foreach (var item in dependentDetails)
                    {
                        try
                        {

                            DateTime? VisaFirstUsageDate;

                            int visafirstusagecount = 0;
                            try
                            {
                                // The day count is the third '-'-separated part of the lower-cased
                                // visa type, with spaces and "days" removed. For example,
                                // "Tourist-Single-30 Days" becomes "tourist-single-30 days", then
                                // "30 days", then 30.
                                visafirstusagecount = Convert.ToInt32(item.Visatype.ToLower().Split('-')[2].Replace(" ", "").Replace("days", ""));
                            }
                            catch
                            {
                                // A type with fewer than three parts, or a non-numeric third part,
                                // throws. Only this exact type gets a fallback value. Every other
                                // failure leaves the count at 0.
                                if (item.Visatype == "Tourist/Single-Short")
                                {
                                    visafirstusagecount = 29;
                                }
                            }

                            // The first usage date is the validity date minus the day count. With
                            // 30, it is 30 days before expiry, and with a count of 0 it equals the
                            // expiry date.
                            VisaFirstUsageDate = item.Validitydate.AddDays(-visafirstusagecount);

                            SqlParameter param1 = new SqlParameter("VisaName", SqlDbType.VarChar)
                            {
                                Value = item.VisaName
                            };
                            SqlParameter param2 = new SqlParameter("VisaUsageStatus", SqlDbType.VarChar)
                            {
                                Value = item.VisaStatus
                            };

                            SqlParameter param3 = new SqlParameter("VisaFirstUsage ", SqlDbType.DateTime)
                            {
                                Value = VisaFirstUsageDate
                            };
                            SqlParameter param4 = new SqlParameter("VisaExpiryDate ", SqlDbType.DateTime)
                            {
                                Value = item.Validitydate
                            };
                            SqlParameter[] details = { param1, param2, param3, param4 };

                            // The values are sent as SQL parameters, not concatenated into the
                            // command text.
                            STPContext.ExecuteStoreCommand("SP_SaveVisaExpiryDetails @VisaName,@VisaUsageStatus,@VisaFirstUsage,@VisaExpiryDate",
                                   details);

                        }
                        catch
                        {

                        }

                    }

                    // The final call passes only literal values, so it does not depend on the
                    // items in the list.
                    STPContext.ExecuteStoreCommand("Exec SP_SaveVisaExpiryDetails 'UpdateExitDate','',null,null");


                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Marks the booking whose BookingId equals the bare number in the body as grouped for
        /// visa. Unlike the other actions, this catch rethrows, so a failure reaches the ASP.NET
        /// Core pipeline instead of becoming a 400 with the message.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]

        public IActionResult UpdateVisaGroupingStatus([FromBody] int bookingId)
        {
            try
            {
                var httpContext = HttpContext;

                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    using (var _context = new STPEntities())
                    {
                        BookMaster bookingDetails = _context.BookMaster.Where(x => x.BookingId ==
                               bookingId).FirstOrDefault();

                        bookingDetails.Visa_IsGrouped = true;

                        _context.SaveChanges();


                    }
                    return Ok("Status Updated Successfully");
                }
                return BadRequest("Invalid auth key");


            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Lists the BookPaxDocumentDetails rows whose BookPaxDetailId equals the PaxID form field.
        /// PaxID 0 skips the query and returns an empty list.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult GetPaxAttachments([FromForm] int PaxID)
        {
            try
            {
                var httpContext = HttpContext;

                // Access individual HTTP headers
                var headers = httpContext.Request.Headers;
                if (!string.IsNullOrEmpty(AuthKey) && headers["APIAuthKey"] == AuthKey)
                {
                    string BookingIds = string.Empty;

                    List<BookPaxDocumentDetails> bookingdata = new List<BookPaxDocumentDetails>();

                    if (PaxID != 0)
                    {

                        using (var STPContext = new STPEntities())
                        {

                            bookingdata = STPContext.BookPaxDocumentDetails.Where(x => x.BookPaxDetailId == PaxID).ToList();
                        }

                    }
                    return Ok(bookingdata);
                }
                return BadRequest("Invalid auth key");

            }
            catch (Exception ex)
            {
                return BadRequest(ex.Message);
            }

        }


    }
}
