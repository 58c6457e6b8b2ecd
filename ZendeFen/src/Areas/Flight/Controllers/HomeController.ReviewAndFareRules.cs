/*
 * Controller actions for the flight review step: the review page, baggage prices re-checked
 * against a saved quotation, agent fee and flexi fare updates, and fare rule retrieval. Review
 * reads the selected flight result from session, trims passenger price rows when no baggage
 * amounts are present, and re-prices quoted baggage when the result came from a quotation. It
 * writes the result back to session so later actions on the page work on the adjusted copy. The
 * agent fee and flexi fare actions delegate to the business layer and re-render one shared
 * partial. The fare rule actions fetch rules into server-side state first, then return a status
 * string or render a view of the active rules.
 */
#region using
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using VALDEDOR.Quotation;
using System.Collections.Generic;
using ZendeFen.Classes;
using TalviNex;
using TalviNex.TripBasket;
using TalviNex.Model;
using STPSessionHelper;
using TalviNex.SabreWebservices;
using Microsoft.AspNetCore.Http;
using VALDEDOR.Air;
using Microsoft.AspNetCore.Mvc;
#endregion
namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Show Review
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public ActionResult Review(int Id)
        {
            // Requires a selected flight result in session, because its members are read below
            // without a null check.
            var result = SessionHelper.GetObjectFromJson<AirResult>(En_Session.SelectedFlightResult.ToString());
            TripBasket tripbasket = SessionHelper.GetObjectFromJson<TripBasket>(En_Session.TicketBasket.ToString());
            // With no trip basket in session, stale PNR records from an earlier booking are
            // dropped so the review starts without them.
            if (tripbasket == null)
            {
                HttpContextHelper.Current.Session.Remove(En_Session.SessionPNRRecords.ToString());
            }
            result.BagAmount = result.BagAmount != null ? result.BagAmount : null;
            result.BagAmount1 = result.BagAmount1 != null ? result.BagAmount1 : null;
            result.PreSelectedBagCode = result.PreSelectedBagCode != null ? result.PreSelectedBagCode : null;
            result.PreSelectedBagCode1 = result.PreSelectedBagCode1 != null ? result.PreSelectedBagCode1 : null;
            // When neither leg has a checked-bag amount, price rows whose PaxType equals the INF
            // value are removed and the baggage flag is cleared.
            if (result.BagAmount == null && result.BagAmount1 == null)
            {
                result.PriceInfo = result.PriceInfo.Where(c => c.PaxType !=En_PaxType.INF.ToString()).ToArray();
                result.IsBaggae = false;
            }
            result.CabinBagAmount = result.CabinBagAmount != null ? result.CabinBagAmount : null;
            result.CabinBagAmount1 = result.CabinBagAmount1 != null ? result.CabinBagAmount1 : null;
            result.PreSelectedCabinBagCode = result.PreSelectedCabinBagCode != null ? result.PreSelectedCabinBagCode : null;
            result.PreSelectedCabinBagCode1 = result.PreSelectedCabinBagCode1 != null ? result.PreSelectedCabinBagCode1 : null;
            // Same pattern for cabin bags, except that the rows removed here are those whose
            // PaxType equals the CHD value.
            if (result.CabinBagAmount == null && result.CabinBagAmount1 == null)
            {
                result.PriceInfo = result.PriceInfo.Where(c => c.PaxType != En_PaxType.CHD.ToString()).ToArray();
                result.IsCabinBaggae = false;
            }
            // A positive QuotationDetailId means the result was opened from a saved quote, so
            // quoted baggage is compared with current prices.
            if (result.QuotationDetailId > 0)
            {
                result = setQuotationBaggagePrice(result);
            }
            // Marks the booking flow as being at step "3" before the view is rendered.
            UpdateStep(En_Session.SessionStep.ToString(), "3");
            // Saving the adjusted result back to session lets the agent fee, flexi fare and fare
            // rule calls below see the trimmed and re-priced data.
            SessionHelper.SetObjectAsJson(En_Session.SelectedFlightResult.ToString(), result);
            return RenderView("Reviews", "Review", result);
        }
        #region " Update BaggagePrice Amount if Baggage has Chnaged "
        /// <summary>
        /// Update BaggagePrice Amount if Baggage has Chnaged For Quote
        /// </summary>
        /// <param name="objAirResult"></param>
        /// <returns></returns>
        public AirResult setQuotationBaggagePrice(AirResult objAirResult)
        {
            // Re-applies the baggage chosen in a quotation to the current result and flags any
            // price change. A missing quotation returns the input unchanged.
            MELTAFEN.Models.QuotationDetails objQuotationDetails = QuotationBL.FetchQuotationDetailById(objAirResult.QuotationDetailId);
            List<decimal> updateBaggageFee = null;
            // j is the position of an entry within the quoted baggage string, passed to
            // CalculateBaggageToggle as the baggage index for the leg.
            int j = 0;
            if (objQuotationDetails != null)
            {
                decimal BaggagePrice;
                BaggagePrice = 0;
                // Flight_ExtraBagDetail holds outbound baggage as '#'-separated
                // "description@price" entries, e.g. "20KG@35#30KG@50" gives two entries with j = 0
                // and 1.
                if (!string.IsNullOrEmpty(objQuotationDetails.Flight_ExtraBagDetail))
                {
                    if (objAirResult.AirResultFromTo != null)
                    {
                        if (objAirResult.AirResultFromTo[0].listExtraServices != null)
                        {
                            updateBaggageFee = new List<decimal>();
                            // This list is taken from the result as it was on entry; replacing
                            // objAirResult inside the loop does not change which list is searched.
                            List<Air_ExtraService> BaggageArray = objAirResult.AirResultFromTo[0].listExtraServices;
                            string[] baggage = objQuotationDetails.Flight_ExtraBagDetail.Split('#');
                            foreach (string item in baggage)
                            {
                                // Each entry must contain '@', or indexing [1] throws. An
                                // unparseable price leaves BaggagePrice at 0, so that entry is
                                // skipped.
                                decimal.TryParse(item.Split('@')[1], out BaggagePrice);
                                if (BaggagePrice > 0)
                                {
                                    // Matches the quoted description against the leg's extra
                                    // services by exact string equality, taking the first match.
                                    Air_ExtraService FareRules = BaggageArray.Where(b => b.Description == item.Split('@')[0]).FirstOrDefault();
                                    if (FareRules != null)
                                    {
                                        // E.g. quoted 35 but current Amount 40: the message is
                                        // left in session for the review page and the toggle uses
                                        // the current service.
                                        if (FareRules.Amount != BaggagePrice)
                                        {
                                            HttpContext.Session.SetString("QuoteReviewMessage", "Baggage Price has changed for quoted option");
                                            BaggagePrice = FareRules.Amount;
                                        }
                                        // CalculateBaggageToggle returns the result that replaces
                                        // objAirResult, so later entries and the return leg work
                                        // on its output rather than on the result passed in. Leg 0
                                        // is the outbound.
                                        objAirResult = AirSubAgentFeeBL.CalculateBaggageToggle(FareRules.Description, FareRules.SSRcode, 0, j);
                                    }
                                }
                                // j advances for every entry, including skipped ones, so the index
                                // always equals the entry's position in the string.
                                j++;
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(objQuotationDetails.Flight_ExtraBagDetail1))
                {
                    // Index restarts at 0 for the return leg's own baggage string.
                    j = 0;
                    // The return leg is handled only when the result has at least two legs; leg 1
                    // is passed to the toggle below.
                    if (objAirResult.AirResultFromTo.Count >= 2)
                    {
                        if (objAirResult.AirResultFromTo[1].listExtraServices != null)
                        {
                            updateBaggageFee = new List<decimal>();
                            List<Air_ExtraService> BaggageArray = objAirResult.AirResultFromTo[1].listExtraServices;
                            string[] baggage = objQuotationDetails.Flight_ExtraBagDetail1.Split('#');
                            foreach (string item in baggage)
                            {
                                decimal.TryParse(item.Split('@')[1], out BaggagePrice);
                                if (BaggagePrice > 0)
                                {
                                    Air_ExtraService FareRules = BaggageArray.Where(b => b.Description == item.Split('@')[0]).FirstOrDefault();
                                    if (FareRules != null)
                                    {
                                        if (FareRules.Amount != BaggagePrice)
                                        {
                                            HttpContext.Session.SetString("QuoteReviewMessage", "Baggage Price has changed for quoted option");
                                            BaggagePrice = FareRules.Amount;
                                        }
                                        objAirResult = AirSubAgentFeeBL.CalculateBaggageToggle(FareRules.Description, FareRules.SSRcode, 1, j);
                                    }
                                }
                                j++;
                            }
                        }
                    }
                }
            }
            return objAirResult;
        }
        #endregion
        /// <summary>
        /// AddAgendFee3
        /// </summary>
        /// <param name="AgentFee"></param>
        /// <param name="Id"></param>
        /// <param name="Opration"></param>
        /// <param name="txtdata"></param>
        /// <returns></returns>
        public ActionResult AddAgendFee3(decimal AgentFee, int Id, string Opration,string txtdata)
        {
            AirResult result = new AirResult();
            try
            {

                  // Recalculates the agent fee at level 0 for the given operation and returns the
                  // updated result that the partial renders.
                  result = AirSubAgentFeeBL.CalculateAgentFeelevel2(AgentFee, 0, Opration);
                // The raw text the user entered is kept in session under "amount", separate from
                // the parsed AgentFee.
                HttpContext.Session.SetString("amount", txtdata);

                VATDetail objvatdetail = new VATDetail();
                var objPortalSettings = VALDEDOR.PortalSettingsBL.PortalSettings_User("");
                // VAT settings come from session; without them the default VATDetail is used and
                // VAT is applied only if its IsVatActive is true.
                if (SessionHelper.GetObjectFromJson<VATDetail>(En_Session.SessionVATDetail.ToString()) != null)
                {
                    objvatdetail = SessionHelper.GetObjectFromJson<VATDetail>(En_Session.SessionVATDetail.ToString());
                }
                    if (objvatdetail.IsVatActive)
                    {
                        // Applies VAT to the agent fee on the freshly calculated result before
                        // rendering.
                        VALDEDOR.Air.AirServiceRuleBL.AirResult_ApplyVatinAF(result);
                    }
            }
            catch (Exception e)
            {
                
            }
            // Exceptions are swallowed, so on failure the partial renders whatever result holds,
            // an empty AirResult if the fee calculation threw.
            return RenderPartialView("Reviews", "_AddAgentFee", result);
        }
        /// <summary>
        /// AddFlexiFare in AgentFee
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="status"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public ActionResult AddFlexiFare(int Id, bool status, int index)
        {
            AirResult result = new AirResult();
            try
            {
                // Outbound flexi fare on or off for the given option index; on an exception the
                // partial renders an empty AirResult.
                result = AirSubAgentFeeBL.AddFlexiFare(Id, status, index);
            }
            catch (Exception e)
            {

            }
            return RenderPartialView("Reviews", "_AddAgentFee", result);
        }
        /// <summary>
        /// AddreturnFlexiFare in AgentFee
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="status"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public ActionResult AddreturnFlexiFare(int Id, bool status, int index)
        {
            AirResult result = new AirResult();
            try
            {
                // Return-leg version of AddFlexiFare, rendering the same partial with the same
                // empty-result behaviour on failure.
                result = AirSubAgentFeeBL.AddreturnFlexiFare(Id, status, index);
            }
            catch (Exception e)
            {

            }
            return RenderPartialView("Reviews", "_AddAgentFee", result);
        }
        /// <summary>
        /// FareRule in Result
        /// </summary>
        /// <param name="AirResultFromToIndex"></param>
        /// <param name="FlightIndex"></param>
        /// <param name="RQType"></param>
        /// <returns></returns>
        public string SetFareRules(int AirResultFromToIndex, string FlightIndex, string RQType)
        {
            try
            {
                // Loads rules for one leg and flight of the session result before penalties are
                // extracted by the following call.
                AirFareRulesBL.FetchRules(AirResultFromToIndex, FlightIndex, RQType);
                FetchFareRules("PENALTIES");
                // Callers get "Success" or, from the catch block, a role-dependent error message,
                // both as plain strings.
                return "Success";
            }
            catch (Exception ex)
            {
                return ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.WebMethodError, MethodBase.GetCurrentMethod(), new Exception(SabreServiceException(ex))));
            }
        }

        public JsonResult FatchTripDetailsList(string CityCode, string ReturnType, string SaprateBy)
        {
            string Arr_Dest_Name = "";
            bool Result = false;
            try
            {
                // Resolves a city code to a localized name, formatted by ReturnType and SaprateBy.
                Arr_Dest_Name = Resources.GetCityNameByLanguage(CityCode, ReturnType, SaprateBy,false);

                 if (!string.IsNullOrEmpty(Arr_Dest_Name))
                {
                    // Result is true only for a non-empty name, e.g. an unknown code giving ""
                    // returns Success = true, Result = false, Msg = "".
                    Result = true;
                }

             }
            catch (Exception ex)
            {
                // Success = false is returned only when resolving the name threw.
                return Json(new { Success = false, Result =false,Msg = ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.WebMethodError, MethodBase.GetCurrentMethod(), new Exception(SabreServiceException(ex)))) });
            }
            return Json(new { Success = true, Result = Result, Msg = Arr_Dest_Name });
        }
        /// <summary>
        /// FareRule in ResultList
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="AirResultFromToIndex"></param>
        /// <param name="FlightIndex"></param>
        /// <returns></returns>
        public string SetFareRulesForList(int Id, int AirResultFromToIndex, string FlightIndex)
        {
            try
            {
                // Unlike SetFareRules, the result is loaded by its Id from the search results
                // rather than taken from the session selection.
                AirResult result = VALDEDOR.WebService.AirSearchBL.FetchByAirResultId(Id, true);
                AirFareRulesBL.FetchRulesForList(result, AirResultFromToIndex, FlightIndex);
                FetchFareRules("PENALTIES");
                return "Success";
            }
            catch (Exception ex)
            {

                return ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.WebMethodError, MethodBase.GetCurrentMethod(), new Exception(SabreServiceException(ex))));
            }
        }
        
        /// <summary>
        /// Show FareRulesForResult
        /// </summary>
        /// <returns></returns>
        public ActionResult FareRulesForResult()
        {
            // FareRulesForResult, FareRules and TravellersFareRules all render the same FareRules
            // view with the active rule list; only FareRules is limited to GET.
            List<string> Item = AirFareRulesBL.FetchActiveFareRules();
            return RenderView("Reviews", "FareRules", Item);
        }

        /// <summary>
        /// Fare Rules
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public ActionResult FareRules()
        {
            List<string> Item = AirFareRulesBL.FetchActiveFareRules();
            return RenderView("Reviews", "FareRules", Item);
        }
        public ActionResult TravellersFareRules()
        {
            List<string> Item = AirFareRulesBL.FetchActiveFareRules();
            return RenderView("Reviews", "FareRules", Item);
        }               
    }
}
