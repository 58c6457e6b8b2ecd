/*
 * Booking-area actions for visa extension, the visa booking screen, package voucher attachments,
 * SIR export and several booking updates, most of them passing straight through to business-layer
 * classes. ExtendVisa builds a one-passenger visa search from a stored passenger and booking. It
 * puts the passenger details in session and hands the search to the Visa area's HomeController.
 * Voucher attachments share one folder under wwwroot\ServiceVourchers: UploadDocumentAttachment
 * writes a file and a PackageServiceVourcher row, DeleteVourcherAttachment removes the row and
 * then the file, and DownloadVoucherService zips the files listed for a booking. The other actions
 * wrap a single call and return its result, or an error, as a string or JSON.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR;
using static VALDEDOR.BookingBL;
using VALDEDOR.DynamicPackage;
using VALDEDOR.Users;
using VALDEDOR.Visa;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Visa;
using ZendeFen.Areas.Admin.Controllers;
using ZendeFen.Classes;
using ZendeFen.Models;
using STPSessionHelper;
using ZentaVik;
using static ZentaVik.HostEnvironmentAccessor;
using ObbeMex;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using System.Xml.Linq;

namespace ZendeFen.Areas.Booking.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Builds a visa search for an extension of an existing passenger's visa and runs it
        /// through the Visa area's Search action, returning that action's string result. The
        /// passenger, its booking, the booking's search and the visa type whose EntryType is
        /// "Extend Visa" must all exist, since their fields are read without null checks.
        /// </summary>
        public string ExtendVisa(int PaxId)
        {
            string res = String.Empty;
            try
            {
                BookPaxDetails book = new BookPaxDetails();
                BookMaster bm = new BookMaster();
                Visa_Search_RQ reqModel = new Visa_Search_RQ();
                SearchDetails objSearch = new SearchDetails();
                VisaTypeMaster objVTM = new VisaTypeMaster();
                PassengerDetailsRequest pdr = new PassengerDetailsRequest();
                PassengerDetails pd = new PassengerDetails();
                GuarantorDetails gd = new GuarantorDetails();
                List<PassengerDetails> passengerDetailsList = new List<PassengerDetails>();
                List<GuarantorDetails> gd1 = new List<GuarantorDetails>();
                // Each lookup depends on the one before it: the pax gives the BookingId, the
                // booking gives the SearchId. The context is disposed before any of the loaded
                // fields are read.
                using (STPEntities _db = new STPEntities())
                {
                    book = _db.BookPaxDetails.Where(x => x.PaxId == PaxId).FirstOrDefault();
                    bm = _db.BookMaster.Where(x => x.BookingId == book.BookingId).FirstOrDefault();
                    objSearch = _db.SearchDetails.Where(x => x.SearchId == bm.SearchId).FirstOrDefault();
                    objVTM = _db.VisaTypeMaster.Where(x => x.EntryType == "Extend Visa").FirstOrDefault();
                }
                VisaPriceInfo vpi1 = new VisaPriceInfo();

                // An extension is always priced for a single passenger, counted as one adult on
                // the request. The pax type is copied only when it is ADT or CHD.
                vpi1.PaxQty = 1;
                if (book.Type == En_PaxType.ADT.ToString()) { vpi1.Type = En_PaxType.ADT; }
                else if (book.Type == En_PaxType.CHD.ToString()) { vpi1.Type = En_PaxType.CHD; }


                List<VisaPriceInfo> vpi = new List<VisaPriceInfo>();
                vpi.Add(vpi1);
                reqModel.NumberOfAdult = vpi1.PaxQty;
                reqModel.VisaPriceInfos = vpi;
                reqModel.VisaTypeId = objVTM.VisaTypeId;
                reqModel.Destination = bm.Visa_Destination;
                reqModel.VisaType = objVTM.VisaTypeId.ToString();
                // ExtendVisaRefPaxid ties the new application back to the passenger whose visa is
                // being extended. The net price is taken from the original booking.
                reqModel.ExtendVisaRefPaxid = PaxId;
                reqModel.NetPrice = bm.NetAmount;
                reqModel.VisaDepartureDate = objSearch.Visa_DepartureDate.Value;
                // A missing setting counts as 0. Nationality and residence are also assigned
                // unconditionally a few lines below, so both end up set from the pax and search
                // records either way.
                int Visa_HideCountryOfResidence = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("Visa_HideCountryOfResidence")) ? "0" : Shared.Value("Visa_HideCountryOfResidence"));
                if (Visa_HideCountryOfResidence == 1)
                {
                    reqModel.CountryOfNationality = book.DocumentNationality;
                    reqModel.ResidenceCountry = objSearch.Visa_CountryOfResidence;
                }
                reqModel.VisaUIDNumber = book.VisaUIDNumber;
                reqModel.VisaCurrentFileNo = book.VisaCurrentFileNo;
                reqModel.VisaTargetFileNo = book.VisaTargetFileNo;
                reqModel.CountryOfNationality = book.DocumentNationality;
                reqModel.ResidenceCountry = objSearch.Visa_CountryOfResidence;

                // The record's middle name goes into LastName and its last name into SurName. The
                // nullable DOB and document dates are unwrapped with .Value, so each of them must
                // be present.
                pd.FirstName = book.FirstName;
                pd.LastName = book.MiddleName;
                pd.SurName = book.LastName;
                pd.DateOfBirth = book.DOB.Value;
                pd.Title = book.Title;
                pd.DocumentIssuePlace = book.DocumentIssuePlace;
                pd.DocumentNationalityCountry = book.DocumentNationality;
                pd.DocumentIssueCountry = book.DocumentCountry;
                pd.Gender = book.Gender;
                pd.PassportNumber = book.DocumentNumber;
                pd.DocumentExpireDate = book.DocumentExpireDate.Value;
                pd.DocumentIssueDate = book.DocumentIssueDate.Value;
                pd.DocumentIssuePlace = book.DocumentIssuePlace;
                pd.PassPortType = book.DocumentType;
                pd.PreviousNationalityCountry = book.PreviousNationality;
                pd.BirthCountry = book.Visa_BirthCountry;
                pd.BirthPlace = book.Visa_BirthPlace;
                pd.BirthPlaceAR = book.BirthPlaceAR;
                pd.MotherName = book.MotherName;
                pd.MotherNameAR = book.MotherNameAR;
                pd.FatherName = book.FatherName;
                pd.FatherNameAR = book.FatherNameAR;
                pd.MaritalStatus = book.Visa_MaritalStatus;
                pd.Education = book.Visa_Education;
                pd.Profession = book.Visa_Profession;
                pd.City = book.Visa_InsideCity;
                pd.OutAddress = book.Visa_OutSideAddress;
                pd.OutCity = book.Visa_OutSideCity;
                pd.DocumentIssuePlaceAR = book.DocumentIssuePlaceAR;
                pd.SpouseName = book.Visa_SpouseName;
                passengerDetailsList.Add(pd);
                pdr.PassengerDetails = passengerDetailsList;

                pdr.Phone_PhoneNumber = book.Phone;
                pdr.Email = book.Email;

                // Guarantor details are copied only when the booking names a guarantor. In that
                // case every nullable guarantor date must be set, or .Value throws.
                if (!string.IsNullOrEmpty(bm.Visa_GuarantorName))
                {
                    pdr.GuarantorDetails.GuarantorName = bm.Visa_GuarantorName;
                    pdr.GuarantorDetails.GuarantorContactNumber = bm.Visa_GuarantorContactNumber;
                    pdr.GuarantorDetails.GuarantorEmailAddress = bm.Visa_GuarantorEmailAddress;
                    pdr.GuarantorDetails.GuarantorHomeAddress = bm.Visa_GuarantorHomeAddress;
                    pdr.GuarantorDetails.GuarantorPassportNumber = bm.Visa_GuarantorPassportNumber;
                    pdr.GuarantorDetails.GuarantorPassportDateofIssue = bm.Visa_GuarantorPassportDateofIssue.Value;
                    pdr.GuarantorDetails.GuarantorPassportDateofExpiry = bm.Visa_GuarantorPassportDateofExpiry.Value;
                    pdr.GuarantorDetails.GuarantorPassportNationality = bm.Visa_GuarantorPassportNationality;
                    pdr.GuarantorDetails.GuarantorPassportVisaNumber = bm.Visa_GuarantorPassportVisaNumber;
                    pdr.GuarantorDetails.GuarantorPassportVisaExpiryDate = bm.Visa_GuarantorPassportVisaExpiryDate.Value;
                    pdr.GuarantorDetails.GuarantorCompanyName = bm.Visa_GuarantorCompanyName;
                    pdr.GuarantorDetails.GuarantorCompanyAddress = bm.Visa_GuarantorCompanyAddress;
                    pdr.GuarantorDetails.GuarantorRelationshipwiththeVisitor = bm.Visa_GuarantorRelationshipwiththeVisitor;
                    pdr.GuarantorDetails.AdditionalReferenceName = bm.Visa_AdditionalReferenceName;
                    pdr.GuarantorDetails.AdditionalReferenceContactNumber = bm.Visa_AdditionalReferenceContactNumber;
                    pdr.GuarantorDetails.ExpiryDateofResidenceVisa = bm.Visa_ExpiryDateofResidenceVisa.Value;
                }

                // The Visa area's Search reads the passenger details from this session key, so it
                // has to be stored before that controller is called.
                SessionHelper.SetObjectAsJson(En_Session.VisaPassengerjsonString.ToString(), pdr);
                // The Visa controller is created by hand rather than resolved by routing.
                // InitializeController gives it this request's HttpContext, which lets it read the
                // session written above.
                var obj = new ZendeFen.Areas.Visa.Controllers.HomeController();
                obj.InitializeController(HttpContext);
                res = obj.Search(reqModel);
            }
            catch (Exception)
            {
                // Rethrowing passes the exception to the caller unchanged.
                throw;
            }
            return res;
        }

        /// <summary>
        /// Shows the visa booking page. It clears earlier search state and fills ViewBag with the
        /// user's group type and a drop-down of booking robots.
        /// </summary>
        public ActionResult Visabooking()
        {
            // The search-related session keys are removed so that the new visa booking does not
            // pick up an earlier flight or visa search.
            CommonBL.Clear_All_Sessions(false);
            HttpContext.Session.Remove(En_Session.VisaSearchjsonString.ToString());
            HttpContext.Session.Remove(En_Session.Search_Json_Schema_V2.ToString());
            HttpContext.Session.Remove(En_Session.SearchJsonString.ToString());
            var objvw_Users = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.VWUsers.ToString());
            // Needs a logged-in user in session, since UserId is read without a null check.
            // ViewBag.UserGroupType is set only when a group with a GroupType is found.
            var objusergroup = UserGroupBL.FetchUserGroupByUserId(objvw_Users.UserId);
            if (objusergroup != null)
            {
                if (objusergroup.GroupType != null)
                {
                    ViewBag.UserGroupType = objusergroup.GroupType.ToString();
                }
            }
            List<RobotMaster> objRobots = new List<RobotMaster>();
            // The robot type depends on the Zaldarel_VisaIsActive switch: 1 selects VisaMACBooking
            // robots and any other value selects VisaMGTBooking robots.
            if (Zaldarel_VisaIsActive == 1)
            {
                objRobots = VisaServiceBL.FatchRobotsByType(En_RobotType.VisaMACBooking.ToString());
            }
            else
            {
                objRobots = VisaServiceBL.FatchRobotsByType(En_RobotType.VisaMGTBooking.ToString());
            }

            List<SelectListItem> lstRobots = new List<SelectListItem>();
            string stext = "";
            foreach (var item in objRobots)
            {
                // Convert.ToDateTime on a null value gives DateTime.MinValue.
                DateTime LastRunTime = Convert.ToDateTime(item.LastActivatedTime);
                // Robots without NextRunTime show only their name. Running or STOP robots show
                // their status. For other robots the next run is computed: LastActivatedTime 10:00
                // with NextRunTime 15 is shown as 10:15.
                if (item.NextRunTime != null)
                {
                    if (item.WorkStatus == En_AirRobotWorkStatus.Running.ToString())
                    {
                        stext = item.RobotName + " - " + item.UserID + " [Bot is- " + item.WorkStatus + "]";
                    }
                    else if (item.WorkStatus == En_AirRobotWorkStatus.STOP.ToString())
                    {
                        stext = item.RobotName + " - " + item.UserID + "[Bot is- " + item.WorkStatus + "]";
                    }
                    else
                    {
                        DateTime NextRunTime = LastRunTime.AddMinutes(Convert.ToInt32(item.NextRunTime));
                        stext = item.RobotName + " - " + item.UserID + " [ Next RunTime - " + NextRunTime + "]";
                    }
                }
                else
                {
                    stext = item.RobotName;
                }
                // Each option's value is the robot's RId, so the view submits the robot id and
                // shows the built text.
                lstRobots.Add(new SelectListItem { Value = item.RId.ToString(), Text = stext });
            }
            ViewBag.RobotsList = lstRobots;
            return View();
        }

        /// <summary>
        /// Returns the partial listing the voucher attachments already stored for a booking. The
        /// BookingId is kept in ViewData so that the upload form can post it back.
        /// </summary>
        public ActionResult AddVoucherService(int Bookingid)
        {
            List<PackageServiceVourcher> objList = DynamicPackageCommonBL.FetchPackageServiceVourcher(Bookingid);
            ViewData["BookingId"] = Bookingid;
            return PartialView("_AddVoucherService", objList);
        }

        // Document types a voucher or visa attachment may have; the file keeps its extension under wwwroot.
        private static readonly string[] AttachmentExtensions = { ".pdf", ".doc", ".docx", ".jpg", ".jpeg", ".png" };

        /// <summary>
        /// Stores one uploaded voucher file, taken from the form field "VourcherAttachment", and
        /// records it against the booking. Nothing is stored when the booking id is not positive,
        /// the field is absent or the file is empty. The JSON is still "Success" in all those
        /// cases, and only a disallowed extension returns "Invalid file type.".
        /// </summary>
        public JsonResult UploadDocumentAttachment(int VourcherAttachmentBookingId, string VourcherAttachmentName, IFormCollection fc)
        {
            if (VourcherAttachmentBookingId > 0)
            {
                if (fc.Files.Any(a => a.Name == "VourcherAttachment"))
                {
                    // "~/ServiceVourchers" becomes "\ServiceVourchers" and is appended to
                    // ContentRootPath + "wwwroot". The folder is created on the first upload.
                    var ServiceVourchersPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + @"wwwroot" + "~/ServiceVourchers".Replace("~", "").Replace("/", @"\");
                    if (!Directory.Exists(ServiceVourchersPath))
                    {
                        Directory.CreateDirectory(ServiceVourchersPath);
                    }
                    ServiceVourchersPath += @"\";
                    Random random = new Random();
                    int NoOfDigit = 10;
                    NoOfDigit = Math.Clamp(NoOfDigit, 1, 18);
                    // With 10 digits MaxValue is 9,999,999,999. The unchecked cast to int keeps
                    // its low 32 bits, 1,410,065,407, and random.Next excludes that upper bound.
                    long MaxValue = (long)Math.Pow(10, NoOfDigit) - 1;
                    int RandomNumber = random.Next(0, (int)MaxValue);
                    var VourcherAttachment = fc.Files.FirstOrDefault(a => a.Name == "VourcherAttachment");
                    if (VourcherAttachment != null)
                    {
                        // The extension check is case-insensitive, but the stored name keeps the
                        // extension exactly as uploaded.
                        if (!AttachmentExtensions.Contains(Path.GetExtension(VourcherAttachment.FileName).ToLowerInvariant()))
                        {
                            return Json("Invalid file type.");
                        }
                        var fileName = string.Empty;
                        // The name follows the form VourcherAttachment_{bookingId}_{random}{ext},
                        // for example VourcherAttachment_42_123456.pdf for booking 42.
                        fileName = "VourcherAttachment_" + VourcherAttachmentBookingId.ToString() + "_" + RandomNumber.ToString();
                        fileName += Path.GetExtension(VourcherAttachment.FileName);

                        if (VourcherAttachment.Length > 0)
                        {
                            var path = ServiceVourchersPath + fileName;
                            // A new random suffix is drawn until the path is free, so an existing
                            // attachment is never overwritten.
                            while (System.IO.File.Exists(path))
                            {
                                RandomNumber = random.Next(0, (int)MaxValue);
                                fileName = "VourcherAttachment_" + VourcherAttachmentBookingId.ToString() + "_" + RandomNumber.ToString();
                                fileName += Path.GetExtension(VourcherAttachment.FileName);
                                path = ServiceVourchersPath + fileName;
                            }

                            using (var stream = System.IO.File.Create(path))
                            {
                                VourcherAttachment.CopyTo(stream);
                                stream.Flush();
                            }
                            // Only the bare file name is stored as DocumentPath. Deleting and
                            // zipping rebuild the full path from the same folder.
                            var objPackageService = new PackageServiceVourcher()
                            {
                                BookingId = VourcherAttachmentBookingId,
                                DocumentName = VourcherAttachmentName,
                                DocumentPath = fileName,
                            };

                            DynamicPackageCommonBL.InsertPackageServiceVourcher(objPackageService);
                        }
                    }
                }
            }
            return Json("Success");
        }
        /// <summary>
        /// Deletes a voucher attachment's record and then its file. The file is removed only when
        /// the business layer reports exactly "success", so a failed record delete leaves the file
        /// in place. The result is always "Success".
        /// </summary>
        public JsonResult DeleteVourcherAttachment(int PackVoucherId)
        {
            if (PackVoucherId > 0)
            {
                var objPackageService = DynamicPackageCommonBL.FetchPackageServiceVourcherbyPackVoucherId(PackVoucherId);
                var res = DynamicPackageCommonBL.DeletePackageServiceVourcher(objPackageService);
                if (res == "success")
                {
                    var ServiceVourchersPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + @"wwwroot" + "~/ServiceVourchers".Replace("~", "").Replace("/", @"\");
                    // DocumentPath holds just the file name, so it is joined to the voucher folder
                    // with a backslash.
                    var physicalPath = ServiceVourchersPath + @"\" + objPackageService.DocumentPath;
                    if (System.IO.File.Exists(physicalPath))
                    {
                        System.IO.File.Delete(physicalPath);
                    }
                }
            }
            return Json("Success");
        }

        /// <summary>
        /// Zips every stored attachment of a booking into DocumentZipFiles\{BookingId}.zip inside
        /// the voucher folder and returns the archive as a download named {BookingId}.zip.
        /// </summary>
        public FileResult DownloadVoucherService(int BookingId)
        {
            var ServiceVourchersPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + @"wwwroot" + "~/ServiceVourchers".Replace("~", "").Replace("/", @"\");
            var serviceVourcherFolderPath = ServiceVourchersPath + @"\" + "DocumentZipFiles";
            if (!Directory.Exists(serviceVourcherFolderPath))
            {
                Directory.CreateDirectory(serviceVourcherFolderPath);
            }
            var zipPath = Path.Combine(serviceVourcherFolderPath, BookingId.ToString() + ".zip");
            // An archive left from an earlier download is deleted, so each request rebuilds the
            // zip from the current attachment list.
            if (System.IO.File.Exists(zipPath))
            {
                System.IO.File.Delete(zipPath);
            }

            List<string> spfilesNames = DynamicPackageCommonBL.FetchServiceVourcherAttachment(BookingId);


            // Create a zip archive file
            using (var zipStream = new FileStream(zipPath, FileMode.Create))
            using (var archive = new ZipArchive(zipStream, ZipArchiveMode.Create))
            {
                // Names listed for the booking but missing on disk are skipped with a console
                // message. The zip can therefore hold fewer entries than the list, or none.
                foreach (var fileName in spfilesNames)
                {
                    var filePath = Path.Combine(ServiceVourchersPath, fileName);

                    if (System.IO.File.Exists(filePath))
                    {
                        // Get the file name without the folder path
                        var zipEntryName = Path.GetFileName(filePath);

                        // Create a zip entry for the file
                        var zipEntry = archive.CreateEntry(zipEntryName);

                        // Each attachment is copied into its own entry, named with the file name
                        // only, so the archive has no folders.
                        using (var fileStream = new FileStream(filePath, FileMode.Open))
                        using (var entryStream = zipEntry.Open())
                        {
                            fileStream.CopyTo(entryStream);
                        }
                    }
                    else
                    {
                        Console.WriteLine("File not found: " + filePath);
                    }
                }
            }
            // Return the zip file as a download response
            var fileStreamResult = new FileStreamResult(System.IO.File.OpenRead(zipPath), "application/zip");
            // The open read stream is handed to FileStreamResult, which writes it to the response
            // and disposes it afterwards.
            fileStreamResult.FileDownloadName = BookingId.ToString() + ".zip";

            return fileStreamResult;

        }


        /// <summary>
        /// Runs the SIR package export for every booking under a comma-separated list of super
        /// PNRs. Duplicate PNRs are run only once.
        /// </summary>
        public string SIRExportXMLForPackage(string Super_PNRS)
        {
            string response = string.Empty;
            try
            {
                int BookingId = 0;
                // The SIRExportPkgInvoice session key is cleared before and after the export so
                // that it does not carry over between requests.
                HttpContextHelper.Current.Session.Remove(En_Session.SIRExportPkgInvoice.ToString());
                List<string> SuperPNRList = Super_PNRS.Split(',').ToList();
                SuperPNRList = SuperPNRList.ToList().Distinct().ToList();
                foreach (var item in SuperPNRList)
                {
                    using (var _dbContext = new STPEntities())
                    {
                        // Each entry must parse as an int. A bad entry throws, ends the loop and
                        // is swallowed below.
                        int intsuperpnr = Convert.ToInt32(item);
                        var bkd = _dbContext.BookMaster.Where(p => p.MasterPNRNo == intsuperpnr).ToList();
                        if (bkd.Count > 0)
                        {
                            if (bkd != null)
                            {
                                foreach (var items in bkd)
                                {
                                    // Each booking overwrites response, so only the result for the
                                    // last booking processed is returned. For example, "10,11"
                                    // with two bookings under 11 returns the second booking's
                                    // export result.
                                    response = CommonBL.SIRExportXMLForPackages(items.BookingId);
                                }
                            }
                        }
                    }
                }
                HttpContextHelper.Current.Session.Remove(En_Session.SIRExportPkgInvoice.ToString());
            }
            catch (Exception ex)
            {

            }
            // After an exception the response is whatever the last completed export returned, or
            // an empty string.
            return response;
        }

        /// <summary>
        /// Saves an HCN number on a booking. An empty number gives "NotExist", and a failure
        /// returns the exception message instead of throwing.
        /// </summary>
        public string SaveHCNNo(int BookingId, string BookingType, string HCN_No)
        {
            try
            {
                if (!string.IsNullOrEmpty(HCN_No))
                {
                    BookingBL.UpdateHCNNo(BookingId, BookingType, HCN_No);
                    return "Success";
                }
                return "NotExist";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// This Method is used for activity cancelation 
        /// </summary>
        /// <param name="bookingId"></param>
        /// <param name="RefundAmount"></param>
        /// <returns></returns>
        public string CancleActivies(int bookingId, decimal RefundAmount = 0)
        {
            // The business layer's result string is returned as it is, and errors are formatted by
            // ErrorHandling for the caller's role.
            try
            {
                return BookingBL.CancleActivities(bookingId, RefundAmount);
            }
            catch (Exception ex)
            {
                return ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.Controller, MethodBase.GetCurrentMethod(), ex, ""), true);
            }
        }
        /// <summary>
        /// This Method is used to mark an activity booking as reported 
        /// </summary>
        /// <param name="bookingId"></param>
        /// <returns></returns>
        public string ActiviesReported(int bookingId)
        {
            try
            {
                return BookingBL.UpdateAsReported(bookingId);
            }
            catch (Exception ex)
            {
                return ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.Controller, MethodBase.GetCurrentMethod(), ex, ""), true);
            }
        }

        /// <summary>
        /// This Method is used for visa refund or cancelation 
        /// </summary>
        /// <param name="bookingId"></param>
        /// <returns></returns>
        public string VisaRefundOrCancel(int PaxId, int bookingId, string ticketno, string UserGroup, string Remark, string PaymentRequestType, decimal RefundAmount = 0, decimal TotalAmount = 0)
        {
            try
            {
                // Refunds and cancellations both go through VisaApplicationClones. The refund
                // amount is sent as the clone's ServiceCharge, and PaymentRequestType tells the
                // business layer which kind of request it is.
                CloneVisaBooking CloneVisaBooking = new CloneVisaBooking();
                CloneVisaBooking.BookingID = bookingId;
                CloneVisaBooking.PaxID = PaxId;
                CloneVisaBooking.Remark = Remark;
                CloneVisaBooking.UserGroup = UserGroup;
                CloneVisaBooking.ServiceCharge = RefundAmount;
                CloneVisaBooking.PaymentRequestType = PaymentRequestType;
                return VisaServiceBL.VisaApplicationClones(CloneVisaBooking);

            }
            catch (Exception ex)
            {
                return ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.Controller, MethodBase.GetCurrentMethod(), ex, ""), true);
            }
        }

        public string GetCurrentVisaStatus(int PaxID)
        {
            return VisaServiceBL.FetchCurrentVisaStatus(PaxID);
        }


        /// <summary>
        /// Get GUID from backOffice
        /// </summary>
        /// <param name="Custid"></param>
        /// <returns></returns>
        public JsonResult GETGUID(string Custid)
        {
            // Requests a customer GUID from the back office. It replies with IsSuccess 1 and the
            // GUID, or IsSuccess 0 and an error text.
            string GUID = "";
            int IsSuccess = 0;
            var provider = Shared.Value("BackOffice_Provider");
            var URL = Shared.Value("BackOffice_CreditLimitURL");
            var SupplierIDS_IQD = Shared.Value("BackOffice_IQD_Supplier");
            var AccessCode = Shared.Value("BackOffice_AccessCode");

            // When the supplier of the air result in session is one of the configured IQD
            // suppliers (compared case-insensitively), the IQD access code and URL replace the
            // defaults.
            if (!string.IsNullOrEmpty(SupplierIDS_IQD))
            {
                var objAirResult = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.AirResult.ToString());
                List<string> lstSupplierIDS = new List<string>();
                lstSupplierIDS = SupplierIDS_IQD.Split(',').ToList();
                if (objAirResult != null && !string.IsNullOrEmpty(objAirResult.Supplier) && lstSupplierIDS.Any(s => s.ToLower() == objAirResult.Supplier.ToLower()))
                {
                    AccessCode = Shared.Value("BackOffice_AccessCode_IQD");
                    URL = Shared.Value("BackOffice_CreditLimitURL_IQD");
                }
            }
            // The provider name is compared case-insensitively and a URL has to be configured.
            // Success means the reply does not contain the back office's error text.
            if (provider.ToUpper() == "FENTANIA" && URL != "")
            {
                GUID = CommonBL.GETGUID(Custid,AccessCode, URL);
                if (!GUID.Contains("Invalid Request or Server Error"))
                {
                    IsSuccess = 1;
                }
            }
            else
            {
                GUID = "Invalid Backoffice Provider or CustomerstatmentURL";
            }

            CustomerStatementReply<int, string> reply = new CustomerStatementReply<int, string>(IsSuccess, GUID);
            return Json(reply);
        }

        /// <summary>
        /// Lists the visa rates for a booking's visa type and the previous nationality of its first
        /// passenger. The booking must exist and have at least one passenger.
        /// </summary>
        public ActionResult LoadVisaRatePopup(int bookingId)
        {
            var bm = BookingBL.BookMastersByID(bookingId);
            List<VisaRateMasterModel> lst = new List<VisaRateMasterModel>();
            var bookingpaxdeatilslist = BookingBL.FetchBooking_PaxDetails(bookingId);
            var bookingpaxdeatils = bookingpaxdeatilslist?.FirstOrDefault();
            lst = VisaRateBL.FetchApplicableRates(Convert.ToInt32(bm.VisaTypeMasterID), bookingpaxdeatils.PreviousNationality);

            return PartialView("_VisaRatelist", lst);
        }
    }
}
