/*
 * Serves the admin screens for back-office package records: the list page, the create-or-edit
 * form, save, delete and grid data. The form action fills ViewBag with a fixed package-type list
 * and a supplier list, and it loads a stored record only when an Id is given. Save and delete
 * return plain strings instead of views, so the calling page reads that text to learn the outcome.
 * All storage goes through PackageBAL, except the supplier list, which queries the data context
 * directly.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR.CMS;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class PackageBackOfficeController : AdminBaseController
    {

        public ActionResult Index()
        {
            return View("Index");
        }


        public ActionResult ManagePackageBackOffice(int Id = 0)
        {
            // An Id of 0 means a new record, so the form gets this empty model; any other Id
            // replaces it with the stored record.
            PackageBackOfficeMaster objPackage = new PackageBackOfficeMaster();

            ViewBag.PackageType = PackageTypelst();
            ViewBag.SupplierData = Supplierlst();

            if (Id != 0)
            {

                objPackage = PackageBAL.FetchPackageBackOfficeMasterByID(Id);

            }
            return View("_managePackageBackOffice", objPackage);
        }


        /// <summary>
        /// The values 1 to 6 are fixed here, so each number must match the type id that PackageBAL
        /// uses. If building the list fails, the view gets null.
        /// </summary>
        private IEnumerable<SelectListItem> PackageTypelst()
        {
            try
            {
                IList<SelectListItem> PackageType = new List<SelectListItem>
                       {

                            new SelectListItem { Value = "1", Text = "HolidayPackage"},
                            new SelectListItem { Value = "2", Text = "Activities" },
                            new SelectListItem { Value = "3", Text = "Hotel"},
                            new SelectListItem { Value = "4", Text = "Transfer" },
                            new SelectListItem { Value = "5", Text = "Visa"},
                            new SelectListItem { Value = "6", Text = "TourPackage" }


                       };
                return new SelectList(PackageType, "Value", "Text");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// On success the JSON is an array of {Text: title, Value: package id as a string}. Any
        /// exception returns JSON null, so the client must handle both.
        /// </summary>
        public JsonResult GetPackageList(int PackageTypeId)
        {
            JsonResult result = new JsonResult("");

            try
            {

                var objCMS = PackageBAL.fetchPackagebyTypeID(PackageTypeId);
                var items = objCMS.Select(x => new SelectListItem { Text = x.Title, Value = x.PackageId.ToString() }).ToList();

                result = new JsonResult(items);
            }
            catch
            {
                result = new JsonResult(null);
            }

            return result;
        }




        /// <summary>
        /// PackageBackofficeID decides the path: 0 inserts and any other value updates. A failure
        /// returns the exception message text, and a null or invalid model returns "Invalid data"
        /// without touching storage.
        /// </summary>
        public string SavePackageBackOfficeMaster(PackageBackOfficeMaster obj)
        {
            if (ModelState.IsValid && obj != null)
            {
                if (obj.PackageBackofficeID == 0)
                {
                    try
                    {
                        PackageBAL.AddPackageBackOfficeMaster(obj);
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }
                }
                else
                {
                    try
                    {
                        PackageBAL.UpdatePackageBackOfficeMaster(obj);
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }

                }

            }
            else
            {
                return "Invalid data";
            }


            // "Success" is returned only after the record has been saved.
            return "Success";
        }

        public JsonResult FetchPackageBackOfficeMasterData(GridSettings grid)
        {
            return PackageBAL.FetchPackageBackOfficeMasterData(grid);
        }


        public string DeletePackageBackOffice(int Id)
        {
            try
            {
                PackageBAL.DeletePackageBackOfficeMaster(Id);
                // The caller checks for the literal string "true"; any other text is the error
                // message.
                return "true";
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }
        }

        private IEnumerable<SelectListItem> Supplierlst()
        {
            try
            {

                using (var contect = new MELTAFEN.Data.STPEntities())
                {
                    // ToList loads the suppliers before the context is disposed at the end of the
                    // using block, so the projection below works on rows already in memory.
                    var x = contect.Supplier.ToList();

                    var items = x.Select(x => new SelectListItem { Value = x.SupplierId.ToString(), Text = x.SupplierName });



                    return new SelectList(items, "Value", "Text");
                }
            }
            catch
            {
                return null;
            }
        }

    }
}
