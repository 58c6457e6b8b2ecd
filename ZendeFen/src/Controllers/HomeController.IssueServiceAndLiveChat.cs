/*
 * Serves a repair-service page, which hands an optional service id to its view as the model, and a
 * live-chat page, which is rendered with no model.
 */
using MELTAFEN;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using TalviNex.Model;
using VALDEDOR;
using System.Data.SqlTypes;
using Newtonsoft.Json.Linq;
using System.Web;
using Newtonsoft.Json;
using TalviNex;
using static System.Net.Mime.MediaTypeNames;
using ZendeFen.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;


namespace ZendeFen.Controllers
{
    public partial class HomeController : Controller
    {
        
    }
    /// <summary>
    /// 維修服務頁
    /// </summary>
    public class IssueServiceController : Controller
    {
        /// <summary>
        /// ServiceId falls back to an empty string when the request does not supply it.
        /// </summary>
        public ActionResult Index(string ServiceId = "")
        {
            // The cast selects the View(object model) overload; without it the string would be
            // taken as the name of a view to find.
            return View((object)ServiceId);
        }
    }
    /// <summary>
    /// 即時通頁
    /// </summary>
    public class LiveChatController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
    }

}
