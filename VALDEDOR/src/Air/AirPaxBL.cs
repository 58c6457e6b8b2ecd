/*
 * Runs a stored procedure that searches passengers with PNR by the given text for the session's
 * user and active air engine, and returns each row's Result as a JSON list.
 */
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using System;
using System.Linq;
using MELTAFEN.Data;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
namespace VALDEDOR.Air
{
    public class AirPaxBL
    {
        public JsonResult FetchPaxListWithPNR(string searchtext)
        {
            // A missing session key yields 0, because Convert.ToInt32 maps null to 0.
            int LoggedinBy = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()));
            int AirEngineId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.GetActiveAirEngine.ToString()));
            using (STPEntities SE = new STPEntities())
            {
                // ToList runs the query here, while the context is still open inside the using
                // block.
                return new JsonResult(SE.Usp_Air_ListPaxWithPNR(searchtext, LoggedinBy, AirEngineId).Select(s => s.Result).AsQueryable().ToList());
            }
        }
    }
}
