/*
 * Three actions re-filter and re-price the flight search results held in session, and each renders
 * the "_ResultListing" partial of the Result view. FilterAirFare turns comma-separated query
 * values into an AirSearchFilter, saves it in session, and then filters, sorts and pages through
 * AirSearchBL. AddAgentFee2 and AddGrossTaxOnResult change fees on the cached results and then
 * re-apply the saved filter, so the listing keeps the user's current filters. They share session
 * keys for the filter, the result list, the selected flight, the USD currency rate and the
 * "amount"/"grosstaxamount" strings. Any exception is logged, and an empty view model is rendered.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR.Air;
using VALDEDOR.WebService;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Model;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZendeFen.Classes;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController : BaseController
    {
        #region FilterAirFare -- Get Filter Air Fare Result
        /// <summary>
        /// Builds the filter and returns page 1 of the filtered, sorted results; prices typed by
        /// the user are in display currency and are converted to the USD base before filtering.
        /// </summary>
        public ActionResult FilterAirFare(decimal FromPrice, decimal ToPrice, string SelectedAirlines,
            bool IsRefund, bool IsNonRefund, string SelectedAirports, string Prefered, string Suplier,
            bool IsInPolicy, bool IsOutPolicy, string SelectedStop, bool? IsAirlinesManageable = false,
            bool IsAirMatrixFilter = false, string AirMatrixAirlineWithStopList = null,
            string OneWayDepartureTime = "", string OneWayArrivalTime = "", string ReturnDepartureTime = "", string ReturnArrivalTime = "", string ViaAirports = "", string SelectedFlightNo = "")
        {
            AirSearchFilter asf = new AirSearchFilter();
            List<AirResult> objectAirResult = new List<AirResult>();
            AirSearch objAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
            // The session holds the display currency's value of one USD, and when it is missing
            // the rate is 1. For a rate of 3.75, FromPrice 375 becomes 100. A stored rate of 0
            // makes the divisions below throw, which the catch block logs.
            var CurrencyValueof1USD = HttpContext.Session.GetString(En_Session.currencyRateinUSD.ToString()) != null ? Convert.ToDecimal(HttpContext.Session.GetString(En_Session.currencyRateinUSD.ToString())) : 1;
            // This runs outside the try block, so the setting must be empty (read as 0) or an
            // integer string; only the value 1 turns on the travel-request ordering further down.
            var CheackCBRonFlight = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("MISC_CBRAsTravelRequest")) ? "0" : Shared.Value("MISC_CBRAsTravelRequest"));
            UserGroup objUsergroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
            var objFlightResult = new FlightResult_View_Model();
            try
            {
                // Filtering always starts the listing again at the first page.
                var pageNumber = 1;
                asf.FromPrice = FromPrice / CurrencyValueof1USD;
                asf.ToPrice = ToPrice / CurrencyValueof1USD;
                asf.Refundable = IsRefund;
                asf.IsInPolicy = IsInPolicy;
                asf.IsOutPolicy = IsOutPolicy;
                asf.NonRefundable = IsNonRefund;
                // A null nullable flag is treated as false.
                asf.IsAirlinesManageable = IsAirlinesManageable != null && (bool)IsAirlinesManageable;
                asf.IsAirMatrixFilter = IsAirMatrixFilter;
                // Each list input is split on commas only, with no trimming, so "AI, EK" yields
                // "AI" and " EK". An empty or null input leaves that filter list as
                // AirSearchFilter sets it by default.
                if (!string.IsNullOrEmpty(SelectedFlightNo))
                {
                    asf.FlightNo = SelectedFlightNo.Split(',').ToList();
                }
                if (!string.IsNullOrEmpty(SelectedAirlines))
                {
                    asf.AirlineList = SelectedAirlines.Split(',').ToList();
                }

                if (!string.IsNullOrEmpty(SelectedAirports))
                {
                    asf.AirportList = SelectedAirports.Split(',').ToList();
                }
                if (!string.IsNullOrEmpty(ViaAirports))
                {
                    asf.ViaAirportList = ViaAirports.Split(',').ToList();
                }

                if (!string.IsNullOrEmpty(Prefered))
                {
                    asf.Prefered = Prefered.Split(',').ToList();
                }
                if (!string.IsNullOrEmpty(Suplier))
                {
                    asf.SuplierList = Suplier.Split(',').ToList();
                }
                if (!string.IsNullOrEmpty(SelectedStop))
                {
                    asf.StopList = SelectedStop.Split(',').ToList();
                }
                if (!string.IsNullOrEmpty(AirMatrixAirlineWithStopList))
                {
                    asf.AirMatrixAirlineWithStop = AirMatrixAirlineWithStopList.Split(',').ToList();
                }
                // The time-window strings are copied as they are, and empty ones leave the
                // filter's own values.
                if (!string.IsNullOrEmpty(OneWayArrivalTime))
                {
                    asf.OneWayArrivalTime = OneWayArrivalTime;
                }
                if (!string.IsNullOrEmpty(OneWayDepartureTime))
                {
                    asf.OneWayDepartureTime = OneWayDepartureTime;
                }
                if (!string.IsNullOrEmpty(ReturnDepartureTime))
                {
                    asf.ReturnDepartureTime = ReturnDepartureTime;
                }

                if (!string.IsNullOrEmpty(ReturnArrivalTime))
                {
                    asf.ReturnArrivalTime = ReturnArrivalTime;
                }

                // The filter is saved before filtering so the fee actions can read it back later
                // and re-apply it.
                SessionHelper.SetObjectAsJson(En_Session.AirSearchFilter.ToString(), asf);
                objectAirResult = AirSearchBL.FilterAirFare(asf);


                // One of three default orders is chosen by portal settings, and the preference
                // setting wins when both are "1".
                if (Shared.Value("MISC_DefaultSortingbyPrefer") == "1")
                {
                    // The second sort re-sorts the whole list, and because LINQ sorting is stable,
                    // ties keep the first sort's order. The result is PreferedNo descending, then
                    // NetPrice ascending.
                    objectAirResult = objectAirResult.OrderBy(c => c.NetPrice).OrderByDescending(c => c.PreferedNo).ToList();
                }
                else if (Shared.Value("MISC_DefaultSortingbyFlightSTOP") == "1")
                {
                    // Sorts by the stop count of the first leg, which assumes every result has at
                    // least one AirResultFromTo entry.
                    objectAirResult = objectAirResult.OrderBy(f => f.AirResultFromTo[0].Stops).ToList();
                }
                else
                {
                    objectAirResult = objectAirResult.OrderBy(c => c.NetPrice).ToList();
                }



                // When any result is in policy, this replaces the order above: false sorts before
                // true, so non-out-of-policy results come first, each group ordered by NetPrice.
                // For example, in-policy 500 and 300 with out-of-policy 100 gives 300, 500, 100.
                if (objectAirResult.Any(x => x.Is_InPolicy))
                {
                    objectAirResult = objectAirResult.OrderBy(c => c.Is_OutPolicy).ThenBy(c => c.NetPrice).ToList();
                }

                // Builds the sort dropdown from every name in En_FlightSortOrderColumn, with the
                // label taken from the resource key "Flight.Result.Sort." plus that name.
                List<SelectListItem> SortCoum = new List<SelectListItem>();
                List<string> Sortingtype = new List<string>();
                Sortingtype = System.Enum.GetNames(typeof(En_FlightSortOrderColumn)).ToList();
                SortCoum = Sortingtype.Select(s => new SelectListItem()
                {
                    Text = Resources.GetResourceString("Flight.Result.Sort." + s),
                    Value = s
                }).ToList();

                ViewBag.SortCoum = SortCoum;

                // Corporate groups CRT and CRC on a search tied to a travel request get a fixed
                // order by first-leg stops, then departure time. This runs last, so it overrides
                // both the default and the policy order.
                if (objUsergroup != null && !string.IsNullOrEmpty(objUsergroup.GroupType))
                {
                    if (objUsergroup.GroupType == "CRT" || objUsergroup.GroupType == "CRC")
                    {
                        if (CheackCBRonFlight == 1)
                        {
                            // objAirSearch comes from session, and if it is missing this line
                            // throws; the catch block then logs it.
                            if (objAirSearch.SAPTravelRequestID != 0)
                            {
                                objectAirResult = objectAirResult.OrderBy(f => f.AirResultFromTo[0].Stops).ThenBy(f => f.AirResultFromTo[0].DepartureDateTime).ToList();
                            }
                        }
                    }
                }


                // Pages the sorted list at page 1.
                objFlightResult = AirSearchBL.ResultPaging(objectAirResult, pageNumber);
            }
            catch (Exception ex)
            {
                // The error is logged and objFlightResult stays the empty model created above, so
                // the partial renders with no results.
                Log.Error("FilterAirFare", ex);
            }

            return RenderPartialView("Result", "_ResultListing", objFlightResult);

        }
        #endregion
        #region AddAgentFee2 -- To Add Agent fee
        /// <summary>
        /// Applies an agent fee through AirSubAgentFeeBL, caches the re-sorted list, and re-renders
        /// the listing; txtdata is the raw amount text kept in session as "amount".
        /// </summary>
        public ActionResult AddAgentFee2(decimal AgentFee, string Opration, string txtdata)
        {
            List<AirResult> objList = new List<AirResult>();
            var objFlightResult = new FlightResult_View_Model();
            try
            {
                var objVATDetail = new VATDetail();
                var ObjPS = VALDEDOR.PortalSettingsBL.PortalSettings_User("");
                // VAT settings come from session when present, and otherwise a new VATDetail is
                // used.
                if (SessionHelper.GetObjectFromJson<VATDetail>(En_Session.VATDetails.ToString()) != null)
                {
                    objVATDetail = SessionHelper.GetObjectFromJson<VATDetail>(En_Session.VATDetails.ToString());
                }
                // The fee calculation produces the result list itself and takes only the amount
                // and the operation; how it sources the results happens inside that call.
                objList = AirSubAgentFeeBL.CalculateAgentFeelevel1(AgentFee, Opration);
                objList = objList.OrderBy(c => c.NetPrice).ToList();
                // The fee-adjusted list, sorted by NetPrice, is saved as the current results
                // before VAT is applied to the in-memory list.
                SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objList);
                if (objVATDetail.IsVatActive)
                {
                    AirServiceRuleBL.AirResultPage_ApplyVatinAF(objList);
                }
                // "amount" is always overwritten, with an empty string when no text was sent, so
                // no earlier value remains.
                if (!string.IsNullOrEmpty(txtdata))
                {
                    HttpContext.Session.SetString("amount", txtdata);
                }
                else
                {
                    HttpContext.Session.SetString("amount", "");
                }
                // When a filter was saved by FilterAirFare, its output replaces objList, so the
                // listing reflects the saved filter rather than the plain NetPrice order above.
                if (SessionHelper.GetObjectFromJson<AirSearchFilter>(En_Session.AirSearchFilter.ToString()) != null)
                {
                    objList = AirSearchBL.FilterAirFare(SessionHelper.GetObjectFromJson<AirSearchFilter>(En_Session.AirSearchFilter.ToString()));
                }
                objFlightResult = AirSearchBL.ResultPaging(objList);
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddAgentFee2 AgentFee: " + AgentFee + " Opration: " + Opration + $" and txtdata: {txtdata}", ex);
            }
            return RenderPartialView("Result", "_ResultListing", objFlightResult);
        }
        #endregion
        #region AddGrossTaxOnResult -- To add Gross tax on Result Page
        /// <summary>
        /// This Function is Used to Add Gross Tax on Result Page
        /// </summary>
        public ActionResult AddGrossTaxOnResult(decimal GrossFee, string Opration, string txtdata)
        {
            // The result list and the selected flight are read separately from session, and either
            // may be null; each is updated only when present.
            List<AirResult> objList = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.AirResult.ToString());
            AirResult objResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.SelectedFlight.ToString());
            UserGroup objusergroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
            var objFlightResult = new FlightResult_View_Model();
            try
            {
                var CurrencyValueof1USD = HttpContextHelper.Current.Session.GetString(En_Session.currencyRateinUSD.ToString()) != null ? Convert.ToDecimal(HttpContextHelper.Current.Session.GetString(En_Session.currencyRateinUSD.ToString())) : 1;
                if (objList != null)
                {
                    foreach (AirResult obj in objList)
                    {
                        // GrossTax starts as the raw fee and is converted to USD only when the
                        // operation is "+" or "-", the fee is above zero, and a rate is stored.
                        // GrossFee 50 at rate 5 gives 10; any other operation keeps 50.
                        decimal GrossTax = GrossFee;
                        decimal TotalNetAmt = 0;
                        // Baggage, cabin baggage, ancillary and seat amounts are added to NetPrice
                        // only in the in-house agent branch below.
                        decimal BaggageAmt = 0;
                        if (obj.TotalBaggageAmt != 0)
                        {
                            BaggageAmt = obj.TotalBaggageAmt;
                        }
                        decimal CabinBaggageAmt = 0;
                        if (obj.TotalCabinBaggageAmt != 0)
                        {
                            CabinBaggageAmt = obj.TotalCabinBaggageAmt;
                        }
                        decimal ANVCAmt = 0;
                        if (obj.ANVCPrice != 0)
                        {
                            ANVCAmt = obj.ANVCPrice;
                        }
                        decimal SeatsAmt = 0;
                        if (obj.SeatsPrice != 0)
                        {
                            SeatsAmt = obj.SeatsPrice;
                        }
                        if (Opration == "+" || Opration == "-")
                        {
                            if (GrossFee > 0)
                            {
                                if (HttpContextHelper.Current.Session.GetString(En_Session.currencyRateinUSD.ToString()) != null)
                                {
                                    GrossTax = GrossFee / CurrencyValueof1USD;
                                }
                            }
                        }
                        // Every result records the operation and fee; for users who are not
                        // in-house agents, this is the only change and NetPrice is left as it was.
                        obj.GrossTaxOpration = Opration;
                        obj.GrossTaxFee = GrossTax;
                        // For in-house agents, each adult, child and infant price is rebuilt from
                        // its original parts. Example: OrginalGrossServiceFee 10, bank charge 2,
                        // markup 5, discount 1 gives service fee 16. With EquivPrice 100 and
                        // TaxFee 20, TotalPrice is 136, and with GrossTax 10 and PaxQty 2,
                        // NetPrice is 292.
                        if (objusergroup != null && objusergroup.InhouseAgent == true)
                        {
                            // Price entries with any other PaxType are skipped and add nothing to
                            // the total.
                            foreach (PriceInfo objPriceInfo in obj.PriceInfo.Where(c => c.PaxType == En_PaxType.ADT.ToString() || c.PaxType == En_PaxType.CNN.ToString() || c.PaxType == En_PaxType.INF.ToString()))
                            {
                                objPriceInfo.GrossServiceFee = objPriceInfo.OrginalGrossServiceFee + objPriceInfo.OfflinePaxBankCharge;
                                objPriceInfo.OrginalServiceFee = objPriceInfo.OrginalGrossServiceFee + objPriceInfo.MarkupFee + objPriceInfo.OfflinePaxBankCharge - objPriceInfo.AutoDiscount;
                                objPriceInfo.ServiceFee = objPriceInfo.OrginalServiceFee;
                                objPriceInfo.TotalPrice = objPriceInfo.EquivPrice + objPriceInfo.TaxFee + objPriceInfo.ServiceFee;
                                objPriceInfo.NetPrice = (objPriceInfo.TotalPrice + GrossTax) * objPriceInfo.PaxQty;
                                objPriceInfo.SubAgentFee = GrossTax;
                                TotalNetAmt += objPriceInfo.NetPrice;
                            }
                            // The flight NetPrice is the sum of the per-passenger net prices plus
                            // the extras. GrossTaxFee is then zeroed because the fee is already
                            // inside NetPrice and held in SubAgentFee.
                            TotalNetAmt = TotalNetAmt + BaggageAmt + CabinBaggageAmt + SeatsAmt + ANVCAmt;
                            obj.NetPrice = TotalNetAmt;
                            obj.GrossTaxFee = 0;
                        }

                    }

                    // Same ordering rules as FilterAirFare, so the cached list keeps the default
                    // order after repricing.
                    if (Shared.Value("MISC_DefaultSortingbyPrefer") == "1")
                    {
                        objList = objList.OrderBy(c => c.NetPrice).OrderByDescending(c => c.PreferedNo).ToList();
                    }
                    else if (Shared.Value("MISC_DefaultSortingbyFlightSTOP") == "1")
                    {
                        objList = objList.OrderBy(f => f.AirResultFromTo[0].Stops).ToList();
                    }
                    else
                    {
                        objList = objList.OrderBy(c => c.NetPrice).ToList();
                    }
                    if (objList.Any(x => x.Is_InPolicy))
                    {
                        objList = objList.OrderBy(c => c.Is_OutPolicy).ThenBy(c => c.NetPrice).ToList();
                    }
                    // The repriced, sorted list replaces the cached results.
                    SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objList);
                }
                // The selected flight gets the same calculation so its price matches its entry in
                // the list.
                if (objResult != null)
                {
                    decimal GrossTax = GrossFee;
                    decimal TotalNetAmt = 0;
                    decimal BaggageAmt = 0;
                    if (objResult.TotalBaggageAmt != 0)
                    {
                        BaggageAmt = objResult.TotalBaggageAmt;
                    }
                    decimal CabinBaggageAmt = 0;
                    if (objResult.TotalCabinBaggageAmt != 0)
                    {
                        CabinBaggageAmt = objResult.TotalCabinBaggageAmt;
                    }
                    decimal ANVCAmt = 0;
                    if (objResult.ANVCPrice != 0)
                    {
                        ANVCAmt = objResult.ANVCPrice;
                    }
                    decimal SeatsAmt = 0;
                    if (objResult.SeatsPrice != 0)
                    {
                        SeatsAmt = objResult.SeatsPrice;
                    }
                    if (Opration == "+" || Opration == "-")
                    {
                        if (GrossFee > 0)
                        {
                            if (HttpContextHelper.Current.Session.GetString(En_Session.currencyRateinUSD.ToString()) != null)
                            {
                                GrossTax = GrossFee / CurrencyValueof1USD;
                            }
                        }
                    }
                    objResult.GrossTaxOpration = Opration;
                    objResult.GrossTaxFee = GrossTax;
                    if (objusergroup != null && objusergroup.InhouseAgent == true)
                    {
                        foreach (PriceInfo objPriceInfo in objResult.PriceInfo.Where(c => c.PaxType == En_PaxType.ADT.ToString() || c.PaxType == En_PaxType.CNN.ToString() || c.PaxType == En_PaxType.INF.ToString()))
                        {
                            objPriceInfo.GrossServiceFee = objPriceInfo.OrginalGrossServiceFee + objPriceInfo.OfflinePaxBankCharge;
                            objPriceInfo.OrginalServiceFee = objPriceInfo.OrginalGrossServiceFee + objPriceInfo.MarkupFee + objPriceInfo.OfflinePaxBankCharge - objPriceInfo.AutoDiscount;
                            objPriceInfo.ServiceFee = objPriceInfo.OrginalServiceFee;
                            objPriceInfo.TotalPrice = objPriceInfo.EquivPrice + objPriceInfo.TaxFee + objPriceInfo.ServiceFee;
                            objPriceInfo.NetPrice = (objPriceInfo.TotalPrice + GrossTax) * objPriceInfo.PaxQty;
                            objPriceInfo.SubAgentFee = GrossTax;
                            TotalNetAmt += objPriceInfo.NetPrice;
                        }
                        TotalNetAmt = TotalNetAmt + BaggageAmt + CabinBaggageAmt + SeatsAmt + ANVCAmt;
                        objResult.NetPrice = TotalNetAmt;
                        objResult.GrossTaxFee = 0;
                    }
                    // Saved back so later steps read the repriced selected flight.
                    SessionHelper.SetObjectAsJson(En_Session.SelectedFlight.ToString(), objResult);
                }
                // "amount" is updated only for in-house agents, while "grosstaxamount" is always
                // set below, to an empty string when there is no text.
                if (objusergroup != null && objusergroup.InhouseAgent == true)
                {
                    if (!string.IsNullOrEmpty(txtdata))
                    {
                        HttpContext.Session.SetString("amount", txtdata);
                    }
                    else
                    {
                        HttpContext.Session.SetString("amount", "");
                    }
                }
                if (!string.IsNullOrEmpty(txtdata))
                {
                    HttpContext.Session.SetString("grosstaxamount", txtdata);
                }
                else
                {
                    HttpContext.Session.SetString("grosstaxamount", "");
                }


                // As in AddAgentFee2, a saved filter replaces objList with the filtered output.
                // Otherwise the list sorted above is paged directly.
                if (SessionHelper.GetObjectFromJson<AirSearchFilter>(En_Session.AirSearchFilter.ToString()) != null)
                {
                    objList = AirSearchBL.FilterAirFare(SessionHelper.GetObjectFromJson<AirSearchFilter>(En_Session.AirSearchFilter.ToString()));
                }
                objFlightResult = AirSearchBL.ResultPaging(objList);
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddAgentFee2 AgentFee: " + GrossFee + " Opration: " + Opration + $" and txtdata: {txtdata}", ex);
            }
            return RenderPartialView("Result", "_ResultListing", objFlightResult);
        }
        #endregion
    }
}
