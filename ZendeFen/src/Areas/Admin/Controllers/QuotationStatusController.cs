/*
 * Admin-area endpoints for quotation statuses. The Index page and its grid are served here, along
 * with an add/edit partial form chosen by id, and save and delete actions. Save and delete return
 * plain strings rather than JSON models. Callers get "true" on success or the exception message on
 * failure, and delete also uses "used" and "false".
 */
using System;
using VALDEDOR.Quotation;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using Microsoft.AspNetCore.Mvc;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class QuotationStatusController : AdminBaseController
    {
        public ActionResult Index()
        {
            MELTAFEN.Models.QuotationStatus objQuotationStatus = new MELTAFEN.Models.QuotationStatus();
            return View(objQuotationStatus);
        }
        public JsonResult GetQuotationStatusData(GridSettings grid)
        {
            return QuotationBL.FetchQuotationStatusGridData(grid);
        }
        public ActionResult ManageQuotationStatus(int QuotationStatusId)
        {
            // An id of 0 gives an empty model for a new status, and any other id loads the stored
            // one.
            if (QuotationStatusId == 0)
            {
                MELTAFEN.Models.QuotationStatus objQuotationStatus = new MELTAFEN.Models.QuotationStatus();
                return PartialView("ManageQuotationStatus", objQuotationStatus);
            }
            else
            {
                MELTAFEN.Models.QuotationStatus objQuotationStatus = QuotationBL.FetchQuotationStatusById(QuotationStatusId);
                return PartialView("ManageQuotationStatus", objQuotationStatus);
            }
        }

        public string DeleteQuotationStatus(int QuotationStatusId)
        {
            try
            {
                // A status that any quotation still references is reported as "used" and is not
                // deleted.
                MELTAFEN.Models.QuotationMaster quotationMaster = QuotationBL.FetchQoutationByQuotationStatusId(QuotationStatusId);
                if (quotationMaster != null)
                    return "used";

                MELTAFEN.Models.QuotationStatus quotationStatus = QuotationBL.FetchQuotationStatusById(QuotationStatusId);
                // "false" means no status exists with this id.
                if (quotationStatus!= null)
                {
                    QuotationBL.DeleteQuotationStatus(QuotationStatusId);
                    return "true";
                }
                else
                {
                    return "false";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        public string SaveQuotationStatus(MELTAFEN.Models.QuotationStatus objQuotationStatus)
        {
            try
            {
                // Id 0 means the posted status is new and is inserted, while any other id updates
                // the existing row.
                if(objQuotationStatus.Id == 0)
                {
                    QuotationBL.InsertQuotationStatus(objQuotationStatus);
                }
                else
                {
                    QuotationBL.UpdateQuotationStatus(objQuotationStatus);
                }
                return "true";
            }
            catch (Exception ex)
            {
                // The exception message is returned in place of "true".
                return ex.Message.ToString();
            }
        }
    }
}
