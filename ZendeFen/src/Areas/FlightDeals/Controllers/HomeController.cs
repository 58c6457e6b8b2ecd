/*
 * Builds the flight deals page and its month-filtered deal list. Index fills a twelve-month picker
 * starting at the current month, prepares a default round-trip search departing from the
 * configured source city, keeps it in session under SessionAirSearch, and lists the active
 * round-trip flight deals with page meta tags. Search takes the posted search, picks one of the
 * picker's "month,year" values and a departure location, and returns only the deals departing from
 * that origin whose departure or return falls in that month. Both actions read deals through
 * FlightDealsBL.SelectActiveFlightDeals with the language id held in session under "LanguageId".
 */
using VALDEDOR;
using VALDEDOR.CMS;
using MELTAFEN;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZendeFen.Classes;
using ZendeFen.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
namespace ZendeFen.Areas.FlightDeals.Controllers
{
    [Area("FlightDeals")]
    public class HomeController : BaseController
    {
        /// <summary>
        /// Assigns the given context to the controller, so the Session and HttpContext reads in the
        /// actions below run against that context.
        /// </summary>
        public void InitializeController(HttpContext context)
        {
            this.ControllerContext.HttpContext = context;
        }
        public ActionResult Index()
        {
            ViewBag.FlightDealsActive = "active";
            ViewBag.Page = "FlightDeals";
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            List<SelectListItem> monthlist = new List<SelectListItem>();
            // The loop stops after twelve entries, and the counter wraps from 12 back to 1 while
            // the year goes up. Starting in month 11 of year Y, it gives 11,Y and 12,Y, then 1,Y+1
            // through 10,Y+1.
            for (int i = month; monthlist.Count() < 12; i++)
            {
                // Each Value has the form "month,year", for example "3,Y", which is the form
                // Search splits on the comma from SelectedMonth. The Text is the month name in the
                // current culture, followed by the year.
                monthlist.Add(new SelectListItem() { Value = i.ToString()+','+year.ToString(), Text = DateTimeFormatInfo.CurrentInfo.GetMonthName(i).ToString() +" "+ year.ToString() });
                if (i == 12)
                {
                    year = year + 1;
                    i = 0;
                }
            }
            ViewBag.MonthList = monthlist;

            TalviNex.FlightDeals.FlightDeals FlightDeal = new TalviNex.FlightDeals.FlightDeals();

            ViewBag.FlightClass = ZendeFen.Areas.Admin.Controllers.FlightController.FetchAirFareClass();

            string SourceCity = ObbeMex.Shared.Value("Default_SourceCity").ToString();
            string currencyDefault = ObbeMex.Shared.Value("Currency_Default");
            AirSearch objAirSearch = new AirSearch();
            objAirSearch.FareLocations = new List<FareLocation>();

            // The loop runs once, so the search gets exactly one fare location, and only its
            // departure is filled.
            for (int i = 0; i < 1; i++)
            {
                objAirSearch.FareLocations.Add(new FareLocation());
                if (i == 0 && !string.IsNullOrEmpty(SourceCity))
                {
                    string code = SourceCity;
                    // A value longer than three characters is read as "Name (ABC)", and the three
                    // characters after the last '(' are used. A value of three characters or fewer
                    // is used as the code itself.
                    if (SourceCity.Length > 3)
                    {
                        code = SourceCity.Substring((SourceCity.LastIndexOf('(')) + 1, 3);
                    }
                    objAirSearch.FareLocations[0].DepartureLocation = VALDEDOR.Air.AirportBL.FetchLocation(code);
                }


            }

            // There are three passenger slots, each with default values. Only the first gets a
            // quantity of 1.
            objAirSearch.PaxType = new PaxType[3];
            for (int i = 0; i <= 2; i++)
            {
                objAirSearch.PaxType[i] = new PaxType();
            }
            objAirSearch.PaxType[0].Qty = 1;

            FlightDeal.AirSearch = objAirSearch;
            objAirSearch.FlightType = (TalviNex.En_FlightType.RoundTrip).ToString();
            int totalPassenger = 0;
            int Adult = 0;
            foreach (PaxType x in objAirSearch.PaxType)
            {
                if (x.Type == En_PaxType.ADT)
                {
                    Adult = Adult + x.Qty;
                }
                totalPassenger = totalPassenger + x.Qty;
            }

            // The default search goes into session before the deals are loaded.
            SessionHelper.SetObjectAsJson(En_Session.SessionAirSearch.ToString(), objAirSearch);


            List<FlightDealsResult> FlightDealsList = new List<FlightDealsResult>();
            // A missing "LanguageId" session string converts to 0, since Convert.ToInt32 returns 0
            // for a null string.
            List<Sp_FlightDeals_Result> objFlightDeals = (new FlightDealsBL()).SelectActiveFlightDeals(Convert.ToInt32(HttpContext.Session.GetString("LanguageId")));
              foreach (Sp_FlightDeals_Result FD in objFlightDeals)
            {
                // The search's flight type was just set to RoundTrip, so only active round-trip
                // deals of service type "Flight" are listed.
                if (FD.ServiceType == "Flight" && FD.IsActive && FD.FlightType == objAirSearch.FlightType)
                {
                    FlightDealsResult TempFlightDealsResult = new FlightDealsResult();
                    TempFlightDealsResult.Title = FD.Title;
                    // Math.Round uses banker's rounding by default, so 12.5 becomes 12 and 13.5
                    // becomes 14.
                    TempFlightDealsResult.NetPrice = Math.Round(Convert.ToDecimal(FD.PriceBaseCurrency));
                    TempFlightDealsResult.Currency = currencyDefault;
                    TempFlightDealsResult.FlightType = FD.FlightType;
                    if (!string.IsNullOrEmpty(FD.Origin))
                    {
                        TempFlightDealsResult.Origin = FD.Origin;
                    }
                    if (!string.IsNullOrEmpty(FD.Destination))
                    {
                        TempFlightDealsResult.Destination = FD.Destination;
                    }
                    if (FD.DeptDate.HasValue)
                    {
                        TempFlightDealsResult.DepartureDate = FD.DeptDate.Value.ToString("dd-MM-yy");
                    }
                    else
                    {
                        TempFlightDealsResult.ReturnDate = string.Empty;
                    }
                    // Dates are shown as "dd-MM-yy". A deal with no stored return date gets an
                    // empty string.
                    if (FD.ReturnDate.HasValue)
                    {
                        TempFlightDealsResult.ReturnDate = FD.ReturnDate.Value.ToString("dd-MM-yy");
                    }
                    else
                    {
                        TempFlightDealsResult.ReturnDate = string.Empty;
                    }
                    TempFlightDealsResult.Image = FD.Image;
                    TempFlightDealsResult.IsActive = FD.IsActive;
                    TempFlightDealsResult.IsFeatured = FD.IsFeatured;
                    TempFlightDealsResult.SearchUrl = FD.SearchUrl;
                    TempFlightDealsResult.AmountFrom = FD.AmountFrom;
                    FlightDealsList.Add(TempFlightDealsResult);
                }
            }
            FlightDeal.FlightDealsList = FlightDealsList;

            vw_PortalSettings PortalSettingResult = new vw_PortalSettings();
            // This lookup uses the SessionLanguageId session key, not the "LanguageId" string used
            // for the deals. Each deals-specific meta value falls back to the general SEO value
            // when it is empty. With no settings row, the ViewBag meta values stay unset.
            PortalSettingResult = Cms_SettingBAL.FetchPortalSettingByLanguageId(Convert.ToInt32(HttpContext.Session.GetString(En_Session.SessionLanguageId.ToString())));
            if (PortalSettingResult != null)
            {
                ViewBag.MetaTitle = string.IsNullOrEmpty(PortalSettingResult.NomadFlightDeals_MetaTitle) ? PortalSettingResult.Seo_MetaTitle : PortalSettingResult.NomadFlightDeals_MetaTitle;
                ViewBag.MetaKeywords = string.IsNullOrEmpty(PortalSettingResult.NomadFlightDeals_MetaKeyword) ? PortalSettingResult.Seo_MetaKeyword : PortalSettingResult.NomadFlightDeals_MetaKeyword;
                ViewBag.MetaDescription = string.IsNullOrEmpty(PortalSettingResult.NomadFlightDeals_MetaDescription) ? PortalSettingResult.Seo_MetaDescription : PortalSettingResult.NomadFlightDeals_MetaDescription;
            }

            return View("Index", FlightDeal);
        }
        /// <summary>
        /// Whatever passenger data was posted is replaced by the same three slots as in Index, and
        /// the flight type is forced to RoundTrip. The posted FareLocations[0].DepartureLocation
        /// must be present, because it is read for every deal.
        /// </summary>
        public ActionResult Search(AirSearch objAirSearch)
        {
            TalviNex.FlightDeals.FlightDeals objFlightDeal = new TalviNex.FlightDeals.FlightDeals();

            ViewBag.FlightClass = ZendeFen.Areas.Admin.Controllers.FlightController.FetchAirFareClass();
            string SourceCity = ObbeMex.Shared.Value("Default_SourceCity").ToString();
            string  currencyDefault = ObbeMex.Shared.Value("Currency_Default");
            objAirSearch.PaxType = new PaxType[3];
            for (int i = 0; i <= 2; i++)
            {
                objAirSearch.PaxType[i] = new PaxType();
            }
            objAirSearch.PaxType[0].Qty = 1;

            objFlightDeal.AirSearch = objAirSearch;
            objAirSearch.FlightType = (TalviNex.En_FlightType.RoundTrip).ToString();
            int totalPassenger = 0;
            int Adult = 0;
            foreach (PaxType x in objAirSearch.PaxType)
            {
                if (x.Type == En_PaxType.ADT)
                {
                    Adult = Adult + x.Qty;
                }
                totalPassenger = totalPassenger + x.Qty;
            }

           

            List<FlightDealsResult> FlightDealsList = new List<FlightDealsResult>();
            List<Sp_FlightDeals_Result> objFlightDeals = (new FlightDealsBL()).SelectActiveFlightDeals(Convert.ToInt32(HttpContext.Session.GetString("LanguageId")));
            // For each deal, the origin code comes from the posted departure location. For "Name
            // (ABC)" it is the three characters after the first '(', giving "ABC". Without a '('
            // the whole string is used. The later match against the deal's Origin ignores case.
            foreach (Sp_FlightDeals_Result FD in objFlightDeals)
            {
                // Checking Selected Month & Departure Location against Date & Origin 
                string SelectedOrigin = objAirSearch.FareLocations[0].DepartureLocation.Contains('(') == true ? objAirSearch.FareLocations[0].DepartureLocation.Split('(')[1].Substring(0, 3) : objAirSearch.FareLocations[0].DepartureLocation;

                var TempDate = DateTime.Now;
                DateTime ReturnMonth = DateTime.Now;

                int Departuremonth = 0, Departureyear = 0, Returnmonth = 0, Returnyear = 0;

                // The departure month is taken from DeptDate if set, otherwise from now plus
                // AddDays. With neither value, month and year stay 0, so the deal can match only
                // through its return month.
                if (FD.DeptDate.HasValue )
                {
                    Departuremonth = FD.DeptDate.Value.Month;
                    Departureyear = FD.DeptDate.Value.Year;
                }
                else if (FD.AddDays.HasValue)
                {
                    TempDate = DateTime.Now.AddDays(Convert.ToInt32(FD.AddDays));
                    Departuremonth = TempDate.Month;
                    Departureyear = TempDate.Year;
                }
                else
                {
                    TempDate = DateTime.Now;
                }

                // The return month is taken from ReturnDate if set. Otherwise it is AddDaysDepa
                // days after DeptDate, or after the departure estimate from above. For example,
                // AddDays 10 and AddDaysDepa 7 give a return 17 days from now.
                if (FD.ReturnDate.HasValue)
                {
                    Returnmonth = FD.ReturnDate.Value.Month;
                    Returnyear = FD.ReturnDate.Value.Year;
                }
                else if (FD.AddDaysDepa.HasValue)
                {
                    if (FD.DeptDate.HasValue)
                    {
                         ReturnMonth = FD.DeptDate.Value.AddDays(Convert.ToInt32(FD.AddDaysDepa));
                        Returnmonth = ReturnMonth.Month;
                        Returnyear = ReturnMonth.Year;
                    }
                    else
                    {
                        ReturnMonth = TempDate.AddDays(Convert.ToInt32(FD.AddDaysDepa));
                        Returnmonth = ReturnMonth.Month;
                        Returnyear = ReturnMonth.Year;
                    }
                }
                else
                {
                    // Here AddDaysDepa is null, and Convert.ToInt32 turns null into 0. The return
                    // month is then the departure estimate's month, or the current month when no
                    // departure offset exists.
                    ReturnMonth = TempDate.AddDays(Convert.ToInt32(FD.AddDaysDepa));
                    Returnmonth = ReturnMonth.Month;
                    Returnyear = ReturnMonth.Year;
                }

              


                // With no SelectedMonth, no deal is added and the partial gets an empty list. A
                // deal matches when either its departure month or its return month equals the
                // chosen month and year.
                if (!string.IsNullOrEmpty(objAirSearch.SelectedMonth))
                {
                    string[] SelectedMonth = objAirSearch.SelectedMonth.Split(',');
                    if ((Convert.ToInt32(SelectedMonth[0]) == Departuremonth && Convert.ToInt32(SelectedMonth[1]) == Departureyear) || (Convert.ToInt32(SelectedMonth[0]) == Returnmonth && Convert.ToInt32(SelectedMonth[1]) == Returnyear))
                    {
                        if (FD.ServiceType == "Flight" && FD.IsActive && FD.FlightType == objAirSearch.FlightType && FD.Origin.ToLower() == SelectedOrigin.ToLower())
                        {
                            FlightDealsResult TempFlightDealsResult = new FlightDealsResult();
                            TempFlightDealsResult.Title = FD.Title;
                            TempFlightDealsResult.NetPrice = Math.Round(Convert.ToDecimal(FD.PriceBaseCurrency));
                            TempFlightDealsResult.Currency = currencyDefault;
                            TempFlightDealsResult.FlightType = FD.FlightType;
                            if (!string.IsNullOrEmpty(FD.Origin))
                            {
                                TempFlightDealsResult.Origin = FD.Origin;
                            }
                            if (!string.IsNullOrEmpty(FD.Destination))
                            {
                                TempFlightDealsResult.Destination = FD.Destination;
                            }
                            // The displayed dates are worked out again with the same rules.
                            // DateTime.Now is read again for AddDays, so the shown departure can
                            // differ slightly from the instant used for matching.
                            if (FD.DeptDate.HasValue)
                            {
                                TempFlightDealsResult.DepartureDate = FD.DeptDate.Value.ToString("dd-MM-yy");
                            }                           
                            else if (FD.AddDays.HasValue)
                            {
                                TempDate = DateTime.Now.AddDays(Convert.ToInt32(FD.AddDays));
                                TempFlightDealsResult.DepartureDate = TempDate.ToString("dd-MM-yy");
                            }
                            else
                            {
                                TempFlightDealsResult.DepartureDate = TempDate.ToString("dd-MM-yy");
                            }

                            if (FD.ReturnDate.HasValue)
                            {
                                TempFlightDealsResult.ReturnDate = FD.ReturnDate.Value.ToString("dd-MM-yy");
                            }
                            else if (FD.AddDaysDepa.HasValue)
                            {
                                if (FD.DeptDate.HasValue)
                                {
                                     ReturnMonth = FD.DeptDate.Value.AddDays(Convert.ToInt32(FD.AddDaysDepa));
                                }
                                else
                                {
                                    ReturnMonth = TempDate.AddDays(Convert.ToInt32(FD.AddDaysDepa));
                                }
                                // The return date is DeptDate or the departure estimate, plus
                                // AddDaysDepa.
                                TempFlightDealsResult.ReturnDate = ReturnMonth.ToString("dd-MM-yy");
                            }
                            else
                            {
                                // In this branch ReturnMonth still holds the value from the
                                // matching step, which is the departure estimate plus zero days.
                                TempFlightDealsResult.ReturnDate = ReturnMonth.ToString("dd-MM-yy");
                            }
                            TempFlightDealsResult.Image = FD.Image;
                            TempFlightDealsResult.IsActive = FD.IsActive;
                            TempFlightDealsResult.IsFeatured = FD.IsFeatured;
                            TempFlightDealsResult.SearchUrl = FD.SearchUrl;
                            TempFlightDealsResult.AmountFrom = FD.AmountFrom;
                            FlightDealsList.Add(TempFlightDealsResult);

                        }
                    }
                }

            }
            objFlightDeal.FlightDealsList = FlightDealsList;
            // The partial receives only the deal list, not the search, so it has no access to the
            // search object.
            return PartialView("_FlightDealsList", objFlightDeal.FlightDealsList);
        }
    }
}
