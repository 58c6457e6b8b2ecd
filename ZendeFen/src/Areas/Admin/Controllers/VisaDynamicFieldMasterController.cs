/*
 * Maintains visa dynamic field definitions: per-country fields with B2B and B2C display flags and
 * defaults, child and adult rules, a sequence number and an optional sample attachment.
 * EditVisaDynamicField loads the country, nationality-group and document-type lists and returns
 * the _manageVisaDynamicField partial, which posts to AddVisaDynamicField. That action first saves
 * any uploaded sample under wwwroot\SampleFile\VisaDocuments, refusing names whose extension is on
 * the blocked list. It then asks VisaServiceBL whether a matching field already exists, and only
 * after that inserts (VisaFieldId 0) or updates. Status toggles, deletion and grid data go
 * straight to VisaServiceBL.
 */
using Microsoft.AspNetCore.Http; 
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.DynamicDropdown;
using VALDEDOR.Visa;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using STPSessionHelper;
using ZentaVik;
using static ZentaVik.Log;
using System;
using System.Collections.Generic;
using System.IO;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class VisaDynamicFieldMasterController : Controller
    {
        /// <summary>
        /// Extensions refused for sample uploads, all written in lower case with a leading dot,
        /// because IsBlockedSampleFile lower-cases the name's extension before looking it up here.
        /// </summary>
        private static readonly string[] BlockedSampleExtensions = { ".htm", ".html", ".xhtml", ".shtml", ".shtm", ".stm", ".svg", ".svgz", ".js", ".mjs", ".xml", ".xsl", ".xslt", ".swf", ".hta", ".mht", ".mhtml", ".asp", ".aspx", ".ashx", ".asmx", ".axd", ".cshtml", ".vbhtml", ".config", ".php", ".jsp", ".cer" };

        internal static bool IsBlockedSampleFile(string fileName)
        {
            // Trailing dots are removed before the extension is read, so "page.Html." gives
            // ".html" and is refused, while "scan.PDF" gives ".pdf", which is not listed and is
            // allowed.
            string sampleExt = Path.GetExtension(fileName.TrimEnd('.')).ToLowerInvariant();
            // Besides the listed extensions, any extension that contains a colon is refused.
            return sampleExt.Contains(":") || Array.IndexOf(BlockedSampleExtensions, sampleExt) >= 0;
        }

        public ActionResult Index()
        {
           return View();
        }

        public JsonResult VisaDynamicFieldMasterData(GridSettings grid)
        {
            // The BL turns the grid's paging and sorting settings into the JSON rows for the field
            // list.
            return VisaServiceBL.FetchVisaDynamicFieldMasterData(grid);

        }

        public ActionResult EditVisaDynamicField(int VisaFieldId)
        {
            dynamic CountryList = VisaServiceBL.GetCountryList();
            ViewBag.CountryList = CountryList;

            // All three lists are set in ViewBag before the id test, so both the new-field form
            // and the edit form can fill their dropdowns.
            dynamic NationalityGroup = VALDEDOR.NationalityGroupBL.GetNationalitySelectList();
            ViewBag.NationalityGroup = NationalityGroup;

            dynamic VisaDocType = VALDEDOR.DynamicDropdown.DynamicDropdownBL.FetchVisaDocumentTypeData();
            ViewBag.VisaDocType = VisaDocType;


            // An id of 0 opens an empty form, and AddVisaDynamicField treats a post with id 0 as
            // an insert.
            if (VisaFieldId == 0)
            {
                return PartialView("_manageVisaDynamicField", null);
            }
            VisaDynamicFieldModel dynamicFieldModel = new VisaDynamicFieldModel();
            VisaDynamicFieldMaster visaDynamic = VisaServiceBL.FatchVisaDynamicField(VisaFieldId);
            if (visaDynamic != null && VisaFieldId != 0)
            {
                dynamicFieldModel.VisaFieldId = visaDynamic.VisaFieldId;
                dynamicFieldModel.FieldName = visaDynamic.FieldName;
                dynamicFieldModel.CountryofResidence = visaDynamic.CountryofResidence;
                dynamicFieldModel.DestinationCountry = visaDynamic.DestinationCountry;
                // Convert.ToBoolean turns a stored null into false, so unset display and
                // child/adult flags appear unchecked in the form.
                dynamicFieldModel.B2CDisplay = Convert.ToBoolean(visaDynamic.B2CDisplay);
                dynamicFieldModel.B2CDefaultValue = visaDynamic.B2CDefaultValue;
                dynamicFieldModel.B2BDisplay = Convert.ToBoolean(visaDynamic.B2BDisplay);
                dynamicFieldModel.B2BDefaultValue = visaDynamic.B2BDefaultValue;
                dynamicFieldModel.AttachmentCaption = visaDynamic.AttachmentCaption;
                // Only the stored file name is passed to the form. The file itself lives in the
                // sample folder built in AddVisaDynamicField.
                dynamicFieldModel.SampleAttachment = visaDynamic.SampleAttachment;
                dynamicFieldModel.IsActive = Convert.ToBoolean(visaDynamic.IsActive);
                dynamicFieldModel.AppliedTo = visaDynamic.AppliedTo;
                dynamicFieldModel.IsOnlyForChild = Convert.ToBoolean(visaDynamic.IsOnlyForChild);
                dynamicFieldModel.IsOnlyForAdult = Convert.ToBoolean(visaDynamic.IsOnlyForAdult);
                dynamicFieldModel.IsMandatoryForChild = Convert.ToBoolean(visaDynamic.IsMandatoryForChild);
                dynamicFieldModel.IsMandatoryForAdult = Convert.ToBoolean(visaDynamic.IsMandatoryForAdult);
                dynamicFieldModel.SequenceNo = visaDynamic.SequenceNo;
                dynamicFieldModel.ValidationType = visaDynamic.ValidationType;

                return PartialView("_manageVisaDynamicField", dynamicFieldModel);
            }
            // An id with no stored record falls back to the empty form.
            return PartialView("_manageVisaDynamicField", null);
        }

        [HttpPost]
        public ActionResult AddVisaDynamicField(VisaDynamicFieldModel VisaDynamicFieldModel, IFormFile SampleAttachment)
        {

            #region saving file
            if (SampleAttachment != null)
            {
                string smallimage = string.Empty;
                // The current local time text, with slashes, spaces and colons removed, becomes a
                // prefix that keeps uploads with the same name apart. Its exact form follows the
                // current culture.
                smallimage = System.DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "");
                // Path.GetFileName drops any folder part of the client's file name, and spaces are
                // removed. The blocked-extension check below is made on this final name.
                smallimage = smallimage + "_" + Path.GetFileName(SampleAttachment.FileName).Replace(" ", "");
                if (IsBlockedSampleFile(smallimage))
                {
                    TempData["errormsg"] = "Please Attach proper Sample Attachment.";
                    return RedirectToAction("Index");
                }
                // The "~/" path is rewritten with backslashes and appended after "wwwroot", giving
                // ContentRootPath + "wwwroot\SampleFile\VisaDocuments". No separator is added
                // between the content root and "wwwroot".
                string FilePath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath +"wwwroot"+ ("~/SampleFile/VisaDocuments".Replace("~", "").Replace("/", ""+@"\"));
                var smallimgname = FilePath + @"\" + smallimage;

                
                // An empty upload is refused before anything is written to disk.
                if (SampleAttachment.Length > 0)
                {
                    // File.Create overwrites a file that already has this name. The time prefix is
                    // what keeps such names apart.
                    using (var fileStream = System.IO.File.Create(smallimgname))
                    {
                        SampleAttachment.CopyTo(fileStream);
                        fileStream.Flush();
                    }
                    // The model only records the saved name after the copy finishes, so a failed
                    // write leaves SampleAttachment as it was posted.
                    VisaDynamicFieldModel.SampleAttachment = smallimage;
                }
                else
                {
                    TempData["errormsg"] = "Please Attach proper Sample Attachment.";
                    return RedirectToAction("Index");
                }
            }
            #endregion  
            // The duplicate check runs after the upload has been saved, so a file saved for a
            // rejected post stays in the sample folder. The field's own VisaFieldId is passed
            // along with the identifying values.
            if (VisaServiceBL.Exists(VisaDynamicFieldModel.FieldName, VisaDynamicFieldModel.ValidationType, VisaDynamicFieldModel.DestinationCountry, VisaDynamicFieldModel.CountryofResidence, VisaDynamicFieldModel.B2BDefaultValue, VisaDynamicFieldModel.B2CDefaultValue, VisaDynamicFieldModel.VisaFieldId) == true)
            {
                // The message comes from the resource "Admin.Error.DynamicFieldalreadyexist" for
                // the "B2B" context.
                TempData["errormsg"] = TalviNex.Resources.GetResourceString("Admin.Error.DynamicFieldalreadyexist", true, "B2B");
               
                // The lists are reloaded here because this path renders the Index view directly
                // with the posted model instead of redirecting, so the view needs them in this
                // same response.
                ViewBag.CountryList = VisaServiceBL.GetCountryList();
                ViewBag.NationalityGroup = VALDEDOR.NationalityGroupBL.GetNationalitySelectList();
                ViewBag.VisaDocType = VALDEDOR.DynamicDropdown.DynamicDropdownBL.FetchVisaDocumentTypeData();
                return View("Index", VisaDynamicFieldModel);
            }

            MELTAFEN.Models.VisaDynamicFieldMaster entVisaDynamicField = new MELTAFEN.Models.VisaDynamicFieldMaster();

            // A VisaFieldId of 0 selects an insert, and any other value selects an update of that
            // stored field.
            if (VisaDynamicFieldModel.VisaFieldId == 0)
            {
            
                entVisaDynamicField = new MELTAFEN.Models.VisaDynamicFieldMaster();
                entVisaDynamicField.VisaFieldId = VisaDynamicFieldModel.VisaFieldId;
                entVisaDynamicField.FieldName = VisaDynamicFieldModel.FieldName;
                entVisaDynamicField.CountryofResidence = VisaDynamicFieldModel.CountryofResidence;
                entVisaDynamicField.DestinationCountry = VisaDynamicFieldModel.DestinationCountry;
                entVisaDynamicField.B2CDisplay = VisaDynamicFieldModel.B2CDisplay;
                entVisaDynamicField.B2CDefaultValue = VisaDynamicFieldModel.B2CDefaultValue;
                entVisaDynamicField.B2BDisplay = VisaDynamicFieldModel.B2BDisplay;
                entVisaDynamicField.B2BDefaultValue = VisaDynamicFieldModel.B2BDefaultValue;
                entVisaDynamicField.AttachmentCaption = VisaDynamicFieldModel.AttachmentCaption;
                entVisaDynamicField.SampleAttachment = VisaDynamicFieldModel.SampleAttachment;
                entVisaDynamicField.IsActive = VisaDynamicFieldModel.IsActive;
                // Only the insert stamps CreatedBy, CreatedOn and CreateIP; the update branch sets
                // the Modify columns instead.
                entVisaDynamicField.CreatedBy =STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                entVisaDynamicField.CreatedOn = DateTime.Now;
                entVisaDynamicField.CreateIP = Utility.GetClientIPAddress();
                entVisaDynamicField.AppliedTo = VisaDynamicFieldModel.AppliedTo;
                entVisaDynamicField.IsOnlyForChild = VisaDynamicFieldModel.IsOnlyForChild;
                entVisaDynamicField.IsOnlyForAdult = VisaDynamicFieldModel.IsOnlyForAdult;
                entVisaDynamicField.IsMandatoryForChild = VisaDynamicFieldModel.IsMandatoryForChild;
                entVisaDynamicField.IsMandatoryForAdult = VisaDynamicFieldModel.IsMandatoryForAdult;
                entVisaDynamicField.SequenceNo = VisaDynamicFieldModel.SequenceNo;
                entVisaDynamicField.ValidationType = VisaDynamicFieldModel.ValidationType;
                string retVal = VisaServiceBL.AddVisaDynamicField(entVisaDynamicField);

                // ToLower makes the comparison case-insensitive, and any text other than "success"
                // is reported as a failure.
                if (retVal.ToLower() == "success")
                {
                    TempData["successmsg"] = "Visa Dynamic Field Added Successfully";
                }
                else
                {
                    TempData["errormsg"] = "Visa Dynamic Field failed";
                }

            }
            else
            {
                // The stored record is loaded first, so columns this form does not post keep their
                // saved values.
                entVisaDynamicField = VisaServiceBL.FatchVisaDynamicField(VisaDynamicFieldModel.VisaFieldId);
                entVisaDynamicField.VisaFieldId = VisaDynamicFieldModel.VisaFieldId;
                entVisaDynamicField.FieldName = VisaDynamicFieldModel.FieldName;
                entVisaDynamicField.CountryofResidence = VisaDynamicFieldModel.CountryofResidence;
                entVisaDynamicField.DestinationCountry = VisaDynamicFieldModel.DestinationCountry;
                entVisaDynamicField.B2CDisplay = VisaDynamicFieldModel.B2CDisplay;
                entVisaDynamicField.B2CDefaultValue = VisaDynamicFieldModel.B2CDefaultValue;
                entVisaDynamicField.B2BDisplay = VisaDynamicFieldModel.B2BDisplay;
                entVisaDynamicField.B2BDefaultValue = VisaDynamicFieldModel.B2BDefaultValue;
                entVisaDynamicField.AttachmentCaption = VisaDynamicFieldModel.AttachmentCaption;
                // The stored sample name is replaced by the posted model's value. It holds a new
                // file name only when an upload was saved above; otherwise it is whatever the form
                // posted.
                entVisaDynamicField.SampleAttachment = VisaDynamicFieldModel.SampleAttachment;
                entVisaDynamicField.IsActive = VisaDynamicFieldModel.IsActive;
                entVisaDynamicField.ModifyBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                entVisaDynamicField.ModifyOn = DateTime.Now;
                entVisaDynamicField.ModifyIP = Utility.GetClientIPAddress();
                entVisaDynamicField.AppliedTo = VisaDynamicFieldModel.AppliedTo;
                entVisaDynamicField.IsOnlyForChild = VisaDynamicFieldModel.IsOnlyForChild;
                entVisaDynamicField.IsOnlyForAdult = VisaDynamicFieldModel.IsOnlyForAdult;
                entVisaDynamicField.IsMandatoryForChild = VisaDynamicFieldModel.IsMandatoryForChild;
                entVisaDynamicField.IsMandatoryForAdult = VisaDynamicFieldModel.IsMandatoryForAdult;
                entVisaDynamicField.SequenceNo = VisaDynamicFieldModel.SequenceNo;
                entVisaDynamicField.ValidationType = VisaDynamicFieldModel.ValidationType;

                string retVal = VisaServiceBL.UpdateVisaDynamicField(entVisaDynamicField);

                if (retVal.ToLower() == "success")
                {
                    TempData["successmsg"] = "Visa Dynamic Field Updated Successfully";
                }
                else
                {
                    TempData["errormsg"] = "Visa Dynamic Field Update failed";
                }
            }

            // Insert and update both end here, so their TempData messages are shown on the next
            // Index request.
            return RedirectToAction("Index");
        }

        /// <summary>
        /// colName is passed to the BL together with the new status and the field id. The action
        /// returns "true" on success, or the exception message otherwise.
        /// </summary>
        public string ChangeVisaDynamicFieldStatus(bool Status, int VisaFieldId, string colName)
        {
            try
            {
                VisaServiceBL.ChangeVisaDynamicFieldActivation(Status, VisaFieldId, colName);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        [HttpPost]
        public string DeleteDynamicField(int VisaFieldId)
        {
            try
            {
                // Any exception from the delete is caught, and its message is returned to the
                // caller as the response text.
                VisaServiceBL.DeleteVisaDynamicField(VisaFieldId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
         
    }
}
