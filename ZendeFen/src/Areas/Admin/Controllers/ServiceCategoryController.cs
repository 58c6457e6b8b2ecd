/*
 * Serves the admin screens that list, create, edit and delete service categories, and hands all
 * storage work to ServiceCategoryBL. The GET edit action copies a stored record into a view model.
 * The POST action checks model validity, then checks for a duplicate, then inserts or updates and
 * redirects to Index. Every path that re-renders the form reloads the country and supplier lists
 * into ViewBag first, so the view's dropdowns have data. Two further endpoints feed the dependent
 * "other service type" and "other type" dropdowns from dynamic dropdown values.
 */
using Microsoft.AspNetCore.DataProtection.KeyManagement;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.DynamicDropdown;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using TalviNex.Hotel;
using TalviNex.Insurance;
using TalviNex.Model;
using System;
using System.Linq;
using System.Web;
using LoginInfo = TalviNex.Model.LoginInfo;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class ServiceCategoryController : ZendeFen.Areas.Admin.Classes.AdminBaseController
    {
        // GET: Admin/ServiceCategory
        public ActionResult Index()
        {
            return View();
        }
        public Microsoft.AspNetCore.Mvc.JsonResult GetServiceCategoryData(GridSettings grid, string Id)
        {
            // The grid's paging and filter settings are passed straight to the business layer
            // together with Id, and it builds the JSON result itself.
            return ServiceCategoryBL.FetchGridData(grid, Id);
        }

        public ActionResult ManaageServiceCategory(int id)
        {
            ServiceCategoryModel model = new ServiceCategoryModel();
            ViewBag.Country = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
            ViewBag.VisaSupplierlist = VALDEDOR.Supplier.SupplierBL.FetchSupplier();
            // An id of 0 means a new category, so the empty model goes to the view unchanged.
            if (id != 0)
            {
                ServiceCategoryMaster objModel = ServiceCategoryBL.FetchByID(id);
                model.ServiceCategoryId = objModel.ServiceCategoryId;
                model.ServiceCategory = objModel.ServiceCategory;
                model.ServiceType = objModel.ServiceType;
                model.Country = objModel.Country;
                model.City = objModel.City;
				model.Supplier = objModel.Supplier;
				model.VATRate = objModel.VATRate;
				// Null text fields become empty strings, so the view receives "" rather than null,
				// while the other fields are copied as they are.
				model.EntryType = (objModel.EntryType != null) ? objModel.EntryType : "";
				model.Sector = (objModel.Sector != null) ? objModel.Sector : "";
				model.OtherServiceType = (objModel.OtherServiceType != null) ? objModel.OtherServiceType : "";
				model.OtherType = (objModel.OtherType != null) ? objModel.OtherType : "";
			}
            return View(model);
        }
        [HttpPost]
        public ActionResult ManaageServiceCategory(ServiceCategoryModel model)
        {
            ServiceCategoryMaster objModel = new ServiceCategoryMaster();
            // An invalid model re-renders the form, and the dropdown lists must be loaded again
            // because ViewBag does not carry over from the GET request.
            if (!ModelState.IsValid)
            {
                ViewBag.Country = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
                ViewBag.VisaSupplierlist = VALDEDOR.Supplier.SupplierBL.FetchSupplier();
                return View(model);
            }

            // The current id goes along with the trimmed key fields, and ?. keeps a null field
            // null instead of throwing.
            bool isDuplicate = ServiceCategoryBL.IsDuplicate(model.ServiceCategoryId, model.ServiceType, model.Country?.Trim(), model.City?.Trim(), model.ServiceCategory?.Trim());
            if (isDuplicate)
            {
                // On a duplicate, the message is put in TempData and the form is shown again with
                // the posted values, so nothing is saved.
                TempData["errormsg"] = Resources.GetResourceString("Admin.Error.ServiceCategoryalreadyexist", true, "B2B");
                ViewBag.Country = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
                ViewBag.VisaSupplierlist = VALDEDOR.Supplier.SupplierBL.FetchSupplier();
                return View(model);
            }
            else
            {
                // A ServiceCategoryId of 0 selects insert; any other value selects update, and
                // that id is copied into the record so the right row is changed.
                if (model.ServiceCategoryId == 0)
                {
                    objModel.ServiceType = model.ServiceType;
                    objModel.Country = model.Country;
                    objModel.City = model.City;
                    objModel.ServiceCategory = model.ServiceCategory;
                    objModel.Supplier = model.Supplier;
					objModel.VATRate = model.VATRate;
					objModel.EntryType = model.EntryType;
					objModel.Sector = model.Sector;
					objModel.OtherServiceType = model.OtherServiceType;
					objModel.OtherType = model.OtherType;

					ServiceCategoryBL.Insert(objModel);

                    TempData["Success"] = "Service Category added successfully!";
                    
                }
                else
                {
                    objModel.ServiceCategoryId = model.ServiceCategoryId;
                    objModel.ServiceType = model.ServiceType;
                    objModel.Country = model.Country;
                    objModel.City = model.City;
                    objModel.ServiceCategory = model.ServiceCategory;
					objModel.Supplier = model.Supplier;
					objModel.VATRate = model.VATRate;
					objModel.EntryType = model.EntryType;
					objModel.Sector = model.Sector;
					objModel.OtherServiceType = model.OtherServiceType;
					objModel.OtherType = model.OtherType;
					ServiceCategoryBL.Update(objModel);

                    TempData["Success"] = "Service Category updated successfully!";
                }

                // Redirecting after the save means a browser refresh does not post the form again,
                // and TempData carries the success message across the redirect.
                return RedirectToAction("Index");
            }
        }

        /// <summary>
        /// Returns the text "true" on success, or else the exception's message, so the caller must
        /// compare the returned string.
        /// </summary>
        public string DeleteServiceCategory(int Id)
        {
            try
            {
                ServiceCategoryBL.Delete(Id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        public string GetOtherServiceType()
        {
			var OtherServiceTypeList = DynamicDropdownBL.FetChDropdownValueByName(En_DropdownType.OtherServiceType.ToString());
			// The values are joined with '#'; for example A, B and C give "A#B#C", and an empty
			// list gives "".
			var OtherServiceTyperesult = string.Join("#", OtherServiceTypeList.Select(c => c.Value).ToList());
			return OtherServiceTyperesult;
        }
		public JsonResult GetOtherType(string OtherServiceType)
		{
			// Only the OtherType values stored under the chosen OtherServiceType are returned,
			// each used as both the text and the value of an option.
			var OtherTyperesult = DynamicDropdownBL.getDropdownValueByName(En_DropdownType.OtherType.ToString(), OtherServiceType).Select(x => new { Text = x.Value, Value = x.Value }).ToList();
			return Json(OtherTyperesult);
		}
	}
}
