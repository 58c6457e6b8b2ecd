/*
 * Admin-area MVC controller for QC attribute records. Each record carries caption, type, values,
 * mandatory flag, UDID code and the corporate it applies to. Most actions hand their work to
 * QCAttributeMasterBL and send back either a view, JSON or a plain string: "true" on success,
 * otherwise an error text. The detail GET copies a stored entity into a view model, and the detail
 * POST copies the view model back onto an entity before editing or adding. The import actions save
 * an uploaded CSV to disk, read it back into header-keyed dictionaries and add rows that are not
 * already stored; one of them returns a per-row result CSV.
 */
using VALDEDOR;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using TalviNex.QCAttributeModel;
using ZentaVik;
using STPSessionHelper;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using Microsoft.AspNetCore.Http;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class QCAttributesController : AdminBaseController
    {
        #region QCController
        /// <summary>
        /// Returns the city list as JSON for a fixed country code, the first page and an empty
        /// third argument.
        /// </summary>
        public ActionResult APPML()
        {
            string countrycode = "AE";
            int pageIndex = 1;
            List<City> Cities = CommonBL.FetchCityByCountryCode(countrycode, pageIndex, "");
            return Json(Cities);
        }
        /// <summary>
        /// The sub-agency and corporate lists go into ViewBag so the ManageQCAttributes view can
        /// build its selectors from them.
        /// </summary>
        public ActionResult ManageQCAttributes()
        {
            ViewBag.subAgency = SubAgencyBL.FetchSubAgencyList();
            ViewBag.Corporate = CorporateBL.FetchCorporateList();


            return View("ManageQCAttributes");
        }
        /// <summary>
        /// The grid settings and the three filter strings pass through unchanged, because
        /// QCAttributeMasterBL builds the JsonResult itself.
        /// </summary>
        public JsonResult GetQCAttributesData(GridSettings grid, string AppliedTo, string CustomerId, string CopyCustomerId)
        {
            JsonResult objSubmissionResult = VALDEDOR.QCAttributeMasterBL.FetchGridData(grid, AppliedTo, CustomerId, CopyCustomerId);

            return objSubmissionResult;
        }
        #endregion

        #region QC Attributes
        /// <summary>
        /// AttributeId 0 opens an empty form for a new attribute. Any other id loads that record
        /// into the same _AddUpdateQCAttributes partial, so one view serves both add and edit.
        /// </summary>
        public ActionResult ManageQCAttributeDetail(int AttributeId)
        {
            // Caption types are offered as the enum's member names, which is the same text the
            // POST and the imports store in CaptionType.
            ViewBag.QC_CaptionType = Enum.GetNames(typeof(En_UDID_CaptionType));
            ViewBag.Corporate = CorporateBL.FetchCorporateList();
            // Supplies the execution-sequence choices from STPFunctions.FetchIntegerList(1, 10).
            ViewBag.ExecutionSequence = STPFunctions.FetchIntegerList(1, 10);

            ViewBag.CorporateAgencyGroup = CorporateAgencyGroupBL.GetCorporateAgencySelectList();
            // Each dependency option pairs an AttributeId with a label joined as caption and
            // company. For example, caption "Cost Centre" with company "Acme" shows as "Cost
            // Centre - Acme".
            ViewBag.FetchIsDependencyUDID = Enumerable.ToList(Enumerable.Select(VALDEDOR.QCAttributeMasterBL.FetchIsDependencyUDIDFromVW_QCAttribute(), v => new { v.AttributeId, Name = v.CaptionName + " - " + v.CompanyName }));

            if (AttributeId == 0)
            {
                var objAddQCAttribute = new QCAttributeViewModel();
                // New attributes start with a MaxLength of 60, the value the form shows until the
                // user changes it.
                objAddQCAttribute.MaxLength = 60;
                return PartialView("_AddUpdateQCAttributes", objAddQCAttribute);
            }
            else
            {
                // The stored entity is copied field by field into the view model. Nullable fields
                // get fallbacks so the form always has a value to bind.
                QCAttribute objQCAttribute = VALDEDOR.QCAttributeMasterBL.FetchById(AttributeId);
                QCAttributeViewModel objQCUpdateAttribute = new QCAttributeViewModel();
                objQCUpdateAttribute.AttributeId = objQCAttribute.AttributeId;
                objQCUpdateAttribute.AppliedTo_Type = objQCAttribute.AppliedTo_Type;
                objQCUpdateAttribute.AppliedTo_List = objQCAttribute.AppliedTo_List;
                // Convert.ToInt32 turns the stored CorporateId into an int, and a null value
                // becomes 0.
                objQCUpdateAttribute.CorporateId = Convert.ToInt32(objQCAttribute.CorporateId);
                objQCUpdateAttribute.CaptionName = objQCAttribute.CaptionName;
                objQCUpdateAttribute.CaptionType = objQCAttribute.CaptionType;
                objQCUpdateAttribute.CaptionValue = objQCAttribute.CaptionValue;
                // Nullable flags fall back to false and nullable numbers to 0. For example, a
                // record saved with no MaxLength shows 0 here, not the 60 used for new records.
                objQCUpdateAttribute.IsMandatory = objQCAttribute.IsMandatory ?? false;
                objQCUpdateAttribute.BookingType = objQCAttribute.BookingType;
                objQCUpdateAttribute.HelpText = objQCAttribute.HelpText;
                objQCUpdateAttribute.GDSUdid = objQCAttribute.GDSUdid;
                objQCUpdateAttribute.MaxLength = objQCAttribute.MaxLength ?? 0;
                objQCUpdateAttribute.IsActive = objQCAttribute.IsActive ?? false;
                objQCUpdateAttribute.Service = objQCAttribute.Service;
                objQCUpdateAttribute.ExecutionSequence = objQCAttribute.ExecutionSequence.HasValue ? objQCAttribute.ExecutionSequence.Value : 0;
                objQCUpdateAttribute.CustomerGroupID = objQCAttribute.CustomerGroupID.HasValue ? objQCAttribute.CustomerGroupID.Value : 0;
                objQCUpdateAttribute.UDIDCode = objQCAttribute.UDIDCode;
                objQCUpdateAttribute.DefaultUDIDSet = objQCAttribute.DefaultUDIDSet ?? false;
                objQCUpdateAttribute.AllowNewEntry = objQCAttribute.AllowNewEntry ?? false;
                objQCUpdateAttribute.UmbrellaCode = objQCAttribute.UmbrellaCode;
                objQCUpdateAttribute.DependentUDID = objQCAttribute.DependentUDID ?? 0;
                return PartialView("_AddUpdateQCAttributes", objQCUpdateAttribute);
            }
        }
        /// <summary>
        /// Saves the add/edit form. The text it returns is the whole response: "true" on success, a
        /// localized message when the default-UDID rule fails, or an exception message.
        /// </summary>
        [AcceptVerbs("Post")]
        public string ManageQCAttributeDetail(QCAttributeViewModel objQCAttributeViewModel, List<string> corporatecheckbox, List<string> subagencycheckbox)
        {
            try
            {
                // Runs before any write. A true result means the caption, corporate, applied-to
                // type and default flag clash with another record, and the id lets the check tell
                // the edited record apart. The save is then refused with the resource text.
                if (VALDEDOR.QCAttributeMasterBL.CheckDefaultUDIDSet(objQCAttributeViewModel.CaptionName, Convert.ToInt32(objQCAttributeViewModel.CorporateId), objQCAttributeViewModel.AppliedTo_Type, objQCAttributeViewModel.DefaultUDIDSet, objQCAttributeViewModel.AttributeId) == true)
                {
                    return Resources.GetResourceString("Admin.Error.DefaultUDIDSetExist", true, "B2B");
                }

                // A list posted in AppliedTo_List takes priority. Only when it is null are the
                // sub-agency checkboxes used, and only when both are null does the list end up
                // null.
                if (objQCAttributeViewModel.AppliedTo_List != null)
                {
                    objQCAttributeViewModel.AppliedTo_List = objQCAttributeViewModel.AppliedTo_List;
                }
                else if (subagencycheckbox != null)
                {
                    // Wraps each checked sub-agency in '#' markers and joins them with commas. For
                    // example, ["12","15"] becomes "#12#,#15#", and an empty list becomes "##".
                    objQCAttributeViewModel.AppliedTo_List = "#" + string.Join("#,#", subagencycheckbox) + "#";
                }
                else
                {
                    objQCAttributeViewModel.AppliedTo_List = null;
                }


                // A non-zero AttributeId means update: the stored entity is loaded, every editable
                // field is overwritten from the form, and EditBranch persists it.
                if (objQCAttributeViewModel.AttributeId != 0)
                {
                    QCAttribute objUpdateQCAttribute = VALDEDOR.QCAttributeMasterBL.FetchById(objQCAttributeViewModel.AttributeId);
                    objUpdateQCAttribute.AppliedTo_Type = objQCAttributeViewModel.AppliedTo_Type;
                    objUpdateQCAttribute.CorporateId = objQCAttributeViewModel.CorporateId;
                    objUpdateQCAttribute.CaptionName = objQCAttributeViewModel.CaptionName;
                    objUpdateQCAttribute.CaptionType = objQCAttributeViewModel.CaptionType;
                    objUpdateQCAttribute.CaptionValue = objQCAttributeViewModel.CaptionValue;
                    objUpdateQCAttribute.IsMandatory = objQCAttributeViewModel.IsMandatory;
                    objUpdateQCAttribute.BookingType = objQCAttributeViewModel.BookingType;
                    objUpdateQCAttribute.HelpText = objQCAttributeViewModel.HelpText;
                    objUpdateQCAttribute.GDSUdid = objQCAttributeViewModel.GDSUdid;
                    objUpdateQCAttribute.MaxLength = objQCAttributeViewModel.MaxLength;
                    objUpdateQCAttribute.IsActive = objQCAttributeViewModel.IsActive;
                    objUpdateQCAttribute.Service = objQCAttributeViewModel.Service;
                    objUpdateQCAttribute.ExecutionSequence = objQCAttributeViewModel.ExecutionSequence;
                    objUpdateQCAttribute.CustomerGroupID = objQCAttributeViewModel.CustomerGroupID;
                    objUpdateQCAttribute.UDIDCode = objQCAttributeViewModel.UDIDCode;
                    // DefaultUDIDSet is written as posted; the clash check above has already run
                    // against this value.
                    objUpdateQCAttribute.DefaultUDIDSet = objQCAttributeViewModel.DefaultUDIDSet;
                    objUpdateQCAttribute.AllowNewEntry = objQCAttributeViewModel.AllowNewEntry;
                    objUpdateQCAttribute.UmbrellaCode = objQCAttributeViewModel.UmbrellaCode;
                    objUpdateQCAttribute.DependentUDID = objQCAttributeViewModel.DependentUDID;

                    VALDEDOR.QCAttributeMasterBL.EditBranch(objUpdateQCAttribute);
                    return "true";
                }
                else
                {
                    // A new entity is filled with the same field mapping as the update branch. A
                    // field added to the form must be mapped in both branches, or it will save on
                    // one path only.
                    QCAttribute objQCAttribute = new QCAttribute();
                    objQCAttribute.AppliedTo_Type = objQCAttributeViewModel.AppliedTo_Type;
                    objQCAttribute.CorporateId = objQCAttributeViewModel.CorporateId;
                    objQCAttribute.CaptionName = objQCAttributeViewModel.CaptionName;
                    objQCAttribute.CaptionType = objQCAttributeViewModel.CaptionType;
                    objQCAttribute.CaptionValue = objQCAttributeViewModel.CaptionValue;
                    objQCAttribute.IsMandatory = objQCAttributeViewModel.IsMandatory;
                    objQCAttribute.BookingType = objQCAttributeViewModel.BookingType;
                    objQCAttribute.HelpText = objQCAttributeViewModel.HelpText;
                    objQCAttribute.GDSUdid = objQCAttributeViewModel.GDSUdid;
                    objQCAttribute.MaxLength = objQCAttributeViewModel.MaxLength;
                    objQCAttribute.IsActive = objQCAttributeViewModel.IsActive;
                    objQCAttribute.Service = objQCAttributeViewModel.Service;
                    objQCAttribute.ExecutionSequence = objQCAttributeViewModel.ExecutionSequence;
                    objQCAttribute.CustomerGroupID = objQCAttributeViewModel.CustomerGroupID;
                    objQCAttribute.UDIDCode = objQCAttributeViewModel.UDIDCode;
                    objQCAttribute.DefaultUDIDSet = objQCAttributeViewModel.DefaultUDIDSet;
                    objQCAttribute.AllowNewEntry = objQCAttributeViewModel.AllowNewEntry;
                    objQCAttribute.UmbrellaCode = objQCAttributeViewModel.UmbrellaCode;
                    objQCAttribute.DependentUDID = objQCAttributeViewModel.DependentUDID;

                    VALDEDOR.QCAttributeMasterBL.Add(objQCAttribute);
                    return "true";
                }


            }
            catch (Exception e)
            {
                // The exception message goes back as plain response text, so the client has to
                // compare the reply with "true" to tell success from failure.
                return e.Message.ToString();
            }
        }

        /// <summary>
        /// Passes the flag and id to the business layer and reports "true", or the exception
        /// message if the call throws.
        /// </summary>
        public string ChangeQCAttributeStatus(bool Status, int QCAttributeId)
        {
            try
            {
                VALDEDOR.QCAttributeMasterBL.ChangeQCAttributeStatus(Status, QCAttributeId);
                return "true";
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }

        }
        /// <summary>
        /// Same reply shape as ChangeQCAttributeStatus, but routed to the separate
        /// ChangeQCAttributeActiveStatus business call.
        /// </summary>
        public string ChangeQCAttributeActiveStatus(bool Status, int QCAttributeId)
        {
            try
            {
                VALDEDOR.QCAttributeMasterBL.ChangeQCAttributeActiveStatus(Status, QCAttributeId);
                return "true";
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }
        }
        /// <summary>
        /// Deletion is refused with a localized message when UDIDMasterBL.FetchByUDID finds a
        /// DynamicUDIDMaster record for this attribute id. Delete runs only when that lookup
        /// returns null.
        /// </summary>
        public string DeleteQCAttribute(int AttributeId)
        {

            try
            {
                DynamicUDIDMaster objDynamicUDIDMaster = new DynamicUDIDMaster();

                objDynamicUDIDMaster = VALDEDOR.UDIDMasterBL.FetchByUDID(AttributeId);
                if (objDynamicUDIDMaster == null)
                {
                    VALDEDOR.QCAttributeMasterBL.Delete(AttributeId);
                    return "true";
                }
                else
                {
                    return Resources.GetResourceString("Admin.Error.Categoryused", true, "B2B");
                }
            }
            catch (Exception e)
            {
                // Returns the inner exception's full ToString text when one exists, otherwise only
                // the outer message.
                return e.InnerException != null ? e.InnerException.ToString() : e.Message;
            }
            
        }
        /// <summary>
        /// Sends the applied-to type, source and target customer ids and the attribute id string to
        /// FetchGridData1. Its result is not read, so the reply is "true" unless that call throws.
        /// </summary>
        public string CopyMultipleSelectQC(string AppliedTo, string CustomerId, string CopyCustomerId, string AttributeId)
        {
            try
            {
                VALDEDOR.QCAttributeMasterBL.FetchGridData1(AppliedTo, CustomerId, CopyCustomerId, AttributeId);
                return "true";
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }

        }

        #endregion

        #region Import 
        /// <summary>
        /// Prepares the import popup with the same lookup lists as the detail form, plus
        /// sub-agencies. It passes an empty ImportQCAttributeViewModel to the _ImportQCAttributes
        /// partial.
        /// </summary>
        public ActionResult ManageQCAttribute_Popup()
        {

            ViewBag.subAgency = SubAgencyBL.FetchSubAgencyList();
            ViewBag.Corporate = CorporateBL.FetchCorporateList();
            ViewBag.QC_CaptionType = Enum.GetNames(typeof(En_UDID_CaptionType));

            // The corporate-agency group list is read through the fully qualified
            // VALDEDOR.CorporateAgencyGroupBL and stored in ViewBag.
            var corporateAgencyGroupList = VALDEDOR.CorporateAgencyGroupBL.GetCorporateAgencySelectList();
            ViewBag.CorporateAgencyGroup = corporateAgencyGroupList;

            ViewBag.FetchIsDependencyUDID = Enumerable.ToList(Enumerable.Select(VALDEDOR.QCAttributeMasterBL.FetchIsDependencyUDIDFromVW_QCAttribute(), v => new { v.AttributeId, Name = v.CaptionName + " - " + v.CompanyName }));

            var objImportQCAttributeViewModel = new ImportQCAttributeViewModel();
            return PartialView("_ImportQCAttributes", objImportQCAttributeViewModel);

        }

        /// <summary>
        /// Imports QC attributes from an uploaded CSV and returns a result CSV that adds a Result
        /// column to each row. Upload and form errors come back as plain Content text; failures
        /// outside the row loop return 400 BadRequest.
        /// </summary>
        public IActionResult ManageImportQCAttributeDetail(ImportQCAttributeViewModel objQCAttributeViewModel, IFormFile ResponseDocument)
        {
            try
            {
                // A missing upload and a zero-byte upload are both rejected before anything
                // touches disk.
                if (ResponseDocument == null || ResponseDocument.Length == 0)
                {
                    return Content("Please upload CSV file.");
                }

                // The extension is lower-cased, so "Codes.CSV" passes. Only the file name is
                // checked, not the content.
                var extension = Path.GetExtension(ResponseDocument.FileName).ToLower();
                if (extension != ".csv")
                {
                    return Content("Please upload CSV file only.");
                }

                // Validate corporate / GL account selection
                if (!objQCAttributeViewModel.IsImportByGLAccount)
                {
                    // A corporate must be chosen unless rows are matched by GL account, because
                    // otherwise every row is stored against this one corporate. Both 0 and null
                    // count as not chosen.
                    if (objQCAttributeViewModel.CorporateId == 0 || objQCAttributeViewModel.CorporateId == null)
                    {
                        return Content("Please select Corporate before import.");
                    }
                }

                // --- Save file ---
                string uniqueFileName = "Doc_" + Guid.NewGuid().ToString() + ".csv";
                // After the replacements the literal becomes "\UDIDFile\File", so a content root
                // of "C:\app\" gives "C:\app\wwwroot\UDIDFile\File". Backslashes are hard-coded as
                // separators.
                string uploadPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" +
                                     "~/UDIDFile/File".Replace("~", "").Replace("/", "\\");

                // Creates the folder on first use so File.Create below does not fail on a missing
                // directory.
                if (!Directory.Exists(uploadPath))
                {
                    Directory.CreateDirectory(uploadPath);
                }

                // The GUID-based name stops two uploads with the same original name from
                // overwriting each other.
                var filePath = Path.Combine(uploadPath, uniqueFileName);

                // The upload is copied and the stream is closed by the using block before the file
                // is opened again for reading.
                using (var fileStream = System.IO.File.Create(filePath))
                {
                    ResponseDocument.CopyTo(fileStream);
                    fileStream.Flush();
                }

                // --- Read CSV ---
                List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();

                // Declared outside the reader block because the result header line is built from
                // these names after the file is closed.
                string[] headers;
                using (var reader = new StreamReader(filePath))
                {
                    // ReadLine returns null for an empty file, and the null-conditional chain then
                    // leaves headers null. A file with a header line but no data rows still goes
                    // on and returns a result CSV with only the header.
                    var headerLine = reader.ReadLine();
                    headers = headerLine?
                        .Split(',')
                        .Select(h => h.Trim())
                        .ToArray();

                    // Stops an empty file here, before the row loop would use headers.Length on a
                    // null array.
                    if (headers == null)
                    {
                        return Content("Empty or invalid CSV format");
                    }

                    while (!reader.EndOfStream)
                    {
                        var line = reader.ReadLine();
                        // Blank lines are skipped and get no entry in the result file.
                        if (string.IsNullOrWhiteSpace(line)) continue;

                        // A plain comma split does not handle quotes. A value containing a comma,
                        // even inside quotes, yields extra fields, and the row is then dropped by
                        // the count check.
                        var values = line.Split(',');
                        // Rows whose field count differs from the header count are skipped
                        // silently. They appear neither in the database nor in the result CSV.
                        if (values.Length != headers.Length) continue;

                        // Store row values with original header names (case-insensitive for lookup)
                        Dictionary<string, string> record = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        for (int i = 0; i < headers.Length; i++)
                        {
                            // Keys compare case-insensitively, so "UDID NAME" matches "Udid Name"
                            // below. If two headers differ only in case, the later column's value
                            // overwrites the earlier one.
                            record[headers[i]] = values[i].Trim();
                        }

                        records.Add(record);
                    }
                }

                // --- Build result CSV starting with original headers + Result ---
                List<string> resultLines = new List<string>();
                // The result file repeats the original headers and adds one Result column that
                // every data row below fills.
                resultLines.Add(string.Join(",", headers) + ",Result");

                // Get ALL corporates with GL Account (single DB call)
                List<vw_Corporate> allCorporates = CorporateBL.FetchAllCorporateListWithGLAccountNo();

                // --- Insert each record ---
                foreach (var row in records)
                {
                    // Holds the outcome text written into the Result column for this row.
                    string resultMessage = "";
                    try
                    {
                        QCAttribute objQCAttribute = new QCAttribute();

                        // Determine CorporateId: from GL account if radio selected, else from selected corporate
                        int corporateId = Convert.ToInt32(objQCAttributeViewModel.CorporateId);

                        // In GL mode the corporate comes from each row. Three failures each write
                        // the row with a reason and skip the insert: the column is absent, the
                        // value is empty, or no corporate matches.
                        if (objQCAttributeViewModel.IsImportByGLAccount)
                        {
                            // Find Customer GL Account from row data
                            if (row.ContainsKey("Customer GL Account"))
                            {
                                // Values were trimmed while reading. Trimming again keeps the
                                // match free of spaces if that ever changes.
                                string glAccount = row["Customer GL Account"]?.Trim();
                                if (!string.IsNullOrEmpty(glAccount))
                                {
                                    // Matches GLAccountNo with ordinal, case-sensitive equality
                                    // against the list loaded once before the loop. The first
                                    // match wins if several corporates share a number.
                                    var matchedCorporate = allCorporates.FirstOrDefault(c => c.GLAccountNo == glAccount);
                                    if (matchedCorporate != null)
                                    {
                                        corporateId = matchedCorporate.CorporateId;
                                    }
                                    else
                                    {
                                        resultMessage = "GL Account not found in STBE";
                                        // Row values are joined in the dictionary's enumeration
                                        // order, followed by the reason.
                                        resultLines.Add(string.Join(",", row.Values) + "," + resultMessage);
                                        continue;
                                    }
                                }
                                else
                                {
                                    resultMessage = "Missing GL Account";
                                    resultLines.Add(string.Join(",", row.Values) + "," + resultMessage);
                                    continue;
                                }
                            }
                            else
                            {
                                resultMessage = "GL Account column missing";
                                resultLines.Add(string.Join(",", row.Values) + "," + resultMessage);
                                continue;
                            }
                        }

                        // These fields come from the form for every row: applied-to type fixed to
                        // "Corporate", applied-to list, customer group, booking type and service.
                        // New records are always active.
                        objQCAttribute.AppliedTo_Type = "Corporate";
                        objQCAttribute.AppliedTo_List = objQCAttributeViewModel.ImpAppliedTo_List;
                        objQCAttribute.CustomerGroupID = objQCAttributeViewModel.CustomerGroupID;
                        // Holds the form's corporate, or the corporate matched by GL account when
                        // that mode is on.
                        objQCAttribute.CorporateId = corporateId;
                        objQCAttribute.BookingType = objQCAttributeViewModel.ImpBookingType;
                        objQCAttribute.Service = objQCAttributeViewModel.ImpService;
                        objQCAttribute.IsActive = true;

                        // Map CSV columns to model (case-insensitive)
                        if (row.ContainsKey("Udid Name"))
                            objQCAttribute.CaptionName = row["Udid Name"];

                        if (row.ContainsKey("Udid Code"))
                            objQCAttribute.UDIDCode = row["Udid Code"];

                        if (row.ContainsKey("Udid Type"))
                        {
                            var udidType = row["Udid Type"];
                            // Compares case-sensitively with the enum member names. Anything else,
                            // including "dropdown" in lower case or an empty cell, is stored as
                            // TextBox.
                            if (udidType == En_UDID_CaptionType.DropDown.ToString())
                                objQCAttribute.CaptionType = En_UDID_CaptionType.DropDown.ToString();
                            else if (udidType == En_UDID_CaptionType.RadioButton.ToString())
                                objQCAttribute.CaptionType = En_UDID_CaptionType.RadioButton.ToString();
                            else if (udidType == En_UDID_CaptionType.File.ToString())
                                objQCAttribute.CaptionType = En_UDID_CaptionType.File.ToString();
                            else if (udidType == En_UDID_CaptionType.CheckBox.ToString())
                                objQCAttribute.CaptionType = En_UDID_CaptionType.CheckBox.ToString();
                            else
                                objQCAttribute.CaptionType = En_UDID_CaptionType.TextBox.ToString();
                        }

                        if (row.ContainsKey("is Mandatory"))
                        {
                            bool isMandatory;
                            // bool.TryParse accepts "true" or "false" in any letter case. Any
                            // other text, such as "Yes" or "1", leaves isMandatory false rather
                            // than failing the row.
                            bool.TryParse(row["is Mandatory"], out isMandatory);
                            objQCAttribute.IsMandatory = isMandatory;
                        }

                        if (row.ContainsKey("Values for Dropdown"))
                            objQCAttribute.CaptionValue = row["Values for Dropdown"];

                        if (row.ContainsKey("GDS MIR Remark"))
                            objQCAttribute.GDSUdid = row["GDS MIR Remark"];

                        if (row.ContainsKey("Max Length"))
                        {
                            int maxLength;
                            // Unparsable text and 0 both become 1000. For example, "abc" gives
                            // 1000, "0" gives 1000 and "50" stays 50.
                            int.TryParse(row["Max Length"], out maxLength);
                            objQCAttribute.MaxLength = maxLength == 0 ? 1000 : maxLength;
                        }

                        if (row.ContainsKey("Display Seq No"))
                        {
                            int displaySeqNo;
                            // A non-numeric sequence number is stored as 0.
                            int.TryParse(row["Display Seq No"], out displaySeqNo);
                            objQCAttribute.ExecutionSequence = displaySeqNo;
                        }

                        // Treats a row as a duplicate when an attribute with this corporate, UDID
                        // code and caption name already exists. Duplicates are reported but not
                        // changed.
                        var existingAttribute = VALDEDOR.QCAttributeMasterBL.GetExistingQCAttribute(
                            corporateId,
                            objQCAttribute.UDIDCode,
                            objQCAttribute.CaptionName
                        );

                        if (existingAttribute != null)
                        {
                            resultMessage = "No action - UDID already exists";
                        }
                        else
                        {
                            // Records are added one at a time, so rows inserted before a later
                            // failure stay stored.
                            VALDEDOR.QCAttributeMasterBL.Add(objQCAttribute);
                            resultMessage = "Inserted";
                        }

                        // ✅ Save this row's result
                        resultLines.Add(string.Join(",", row.Values) + "," + resultMessage);
                    }
                    catch (Exception ex)
                    {
                        // A failure inside one row is written as that row's result, and the loop
                        // moves on to the next row.
                        resultLines.Add(string.Join(",", row.Values) + ",Error: " + ex.Message);
                    }
                }

                // --- Create final CSV file ---
                var resultCsv = System.Text.Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, resultLines));

                // The download name is based on the uploaded name. For example, "Codes.csv" comes
                // back as "Codes_Result.csv".
                return File(resultCsv, "text/csv", Path.GetFileNameWithoutExtension(ResponseDocument.FileName) + "_Result.csv");
            }
            catch (Exception e)
            {
                // Reached for failures outside the per-row handler, such as file I/O or the
                // corporate lookup, and answered with HTTP 400.
                return BadRequest("Problem occurred while inserting UDID data. " + e.Message);
            }
        }


        /// <summary>
        /// A second CSV import path. It returns one status string rather than a per-row report, and
        /// it has no GL-account mode: every row uses the form's corporate.
        /// </summary>
        public string _OldManageImportQCAttributeDetail(ImportQCAttributeViewModel objQCAttributeViewModel, IFormFile ResponseDocument)
        {
            try
            {
                string strfile = string.Empty;
                string strcsv = string.Empty;
                // Checks the request's form file count first, then ResponseDocument.Length. The
                // extension compares case-sensitively, so ".CSV" is rejected with "Please upload
                // csv file".
                if (HttpContextHelper.Current.Request.Form.Files.Count > 0)
                {
                    if (ResponseDocument.Length > 0)
                    {
                        var extension = Path.GetExtension(ResponseDocument.FileName);
                        if (extension == ".csv")
                        {
                            //Guid to generate unique Number
                            var uniqueFileName = "Doc_" + Guid.NewGuid() + Path.GetExtension(ResponseDocument.FileName);

                            // Builds the same upload folder as the other import, under wwwroot
                            // with backslash separators.
                            string uploadPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" +
                                            "~/UDIDFile/File".Replace("~", "").Replace("/", "\\");//path
                            var filePath = Path.Combine(uploadPath, uniqueFileName);
                          
                            if (!Directory.Exists(uploadPath))
                            {
                                Directory.CreateDirectory(uploadPath);
                            }
                            using (var fileStream = System.IO.File.Create(filePath))
                            {
                                ResponseDocument.CopyTo(fileStream);
                                fileStream.Flush();
                            }

                            // ✅ Read CSV file
                            List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();

                            using (var reader = new StreamReader(filePath))
                            {
                                var headerLine = reader.ReadLine();
                                // Headers are trimmed once here and again at use, and a null
                                // header line ends the call with an error string.
                                var headers = headerLine?.Split(',').Select(h => h.Trim()).ToArray();

                                if (headers == null)
                                    return "Empty or invalid CSV format";

                                while (!reader.EndOfStream)
                                {
                                    var line = reader.ReadLine();
                                    if (string.IsNullOrWhiteSpace(line)) continue;

                                    var values = line.Split(',');
                                    // Rows whose field count differs from the header count are
                                    // skipped and not reported.
                                    if (values.Length != headers.Length) continue; // skip malformed rows

                                    Dictionary<string, string> record = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                                    for (int i = 0; i < headers.Length; i++)
                                    {
                                        record[headers[i].Trim()] = values[i].Trim();
                                    }
                                    records.Add(record);
                                }
                            }
                            //---------- Insert value into database

                            for (int i = 0; i < records.Count; i++)
                            {
                                // The fixed form fields are copied as in the other import.
                                // CorporateId is taken from the form as-is, with no check that one
                                // was chosen.
                                QCAttribute objQCAttribute = new QCAttribute();
                                objQCAttribute.AppliedTo_Type = "Corporate";
                                objQCAttribute.AppliedTo_List = objQCAttributeViewModel.ImpAppliedTo_List;
                                objQCAttribute.CustomerGroupID = objQCAttributeViewModel.CustomerGroupID;
                                objQCAttribute.CorporateId = objQCAttributeViewModel.CorporateId;
                                if (records[i].ContainsKey("Udid Name"))
                                {
                                    objQCAttribute.CaptionName = records[i]["Udid Name"].ToString();
                                }
                                if (records[i].ContainsKey("Udid Type"))
                                {
                                    // Same case-sensitive caption-type mapping as above, with
                                    // every unknown value falling back to TextBox.
                                    if (records[i]["Udid Type"] == En_UDID_CaptionType.TextBox.ToString())
                                    {
                                        objQCAttribute.CaptionType = En_UDID_CaptionType.TextBox.ToString();
                                    }
                                    else if (records[i]["Udid Type"] == En_UDID_CaptionType.DropDown.ToString())
                                    {
                                        objQCAttribute.CaptionType = En_UDID_CaptionType.DropDown.ToString();
                                    }
                                    else if (records[i]["Udid Type"] == En_UDID_CaptionType.RadioButton.ToString())
                                    {
                                        objQCAttribute.CaptionType = En_UDID_CaptionType.RadioButton.ToString();
                                    }
                                    else if (records[i]["Udid Type"] == En_UDID_CaptionType.File.ToString())
                                    {
                                        objQCAttribute.CaptionType = En_UDID_CaptionType.File.ToString();
                                    }
                                    else if (records[i]["Udid Type"] == En_UDID_CaptionType.CheckBox.ToString())
                                    {
                                        objQCAttribute.CaptionType = En_UDID_CaptionType.CheckBox.ToString();
                                    }
                                    else
                                    {
                                        objQCAttribute.CaptionType = En_UDID_CaptionType.TextBox.ToString();
                                    }
                                }
                                if (records[i].ContainsKey("Values for Dropdown"))
                                {
                                    objQCAttribute.CaptionValue = records[i]["Values for Dropdown"].ToString();
                                }
                                if (records[i].ContainsKey("is Mandatory"))
                                {
                                    // Convert.ToBoolean throws on any text other than "true" or
                                    // "false" in any case. There is no per-row catch, so the outer
                                    // handler returns the message and later rows are not
                                    // processed.
                                    objQCAttribute.IsMandatory = Convert.ToBoolean(records[i]["is Mandatory"].ToString());
                                }
                                objQCAttribute.IsActive = true;
                                objQCAttribute.BookingType = objQCAttributeViewModel.ImpBookingType;
                                if (records[i].ContainsKey("GDS MIR Remark"))
                                {
                                    objQCAttribute.GDSUdid = records[i]["GDS MIR Remark"].ToString();
                                }
                                if (records[i].ContainsKey("Max Length"))
                                {
                                    // An empty Max Length becomes 1000. Non-numeric text makes
                                    // Convert.ToInt32 throw, which ends the whole import like the
                                    // case above.
                                    if (!string.IsNullOrEmpty(records[i]["Max Length"].ToString()))
                                    {
                                        objQCAttribute.MaxLength = Convert.ToInt32(records[i]["Max Length"].ToString());
                                    }
                                    else
                                    {
                                       objQCAttribute.MaxLength = 1000;
                                    }
                                   
                                }
                                objQCAttribute.Service = objQCAttributeViewModel.ImpService;
                                if (records[i].ContainsKey("Display Seq No"))
                                {
                                    int displaySeqNo;
                                    int.TryParse(records[i]["Display Seq No"], out displaySeqNo);
                                    objQCAttribute.ExecutionSequence = displaySeqNo;
                                }
                                if (records[i].ContainsKey("Udid Code"))
                                {
                                    objQCAttribute.UDIDCode = records[i]["Udid Code"].ToString();
                                }

                                // Duplicates are checked by caption name and corporate only; the
                                // UDID code plays no part here. A match is skipped without any
                                // report.
                                QCAttribute objQCAttribute_Old = VALDEDOR.QCAttributeMasterBL.FetchByCaptionName(objQCAttribute.CaptionName, Convert.ToInt32(objQCAttribute.CorporateId));

                                if (objQCAttribute_Old == null && objQCAttribute != null)
                                {
                                    VALDEDOR.QCAttributeMasterBL.Add(objQCAttribute);
                                }
                            }
                            // The success text is placed in TempData for a later request to
                            // display, and the string "Success" is returned below.
                            TempData["successmsg"] ="file successfully uploaded" ;
                                
                            
                        }
                        else
                        {
                            return "Please upload csv file";
                        }
                    }
                    else
                    {
                        return "Please upload csv file";
                    }
                }
                else
                {
                    return "InCorrectFile";
                }


                return "Success";
            }
            catch (Exception e)
            {
                // Any exception, including one from a single bad row, returns its message. Rows
                // inserted before it stay stored.
                return e.Message.ToString();
            }
           
        }
        #endregion
    }
}
