/*
 * Builds the flight deals page from one provider search whose results are matched against the
 * active deals. Index runs a one-way search from the configured default origin. Search runs the
 * same flow for a posted search and returns only the deals partial view. Each action hands a
 * CompositeAirClass to SearchKiwi on a worker thread, polls until that thread ends, and then reads
 * the results the thread left in the shared object. The search and its results are saved to
 * session before each active "Flight" deal whose flight type matches the search is turned into a
 * DealsResult with a price in base-currency terms.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZendeFen.Classes;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using MELTAFEN.Models;
using VALDEDOR.Air;
using ZendeFen.Areas.Flight.Controllers;

namespace ZendeFen.Areas.Deals.Controllers
{
    [Area("Deals")]
    public class HomeController : BaseController
    {

        /// <summary>
        /// Replaces the HttpContext on ControllerContext, so later reads of HttpContext and Session
        /// in this controller go to the given context.
        /// </summary>
        public void InitializeController(Microsoft.AspNetCore.Http.HttpContext context)
        {
            this.ControllerContext.HttpContext = context;
        }

        /// <summary>
        /// Carrier passed as the single thread-start argument. The caller writes the search and
        /// context before starting the thread and reads listResult after the thread ends.
        /// </summary>
        internal class CompositeAirClass
        {
            public AirSearch objSearch;
            public Microsoft.AspNetCore.Http.HttpContext ContextRef;
            /// <summary>
            /// Starts as an empty list, so callers that read it after a failed or skipped search
            /// get an empty collection.
            /// </summary>
            public List<AirResult> listResult = new List<AirResult>();
            public ProviderError objProviderError = new ProviderError();
            public string ObjRQ = "";
        }
        /// <summary>
        /// Thread body for the provider search. It takes the CompositeAirClass as object and writes
        /// results back into it instead of returning them.
        /// </summary>
        private static void SearchKiwi(object Obj)
        {
            try
            {
                CompositeAirClass objClass = Obj as CompositeAirClass;
                // Returns without touching listResult when the argument is missing or incomplete,
                // which leaves the caller with the initial empty list.
                if (objClass == null || objClass.ContextRef == null || objClass.objSearch == null) return;

                string Response = "";
                // Multi-city searches are skipped here and yield no results.
                if (objClass.objSearch.FlightType != En_FlightType.MultiCity.ToString())
                {
                    Response = ObbeMex.Air.Kiwi.AirSearchWS.DealsSearchRequest(objClass.objSearch);
                    if (Response != null)
                        objClass.listResult = ObbeMex.Air.Kiwi.AirSearchWS.DealsToAirResult(Response, objClass.objSearch);
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, because an exception escaping a worker
                // thread would not reach the waiting action. The caller then sees whatever
                // listResult held when the failure happened.
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogicLayer
                           , System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.Kiwi.ToString()), true);
            }
        }
        public ActionResult Index()
        {
            try
            {
                ViewBag.DealsActive = "active";
                ViewBag.Page = "Deals";

                int year = DateTime.Now.Year;
                int month = DateTime.Now.Month;
                List<SelectListItem> MonthList = new List<SelectListItem>();
                // Builds twelve "month,year" entries starting at the current month. For example,
                // starting at month 11 of year Y gives 11,Y and 12,Y. Month is then set to 0 and
                // incremented to 1 with year Y+1, continuing to 10,Y+1.
                while (MonthList.Count() < 12)
                {
                    MonthList.Add(new SelectListItem() { Value = month.ToString() + "," + year.ToString(), Text = DateTimeFormatInfo.CurrentInfo.GetMonthName(month).ToString() + " " + year.ToString() });
                    if (month == 12)
                    {
                        year = year + 1;
                        month = 0;
                    }
                    month = month + 1;
                }
                ViewBag.MonthList = MonthList;

                vw_PortalSettings objPortalSettings = new vw_PortalSettings();
                objPortalSettings = VALDEDOR.CMS.Cms_SettingBAL.FetchPortalSettingByLanguageId(Convert.ToInt32(HttpContext.Session.GetString(En_Session.LanguageId.ToString())));
                if (objPortalSettings != null)
                {
                    // Each deals-specific meta value falls back to the general SEO value when it
                    // is null or empty.
                    ViewBag.MetaTitle = string.IsNullOrEmpty(objPortalSettings.Deals_MetaTitle) ? objPortalSettings.Seo_MetaTitle : objPortalSettings.Deals_MetaTitle;
                    ViewBag.MetaKeywords = string.IsNullOrEmpty(objPortalSettings.Deals_MetaKeyword) ? objPortalSettings.Seo_MetaKeyword : objPortalSettings.Deals_MetaKeyword;
                    ViewBag.MetaDescription = string.IsNullOrEmpty(objPortalSettings.Deals_MetaDescription) ? objPortalSettings.Seo_MetaDescription : objPortalSettings.Deals_MetaDescription;
                }

                TalviNex.Deals.Deals objDeals = new TalviNex.Deals.Deals();
                ViewBag.FlightClass = Areas.Admin.Controllers.FlightController.FetchAirFareClass();

                // The setting is expected to look like "Name (ABC)". When it is longer than three
                // characters, the three characters after the last '(' are taken as the code, so
                // "Springfield (ABC)" gives "ABC". A value of three characters or fewer is used as
                // is.
                string txtOrigin = ObbeMex.Shared.Value("Default_SourceCity").ToString();
                #region Search
                string defCurrency = ObbeMex.Shared.Value("Currency_Default");
                string strJSONSearch = "";
                AirSearch objAirSearch = new AirSearch();
                //Deafult source city
                objAirSearch.FareLocations = new List<FareLocation>();
                // The loop runs once, so the search has exactly one fare location, with only its
                // departure set.
                for (int i = 0; i < 1; i++)
                {

                    objAirSearch.FareLocations.Add(new FareLocation());
                    if (i == 0)
                    {
                        if (!string.IsNullOrEmpty(txtOrigin))
                        {
                            string ocity = txtOrigin;
                            if (txtOrigin.Length > 3)
                            {
                                ocity = txtOrigin.Substring((txtOrigin.LastIndexOf('(') + 1), 3);
                            }
                            objAirSearch.FareLocations[0].DepartureLocation = AirportBL.FetchLocation(ocity);
                        }
                    }
                }
                // Pax slots are always replaced with three fresh entries, and only the first gets
                // a quantity of 1.
                objAirSearch.PaxType = new PaxType[3];
                for (int i = 0; i <= 2; i++)
                {
                    objAirSearch.PaxType[i] = new PaxType();
                }
                objAirSearch.PaxType[0].Qty = 1;
                
                objDeals.AirSearch = objAirSearch;
                // Set after objDeals.AirSearch is assigned, which is fine because both refer to
                // the same object.
                objAirSearch.FlightType = En_FlightType.One_Way.ToString();

                int iTotalPax = 0;
                int iTotalAdt = 0;
                // The adult total depends on the Type each new PaxType carries. If no slot is
                // ADULT, iTotalAdt stays 0 and the provider search below is not started.
                foreach (PaxType objPax in objAirSearch.PaxType)
                {
                    if (objPax.Type == En_PaxType.ADULT)
                        iTotalAdt += objPax.Qty;
                    iTotalPax += objPax.Qty;
                }

                SessionHelper.SetObjectAsJson(En_Session.SearchAir.ToString(), objAirSearch);

                List<AirResult> Result = new List<AirResult>();
                bool IsKIWIActive = false;
                string ActiveProviders = ObbeMex.Shared.Value("Kiwi_IsActive");

                CompositeAirClass comp = new CompositeAirClass()
                {
                    ContextRef = HttpContextHelper.Current,
                    objSearch = objAirSearch
                };
                Thread KIWI = new Thread(new ParameterizedThreadStart(SearchKiwi));
                // The search starts only when the setting is exactly "1", the flight type is
                // neither open-jaw nor multi-city, and there is at least one adult.
                if (ActiveProviders == "1" && comp.objSearch.FlightType != En_FlightType.OpenJaw.ToString() && comp.objSearch.FlightType != En_FlightType.MultiCity.ToString() && iTotalAdt > 0)
                {
                    IsKIWIActive = true;
                    KIWI.Priority = ThreadPriority.Highest;
                    KIWI.Start(comp);
                }

                // Polls once a second until the worker ends. The loop body runs before the first
                // check, so the action waits at least one second even when the thread was never
                // started.
                do
                {
                    Thread.Sleep(1000);
                } while (KIWI.IsAlive);

                // Read only after the polling loop, once the worker has stopped writing to comp.
                if(comp.listResult != null)
                {
                    Result.AddRange(comp.listResult);
                }
                


                // Results are stored in session whether or not any were found.
                SessionHelper.SetObjectAsJson(En_Session.SearchAirResult.ToString(), Result);

                #endregion

                List<DealsResult> _DealsList = new List<DealsResult>();

                List<Sp_Deals_Result> _listDeals;
                _listDeals = new DealsBL().SelectActiveDeals(Convert.ToInt32(HttpContext.Session.GetString("LanguageId")));
                foreach (Sp_Deals_Result Deals in _listDeals)
                {
                    // A deal is considered only when at least one result has a leg, the deal is an
                    // active "Flight" deal, and its flight type matches the search. Here the
                    // search type is always One_Way.
                    if (Result.Any(s=>s.AirResultFromTo.Count()>0) && Deals.ServiceType == "Flight" && Deals.IsActive && Deals.FlightType == objAirSearch.FlightType)
                    {
                        // For each deal destination, picks the result whose first leg arrives
                        // there with the earliest arrival time, and breaks ties by the lowest
                        // NetPrice. Results with no legs are skipped.
                        AirResult _result = Result.Where(c => c.AirResultFromTo.Count() > 0 && c.AirResultFromTo.FirstOrDefault().ArrivalLocation == Deals.Destination).OrderBy(c => c.AirResultFromTo.FirstOrDefault().ArrivalDateTime).ThenBy(c => c.NetPrice).FirstOrDefault();

                        if (_result != null)
                        {
                            DealsResult DealFlights = new DealsResult();
                            decimal ConversionRate = 1;
                            DealFlights.Title = Deals.Title;

                            // Uses the currency of the first PriceInfo entry as the source for the
                            // conversion rate.
                            ConversionRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(_result.PriceInfo.FirstOrDefault().Currency);

                            // The product is rounded to a whole unit with decimal Math.Round,
                            // which rounds midpoints to even. For example, 100 × 0.85 gives 85,
                            // and 12.5 gives 12.
                            DealFlights.NetPrice = Math.Round(Convert.ToDecimal(_result.NetPrice * ConversionRate));

                            // Labels the price with the configured default currency rather than
                            // the result's own currency.
                            DealFlights.Currency = defCurrency;
                            if (objAirSearch.FlightType == En_FlightType.One_Way.ToString())
                            {
                                DealFlights.FlightType = "R";
                            }
                            else
                            {
                                DealFlights.FlightType = "O";
                            }
                            DealFlights.Origin = _result.AirResultFromTo.FirstOrDefault().DepartureLocation;
                            DealFlights.Destination = _result.AirResultFromTo.FirstOrDefault().ArrivalLocation;
                            // Dates are shown as two-digit day, month and year, for example
                            // "05-03-25".
                            DealFlights.DepartureDate = Convert.ToDateTime(_result.AirResultFromTo.FirstOrDefault().DepartureDateTime).ToString("dd-MM-yy");
                            // A second leg supplies the return date. Single-leg results get an
                            // empty return date.
                            if (_result.AirResultFromTo.Count > 1)
                            {
                                DealFlights.ReturnDate = _result.AirResultFromTo[1].DepartureDateTime.ToString("dd-MM-yy");
                            }
                            else
                            {
                                DealFlights.ReturnDate = string.Empty;
                            }

                            DealFlights.Image = Deals.Image;
                            _DealsList.Add(DealFlights);
                        }
                    }
                }
                objDeals.DealsList = _DealsList;
                return View("Index", objDeals);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Runs the deals flow for a posted search and returns only the list partial. Unlike Index,
        /// it keeps the posted flight type and locations, so the deal filter below compares against
        /// that type.
        /// </summary>
        public ActionResult Search(AirSearch objAirSearch)
        {
            TalviNex.Deals.Deals objDeals = new TalviNex.Deals.Deals();
            string defCurrency = ObbeMex.Shared.Value("Currency_Default");
            // Called before the pax slots below are replaced.
            SessionHelper.SetObjectAsJson(En_Session.SearchAir.ToString(), objAirSearch);
            // Overwrites any posted passenger data with three fresh slots, the first having a
            // quantity of 1.
            objAirSearch.PaxType = new PaxType[3];
            for (int i = 0; i <= 2; i++)
            {
                objAirSearch.PaxType[i] = new PaxType();
            }
            objAirSearch.PaxType[0].Qty = 1;

            int iTotalPax = 0;
            int iTotalAdt = 0;
            foreach (PaxType objPax in objAirSearch.PaxType)
            {
                if (objPax.Type == En_PaxType.ADULT)
                    iTotalAdt += objPax.Qty;
                iTotalPax += objPax.Qty;
            }
            List <AirResult> Result = new List<AirResult>();
            bool IsKIWIActive = false;
            string ActiveProviders = ObbeMex.Shared.Value("Kiwi_IsActive");

            CompositeAirClass comp = new CompositeAirClass()
            {
                ContextRef = HttpContextHelper.Current,
                objSearch = objAirSearch
            };
            Thread KIWI = new Thread(new ParameterizedThreadStart(SearchKiwi));
            // Same start conditions as in Index: setting "1", a type other than open-jaw or
            // multi-city, and at least one adult.
            if (ActiveProviders == "1" && comp.objSearch.FlightType != En_FlightType.OpenJaw.ToString() && comp.objSearch.FlightType != En_FlightType.MultiCity.ToString() && iTotalAdt > 0)
            {
                IsKIWIActive = true;
                KIWI.Priority = ThreadPriority.Highest;
                KIWI.Start(comp);
            }

            // As in Index, waits at least one second and then until the worker has ended.
            do
            {
                Thread.Sleep(1000);
            } while (KIWI.IsAlive);

            if (comp.listResult != null)
            {
                Result.AddRange(comp.listResult);
            }

            // Saved even when empty, replacing earlier session results.
            SessionHelper.SetObjectAsJson(En_Session.SearchAirResult.ToString(), Result);


            List<DealsResult> _DealsList = new List<DealsResult>();

            List<Sp_Deals_Result> _listDeals;
            // Active deals are fetched for the language id stored in session, converted with
            // Convert.ToInt32.
            _listDeals = new DealsBL().SelectActiveDeals(Convert.ToInt32(HttpContext.Session.GetString("LanguageId")));
            foreach (Sp_Deals_Result Deals in _listDeals)
            {
                if (Result.Any(s => s.AirResultFromTo.Count() > 0) && Deals.ServiceType == "Flight" && Deals.IsActive && Deals.FlightType == objAirSearch.FlightType)
                {
                    // Picks the result whose first leg arrives at the deal destination earliest,
                    // with ties broken by the lowest NetPrice.
                    AirResult _result = Result.Where(c => c.AirResultFromTo.FirstOrDefault().ArrivalLocation == Deals.Destination).OrderBy(c => c.AirResultFromTo.FirstOrDefault().ArrivalDateTime).ThenBy(c => c.NetPrice).FirstOrDefault();

                    if (_result != null)
                    {
                        DealsResult DealFlights = new DealsResult();
                        decimal ConversionRate = 1;

                        ConversionRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(_result.PriceInfo.FirstOrDefault().Currency);

                        // Converts with the rate for the first PriceInfo currency and rounds to a
                        // whole unit, with midpoints going to even.
                        DealFlights.NetPrice = Math.Round(Convert.ToDecimal(_result.NetPrice * ConversionRate));

                        DealFlights.Currency = defCurrency;
                        DealFlights.Title = Deals.Title;
                        if (objAirSearch.FlightType == En_FlightType.One_Way.ToString())
                        {
                            DealFlights.FlightType = "R";
                        }
                        else
                        {
                            DealFlights.FlightType = "O";
                        }
                        DealFlights.Origin = _result.AirResultFromTo.FirstOrDefault().DepartureLocation;
                        DealFlights.Destination = _result.AirResultFromTo.FirstOrDefault().ArrivalLocation;
                        DealFlights.DepartureDate = Convert.ToDateTime(_result.AirResultFromTo.FirstOrDefault().DepartureDateTime).ToString("dd-MM-yy");
                        // The return date comes from the second leg when present and is otherwise
                        // empty.
                        if (_result.AirResultFromTo.Count > 1)
                        {
                            DealFlights.ReturnDate = _result.AirResultFromTo[1].DepartureDateTime.ToString("dd-MM-yy");
                        }
                        else
                        {
                            DealFlights.ReturnDate = string.Empty;
                        }
                        DealFlights.Image = Deals.Image;
                        _DealsList.Add(DealFlights);
                    }
                }
            }
            objDeals.DealsList = _DealsList;

            // Returns only the deal rows, for the "_DealsList" partial.
            return PartialView("_DealsList", objDeals.DealsList);
        }
        
    }
}
