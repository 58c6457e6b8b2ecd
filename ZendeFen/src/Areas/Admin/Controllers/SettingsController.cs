/*
 * Serves the Admin area's settings screens for WhatsApp and email templates, branches, ad
 * destinations and the B2C theme. Each action loads or saves entities through static BL classes,
 * copying fields between stored entities and form models. AJAX-style actions report back in one of
 * two shapes: the literal string "true" or an exception message, or a Json string that is
 * "success" or starts with "error : ". Branch approver fields go out to the form as
 * "DisplayName-Id" text and come back from it the same way, so the two branch actions must keep
 * that format in step. Uploaded files are written under wwwroot folders whose physical paths are
 * built by appending a tilde path, with tildes removed and slashes turned into backslashes, to
 * ContentRootPath plus "wwwroot".
 */
using System;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using ZendeFen.Areas.Admin.Classes;
using ZentaVik;
using AdminModel = TalviNex.AdminModel;

namespace ZendeFen.Areas.Admin.Controllers
{

    [Area("Admin")]
    public partial class SettingsController : AdminBaseController
    {
        /// <summary>
        /// Renders the settings landing view with no model. A rejected branch logo in
        /// ADDEditBranchDetails redirects here with TempData["errormsg"] set.
        /// </summary>
        public ActionResult Index()
        {
            return View();
        }

        #region Email/Whatsapp Template

        public ActionResult WhatsappTemplate()
        {
            return View("WhatsappTemplate/WhatsappTemplates");
        }

        /// <summary>
        /// An Id of 0 gives an empty master model for a create form. Any other Id loads the stored
        /// template and copies the same ten fields that SaveWhatsappTemplatesMaster writes back.
        /// </summary>
        public ActionResult ManageWhatsappTemplate(int Id)
        {
            if (Id == 0)
            {
                return View("WhatsappTemplate/ManageWhatsappTemplate", new WhatsappTemplatesMaster());
            }
            else
            {
                WhatsappTemplatesMaster objWhatsappTemplatesMaster = new WhatsappTemplatesMaster();
                WhatsappTemplates objWhatsappTemplates = WhatsappTemplatesBL.GetWhatsappTemplates(Id);
                objWhatsappTemplatesMaster.TemplateId = objWhatsappTemplates.TemplateId;
                objWhatsappTemplatesMaster.Name = objWhatsappTemplates.Name;
                objWhatsappTemplatesMaster.TemplateName = objWhatsappTemplates.TemplateName;
                objWhatsappTemplatesMaster.TemplateType = objWhatsappTemplates.TemplateType;
                objWhatsappTemplatesMaster.MessageTypeID = objWhatsappTemplates.MessageTypeID;
                objWhatsappTemplatesMaster.ProviderTemplateID = objWhatsappTemplates.ProviderTemplateID;
                objWhatsappTemplatesMaster.ContentType = objWhatsappTemplates.ContentType;
                objWhatsappTemplatesMaster.Message = objWhatsappTemplates.Message;
                objWhatsappTemplatesMaster.Type = objWhatsappTemplates.Type;
                objWhatsappTemplatesMaster.PreferredTag = objWhatsappTemplates.PreferredTag;
                return View("WhatsappTemplate/ManageWhatsappTemplate", objWhatsappTemplatesMaster);
            }
        }

