/*
 * Admin actions for credential rule masters and air service rules, each passing its request to a
 * static business-layer call and returning the result as a status, JSON or a view. The two page
 * actions fill ViewBag lists before rendering their views. The location and grid lookups return
 * the business layer's JsonResult unchanged.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VALDEDOR;
using VALDEDOR.Air;
using VALDEDOR.MultiSupplier;
using VALDEDOR.Users;
using VALDEDOR.WebService;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class FlightController : AdminBaseController
    {
        #region Credentials Rule Master
        [HttpPost]
        public IActionResult ChangeCredentialsRuleMasterStatus(bool Status, int CredentialsRuleMasterId)
        {
            // There is no try/catch here, so an exception from the business layer propagates
            // instead of reaching Ok().
            AirCredentialsRuleMasterBL.ChangeActivation(Status, CredentialsRuleMasterId);
            return Ok();
        }
        [HttpPost]

        public JsonResult DeleteCredentialsRuleMaster(int id)
        {
            try
            {
                AirCredentialsRuleMasterBL.Delete(id);
                return Json(new
                {
                    success = true,
                    message = "Deleted successfully"
                });
            }
            catch (Exception exp)
            {
                // Failure still returns HTTP 200 with success set to false, so the client must
                // check the success flag rather than the status code. The exception message is
                // sent to the caller.
                return Json(new
                {
                    success = false,
                    message = exp.Message
                });
            }

        }
        public ActionResult AddDisplaySupplierName()
        {
            var List = MultiSupplierBL.FetchAllList();
            // Projects suppliers to Id/Name pairs for the page's dropdown, mapping id to Id and
            // DisplaySupplierName to Name.
            var dllList = List.Select(item => new
            {
                Id = item.id,
                Name = item.DisplaySupplierName
            }).ToList();
            ViewBag.dllList = dllList;
            return View("CredentialsRuleMaster/CredentialsRuleMaster");
        }
        public JsonResult GetLocationListForCredentialsRuleMaster(string term)
        {
            return AirportBL.FetchLocationListCountryorCity(term);
        }
        #endregion

        #region Air Service Rule
        public ActionResult ServiceRule()
        {
            ViewBag.subAgency = SubAgencyBL.FetchSubAgencyList(); ;
            // Filled by the same sub-agency list call as subAgency, so both lists hold the same
            // data.
            ViewBag.A2AFlightGroup = SubAgencyBL.FetchSubAgencyList();
            ViewBag.Corporate = CorporateBL.FetchCorporateList();
            ViewBag.CustomerGroup = CorporateAgencyGroupBL.FetchAll();
            ViewBag.ServiceRule = AirSearchBL.FetchAll();
            return View("AirServiceRule/ServiceRules");
        }
        public JsonResult GetServiceRuleData(GridSettings grid, string AppliedTo, string CustomerId)
        {
            // The grid settings and both filters are passed through unchanged, so any filtering by
            // AppliedTo and CustomerId happens in the business layer.
            return AirServiceRuleBL.FetchGridData(grid, AppliedTo, CustomerId);
        }
        #endregion
    }
}
