/*
 * Serves the admin visitor page and passes its grid requests to VisitorBL, which returns the JSON
 * the grid reads.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using ZentaVik;
using System;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class VisitorController : AdminBaseController
    {

        #region ------------------------------ VIEW --------------------------------

        public ActionResult Index()
        {
            return View();
        }

        #endregion

        #region ------------------------------ GIRD --------------------------------

        /// <summary>
        /// Grid settings bound from the request go to VisitorBL unchanged; no filtering happens
        /// here.
        /// </summary>
        public JsonResult FetchVisitorGridData(GridSettings grid)
        {
            return VisitorBL.FetchGridData(grid);
        }

        #endregion
    }
}
