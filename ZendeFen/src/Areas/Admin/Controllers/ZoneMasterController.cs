/*
 * Serves the admin zone pages: a grid fed by ZoneMasterBL, a partial form where a zone's countries
 * are picked from checkboxes, and save, delete and lookup actions. A zone's countries travel as
 * one comma-separated string; ManageZone splits it to tick the boxes and FetchZoneDetailById
 * returns it unchanged. Errors go to TempData with a redirect to Index, or, for DeleteZone, come
 * back as the message text.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class ZoneMasterController : AdminBaseController
    {
        #region ------------------------------ VIEW --------------------------------

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Grid settings pass straight to ZoneMasterBL, which returns the JSON for the grid.
        /// </summary>
        public JsonResult FetchGridData(GridSettings grid)
        {
            return ZoneMasterBL.FetchGridData(grid);
        }

        /// <summary>
        /// Returns whatever string ZoneMasterBL.Delete gives, or the exception message on failure,
        /// so the caller always receives text.
        /// </summary>
        public string DeleteZone(int ZoneId)
        {
            try
            {
                return ZoneMasterBL.Delete(ZoneId);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Any failure while loading sends the user back to the zone list with the message in
        /// TempData.
        /// </summary>
        public ActionResult ManageZone(int ZoneId)
        {
            try
            {
                ZoneMaster objZone;
                // ZoneId 0 builds an empty zone with no boxes ticked; both branches build the
                // checkbox list from the English-language countries.
                if (ZoneId == 0)
                {
                    objZone = new ZoneMaster();
                    List<Country> objCountry = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
                    ViewBag.Country = Helper.GetCountryCheckBoxList(null, "Country", objCountry);
                }
                else
                {

                    objZone = ZoneMasterBL.FetchZoneMasterById(ZoneId);

                    List<Country> objCountry = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
                    // The stored Country value is split on commas, e.g. "4,9,12" gives the
                    // selected list 4, 9 and 12.
                    List<string> selectedCountry = objZone.Country.Split(',').ToList();
                    ViewBag.Country = Helper.GetCountryCheckBoxList(selectedCountry, "Country", objCountry);


                }
                return PartialView("ManageZone", objZone);
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("Index", "ZoneMaster");
            }
        }
        #endregion

        #region------------------------- POST ------------------------

        public ActionResult SaveZone(ZoneMaster objZone)
        {
            try
            {
                // Nothing is saved, and no message is set, when the name or the country list is
                // missing; the action still redirects to Index.
                if (objZone.ZoneName != null && objZone.Country != null)
                {
                    if (objZone.ZoneId == 0)
                    {
                        ZoneMasterBL.Insert(objZone);
                        TempData["successmsg"] = "Zone Successfully Added";
                    }
                    else
                    {
                        ZoneMasterBL.Update(objZone);
                        TempData["successmsg"] = "Zone Successfully Updated";
                    }
                }
                return RedirectToAction("Index", "ZoneMaster");
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("Index", "ZoneMaster");
            }
        }

        /// <summary>
        /// An unknown id returns an empty string instead of null.
        /// </summary>
        public string FetchZoneDetailById(int ZoneId)
        {
            ZoneMaster objZone = ZoneMasterBL.FetchZoneMasterById(ZoneId);
            if (objZone != null)
            {
                return objZone.Country;
            }
            return "";
        }
        #endregion
    }
}