        /// <summary>
        /// Returns the text "true" on success or the exception message on failure, so the caller
        /// has to compare the text rather than rely on an HTTP status.
        /// </summary>
        public string SaveWhatsappTemplatesMaster(WhatsappTemplatesMaster objWhatsappTemplatesMaster)
        {
            try
            {
                
                // An existing template is loaded rather than newly built, so any stored property
                // outside the ten copied below keeps its saved value when Update runs.
                WhatsappTemplates objWhatsappTemplates = objWhatsappTemplatesMaster.TemplateId == 0 ? new WhatsappTemplates() : WhatsappTemplatesBL.GetWhatsappTemplates(objWhatsappTemplatesMaster.TemplateId);
                objWhatsappTemplates.TemplateId = objWhatsappTemplatesMaster.TemplateId;
                objWhatsappTemplates.Name = objWhatsappTemplatesMaster.Name;
                objWhatsappTemplates.TemplateName = objWhatsappTemplatesMaster.TemplateName;
                objWhatsappTemplates.TemplateType = objWhatsappTemplatesMaster.TemplateType;
                objWhatsappTemplates.MessageTypeID = objWhatsappTemplatesMaster.MessageTypeID;
                objWhatsappTemplates.ProviderTemplateID = objWhatsappTemplatesMaster.ProviderTemplateID;
                objWhatsappTemplates.ContentType = objWhatsappTemplatesMaster.ContentType;
                objWhatsappTemplates.Message = objWhatsappTemplatesMaster.Message;
                objWhatsappTemplates.PreferredTag = objWhatsappTemplatesMaster.PreferredTag;
                objWhatsappTemplates.Type = objWhatsappTemplatesMaster.Type;
                // The same TemplateId test as above pairs a newly built object with Insert and a
                // loaded one with Update.
                if (objWhatsappTemplatesMaster.TemplateId == 0)
                {
                    WhatsappTemplatesBL.Insert(objWhatsappTemplates);
                }
                else
                {
                    WhatsappTemplatesBL.Update(objWhatsappTemplates);
                }

                return "true";
            }
            catch (Exception Ex)
            {
                return Ex.Message;
            }
        }
        /// <summary>
        /// Hands the grid paging and sorting settings to the BL and returns its JsonResult
        /// unchanged.
        /// </summary>
        public JsonResult GetWhatsappTemplate(TalviNex.GridSettings grid)
        {
            return WhatsappTemplatesBL.FetchGridData(grid);
        }
        /// <summary>
        /// Follows the same "true" or exception-message reply as the save action.
        /// </summary>
        public string DeleteWhatsappTemplate(int ID)
        {
            try
            {
                WhatsappTemplatesBL.Delete(ID);
                return "true";
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }
        }
        public ActionResult EmailTemplate()
        {
            return View("EmailTemplate/EmailTemplates");
        }

        /// <summary>
        /// Email template partial
        /// </summary>
        public ActionResult ManageEmailTemplate(int TemplateId)
        {
            // The template is fetched by id with no zero case, so this partial only edits existing
            // templates. SaveEmailTempalate likewise never inserts.
            EmailTemplates objEmailTemplates = EmailTemplatesBL.FetchById(TemplateId);
            return PartialView("EmailTemplate/_ManageEmailTemplates", objEmailTemplates);
        }

        /// <summary>
        /// Only POST is accepted. The reply is "true" or the exception message.
        /// </summary>
        [AcceptVerbs("Post")]
        public string SaveEmailTempalate(EmailTemplates objEmailTemplate)
        {
            try
            {
                EmailTemplates objET = EmailTemplatesBL.FetchById(objEmailTemplate.EmailTemplateId);
                // The posted object, not the one fetched above, is what the edit call receives.
                EmailTemplatesBL.EditEmailTemplate(objEmailTemplate);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString(); ;
            }
        }
        public JsonResult GetEmailTemplateData(TalviNex.GridSettings grid)
        {
            return EmailTemplatesBL.FetchGridData(grid);
        }

