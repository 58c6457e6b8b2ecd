/*
 * Runs the admin pages for feedback subscribers: an index view, grid JSON, a form that opens blank
 * or loaded by id, a save post and a delete call. Each action creates a new FeedbackBAL and maps
 * between Cms_Feedback and FeedbackMetadata with Mapster's Adapt. Saving takes the language id
 * from the session, and success or failure is reported to the next page through TempData.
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
    public class FeedbackSubscriberController:AdminBaseController
    {
        #region Index
        public ActionResult Index()
        {           
            return View("Index");
        }
        #endregion
        #region FetchFeedbackData
        public JsonResult GetFeedbackData(GridSettings grid)
        {
           return new FeedbackBAL().FetchFeedbackData(grid);
        }
        #endregion
        #region Add Edit Feature

        #region AddEditFeature
        public ActionResult ManageFeedback(int FeedbackId = 0)
        {
            FeedbackMetadata objFeedback = new FeedbackMetadata();
            // Any nonzero id, including a negative one, loads the stored record; 0 keeps the blank
            // form.
            if (FeedbackId != 0)
            {
                Cms_Feedback lstFeedback = new FeedbackBAL().FetchFeedbackById(FeedbackId);
                objFeedback = lstFeedback.Adapt<FeedbackMetadata>();
            }
            return View(objFeedback);
        }
        #endregion

        #region SaveFeedback
        [HttpPost]
        public ActionResult SaveFeedback(FeedbackMetadata objFeedback,int FeedbackId=0)
        {
            try
            {
                // The session holds the language id as a string. Convert.ToInt32 turns a missing
                // value into 0 and throws FormatException on text that is not a number, which the
                // catch below turns into the generic error.
                objFeedback.LanguageId = Convert.ToInt32(HttpContext.Session.GetString("LanguageId"));
                Cms_Feedback cmsfeedback = new Cms_Feedback();
                cmsfeedback = objFeedback.Adapt<Cms_Feedback>();
                // A FeedbackId of 0 adds a new subscriber; any other value edits the existing one.
                if (objFeedback.FeedbackId == 0)
                {
                    new FeedbackBAL().Add(cmsfeedback);
                    TempData["successmsg"] = "Subscriber is added successfully.";
                }
                else
                {
                    new FeedbackBAL().Edit(cmsfeedback);
                    TempData["successmsg"] = "Subscriber is edited successfully.";
                }
      
            }
            catch (Exception)
            {
                // The exception detail is replaced by the shared default error message.
                TempData["errormsg"] = ZentaVik.CommonFunctions.GetDefaultErrorMessage();
            }
            return RedirectToAction("");
        }
        #endregion

        #region DeleteFeedback
        /// <summary>
        /// Passes both the bound object and the id to the BAL. Returns "true" or the exception
        /// message, and unlike the external links delete it sets no TempData message.
        /// </summary>
        public string DeleteFeedback(Cms_Feedback objFeedback, int FeedbackId)
        {
            try
            {
                new FeedbackBAL().Delete(objFeedback,FeedbackId);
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
