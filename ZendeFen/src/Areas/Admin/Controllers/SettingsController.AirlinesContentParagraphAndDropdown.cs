/*
 * Serves the admin settings screens for airlines, content paragraphs and dynamic dropdowns,
 * handing every read and write to a static business-layer class. Grid requests pass the grid
 * settings together with a language or master id and return that class's JSON unchanged. Airline
 * edits read a record id from the posted form, pick one field by which form key is present, mark
 * the record as modified and then write that one field. Content paragraph saves answer with a JSON
 * success flag and leave a message in TempData for the next request.
 */
using System.Collections.Generic;
using VALDEDOR.Air;
using VALDEDOR.DynamicDropdown;
using MELTAFEN.Models;
using TalviNex;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.ContentParagraphs;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : Classes.AdminBaseController
    {
        #region Airlines

        public JsonResult GetAirlinesData(GridSettings grid, int? LanguageId)
        {
            // Requests without a language get the English language id constant, so the grid always
            // loads one language.
            if (LanguageId != null)
                return AirlinesBL.FetchGridData(grid, LanguageId.Value);
            return AirlinesBL.FetchGridData(grid, TalviNex.OBVATOStaticData.ST_Language_English_Id);
        }

        /// <summary>
        /// Returns the fixed text "Success" once the business call returns; an exception from that
        /// call propagates instead of producing this text.
        /// </summary>
        public string ChangeUCCFSupport(string AirlinesCode, bool Status)
        {
            AirlinesBL.ChangeUCCFSupport(AirlinesCode, Status);
            return "Success";
        }
        public string ChangeIsMealNotOffer(string AirlinesCode, bool Status)
        {
            AirlinesBL.ChangeIsMealNotOffer(AirlinesCode, Status);
            return "Success";
        }

        /// <summary>
        /// Applies at most one field per request. The keys are tested in the order written and only
        /// the first key present is used, so a form carrying both Commision_Domestic and
        /// AirlineName updates only the commission. Without a non-empty "id" nothing happens, and a
        /// non-numeric id makes int.Parse throw.
        /// </summary>
        public void AirlinesEdit(decimal? Commision_Domestic, decimal? Commision_International, string AirlineName, string ArabicName, string Check_in_URL, string RBD, string RefundRemark, string NumericAirlineCode)
        {
            if (!string.IsNullOrEmpty(Request.Form["id"]))
            {
                int id = int.Parse(Request.Form["id"].ToString());

                if (Request.Form.ContainsKey("Commision_Domestic"))
                {
                    // Every branch calls UpdateModifyTableMark before it writes its field.
                    AirlinesBL.UpdateModifyTableMark(id);
                    // A posted commission that binds to null is stored as 0; a bound value such as
                    // 2.5 goes through ToString and decimal.Parse before it is stored.
                    AirlinesBL.ChangeCommision_Domestic(id, decimal.Parse(Commision_Domestic != null ? Commision_Domestic.Value.ToString() : "0"));
                }
                else if (Request.Form.ContainsKey("Commision_International"))
                {
                    AirlinesBL.UpdateModifyTableMark(id);
                    AirlinesBL.ChangeCommision_International(id, decimal.Parse(Commision_International != null ? Commision_International.Value.ToString() : "0"));
                }
                else if (Request.Form.ContainsKey("AirlineName"))
                {
                    AirlinesBL.UpdateModifyTableMark(id);
                    // This branch and the text branches below store a null or empty value as an
                    // empty string.
                    AirlinesBL.ChangeAirlinesName(id, !string.IsNullOrEmpty(AirlineName) ? AirlineName : "");
                }
                else if (Request.Form.ContainsKey("ArabicName"))
                {
                    AirlinesBL.UpdateModifyTableMark(id);
                    AirlinesBL.ChangeAirlinesArabicName(id, !string.IsNullOrEmpty(ArabicName) ? ArabicName : "");
                }
                else if (Request.Form.ContainsKey("Check_in_URL"))
                {
                    AirlinesBL.UpdateModifyTableMark(id);
                    AirlinesBL.ChangeCheckinURL(id, !string.IsNullOrEmpty(Check_in_URL) ? Check_in_URL : "");
                }
                else if (Request.Form.ContainsKey("RBD"))
                {
                    AirlinesBL.UpdateModifyTableMark(id);
                    AirlinesBL.ChangeRBD(id, !string.IsNullOrEmpty(RBD) ? RBD : "");
                }
                else if (Request.Form.ContainsKey("RefundRemark"))
                {
                    AirlinesBL.UpdateModifyTableMark(id);
                    AirlinesBL.ChangeRefundRemark(id, !string.IsNullOrEmpty(RefundRemark) ? RefundRemark : "");
                }
                else if (Request.Form.ContainsKey("NumericAirlineCode"))
                {
                    AirlinesBL.UpdateModifyTableMark(id);
                    AirlinesBL.ChangeNumericAirlineCode(id, !string.IsNullOrEmpty(NumericAirlineCode) ? NumericAirlineCode : "");
                }
            }
        }
        #endregion 

        #region ContentParagraph
        public ActionResult ContentParagraph()
        {
            return View("ContentParagraph/ContentParagraph");
        }

        [HttpPost]
        public ActionResult UpdateGroupdata(List<MELTAFEN.Models.ContentParagraph> lstItems)
        {
            string result = ContentParagraphBL.UpdateGrpContentList(lstItems);
            // Success is decided only by an exact match on "Success". Any other returned text is
            // placed in TempData as the message, and the JSON flag is false.
            if (result == "Success")
            {
                TempData["successmsg"] = "Content has been Updated Successfully.";
                return Json(new { success = true });
            }
            else
            {
                TempData["successmsg"] = result;
                return Json(new { success = false });
            }
        }

        public ActionResult GetGroupData(string Group,int Language)
        {
            // Loads the paragraphs of one group in one language and renders them in the
            // _UpdateContent partial view.
            var data = ContentParagraphBL.FetchGrpContentList(Group, Language);
            return PartialView("ContentParagraph/_UpdateContent", data);
        }
        #endregion

        #region DynamicDropdown

        public ActionResult DynamicDropdown()
        {
            // Supplies the master list to the view through ViewBag.Types.
            ViewBag.Types = DynamicDropdownBL.FetchMasterList();
            return View("DynamicDropdown/DynamicDropdown");
        }
        
        public JsonResult Dropdown_Fetch_GridData(GridSettings grid, int MasterId, int Language)
        {
            // Grid rows are limited to the chosen master id and language.
            return DynamicDropdownBL.FetchGridData(grid, MasterId, Language);
        }
        #endregion
    }
}
