/*
 * Admin-area MVC controller for package group records: a grid page, an add/edit form, saving,
 * activation toggling, deletion, and a package picker list. Reads and writes go through
 * PackageGroupBL, while the picker queries Cms_Package directly through STPEntities. Index renders
 * the page, FetchGridData fills its grid, and ManagePackageGroup returns the form partial whose
 * posted values go to SavePackageGroup. The save, activation and delete actions return plain
 * strings for client scripts and report failures through TempData or the exception text.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class PackageGroupMasterController : AdminBaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// The grid's settings are passed to the business layer and its JSON result is returned
        /// unchanged.
        /// </summary>
        public JsonResult FetchGridData(GridSettings grid)
        {
            return PackageGroupBL.FetchGridData(grid);
        }


        public ActionResult ManagePackageGroup(int? GroupId)
        {
            try
            {
                // A GroupId of exactly 0 gives a blank record for adding. Null or any other value
                // goes to FetchById, where Convert.ToInt32 turns null into 0.
                if (GroupId == 0 && GroupId != null)
                {
                    var objPackageGroup = new Cms_PackageGroup();
                    return PartialView("ManagePackageGroup", objPackageGroup);
                }
                else
                {
                    var objPackageGroup = PackageGroupBL.FetchById(Convert.ToInt32(GroupId));
                    // The group's PackageId goes to the view so the picker can preselect its
                    // packages.
                    ViewBag.SelectedPackageValues = objPackageGroup.PackageId;
                    return PartialView("ManagePackageGroup", objPackageGroup);
                }


            }
            catch (Exception ex)
            {
                // Any failure, such as a lookup error, sends the user back to the grid with the
                // message in TempData.
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("Index", "PackageGroupMaster");
            }
        }

        [AcceptVerbs("Post")]
        public string SavePackageGroup(Cms_PackageGroup objPackageGroup)
        {
            try
            {
                // Both GroupName and PackageType are required. If either is null, an empty string
                // is returned and nothing is saved, the same result as an exception.
                if (objPackageGroup.GroupName != null && objPackageGroup.PackageType != null)
                {
                    // A GroupId of 0 marks a new record, matching the blank record
                    // ManagePackageGroup creates.
                    if (objPackageGroup.GroupId == 0)
                    {
                        PackageGroupBL.Insert(objPackageGroup);
                        TempData["successmsg"] = "PackageGroup Deatils Successfully Added";
                        return "true";
                    }
                    else
                    {

                        PackageGroupBL.Edit(objPackageGroup);
                        TempData["successmsg"] = "PackageGroup Deatils Successfully Updated";
                        return "true";
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return "";
            }
        }

        public string SelectedPackageNameList(string SelectedPackageName, int? ServiceId, string SelectedList)
        {
            List<Cms_Package> ConsumList = new List<Cms_Package>();
            using (STPEntities context = new STPEntities())
            {
                // Values "1" to "4" restrict results to packages with that TypeId and Visible set.
                // Any other value, including null, lists every language-1 package regardless of
                // type or visibility. Every branch keeps only packages whose PackageFor is null,
                // "Both" or "CMS".
                if (SelectedPackageName == "1")
                {
                    ConsumList = context.Cms_Package.Where(f => f.LanguageId == 1 && f.TypeId == 1 && f.Visible == true && (f.PackageFor == null || f.PackageFor == "Both" || f.PackageFor == "CMS")).ToList();
                }
                else if (SelectedPackageName == "2")
                {
                    ConsumList = context.Cms_Package.Where(f => f.LanguageId == 1 && f.TypeId == 2 && f.Visible == true && (f.PackageFor == null || f.PackageFor == "Both" || f.PackageFor == "CMS")).ToList();
                }
                else if (SelectedPackageName == "3")
                {
                    ConsumList = context.Cms_Package.Where(f => f.LanguageId == 1 && f.TypeId == 3 && f.Visible == true && (f.PackageFor == null || f.PackageFor == "Both" || f.PackageFor == "CMS")).ToList();
                }
                else if (SelectedPackageName == "4")
                {
                    ConsumList = context.Cms_Package.Where(f => f.LanguageId == 1 && f.TypeId == 4 && f.Visible == true && (f.PackageFor == null || f.PackageFor == "Both" || f.PackageFor == "CMS")).ToList();
                }
                else
                {
                    ConsumList = context.Cms_Package.Where(f => f.LanguageId == 1 && (f.PackageFor == null || f.PackageFor == "Both" || f.PackageFor == "CMS")).ToList();
                }

            }
            // ToList runs each query inside the using block, so the list stays usable after the
            // context is disposed.
            return Helper.GetPackageNameList(ConsumList, null);
        }

        public string ChangePackageActivation(int GroupId, bool status)
        {
            try
            {
                // The full record is loaded and written back through Edit with only IsActive
                // changed.
                var objPackageGroup = PackageGroupBL.FetchById(GroupId);
                objPackageGroup.IsActive = status;
                PackageGroupBL.Edit(objPackageGroup);
                return "true";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }

        public string DeletePackageGroup(int GroupId)
        {
            try
            {
                // A record is deleted only if FetchById finds it, otherwise the result is "false".
                // On an exception the message text is returned instead, so callers must treat
                // anything but "true" as failure.
                var objPackageGroup = PackageGroupBL.FetchById(GroupId);
                if (objPackageGroup != null)
                {
                    PackageGroupBL.Delete(GroupId);
                    return "true";
                }
                return "false";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
    }
}
