/*
 * Manages brand records from the admin area through a grid feed, an edit form loader, a save
 * action that also stores an uploaded logo, activation toggling and a guarded delete. Saving
 * always requires a logo image. On update, the previous logo's file name is captured before the
 * new upload; after the record is updated, that name is removed from the Large, Medium and Small
 * logo folders. Deletion is refused while any book or coupon record still lists the brand id in
 * its comma-separated BrandId field. Errors go back to the caller as JSON or plain strings rather
 * than being thrown.
 */
using VALDEDOR;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using ZendeFen.Areas.Admin.Classes;
using ZentaVik;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Linq;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class BrandMasterController : AdminBaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        public JsonResult GetBrandMasterData(GridSettings grid)
        {

            return BrandMasterBL.FetchGridData(grid);
        }

        public ActionResult ManageBrandMaster(int? BrandId)
        {
            // The branding type dropdown uses each enum member name as both its text and its
            // value.
            ViewBag.BrandigTypeData = (from e in Enum.GetValues(typeof(En_BrandigType)).Cast<En_BrandigType>()
                                       select new SelectListItem
                                       {
                                           Value = e.ToString(),
                                           Text = e.ToString()
                                       }).ToList();
            // A null BrandId is not equal to 0, so it takes the edit branch, where Convert.ToInt32
            // turns null into 0 and the lookup runs for id 0.
            if (BrandId == 0)
            {
                //This is to manage fresh request
                BrandMasters brand = new BrandMasters();
                return View("ManageBrandMaster", brand);
            }
            else //Fetch detail for given brand id and map the data into BrandMasters class so as to send values back to Edit view for dislpay
            {
                MELTAFEN.Models.BrandMaster objBrand = BrandMasterBL.FetchById(Convert.ToInt32(BrandId));
                BrandMasters brand = new BrandMasters();
                ViewBag.BrandId = objBrand.BrandId;
                brand.BrandId = objBrand.BrandId;
                brand.BrandName = objBrand.BrandName;
                brand.LogoName = objBrand.LogoName;
                brand.DomainName = objBrand.DomainName;
                brand.BrandingType = objBrand.BrandingType;
                brand.Active = Convert.ToBoolean(objBrand.Active);
                return View("ManageBrandMaster", brand);
            }
        }


        //saving  form data with LOGO

        [HttpPost]
        [AcceptVerbs("Post")]
        public ActionResult SaveBrandMaster(BrandMasters objbrand, IFormFile brandlogo)
        {
            try
            {

                // The existing record is fetched first so that its current logo name is still
                // known after the update overwrites it.
                var brand = BrandMasterBL.FetchById(objbrand.BrandId);
                MELTAFEN.Models.BrandMaster objbrandinfo = new MELTAFEN.Models.BrandMaster();

                objbrandinfo.BrandId = objbrand.BrandId;
                // Spaces become hyphens, so "Summer Sale" is stored and duplicate-checked as
                // "Summer-Sale".
                string brandName = objbrand.BrandName.Replace(" ", "-");
                objbrandinfo.BrandName = brandName;
                objbrandinfo.DomainName = objbrand.DomainName;
                objbrandinfo.BrandingType = objbrand.BrandingType;

                string oldLogoName = null;
                // A logo is mandatory on both insert and update; without one the save stops with a
                // message, even when the brand already has a logo.
                if (brandlogo != null)//If Image is Selected
                {
                    // Validity is judged only by the uploaded content type, not by the file's
                    // extension or contents.
                    if (IsFileTypeValid(brandlogo))
                    {
                        if (objbrand.BrandId != 0)
                        {
                            // Only existing brands have an old logo to remove later; for new
                            // brands oldLogoName stays null.
                            oldLogoName = brand.LogoName;
                        }

                        // The stored logo name is whatever the upload helper returns.
                        objbrandinfo.LogoName = BrandMasterBL.UploadImage(brandlogo);
                    }
                    else
                    {
                        var msg = "Invalid File Format for Company Logo!" +
                                  "Please Select file with extension .jpeg,.jpg,.png";
                        TempData["errormsg"] = msg;
                        return Json(msg);
                    }

                }
                else
                {
                    var msg = "Select Logo For Brand";
                    TempData["errormsg"] = msg;
                    return Json(msg);

                }
                objbrandinfo.Active = objbrand.Active;
                // A BrandId of 0 means a new brand; any other value is treated as an update.
                if (objbrand.BrandId == 0)
                {
                    if (objbrand.BrandName != null)
                    {
                        // The duplicate check runs on the hyphenated name and ignores case, so
                        // "summer sale" clashes with an existing "Summer-Sale".
                        if (CheckIsDupliCateBrand(objbrandinfo.BrandName) == true)
                        {
                            string msg = "Brand Already Exists";
                            TempData["errormsg"] = msg;
                            return Json(msg);
                        }

                        BrandMasterBL.Insert(objbrandinfo);
                    }
                    else
                    {
                        // A missing name only sets TempData; execution continues and the action
                        // still returns "success".
                        TempData["errormsg"] = "Please insert BrandName";
                    }

                }
                else
                {
                    BrandMasterBL.Update(objbrandinfo);
                    // Old logo files are deleted only after Update returns, so a failed update
                    // leaves them in place.
                    if (oldLogoName != null)
                    {
                        // Each size folder path is the content root, then "wwwroot", then the
                        // folder with forward slashes turned into backslashes; the old file name
                        // is appended to it as is.
                        var logoPathLarge = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CompanyLogo/Large").Replace("~", "").Replace("/", "\\");

                        string finalPathLarge = logoPathLarge + oldLogoName;
                        // Each size is checked separately, so a missing variant is skipped without
                        // error.
                        if (System.IO.File.Exists(finalPathLarge))
                        {
                            System.IO.File.Delete(finalPathLarge);
                        }
                        var logoPathMedium = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CompanyLogo/Medium").Replace("~", "").Replace("/", "\\");

                        string finalPathMedium = logoPathMedium + oldLogoName;
                        if (System.IO.File.Exists(finalPathMedium))
                        {
                            System.IO.File.Delete(finalPathMedium);
                        }
                        var logoPathSmall = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CompanyLogo/Small").Replace("~", "").Replace("/", "\\");

                        string finalPathSamll = logoPathSmall + oldLogoName;
                        if (System.IO.File.Exists(finalPathSamll))
                        {
                            System.IO.File.Delete(finalPathSamll);
                        }
                    }
                }
                return Json("success");


            }
            catch (Exception e)
            {
                // Any exception comes back as JSON text prefixed with "Error:-" and followed by
                // the full exception string.
                return Json("Error:-" + e.ToString());
            }


        }//End of SaveBranDMaster



        //checking valid image extensions

        public static bool IsFileTypeValid(IFormFile httpPostedFile)
        {
            bool fileValid = false;
            if (httpPostedFile != null)
            {
                string contentType = httpPostedFile.ContentType;
                if (!string.IsNullOrEmpty(contentType))
                {
                    // Only these three MIME strings pass; a null file or an empty content type
                    // returns false.
                    if ((contentType == "image/png") || (contentType == "image/jpeg") || (contentType == "image/jpg"))
                        fileValid = true;
                }
            }
            return fileValid;//return true if a valid format is found
        }
        public string ChangeBrandActivationStatus(bool Status, int BrandId)
        {
            try
            {  //calling ChangeActivationStatus method from BL to inactivate status
                // Returns "true" on success and otherwise the exception message, so callers must
                // compare against the literal string.
                VALDEDOR.BrandMasterBL.ChangeBrandActivationStatus(Status, BrandId);
                return "true";
            }
            catch (Exception ex)
            {

                return ex.Message.ToString();
            }
        }

        public string DeleteBrandMaster(int BrandId)
        {
            bool status = false;
            string _Brand = BrandId.ToString();
            try
            {
                using (var _ctx = new STPEntities())
                {
                    // Wrapping both the stored list and the id in commas matches whole entries
                    // only. For a stored BrandId of "3, 12", stripping spaces and wrapping gives
                    // ",3,12,", which contains ",12," but not ",1,". Stripping spaces first makes
                    // "3, 12" and "3,12" behave alike.
                    MELTAFEN.Models.BookMaster result = _ctx.BookMaster.Where(c => ("," + c.BrandId.Replace(" ", "") + ",").Contains("," + _Brand + ",")).FirstOrDefault();
                    MELTAFEN.Models.CouponCodeMaster result1 = _ctx.CouponCodeMaster.Where(c => ("," + c.BrandId.Replace(" ", "") + ",").Contains("," + _Brand + ",")).FirstOrDefault();
                    // The brand may be deleted only when neither a book nor a coupon references
                    // it.
                    if (result == null && result1 == null)
                    {
                        status = true;
                    }
                }
                if (status == true)
                {
                    VALDEDOR.BrandMasterBL.Delete(BrandId);

                    return "true";
                }
                else
                {
                    return "This is data usage so data cannot be deleted";
                }

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        //check existing added brand
        public static bool CheckIsDupliCateBrand(string BrandName)
        {
            bool status = false;
            MELTAFEN.Models.BrandMaster result = new MELTAFEN.Models.BrandMaster();

            using (var ctx = new STPEntities())
            {
                // Returns true when any brand already has this name; the initial new BrandMaster
                // is replaced by the query result, which is null when nothing matches.
                result = ctx.BrandMaster.Where(x => x.BrandName.ToLower() == BrandName.ToLower()).FirstOrDefault();
            }

            if (result != null)
            {
                status = true;
            }

            return status;
        }
    }
}
