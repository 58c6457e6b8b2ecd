/*
 * Serves the admin filter-rule management view and answers its grid data requests with JSON built
 * by AirFilterRuleBL.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.Air;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;
using System;

namespace ZendeFen.Areas.Admin.Controllers;

public partial class FlightController : AdminBaseController
{
    public ActionResult Index()
    {
        return View("AirFilterRule/ManageFilters");
    }

    /// <summary>
    /// The request binds the grid settings, which are passed to AirFilterRuleBL unchanged.
    /// </summary>
    public JsonResult GetFilterRuleData(GridSettings grid)
    {
        return AirFilterRuleBL.FetchGridData(grid);
    }
}
