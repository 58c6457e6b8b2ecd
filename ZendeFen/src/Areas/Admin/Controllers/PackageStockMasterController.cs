/*
 * Handles admin create, edit, activate, delete and grid listing of package stock in/out records,
 * passing each request to PackageStockBL for storage. ManagePackageStock and SavePackageGroup
 * share the PackageInOut view model: the first copies a stored Cms_Package_InOutMaster into it for
 * the form, and the second copies the posted model back onto a new entity. The plain-string
 * actions answer with "true", "false", "" or an exception message, and status text goes through
 * TempData.
 */
#nullable disable
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR;
using TalviNex;
using TalviNex.PackageBooking;
using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class PackageStockMasterController : AdminBaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Paging, sorting and filtering are left entirely to PackageStockBL, which gets the grid
        /// settings unchanged and builds the JSON itself.
        /// </summary>
        public JsonResult FetchGridData(GridSettings grid)
        {
            return PackageStockBL.FetchGridData(grid);
        }

        /// <summary>
        /// Only an id of exactly 0 yields a blank form; a null id fails the == 0 test and takes the
        /// fetch branch.
        /// </summary>
        public ActionResult ManagePackageStock(int? StockId)
        {
            try
            {
                // Both dropdown sources are loaded before branching so the blank form and the
                // filled form both have their lists.
                ViewBag.GroupName = PackageGroupBL.FetchAll();
                ViewBag.PackageId = VALDEDOR.CMS.PackageBAL.FetchCmsPackage();
                if (StockId == 0)
                {
                    PackageInOut packageInOut = new PackageInOut();
                    return PartialView("ManagePackageStock", packageInOut);
                }
                else
                {
                    PackageInOut packageInOut = new PackageInOut();
                    // Convert.ToInt32 maps a null id to 0; any failure is turned by the
                    // catch below into a redirect with the error message.
                    MELTAFEN.Models.Cms_Package_InOutMaster objPackageStock = PackageStockBL.FetchById(Convert.ToInt32(StockId));
                    packageInOut.Id = objPackageStock.Id;
                    packageInOut.ApplyOn = objPackageStock.ApplyOn;
                    packageInOut.Type = objPackageStock.Type;
                    packageInOut.PackageGroupId = Convert.ToInt32(objPackageStock.PackageGroupId);
                    packageInOut.PackageType = Convert.ToInt32(objPackageStock.PackageType);
                    packageInOut.PackageId = Convert.ToInt32(objPackageStock.PackageId);
                    // Convert.ToDateTime turns a null date into DateTime.MinValue, and this check
                    // shows it as an empty field when the current culture's short date pattern
                    // prints that value as 01/01/0001; other dates are passed to the form as short
                    // date strings.
                    packageInOut.FromDate = Convert.ToDateTime(objPackageStock.FromDate).ToShortDateString() == "01/01/0001" ? null : Convert.ToDateTime(objPackageStock.FromDate).ToShortDateString();
                    packageInOut.ToDate = Convert.ToDateTime(objPackageStock.ToDate).ToShortDateString() == "01/01/0001" ? null : Convert.ToDateTime(objPackageStock.ToDate).ToShortDateString();
                    packageInOut.Quantity = Convert.ToInt32(objPackageStock.Quantity);
                    packageInOut.IsActive = objPackageStock.IsActive;
                    ViewBag.SelectedPackageValues = objPackageStock.PackageId;

                    return PartialView("ManagePackageStock", packageInOut);
                }

            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("Index", "PackageStockMaster");
            }

        }

        /// <summary>
        /// Id 0 in the posted model means insert and any other id means edit; the reply is "true"
        /// on success or "" after an exception, with the message left in TempData.
        /// </summary>
        [AcceptVerbs("Post")]
        public string SavePackageGroup(PackageInOut objPackageInOut)
        {
            try
            {
                MELTAFEN.Models.Cms_Package_InOutMaster objStockMaster = new MELTAFEN.Models.Cms_Package_InOutMaster();
                objStockMaster.ApplyOn = objPackageInOut.ApplyOn;
                objStockMaster.Type = objPackageInOut.Type;
                objStockMaster.PackageGroupId = objPackageInOut.PackageGroupId;
                objStockMaster.PackageType = objPackageInOut.PackageType.ToString();
                objStockMaster.PackageId = objPackageInOut.PackageId;
                // A null date string becomes DateTime.MinValue, but an empty or unparsable one
                // throws FormatException and ends in the catch below.
                objStockMaster.FromDate = Convert.ToDateTime(objPackageInOut.FromDate);
                objStockMaster.ToDate = Convert.ToDateTime(objPackageInOut.ToDate);
                objStockMaster.Quantity = objPackageInOut.Quantity;
                objStockMaster.IsActive = objPackageInOut.IsActive;
                objStockMaster.Id = objPackageInOut.Id;
                if (objPackageInOut.Id == 0)
                {
                    PackageStockBL.Insert(objStockMaster);
                    TempData["successmsg"] = "PackageStock Deatils Successfully Added";
                    return "true";
                }
                else
                {
                    PackageStockBL.Edit(objStockMaster);
                    ViewBag.SelectedPackageValues = objPackageInOut.PackageId;
                    TempData["successmsg"] = "PackageStock Deatils Successfully Updated";
                    return "true";
                }
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return "";
            }
        }

        /// <summary>
        /// Reads the record, flips only IsActive and writes the whole record back; if FetchById
        /// yields null, the property set throws and the catch answers "false".
        /// </summary>
        public string ChangePackageActivation(int StockId, bool status)
        {
            try
            {

                MELTAFEN.Models.Cms_Package_InOutMaster objPackageInOut = PackageStockBL.FetchById(StockId);

                objPackageInOut.IsActive = status;

                PackageStockBL.Edit(objPackageInOut);
                return "true";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }

        /// <summary>
        /// Callers get three kinds of answer: "true" once deleted, "false" when the id finds no
        /// record, or the exception text on failure.
        /// </summary>
        public string DeletePackageStock(int StockId)
        {
            try
            {
                MELTAFEN.Models.Cms_Package_InOutMaster ObjInoutPackStock = PackageStockBL.FetchById(StockId);
                if (ObjInoutPackStock != null)
                {
                    PackageStockBL.Delete(StockId);
                    return "true";
                }
                else
                {
                    return "false";
                }

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }


        public JsonResult GetPackageName(string id)
        {
            // Both an empty and a null id map to type 0, since Convert.ToInt32 of a null string
            // returns 0; non-numeric text throws and is not caught here. The list comes back with
            // PackageId as value and Title as text.
            int PackageId = (id == "" ? 0 : Convert.ToInt32(id));
            var obj = VALDEDOR.CMS.PackageBAL.FetchCmsPackagebyTypeId(Convert.ToInt32(PackageId));
            return Json(new SelectList(obj, "PackageId", "Title"));
        }





    }


}