        /// <summary>
        /// Sets the template's HTML status flag to the posted value. It uses the "true" or message
        /// reply.
        /// </summary>
        public string ChangeMailTemplateStatus(bool Status, int TemplateId)
        {
            try
            {
                EmailTemplatesBL.ChangeTempalteHtmlStatus(Status, TemplateId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        #endregion

        #region Branch
        public ActionResult BranchMaster()
        {
            return View("BranchMaster/ManageBranches");
        }

        /// <summary>
        /// Returns the BL's grid JSON for the branch list.
        /// </summary>
        public JsonResult GetBranchData(TalviNex.GridSettings grid)
        {
            return BranchMasterBL.FetchGridData(grid);
        }

        /// <summary>
        /// A BranchId of 0 gives a blank branch for the add form. Otherwise the stored branch's
        /// approver fields are rewritten for display before the partial renders.
        /// </summary>
        public ActionResult ManageBranchMaster(int BranchId)
        {
            if (BranchId == 0)
            {
                return PartialView("BranchMaster/_AddUpdateBranch", new BranchMaster());
            }
            else
            {
                BranchMaster objbranches = BranchMasterBL.FetchById(BranchId);
                string Name = "";
                // Each approver field holds a user id as text. When it is not empty it becomes
                // "DisplayName-Id", for example "42" turns into "Name-42". ADDEditBranchDetails
                // parses that form back into an id. Convert.ToInt32 throws on non-numeric text,
                // and this action has no catch.
                if (!string.IsNullOrEmpty(objbranches.VCCApproverLevel1))
                {
                    Name = UsersBL.FetchUserByUserId(Convert.ToInt32(objbranches.VCCApproverLevel1)).DisplayName + "-" + objbranches.VCCApproverLevel1;
                    objbranches.VCCApproverLevel1 = Name;
                }
                string OtherName = "";
                if (!string.IsNullOrEmpty(objbranches.VCCApproverLevel2))
                {
                    OtherName = UsersBL.FetchUserByUserId(Convert.ToInt32(objbranches.VCCApproverLevel2)).DisplayName + "-" + objbranches.VCCApproverLevel2;
                    objbranches.VCCApproverLevel2 = OtherName;
                }
                string CRName = "";
                if (!string.IsNullOrEmpty(objbranches.CRApproverLevel1))
                {
                    CRName = UsersBL.FetchUserByUserId(Convert.ToInt32(objbranches.CRApproverLevel1)).DisplayName + "-" + objbranches.CRApproverLevel1;
                    objbranches.CRApproverLevel1 = CRName;
                }
                string CROtherName = "";
                if (!string.IsNullOrEmpty(objbranches.CRApproverLevel2))
                {
                    CROtherName = UsersBL.FetchUserByUserId(Convert.ToInt32(objbranches.CRApproverLevel2)).DisplayName + "-" + objbranches.CRApproverLevel2;
                    objbranches.CRApproverLevel2 = CROtherName;
                }
                return PartialView("BranchMaster/_AddUpdateBranch", objbranches);
            }
        }

        /// <summary>
        /// Saves a branch from the form along with an optional new logo. It turns approver fields
        /// back into ids, edits or adds the branch, and on edit removes the old logo's size copies.
        /// It redirects to BranchMaster on success.
        /// </summary>
        [HttpPost]
        public IActionResult ADDEditBranchDetails(BranchMaster objbranchmaster, IFormFile BranchLogo)
        {
            try
            {
                // This is set only when a valid new logo arrives and the form still carries the
                // previous Logo value. A non-null value later triggers deletion of the old files.
                string oldLogo = null;
                if (BranchLogo != null)
                {

                    if (IsFileTypeValid(BranchLogo))
                    {
                        if (!string.IsNullOrEmpty(objbranchmaster.Logo))
                        {
                            // Only the file name is kept, so it can be joined to each of the
                            // Large, Medium and Small folders.
                            oldLogo = System.IO.Path.GetFileName(objbranchmaster.Logo);
                        }
                        // The value returned by the upload replaces Logo, and that value is what
                        // gets saved below.
                        objbranchmaster.Logo = BranchMasterBL.UploadImage(BranchLogo, BranchLogo);
                    }
                    else
                    {
                        // A rejected file type stops the action before anything is saved. The user
                        // is sent to Index with the message in TempData.
                        string errormesage = "Invalid File Format for Branch Logo!Please Select file with extension .jpeg,.jpg,.png";
                        TempData["errormsg"] = errormesage;
                        return RedirectToAction("Index");
                    }
                }
                // Undoes the "DisplayName-Id" format from ManageBranchMaster by taking the segment
                // after the first dash, so "Name-42" becomes "42". If that segment is not an
                // integer the value is left as posted. Text with no dash makes the [1] index
                // throw, and the catch turns that into the error Json.
                if (!string.IsNullOrEmpty(objbranchmaster.VCCApproverLevel1))
                {
                    var id = objbranchmaster.VCCApproverLevel1;
                    var result = id.Split('-')[1];
                    int number = 0;
                    if (int.TryParse(result, out number))
                    {
                        objbranchmaster.VCCApproverLevel1 = number.ToString();
                    }
                }

                // The same conversion is applied here to the second VCC level and, below, to both
                // CR levels.
                if (!string.IsNullOrEmpty(objbranchmaster.VCCApproverLevel2))
                {
                    var id = objbranchmaster.VCCApproverLevel2;
                    var result = id.Split('-')[1];
                    int number = 0;
                    if (int.TryParse(result, out number))
                    {
                        objbranchmaster.VCCApproverLevel2 = number.ToString();
                    }
                }
               
                if (!string.IsNullOrEmpty(objbranchmaster.CRApproverLevel1))
                {
                    var id = objbranchmaster.CRApproverLevel1;
                    var result = id.Split('-')[1];
                    int number = 0;
                    if (int.TryParse(result, out number))
                    {
                        objbranchmaster.CRApproverLevel1 = number.ToString();
                    }
                }

                if (!string.IsNullOrEmpty(objbranchmaster.CRApproverLevel2))
                {
                    var id = objbranchmaster.CRApproverLevel2;
                    var result = id.Split('-')[1];
                    int number = 0;
                    if (int.TryParse(result, out number))
                    {
                        objbranchmaster.CRApproverLevel2 = number.ToString();
                    }
                }

                // A non-zero id edits and zero adds. The old logo files are removed only on the
                // edit path and only after EditBranch returns, so an edit that throws leaves them
                // in place.
                if (objbranchmaster.BranchId != 0)
                {
                    BranchMaster objbranch = BranchMasterBL.FetchById(objbranchmaster.BranchId);
                    BranchMasterBL.EditBranch(objbranchmaster);
                    if (oldLogo != null)
                    {
                        // For example "/Uploads/BranchLogo/Large" becomes
                        // "\Uploads\BranchLogo\Large" appended to ContentRootPath + "wwwroot".
                        // Each size folder is checked with Exists, so a missing copy is skipped
                        // without error.
                        var ContentRootFolderLarge = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/BranchLogo" + "/Large").Replace("~", "").Replace("/", "\\");
                        var path = System.IO.Path.Combine(ContentRootFolderLarge, oldLogo);
                        if (System.IO.File.Exists(path))
                        {
                            System.IO.File.Delete(path);
                        }
                        var ContentRootFolderMedium = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/BranchLogo" + "/Medium").Replace("~", "").Replace("/", "\\");
                        var pathMedium = System.IO.Path.Combine(ContentRootFolderMedium, oldLogo);
                        if (System.IO.File.Exists(pathMedium))
                        {
                            System.IO.File.Delete(pathMedium);
                        }
                        var ContentRootFolderSmall = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/BranchLogo" + "/Small").Replace("~", "").Replace("/", "\\");
                        var pathSmall = System.IO.Path.Combine(ContentRootFolderSmall, oldLogo);
                        if (System.IO.File.Exists(pathSmall))
                        {
                            System.IO.File.Delete(pathSmall);
                        }
                    }
                    return RedirectToAction("BranchMaster", "Settings");
                }
                else
                {
                    // Adding a branch leaves any existing logo files alone.
                    BranchMasterBL.Add(objbranchmaster);
                    return RedirectToAction("BranchMaster", "Settings");
                }
            }
            catch (Exception ex)
            {
                // Unlike the success and invalid-file paths, an exception returns a Json string
                // "error : message" instead of a redirect.
                return Json("error : " + ex.Message);
            }
        }

        /// <summary>
        /// Updates only a branch's logo. When the branch exists, its stored record is loaded and
        /// only Logo is changed, so other posted fields are not saved. The view is always rendered
        /// with the posted model.
        /// </summary>
        [HttpPost]
        public ActionResult ManageBranch(BranchMaster objbranchmaster, IFormFile BranchLogo)
        {
            if (BranchLogo != null)
            {
                if (IsFileTypeValid(BranchLogo))
                {
                    // The ?? keeps GetFileName from receiving null. With no previous logo, oldLogo
                    // is "", Path.Combine yields the folder itself, and File.Exists is false for a
                    // directory, so nothing is deleted.
                    string oldLogo = System.IO.Path.GetFileName(objbranchmaster.Logo ?? string.Empty);
                    objbranchmaster.Logo = BranchMasterBL.UploadImage(BranchLogo, BranchLogo);
                    // When BranchId is 0 the new logo is uploaded but not stored on any branch,
                    // while the deletions below still run.
                    if (objbranchmaster.BranchId != 0)
                    {
                        BranchMaster objbranch = BranchMasterBL.FetchById(objbranchmaster.BranchId);
                        objbranch.Logo = objbranchmaster.Logo;
                        BranchMasterBL.EditBranch(objbranch);
                    }
                    // These deletions mirror ADDEditBranchDetails but run whether or not a stored
                    // branch was updated.
                    var ContentRootFolderLarge = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/BranchLogo" + "/Large").Replace("~", "").Replace("/", "\\");
                    var path = System.IO.Path.Combine(ContentRootFolderLarge, oldLogo);
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                    var ContentRootFolderMedium = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/BranchLogo" + "/Medium").Replace("~", "").Replace("/", "\\");
                    var pathMedium = System.IO.Path.Combine(ContentRootFolderMedium, oldLogo);
                    if (System.IO.File.Exists(pathMedium))
                    {
                        System.IO.File.Delete(pathMedium);
                    }
                    var ContentRootFolderSmall = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/BranchLogo" + "/Small").Replace("~", "").Replace("/", "\\");
                    var pathSmall = System.IO.Path.Combine(ContentRootFolderSmall, oldLogo);
                    if (System.IO.File.Exists(pathSmall))
                    {
                        System.IO.File.Delete(pathSmall);
                    }
                }
                else
                {
                    // On a rejected type nothing is uploaded or deleted. The message is shown with
                    // the posted model.
                    TempData["errormsg"] = "Invalid File Format for Branch Logo! Please select a file with extension .jpeg, .jpg, or .png.";
                }
            }

            return View(objbranchmaster);
        }
        public string DeleteBranch(int BranchId)
        {
            try
            {
                // Replies "true" or with the exception message.
                BranchMasterBL.Delete(BranchId);
                return "true";
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }
        }
        #endregion

        #region AddDestination
        public ActionResult AddDestination()
        {
            return View("AddDestination/ManageDestination");
        }
        public JsonResult GetDestinationData(TalviNex.GridSettings grid)
        {
            return DestinationBL.FetchGridData(grid);
        }

        /// <summary>
        /// The theme list goes into ViewBag for both the add and edit forms. An id of 0 returns a
        /// blank view model.
        /// </summary>
        public ActionResult ManageDestination(int AddDestinationId)
        {
            ViewBag.ThemeList = ThemeBL.FetchAll();
            if (AddDestinationId == 0)
            {
                return PartialView("AddDestination/_AddUpdateDestination", new AddDestinationViewModel());
            }
            else
            {
                AddDestination add = DestinationBL.FetchById(AddDestinationId);
                AddDestinationViewModel destvm = new AddDestinationViewModel();
                destvm.AddDestinationId = add.AddDestinationId;
                // Nullable stored values fall back to defaults, so a missing ThemeId becomes 0 and
                // a missing IsActive becomes false.
                destvm.ThemeId = add.ThemeId.GetValueOrDefault();
                destvm.Destination = add.Destination;
                destvm.Address = add.Address;
                destvm.HeadingText = add.HeadingText;
                destvm.DescriptionText = add.DescriptionText;
                destvm.AddImageUrl = add.AddImageUrl;
                destvm.IsActive = add.IsActive.GetValueOrDefault();
                return PartialView("AddDestination/_AddUpdateDestination", destvm);
            }
        }
        /// <summary>
        /// The POST overload of ManageDestination replies with a Json string, either "success" or
        /// one starting with "error : ".
        /// </summary>
        [AcceptVerbs("Post")]
        public ActionResult ManageDestination(AddDestinationViewModel objdstmaster, IFormFile AddDestiImg)
        {

            try
            {
                if (AddDestiImg != null)
                {
                    // The file type is checked before anything is written, so a rejected upload
                    // leaves no file behind.
                    if (!IsFileTypeValid(AddDestiImg))
                    {
                        return Json("error : Invalid File Format!Please Select file with extension .jpg, .jpeg, .png");
                    }

                    var file = AddDestiImg;
                    // A fresh GUID name such as "AddDest_<guid>.png" keeps the uploaded extension
                    // and does not overwrite earlier images. The client's file name is otherwise
                    // dropped.
                    var fileName = "AddDest_" + Guid.NewGuid().ToString() + Path.GetExtension(file.FileName);

                    var path = "~/Content/Site/AddDestination";
                    // "~/Content/Site/AddDestination" becomes ContentRootPath +
                    // "wwwroot\Content\Site\AddDestination". File.Create needs that folder to
                    // exist already.
                    var folderPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + path.Replace("~", "").Replace("/", "\\");
                    var fullPath = Path.Combine(folderPath, fileName);
                    using (var stream = System.IO.File.Create(fullPath))
                    {
                        AddDestiImg.CopyTo(stream);
                        stream.Flush();
                    }

                    // The app-relative "~/" form is what gets stored, not the physical path.
                    objdstmaster.AddImageUrl = "~/Content/Site/AddDestination/" + fileName;
                }

                // A new entity is built from the form rather than loaded, so every field below
                // comes from the post. Without a new image, AddImageUrl is whatever value the form
                // sent back.
                AddDestination objdest = new AddDestination();
                objdest.AddDestinationId = objdstmaster.AddDestinationId;
                objdest.ThemeId = objdstmaster.ThemeId;
                if (objdstmaster.Destination != null)
                {
                    // Trailing commas are trimmed, so "Paris,Rome,," becomes "Paris,Rome". A null
                    // Destination leaves the property unset.
                    objdest.Destination = objdstmaster.Destination.TrimEnd(',');
                }
                objdest.Address = objdstmaster.Address;
                objdest.HeadingText = objdstmaster.HeadingText;
                objdest.DescriptionText = objdstmaster.DescriptionText;
                objdest.AddImageUrl = objdstmaster.AddImageUrl;
                objdest.IsActive = objdstmaster.IsActive;
                // A non-zero id edits and zero adds. Both paths return the same "success" reply.
                if (objdstmaster.AddDestinationId != 0)
                {
                    DestinationBL.EditDestination(objdest);
                    return Json("success");
                }
                else
                {
                    DestinationBL.Add(objdest);
                    return Json("success");
                }
            }
            catch (Exception ex)
            {
                return Json("error : " + ex.Message);
            }
        }

        public string DeleteDestination(int AddDestinationId)
        {
            try
            {
                // Replies "true" or with the exception message.
                DestinationBL.Delete(AddDestinationId);
                return "true";
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }
        }
        /// <summary>
        /// Sets the destination's active flag to the posted Status and uses the "true" or message
        /// reply.
        /// </summary>
        public string ChangeThemeDestinationActivation(bool Status, int AddDestinationId)
        {
            try
            {
                DestinationBL.ChangeThemeDestinationActivationStatus(Status, AddDestinationId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        #endregion

        #region Portal Settings


        /// <summary>
        /// B2C THEME SETTINGS
        /// </summary>
        public ActionResult B2CTheme(int? LanguageId)
        {
            // A null or zero LanguageId falls back to the English language id. Any other value,
            // for example 3, is used as given.
            int? _LanguageId = LanguageId == null || LanguageId == 0 ? OBVATOStaticData.ST_Language_English_Id : LanguageId;
            vw_PortalSettings objPortalSettings1 = PortalSettingsBL.FetchPortalSettingByLanguageId(Convert.ToInt32(_LanguageId));
            AdminModel.PortalSettings objPortalSettings = new TalviNex.AdminModel.PortalSettings();
            // If no settings row exists for the language, the model is passed on as constructed,
            // with no copied values.
            if (objPortalSettings1 != null)
            {
                objPortalSettings.CompanyId = objPortalSettings1.CompanyId;
                objPortalSettings.B2CBackgroundImageIsActive = Convert.ToBoolean(objPortalSettings1.B2CBackgroundImageIsActive);
                objPortalSettings.Theme_IsHide = Convert.ToBoolean(objPortalSettings1.Theme_IsHide);

            }
            // These app-relative paths and one name are handed to the view through ViewBag. They
            // include the original and current customize.css, the image zip and bg.jpg.
            var customizecssOrigin = "~/Content/OriginalFiles/customizeOrigin.css";
            var customizecssCurrent = "~/Content/Site/customize.css";
            var Small_CompLogoOriginOrigin = "Small_CompLogoOrigin";
            var imagescustomizeOrigin = "~/Content/Site/imagescustomize.zip";
            var bgOrigin = "~/Content/Site/imagescustomize/bg.jpg";
            ViewBag.customizecssOrigin = customizecssOrigin;
            ViewBag.Small_CompLogoOriginOrigin = Small_CompLogoOriginOrigin;
            ViewBag.imagescustomizeOrigin = imagescustomizeOrigin;
            ViewBag.bgOrigin = bgOrigin;
            ViewBag.customizecssCurrent = customizecssCurrent;
            return PartialView("PortalSettings/PortalSettingsB2CTheme", objPortalSettings);
        }

        public JsonResult GetB2CThemeData(TalviNex.GridSettings grid)
        {
            return ThemeBL.FetchGridData(grid);
        }

        /// <summary>
        /// Applies the B2C theme uploads in a fixed order: the CSS file, then the image zip, then
        /// the wallpaper, then the two flags. Every outcome redirects to PortalSettingsDetails for
        /// the company with Obj2 "12".
        /// </summary>
        public ActionResult ManageB2CTheme(AdminModel.PortalSettings objPortalSettings, IFormFile UploadCompanyLogo
            , IFormFile UploadWallPaper, IFormFile UploadCssFile, IFormFile UploadCustomizeImageLogo)
        {

            try
            {
                if (UploadCssFile != null)
                {

                    // A valid upload replaces Content/Site/customize.css. File.Create truncates an
                    // existing file of that name.
                    if (IsCSSFileType(UploadCssFile))
                    {
                        var OutFileName = "";
                        var search = "customize.css";
                        var path = "~/Content/Site";
                        var folderPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + path.Replace("~", "").Replace("/", "\\");
                        var directoryListing = new DirectoryInfo(folderPath);
                        var getFiles = directoryListing.GetFiles(search);
                        OutFileName = getFiles.Count() > 0 ? getFiles.First().FullName : "";

                        var file = UploadCssFile;
                        var fileName = "customize.css";
                        var path1 = "~/Content/Site";



                        // Set physical path for the new file
                        var folderPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + path1.Replace("~", "").Replace("/", "\\");
                        var relativePath1 = folderPath1 + "\\" + fileName;
                        using (var stream = System.IO.File.Create(relativePath1))
                        {
                            UploadCssFile.CopyTo(stream);
                            stream.Flush();
                        }
                    }
                    else
                    {
                        string errormesage = "Invalid File Format!Please Select file with extension .CSS";
                        TempData["errormsg"] = errormesage;
                        // A rejected file returns at once. Any upload that was already written
                        // earlier in this action stays on disk, and the flags are not saved.
                        return RedirectToAction("PortalSettingsDetails", new { Obj1 = objPortalSettings.CompanyId, Obj2 = "12" });
                    }
                }
                if (UploadCustomizeImageLogo != null)
                {
                    // A valid zip is extracted straight into Content/Site/imagescustomize.
                    if (IsZIPFileType(UploadCustomizeImageLogo))
                    {
                        // Extract the contents of zip file for customize IMAGE - START                                             
                        var ImageFileNameB2C = DateTime.Now.ToString("dd-MM-yy-hhmmssffff");
                        var ImageSourceFolder = "~/Content/Site/imagescustomize";
                        var imageZipFileFolder = "~/Content/Site/B2CZipTempFolder";
                        var ImageNameToReplace = "~/Content/Site/imagescustomize" + ImageFileNameB2C;
                        var ImageSourceFolderPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ImageSourceFolder.Replace("~", "").Replace("/", "\\");
                        var UnzipFolderPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + imageZipFileFolder.Replace("~", "").Replace("/", "\\");
                        var ReplaceFolderPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ImageNameToReplace.Replace("~", "").Replace("/", "\\");
                        var ImageDirectoryInfoFolderPath = new DirectoryInfo(ImageSourceFolderPath);
                        // The archive is read from the upload's stream, and each entry's resolved
                        // path is checked before it is written.
                        using (ZipFile zipMain = ZipFile.Read(UploadCustomizeImageLogo.OpenReadStream()))
                        {
                            foreach (ZipEntry e in zipMain)
                            {
                                // Entries whose path resolves outside imagescustomize, such as
                                // "..\customize.css", are skipped instead of extracted.
                                if (!IsEntryInsideFolder(ImageSourceFolderPath, e.FileName))
                                {
                                    continue;
                                }
                                // A file with the same name in the target folder is replaced
                                // without a prompt.
                                e.Extract(ImageSourceFolderPath, ExtractExistingFileAction.OverwriteSilently);
                            }
                        }
                        // Extract the contents of zip file for customize IMAGE - END                        

                    }
                    else
                    {
                        string errormesage = "Invalid File Format!Please Select file with extension .zip";
                        TempData["errormsg"] = errormesage;
                        return RedirectToAction("PortalSettingsDetails", new { Obj1 = objPortalSettings.CompanyId, Obj2 = "12" });
                    }
                }
                if (UploadWallPaper != null)
                {
                    if (IsFileTypeValid(UploadWallPaper))
                    {
                        // The wallpaper is always stored as bg.jpg whatever the uploaded
                        // extension, matching the bgOrigin path that B2CTheme exposes.
                        var outfilename = "bg.jpg";
                        var pathHomeImages = "~/Content/Site/imagescustomize";
                        var RelativePathImages = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + pathHomeImages.Replace("~", "").Replace("/", "\\");
                        var directoryListingImages = new DirectoryInfo(RelativePathImages);

                        // Delete existing files
                        var imageFilePath = RelativePathImages + "\\" + outfilename;
                        // Any existing bg.jpg is removed before the new file is created in its
                        // place.
                        if (System.IO.File.Exists(imageFilePath))
                        {
                            System.IO.File.Delete(imageFilePath);
                        }

                        // Add new image files
                        var fileImage = UploadWallPaper;
                        // Set physical path for the new file
                        string filePath = pathHomeImages + "\\" + outfilename,
                        fullPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + filePath.Replace("~", "").Replace("/", "\\");
                        using (var output = System.IO.File.Create(fullPath))
                        {
                            UploadWallPaper.CopyTo(output);
                            output.Flush();
                        }
                    }
                    else
                    {
                        string errormesage = "Invalid File Format!Please Select file with extension .jpg, .jpeg, .png";
                        TempData["errormsg"] = errormesage;
                        return RedirectToAction("PortalSettingsDetails", new { Obj1 = objPortalSettings.CompanyId, Obj2 = "12" });
                    }
                }

                // The flags are saved only after every upload step has passed. The same loaded
                // entity goes through two edit calls, the first for the background-image flag and
                // the second for the theme-hide flag.
                MELTAFEN.Models.PortalSettings objPortSetting = PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
                objPortSetting.B2CBackgroundImageIsActive = Convert.ToBoolean(objPortalSettings.B2CBackgroundImageIsActive);
                PortalSettingsBL.EditB2CBGImageIsActive(objPortSetting);

                objPortSetting.Theme_IsHide = Convert.ToBoolean(objPortalSettings.Theme_IsHide);
                PortalSettingsBL.EditB2CThemeIsActive(objPortSetting);
                // The success text is read after the redirect through TempData.
                TempData["successmsg"] = "Settings have been Saved Successfully.";

                return RedirectToAction("PortalSettingsDetails", new { Obj1 = objPortalSettings.CompanyId, Obj2 = "12" });
            }
            catch (Exception ex)
            {
                // An exception's message is stored under the same "successmsg" key, and the user
                // lands on the same page as on success.
                TempData["successmsg"] = ex.Message;
                return RedirectToAction("PortalSettingsDetails", new { Obj1 = objPortalSettings.CompanyId, Obj2 = "12" });
            }

        }

        /// <summary>
        /// Tells whether a zip entry name, once joined to folderPath and fully resolved, still lies
        /// within that folder. For example, with a base of "...\imagescustomize\", "logo.png" is
        /// inside, while "..\x.css" resolves to "...\Site\x.css" and is outside.
        /// </summary>
        private static bool IsEntryInsideFolder(string folderPath, string entryName)
        {
            var baseFull = Path.GetFullPath(folderPath);
            // The trailing separator stops a sibling such as "imagescustomize2" from passing the
            // prefix test against "imagescustomize".
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            var target = Path.GetFullPath(Path.Combine(baseFull, entryName));
            // The comparison ignores case, so a difference only in letter case still counts as
            // inside.
            return target.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }





}
