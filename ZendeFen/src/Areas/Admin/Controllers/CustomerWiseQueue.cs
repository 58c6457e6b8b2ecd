/*
 * Serves the admin pages for customer-wise queues: an index view, grid data, an add/edit form, and
 * endpoints that delete a queue or switch it on or off. All reading and saving goes through
 * CustomerWiseQueueBL, and the controller only picks views and shapes replies. A QueueId of zero
 * means a new record, both in the form and in the save action.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using VALDEDOR;
using MELTAFEN.Models;
using ZendeFen.Areas.Admin.Classes;
using TalviNex;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class CustomerWiseQueue : AdminBaseController
    {
        // GET: CustomerWiseQueue
        public IActionResult Index()
        {
            return View();
        }

        public JsonResult GetCustomerWiseQueueData(GridSettings grid)
        {
            return CustomerWiseQueueBL.FetchGridData(grid);
        }

        public ActionResult ManageCustomerWiseQueue(int QueueId)
        {
            List<string> Suppliers = new List<string>();
            // A supplier is offered only when its shared flag reads exactly "1". The TravelPort
            // flag adds the Galileo entry. If no flag matches, the view gets an empty list.
            if (ObbeMex.Shared.Value("Sabre_IsActive") == "1")
                Suppliers.Add(En_FlightSupplier.Sabre.ToString());
            if (ObbeMex.Shared.Value("TravelPort_IsActive") == "1")
                Suppliers.Add(En_FlightSupplier.Galileo.ToString());
            if (ObbeMex.Shared.Value("Amadeus_IsActive") == "1")
                Suppliers.Add(En_FlightSupplier.Amadeus.ToString());

            ViewBag.Supplier = Suppliers;

            // Zero opens a blank model for adding. Any other id loads the stored queue so the form
            // can edit it.
            if (QueueId == 0)
            {
                return View(new MELTAFEN.Models.CustomerWiseQueue());
            }
            else
            {
                MELTAFEN.Models.CustomerWiseQueue ObjCustomerWiseQueue = CustomerWiseQueueBL.FetchCustomerWiseQueueFromQueue(QueueId);
                return View(ObjCustomerWiseQueue);
            }
        }

        [HttpPost]
        public IActionResult ADDEditCustomerWiseQueue(MELTAFEN.Models.CustomerWiseQueue objCustomerWiseQueue)
        {
            try
            {
                // A nonzero id updates the queue and zero inserts one. Both redirect to Index on
                // success.
                if (objCustomerWiseQueue.QueueId != 0)
                {
                    CustomerWiseQueueBL.EditCustomerWiseQueue(objCustomerWiseQueue);
                    return RedirectToAction("Index", "CustomerWiseQueue");
                }
                else
                {
                    CustomerWiseQueueBL.AddCustomerWiseQueue(objCustomerWiseQueue);
                    return RedirectToAction("Index", "CustomerWiseQueue");
                }
            }
            catch (Exception ex)
            {
                // On failure the reply is a JSON string starting with "error : " instead of a
                // redirect.
                return Json("error : " + ex.Message);
            }
        }

        public string DeleteCustomerWiseQueue(int QueueId)
        {
            try
            {
                CustomerWiseQueueBL.DeleteCustomerWiseQueue(QueueId);
                // Replies with the text "true" on success and with the exception message
                // otherwise, so callers compare the returned text.
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        public string ChangeCustomerWiseQueueActivation(bool Status, int QueueId)
        {
            try
            {
                // Follows the same "true"-or-message reply as delete.
                CustomerWiseQueueBL.ChangeCustomerWiseQueueActivation(Status, QueueId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
    }
}
