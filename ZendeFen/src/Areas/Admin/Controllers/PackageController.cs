/*
 * An admin MVC controller for holiday packages. It handles the package grid, the create/edit form
 * with its category, amenity and destination lists, gallery images stored both on disk and as
 * gallery rows, fee and discount service rules, standalone operation-day records, room
 * availability and visa lookups. The form has three sub-lists: service lines, operation days and
 * price variants. These are edited only in memory: each ajax call receives the whole posted
 * PackageMetadata, changes its list by a client-side dummy id and returns a partial view of it.
 * The lists are written to storage only when the main form is posted to ManagePackage. Most ajax
 * actions return the string "true" on success and the exception text or "false" on failure, and
 * pass user messages to the next request through TempData "successmsg" and "errormsg".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using TalviNex.Package;
using VALDEDOR;
using VALDEDOR.CMS;
using VALDEDOR.PackageServicesBal;
using ZendeFen.Areas.Admin.Classes;
using MELTAFEN.Models;
using Quartz;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Runtime.Intrinsics.Arm;
using ZentaVik;
using ZendeFen.Classes;
using STPSessionHelper;
using TalviNex.AdminModel;
using VALDEDOR.Users;
using Newtonsoft.Json;
using VALDEDOR.Visa;
using ObbeMex;
using Mapster;

namespace ZendeFen.Areas.Admin.Controllers
{
    /// <summary>
    /// The controller keeps no fields of its own. Every action creates fresh BAL objects for each
    /// call, so no data is carried between requests except what the client posts back and what
    /// TempData holds until the next request.
    /// </summary>
    [Area("Admin")]
    public class PackageController : AdminBaseController
    {
        #region Package Page
        /// <summary>
        /// Renders only the listing shell. The rows are requested separately by the grid through
        /// FetchPackageData.
        /// </summary>
        public ActionResult Index()
        {
            return View("Index");
        }

        /// <summary>
        /// The grid's paging, sorting and filter settings go straight to the BAL, which builds the
        /// whole JSON response.
        /// </summary>
        public JsonResult FetchPackageData(GridSettings grid)
        {
            PackageBAL objPackageBAL = new PackageBAL();
            return objPackageBAL.FetchPackageData(grid);
        }



        /// <summary>
        /// Returns the visible categories for one language and package type as Text/Value pairs for
        /// a client-side dropdown, with the highest CategoryId first. The catch block rethrows
        /// unchanged, so any error still reaches the framework as a failed request.
        /// </summary>
        [HttpPost]
        public JsonResult GetCategory(int TypeId, int languageid)
        {

            try
            {


                var country = new CategoryBAL().SelectAllVisibleCategory(languageid, TypeId).OrderByDescending(c => c.CategoryId).ToList();

                var model = country.Select(m => new SelectListItem()
                {
                    Text = m.Title,
                    Value = m.CategoryId.ToString()
                });

                return Json(model);
            }
            catch (Exception)
            {

                throw;
            }







        }

        /// <summary>
        /// Builds the amenity dropdown the same way as GetCategory: the title becomes the text,
        /// PAMId as a string becomes the value, and the highest id comes first.
        /// </summary>
        public JsonResult GetPackageAmenities(int languageid)
        {

            try
            {

                var locations = new PackageAmenitiesMasterBAL().SelectAllAmenities(languageid).OrderByDescending(c => c.PAMId).ToList();

                var model = locations.Select(m => new SelectListItem()
                {
                    Text = m.Title,
                    Value = m.PAMId.ToString()
                });

                return Json(model);
            }
            catch (Exception)
            {

                throw;
            }






        }

        /// <summary>
        /// Fills the ViewBag lists shared by the form views: languages, visa countries, categories
        /// of type 1, amenities, destinations and the weekday options. Error paths call it and then
        /// overwrite the category, amenity and destination lists with the package's own language.
        /// </summary>
        public void FillDropdown(int? LanguageId)
        {
            // The incoming id only chooses between two languages. A value of 0 or null maps to the
            // English id, and any other value maps to the Arabic id. For example, 0 becomes
            // English and 2 becomes Arabic.
            LanguageId = LanguageId == 0 || LanguageId == null ? OBVATOStaticData.ST_Language_English_Id : OBVATOStaticData.ST_Language_Arabic_Id;

            ViewBag.Language = new PackageBAL().FetchLanguage();
            ViewBag.VisaCountry = VisaTypeMasterBL.FetchActiveVisaCountry();
            // Categories here are always loaded for type 1. The edit path of ManagePackage reloads
            // them with the package's own TypeId.
            ViewBag.lstCategory = new CategoryBAL().SelectAll(Convert.ToInt32(LanguageId), 1);
            ViewBag.lstPackageAmenities = new PackageAmenitiesMasterBAL().SelectAll(Convert.ToInt32(LanguageId));
            ViewBag.lstdestination = new DestinationBAL().SelectAll(Convert.ToInt32(LanguageId));
            // Weekday values run from "0" for Sunday to "6" for Saturday. These are the strings
            // that ManagePackage joins into SelectionDay, so changing them changes the meaning of
            // days already stored.
            var dayitem = new List<SelectListItem>();
            dayitem.Add(new SelectListItem { Text = "Sunday", Value = "0" });
            dayitem.Add(new SelectListItem { Text = "Monday", Value = "1" });
            dayitem.Add(new SelectListItem { Text = "Tuesday", Value = "2" });
            dayitem.Add(new SelectListItem { Text = "Wednesday", Value = "3" });
            dayitem.Add(new SelectListItem { Text = "Thursday", Value = "4" });
            dayitem.Add(new SelectListItem { Text = "Friday", Value = "5" });
            dayitem.Add(new SelectListItem { Text = "Saturday", Value = "6" });
            ViewBag.SelectDay = dayitem;
        }

        /// <summary>
        /// A packageid of 0 renders a blank create form. Any other id loads the stored package, its
        /// category and amenity ids, its selection days and its three child lists into a
        /// PackageMetadata for editing. LanguageId is first normalised by the same two-way rule as
        /// FillDropdown.
        /// </summary>
        public ActionResult ManagePackage(int? LanguageId, int packageid = 0)
        {
            LanguageId = LanguageId == 0 || LanguageId == null ? OBVATOStaticData.ST_Language_English_Id : OBVATOStaticData.ST_Language_Arabic_Id;
            FillDropdown(LanguageId);
            PackageMetadata objpackage = new PackageMetadata();
            ViewBag.Language = new PackageBAL().FetchLanguage();
            ViewBag.VisaCountry = VisaTypeMasterBL.FetchActiveVisaCountry();
            if (packageid == 0)
            {
                // New packages start hidden, with four default tab captions that the admin can
                // rename before saving.
                objpackage.Visible = false;
                objpackage.Tab1Name = "Overview";
                objpackage.Tab2Name = "Itinerary";
                objpackage.Tab3Name = "Include/Exclude";
                objpackage.Tab4Name = "Terms and Condition";

                // A new package has no type yet, so type 1 categories are offered, matching
                // FillDropdown.
                ViewBag.lstCategory = new CategoryBAL().SelectAll(Convert.ToInt32(LanguageId), 1);
                ViewBag.lstPackageAmenities = new PackageAmenitiesMasterBAL().SelectAll(Convert.ToInt32(LanguageId));

            }
            else
            {
                // Adapt copies properties with matching names from the entity to the view model.
                // The relation collections are then flattened into plain id lists that the
                // multi-selects can bind to.
                var package = new PackageBAL().FetchById(packageid);
                objpackage = package.Adapt<PackageMetadata>();
                objpackage.lstCategoryid = new List<int>();
                objpackage.lstCategoryid = package.Cms_PackageCategory.Select(m => m.CategoryId).ToList();

                objpackage.lstPackageAmenitiesid = new List<int>();
                objpackage.lstPackageAmenitiesid = package.Cms_PackageAmenities.Select(m => m.PAMId).ToList();

                // SelectionDay is stored comma-joined. "1,3,5" becomes ["1","3","5"], a single "4"
                // becomes ["4"], and a null or empty value leaves the list empty.
                objpackage.lstSelectionDay = new List<string>();
                if (!string.IsNullOrEmpty(package.SelectionDay))
                {
                    if (package.SelectionDay.Contains(","))
                    {
                        objpackage.lstSelectionDay = package.SelectionDay.Split(",").ToList();
                    }
                    else
                    {
                        objpackage.lstSelectionDay.Add(package.SelectionDay);
                    }

                }

                // From here on, the language follows the stored package rather than the query
                // string. This keeps the category, amenity and destination lists in the package's
                // own language.
                LanguageId = objpackage.LanguageId;
                // The id lists are serialised to JSON arrays, for example [3,7], so the view's
                // script can preselect those options after the dropdowns are built.
                ViewBag.categoryid = JsonConvert.SerializeObject(objpackage.lstCategoryid);
                ViewBag.PAMId = JsonConvert.SerializeObject(objpackage.lstPackageAmenitiesid);
                ViewBag.lstSelectedSelectionDay = JsonConvert.SerializeObject(objpackage.lstSelectionDay);
                ViewBag.lstCategory = new CategoryBAL().SelectAll(Convert.ToInt32(LanguageId), Convert.ToInt32(objpackage.TypeId));
                ViewBag.lstPackageAmenities = new PackageAmenitiesMasterBAL().SelectAll(Convert.ToInt32(LanguageId));

                //Update Package Service Information
                List<Cms_PackageServiceDetail> lstPackageServiceInfo = new PackageBAL().FetchPackageServiceDetailsByPackageID(packageid);
                // A child list is built only when the BAL returns one. Otherwise the view model
                // keeps whatever Adapt left in that property.
                if (lstPackageServiceInfo != null)
                {
                    objpackage.lstCms_PackageServiceDetailModel = new List<Cms_PackageServiceDetailModel>();
                    foreach (var item in lstPackageServiceInfo)
                    {
                        Cms_PackageServiceDetailModel model = new Cms_PackageServiceDetailModel();
                        model.PackageServiceId = item.PackageServiceId;
                        // Rows loaded from storage use their real id as their dummy id. The
                        // sub-list editors always find rows by dummy id, while new rows get a
                        // random dummy id and a real id of 0. Null numeric columns become 0 and a
                        // null IsIncluded becomes false.
                        model.DummyPackageServiceId = item.PackageServiceId;
                        model.PackageId = item.PackageId;
                        model.ServiceType = item.ServiceType;
                        model.ServiceDays = item.ServiceDays ?? 0;
                        model.TemplateId = item.TemplateId ?? 0;
                        model.TemplateName = item.TemplateName;
                        model.TotalCost = item.TotalCost ?? 0;
                        model.Nights = item.Nights;
                        model.IsIncluded = item.IsIncluded ?? false;
                        objpackage.lstCms_PackageServiceDetailModel.Add(model);
                    }
                }

                //Update Package Variant 
                List<Cms_PackageVariant> lstCms_PackageVariant = new PackageBAL().FetchPackageVariantByPackageID(packageid);
                if (lstCms_PackageVariant != null)
                {
                    objpackage.lstCms_PackageVariantModel = new List<Cms_PackageVariantModel>();
                    foreach (var item in lstCms_PackageVariant)
                    {
                        Cms_PackageVariantModel model = new Cms_PackageVariantModel();
                        model.PackageVariantId = item.PackageVariantId;
                        // As with service lines, an existing variant's dummy id equals its
                        // PackageVariantId. Null counts, price and package id are shown as 0.
                        model.DummyPackageVariantId = item.PackageVariantId;
                        model.PackageVariantName = item.PackageVariantName;
                        model.AdultCount = item.AdultCount ?? 0;
                        model.ChildCount = item.ChildCount ?? 0;
                        model.InfantCount = item.InfantCount ?? 0;
                        model.TotalPrice = item.TotalPrice ?? 0;
                        model.PackageId = item.PackageId ?? 0;
                        objpackage.lstCms_PackageVariantModel.Add(model);
                    }
                }

                //Update Package Operation Days
                List<Cms_PackageOperationDays> lstCms_PackageOperationDays = new PackageBAL().FetchPackageOperationDaysByPackageID(packageid);
                if (lstCms_PackageOperationDays != null)
                {
                    objpackage.lstCms_PackageOperationDaysModel = new List<Cms_PackageOperationDaysModel>();
                    foreach (var item in lstCms_PackageOperationDays)
                    {
                        Cms_PackageOperationDaysModel model = new Cms_PackageOperationDaysModel();
                        model.PackageOperationDaysId = item.PackageOperationDaysId;
                        model.DummyPackageOperationDaysId = item.PackageOperationDaysId;
                        // Convert.ToDateTime on a null value returns DateTime.MinValue, so a
                        // missing stored date reaches the form as that value rather than as a
                        // blank.
                        model.FromDate = Convert.ToDateTime(item.FromDate);
                        model.ToDate = Convert.ToDateTime(item.ToDate);
                        model.Days = item.Days;
                        model.PackageID = item.PackageID;
                        // A null IsActive is treated as inactive.
                        model.OperationDaysIsActive = item.IsActive ?? false;
                        objpackage.lstCms_PackageOperationDaysModel.Add(model);
                    }
                }





            }
            // Destinations are loaded last, using whichever LanguageId is in effect: the
            // normalised query value for a new package or the package's own language when editing.
            ViewBag.lstdestination = new DestinationBAL().SelectAll(Convert.ToInt32(LanguageId));
            return View(objpackage);
        }


        /// <summary>
        /// Normalises the posted form and checks that the title is unique within its language. It
        /// then derives a key name not used by other packages and builds the structured-data
        /// script. Finally it inserts or updates the package together with its categories,
        /// amenities, service lines, operation days and price variants. Success redirects to Index.
        /// A duplicate title, a missing destination on insert or any exception re-renders the form
        /// with the posted values and refilled dropdowns.
        /// </summary>
        [HttpPost]
        public ActionResult ManagePackage(PackageMetadata objpackage)
        {
            try
            {

                // ToString on a null DateTime? gives an empty string, so a null date stays null.
                // The assignment inside the false branch makes the whole expression evaluate to
                // null. A present date converts to itself.
                objpackage.StartDate = !string.IsNullOrEmpty(objpackage.StartDate.ToString()) ? Convert.ToDateTime(objpackage.StartDate) : objpackage.StartDate = null;
                objpackage.EndDate = !string.IsNullOrEmpty(objpackage.EndDate.ToString()) ? Convert.ToDateTime(objpackage.EndDate) : objpackage.EndDate = null;
                objpackage.BookStartDate = !string.IsNullOrEmpty(objpackage.BookStartDate.ToString()) ? Convert.ToDateTime(objpackage.BookStartDate) : objpackage.BookStartDate = null;
                objpackage.BookEndDate = !string.IsNullOrEmpty(objpackage.BookEndDate.ToString()) ? Convert.ToDateTime(objpackage.BookEndDate) : objpackage.BookEndDate = null;


                // The key name is lower-cased and trailing hyphens are removed, so "Dubai-Tour--"
                // becomes "dubai-tour". Leading and inner hyphens are kept.
                if (objpackage.KeyName != null)
                {
                    objpackage.KeyName = objpackage.KeyName.ToLower();
                    char[] charsToTrim = { '-' };
                    objpackage.KeyName = objpackage.KeyName.TrimEnd(charsToTrim);
                }
                // Duplicate titles are counted only within the same LanguageId and exclude the
                // package being saved. The same title may therefore exist once per language, and
                // re-saving an unchanged title passes.
                int result = new PackageBAL().SelectAll().Where(c => c.Title == objpackage.Title && c.PackageId != objpackage.PackageId && c.LanguageId == objpackage.LanguageId).Count();
                // This counts other packages whose key contains the new key as a substring.
                // "dubai" therefore also matches "dubai-city", which makes a suffix more likely
                // than an exact comparison would.
                var counterresult = new PackageBAL().SelectAll().Where(c => c.KeyName.Contains(objpackage.KeyName) && c.PackageId != objpackage.PackageId).Count();
                Cms_Package PackageData = new Cms_Package();
                PackageData = objpackage.Adapt<Cms_Package>();
                // The structured data is built before the insert. For a new package PackageId is
                // still 0 at this point, so PackageStructure uses the dummy cover image.
                objpackage.PackageStructure = PackageStructure(PackageData);



                if (objpackage.PackageId == 0)
                {
                    if (result == 0)
                    {
                        Cms_Gallery objgallery = new Cms_Gallery();

                        // With no clash the key stays as typed. With exactly one clash the search
                        // for a free key starts at 1. With more clashes it starts one past the
                        // count, so 3 clashes start the search at 4.
                        if (counterresult != 0)
                        {
                            if (counterresult == 1)
                            {
                                objpackage.KeyName = NextFreeKey(objpackage.KeyName, counterresult, objpackage.PackageId);
                            }
                            else
                            {
                                objpackage.KeyName = NextFreeKey(objpackage.KeyName, counterresult + 1, objpackage.PackageId);
                            }
                        }
                        // Only the insert path requires a destination. The update path saves
                        // whatever DestinationId was posted.
                        if (objpackage.DestinationId == 0)
                        {
                            TempData["errormsg"] = "Please select Destination.";
                            FillDropdown(objpackage.LanguageId);
                            ViewBag.lstCategory = new CategoryBAL().SelectAll(objpackage.LanguageId, 1);
                            ViewBag.lstPackageAmenities = new PackageAmenitiesMasterBAL().SelectAll(objpackage.LanguageId);
                            ViewBag.lstdestination = new DestinationBAL().SelectAll(objpackage.LanguageId);
                            return View(objpackage);
                        }
                        // Mapping happens again here, after KeyName and PackageStructure were
                        // updated, so the stored entity carries both derived values.
                        Cms_Package objFinalpackage = objpackage.Adapt<Cms_Package>();
                        // The checked days are joined with commas, so ["0","6"] becomes "0,6".
                        // Both a null list and an empty list store an empty string, never null.
                        if (objpackage.lstSelectionDay != null)
                        {
                            if (objpackage.lstSelectionDay.Count > 0)
                            {
                                objFinalpackage.SelectionDay = string.Join(",", objpackage.lstSelectionDay);
                            }
                            else
                            {
                                objFinalpackage.SelectionDay = "";
                            }
                        }
                        else
                        {
                            objFinalpackage.SelectionDay = "";
                        }
                        // A package without a rating is stored with StarRating 0.
                        if (objpackage.StarRating != null)
                        {
                            objFinalpackage.StarRating = objpackage.StarRating;
                        }
                        else
                        {
                            objFinalpackage.StarRating = 0;
                        }

                        // The order is required. AddPackage runs first, and PackageId is then read
                        // back from the same entity into the view model, so the category, amenity,
                        // service, operation-day and variant rows are written against the new
                        // package's id.
                        new PackageBAL().AddPackage(objFinalpackage);
                        objpackage.PackageId = objFinalpackage.PackageId;
                        new PackageBAL().AddCategory(objpackage);
                        new PackageBAL().AddPackageAmenities(objpackage);
                        new PackageBAL().AddUpdatePackageServiceInfomation(objpackage);
                        new PackageBAL().AddUpdatePackageOperationDays(objpackage);
                        new PackageBAL().AddUpdatePackagePriceVariant(objpackage);

                        // copy image
                        string urlnofile = "/Content/Site/images/dummy-image.jpg";
                        // The placeholder image's web path is converted to backslash form and
                        // appended to the content root plus "wwwroot". For example,
                        // "/Content/Site/images/dummy-image.jpg" becomes
                        // "\Content\Site\images\dummy-image.jpg".
                        string sourcePath = urlnofile.Replace("~", "").Replace("/", "\\");
                        string toCopyPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + sourcePath;
                        var img = Image.FromFile(toCopyPath);

                        // This is the package upload folder that every image action here reads and
                        // writes. It is created on first use.
                        string pathorg = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Package/".Replace("~", "").Replace("/", "\\");

                        if (!Directory.Exists(pathorg))
                        {
                            Directory.CreateDirectory(pathorg);
                        }
                        // One tick-based name with a ".jpeg" extension is shared by the Origin_
                        // and Small_ copies. The gallery row stores only the bare name, and
                        // readers add the prefix they need.
                        var filenameorg = DateTime.Now.Ticks.ToString() + ".jpeg";
                        string orginalfileorg = pathorg + "Origin_" + filenameorg;
                        img.Save(orginalfileorg);

                        // The placeholder is loaded from the source path a second time before the
                        // Small_ copy is written.
                        img = Image.FromFile(toCopyPath);
                        string checkfileorg = pathorg + "Small_" + filenameorg;
                        img.Save(checkfileorg);

                        // The placeholder row is stored as visible. On a later edit,
                        // PackageStructure can therefore find a visible gallery image to use as
                        // the cover.
                        objgallery.Image = filenameorg;

                        objgallery.ImageType = En_GalleryType.Package.ToString();
                        objgallery.ImageTypeId = objpackage.PackageId;
                        objgallery.Visible = true;
                        new GalleryBAL().Add(objgallery);

                        TempData["successmsg"] = "Package is added successfully .";


                    }
                    else
                    {
                        // On a duplicate title nothing is written. The form comes back with the
                        // posted values and lists in the package's language.
                        TempData["errormsg"] = "Package Title is already Exists.";
                        FillDropdown(objpackage.LanguageId);
                        ViewBag.lstCategory = new CategoryBAL().SelectAll(objpackage.LanguageId, 1);
                        ViewBag.lstPackageAmenities = new PackageAmenitiesMasterBAL().SelectAll(objpackage.LanguageId);
                        ViewBag.lstdestination = new DestinationBAL().SelectAll(objpackage.LanguageId);
                        return View(objpackage);

                    }

                }
                else
                {

                    // The update path follows the same key and day rules as insert. It calls Edit
                    // on the existing row instead of Add and creates no placeholder image. The
                    // category, amenity, service, operation-day and variant rows are then
                    // rewritten from the posted lists.
                    if (result == 0)
                    {
                        if (counterresult != 0)
                        {
                            if (counterresult == 1)
                            {
                                objpackage.KeyName = NextFreeKey(objpackage.KeyName, counterresult, objpackage.PackageId);
                            }
                            else
                            {
                                objpackage.KeyName = NextFreeKey(objpackage.KeyName, counterresult + 1, objpackage.PackageId);
                            }
                        }
                        Cms_Package objFinalpackage = objpackage.Adapt<Cms_Package>();
                        if (objpackage.lstSelectionDay != null)
                        {
                            if (objpackage.lstSelectionDay.Count > 0)
                            {
                                objFinalpackage.SelectionDay = string.Join(",", objpackage.lstSelectionDay);
                            }
                            else
                            {
                                objFinalpackage.SelectionDay = "";
                            }
                        }
                        else
                        {
                            objFinalpackage.SelectionDay = "";
                        }
                        if (objpackage.StarRating != null)
                        {
                            objFinalpackage.StarRating = objpackage.StarRating;
                        }
                        else
                        {
                            objFinalpackage.StarRating = 0;
                        }
                        // PackageId is already known on update, so the child writes can run
                        // straight after Edit, using the id that came back from the form.
                        new PackageBAL().Edit(objFinalpackage);
                        new PackageBAL().AddCategory(objpackage);
                        new PackageBAL().AddPackageAmenities(objpackage);
                        new PackageBAL().AddUpdatePackageServiceInfomation(objpackage);
                        new PackageBAL().AddUpdatePackageOperationDays(objpackage);
                        new PackageBAL().AddUpdatePackagePriceVariant(objpackage);
                        TempData["successmsg"] = "Package is updated successfully.";


                    }
                    else
                    {
                        TempData["errormsg"] = "Package Title is already Exists.";
                        FillDropdown(objpackage.LanguageId);
                        ViewBag.lstCategory = new CategoryBAL().SelectAll(objpackage.LanguageId, 1);
                        ViewBag.lstPackageAmenities = new PackageAmenitiesMasterBAL().SelectAll(objpackage.LanguageId);
                        ViewBag.lstdestination = new DestinationBAL().SelectAll(objpackage.LanguageId);
                        return View(objpackage);

                    }




                }




                // Redirecting after a successful save shows TempData "successmsg" on the listing,
                // and a browser refresh does not resubmit the form.
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                // The exception text is shown to the admin, and the posted model is rendered again
                // so that no typed input is lost.
                TempData["errormsg"] = ex.Message;
                FillDropdown(objpackage.LanguageId);
                ViewBag.lstCategory = new CategoryBAL().SelectAll(objpackage.LanguageId, 1);
                ViewBag.lstPackageAmenities = new PackageAmenitiesMasterBAL().SelectAll(objpackage.LanguageId);
                ViewBag.lstdestination = new DestinationBAL().SelectAll(objpackage.LanguageId);
                return View(objpackage);
            }

        }

        /// <summary>
        /// Collects the key names of every package except this one and lets
        /// CommonHelper.NextFreeKey choose a free key, beginning the search at the given number.
        /// </summary>
        private string NextFreeKey(string keyName, int start, int packageId)
        {
            return ZendeFen.Classes.CommonHelper.NextFreeKey(keyName, new PackageBAL().SelectAll().Where(c => c.PackageId != packageId).Select(c => c.KeyName).ToList(), start);
        }

        /// <summary>
        /// Builds a schema.org Product description of the package as a JSON-LD script tag. The
        /// canonical URL is the current request's scheme and host plus "/Cms/HolidayPackages/" and
        /// the key name.
        /// </summary>
        private string PackageStructure(Cms_Package objpackage)
        {
            try
            {


                string PackageImagePath = "";
                string CanonicalPackageURL = "";
                string RootPath = "";

                // The root is taken from the request that is saving the package, so the stored
                // URLs reflect the host the admin used.
                RootPath = this.Request.Scheme + "://" + this.Request.Host.ToString();
                CanonicalPackageURL = RootPath + "/Cms/HolidayPackages/" + objpackage.KeyName;




                string CoverImage = "";


                // A new package uses the dummy image. An existing one uses the Small_ file of its
                // first visible gallery image. If there is no visible image, indexing the empty
                // list throws, the catch block returns an empty string, and the package is saved
                // without structured data.
                if (objpackage.PackageId == 0)
                {
                    CoverImage = "/Content/images/dummy-image.jpg";
                }
                else
                {

                    List<Cms_Gallery> objnsertimage = new GalleryBAL().SelectAll(objpackage.PackageId, En_GalleryType.Package.ToString()).ToList().Where(m => m.Visible == true).ToList();
                    CoverImage = "/Uploads/CMS_Image/Package/Small_" + objnsertimage[0].Image;


                }


                RootObject information = new RootObject();
                information.context = "http://schema.org/";
                information.type = "Product";
                information.name = objpackage.Title;
                information.url = CanonicalPackageURL;
                information.image = RootPath + CoverImage;
                information.description = objpackage.ShortDescription;
                information.Offers = new List<Offer>();
                Offer offer = new Offer();
                offer.type = "Offer";
                // The offer's price fields are copied from the package. The end date is formatted
                // as dd/MM/yyyy, and a null EndDate formats as an empty string.
                offer.priceCurrency = objpackage.Price;
                offer.price = objpackage.PriceBaseCurrency.ToString();
                offer.priceValidUntil = string.Format("{0:dd/MM/yyyy}", objpackage.EndDate);
                offer.itemCondition = "New";
                offer.availability = "InStock";
                information.Offers.Add(offer);



                StringBuilder sb = new StringBuilder();


                sb.Append("<script type = 'application/ld+json' >");
                // Every backslash is removed from the serialised JSON before it is wrapped in the
                // script tag.
                sb.Append(JsonConvert.SerializeObject(information).ToString().Replace("\\", ""));
                sb.Append("</script>");




                return sb.ToString();
            }

            catch (Exception)
            {

                // Any failure while building the script yields an empty string, so a package save
                // never fails because of this step.
                return "";
            }



        }

        /// <summary>
        /// Image files and gallery rows are removed first, then the package itself. The caller
        /// receives "true" or the exception text.
        /// </summary>
        public string DeletePackage(int packageid)
        {

            try
            {

                DeleteAllPackageImage(packageid);

                new PackageBAL().Delete(packageid);
                return "true";

            }
            catch (Exception ex)
            {

                return ex.Message;
            }




        }

        /// <summary>
        /// Fetches the package, changes only its Visible flag and saves it with Edit. The ajax
        /// caller receives "true" or "false", and the error text waits in TempData for the next
        /// page request.
        /// </summary>
        public string ChangePackageActivation(int packageid, bool status)
        {

            try
            {

                Cms_Package objpackage = new PackageBAL().FetchById(packageid);
                objpackage.Visible = status;
                new PackageBAL().Edit(objpackage);
                return "true";

            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }




        }

        /// <summary>
        /// Follows the same fetch, change and Edit pattern as ChangePackageActivation, but changes
        /// only the Featured flag.
        /// </summary>
        public string ChangePackageFeatureStatus(int packageid, bool status)
        {

            try
            {

                Cms_Package objpackage = new PackageBAL().FetchById(packageid);
                objpackage.Featured = status;
                new PackageBAL().Edit(objpackage);
                return "true";

            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }




        }

        /// <summary>
        /// Follows the same pattern, changing only the SpecialPkg flag.
        /// </summary>
        public string ChangeSpecialPackageStatus(int packageid, bool status)
        {

            try
            {

                Cms_Package objpackage = new PackageBAL().FetchById(packageid);
                objpackage.SpecialPkg = status;
                new PackageBAL().Edit(objpackage);
                return "true";

            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }




        }

        /// <summary>
        /// Follows the same pattern, changing only the ShowOnDestination flag.
        /// </summary>
        public string ChangeShowOnDestinationPkgStatus(int packageid, bool status)
        {

            try
            {

                Cms_Package objpackage = new PackageBAL().FetchById(packageid);
                objpackage.ShowOnDestination = status;
                new PackageBAL().Edit(objpackage);
                return "true";

            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }




        }

        #endregion

        #region Ajax Call

        /// <summary>
        /// Reloads categories when the form's language or type changes. Unlike GetCategory, it
        /// keeps the order the BAL returns.
        /// </summary>
        [HttpPost]
        public JsonResult LoadCategory(int LangugeId, int TypeId)
        {
            var items = new CategoryBAL().SelectAllVisibleCategory(LangugeId, TypeId);
            var model = items.Select(m => new SelectListItem()
            {
                Text = m.Title,
                Value = m.CategoryId.ToString()
            });
            return Json(model);
        }

        /// <summary>
        /// Reloads amenity options for a newly chosen language, in the order the BAL returns.
        /// </summary>
        [HttpPost]
        public JsonResult LoadPackageAmenities(int LangugeId)
        {



            var items = new PackageAmenitiesMasterBAL().SelectAllPackageAmenities(LangugeId);
            var model = items.Select(m => new SelectListItem()
            {
                Text = m.Title,
                Value = m.PAMId.ToString()
            });
            return Json(model);
        }

        /// <summary>
        /// Reloads destination options for a newly chosen language, using DestinationId as the
        /// option value.
        /// </summary>
        [HttpPost]
        public JsonResult LoadDestination(int LangugeId)
        {
            var items = new DestinationBAL().SelectAll(LangugeId);
            var model = items.Select(m => new SelectListItem()
            {
                Text = m.Title,
                Value = m.DestinationId.ToString()
            });
            return Json(model);
        }

        #endregion

        #region Package Service Information

        /// <summary>
        /// Opens the edit form for one service line. If a dummy id is given, the row is taken from
        /// the posted in-memory list. Otherwise a new row gets a random dummy id. Hotels without a
        /// template name are dropped from the choices.
        /// </summary>
        public ActionResult ManagePackageServicesInformation(PackageMetadata objpackage, int DummyPackageServiceId = 0)
        {
            Cms_PackageServiceDetailModel model = new Cms_PackageServiceDetailModel();
            if (DummyPackageServiceId != 0)
            {
                model = objpackage.lstCms_PackageServiceDetailModel.Where(o => o.DummyPackageServiceId == DummyPackageServiceId).FirstOrDefault();
            }
            else
            {
                // The first random draw covers 0 to 999999. While the number is already used in
                // the list, it is redrawn from 10000 to 99999.
                Random r = new Random();
                int uniqueRandomDigit = r.Next(0, 1000000);
                while (objpackage.lstCms_PackageServiceDetailModel != null && objpackage.lstCms_PackageServiceDetailModel.Count > 0 && objpackage.lstCms_PackageServiceDetailModel.Any(o => o.DummyPackageServiceId == uniqueRandomDigit))
                {
                    uniqueRandomDigit = r.Next(10000, 100000);
                }
                model.DummyPackageServiceId = uniqueRandomDigit;
            }
            var Hotellist = VALDEDOR.Hotel.HotelMasterBL.FetchAllActive();
            if(Hotellist!=null && Hotellist.Count()>0)
            {
                Hotellist = Hotellist.Where(h=> !string.IsNullOrEmpty(h.TemplateName)).ToList();
            }

            ViewBag.ManualFlightData = VALDEDOR.CommonSearchDetailsBL.lstActiveManualSearchDetails();
            ViewBag.ManualHotelData = Hotellist;
            ViewBag.ActivitieServicesData = PackageServicesBL.FetchActivetedCms_Package_Service();
            
            // All three selected ids are reset, and then only the one matching ServiceType takes
            // TemplateId. For example, "Hotel" with TemplateId 12 gives SelectedHotelId 12 and
            // leaves the other two at 0. An unknown type leaves all three at 0.
            model.SelectedHotelId = 0;
            model.SelectedServiceId = 0;
            model.SelectedTemplateId = 0;
            if (model.ServiceType == "Flight")
            {
                model.SelectedTemplateId = model.TemplateId;
            }
            else if (model.ServiceType == "Hotel")
            {
                model.SelectedHotelId = model.TemplateId;
            }
            else if (model.ServiceType == "Activities")
            {
                model.SelectedServiceId = model.TemplateId;
            }

            // Clearing ModelState makes the HTML helpers render this model's values rather than
            // values posted under the same names with the whole PackageMetadata.
            this.ModelState.Clear();
            return View("AddeditServiceInformation", model);
        }

        /// <summary>
        /// Adds or replaces one service line in the posted package's in-memory list and returns the
        /// list as a partial view. Nothing is stored until the main form is saved.
        /// </summary>
        public ActionResult SavePackageserviceinformation(PackageMetadata objpackage, int PackageServiceId = 0, int DummyPackageServiceId = 0,
                                                         string ServiceType = "", int TemplateId = 0, int ServiceDays = 0, int Nights = 0,
                                                         decimal TotalCost = 0, bool ServiceInformationIsIncluded = false)
        {
            try
            {
                var TemplateName = string.Empty;

                // The template name is looked up in the currently active list for the chosen type.
                // A TemplateId of 0, or an id no longer active, leaves the name empty.
                if (TemplateId != 0)
                {
                    if (ServiceType == "Flight")
                    {
                        var flight = VALDEDOR.CommonSearchDetailsBL.lstActiveManualSearchDetails();
                        if (flight != null && flight.Any(a => a.ManualSearchId == TemplateId))
                        {
                            TemplateName = flight.Where(a => a.ManualSearchId == TemplateId).FirstOrDefault().TemplateName;
                        }
                    }
                    else if (ServiceType == "Hotel")
                    {
                        var hotel = VALDEDOR.Hotel.HotelMasterBL.FetchAllActive();
                        if (hotel != null && hotel.Any(a => a.HotelId == TemplateId))
                        {
                            TemplateName = hotel.Where(a => a.HotelId == TemplateId).FirstOrDefault().TemplateName;
                        }
                    }
                    else if (ServiceType == "Activities")
                    {
                        var service = PackageServicesBL.FetchActivetedCms_Package_Service();
                        if (service != null && service.Any(a => a.ServiceId == TemplateId))
                        {
                            TemplateName = service.Where(a => a.ServiceId == TemplateId).FirstOrDefault().Name;
                        }
                    }
                }



                Cms_PackageServiceDetailModel objPSD = new Cms_PackageServiceDetailModel();
                objPSD.PackageServiceId = PackageServiceId;
                objPSD.DummyPackageServiceId = DummyPackageServiceId;
                objPSD.ServiceType = ServiceType;
                objPSD.ServiceDays = ServiceDays;
                objPSD.TemplateId = TemplateId;
                objPSD.TemplateName = TemplateName;
                objPSD.TotalCost = TotalCost;
                objPSD.Nights = Nights;
                objPSD.IsIncluded = ServiceInformationIsIncluded;

                // A null or empty list is replaced by a new list holding the line. If the dummy id
                // is already present, every matching row is overwritten field by field. Otherwise
                // the line is appended.
                if (objpackage != null)
                {
                    if (objpackage.lstCms_PackageServiceDetailModel == null || (objpackage.lstCms_PackageServiceDetailModel != null && objpackage.lstCms_PackageServiceDetailModel.Count() == 0))
                    {
                        objpackage.lstCms_PackageServiceDetailModel = new List<Cms_PackageServiceDetailModel>();
                        objpackage.lstCms_PackageServiceDetailModel.Add(objPSD);
                    }
                    else
                    {
                        //if Value is already in my list then search for it and update the value.
                        if (objpackage.lstCms_PackageServiceDetailModel.Any(o => o.DummyPackageServiceId == DummyPackageServiceId))
                        {
                            foreach (var item in objpackage.lstCms_PackageServiceDetailModel.Where(o => o.DummyPackageServiceId == DummyPackageServiceId))
                            {
                                item.PackageServiceId = PackageServiceId;
                                item.DummyPackageServiceId = DummyPackageServiceId;
                                item.ServiceType = ServiceType;
                                item.ServiceDays = ServiceDays;
                                item.TemplateId = TemplateId;
                                item.TemplateName = TemplateName;
                                item.TotalCost = TotalCost;
                                item.Nights = Nights;
                                item.IsIncluded = ServiceInformationIsIncluded;
                            }
                        }
                        else
                            objpackage.lstCms_PackageServiceDetailModel.Add(objPSD);
                    }
                }

            }
            catch (Exception ex)
            {
                // The error is kept for the next request, and the list is returned as far as it
                // got.
                TempData["errormsg"] = ex.Message;
            }
            this.ModelState.Clear();
            return PartialView("ManagePackageServiceInformation", objpackage);

        }

        /// <summary>
        /// Removes every row with the given dummy id from the posted list. The removal reaches
        /// storage only when the main form is saved.
        /// </summary>
        public ActionResult DeletePackageserviceInformation(PackageMetadata objpackage, int DummyPackageServiceId = 0)
        {
            objpackage.lstCms_PackageServiceDetailModel.RemoveAll(a => a.DummyPackageServiceId == DummyPackageServiceId);
            this.ModelState.Clear();
            return PartialView("ManagePackageServiceInformation", objpackage);
        }
        #endregion

        #region Package Operation Days

        /// <summary>
        /// Opens the edit form for one operation-day period, either taken from the posted list by
        /// dummy id or new with a random dummy id.
        /// </summary>
        public ActionResult ManagePackageOperationDays(PackageMetadata objpackage, int DummyPackageOperationDaysId = 0)
        {
            Cms_PackageOperationDaysModel model = new Cms_PackageOperationDaysModel();
            if (DummyPackageOperationDaysId != 0)
            {
                model = objpackage.lstCms_PackageOperationDaysModel.Where(o => o.DummyPackageOperationDaysId == DummyPackageOperationDaysId).FirstOrDefault();
            }
            else
            {
                // A new period is given a random dummy id so that it can be found again before it
                // has a real id.
                Random r = new Random();
                int uniqueRandomDigit = r.Next(0, 1000000);
                while (objpackage.lstCms_PackageServiceDetailModel != null && objpackage.lstCms_PackageServiceDetailModel.Count > 0 && objpackage.lstCms_PackageServiceDetailModel.Any(o => o.DummyPackageServiceId == uniqueRandomDigit))
                {
                    uniqueRandomDigit = r.Next(10000, 100000);
                }
                model.DummyPackageOperationDaysId = uniqueRandomDigit;
            }
            // The stored comma list is split for the weekday checkboxes, so "1,5" becomes
            // ["1","5"].
            if (!string.IsNullOrEmpty(model.Days))
            {
                model.PODDays = model.Days.Split(',');
            }

            this.ModelState.Clear();

            return View("AddeditOperationDays", model);
        }

        /// <summary>
        /// Adds or replaces one operation-day period in the posted list by dummy id, with the same
        /// rules as service lines. The dates are parsed with Convert.ToDateTime. An empty date
        /// string throws, the error goes to TempData and the list is returned unchanged.
        /// </summary>
        public ActionResult SavePackageOperationDays(PackageMetadata objpackage, int PackageOperationDaysId = 0, int DummyPackageOperationDaysId = 0,
                                                         string FromDate = "", string ToDate = "", string Days = "", bool IsActive = false)
        {
            try
            {
                Cms_PackageOperationDaysModel objPOD = new Cms_PackageOperationDaysModel();
                objPOD.PackageOperationDaysId = PackageOperationDaysId;
                objPOD.DummyPackageOperationDaysId = DummyPackageOperationDaysId;
                objPOD.FromDate = Convert.ToDateTime(FromDate);
                objPOD.ToDate = Convert.ToDateTime(ToDate);
                objPOD.Days = Days;
                objPOD.OperationDaysIsActive = IsActive;
                if (objpackage != null)
                {
                    if (objpackage.lstCms_PackageOperationDaysModel == null || (objpackage.lstCms_PackageOperationDaysModel != null && objpackage.lstCms_PackageOperationDaysModel.Count() == 0))
                    {
                        objpackage.lstCms_PackageOperationDaysModel = new List<Cms_PackageOperationDaysModel>();
                        objpackage.lstCms_PackageOperationDaysModel.Add(objPOD);
                    }
                    else
                    {
                        //if Value is already in my list then search for it and update the value.
                        if (objpackage.lstCms_PackageOperationDaysModel.Any(o => o.DummyPackageOperationDaysId == DummyPackageOperationDaysId))
                        {
                            foreach (var item in objpackage.lstCms_PackageOperationDaysModel.Where(o => o.DummyPackageOperationDaysId == DummyPackageOperationDaysId))
                            {
                                item.PackageOperationDaysId = PackageOperationDaysId;
                                item.DummyPackageOperationDaysId = DummyPackageOperationDaysId;
                                item.FromDate = Convert.ToDateTime(FromDate);
                                item.ToDate = Convert.ToDateTime(ToDate);
                                item.Days = Days;
                                item.OperationDaysIsActive = IsActive;
                            }
                        }
                        else
                            objpackage.lstCms_PackageOperationDaysModel.Add(objPOD);
                    }
                }

            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
            }
            this.ModelState.Clear();
            return PartialView("ManagePackageOperationDays", objpackage);

        }

        /// <summary>
        /// Removes every period with the given dummy id. The removal is stored only when the
        /// package is saved.
        /// </summary>
        public ActionResult DeletePackageOperationDays(PackageMetadata objpackage, int DummyPackageOperationDaysId = 0)
        {
            objpackage.lstCms_PackageOperationDaysModel.RemoveAll(a => a.DummyPackageOperationDaysId == DummyPackageOperationDaysId);
            this.ModelState.Clear();
            return PartialView("ManagePackageOperationDays", objpackage);
        }
        #endregion

        #region Package Price Variant

        /// <summary>
        /// Opens the edit form for one price variant, either taken from the posted list by dummy id
        /// or new with a random dummy id.
        /// </summary>
        public ActionResult ManagePackagePriceVariant(PackageMetadata objpackage, int DummyPackageVariantId = 0)
        {
            Cms_PackageVariantModel model = new Cms_PackageVariantModel();
            if (DummyPackageVariantId != 0)
            {
                model = objpackage.lstCms_PackageVariantModel.Where(o => o.DummyPackageVariantId == DummyPackageVariantId).FirstOrDefault();
            }
            else
            {
                Random r = new Random();
                int uniqueRandomDigit = r.Next(0, 1000000);
                while (objpackage.lstCms_PackageServiceDetailModel != null && objpackage.lstCms_PackageServiceDetailModel.Count > 0 && objpackage.lstCms_PackageServiceDetailModel.Any(o => o.DummyPackageServiceId == uniqueRandomDigit))
                {
                    uniqueRandomDigit = r.Next(10000, 100000);
                }
                model.DummyPackageVariantId = uniqueRandomDigit;
            }

            this.ModelState.Clear();

            return View("AddeditPriceVariant", model);
        }

        /// <summary>
        /// Adds or replaces one price variant in the posted list, keyed by dummy id. An empty list
        /// is recreated, a matching dummy id updates that row, and any other id is appended.
        /// </summary>
        public ActionResult SavePackagePriceVariant(PackageMetadata objpackage, int PackageVariantId = 0, int DummyPackageVariantId = 0,
                                                         string PackageVariantName = "", int AdultCount = 0, int ChildCount = 0,
                                                         int InfantCount = 0, decimal TotalPrice = 0)
        {
            try
            {
                Cms_PackageVariantModel objPV = new Cms_PackageVariantModel();
                objPV.PackageVariantId = PackageVariantId;
                objPV.DummyPackageVariantId = DummyPackageVariantId;
                objPV.PackageVariantName = PackageVariantName;
                objPV.AdultCount = AdultCount;
                objPV.ChildCount = ChildCount;
                objPV.InfantCount = InfantCount;
                objPV.TotalPrice = TotalPrice;
                if (objpackage != null)
                {
                    if (objpackage.lstCms_PackageVariantModel == null || (objpackage.lstCms_PackageVariantModel != null && objpackage.lstCms_PackageVariantModel.Count() == 0))
                    {
                        objpackage.lstCms_PackageVariantModel = new List<Cms_PackageVariantModel>();
                        objpackage.lstCms_PackageVariantModel.Add(objPV);
                    }
                    else
                    {
                        //if Value is already in my list then search for it and update the value.
                        if (objpackage.lstCms_PackageVariantModel.Any(o => o.DummyPackageVariantId == DummyPackageVariantId))
                        {
                            foreach (var item in objpackage.lstCms_PackageVariantModel.Where(o => o.DummyPackageVariantId == DummyPackageVariantId))
                            {
                                item.PackageVariantId = PackageVariantId;
                                item.DummyPackageVariantId = DummyPackageVariantId;
                                item.PackageVariantName = PackageVariantName;
                                item.AdultCount = AdultCount;
                                item.ChildCount = ChildCount;
                                item.InfantCount = InfantCount;
                                item.TotalPrice = TotalPrice;
                            }
                        }
                        else
                            objpackage.lstCms_PackageVariantModel.Add(objPV);
                    }
                }

            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
            }
            this.ModelState.Clear();
            return PartialView("ManagePackagePriceVariant", objpackage);
        }

        /// <summary>
        /// Removes every variant with the given dummy id. The removal is stored only when the main
        /// form is saved.
        /// </summary>
        public ActionResult DeletePackagePriceVariant(PackageMetadata objpackage, int DummyPackageVariantId = 0)
        {
            objpackage.lstCms_PackageVariantModel.RemoveAll(a => a.DummyPackageVariantId == DummyPackageVariantId);
            this.ModelState.Clear();
            return PartialView("ManagePackagePriceVariant", objpackage);
        }
        #endregion


        #region Package Gallery Images

        /// <summary>
        /// Renders the gallery page for one package. The image list itself is loaded by
        /// PackageImageList.
        /// </summary>
        public ActionResult PackageGallery(int packageid)
        {
            ViewBag.packageid = packageid;
            return View();
        }

        /// <summary>
        /// An imageid of 0 prepares a new, hidden gallery entry of the package type tied to this
        /// package. Any other id loads that row. The package title is shown above the form.
        /// </summary>
        public ActionResult ManagePackageGallery(int packageid, int imageid = 0)
        {
            Cms_Gallery objnsert;
            Cms_Package objTourBAL = new PackageBAL().FetchById(packageid);
            ViewBag.packagetitle = objTourBAL.Title;
            ViewBag.packageid = packageid;

            if (imageid == 0)
            {
                objnsert = new Cms_Gallery();
                objnsert.Visible = false;
                objnsert.ImageType = En_GalleryType.Package.ToString();
                objnsert.ImageTypeId = packageid;
            }
            else
            {
                objnsert = new GalleryBAL().FetchById(imageid);
            }

            return PartialView("_ManagePackageGallery", objnsert);
        }

        /// <summary>
        /// Lists all gallery rows of the package type for this package, whether visible or not.
        /// </summary>
        public ActionResult PackageImageList(int packageid)
        {

            ViewBag.packageid = packageid;
            var objimagelist = new GalleryBAL().SelectAll(packageid, En_GalleryType.Package.ToString());


            return PartialView("_PackageImageList", objimagelist);
        }

        /// <summary>
        /// Saves an uploaded gallery image under a tick-based name. It writes an Origin_ copy, a
        /// plain copy and a Small_ copy, then adds or updates the gallery row. On edit it removes
        /// the old Origin_ and Small_ files. Settings decide whether images are resized, also
        /// written as WebP and compressed. Success and failure both redirect back to the gallery
        /// page.
        /// </summary>
        [HttpPost]
        public ActionResult SavePackageImage(Cms_Gallery objgallery, IFormFile packageimg)
        {
            // Each feature is on only when its setting is exactly 1. An empty setting counts as 0.
            int isPackageAutoCompress = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Cms_IsPackageAutoCompress")) ? "0" : ObbeMex.Shared.Value("Cms_IsPackageAutoCompress"));
            int IsCMSResizeImage = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Cms_IsResizeImage_Enable")) ? "0" : ObbeMex.Shared.Value("Cms_IsResizeImage_Enable"));
            int IsCMSAutoWebpImage = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Cms_IsAutoWebp_Enable")) ? "0" : ObbeMex.Shared.Value("Cms_IsAutoWebp_Enable"));

            // The package id comes from a raw form field and is used only for the redirect back to
            // the gallery.
            int packageid = Convert.ToInt32(this.Request.Form["packageid"]);

            try
            {
                // The configured gallery size is used only when both width and height are
                // positive. Otherwise fixed defaults apply.
                bool isimageHeightWidth = false;
                ImageSizeMaster model = VALDEDOR.CMS.Cms_SettingBAL.getImageWidthHieght("Cms_PackageGallery");
                if (model != null && model.Width > 0 && model.Hieght > 0)
                {
                    isimageHeightWidth = true;
                }
                string oldImageName = null;
                if (packageimg != null)
                {
                    // When an existing image gets a new file, the old name is remembered so that
                    // its files can be deleted after the row is updated.
                    if (objgallery.ImageId != 0)
                    {
                        oldImageName = Path.GetFileName(objgallery.Image);
                    }



                    string directoryPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Package/".Replace("~", "").Replace("/", "\\");


                    if (!Directory.Exists(directoryPath))
                    {
                        Directory.CreateDirectory(directoryPath);
                    }
                    // The upload is buffered once so that separate Image instances can be decoded
                    // from it for each resized copy.
                    MemoryStream ims = new MemoryStream();
                    packageimg.CopyTo(ims);
                    var data = ims.GetBuffer();

                    FileInfo originalFileName = new FileInfo(packageimg.FileName);
                    // The new name is the current tick count plus the uploaded file's extension,
                    // kept as typed. For example, an upload named "photo.PNG" keeps ".PNG".
                    string filename =  DateTime.Now.Ticks.ToString() + originalFileName.Extension ;
                    string thumbdirectoryPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Package/".Replace("~", "").Replace("/", "\\");
                    string thumbfileFullName = thumbdirectoryPath + "Origin_" + filename;
                    if (IsCMSResizeImage == 1)
                    {
                        // The buffer is decoded once and discarded, so a file that is not an image
                        // throws here and ends in the catch before any file is written.
                        Image.FromStream(new MemoryStream(data)).Dispose();
                    }

                    using (FileStream fs = System.IO.File.Create(thumbfileFullName))
                    {
                        packageimg.CopyTo(fs);
                        fs.Flush();
                    }

                    Image thumbbitmapSource = null;
                    // With resizing on, the Origin_ file is overwritten with a copy scaled to the
                    // configured size, or to 780×410 when no size is configured.
                    if (IsCMSResizeImage == 1)
                    {
                        if (isimageHeightWidth)
                        {
                            thumbbitmapSource = ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data)), model.Width, model.Hieght);
                        }
                        else
                        {
                            thumbbitmapSource = ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data)), 780, 410);
                        }
                        thumbbitmapSource.Save(thumbfileFullName);
                    }
                    else
                    {
                        using (FileStream newFile = System.IO.File.Create(thumbfileFullName))
                        {
                            packageimg.CopyTo(newFile);
                            newFile.Flush();
                        }

                    }

                    // The WebP conversion works on the Origin_ file in the same folder. Its return
                    // value is not used here.
                    if (IsCMSAutoWebpImage == 1)
                    {
                        string webpImage = ImageFunctions.ConvertToWebpImage(thumbdirectoryPath, "Origin_" + filename, false);
                    }


                    //Original Size
                    string fileFullName = thumbdirectoryPath + filename;
                    using (FileStream newFile = System.IO.File.Create(fileFullName))
                    {
                        packageimg.CopyTo(newFile);
                        newFile.Flush();
                    }

                    string path = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Package/".Replace("~", "").Replace("/", "\\");
                    //Thumb
                    string checkfilename = path + "Small_" + filename;
                    using (FileStream newFile = System.IO.File.Create(checkfilename))
                    {
                        packageimg.CopyTo(newFile);
                        newFile.Flush();
                    }

                    Image checkbitmapSource = null;
                    // With resizing on, the Small_ file is half the configured size using integer
                    // division, so 800×600 gives 400×300 and 801×601 gives 400×300. With no
                    // configured size it is 365×190.
                    if (IsCMSResizeImage == 1)
                    {
                        if (isimageHeightWidth)
                        {
                            checkbitmapSource = ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data)), model.Width/2, model.Hieght/2);
                        }
                        else
                        {
                            checkbitmapSource = ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data)), 365, 190);
                        }
                        checkbitmapSource.Save(checkfilename);
                    }
                    else
                    {
                        using (FileStream newFile = System.IO.File.Create(checkfilename))
                        {
                            packageimg.CopyTo(newFile);
                            newFile.Flush();
                        }
                    }

                    if (IsCMSAutoWebpImage == 1)
                    {
                        string webpImage = ImageFunctions.ConvertToWebpImage(path, "Small_" + filename, false);
                    }

                    // Only the bare file name is stored. Pages add the Origin_ or Small_ prefix
                    // themselves.
                    objgallery.Image = filename;
                }

                // An ImageId of 0 inserts a new row. Otherwise the row is updated, and only after
                // that update are the old Origin_ and Small_ files deleted.
                if (objgallery.ImageId == 0)
                {
                    new GalleryBAL().Add(objgallery);

                    TempData["successmsg"] = "Image is added successfully .";
                }
                else
                {
                    new GalleryBAL().Edit(objgallery);
                    if (oldImageName != null)
                    {
                        string olddirectoryPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Package/".Replace("~", "").Replace("/", "\\");
                        string oldthumbfileFullName = olddirectoryPath + "Origin_" + oldImageName;
                        System.IO.File.Delete(oldthumbfileFullName);
                        string oldpath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Package/".Replace("~", "").Replace("/", "\\");
                        string oldFileFullName = oldpath + "Small_" + oldImageName;
                        System.IO.File.Delete(oldFileFullName);
                    }
                    TempData["successmsg"] = "Image is updated successfully.";
                }


                
                // Compression runs on the folder and the name now in the row. If no file was
                // uploaded, that is the name posted with the form.
                if(isPackageAutoCompress == 1)
                {
                    CommonBL.CompressImagePackage("/Uploads/CMS_Image/Package/", objgallery.Image, true);
                }

                // Both outcomes return to the gallery page, which shows the TempData message.
                return RedirectToAction("PackageGallery", new { packageid = packageid });

            }


            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return RedirectToAction("PackageGallery", new { packageid = packageid });
            }




        }

        /// <summary>
        /// Deletes the gallery row first, then its Origin_ and Small_ files. A file that is already
        /// missing is skipped.
        /// </summary>
        public string DeletePackageImage(int imageid)
        {
            try
            {
                Cms_Gallery objgallary = new GalleryBAL().FetchById(imageid);

                string img = objgallary.Image;

                new GalleryBAL().Delete(imageid);

                string directoryPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Package/".Replace("~", "").Replace("/", "\\");
                string thumbFullName = directoryPath + "Origin_" + img;
                if (System.IO.File.Exists(thumbFullName))
                {
                    System.IO.File.Delete(thumbFullName);
                }

                string path = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Package/".Replace("~", "").Replace("/", "\\");
                string checkFileFullName = path + "Small_" + img;

                if (System.IO.File.Exists(checkFileFullName))
                {
                    System.IO.File.Delete(checkFileFullName);
                }




                TempData["successmsg"] = "Package Image is deleted successfully.";
                return "true";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }



        }

        /// <summary>
        /// Deletes the Origin_ and Small_ files of every package image, skipping files that are
        /// missing, and then removes all of the package's gallery rows in one call. It returns
        /// "true" or "false".
        /// </summary>
        public string DeleteAllPackageImage(int packageid)
        {
            try
            {
                var lstCms_Gallery = new GalleryBAL().SelectAll(packageid, En_GalleryType.Package.ToString());

                if (lstCms_Gallery.Count > 0)
                {
                    foreach (var objgallary in lstCms_Gallery)
                    {
                        string img = objgallary.Image;



                        string directoryPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Package/".Replace("~", "").Replace("/", "\\");
                        string thumbFullName = directoryPath + "Origin_" + img;
                        if (System.IO.File.Exists(thumbFullName))
                        {
                            System.IO.File.Delete(thumbFullName);
                        }

                        string path = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Package/".Replace("~", "").Replace("/", "\\");
                        string checkFileFullName = path + "Small_" + img;

                        if (System.IO.File.Exists(checkFileFullName))
                        {
                            System.IO.File.Delete(checkFileFullName);
                        }
                    }
                }

                new GalleryBAL().DeleteAllGalleryImage(En_GalleryType.Package.ToString(), packageid);
                return "true";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;

                return "false";
            }



        }

        /// <summary>
        /// Changes only the image's Visible flag. Unlike the package toggles, a failure returns the
        /// exception text rather than "false".
        /// </summary>
        public string ChangeVisibilityDI(int imageid, bool status)
        {

            try
            {

                Cms_Gallery objimage = new GalleryBAL().FetchById(imageid);
                objimage.Visible = status;
                new GalleryBAL().Edit(objimage);
                return "true";

            }
            catch (Exception ex)
            {


                TempData["errormsg"] = ex.Message;
                return ex.Message;
            }




        }





        #endregion



        #region Package Service Rule

        /// <summary>
        /// Renders the service rule page with the sub-agency and corporate lists used by its
        /// filters.
        /// </summary>
        public ActionResult ServiceRule()
        {
            ViewBag.subAgency = VALDEDOR.Users.SubAgencyBL.FetchSubAgencyList();
            ViewBag.Corporate = VALDEDOR.Users.CorporateBL.FetchCorporateList();
            return View("PackageServiceRule/ServiceRule");
        }

        /// <summary>
        /// The grid can be filtered by AppliedTo and CustomerId, and the BAL builds the JSON.
        /// </summary>
        public JsonResult GetServiceRuleData(GridSettings grid, string AppliedTo, string CustomerId)
        {
            return PackageServiceRuleBL.FetchGridData(grid, AppliedTo, CustomerId);
        }

        /// <summary>
        /// Prepares the rule editor. Slab Apply On offers only "Net". The discount types are
        /// narrowed to GrossServiceFee and AutoDiscount when either one exists, and otherwise all
        /// active types are kept. A ServiceRuleId of 0 returns an empty model. Any other id
        /// converts the stored rule into the form's text fields.
        /// </summary>
        public ActionResult ManageServiceRule(int? ServiceRuleId)
        {
            Dictionary<string, string> lstSlabApplyOn = new Dictionary<string, string>();
            lstSlabApplyOn.Add("Net", "Net");
            ViewBag.SlabApplyOn = lstSlabApplyOn;
            List<ServiceFeeDiscountTypes> lstServiceFeeDiscountTypes = CommonBL.FetchAllServiceFeeDiscountType_Active();
            if (lstServiceFeeDiscountTypes.Any(s => s.ServiceFeeDiscount_Name == TalviNex.En_ServiceFeeType_Applied_Type.GrossServiceFee.ToString() || s.ServiceFeeDiscount_Name == TalviNex.En_ServiceFeeType_Applied_Type.AutoDiscount.ToString())) { lstServiceFeeDiscountTypes = lstServiceFeeDiscountTypes.Where(s => s.ServiceFeeDiscount_Name == TalviNex.En_ServiceFeeType_Applied_Type.GrossServiceFee.ToString() || s.ServiceFeeDiscount_Name == TalviNex.En_ServiceFeeType_Applied_Type.AutoDiscount.ToString()).ToList(); }
            Dictionary<string, string> lstApplyOn = ZentaVik.STPFunctions.ApplyOnServiceRule(TalviNex.En_STP_Module.Package, false);
            ViewBag.ServiceFeeDiscountType = lstServiceFeeDiscountTypes;
            ViewBag.ApplyOn = lstApplyOn;
            ViewBag.ExecutionSequence = ZentaVik.STPFunctions.FetchIntegerList(1, 10);
            ViewBag.CorporateAgencyGroup = VALDEDOR.CorporateAgencyGroupBL.GetCorporateAgencySelectList();
            ViewBag.PSNameList = PackageServicesBL.FetchPSNames();
            if (ServiceRuleId == 0)
            {
                TalviNex.AdminModel.PackageServiceRule model = new TalviNex.AdminModel.PackageServiceRule();
                return PartialView("PackageServiceRule/ManageServiceRule", model);
            }


            MELTAFEN.Models.Package_ServiceRule Data = new MELTAFEN.Models.Package_ServiceRule();

            Data = PackageServiceRuleBL.FetchById(Convert.ToInt32(ServiceRuleId));
            TalviNex.AdminModel.PackageServiceRule objFinaldata = new TalviNex.AdminModel.PackageServiceRule();
            objFinaldata = Data.Adapt<TalviNex.AdminModel.PackageServiceRule>();
            ViewBag.CorporateAgencyGroup = VALDEDOR.CorporateAgencyGroupBL.GetCorporateAgencySelectList();
            objFinaldata.ServiceRuleId = (int)Data.ServiceRuleId;
            ViewBag.ServiceId = Data.ServiceRuleId;
            objFinaldata.ServiceType = Data.ServiceType;
            objFinaldata.AppliedTo = Data.AppliedTo;
            objFinaldata.BookFromDays = Data.BookFromDays;
            objFinaldata.BookToDays = Data.BookToDays;
            // A stored Amount selects amount mode and is shown with two decimals, so 12.5 becomes
            // "12.50". Otherwise Percentage is shown. If both are null, the value converts to 0
            // and shows as "0.00" in percentage mode.
            if (Data.Amount != null)
            {
                objFinaldata.TxtAmountPercentage = Convert.ToDecimal(Data.Amount).ToString("0.00");
                objFinaldata.IsAmountPercentage = TalviNex.En_ServiceFeeType_Operator.Amount.ToString();
            }
            else
            {
                objFinaldata.TxtAmountPercentage = Convert.ToDecimal(Data.Percentage).ToString("0.00");
                objFinaldata.IsAmountPercentage = TalviNex.En_ServiceFeeType_Operator.Percentage.ToString();
            }
            // Rules applied by passenger type carry their values per passenger, so the overall
            // value is blanked.
            if (Data.ApplicableType == TalviNex.En_ServiceFeeType_ApplicableType.PassengerType.ToString()) { objFinaldata.TxtAmountPercentage = null; }
            // Each per-passenger value that is present also sets the amount/percentage mode. When
            // several are present, the last one checked (infant, then child, then adult in
            // reverse) decides what the form shows.
            if (Data.ADTAmount != null || Data.ADTPercentage != null)
            {
                if (Data.ADTAmount != null)
                {
                    objFinaldata.ADTAmountPercentage = Convert.ToString(Data.ADTAmount);
                    objFinaldata.IsAmountPercentage = TalviNex.En_ServiceFeeType_Operator.Amount.ToString();
                }
                else
                {
                    objFinaldata.ADTAmountPercentage = Convert.ToString(Data.ADTPercentage);
                    objFinaldata.IsAmountPercentage = TalviNex.En_ServiceFeeType_Operator.Percentage.ToString();
                }
            }
            if (Data.CHDAmount != null || Data.CHDPercentage != null)
            {
                if (Data.CHDAmount != null)
                {
                    objFinaldata.CHDAmountPercentage = Convert.ToString(Data.CHDAmount);
                    objFinaldata.IsAmountPercentage = TalviNex.En_ServiceFeeType_Operator.Amount.ToString();
                }
                else
                {
                    objFinaldata.CHDAmountPercentage = Convert.ToString(Data.CHDPercentage);
                    objFinaldata.IsAmountPercentage = TalviNex.En_ServiceFeeType_Operator.Percentage.ToString();
                }
            }
            if (Data.INFAmount != null || Data.INFPercentage != null)
            {
                if (Data.INFAmount != null)
                {
                    objFinaldata.INFAmountPercentage = Convert.ToString(Data.INFAmount);
                    objFinaldata.IsAmountPercentage = TalviNex.En_ServiceFeeType_Operator.Amount.ToString();
                }
                else
                {
                    objFinaldata.INFAmountPercentage = Convert.ToString(Data.INFPercentage);
                    objFinaldata.IsAmountPercentage = TalviNex.En_ServiceFeeType_Operator.Percentage.ToString();
                }
            }
            objFinaldata.IsActive = Data.IsActive;
            objFinaldata.ApplyOn = Data.ApplyOn;
            objFinaldata.IsRetain = Data.IsRetain ?? false;

            objFinaldata.ApplicableType = Data.ApplicableType;
            objFinaldata.ServiceFeeType = Data.ServiceFeeType;
            objFinaldata.SlabApplyOn = Data.SlabApplyOn;
            objFinaldata.ExecutionSequence = Convert.ToInt32(Data.ExecutionSequence);
            // A null date converts to DateTime.MinValue, which formats as "01/01/0001" and is
            // shown as blank. Any other date is shown as dd/MM/yyyy text.
            objFinaldata.SaleDateFrom = Convert.ToDateTime(Data.SaleDateFrom).ToString("dd/MM/yyyy") == "01/01/0001" ? null : (Convert.ToDateTime(Data.SaleDateFrom).ToString("dd/MM/yyyy"));
            objFinaldata.SaleDateTo = Convert.ToDateTime(Data.SaleDateTo).ToString("dd/MM/yyyy") == "01/01/0001" ? null : (Convert.ToDateTime(Data.SaleDateTo).ToString("dd/MM/yyyy"));
            objFinaldata.TravelDateFrom = Convert.ToDateTime(Data.TravelDateFrom).ToString("dd/MM/yyyy") == "01/01/0001" ? null : (Convert.ToDateTime(Data.TravelDateFrom).ToString("dd/MM/yyyy"));
            objFinaldata.TravelDateTo = Convert.ToDateTime(Data.TravelDateTo).ToString("dd/MM/yyyy") == "01/01/0001" ? null : (Convert.ToDateTime(Data.TravelDateTo).ToString("dd/MM/yyyy"));
            objFinaldata.Remarks = Data.Remarks;
            // Null passenger bounds are shown as 0.
            objFinaldata.FromPax = Convert.ToInt32(Data.FromPax);
            objFinaldata.ToPax = Convert.ToInt32(Data.ToPax);
            objFinaldata.AppliedTo_List = Data.AppliedTo_List;
            objFinaldata.PSName = Data.PSName;
            return PartialView("PackageServiceRule/ManageServiceRule", objFinaldata);
        }

        /// <summary>
        /// Turns the form's text fields into a stored rule. It checks Slab Apply On, sets either
        /// the amount or the percentage column from the mode, sets the per-passenger columns,
        /// parses the dd/MM/yyyy dates, and then inserts or updates. The result is "true" or the
        /// exception text.
        /// </summary>
        public string SaveServiceRule(TalviNex.AdminModel.PackageServiceRule objPackageServiceRule, List<string> corporatecheckbox, List<string> subagencycheckbox)
        {
            try
            {
                // A missing Slab Apply On returns a message at once, and nothing is stored.
                if (objPackageServiceRule.SlabApplyOn == null) { return "Please select Slab Apply On"; }
                MELTAFEN.Models.Package_ServiceRule objPackageDetail = new MELTAFEN.Models.Package_ServiceRule();
                // The id is converted to Int16. A value outside that range throws, and the
                // exception text is returned.
                objPackageDetail.ServiceRuleId = Convert.ToInt16(objPackageServiceRule.ServiceRuleId);
                objPackageDetail.ServiceType = objPackageServiceRule.ServiceType;
                objPackageDetail.IsActive = objPackageServiceRule.IsActive;
                objPackageDetail.AppliedTo = objPackageServiceRule.AppliedTo;
                objPackageDetail.AppliedTo_List = objPackageServiceRule.AppliedTo_List;
                objPackageDetail.BookFromDays = objPackageServiceRule.BookFromDays;
                objPackageDetail.BookToDays = objPackageServiceRule.BookToDays;
                // The mode decides which column gets TxtAmountPercentage, and the other is set to
                // null. Null text converts to 0, while text that is not a number throws.
                if (objPackageServiceRule.IsAmountPercentage == TalviNex.En_ServiceFeeType_Operator.Amount.ToString())
                {
                    objPackageDetail.Amount = Convert.ToDecimal(objPackageServiceRule.TxtAmountPercentage);
                    objPackageDetail.Percentage = null;
                }
                else
                {
                    objPackageDetail.Amount = null;
                    objPackageDetail.Percentage = Convert.ToDecimal(objPackageServiceRule.TxtAmountPercentage);
                }
                // Passenger-type rules keep neither an overall amount nor an overall percentage.
                if (objPackageServiceRule.ApplicableType == TalviNex.En_ServiceFeeType_ApplicableType.PassengerType.ToString()) { objPackageDetail.Amount = null; objPackageDetail.Percentage = null; }
                // The per-passenger fields use the same mode flag. An empty field leaves both of
                // its columns untouched.
                if (!string.IsNullOrEmpty(objPackageServiceRule.ADTAmountPercentage))
                {
                    if (objPackageServiceRule.IsAmountPercentage == TalviNex.En_ServiceFeeType_Operator.Amount.ToString())
                    {
                        objPackageDetail.ADTAmount = Convert.ToDecimal(objPackageServiceRule.ADTAmountPercentage);
                        objPackageDetail.ADTPercentage = null;
                    }
                    else
                    {
                        objPackageDetail.ADTAmount = null;
                        objPackageDetail.ADTPercentage = Convert.ToDecimal(objPackageServiceRule.ADTAmountPercentage);
                    }
                }
                if (!string.IsNullOrEmpty(objPackageServiceRule.CHDAmountPercentage))
                {
                    if (objPackageServiceRule.IsAmountPercentage == TalviNex.En_ServiceFeeType_Operator.Amount.ToString())
                    {
                        objPackageDetail.CHDAmount = Convert.ToDecimal(objPackageServiceRule.CHDAmountPercentage);
                        objPackageDetail.CHDPercentage = null;
                    }
                    else
                    {
                        objPackageDetail.CHDAmount = null;
                        objPackageDetail.CHDPercentage = Convert.ToDecimal(objPackageServiceRule.CHDAmountPercentage);
                    }
                }
                if (!string.IsNullOrEmpty(objPackageServiceRule.INFAmountPercentage))
                {
                    if (objPackageServiceRule.IsAmountPercentage == TalviNex.En_ServiceFeeType_Operator.Amount.ToString())
                    {
                        objPackageDetail.INFAmount = Convert.ToDecimal(objPackageServiceRule.INFAmountPercentage);
                        objPackageDetail.INFPercentage = null;
                    }
                    else
                    {
                        objPackageDetail.INFAmount = null;
                        objPackageDetail.INFPercentage = Convert.ToDecimal(objPackageServiceRule.INFAmountPercentage);
                    }
                }
                objPackageDetail.ServiceFeeType = objPackageServiceRule.ServiceFeeType;
                objPackageDetail.ApplyOn = objPackageServiceRule.ApplyOn;
                objPackageDetail.SlabApplyOn = objPackageServiceRule.SlabApplyOn;
                objPackageDetail.ExecutionSequence = Convert.ToInt32(objPackageServiceRule.ExecutionSequence);
                objPackageDetail.IsRetain = Convert.ToBoolean(objPackageServiceRule.IsRetain);

                objPackageDetail.ApplicableType = objPackageServiceRule.ApplicableType;
                objPackageDetail.ServiceFeeType = objPackageServiceRule.ServiceFeeType;
                objPackageDetail.FromPax = Convert.ToInt32(objPackageServiceRule.FromPax);
                objPackageDetail.ToPax = Convert.ToInt32(objPackageServiceRule.ToPax);
                objPackageDetail.PSName = objPackageServiceRule.PSName;
                // Each date must be null, "01/01/0001" (both stored as null) or exactly
                // dd/MM/yyyy. Any other layout throws, and the text is returned to the caller.
                if (objPackageServiceRule.SaleDateFrom == "01/01/0001" || objPackageServiceRule.SaleDateFrom == null) { objPackageDetail.SaleDateFrom = null; } else { DateTime _saleDateF = default(DateTime); _saleDateF = DateTime.ParseExact(objPackageServiceRule.SaleDateFrom, "dd/MM/yyyy", null); objPackageDetail.SaleDateFrom = _saleDateF; }
                if (objPackageServiceRule.SaleDateTo == "01/01/0001" || objPackageServiceRule.SaleDateTo == null) { objPackageDetail.SaleDateTo = null; } else { DateTime _saleDateT = default(DateTime); _saleDateT = DateTime.ParseExact(objPackageServiceRule.SaleDateTo, "dd/MM/yyyy", null); objPackageDetail.SaleDateTo = _saleDateT; }
                if (objPackageServiceRule.TravelDateFrom == "01/01/0001" || objPackageServiceRule.TravelDateFrom == null) { objPackageDetail.TravelDateFrom = null; } else { DateTime _TravelDateF = default(DateTime); _TravelDateF = DateTime.ParseExact(objPackageServiceRule.TravelDateFrom, "dd/MM/yyyy", null); objPackageDetail.TravelDateFrom = _TravelDateF; }
                if (objPackageServiceRule.TravelDateTo == "01/01/0001" || objPackageServiceRule.TravelDateTo == null) { objPackageDetail.TravelDateTo = null; } else { DateTime _TravelDateT = default(DateTime); _TravelDateT = DateTime.ParseExact(objPackageServiceRule.TravelDateTo, "dd/MM/yyyy", null); objPackageDetail.TravelDateTo = _TravelDateT; }
                objPackageDetail.Remarks = objPackageServiceRule.Remarks;
                // The creation time, the user name and the client IP are recorded only when the
                // rule is inserted.
                if (objPackageServiceRule.ServiceRuleId == 0)
                {
                    objPackageDetail.CreatedOn = DateTime.Now;
                    objPackageDetail.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    objPackageDetail.CreatedIPAddress = ZentaVik.Utility.GetClientIPAddress();
                    PackageServiceRuleBL.Insert(objPackageDetail);
                    return "true";
                }
                else
                {
                    PackageServiceRuleBL.UpdateServiceRule(objPackageDetail);
                    return "true";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Deletes the rule and returns "true" or the exception text.
        /// </summary>
        public string DeleteServiceRule(int ServiceRuleId)
        {
            try
            {
                PackageServiceRuleBL.Delete(ServiceRuleId);
                return "true";
            }
            catch (Exception ex)
            {

                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Changes only the rule's active flag through the BAL.
        /// </summary>
        public string ChangeServiceRuleActivation(bool Status, int ServiceRuleId)
        {
            try
            {
                PackageServiceRuleBL.ChangeServiceRuleActivation(Status, ServiceRuleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Returns the checkbox markup for the chosen applied-to type, with the saved selection
        /// marked.
        /// </summary>
        public string SelectedAppliedList(string AppliedType, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, AppliedType);
        }

        /// <summary>
        /// Corporate gives corporate checkboxes, while SubAgency and All both give sub-agency
        /// checkboxes. Any other type returns null.
        /// </summary>
        public string GetCheckBoxes(string Selectdata, string Applied_Type = "")
        {
            if (Applied_Type == TalviNex.En_ServiceFeeType_Applied_Type.Corporate.ToString())
            {
                List<vw_Corporate> lstCorporate = CorporateBL.FetchCorporateList();
                return Helper.GetCorporateList("corporatecheckbox", lstCorporate, null, Selectdata);
            }
            else if (Applied_Type == TalviNex.En_ServiceFeeType_Applied_Type.SubAgency.ToString() || Applied_Type == TalviNex.En_ServiceFeeType_Applied_Type.All.ToString())
            {
                List<vw_SubAgency> lstSubAgency = SubAgencyBL.FetchSubAgencyList();
                return Helper.GetSubAgencyList("subagencycheckbox", lstSubAgency, null, Selectdata);
            }
            return null;
        }



        #endregion
        #region Room Category Avilabel Quantity for FullDay

        /// <summary>
        /// The package's booking window is passed only when both its start and end are set.
        /// Otherwise both are sent as empty strings. A PackageId of 0 or less returns an empty JSON
        /// result without a lookup.
        /// </summary>
        public JsonResult FetchAvilabelRoomQuantity(GridSettings grid, int PackageId)
        {
            JsonResult jr = new JsonResult("");
            string BookStartDate = "";
            string BookEndDate = "";
            if (PackageId > 0)
            {
                Cms_Package cmsPackage = new PackageBAL().FetchById(PackageId);
                if (cmsPackage.BookStartDate != null)
                {
                    if (cmsPackage.BookEndDate != null)
                    {
                        BookStartDate = Convert.ToString(cmsPackage.BookStartDate);
                        BookEndDate = Convert.ToString(cmsPackage.BookEndDate);
                    }
                }
                return new PackageBAL().FetchAvilabelRoomQuantity(grid, PackageId, BookStartDate, BookEndDate);
            }
            else
                return jr;
        }
        #endregion


        #region VisaRuleforpackage
        /// <summary>
        /// The language comes from CommonBL rather than from the request parameters.
        /// </summary>
        public JsonResult VisaDynamicCountry(string Countrycode, string dynamicCountryType)
        {
            int LanguageCode = CommonBL.GetLanguageId();
            var lstcountry = VisaServiceBL.appliedVisaDynamicCountryRule(Countrycode, dynamicCountryType, LanguageCode);
            return Json(lstcountry);
        }

        /// <summary>
        /// Returns the visa types available for the destination and nationality pair in the current
        /// language.
        /// </summary>
        public JsonResult GetVisaTypeList(string destinationCode, string NationalityCode)
        {
            int LanguageId = CommonBL.GetLanguageId();
            return VisaTypeMasterBL.FetchVisaType(destinationCode, NationalityCode, LanguageId);
        }


        #endregion
        #region  PackageOperationDays
        /// <summary>
        /// Renders the standalone operation-days listing.
        /// </summary>
        public ActionResult OperationDays()
        {
            return View("PackageOperationDays/OperationDays");
        }
        /// <summary>
        /// The grid data comes from the service rule BL.
        /// </summary>
        public JsonResult GetOperationDaysGrid(GridSettings grid)
        {
            return PackageServiceRuleBL.getGridforPackageOperationDays(grid);
        }

        /// <summary>
        /// An id of 0 renders an empty form. Otherwise the stored dates are formatted as dd/MM/yyyy
        /// and converted back, so only the date part is kept. The comma-separated days become an
        /// array for the checkboxes.
        /// </summary>
        public ActionResult ManageOperationDays(int OperationDaysId = 0)
        {
            TalviNex.Package.PackageOperationDays model = new TalviNex.Package.PackageOperationDays();
            if (OperationDaysId > 0)
            {
                MELTAFEN.Models.Cms_PackageOperationDays package = PackageServiceRuleBL.Get_PackageOperationDays(OperationDaysId);
                model.PackageOperationDaysId = package.PackageOperationDaysId;
                model.FromDate = Convert.ToDateTime(package.FromDate.Value.ToString("dd/MM/yyyy"));
                model.ToDate = Convert.ToDateTime(package.ToDate.Value.ToString("dd/MM/yyyy"));
                model.IsActive = package.IsActive.Value;
                model.Days = package.Days.Split(",").ToArray();

            }
            return View("PackageOperationDays/ManageOperationDays", model);
        }

        /// <summary>
        /// Inserts when the id is 0 and updates otherwise. The caller always receives a JSON object
        /// with status and message. A null model yields status false with an empty message.
        /// </summary>
        public JsonResult SaveOperationDays(TalviNex.Package.PackageOperationDays objPackageOperationDays)
        {
            bool status = false;
            string message = "";
            try
            {
                if (objPackageOperationDays != null)
                {
                    if (objPackageOperationDays.PackageOperationDaysId == 0)
                    {
                        PackageServiceRuleBL.AddOperationDays(objPackageOperationDays);
                        status = true;
                        message = "Success";
                    }
                    else
                    {
                        PackageServiceRuleBL.UpdateOperationDays(objPackageOperationDays);
                        status = true;
                        message = "Success";
                    }



                }
            }
            catch (Exception ex)
            {
                status = false;
                message = ex.Message;

            }
            return Json(new { status = status, message = message });
        }
        /// <summary>
        /// Sets the active flag of one operation-day record and returns "true" or the exception
        /// text.
        /// </summary>
        public string OperationDaysActive(int OperationDaysId, bool Status)
        {
            try
            {
                PackageServiceRuleBL.OperationDaysActive(OperationDaysId, Status);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Deletes one operation-day record and returns "true" or the exception text.
        /// </summary>
        public string OperationDaysDelete(int OperationDaysId)
        {
            try
            {
                PackageServiceRuleBL.OperationDaysDelete(OperationDaysId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        #endregion
        public class Offer
        {
            [Newtonsoft.Json.JsonProperty(PropertyName = "@type")]
            public string type { get; set; }
            public string priceCurrency { get; set; }
            public string price { get; set; }
            public string priceValidUntil { get; set; }
            public string itemCondition { get; set; }
            public string availability { get; set; }
        }

        public class RootObject
        {
            [Newtonsoft.Json.JsonProperty(PropertyName = "@context", Order = 0)]
            public string context { get; set; }
            [Newtonsoft.Json.JsonProperty(PropertyName = "@type")]
            public string type { get; set; }
            public string name { get; set; }
            public string url { get; set; }
            public string image { get; set; }
            public string description { get; set; }
            public List<Offer> Offers { get; set; }

        }
    }
}
