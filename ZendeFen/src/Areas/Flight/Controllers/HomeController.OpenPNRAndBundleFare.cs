/*
 * Controller actions that fill the ticketing view after a PNR is issued and that let the user
 * fetch and pick a bundle fare through the TravelPort ticketing helper. Each action reads the
 * selected flight (AirResult) and the waiting PNR info from JSON session entries, so earlier steps
 * must have stored them. RntBundleFareOption copies the hidden name and segment lists from the
 * form into the Ticketing model and may fetch credentials for another pseudo city code. It then
 * asks for fare options, converts currency, applies service fees, sorts the options by net price
 * and saves the result to session before rendering it. SelectBundleFare repeats the form mapping,
 * sends the chosen fare family name and answers with JSON.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using STPSessionHelper;
using System.Linq;
using VALDEDOR.Air;
using ZendeFen.Classes;
using ZentaVik;
using ObbeMex.Air.TravelPort;


namespace ZendeFen.Areas.Flight.Controllers
{ 
    public partial class HomeController : BaseController
    {
        public class HtmlDivClass
        {
            public string keyPNRNo { get; set; }
            public DateTime keyDate { get; set; }
            public string HtmlString { get; set; }
        }
        /// <summary>
        /// Static, so one dictionary is shared by every request and controller instance;
        /// ConcurrentDictionary allows access from several threads at once.
        /// </summary>
        private static readonly ConcurrentDictionary<string, object> _userLocks = new ConcurrentDictionary<string, object>();
        #region Manually open pnr after issue ticket
        #region FillData in View after issue ticket
        public ActionResult OpenPNRAftrerIssueTicket()
        {
            PassengerDetailsRequest pdr = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailRequest.ToString());
            PNR_info PnrInfo = SessionHelper.GetObjectFromJson<PNR_info>(En_Session.WaitingProcessPnrInfo.ToString());
            AirResult aResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.SelectFlightDetails.ToString());
            // aResult is null when the SelectFlightDetails session entry is missing, so its
            // PNR number is read conditionally here.
            FillViewBag(aResult?.PNRNo);
            if (aResult != null)
            {
                // Each supplier in this list gets its title dropdown from the En_AATitles enum
                // names; Sabre and TravelPortPCC use another enum, and every other supplier uses
                // the titles from HotelCommonBL.
                if (aResult.Supplier == En_Provider.PKFare.ToString() || aResult.Supplier == En_Provider.Fareportal.ToString() || aResult.Supplier == En_Provider.iTraveller.ToString() || aResult.Supplier == En_Provider.HitIT.ToString() || aResult.Supplier == En_Provider.ambadeus.ToString() || aResult.Supplier == En_Provider.neoAirlines.ToString() || aResult.Supplier == En_Provider.NDC.ToString() || aResult.Supplier == En_Provider.dohop_3S.ToString() || aResult.Supplier == En_Provider.ViaAir.ToString() || aResult.Supplier == En_Provider.iTransact.ToString() || aResult.Supplier == En_Provider.SMBA.ToString() || aResult.Supplier == En_Provider.YZW.ToString() || aResult.Supplier == En_Provider.TripJack.ToString() || aResult.Supplier == En_Provider.ViaAirBlanket.ToString() || aResult.Supplier == En_Provider.LetsFly.ToString() || aResult.Supplier == En_Provider.HITIT_B2B.ToString() || aResult.Supplier == En_Provider.TASTC.ToString() || aResult.Supplier == En_Provider.IKA.ToString() || aResult.Supplier == En_Provider.Travelsky.ToString() || aResult.Supplier == En_Provider.PegasusSolutions.ToString() || aResult.Supplier == En_Provider.Cleartrip.ToString() || aResult.Supplier == En_Provider.Goair.ToString() || aResult.Supplier == En_Provider.SafarPlus.ToString())
                {
                    ViewBag.Title = Enum.GetNames(typeof(En_AATitles));
                }
                else if (aResult.Supplier == En_Provider.Sabre.ToString() || aResult.Supplier == En_Provider.TravelPortPCC.ToString())
                {
                    ViewBag.Title = Enum.GetNames(typeof(En_Title_Sabre_TBO));
                }
                else
                {
                    ViewBag.Title = VALDEDOR.Hotel.HotelCommonBL.FetchTitles();
                }
            }
            else
            {
                // With no selected flight in session, the supplier cannot be known, so the generic
                // title list is used.
                ViewBag.Title = VALDEDOR.Hotel.HotelCommonBL.FetchTitles();
            }
            ViewBag.TripType = VALDEDOR.TripType.TripTypeServiceRuleBL.FetchTripTypeList().Select(c => { return new SelectListItem() { Value = c.TripTypeRuleId.ToString(), Text = c.TripType }; });
            ViewBag.TripTypeId = 0;
            Dictionary<string, string> ddl = PNRInfoBL.Fetch_Pax_NameNumberList();
            // Only the keys of the pax name-number dictionary are shown, joined with a comma and
            // space, e.g. keys "1.1" and "2.1" give "1.1, 2.1".
            ViewBag.NameNumberString = string.Join(", ", ddl.Select(x => x.Key));
            int countNamenumber = PnrInfo.Passenger_List.Count;
            return RenderView("PartialTicketing", "Ticketing", null);


        }
        #endregion
        #endregion Manually open pnr after issue ticket
        [HttpPost]
        public ActionResult RntBundleFareOption(Ticketing ticketing, IFormCollection fc)
        {
            try
            {
                AirResult aResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.SelectFlightDetails.ToString());
                PNR_info pnrinfo = SessionHelper.GetObjectFromJson<PNR_info>(En_Session.WaitingProcessPnrInfo.ToString());
                if (!string.IsNullOrEmpty(fc["hdnQNameNumberList"]))
                {
                    // Trim removes only leading and trailing commas left by the client-side list
                    // building, e.g. ",1.1,2.1," becomes "1.1,2.1"; inner commas stay as
                    // separators.
                    ticketing.QNameNumber = fc["hdnQNameNumberList"].ToString().Trim(',');
                }
                if (!string.IsNullOrEmpty(fc["hdnSegmentNumberList"]))
                {
                    ticketing.SegmentNumber = fc["hdnSegmentNumberList"].ToString().Trim(',');
                }
                if (!string.IsNullOrEmpty(ticketing.AirDealCode))
                {
                    string pcc = "";
                    string travelPortPseudoCityCode = ObbeMex.Shared.Value("TravelPort_Air_PseudoCityCode");
                    // The pseudo city code is the fourth underscore-separated part of the deal
                    // code, e.g. "A_B_C_XYZ1" gives "XYZ1"; with fewer than four parts pcc stays
                    // empty and no credential call is made.
                    string[] arrPcc = ticketing.AirDealCode.Split('_');
                    if (arrPcc.Length > 3)
                    {
                        pcc = arrPcc[3];
                    }
                    // Credentials are fetched only when the deal names a pseudo city code that
                    // differs from the configured TravelPort one.
                    if (!string.IsNullOrEmpty(pcc) && pcc != travelPortPseudoCityCode)
                    {
                        TP_Utility.GetTPCredentialsForRnt(pcc, "", "1G", 0);
                    }
                }
                bool blnStatus = false;
                // Called with an empty fare family name and true; SelectBundleFare calls the same
                // helper with the chosen family name and false.
                blnStatus = TP_RetriveTicketing.SelectFFP(aResult, ticketing, pnrinfo, "", true);
                if (blnStatus == true)
                {
                    // The flight is read from session again instead of reusing the earlier
                    // instance, so the check below sees what the session holds after SelectFFP. If
                    // SelectFFP returns false, this block is skipped and the partial is rendered
                    // with the flight as first read.
                    aResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.SelectFlightDetails.ToString());
                    if (aResult.BundleFareDetailsList != null && aResult.BundleFareDetailsList.Count() > 0)
                    {
                        List<AirResult> airresultList = new List<AirResult>();
                        #region currencyExchange
                        {
                            // The conversion and fee helpers take a list, so the single flight is
                            // wrapped in a one-item list.
                            airresultList.Add(aResult);
                            VALDEDOR.WebService.AirSearchBL.SetCurrencyConvertToAirResultBundleFare(airresultList);
                            AirServiceRuleBL.ApplyServiceFee(airresultList);
                            // Sorting by NetPrice puts the cheapest bundle option first in the
                            // rendered list.
                            airresultList[0].BundleFareDetailsList = airresultList[0].BundleFareDetailsList.OrderBy(c => c.NetPrice).ToList();
                            // The session entry is written from aResult, so later requests such as
                            // SelectBundleFare read this stored copy.
                            SessionHelper.SetObjectAsJson(TalviNex.En_Session.SelectFlightDetails.ToString(), aResult);

                        }
                        #endregion
                    }
                    else
                    {
                        // An empty or missing bundle list is reported as HTTP 500 with a readable
                        // message instead of rendering an empty partial.
                        return StatusCode(500, "No bundle fare options are available for this booking.");
                    }
                }
                return RenderPartialView("PartialTicketing", "_BundleFareOption", aResult);

            }
            catch (Exception ex)
            {
                // Any exception becomes HTTP 500 whose body is the exception message, for the
                // client-side caller to show.
                return StatusCode(500, ex.Message);
            }
        }

        [HttpPost]
        public string SelectBundleFare(Ticketing ticketing, string farefamilyname, IFormCollection fc)
        {
            try
            {
                AirResult aResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.SelectFlightDetails.ToString());
                PNR_info pnrinfo = SessionHelper.GetObjectFromJson<PNR_info>(En_Session.WaitingProcessPnrInfo.ToString());
                if (!string.IsNullOrEmpty(fc["hdnQNameNumberList"]))
                {
                    ticketing.QNameNumber = fc["hdnQNameNumberList"].ToString().Trim(',');
                }
                if (!string.IsNullOrEmpty(fc["hdnSegmentNumberList"]))
                {
                    ticketing.SegmentNumber = fc["hdnSegmentNumberList"].ToString().Trim(',');
                }
                bool blnStatus = false;
                blnStatus = TP_RetriveTicketing.SelectFFP(aResult, ticketing, pnrinfo, farefamilyname, false);
                if (blnStatus == true)
                {
                    // The total passenger count is the sum of PaxQty over all price entries, e.g.
                    // entries with 2 and 1 give "3"; a null PriceInfo gives "0".
                    string totalPax = aResult.PriceInfo == null ? "0" : (aResult.PriceInfo.Sum(p => p.PaxQty)).ToString();
                    return Utility.ConvertToJson_Success(totalPax, "","");

                }
                else
                {
                    // A false result from SelectFFP is reported as a business-layer error tagged
                    // with the TravelPort provider, whereas thrown exceptions below are tagged as
                    // web-service errors with no provider.
                    string responseException = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.BAL, System.Reflection.MethodBase.GetCurrentMethod(), new Exception("Problem occurred while selecting bundlefare."), En_Provider.TravelPort.ToString()), true);
                    return Utility.ConvertToJson_Fail(responseException, "fail");
                }
            }
            catch (Exception ex)
            {
                string responseException = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Web_Services, System.Reflection.MethodBase.GetCurrentMethod(), ex, ""), true);
                return Utility.ConvertToJson_Fail(responseException, "fail");
            }
        }
    }
}
