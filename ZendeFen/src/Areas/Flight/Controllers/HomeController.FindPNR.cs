/*
 * Looks up a PNR by last name or by phone number through AirSearchBL and answers with JSON holding
 * a Success flag and either the PNR or an ErrorMessage; both actions follow the same steps.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using VALDEDOR.WebService;
using ZendeFen.Classes;
using System;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController : BaseController
    {
        public JsonResult FindPNRFromLastName(string lastName)
        {
            try
            {
                var PNR = string.Empty;
                // A null or empty last name skips the lookup, so PNR stays empty and the reply is
                // "Record not found."
                if (!string.IsNullOrEmpty(lastName))
                {
                    PNR = AirSearchBL.SearchPNRFromLastName(lastName);
                }
                // A null or empty result from the lookup is treated the same as no match.
                if(!string.IsNullOrEmpty(PNR))
                {
                    return Json(new { Success = true, PNR });
                }
                return Json(new { Success = false, ErrorMessage = "Record not found." });
            }
            catch (Exception ex)
            {

                // Any exception from the lookup is reported as Success false with the exception's
                // message rather than an error status.
                return Json(new { Success = false, ErrorMessage = ex.Message });
            }
        }

        public JsonResult FindPNRFromPhonenumber(string Phonenumber)
        {
            try
            {
                var PNR = string.Empty;
                if (!string.IsNullOrEmpty(Phonenumber))
                {
                    // Same flow as the last-name search; only the lookup call differs.
                    PNR = AirSearchBL.SearchPNRFromPhonenumber(Phonenumber);
                }
                if (!string.IsNullOrEmpty(PNR))
                {
                    return Json(new { Success = true, PNR });
                }
                return Json(new { Success = false, ErrorMessage = "Record not found." });
            }
            catch (Exception ex)
            {

                return Json(new { Success = false, ErrorMessage = ex.Message });
            }
        }
    }
}
