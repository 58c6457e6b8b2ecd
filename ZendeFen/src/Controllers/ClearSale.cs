/*
 * Sends a payment to ClearSaleBL by logging in and, when a token comes back, passing the posted
 * input with it. Any exception is recorded in the "pg_parameters" session dictionary, and every
 * path then redirects to PaymentGateway's Service action.
 */
using Microsoft.AspNetCore.Mvc;
using TalviNex.SabreWebservices;
using System;
using System.Collections.Generic;

namespace ZendeFen.Controllers
{
    public class ClearSale : Controller
    {
        public IActionResult Payment(clearpay input)
        {
            try
            {
                var logindetail = VALDEDOR.Payment.ClearSaleBL.login();
                // A null login or an empty token sends nothing and records no failure.
                if (logindetail != null && !string.IsNullOrEmpty(logindetail.TokenValue ))
                {
                    VALDEDOR.Payment.ClearSaleBL.SendReservation(logindetail.TokenValue, input);
                }

            } 
            catch (Exception ex)
            {
                Dictionary<string, object> _dict = new Dictionary<string, object>();
                // An existing dictionary is reused, so earlier payment values stay and only
                // ClearSaleStatus and ClearErrorMessage are overwritten.
                if (STPSessionHelper.SessionHelper.GetObjectFromJson<Dictionary<string, object>>("pg_parameters") != null)
                {
                    _dict = STPSessionHelper.SessionHelper.GetObjectFromJson<Dictionary<string, object>>("pg_parameters");
                }
                _dict["ClearSaleStatus"] = "Fail";
                _dict["ClearErrorMessage"] = ex.Message;
                STPSessionHelper.SessionHelper.SetObjectAsJson("pg_parameters", _dict);
            }
            return RedirectToAction("Service", "PaymentGateway");
        }
    }
}
