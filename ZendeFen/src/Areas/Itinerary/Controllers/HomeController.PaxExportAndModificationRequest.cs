/*
 * Holds two itinerary actions that both read the logged-in user from session.
 * ExportBookPaxDeatilsToCSV fetches pax rows for a comma-separated list of booking IDs and writes
 * them into a one-sheet Excel workbook, hiding the Supplier column for SAA and SAC user groups.
 * SaveBookingModificationRequest validates an optional attachment, labels the request with an
 * owner type from its amendment status and fills in the commenter. It then gathers addresses from
 * the booking's sub-agency or corporate, their consultants, the booking user, the logged-in user
 * and the service type, stores the request and mails an AmendmentStatus template to the
 * de-duplicated list.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using VALDEDOR;

using STPSessionHelper;
using MELTAFEN;

using TalviNex;
using ZendeFen.Classes;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using VALDEDOR.Visa;
using System.Dynamic;
using VALDEDOR.Users;
using ZendeFen.Classes.Export;

using MELTAFEN.Models;

using System.Net.Http;
using System.Data.SqlClient;
using System.Data;
using CsvHelper;
using System.Net.Http.Headers;
using System.Security.Claims;
using OfficeOpenXml;
using System.Drawing;
using VALDEDOR.Air;

namespace ZendeFen.Areas.Itinerary.Controllers
{
    public partial class HomeController : ZendeFen.Classes.BaseController
    {
        /// <summary>
        /// Writes one header row and then one row per fetched result, starting at row 2, into an
        /// in-memory xlsx returned as BookPaxDeatilsExport.xlsx. Every column index is fixed, with
        /// Supplier at 3, so header and data cells stay aligned until column 3 is removed at the
        /// end for SAA and SAC users.
        /// </summary>
        public IActionResult ExportBookPaxDeatilsToCSV(string CommaSeperatedIDs)
        {
            using (var memory = new MemoryStream())
            using (var writer = new StreamWriter(memory, Encoding.UTF8))
            using (var csv = new CsvHelper.CsvWriter(writer))
            {
                // The session user group decides the Supplier column; when it is null, neither the
                // Supplier header nor its values are written and column 3 stays in the sheet
                // empty.
                UserGroup oUsr = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.cLogedUserGroup.ToString());

                int pax_count = 0;
                csv.Configuration.ClassMapping<CSV_spBookPaxDeatilsExport_Result, spBookPaxDeatilsExport_Result>();
                // The IDs string goes straight to the business layer; an empty result list leaves
                // a sheet holding only the header row.
                List<spBookPaxDeatilsExport_Result> FlightViewAssignInventoryList = AirBookingsBL.FetchBookPaxDeatilsExport(CommaSeperatedIDs);
                ExcelPackage excelpackage = new ExcelPackage();
                ExcelWorksheet objexcelworksheet = excelpackage.Workbook.Worksheets.Add("Sheet1");
                objexcelworksheet.TabColor = Color.Black;
                objexcelworksheet.DefaultRowHeight = 12;
                objexcelworksheet.Cells[1, 1].Value = "Date";
                objexcelworksheet.Cells[1, 2].Value = "Search Id";
                if (oUsr != null)
                {
                    if (oUsr.GroupType != "SAA" && oUsr.GroupType != "SAC")
                    {
                        objexcelworksheet.Cells[1, 3].Value = "Supplier";
                    }
                }
                objexcelworksheet.Cells[1, 4].Value = "PNR No";
                objexcelworksheet.Cells[1, 5].Value = "Pax Count";
                objexcelworksheet.Cells[1, 6].Value = "Booking Details";
                objexcelworksheet.Cells[1, 7].Value = "Booking Type";
                objexcelworksheet.Cells[1, 8].Value = "Pax Details";
                objexcelworksheet.Cells[1, 9].Value = "Travel Date";
                objexcelworksheet.Cells[1, 10].Value = "Amount";
                objexcelworksheet.Cells[1, 11].Value = "Email Address";
                objexcelworksheet.Cells[1, 12].Value = "Contact No";

                int rowCount = 2;
                foreach (var m in FlightViewAssignInventoryList)
                {
                    // Null text fields become "" so the Trim calls below do not throw.
                    if (m.Supplier == null)
                    {
                        m.Supplier = "";
                    }
                    if (m.PNRNo == null)
                    {
                        m.PNRNo = "";
                    }

                    DateTime SearchDate = Convert.ToDateTime(m.SearchDate);
                    objexcelworksheet.Cells[rowCount, 1].Value = SearchDate.ToString("dd-MM-yyyy");
                    objexcelworksheet.Cells[rowCount, 2].Value = m.SearchId.ToString().Trim();
                    if (oUsr != null)
                    {
                        if (oUsr.GroupType != "SAA" && oUsr.GroupType != "SAC")
                        {
                            objexcelworksheet.Cells[rowCount, 3].Value = m.Supplier.ToString().Trim();
                        }
                    }
                    objexcelworksheet.Cells[rowCount, 4].Value = m.PNRNo.ToString().Trim();

                    // Null counts are set to 0 because adding a null int? yields null, which
                    // Convert.ToInt32 turns into 0 for the whole total. With Adult 2, Child null
                    // and Infant 1, the count is 3 rather than 0.
                    if (m.Adult == null)
                    { m.Adult = 0; }
                    if (m.Child == null)
                    { m.Child = 0; }
                    if (m.Infant == null)
                    { m.Infant = 0; }

                    if (m.Room1_Adult == null)
                    { m.Room1_Adult = 0; }
                    if (m.Room1_Child == null)
                    { m.Room1_Child = 0; }

                    if (m.Room2_Adult == null)
                    { m.Room2_Adult = 0; }
                    if (m.Room2_Child == null)
                    { m.Room2_Child = 0; }

                    if (m.Room3_Adult == null)
                    { m.Room3_Adult = 0; }
                    if (m.Room3_Child == null)
                    { m.Room3_Child = 0; }

                    if (m.Room4_Adult == null)
                    { m.Room4_Adult = 0; }
                    if (m.Room4_Child == null)
                    { m.Room4_Child = 0; }

                    if (m.Room5_Adult == null)
                    { m.Room5_Adult = 0; }
                    if (m.Room5_Child == null)
                    { m.Room5_Child = 0; }

                    if (m.Ins_NumberofAdult == null)
                    { m.Ins_NumberofAdult = 0; }
                    if (m.Ins_NumberofChild == null)
                    { m.Ins_NumberofChild = 0; }
                    if (m.Ins_NumberOfSenior == null)
                    { m.Ins_NumberOfSenior = 0; }

                    // Pax count depends on BookingType: Flight sums adults, children and infants,
                    // for example 2 + 1 + 1 = 4, and any type not listed below uses the same sum.
                    if (m.BookingType == "Flight")
                    {
                        int? AdultAndChild = m.Adult + m.Child;
                        int? Total = AdultAndChild + m.Infant;
                        pax_count = Convert.ToInt32(Total);
                    }
                    else if (m.BookingType == "Hotel")
                    {
                        // Hotel sums adults and children of rooms 1 to 5, so rooms of 2+1 and 2+0
                        // with the rest empty give 5.
                        int? Room1 = m.Room1_Adult + m.Room1_Child;
                        int? Room1_n_Room2 = Room1 + m.Room2_Adult;
                        int? Room2_n_Room2 = Room1_n_Room2 + m.Room2_Child;
                        int? Room2_n_Room3 = Room2_n_Room2 + m.Room3_Adult;
                        int? Room3_n_Room3 = Room2_n_Room3 + m.Room3_Child;
                        int? Room3_n_Room4 = Room3_n_Room3 + m.Room4_Adult;
                        int? Room4_n_Room4 = Room3_n_Room4 + m.Room4_Child;
                        int? Room4_n_Room5 = Room4_n_Room4 + m.Room5_Adult;
                        int? Room5 = Room4_n_Room5 + m.Room5_Child;
                        pax_count = Convert.ToInt32(Room5);
                    }
                    else if (m.BookingType == "Insurance")
                    {
                        // Insurance counts adults, children and seniors.
                        int? AdultNChild = m.Ins_NumberofAdult + m.Ins_NumberofChild;
                        int? Total = AdultNChild + m.Ins_NumberOfSenior;
                        pax_count = Convert.ToInt32(Total);
                    }
                    else
                    {
                        int? Ad_n_Ch = m.Adult + m.Child;
                        int? Ad_n_Ch_n_In = Ad_n_Ch + m.Infant;
                        pax_count = Convert.ToInt32(Ad_n_Ch_n_In);
                    }

                    objexcelworksheet.Cells[rowCount, 5].Value = pax_count;
                    if (m.BookingDetail == null)
                    {
                        m.BookingDetail = "";
                    }
                    // An insurance destination is appended after an underscore, giving
                    // "detail_destination", or "_destination" when the detail was empty.
                    if (m.Ins_Destination != null)
                    {
                        m.BookingDetail = m.BookingDetail + "_" + m.Ins_Destination;
                    }
                    objexcelworksheet.Cells[rowCount, 6].Value = m.BookingDetail.ToString().Trim();
                    objexcelworksheet.Cells[rowCount, 7].Value = m.BookingType.ToString().Trim();
                    if (m.PaxDetail == null)
                    {
                        m.PaxDetail = "";
                    }
                    objexcelworksheet.Cells[rowCount, 8].Value = m.PaxDetail.ToString().Trim();
                    DateTime TravelDate = Convert.ToDateTime(m.TravelDate);
                    objexcelworksheet.Cells[rowCount, 9].Value = TravelDate.ToString("dd-MM-yyy");
                    objexcelworksheet.Cells[rowCount, 10].Value = m.Amount.ToString().Trim();
                    if (m.PG_PaxEmailAddress == null)
                    {
                        m.PG_PaxEmailAddress = "";
                    }
                    if (m.PG_PaxContactNo == null)
                    {
                        m.PG_PaxContactNo = "";
                    }
                    objexcelworksheet.Cells[rowCount, 11].Value = m.PG_PaxEmailAddress.ToString().Trim();
                    objexcelworksheet.Cells[rowCount, 12].Value = m.PG_PaxContactNo.ToString().Trim();
                    rowCount++;
                }

                // Column 3 is fitted only when supplier data was written into it.
                objexcelworksheet.Column(1).AutoFit();
                objexcelworksheet.Column(2).AutoFit();
                if (oUsr != null)
                {
                    if (oUsr.GroupType != "SAA" && oUsr.GroupType != "SAC")
                    {
                        objexcelworksheet.Column(3).AutoFit();
                    }
                }
                objexcelworksheet.Column(4).AutoFit();
                objexcelworksheet.Column(5).AutoFit();
                objexcelworksheet.Column(6).AutoFit();
                objexcelworksheet.Column(7).AutoFit();
                objexcelworksheet.Column(8).AutoFit();
                objexcelworksheet.Column(9).AutoFit();
                objexcelworksheet.Column(10).AutoFit();
                objexcelworksheet.Column(11).AutoFit();
                objexcelworksheet.Column(12).AutoFit();
                if (oUsr != null)
                {
                    if (oUsr.GroupType == "SAA" || oUsr.GroupType == "SAC")
                    {
                        // Deleting column 3 shifts PNR No through Contact No one column left, so
                        // SAA and SAC users get an 11-column sheet with no Supplier column.
                        objexcelworksheet.DeleteColumn(3);
                    }
                }
                // The workbook is saved into the same MemoryStream, and ToArray copies its bytes
                // out before the usings dispose the stream.
                excelpackage.SaveAs(memory);
                return File(memory.ToArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "BookPaxDeatilsExport.xlsx");
            }
        }

        /// <summary>
        /// Handles a posted modification request with an optional attachment. The attachment is
        /// checked first, and any failure returns at once with result false and a message, before
        /// anything is stored. A request is then stored and mailed only when Statusname is set.
        /// Statusname carries the amendment status id as text, and a non-numeric value makes
        /// int.Parse throw. Without Statusname the reply is the EnterRequesttype error and nothing
        /// is stored or sent.
        /// </summary>
        [HttpPost]
        public JsonResult SaveBookingModificationRequest(VALDEDOR.Air.BookingModificationRequest _ModificationRequest, IFormFile AttachmentFile)
        {
            bool result = false;
            string message = string.Empty;


            // *** Server-side attachment validations ***
            if (AttachmentFile != null)
            {
                string[] allowedExt = { ".pdf", ".jpeg", ".jpg" }; // allowed extensions
                // The content type must equal one of these strings exactly; it is checked
                // separately from the extension, and both must pass.
                string[] allowedContentTypes = { "application/pdf", "image/jpeg", "image/jpg" };
                string origName = AttachmentFile.FileName ?? "";
                // The extension is lower-cased before the allow-list check, so "SCAN.JPG" is
                // checked as ".jpg"; a name with no extension gives "" and is rejected.
                string ext = System.IO.Path.GetExtension(origName).ToLowerInvariant();

                // size check (5 MB)
                long maxBytes = 5 * 1024 * 1024;
                // The limit is 5 × 1024 × 1024 = 5,242,880 bytes; a file of exactly that size
                // passes.
                if (AttachmentFile.Length > maxBytes)
                {
                    return Json(new { result = false, message = "Attachment too large. Maximum 5 MB allowed." });
                }

                // extension check
                if (!allowedExt.Contains(ext))
                {
                    return Json(new { result = false, message = "Only PDF, JPEG or JPG attachments are allowed." });
                }

                // Content-Type check
                if (!allowedContentTypes.Contains(AttachmentFile.ContentType))
                {
                    return Json(new { result = false, message = "Attachment content type not allowed." });
                }

                // Minimal file signature validation (PDF/JPEG magic bytes)
                using (var reader = new System.IO.BinaryReader(AttachmentFile.OpenReadStream()))
                {
                    // read first 4 bytes
                    var header = reader.ReadBytes(4);

                    // PDF signature: 25-50-44-46 (%PDF) -> "%PDF" = 0x25 0x50 0x44 0x46
                    var pdfSig = new byte[] { 0x25, 0x50, 0x44, 0x46 };
                    // JPEG signature: FF D8 FF
                    var jpgSig = new byte[] { 0xFF, 0xD8, 0xFF };

                    // Maps each allowed extension to the leading bytes expected for it, so .jpg
                    // and .jpeg share one entry.
                    var signatures = new Dictionary<string, byte[]>
{
    { ".pdf", pdfSig },
    { ".jpg", jpgSig },
    { ".jpeg", jpgSig }
};

                    // check that header starts with expected signature for chosen extension
                    if (signatures.ContainsKey(ext))
                    {
                        var expectedSig = signatures[ext];
                        // Only as many header bytes as the signature holds are compared, three for
                        // JPEG and four for PDF. A file shorter than that yields fewer bytes,
                        // fails SequenceEqual and is rejected.
                        var headerPrefix = header.Take(expectedSig.Length).ToArray();
                        if (!headerPrefix.SequenceEqual(expectedSig))
                        {
                            return Json(new { result = false, message = "File content does not match its extension." });
                        }
                    }
                }
            }
          
      
            var ret = new JsonResult("");
            var modificationrequest = AmendmentStatusBL.BookingModificationBySuperPNR(_ModificationRequest.SuperPnrno.ToString()).OrderByDescending(x => x.ID).FirstOrDefault();
            if (!string.IsNullOrEmpty(_ModificationRequest.Statusname))
            {
                string UserType = string.Empty;
                var Status = AmendmentStatusBL.fetchAmendmentStatusMasterbyID(int.Parse(_ModificationRequest.Statusname));
                // The owner type follows the amendment type text: the four request kinds,
                // including Refund Done - Credit Pending, give A. Response, done and rejected
                // kinds give C, and any other type leaves it empty.
                if (Status.AmendmentType == "Request for Ticketing" || Status.AmendmentType == "Request for Refund" || Status.AmendmentType == "Request for Change" || Status.AmendmentType == "Refund Done - Credit Pending")
                {
                    UserType = En_VisaHistoryOwnerType.A.ToString();
                }
                else if (Status.AmendmentType == "Response for Ticketing" || Status.AmendmentType == "Response for Refund" || Status.AmendmentType == "Response for Change")
                {
                    UserType = En_VisaHistoryOwnerType.C.ToString();
                }
                else if (Status.AmendmentType == "Ticketing Done" || Status.AmendmentType == "Change Done" || Status.AmendmentType == "Credit for Refund Done")
                {
                    UserType = En_VisaHistoryOwnerType.C.ToString();
                }
                else if (Status.AmendmentType == "Ticketing Rejected" || Status.AmendmentType == "Refund Rejected" || Status.AmendmentType == "Change Rejected")
                {
                    UserType = En_VisaHistoryOwnerType.C.ToString();
                }
                
                // Without a logged-in user in session the commenter becomes "B2C User"; a session
                // user whose UserId is 0 leaves Commentby as posted.
                var _logedinuser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.cLogedUser.ToString());

                if (_logedinuser != null)
                {
                    if (_logedinuser.UserId != 0)
                    {
                        _ModificationRequest.Commentby = _logedinuser.UserName;
                      
                    }
                }
                else
                {
                    _ModificationRequest.Commentby = "B2C User";
                }
                _ModificationRequest.RequestOwner = UserType;

   
                List< string > lstEmail = new List< string >();


                int CorporateId = 0;
                int SubAgencyId = 0;
               
                var _portalsettings = PortalSettingsBL.PortalSettings_User("");

                int BookingId = 0;
                // The booking used for recipients is the one with the lowest BookingId under the
                // super PNR; with none found, BookingId stays 0 for the lookup below.
                var book = BookingBL.Fetch_By_MasterPNRNo(_ModificationRequest.SuperPnrno);
                if (book !=null && book.Count > 0)
                {
                  BookingId = book.OrderBy(c => c.BookingId).FirstOrDefault().BookingId;

                }
                
                var bookmst = BookingBL.Fetch_By_BookingId(BookingId);
                var bookpax = BookingBL.Fetch_By_BookingID(bookmst.BookingId);

                // Booking recipients are gathered only for a logged-in user whose GroupType is set
                // and is not WLK. The logged-in user's own email is added for every logged-in
                // user.
                if (_logedinuser != null)
                {
                    if (!string.IsNullOrEmpty(_logedinuser.GroupType) && _logedinuser.GroupType.ToUpper() != "WLK")
                    {
                        // A sub-agency on the booking takes priority over a corporate; its
                        // FollowupConsultant also becomes RequestToId and that user's email is
                        // added.
                        if (bookmst.SubAgencyId != null && bookmst.SubAgencyId != 0)
                        {
                            SubAgencyId = Convert.ToInt32(bookmst.SubAgencyId);
                            var _subAgentdetail = SubAgencyBL.FetchById(SubAgencyId);
                            if (_subAgentdetail != null && !string.IsNullOrEmpty(_subAgentdetail.Email))
                            {
                                lstEmail.Add(_subAgentdetail.Email);
                            }

              
                            if (_subAgentdetail != null)
                            {
                                if (_subAgentdetail.FollowupConsultant != null)
                                {
                                    _ModificationRequest.RequestToId = Convert.ToInt32(_subAgentdetail.FollowupConsultant);

                                    var _user = UsersBL.FetchUserByUserId(Convert.ToInt32(_subAgentdetail.FollowupConsultant));
                                    if (_user != null && !string.IsNullOrEmpty(_user.Email))
                                    {
                                        lstEmail.Add(_user.Email);
                                    }

                                }
                            }
                           
                        }
                        else if (bookmst.CorporateId != null && bookmst.CorporateId != 0)
                        {
                            CorporateId = Convert.ToInt32(bookmst.CorporateId);
                            var _corporatedetail = CorporateBL.FetchById(CorporateId);
                            // For a corporate, the consultant is read only when the corporate has
                            // an email, so a corporate with no email adds neither an address nor a
                            // RequestToId.
                            if (_corporatedetail != null && !string.IsNullOrEmpty(_corporatedetail.Email))
                            {
                                lstEmail.Add(_corporatedetail.Email);

                                if (_corporatedetail.FollowupConsultant != null)
                                {
                                    _ModificationRequest.RequestToId = Convert.ToInt32(_corporatedetail.FollowupConsultant);

                                    var _user = UsersBL.FetchUserByUserId(Convert.ToInt32(_corporatedetail.FollowupConsultant));
                                    if (_user != null && !string.IsNullOrEmpty(_user.Email))
                                    {
                                        lstEmail.Add(_user.Email);
                                    }

                                }
                            }
                            
                        }

                        // The user who made the booking is added regardless of whether a
                        // sub-agency or a corporate was found.
                        if (bookmst.UserId != null && bookmst.UserId != 0)
                        {
                            var _user = UsersBL.FetchUserByUserId(Convert.ToInt32(bookmst.UserId));
                            if (_user != null && !string.IsNullOrEmpty(_user.Email))
                            {
                                lstEmail.Add(_user.Email);
                            }
                        }
                           
                    }


                    if (_logedinuser != null && !string.IsNullOrEmpty(_logedinuser.Email))
                    {
                        lstEmail.Add(_logedinuser.Email);
                    }
                }

                if (_ModificationRequest != null)
                {
                    if (_ModificationRequest.ServiceTypeId >0)
                    {
                        
                        // Service type addresses come from branch and master emails and may repeat
                        // ones already gathered.
                        var user_lst = GetEmailListFromServiceType(_ModificationRequest.ServiceTypeId);
                        lstEmail.AddRange(user_lst);
                    }
                }


                  
                // Distinct drops exact duplicate strings only, so the same address with different
                // letter case or surrounding spaces is still sent twice.
                lstEmail = lstEmail.Distinct().ToList();

                // The request is stored before the mail is built, so a failed send never prevents
                // storing it.
                AmendmentStatusBL.InsertBookingModification(_ModificationRequest, AttachmentFile);

                EmailTemplates Template = EmailTemplatesBL.FetchByEmailType("AmendmentStatus");
                // Action and Remark are HTML-encoded before being placed in the template; the
                // amendment type and super PNR are inserted as they are.
                Template.Body = Template.Body.Replace("#Status#", System.Net.WebUtility.HtmlEncode(_ModificationRequest.Action));
                Template.Body = Template.Body.Replace("#RequestType#", AmendmentStatusBL.fetchAmendmentStatusMasterbyID(int.Parse(_ModificationRequest.Statusname)).AmendmentType);
                Template.Body = Template.Body.Replace("#Remark#", System.Net.WebUtility.HtmlEncode(_ModificationRequest.Remark));
                Template.Body = Template.Body.Replace("#SUPERPNRNO#", _ModificationRequest.SuperPnrno.ToString());
                // Mail errors are ignored, so the reply reports success once the request is
                // stored, even if no mail went out.
                try
                {
                    Utility.SendMail(Template.Body, lstEmail.ToArray(), Template.Subject);
                }
                catch
                {
                }
                result = true;
                message = Resources.GetResourceString("BookingModification.Success", true, "B2B");
            }
            else
            {
                result = false;
                message = Resources.GetResourceString("BookingModification.Error.EnterRequesttype", true, "B2B");
            }

            var js = new { Message = message, Result = result };
            ret = Json(js);
            return ret;
        }
    }
}
