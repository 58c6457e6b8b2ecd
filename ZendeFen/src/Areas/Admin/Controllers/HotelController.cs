/*
 * Admin-area hotel controller that renders the index and filter-rule pages, answers location
 * lookups by search term, and hands filter-rule grid, activation and deletion requests to
 * business-layer classes. Both mutating actions catch any exception and return its message as
 * plain text, or the string "true" on success, so a caller must compare the response text.
 */
#region NameSpaces

using TalviNex;
using System;
using VALDEDOR.Air;
using Microsoft.AspNetCore.Mvc;
using ZendeFen.Areas.Admin.Classes;
using VALDEDOR.Hotel;
#endregion


namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public partial class HotelController : AdminBaseController
    {

        #region HotelBooking


        public ActionResult Index()
        {
           
            return View();
        }


        [HttpGet]
        public JsonResult GetLocationList(String term)
        {
            return HotelCommonBL.FetchLocationList(term);
        }

        [HttpGet]
        public JsonResult GetLocationList_Admin(String term)
        {
            // Unlike GetLocationList, this calls the hotel-specific location fetch for the same
            // term.
            return HotelCommonBL.FetchLocationList_Hotel(term);
        }

        #endregion






        public ActionResult FilterRule()
        {
            // Passes an explicit view path instead of relying on the action-name default.
            return View("FilterRule/FilterRule");
        }

        public JsonResult GetFilterRuleData(GridSettings grid)
        {
            return HotelFilterRuleBL.FetchGridData(grid);
        }

        public String ChangeAirFilterRuleActivation_Includeaction(En_Hotel_FilterRuleStatus OperationStatus, Boolean Status, Int32 FilterRuleId)
        {
            try
            {
                HotelFilterRuleBL.ChangeAirFilterRuleActivation_Includeaction(OperationStatus, Status, FilterRuleId);
                return "true";
            }
            catch (Exception ex)
            {
                // Any failure comes back as the exception's message text, never as an error
                // status.
                return ex.Message.ToString();
            }
        }

        public String DeleteFilterRule(Int32 FilterRuleId)
        {
            try
            {
                HotelFilterRuleBL.Delete(FilterRuleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
    }
}
