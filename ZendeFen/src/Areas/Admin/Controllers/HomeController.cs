/*
 * Serves the admin dashboard: Index sets the session mode to "1", refreshes the product-update
 * feed, then renders the Dashboard view. The refresh reads a feed URL from shared settings,
 * fetches it synchronously over HTTP and parses the reply as RSS. Fields of the first channel item
 * are copied into a DashboardProducts object, which is stored as JSON in session under the
 * ProductUpdates key. Every failure in the refresh is caught and ignored, so the dashboard still
 * renders when the feed is unreachable or malformed.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;
using ZendeFen.Models;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class HomeController : AdminBaseController
    {

        #region Index
        public ActionResult Index()
        {
            SessionExtensions.SetString(this.HttpContext.Session, En_Session.Mode.ToString(), "1");
            // The refresh catches all of its own exceptions, so Index reaches the view return even
            // when the feed cannot be read.
            ProductUpdatesOnAdminSide();
            return View("Dashboard");
        }
        public ActionResult LoadLookToBookRatio()
        {
            return PartialView("Home/_LookToBookRatio");
        }
        public void ProductUpdatesOnAdminSide()
        {
            try
            {
                string xdata = "";
                int SCall = 0;
                Stopwatch SWatch = new Stopwatch();
                // A missing or empty MISC_FeedURL setting gives an empty URL, which skips the
                // fetch and leaves any earlier session value in place.
                string URL = string.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_FeedURL")) ? String.Empty : ObbeMex.Shared.Value("MISC_FeedURL").ToString();
                if (!string.IsNullOrEmpty(URL))
                {
                    HttpClient client = new HttpClient
                    {
                        BaseAddress = new Uri(URL)
                    };
                    client.BaseAddress = new Uri(URL);
                    StringContent stringContent = new StringContent(URL, Encoding.UTF8, "text/xml");

                    try
                    {
                        SWatch.Start();

                        // .Result blocks the request until the feed responds, and the body is read
                        // whatever the status code is.
                        var response = client.GetAsync(URL).Result;
                        xdata = response.Content.ReadAsStringAsync().Result;

                        SWatch.Stop();

                        // Elapsed time is rounded up to whole seconds, so 0.2 s gives 1 and 1.01 s
                        // gives 2.
                        SCall = (int)Math.Ceiling(SWatch.Elapsed.TotalSeconds);
                    }
                    catch (Exception ex)
                    {

                    }
                    // If the fetch threw, xdata is still empty, so Parse throws and the outer
                    // catch ends the method without touching session.
                    XDocument doc = XDocument.Parse(xdata);
                    ViewBag.DataTitle = "";
                    ViewBag.DataLink = "";
                    ViewBag.DataDescription = "";
                    // Only the first item under rss/channel is read, and a feed without one leaves
                    // session unchanged.
                    if (doc != null && doc.Element("rss") != null && doc.Element("rss").Element("channel") != null && doc.Element("rss").Element("channel").Element("item") != null)
                    {
                        DashboardProducts objDashboardProducts = new DashboardProducts();
                        if (doc.Element("rss").Element("channel").Element("item").Element("title") != null)
                        {
                            objDashboardProducts.Title = doc.Element("rss").Element("channel").Element("item").Element("title").Value;
                        }
                        if (doc.Element("rss").Element("channel").Element("item").Element("link") != null)
                        {
                            objDashboardProducts.Link = doc.Element("rss").Element("channel").Element("item").Element("link").Value;
                        }
                        if (doc.Element("rss").Element("channel").Element("item").Element("description") != null)
                        {
                            objDashboardProducts.Description = doc.Element("rss").Element("channel").Element("item").Element("description").Value;
                        }
                        if (doc.Element("rss").Element("channel").Element("item").Element("pubDate") != null)
                        {
                            objDashboardProducts.PublicationDate = doc.Element("rss").Element("channel").Element("item").Element("pubDate").Value;
                        }

                        // Any field missing from the item keeps its default value on the stored
                        // object.
                        STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.ProductUpdates.ToString(), objDashboardProducts);
                    }
                }

            }
            catch (Exception ex)
            {
            }

        }

        #endregion

    }
}
