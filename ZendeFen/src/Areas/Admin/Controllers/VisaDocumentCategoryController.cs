/*
 * Manages visa document categories in the admin area: a grid listing, an edit form, saving with an
 * optional sample image, activation toggling and deletion. manageVisaDocumentCategory shows an
 * empty model for Id 0 or maps a stored category into VisaDocumentCategoryModel, which
 * SaveVisaDocumentCategory later receives back with the uploaded file. Saving runs two uniqueness
 * checks, then handles removal or replacement of the sample file on disk, stores the resulting
 * file name on the model and inserts or updates by Id. Deletion is refused while
 * VisaDocumentTypeBL still returns a document type for the category.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.Visa;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using ZendeFen.Areas.Admin.Classes;
using ZentaVik;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class VisaDocumentCategoryController : AdminBaseController
    {
        // GET: Admin/VisaDocumentCategory
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Grid paging and filters are passed straight to VisaDocumentCategoryBL.FetchGridData
        /// together with the Id string.
        /// </summary>
        public JsonResult GetVisaDocumentCategoryData(GridSettings grid, string Id)
        {
            return VisaDocumentCategoryBL.FetchGridData(grid, Id);
        }

        public ActionResult manageVisaDocumentCategory(int Id)
        {
            // Id 0 opens an empty form whose Id stays 0, so saving it inserts instead of updating.
            if (Id == 0)
            {
                VisaDocumentCategoryModel model = new VisaDocumentCategoryModel();
                return View("manageVisaDocumentCategory", model);
            }
            else
            {
                VisaDocumentCategory objVisaDocumentCategory = VisaDocumentCategoryBL.FetchById(Id);
                // IsActive and IsOnlyAllowPDF go through Convert.ToBoolean, while IsDeleted and
                // the other fields are assigned as they stand.
                VisaDocumentCategoryModel vdcm = new VisaDocumentCategoryModel
                {
                    Id = objVisaDocumentCategory.Id,
                    GenericDocumentId = objVisaDocumentCategory.GenericDocumentId,
                    DocumentName = objVisaDocumentCategory.DocumentName,
                    IsActive = Convert.ToBoolean(objVisaDocumentCategory.IsActive),
                    IsDeleted = objVisaDocumentCategory.IsDeleted,
                    CreatedBy = objVisaDocumentCategory.CreatedBy,
                    CreatedOn = objVisaDocumentCategory.CreatedOn,
                    ModifiedBy = objVisaDocumentCategory.ModifiedBy,
                    ModifiedOn = objVisaDocumentCategory.ModifiedOn,
                    CreatedIPAddress = objVisaDocumentCategory.CreatedIPAddress,
                    ModifiedIPAddress = objVisaDocumentCategory.ModifiedIPAddress,
                    DocumentSequence = objVisaDocumentCategory.DocumentSequence,
                    DocumentType = objVisaDocumentCategory.DocumentType,
                    SampleAttachment = objVisaDocumentCategory.SampleAttachment,
                    IsOnlyAllowPDF = Convert.ToBoolean(objVisaDocumentCategory.IsOnlyAllowPDF),
                };
                return View("manageVisaDocumentCategory", vdcm);
            }
        }

        [HttpPost]
        public ActionResult SaveVisaDocumentCategory(VisaDocumentCategoryModel objvisaDocType, IFormFile SampleAttachmentFile)
        {
            // The document type is checked for uniqueness on its own, with the Id of the record
            // being saved passed along; a clash shows as a field error on DocumentType.
            if (VisaDocumentCategoryBL.CheckIfDocumentTypeExists(objvisaDocType.DocumentType, objvisaDocType.Id))
            {
                ModelState.AddModelError("DocumentType", "Document Type already exists.");
                return View("manageVisaDocumentCategory", objvisaDocType);
            }

            // A clash on the type-and-name pair uses a resource message in TempData rather than a
            // field error, and both checks return before any file work happens.
            if (VisaDocumentCategoryBL.CheckIfDocumentcombinationExists(objvisaDocType.DocumentType, objvisaDocType.DocumentName, objvisaDocType.Id))
            {
                TempData["errormsg"] = Resources.GetResourceString("Admin.Error.DocumentCombinationexist", true, "B2B");
                return View("manageVisaDocumentCategory", objvisaDocType);
            }

            // Check if IsSample is removed
            if (Request.Form["IsSampleRemoved"] == "true")
            {
                // Clearing the name means the save stores no sample unless a new file is uploaded
                // below; this action does not delete the old file from disk.
                objvisaDocType.SampleAttachment = null;
            }

            if (SampleAttachmentFile != null)
            {
                // Validate file type
                string[] allowedExtensions = { ".jpg", ".jpeg", ".png" };
                // Path.GetExtension keeps the leading dot and ToLower makes the test
                // case-insensitive, so "scan.PNG" yields ".png" and passes, while a name with no
                // extension yields an empty string and is rejected.
                string fileExtension = Path.GetExtension(SampleAttachmentFile.FileName).ToLower();

                if (!allowedExtensions.Contains(fileExtension))
                {
                    TempData["errormsg"] = "Only JPG, JPEG and PNG files are allowed.";
                    return View("manageVisaDocumentCategory", objvisaDocType);
                }

                // A zero-length upload is refused with its own message instead of being saved as
                // an empty file.
                if (SampleAttachmentFile.Length > 0)
                {
                    // The stored file name comes from the document type and name, not the upload:
                    // "Bank Statement" with ".png" becomes "<type>_BankStatement.png", so an
                    // existing file of that name is overwritten.
                    string fileNameWithoutSpace = (objvisaDocType.DocumentType + "_" + objvisaDocType.DocumentName).Replace(" ", "").Trim();
                    string fileName = fileNameWithoutSpace + fileExtension;

                    // Define the path to store the file
                    string uploadPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/SampleFile/VisaDocuments".Replace("~", "").Replace("/", @"\");

                    // uploadPath is ContentRootPath followed directly by
                    // "wwwroot\SampleFile\VisaDocuments", because the Replace calls act only on
                    // the literal; the folder is created on the first upload.
                    if (!Directory.Exists(uploadPath))
                    {
                        Directory.CreateDirectory(uploadPath);
                    }

                    // Both paths are made absolute and the root ends in exactly one separator, so
                    // a type or name whose path segments climb out of the folder fails the
                    // StartsWith test, and a sibling folder such as "VisaDocumentsOld" cannot
                    // match the prefix either.
                    string filePath = Path.GetFullPath(Path.Combine(uploadPath, fileName));
                    string uploadRoot = Path.GetFullPath(uploadPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

                    if (!filePath.StartsWith(uploadRoot, StringComparison.Ordinal))
                    {
                        TempData["errormsg"] = "Please enter a proper Document Name.";
                        return View("manageVisaDocumentCategory", objvisaDocType);
                    }

                    // Save the file
                    using (FileStream fileStream = System.IO.File.Create(filePath))
                    {
                        // File.Create truncates any existing file of that name, so the upload
                        // fully replaces an earlier sample with the same type and name.
                        SampleAttachmentFile.CopyTo(fileStream);
                        fileStream.Flush();
                    }

                    // Set the uploaded file name to the model
                    objvisaDocType.SampleAttachment = fileName;
                }
                else
                {
                    TempData["errormsg"] = "Please attach a proper Sample Attachment.";
                    return View("manageVisaDocumentCategory", objvisaDocType);
                }
            }

            // SampleAttachment here is the name posted back with the form, null after removal, or
            // the file name just written to disk.
            VisaDocumentCategory _vdt = new VisaDocumentCategory
            {
                Id = objvisaDocType.Id,
                DocumentName = objvisaDocType.DocumentName,
                GenericDocumentId = objvisaDocType.GenericDocumentId,
                IsActive = objvisaDocType.IsActive,
                IsDeleted = objvisaDocType.IsDeleted,
                CreatedBy = objvisaDocType.CreatedBy,
                CreatedOn = objvisaDocType.CreatedOn,
                ModifiedBy = objvisaDocType.ModifiedBy,
                ModifiedOn = objvisaDocType.ModifiedOn,
                CreatedIPAddress = objvisaDocType.CreatedIPAddress,
                ModifiedIPAddress = objvisaDocType.ModifiedIPAddress,
                DocumentSequence = objvisaDocType.DocumentSequence,
                DocumentType = objvisaDocType.DocumentType,
                SampleAttachment = objvisaDocType.SampleAttachment,
                IsOnlyAllowPDF = objvisaDocType.IsOnlyAllowPDF
            };

            try
            {
                // Id 0 inserts and any other Id updates; the success message in TempData survives
                // the redirect to Index.
                if (_vdt.Id == 0)
                {
                    VisaDocumentCategoryBL.Insert(_vdt);
                    TempData["successmsg"] = "Document Category is added successfully.";
                }
                else
                {
                    VisaDocumentCategoryBL.Update(_vdt);
                    TempData["successmsg"] = "Document Category is updated successfully.";
                }
            }
            catch (Exception)
            {
                // A failed insert or update keeps the form on screen, and a sample file written
                // above stays on disk.
                ModelState.AddModelError("", "An error occurred while saving. Please try again.");
                return View("manageVisaDocumentCategory", objvisaDocType);
            }

            return RedirectToAction("Index");
        }


        public string ChangeVisaDocumentCategoryActivationStatus(bool Status, int Id)
        {
            try
            {
                // Returns the literal string "true" on success, otherwise the exception message as
                // the response body.
                VisaDocumentCategoryBL.ChangeVisaDocumentCategoryActivationStatus(Status, Id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        [HttpPost]
        public string DeleteVisaDocumentCategory(int Id)
        {
            try
            {
                // The new instance is replaced at once by the lookup result; only a null result
                // for this Id lets the delete go ahead, otherwise a resource message is returned
                // in place of "true".
                VisaDocumentTypeMaster objvisadoctype = new VisaDocumentTypeMaster();
                objvisadoctype = VisaDocumentTypeBL.FetchByDocCategoryid(Id);
                if (objvisadoctype == null)
                {
                    VisaDocumentCategoryBL.Delete(Id);
                    return "true";
                }
                else
                {
                    return Resources.GetResourceString("Admin.Error.DocCatused", true, "B2B");
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
