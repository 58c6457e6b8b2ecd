/*
 * Runs the admin pages for external links: an index view, a JSON feed for its grid, a form that
 * opens blank or loaded by id, a post that saves the form, and a delete call. Each action creates
 * a new ExternalLinksBAL and hands it the work. Records move between the stored Cms_ExternalLinks
 * entity and the ExternalLinksMetadata form model through Mapster's Adapt. Save and delete report
 * their outcome through the TempData keys "successmsg" and "errormsg", which are kept for the next
 * request.
 */
#region using
using VALDEDOR.CMS;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using ZentaVik;
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Mapster;
#endregion
namespace ZendeFen.Areas.Admin.Controllers
{
    #region Class
    [Area("Admin")]
    public class ExternalLinksController: AdminBaseController
    {
        #region Index
        public ActionResult Index()
        {           
            return View("Index");
        }
        #endregion
        #region FetchExternalLinksData
        public JsonResult FetchExternalData(GridSettings grid)
        {
           return new ExternalLinksBAL().FetchExternalData(grid);
        }
        #endregion
        #region Add Edit Feature

        #region AddEditFeature
        public ActionResult ManageExternalLinks(int LinkId = 0)
        {
            ExternalLinksMetadata objexternal = new ExternalLinksMetadata();
            Cms_ExternalLinks lstexternal = new Cms_ExternalLinks();
           
            // An id of zero or less keeps the blank model, so the form opens as an add; a positive
            // id loads the stored row and maps it onto the form model.
            if (LinkId > 0)
            {
                lstexternal = new ExternalLinksBAL().FetchById(LinkId);
                objexternal = lstexternal.Adapt<ExternalLinksMetadata>();
            }
            return View(objexternal);
        }
        #endregion

        #region SaveExternalLinks
        [HttpPost]
        public ActionResult SaveExternalLinks(ExternalLinksMetadata objexternal)
        {
            try
            {
                Cms_ExternalLinks lstexternal = new Cms_ExternalLinks();
                lstexternal = objexternal.Adapt<Cms_ExternalLinks>();
                // If validation fails, the same form is shown again with the posted input and no
                // message is set.
                if (ModelState.IsValid)
                {
                    // An id of 0 marks a new record; any other id updates the existing row.
                    if (objexternal.LinkId == 0)
                    {
                        new ExternalLinksBAL().Add(lstexternal);
                        TempData["successmsg"] = "External Links is added successfully .";
                    }
                    else
                    {
                        new ExternalLinksBAL().Edit(lstexternal);
                        TempData["successmsg"] = "External Links is updated successfully.";
                    }
                }
                else
                {
                    return View("ManageExternalLinks", objexternal);
                }
            }
            catch (Exception ex)
            {
                // Any exception from mapping or the BAL call becomes the error message, and
                // control still reaches the redirect below.
                TempData["errormsg"] = ex.Message.ToString();
            }
            return RedirectToAction("");
        }
        #endregion

        #region DeleteExternaLinks
        /// <summary>
        /// Returns plain text to the caller: "true" on success, otherwise the exception message, so
        /// the caller has to compare the result with "true".
        /// </summary>
        public string DeleteExternalLinks(int LinkId)
        {
            try
            {
                new ExternalLinksBAL().Delete(LinkId);
                TempData["successmsg"] = "External Links is deleted successfully.";
                return "true";
            }
            catch(Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion
        #endregion
    }

    #endregion
}
