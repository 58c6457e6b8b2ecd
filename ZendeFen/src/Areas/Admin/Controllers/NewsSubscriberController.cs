/*
 * Serves the admin pages that list, add, edit, delete and export newsletter subscribers. Grid data
 * and record storage go to a new business-layer object on each call. Mapster copies fields between
 * the form model and the stored entity in both directions. A subscriber ID of 0 means a new
 * record. Save results go into TempData for the Index page to show after the redirect. The CSV
 * export writes only the subscribers whose IDs appear in a comma-separated list.
 */
namespace ZendeFen.Areas.Admin.Controllers
{
    #region Using

    using CsvHelper;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using MELTAFEN.Models;
    using TalviNex;
    using VALDEDOR.CMS;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Mapster;
    using ZendeFen.Areas.Admin.Classes;
    using Microsoft.AspNetCore.Http;
    using ZentaVik;
    using ZendeFen.Classes.Export;

    #endregion Using

    [Area("Admin")]
    public class NewsSubscriberController : AdminBaseController
    {
        public ActionResult Index()
        {
            return View("Index");
        }

        //action to call grid

        public JsonResult GetSubscriberData(GridSettings grid)
        {
            return new NewsSubscriberBAL().FetchSubscriberData(grid);
        }

        //Action to manage subscriber

        public ActionResult ManageSubscriber(int subscriberid = 0)
        {
            NewsLetterMetadata objNews = new NewsLetterMetadata(); ;
            // With an ID of 0 the form starts empty; otherwise the stored subscriber is mapped
            // onto the form model.
            if (subscriberid != 0)
            {
                var subscriberdata = new NewsSubscriberBAL().FetchSubscriberById(subscriberid);
                objNews = subscriberdata.Adapt<NewsLetterMetadata>();
            }
            return View(objNews);
        }

        //Action to save subscriber data
        [HttpPost]
        public ActionResult SaveSubscriber(NewsLetterMetadata objNews, int subscriberid = 0)
        {
            try
            {
                // The language comes from the session, not from the form. A missing session value
                // converts to 0.
                objNews.LanguageId = Convert.ToInt32(HttpContext.Session.GetString("LanguageId"));
                Cms_NewsLetter objNewsLetter = new Cms_NewsLetter();
                objNewsLetter = objNews.Adapt<Cms_NewsLetter>();
                // The model's own SubscriberId picks between add and edit, not the subscriberid
                // parameter.
                if (objNews.SubscriberId == 0)
                {
                    new NewsSubscriberBAL().Add(objNewsLetter);
                    TempData["successmsg"] = "Subscriber is added successfully.";
                }
                else
                {
                    new NewsSubscriberBAL().Edit(objNewsLetter);
                    TempData["successmsg"] = "Subscriber is edited successfully.";
                }
            }
            catch (Exception)
            {
                // Any failure shows the generic error message rather than the exception text, and
                // the redirect still happens.
                TempData["errormsg"] = CommonFunctions.GetDefaultErrorMessage();
            }
            return RedirectToAction("Index");
        }

        //for deleting subscriber

        public string DeleteSubscriber(Cms_NewsLetter objNews, int subscriberid)
        {
            try
            {
                // Returns "true" on success, or the exception message, as plain text for the
                // calling script.
                new NewsSubscriberBAL().Delete(objNews, subscriberid);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public FileResult ExportToCSV(string CommaSeperatedIDs, Cms_NewsLetter objNews)
        {
            List<string> lststr = new List<string>();
            // With no IDs the list stays empty, so no subscriber matches and the file has no
            // subscriber rows.
            if (!string.IsNullOrEmpty(CommaSeperatedIDs))
            {
                lststr = CommaSeperatedIDs.Split(',').ToList();
            }

            using (MemoryStream ms = new MemoryStream())
            {
                using (StreamWriter sw = new StreamWriter(ms))
                {
                    using (CsvWriter cw = new CsvWriter(sw))
                    {
                        List<Cms_NewsLetter> lstMetaData = new List<MELTAFEN.Models.Cms_NewsLetter>();
                        // Registers the CSV class map that sets the columns written for each
                        // subscriber.
                        cw.Configuration.ClassMapping<CSV_Cms_NewsLetter, Cms_NewsLetter>();
                        try
                        {
                            NewsSubscriberBAL obj = new NewsSubscriberBAL();
                            // Matching compares exact strings, so "12,15" exports subscribers 12
                            // and 15, but " 15" with a space matches nothing.
                            lstMetaData = obj.FetchAllSubscriber(objNews).Where(c => lststr.Contains(c.SubscriberId.ToString())).ToList();
                        }
                        catch { }
                        cw.WriteRecords(lstMetaData);
                        // Flushing pushes the writer's buffered text into the memory stream;
                        // without it the returned bytes could be incomplete.
                        sw.Flush();


                        return File(ms.ToArray(), "application/csv", "NewsSubscriber.csv");
                    }
                }
            }
        }
    }
}
