/*
 * Admin actions for a baggage-rule master list: listing, loading, adding, editing, deleting and
 * toggling rows through the BaggageMasterBL layer, plus a static routine that sends each row of an
 * uploaded table to the Sp_Supplier_Pobeda stored procedure. The save action first reduces the
 * From, To and Via country texts to two-letter codes, then either edits (nonzero BaggageMasterId)
 * or adds, with required-field checks that are skipped entirely when BrandedFareName is set. The
 * toggle actions fetch the stored row, change one flag and write the whole object back. Most
 * actions report outcome as strings or JSON strings rather than status codes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using MELTAFEN.Models;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : ZendeFen.Areas.Admin.Classes.AdminBaseController
    {
        /// <summary>
        /// Runs the stored procedure once per row of csvdt and returns a status text; any exception
        /// from parsing or the database ends the whole loop and yields "Failed", so rows already
        /// sent are not rolled back here.
        /// </summary>
        public static string FillSupplierLocationModel_Pobeda(DataTable csvdt)
        {
            try
            {
                string result = string.Empty;
                // result is reassigned on every row, so the returned text reflects only the last
                // row processed; an empty table skips the loop and returns string.Empty.
                foreach (DataRow rows in csvdt.Rows)
                {
                    // The six parameters must match the stored procedure's parameter names
                    // exactly; each row gets its own array because SqlParameter objects are
                    // created fresh per call.
                    SqlParameter[] arrParms = new SqlParameter[6];

                    string begindate = rows["BeginDate"].ToString();
                    // Convert.ToDateTime parses with the current culture; an empty or unparseable
                    // cell throws FormatException, which the outer catch turns into "Failed".
                    DateTime outbegindate = Convert.ToDateTime(begindate);

                    string enddate = rows["EndDate"].ToString();
                    DateTime outenddate = Convert.ToDateTime(enddate);

                    // A missing column in csvdt throws ArgumentException on the indexer, also
                    // reported as "Failed".
                    string departuredow = rows["DepartureDOW"].ToString();

                    string departurestation = rows["DepartureStation"].ToString();

                    string arrivalstation = rows["ArrivalStation"].ToString();

                    string flightNumber = rows["FlightNumber"].ToString();

                    arrParms[0] = new SqlParameter("@BeginDate", outbegindate);
                    arrParms[1] = new SqlParameter("@EndDate", outenddate);
                    arrParms[2] = new SqlParameter("@DepartureDOW", departuredow);
                    arrParms[3] = new SqlParameter("@DepartureStation", departurestation);
                    arrParms[4] = new SqlParameter("@ArrivalStation", arrivalstation);
                    arrParms[5] = new SqlParameter("@FlightNumber", flightNumber);

                    DataTable dt = new DataTable();
                    string returnvalue = string.Empty;
                    // The table returned by the procedure is read only for its first row's second
                    // column.
                    dt = ObbeMex.Air.TravelFusion.TravelFusionUtility.ExecuteDataTable("Sp_Supplier_Pobeda", CommandType.StoredProcedure, arrParms);


                    // A null or empty result table marks this row as failed, but a later
                    // successful row overwrites that text.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        result = "Success City Inserted And " + dt.Rows[0][1].ToString() + " City Updated";
                    }
                    else
                    {
                        result = "Failed";
                    }
                }
                return result;

            }
            catch
            {
                // Swallows every exception, so callers cannot tell a date-format error from a
                // database error.
                return "Failed";
            }
        }

        /// <summary>
        /// Serves the grid page; its data comes separately from GetBaggageMasterData.
        /// </summary>
        public ActionResult BaggageMaster()
        {
            return View("BaggageMaster/ManageBaggageMaster");
        }

        /// <summary>
        /// Hands the grid's paging and filter settings to the business layer, which builds the JSON
        /// response itself.
        /// </summary>
        public Microsoft.AspNetCore.Mvc.JsonResult GetBaggageMasterData(GridSettings grid)
        {
            return VALDEDOR.BaggageMasterBL.FetchGridData(grid);
        }

        /// <summary>
        /// Returns the add/edit partial; ViewBag.FlightSupplier is filled for both cases so the
        /// supplier dropdown always has data.
        /// </summary>
        public ActionResult ManageBaggageMaster(int BaggageMasterId)
        {
            ViewBag.FlightSupplier = VALDEDOR.ConfigSettingBL.GetActiveSupplier("Flight");
            // An id of 0 means a new record, so an empty model is bound to the form.
            if (BaggageMasterId == 0)
            {
                return PartialView("BaggageMaster/AddUpdateBaggageMaster", new MELTAFEN.Models.BaggageMaster());
            }

            else
            {
                MELTAFEN.Models.BaggageMaster objBaggageMaster = VALDEDOR.BaggageMasterBL.FetchById(BaggageMasterId);
                // Fields are copied one by one into a new instance, so only these listed
                // properties reach the form; a property not copied here shows as its default when
                // editing.
                MELTAFEN.Models.BaggageMaster objeditBaggageMaster = new MELTAFEN.Models.BaggageMaster();
                // ViewBag.BaggageMasterId is set only on edit, letting the view tell edit from
                // add.
                ViewBag.BaggageMasterId = objBaggageMaster.BaggageMasterId;
                objeditBaggageMaster.BaggageMasterId = objBaggageMaster.BaggageMasterId;
                objeditBaggageMaster.Supplier = objBaggageMaster.Supplier;
                objeditBaggageMaster.FromCountry = objBaggageMaster.FromCountry;
                objeditBaggageMaster.ToCountry = objBaggageMaster.ToCountry;
                objeditBaggageMaster.ViaCountry = objBaggageMaster.ViaCountry;
                objeditBaggageMaster.ConnectingAirlineCode = objBaggageMaster.ConnectingAirlineCode;
                objeditBaggageMaster.BaggageCode = objBaggageMaster.BaggageCode;
                objeditBaggageMaster.BaggageAllowance = objBaggageMaster.BaggageAllowance;
                objeditBaggageMaster.BaggagePrice = objBaggageMaster.BaggagePrice;
                objeditBaggageMaster.Currency = objBaggageMaster.Currency;
                objeditBaggageMaster.IsActive = objBaggageMaster.IsActive;
                objeditBaggageMaster.IsIncludedBaggage = objBaggageMaster.IsIncludedBaggage;
                objeditBaggageMaster.FareType = objBaggageMaster.FareType;
                objeditBaggageMaster.BrandedFareName = objBaggageMaster.BrandedFareName;
                objeditBaggageMaster.Meal = objBaggageMaster.Meal;
                objeditBaggageMaster.Seat = objBaggageMaster.Seat;
                objeditBaggageMaster.OtherService = objBaggageMaster.OtherService;
                return PartialView("BaggageMaster/AddUpdateBaggageMaster", objeditBaggageMaster);
            }

        }
        /// <summary>
        /// Normalises country fields, validates, then edits or adds; every outcome, including
        /// exceptions, is returned as a JSON string.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.HttpPost]
        public ActionResult ManageBaggageMaster(MELTAFEN.Models.BaggageMaster objBaggageMaster)
        {
            try
            {
                // A null value or one already two characters long is kept as is; anything else is
                // treated as autocomplete text like "Name (CODE)".
                if (objBaggageMaster.FromCountry != null && objBaggageMaster.FromCountry.Length != 2)
                {

                    // Example: "Delhi (IN)" has '(' at 6 and ')' at 9, so start is 7, the length
                    // is 2 and the value becomes "IN"; "India (IND)" yields "IND".
                    int start_select1 = objBaggageMaster.FromCountry.LastIndexOf("(") + 1;
                    int end_select1 = objBaggageMaster.FromCountry.LastIndexOf(")");

                    // Without '(' LastIndexOf gives -1, start becomes 0 and the field is left
                    // unchanged.
                    if (start_select1 > 0)
                    {
                        // If ')' is missing or precedes '(', the length is negative, Substring
                        // throws and the catch returns "error : ..." to the client.
                        string select1_value = objBaggageMaster.FromCountry.Substring(start_select1, end_select1 - start_select1);

                        // A three-letter code is looked up to its two-letter form; codes of any
                        // other length leave the field unchanged.
                        if (select1_value.Length == 3)
                        {
                            string countrycode = VALDEDOR.BaggageMasterBL.FetchCountryCode(select1_value);
                            objBaggageMaster.FromCountry = countrycode;
                        }
                        else if (select1_value.Length == 2)
                        {
                            objBaggageMaster.FromCountry = select1_value;
                        }
                    }
                }

                // Same extraction as FromCountry, applied to ToCountry.
                if (objBaggageMaster.ToCountry != null && objBaggageMaster.ToCountry.Length != 2)
                {

                    int start_select1 = objBaggageMaster.ToCountry.LastIndexOf("(") + 1;
                    int end_select1 = objBaggageMaster.ToCountry.LastIndexOf(")");

                    if (start_select1 > 0)
                    {
                        string select1_value = objBaggageMaster.ToCountry.Substring(start_select1, end_select1 - start_select1);

                        if (select1_value.Length == 3)
                        {
                            string countrycode = VALDEDOR.BaggageMasterBL.FetchCountryCode(select1_value);
                            objBaggageMaster.ToCountry = countrycode;
                        }
                        else if (select1_value.Length == 2)
                        {
                            objBaggageMaster.ToCountry = select1_value;
                        }
                    }
                }

                // Same extraction for ViaCountry, which no later check requires.
                if (objBaggageMaster.ViaCountry != null && objBaggageMaster.ViaCountry.Length != 2)
                {

                    int start_select1 = objBaggageMaster.ViaCountry.LastIndexOf("(") + 1;
                    int end_select1 = objBaggageMaster.ViaCountry.LastIndexOf(")");

                    if (start_select1 > 0)
                    {
                        string select1_value = objBaggageMaster.ViaCountry.Substring(start_select1, end_select1 - start_select1);

                        if (select1_value.Length == 3)
                        {
                            string countrycode = VALDEDOR.BaggageMasterBL.FetchCountryCode(select1_value);
                            objBaggageMaster.ViaCountry = countrycode;
                        }
                        else if (select1_value.Length == 2)
                        {
                            objBaggageMaster.ViaCountry = select1_value;
                        }
                    }
                }

                // A nonzero id means an existing record is updated; zero falls through to the add
                // path below.
                if (objBaggageMaster.BaggageMasterId != 0)
                {
                    // A branded fare name bypasses every required-field check and saves directly.
                    if (!string.IsNullOrEmpty(objBaggageMaster.BrandedFareName))
                    {
                        VALDEDOR.BaggageMasterBL.EditBaggageMaster(objBaggageMaster);
                        return Json("success");
                    }
                    else
                    {
                        if (objBaggageMaster.Supplier == null || objBaggageMaster.Supplier == "")
                        {
                            return Json("Please select Supplier.");
                        }

                        if (objBaggageMaster.FromCountry == null || objBaggageMaster.FromCountry == "")
                        {
                            // FromCountry may be empty only for the six En_Provider values listed
                            // here; Supplier is compared against each value's enum name string.
                            if (objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((25)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((12)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((13)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((15)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((16)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((14)))))
                            {
                                return Json("Please enter FromCountry.");
                            }
                        }
                        if (objBaggageMaster.ToCountry == null || objBaggageMaster.ToCountry == "")
                        {
                            if (objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((25)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((12)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((13)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((15)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((16)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((14)))))
                            {
                                return Json("Please enter ToCountry.");
                            }
                        }
                        if (objBaggageMaster.BaggageAllowance == null || objBaggageMaster.BaggageAllowance == "")
                        {
                            return Json("Please enter BaggageAllowance.");
                        }
                        if (objBaggageMaster.Currency == null || objBaggageMaster.Currency == "")
                        {
                            // Currency may be empty only for these five provider values on edit.
                            if (objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((12)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((13)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((15)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((16)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((14)))))
                            {
                                return Json("Please enter Currency.");
                            }
                        }

                        VALDEDOR.BaggageMasterBL.EditBaggageMaster(objBaggageMaster);
                        return Json("success");
                    }
                }
                // Add path: the same branded-fare bypass applies to new records.
                if (!string.IsNullOrEmpty(objBaggageMaster.BrandedFareName))
                {
                    VALDEDOR.BaggageMasterBL.Add(objBaggageMaster);
                    return Json("success");
                }
                else
                {
                    if (objBaggageMaster.Supplier == null || objBaggageMaster.Supplier == "")
                    {
                        return Json("Please select Supplier.");
                    }
                    if (objBaggageMaster.FromCountry == null || objBaggageMaster.FromCountry == "")
                    {
                        // On add, only two provider values may leave FromCountry and ToCountry
                        // empty, fewer than the edit path allows.
                        if (objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((25)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((12)))))
                        {
                            return Json("Please enter FromCountry.");
                        }
                    }
                    if (objBaggageMaster.ToCountry == null || objBaggageMaster.ToCountry == "")
                    {
                        if (objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((25)))) && objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((12)))))
                        {
                            return Json("Please enter ToCountry.");
                        }
                    }


                    if (objBaggageMaster.BaggageAllowance == null || objBaggageMaster.BaggageAllowance == "")
                    {
                        return Json("Please enter BaggageAllowance.");
                    }
                    if (objBaggageMaster.Currency == null || objBaggageMaster.Currency == "")
                    {
                        // On add, only one provider value may leave Currency empty.
                        if (objBaggageMaster.Supplier != Convert.ToString(((TalviNex.En_Provider)((12)))))
                        {
                            return Json("Please enter Currency.");
                        }
                    }

                    VALDEDOR.BaggageMasterBL.Add(objBaggageMaster);
                    return Json("success");
                }
            }
            catch (Exception ex)
            {
                // The exception message is sent to the client prefixed with "error : ".
                return Json("error : " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the text "true" on success or the exception message on failure, never a status
        /// code.
        /// </summary>
        public string DeleteBaggageMaster(int BaggageMasterId)
        {
            try
            {
                VALDEDOR.BaggageMasterBL.Delete(BaggageMasterId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Fetches the full record, flips IsActive and saves the whole object, so other fields are
        /// rewritten with their stored values.
        /// </summary>
        public string ChangeBaggageActivationStatus(int BaggageMasterId, bool status)
        {
            try
            {
                MELTAFEN.Models.BaggageMaster objBaggageMaster = VALDEDOR.BaggageMasterBL.FetchById(BaggageMasterId);
                objBaggageMaster.IsActive = status;
                VALDEDOR.BaggageMasterBL.EditBaggageMaster(objBaggageMaster);

                return "true";
            }
            catch (Exception ex)
            {
                // If the fetch yields no object, setting IsActive throws NullReferenceException
                // and ends here; the message is kept in TempData for the next request.
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }

        /// <summary>
        /// Same fetch-modify-save pattern as the activation toggle, changing only
        /// IsIncludedBaggage.
        /// </summary>
        public string ChangeIncludedBaggageStatus(int BaggageMasterId, bool status)
        {
            try
            {
                MELTAFEN.Models.BaggageMaster objBaggageMaster = VALDEDOR.BaggageMasterBL.FetchById(BaggageMasterId);
                objBaggageMaster.IsIncludedBaggage = status;
                VALDEDOR.BaggageMasterBL.EditBaggageMaster(objBaggageMaster);

                return "true";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }



        /// <summary>
        /// Autocomplete source for the country fields; its "Name (CODE)" texts are what the save
        /// action parses.
        /// </summary>
        public Microsoft.AspNetCore.Mvc.JsonResult BaggageGetLocationList(string term)
        {
            return VALDEDOR.Air.AirportBL.FetchLocationListCountryorCity(term);
        }
    }
}
