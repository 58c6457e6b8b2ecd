/*
 * Handles VCC requests from creation through approval. Index shows the request page.
 * CreateVCCRequest checks uploads and the customer held in session, then stores the request with
 * its documents; for an immediate (Now) request it also adds the first approval row.
 * UpdateApprovalStatus moves a request on by rejecting it, escalating it to a second approver, or
 * asking the card service to generate the card. The remaining actions show request or card
 * details, serve grid data and a supplier autocomplete, export the grid as CSV, and pass
 * cancellations through. Approver ids come from the branch record's VCCApproverLevel1 and
 * VCCApproverLevel2.
 */
using CsvHelper;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using VALDEDOR;
using VALDEDOR.Users;
using VALDEDOR.Supplier;
using VALDEDOR.VCC;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.VCC;
using ZendeFen.Classes;
using STPSessionHelper;
using ObbeMex;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ZendeFen.Areas.VCCRequest.Controllers
{
    [Area("VCCRequest")]
    public class HomeController : BaseController
    {
        /// <summary>
        /// Sets session step Step3 to "1" through UpdateStep and loads the VCC provider suppliers
        /// for the page.
        /// </summary>
        public ActionResult Index()
        {
            VCCRequestModel vccRequestModelData = new();
            UpdateStep(En_Session.Step3.ToString(), "1");
            ViewBag.VCCProviderSupplierList = SupplierBL.FetchVCCProviderSuppliers();
            return RenderView("VCCRequest", "Index", vccRequestModelData);
        }
        /// <summary>
        /// Validation runs in a fixed order: attachments, then the customer in session, then
        /// approver levels for Now requests, then the fields only Later requests need. The first
        /// failure returns JSON with success false, and nothing has been stored by then. Files and
        /// document rows are written only after the master row is inserted, so a failure after that
        /// point leaves the request saved. Any exception returns status 500 with the exception
        /// message.
        /// </summary>
        [HttpPost]
        public IActionResult CreateVCCRequest(VCCRequestModel requestModel, List<IFormFile> UploadAttachments = null)
        {
            try
            {
                // An empty or absent upload list skips every attachment check.
                if (UploadAttachments != null && UploadAttachments.Count > 0)
                {
                    // At most four attachments are allowed; five or more fail before any file is
                    // read.
                    if (UploadAttachments.Count > 4)
                    {
                        return Json(new { success = false, message = Resources.GetResourceString("VCCRequest.Error.MaxAttachmentLimit", true, "B2C") });
                    }

                    string[] Extensions = { ".pdf", ".jpeg", ".jpg" };
                    string[] ContentTypes = { "application/pdf", "image/jpeg", "image/jpg" };
                    // 5 × 1024 × 1024 bytes, the 5 MB named in the error message.
                    long MaxFileSize = 5242880;

                    foreach (var file in UploadAttachments)
                    {
                        // Null or zero-length entries are skipped rather than rejected.
                        if (file != null && file.Length > 0)
                        {
                            string fileName = file.FileName ?? "";
                            // The extension is lower-cased, so ".PDF" passes. A name without an
                            // extension yields "" and fails the extension check.
                            string ext = Path.GetExtension(fileName).ToLowerInvariant();

                            //  File size
                            if (file.Length > MaxFileSize)
                            {

                                return Json(new { success = false, message = "Attachment too large. Maximum 5 MB allowed." });
                            }

                            //  File extension
                            if (!Extensions.Contains(ext))
                            {
                                return Json(new { success = false, message = "Only PDF, JPEG or JPG attachments are allowed." });
                            }

                            // The browser-supplied content type must also be in the list. Every
                            // non-empty file must pass size, extension, content type and header
                            // checks.
                            if (!ContentTypes.Contains(file.ContentType.ToLower()))
                            {
                                return Json(new { success = false, message = "Attachment content type not allowed." });
                            }

                            // The first four bytes of the file are compared with the expected
                            // leading bytes for its extension. A file shorter than its signature
                            // returns fewer bytes and fails the comparison.
                            using (var reader = new BinaryReader(file.OpenReadStream()))
                            {
                                var signatures = new Dictionary<string, byte[]>
                                {
                                    { ".pdf", new byte[] { 0x25, 0x50, 0x44, 0x46 } }, // %PDF
                                    { ".jpg", new byte[] { 0xFF, 0xD8, 0xFF } },
                                    { ".jpeg", new byte[] { 0xFF, 0xD8, 0xFF } }
                                };

                                var headerBytes = reader.ReadBytes(4);

                                // Each allowed extension has an entry in the signature table, so
                                // every file that reaches this point is checked.
                                if (signatures.ContainsKey(ext))
                                {
                                    var expected = signatures[ext];
                                    if (!headerBytes.Take(expected.Length).SequenceEqual(expected))
                                    {
                                        return Json(new { success = false, message = "File content does not match its extension." });
                                    }
                                }
                            }



                        }

                    }

                }


                var userModelData = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.UserSession.ToString());
                int branchId = 0, customerId = 0;
                int? CorporateId = null;
                int? SubAgencyId = null;
                MELTAFEN.Models.UserGroup usergroup = new UserGroup();

                // A corporate in session sets branchId to the corporate id and customerId to that
                // corporate's BranchId. A sub-agency in session is checked next and overwrites
                // both values, while CorporateId stays set. A missing corporate or sub-agency
                // record gives a null BranchId, which Convert.ToInt32 turns into 0.
                if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null)
                {
                    branchId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()));
                    customerId = Convert.ToInt32(CorporateBL.FetchById(branchId)?.BranchId);
                    CorporateId = branchId;
                }

                if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                {
                    branchId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()));
                    customerId = Convert.ToInt32(SubAgencyBL.FetchById(branchId)?.BranchId);
                    SubAgencyId = branchId;
                }
                // branchId 0 means session names no corporate or sub-agency. customerId 0 means
                // the one named has no branch.
                if (branchId == 0)
                {
                    return Json(new { success = false, message = Resources.GetResourceString("VCCRequest.Error.SelectCustomer", true, "B2B") });
                }
                if (customerId == 0)
                {
                    return Json(new { success = false, message = Resources.GetResourceString("VCCRequest.Error.SelectBranch", true, "B2B") });
                }
                //**********Approver Level********
                if (requestModel.VCCType == En_VCCCreateType.Now.ToString())
                {
                    // For a Now request, the branch must name both approver levels before anything
                    // is saved. A missing branch record skips this check.
                    if (customerId > 0)
                    {
                        var branchdetails = BranchMasterBL.FetchById(Convert.ToInt32(customerId));
                        if (branchdetails != null)
                        {
                            if (string.IsNullOrEmpty(branchdetails.VCCApproverLevel1))
                            {
                                return Json(new { success = false, message = Resources.GetResourceString("VCCRequest.Error.SelectApproverLevel1", true, "B2B") });
                            }
                            if (string.IsNullOrEmpty(branchdetails.VCCApproverLevel2))
                            {
                                return Json(new { success = false, message = Resources.GetResourceString("VCCRequest.Error.SelectApproverLevel2", true, "B2B") });
                            }
                        }
                    }
                }

                //**********Approver Level********

                usergroup = UserGroupBL.FetchUserGroupByUserId(userModelData.UserId);

                if (requestModel == null)
                    return BadRequest("Invalid request model");

                // A new request starts as Manual with status Created. It is stamped with the
                // session user and the corporate or sub-agency id from session, and BranchId takes
                // the branch found above.
                VCCRequestMaster model_VCCRequestMaster = new VCCRequestMaster
                {
                    SupplierId = requestModel.SupplierID,
                    UserRequestId = userModelData.UserId,
                    Amount = requestModel.Amount,
                    Remark = requestModel.Remark,
                    RequestType = "Manual",
                    Module = En_BookingType.VCC.ToString(),
                    RequestStatus = En_VCCRequestStatus.Created.ToString(),
                    CreatedBy = userModelData.UserName,
                    CreatedOn = DateTime.Now,
                    CorporateId = CorporateId,
                    SubAgencyId = SubAgencyId,
                    BranchId = customerId,
                    VCCType = requestModel.VCCType,
                    PurchaseRequestId = requestModel.PurchaseRequestId

                };
                // A Later request needs no approval. It is saved as Approved with its whole Amount
                // remaining, and it must name a provider and a PurchaseRequestId that no other
                // request already uses.
                if (requestModel.VCCType == En_VCCCreateType.Later.ToString())
                {
                    model_VCCRequestMaster.RemainingVCCAmount = model_VCCRequestMaster.Amount;
                    model_VCCRequestMaster.RequestStatus = En_VCCRequestStatus.Approved.ToString();

                    if (string.IsNullOrEmpty(requestModel.VCCProvider))
                        return Json(new { success = false, message = Resources.GetResourceString("VCCRequest.Error.VCCProviderRequired", true, "B2B") });

                    model_VCCRequestMaster.CardProvider = requestModel.VCCProvider;


                    if (string.IsNullOrEmpty(requestModel.PurchaseRequestId))
                        return Json(new { success = false, message = Resources.GetResourceString("VCCRequest.Error.PurchaseRequestIdRequired", true, "B2B") });

                    if (VCCRequestBL.CheckDuplicatePurchaseRequestId(requestModel.PurchaseRequestId))
                        return Json(new { success = false, message = Resources.GetResourceString("VCCRequest.Error.PurchaseRequestIdDuplicate", true, "B2B") });
                }

                // The stored file names, document rows and approval row below all take
                // VCCRequestId from this model after the insert.
                VCCRequestBL.InsertVCCRequestMaster(model_VCCRequestMaster);

                // Files go under wwwroot/Uploads/VCC/VCCDocuments in the current working
                // directory; the folder is created on first use.
                var folderPath = Path.Combine(Directory.GetCurrentDirectory(), "wwwroot", "Uploads", "VCC", "VCCDocuments");

                if (!Directory.Exists(folderPath))
                    Directory.CreateDirectory(folderPath);

                // Saving the Multiple Attachments in a list.
                requestModel.UploadAttachments = new List<UploadAttachmentModel>();
                // The four-file limit is checked again before saving; each file has already passed
                // the checks above.
                if (UploadAttachments != null)
                {
                    if (UploadAttachments.Count > 4)
                        return BadRequest(Resources.GetResourceString("VCCRequest.Error.MaxAttachmentLimit", true, "B2C"));

                    foreach (var file in UploadAttachments)
                    {
                        if (file != null && file.Length > 0)
                        {
                            var originalName = Path.GetFileName(file.FileName);
                            // Stored names combine the request id, an underscore, a new GUID and
                            // the original extension. Two uploads with the same name therefore get
                            // different files, and the user's file name is kept only in
                            // OriginalDocumentName.
                            var storedName = model_VCCRequestMaster.VCCRequestId.ToString() + "_" + Guid.NewGuid().ToString() + Path.GetExtension(file.FileName);
                            var filePath = Path.Combine(folderPath, storedName);

                            using (var stream = new FileStream(filePath, FileMode.Create))
                            {
                                file.CopyTo(stream);
                            }

                            var attachment = new UploadAttachmentModel
                            {
                                OriginalDocumentName = originalName,
                                DocumentName = storedName,
                                Extension = Path.GetExtension(file.FileName),
                                Source = "VCC Request"
                            };

                            requestModel.UploadAttachments.Add(attachment);

                            var requestDocument = new VCCRequestDocuments
                            {
                                VCCRequestId = model_VCCRequestMaster.VCCRequestId,
                                OriginalDocumentName = attachment.OriginalDocumentName,
                                DocumentName = attachment.DocumentName,
                                CreatedBy = userModelData.UserName,
                                CreatedOn = DateTime.Now
                            };

                            VCCRequestBL.InsertVCCRequestDocuments(requestDocument);

                        }
                    }
                }
                // For a Now request, one Requested approval row is added for the level-1 approver,
                // but only if that approver's id parses as an integer; otherwise no row is added.
                // The request e-mail is sent and success is reported either way.
                if (requestModel.VCCType == En_VCCCreateType.Now.ToString())
                {

                    if (customerId > 0)
                    {
                        var branchdetails = BranchMasterBL.FetchById(Convert.ToInt32(customerId));
                        if (branchdetails != null && !string.IsNullOrEmpty(branchdetails.VCCApproverLevel1))
                        {
                            int intApproverLevel1;
                            if (int.TryParse(branchdetails.VCCApproverLevel1, out intApproverLevel1))
                            {
                                VCCRequestApprovalDetails model_VCCRequestApprovalDetails = new VCCRequestApprovalDetails()
                                {
                                    VCCRequestId = model_VCCRequestMaster.VCCRequestId,
                                    ReportedToId = intApproverLevel1,
                                    UserRequestId = Convert.ToInt32(userModelData.UserId),
                                    RequestStatus = En_VCCRequestStatus.Requested.ToString(),
                                    CreatedBy = userModelData.UserName,
                                    CreatedOn = DateTime.Now,

                                };
                                VCCRequestBL.InsertVCCRequestApprovalDetails(model_VCCRequestApprovalDetails);

                            }

                        }
                    }

                    VCCRequestBL.SendEmailVCCRequest(model_VCCRequestMaster.VCCRequestId, false);
                    return Json(new { success = true, message = "VCC request submitted successfully" });

                }
                else
                {
                    // Later requests get no approval row and no e-mail.
                    return Json(new { success = true, message = " Offline VCC successfully Created" });
                }

            }
            catch (Exception ex)
            {
                // Any failure, including one from file storage or e-mail, returns 500 with the
                // exception text.
                return StatusCode(500, new { success = false, message = "An unexpected error occurred: " + ex.Message });
            }
        }

        /// <summary>
        /// Applies one approver's decision to approval row ApprovalId of request VCCRequestId.
        /// Rejected updates that row and the master status, then sends the e-mail. Approved either
        /// escalates or generates the card, as traced below. Any other status, an Approved request
        /// whose customer has no branch, or an unknown ReportedToId updates nothing yet still
        /// answers "Approval updated.". Exceptions are logged as critical and returned with success
        /// false.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateApprovalStatus(int VCCRequestId, int ApprovalId, int ReportedToId, string Remark, string status)
        {
            try
            {
                DateTime dtUpdateDate = DateTime.Now;
                int intBranchId = 0;
                int intCustomerId = 0;
                // The limit comes from the shared setting VCC_ApproverAmountLimit. An empty
                // setting means 0, so any positive amount exceeds the limit. Non-numeric text
                // makes Convert.ToDecimal throw into the outer catch.
                decimal approverAmountLimit = Convert.ToDecimal(String.IsNullOrEmpty(Shared.Value("VCC_ApproverAmountLimit")) ? "0" : Shared.Value("VCC_ApproverAmountLimit"));
                var userModel = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.UserSession.ToString());

                // Only the fields the status update needs are filled in. ReportedToId from the
                // request is used only to look up the approver.
                VCCRequestApprovalDetails model_VCCRequestApprovalDetails = new VCCRequestApprovalDetails()
                {

                    VCCRequestId = VCCRequestId,
                    ApprovalId = ApprovalId,
                    Remark = Remark,
                    RequestStatus = status,
                    ModifiedBy = userModel.UserName,
                    ModifiedOn = DateTime.Now,

                };
                if (status == En_VCCRequestStatus.Approved.ToString())
                {
                    vw_Users reportedToUser = UsersBL.FetchUserByUserId(ReportedToId);
                    VCCRequestMaster currentVCCRequest = VCCRequestBL.FetchVCCRequestMasterById(VCCRequestId);
                    vw_Users userRequestUser = UsersBL.FetchUserByUserId(Convert.ToInt32(currentVCCRequest.UserRequestId));
                    // The customer is the request's corporate, replaced by its sub-agency if one
                    // is set, and intBranchId becomes that customer's BranchId. When neither is
                    // set, intBranchId stays 0 and no approval work is done.
                    if (currentVCCRequest.CorporateId > 0)
                    {
                        intCustomerId = Convert.ToInt32(currentVCCRequest.CorporateId);
                        var corporate = CorporateBL.FetchById(intCustomerId);
                        intBranchId = Convert.ToInt32(corporate?.BranchId);
                    }
                    if (currentVCCRequest.SubAgencyId > 0)
                    {
                        intCustomerId = Convert.ToInt32(currentVCCRequest.SubAgencyId);
                        var SubAgency = SubAgencyBL.FetchById(intCustomerId);
                        intBranchId = Convert.ToInt32(SubAgency?.BranchId);
                    }
                    List<VCCRequestApprovalDetails> lstVCCRequestApprovalDetails = VCCRequestBL.FetchVCCRequestApprovalDetailListById(VCCRequestId);
                    if (intBranchId > 0)
                    {
                        var branchdetails = BranchMasterBL.FetchById(Convert.ToInt32(intBranchId));
                        if (reportedToUser != null && currentVCCRequest != null)
                        {
                            // Fewer than two approval rows means this is the first level. If the
                            // amount exceeds the limit and the branch names a level-2 approver,
                            // the level-1 row is marked Approved, a Requested row is added for
                            // level 2, an e-mail goes out before and after, and the request is
                            // reported as escalated. Example: with limit 1000, an amount of 1500
                            // and one row, the request escalates. An amount of 800, or a second
                            // row, goes straight to card generation.
                            if (lstVCCRequestApprovalDetails != null && lstVCCRequestApprovalDetails.Count() < 2)
                            {
                                if (approverAmountLimit < currentVCCRequest.Amount)
                                {
                                    if (branchdetails.VCCApproverLevel2 != null)
                                    {
                                        VCCRequestBL.UpdateVCCRequestApprovalStatus(model_VCCRequestApprovalDetails); // update status on 1st level approval
                        
                                        VCCRequestBL.SendEmailVCCRequest(VCCRequestId, false);

                                        //***************************//
                                        //Send To next Approver Level 2
                                        //***************************//

                                        VCCRequestApprovalDetails model_VCCRequestApprovalDetailsLevel2 = new VCCRequestApprovalDetails()
                                        {
                                            VCCRequestId = currentVCCRequest.VCCRequestId,
                                            ReportedToId = Convert.ToInt32(branchdetails.VCCApproverLevel2),
                                            UserRequestId = Convert.ToInt32(currentVCCRequest.UserRequestId),
                                            RequestStatus = En_VCCRequestStatus.Requested.ToString(),
                                            CreatedBy = userModel.UserName,
                                            CreatedOn = DateTime.Now,

                                        };

                                        VCCRequestBL.InsertVCCRequestApprovalDetails(model_VCCRequestApprovalDetailsLevel2);
                                        VCCRequestBL.SendEmailVCCRequest(VCCRequestId, false);

                                        return Json(new { success = true, message = "Escalated to next level approval." });
                                    }
                                }

                            }

                            try
                            {
                                // The card service is called first. Only when it returns success
                                // with both a card number and a security key are the approval row
                                // and master set to Approved and the e-mail sent. Otherwise
                                // nothing is updated, and the service's message, or a retry
                                // message, is returned with success false.
                                VccRoot result = VCCServiceBL.CreateVCCRequestPost(En_BookingType.VCC.ToString(), true, VCCRequestId);

                                if (result != null && result.success && result.data != null && !string.IsNullOrWhiteSpace(result.data.cardNo) && !string.IsNullOrWhiteSpace(result.data.cardSecurityKey))
                                {
                                    VCCRequestBL.UpdateVCCRequestApprovalStatus(model_VCCRequestApprovalDetails);
                                    VCCRequestBL.UpdateVCCRequestMasterStatusById(VCCRequestId, status);
                                    VCCRequestBL.SendEmailVCCRequest(VCCRequestId, false);

                                    return Json(new { success = true, message = "Card generated successfully." });
                                }

                                return Json(new
                                {
                                    success = false,
                                    message = result?.message ?? "Something went wrong while generating the card. Please try again in a few moments."
                                });
                            }
                            catch (Exception x)
                            {
                                // A service exception is logged here and then rethrown to the
                                // outer catch, which logs it again and returns it as JSON.
                                ErrorLogBL.MyLog("Vcc_eroor", "Exception-" + x.Message, "credimax", "Log", x);
                                throw;
                            }

                        }

                    }

                }
                else if (status == En_VCCRequestStatus.Rejected.ToString())
                {
                    VCCRequestBL.UpdateVCCRequestApprovalStatus(model_VCCRequestApprovalDetails);
                    VCCRequestBL.UpdateVCCRequestMasterStatusById(VCCRequestId, status);
                    VCCRequestBL.SendEmailVCCRequest(VCCRequestId, false);

                }

                return Json(new { success = true, message = "Approval updated." });
            }
            catch (Exception ex)
            {
                string errorMessage = ex.InnerException?.Message ?? ex.Message;
                ErrorLogBL.LogError(En_STP_Module.VCC, En_ErrorType.Critical, errorMessage, true, ex);
                return Json(new
                {
                    success = false,
                    message = "Internal server error: " + errorMessage
                });
            }
        }

        /// <summary>
        /// Returns 404 when no request has this id; otherwise returns the management partial.
        /// </summary>
        public IActionResult ManageVCCRequest(int requestId)
        {
            var model = VALDEDOR.VCC.VCCRequestBL.GetVCCRequestDetailsById(requestId);
            if (model == null)
                return NotFound();

            return PartialView("VCCRequest/LORRADEX/_ManageVCCRequest", model);
        }

        /// <summary>
        /// Returns 404 when no generated card details exist for the request.
        /// </summary>
        public IActionResult ViewVCCGeneratedCardRequest(int requestId)
        {
            var model = VALDEDOR.VCC.VCCRequestBL.GetGeneratedCardDetails(requestId);
            if (model == null)
                return NotFound();

            return PartialView("VCCRequest/LORRADEX/_ViewVCCGeneratedCardRequest", model);
        }

        public JsonResult getVCCRequestGrid(GridSettings grid)
        {
            return VCCRequestBL.FetchGriddata(grid);
        }


        /// <summary>
        /// Supplier Text is matched case-insensitively as a substring, filtered in memory over the
        /// full supported-supplier list. A null term makes ToLower throw.
        /// </summary>
        public JsonResult GetVCCSupplierList(string term)
        {
            JsonResult result = new JsonResult(null);
            var suppliers = SupplierBL.FetchVCCSupportedSuppliers();
            var filteredSuppliers = suppliers.Where(c => c.Text.ToLower().Contains(term.ToLower())).ToList();
            result = new JsonResult(filteredSuppliers);
            return result;

        }

        /// <summary>
        /// The export holds exactly the rows FetchGriddata returns for the given GridSettings.
        /// </summary>
        [HttpGet]
        public IActionResult ExportVCCRequest(GridSettings grid)
        {
            JsonResult mData = VCCRequestBL.FetchGriddata(grid);

            if (mData?.Value == null)
                return BadRequest("No data");

            object dataObj = mData.Value;
            // The JSON value's rows property is read by reflection. If it is not an array, or
            // holds no rows, the export is refused.
            Array rows = dataObj.GetType().GetProperty("rows")?.GetValue(dataObj) as Array;

            if (rows == null || rows.Length == 0)
                return BadRequest("No records to export");

            using (var stream = new MemoryStream())
            using (var sw = new StreamWriter(stream))
            using (var csv = new CsvWriter(sw))
            {
                // Headers

                csv.WriteField("VCCRequestId");
                // Header order must match the per-row WriteField calls below; the reference column
                // takes each row's GUID.
                csv.WriteField("Refrence No");
                csv.WriteField("Supplier Name");
                csv.WriteField("Company Name");
                csv.WriteField("Branch Name");
                csv.WriteField("Amount");
                csv.WriteField("Request Type");
                csv.WriteField("Request Name");
                csv.WriteField("Aprroval Name");
                csv.WriteField("Status");
                csv.WriteField("Remaining Amount");
                csv.WriteField("Requested On");
                csv.NextRecord();

                // Rows
                foreach (var item in rows)
                {
                    // Each value is read by property name through reflection. A missing property
                    // writes an empty field instead of failing, so renaming a row property blanks
                    // its column.
                    var type = item.GetType();

                    csv.WriteField(type.GetProperty("VCCRequestId")?.GetValue(item));
                    csv.WriteField(type.GetProperty("GUID")?.GetValue(item));
                    csv.WriteField(type.GetProperty("SupplierName")?.GetValue(item));
                    csv.WriteField(type.GetProperty("CorporateName")?.GetValue(item));
                    csv.WriteField(type.GetProperty("BranchName")?.GetValue(item));
                    csv.WriteField(type.GetProperty("Amount")?.GetValue(item));
                    csv.WriteField(type.GetProperty("RequestType")?.GetValue(item));
                    csv.WriteField(type.GetProperty("RequestName")?.GetValue(item));
                    csv.WriteField(type.GetProperty("AprrovalName")?.GetValue(item));
                    csv.WriteField(type.GetProperty("Status")?.GetValue(item));
                    csv.WriteField(type.GetProperty("RemainingAmount")?.GetValue(item));
                    // CreatedOn is written as dd-MM-yyyy; a null value writes an empty field.
                    object createdOnValue = type.GetProperty("CreatedOn")?.GetValue(item);
                    string createdOnStr = createdOnValue != null ? Convert.ToDateTime(createdOnValue).ToString("dd-MM-yyyy") : "";
                    csv.WriteField(createdOnStr);
                    csv.NextRecord();
                }

                // Flushing pushes the writer's buffered text into the memory stream before ToArray
                // copies it; without this the file could be empty or cut short.
                sw.Flush();
                return File(stream.ToArray(), "text/csv", "VCCRequest.csv");
            }
        }


        /// <summary>
        /// Returns the cancellation result string from VCCRequestBL unchanged.
        /// </summary>
        public string VCCCancellationbyRequestid(int Requestid)
        {
            return VCCRequestBL.VCCCancellation(Requestid);
        }
    }
}
