/*
 * Serves the admin screens for service items: the index page, an active/inactive toggle, the
 * add/edit form, and a helper that renders a view into a string. The GET edit action loads an item
 * by id into a ServiceItemModel. The POST action copies the posted fields into a new model, then
 * updates when the id is positive and inserts otherwise. On success it redirects to Index, and on
 * any exception it shows the form again with an error. FillDropdown supplies
 * ViewBag.PackageService and is called before the form view is returned.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using VALDEDOR;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.Model;
using TalviNex.ServiceItemNm;
using System;
using System.IO;
using System.Web;
using LoginInfo = TalviNex.Model.LoginInfo;
using ServiceItemBal = VALDEDOR.ServiceItemBal;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class ServiceItemController : ZendeFen.Areas.Admin.Classes.AdminBaseController
    {
        // GET: Admin/ServiceItem

        #region Package Activate / Deactivate

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Returns "true" when the status change succeeds, or else the exception's message as text.
        /// </summary>
        public string ChangeActivation(int PackageUniqueId, bool Status)
        {
            try
            {
                ServiceItemBal.ServiceItemBL.ChangeActivationStatus(PackageUniqueId, Status);
                return "true";
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }
        }
        #endregion

        public ActionResult ManageServiceItem(int? Id)
        {
            FillDropdown();
            ServiceItemModel obj = new ServiceItemModel();
            // A null Id gives an empty model for a new item, and an Id with no stored record also
            // ends with the empty model.
            if (Id != null)
            {
                var model = ServiceItemBal.ServiceItemBL.FetchServiceItemById((int)Id);
                if (model != null)
                {
                    obj.ServiceItemId = model.ServiceItemId;
                    obj.ServiceItemName = model.ServiceItemName;
                    obj.STFSMappingName = model.STFSMappingName;
                    obj.IsActive =Convert.ToBoolean(model.IsActive);
                }
                return View(obj);
            }

            return View(obj);

        }

        [HttpPost]
        public ActionResult ManageServiceItem(ServiceItemModel obj)
        {
            try
            {
                ServiceItemModel objItem = new ServiceItemModel();
                objItem.ServiceItemId = obj.ServiceItemId;
                objItem.ServiceItemName = obj.ServiceItemName;
                objItem.STFSMappingName = obj.STFSMappingName;
                objItem.IsActive = obj.IsActive;

                // Only a positive id counts as an existing item, so 0 or a negative id leads to an
                // insert.
                if (obj.ServiceItemId > 0)
                {
                    ServiceItemBal.ServiceItemBL.Update(objItem);
                    TempData["successmsg"] = "Package Edit Successfully.";
                }
                else
                {
                    ServiceItemBal.ServiceItemBL.Insert(objItem);
                    TempData["successmsg"] = "Package Add Successfully.";
                }

                return RedirectToAction("Index");
            }
            catch (Exception)
            {
                // The dropdown is filled again because ViewBag starts empty on this request, and
                // the posted obj is returned so the user's input stays on the form.
                FillDropdown();
                TempData["errormsg"] = "Problem occurred while performing operation,Try again.";
                return View(obj);
            }
        }

        #region Dropdown
        public void FillDropdown()
        {
            ViewBag.PackageService = CommonBL.GetPackageServiceList();
        }
        #endregion

        #region Render View To String
        public string RenderViewToString(int RunNo, string ViewName)
        {
            // RunNo becomes the model of the rendered view.
            ViewData.Model = RunNo;
            // A missing session value converts to 0, so only a stored "1" swaps in the mobile
            // partial, and it replaces whatever ViewName was passed.
            if (Convert.ToInt32(HttpContext.Session.GetString(En_Session.IsMobile.ToString())) == 1)
            {
                ViewName = "Search/Mobile/_AddRoom";
            }
            using (StringWriter sw = new StringWriter())
            {
                try
                {
                    IViewEngine viewEngine = (IViewEngine)HttpContext.RequestServices.GetService(typeof(ICompositeViewEngine));
                    // The view is looked up as a non-main page, and if none is found, View is null
                    // and the render below throws into the catch.
                    var viewResult = viewEngine.FindView(ControllerContext, ViewName, false);
                    ViewContext viewContext = new ViewContext(ControllerContext, viewResult.View, ViewData,
                                                 TempData, sw, new HtmlHelperOptions());
                    // The async render is waited on synchronously because the method returns a
                    // plain string.
                    viewResult.View.RenderAsync(viewContext).GetAwaiter().GetResult();
                    return sw.GetStringBuilder().ToString();
                }
                catch (Exception ex)
                {
                    // A failure comes back as text starting with "Failed - " rather than as an
                    // exception, so callers must check the string.
                    return "Failed - " + ex.Message;
                }
            }

        }
        #endregion
    }
}
