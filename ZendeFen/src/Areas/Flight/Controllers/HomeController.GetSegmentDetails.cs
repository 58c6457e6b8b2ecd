/*
 * Quotes or carries out the cancellation of a flight booking with its airline supplier and returns
 * the result as text. The method loads the fare type, the booking row for the PNR and a void
 * service fee, then runs the one block whose En_Provider name equals Supplier. Each block asks
 * that supplier for a refund figure and converts it to base currency. With IsRefundCheck false it
 * returns the net amount after the fee; with it true the block cancels and the shared tail records
 * the refund. Blocks pass data to supplier calls through session keys, so those writes must come
 * first.
 */
using VALDEDOR.Air;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Microsoft.EntityFrameworkCore;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

using System.Net.Http;
using System.Linq.Expressions;
using STPSessionHelper;
using TalviNex;
using static System.Collections.Specialized.BitVector32;
using System.Text;
using System.Xml.Linq;
using ObbeMex.Air;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography.Xml;
using Microsoft.AspNetCore.Hosting;
using System.Data.SqlTypes;

namespace ZendeFen.Areas.Flight.Controllers;
public partial class HomeController : ZendeFen.Classes.BaseController
{
    /// <summary>
    /// Possible return values are the net refund as decimal text (quote mode), "Success", "Fail",
    /// "PNRNo Cancel", a bare amount from blocks that return early, an empty string, or an
    /// exception message. Callers must tell these apart by their content. RefundAmountToCustomer is
    /// only forwarded to RefundToCustomer in the shared tail, so it has no effect when a block
    /// returns before the tail.
    /// </summary>
    public string GetSegmentDetails(string Supplier, int BookingID, string TicketNo, string Type, string PNRno, bool IsRefundCheck, decimal RefundAmountToCustomer = 0)
    {
        // RefundAmount holds the supplier figure, in base currency once a block has converted it.
        // It stays zero when no block matches Supplier, so a quote for an unmatched supplier
        // returns the void service fee negated.
        decimal RefundAmount = default(decimal), TicketVoidServiceFee = default(decimal);

        // In every block, isRefundSuccess is set only on the cancelling (IsRefundCheck) paths. In
        // quote mode it therefore stays false, and the tail returns the net amount.
        int UserId = 0; MELTAFEN.Models.vw_Users objuser = null; string fareType = ""; bool IsRefundable = false, isRefundSuccess = false;
        // NetRefundAmount is the figure a quote returns: RefundAmount minus the void service fee,
        // rounded to two places in the shared tail.
        decimal NetRefundAmount = 0;
        MELTAFEN.Models.BookMaster bookingMaster = default(MELTAFEN.Models.BookMaster);
        try
        {
            // Only the exact string "Refundable" sets IsRefundable, which several blocks pass to
            // their supplier's CancelPNR. The same fareType must equal "N" for the order-based
            // block further down to run at all.
            fareType = VALDEDOR.CommonBL.FatchFareTypeByBookingId(BookingID);

            // The booking is looked up by PNR rather than by BookingID and may be null. Blocks
            // that read its SearchId.Value, BookDate or TP_PCC then throw, and their catch returns
            // the exception message. Other blocks fetch the row again by BookingID.
            bookingMaster = VALDEDOR.BookingBL.Fetch_By_ProviderPNR(PNRno);

            if (!string.IsNullOrEmpty(fareType) && fareType == "Refundable")
            {
                IsRefundable = true;
            }
            // In cancel mode the logged-in user is read from session before any supplier is
            // called. If the session holds no user, objuser stays null and reading UserId throws.
            // The outer catch then returns the exception message, so cancelling needs a session
            // with a user.
            if (IsRefundCheck)
            {
                if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.SessionVwUsers.ToString()) != null)
                {
                    objuser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.SessionVwUsers.ToString());
                }
                UserId = objuser.UserId;
            }
            // The fee is fixed per booking before any supplier runs. The quote subtracts it from
            // RefundAmount and the refund step adds it back, so both sides of the settlement
            // depend on this one value.
            TicketVoidServiceFee = VALDEDOR.Air.AirServiceRuleBL.VoidServiceFeeRule(BookingID);

            // Supplier is compared with enum member names as exact, case-sensitive strings. The
            // blocks are separate if statements rather than an else chain, but member names are
            // distinct, so at most one block runs. Each block has its own try whose catch returns
            // the exception text and skips the shared tail.
            if (Supplier == En_Provider.PobedaAir.ToString())
            {
                try
                {
                    // A fresh AirResult is created, so it is never null; the supplier calls below
                    // fill it in place. The block goes on only once AirResultFromTo has been
                    // populated on it.
                    TalviNex.SabreWebservices.AirResult airResult = new TalviNex.SabreWebservices.AirResult();
                    string response = "";
                    // Booking details are fetched only when login returned text. On an empty login
                    // the new object is left unfilled, and the block continues only if its
                    // AirResultFromTo is already set.
                    response = ObbeMex.Air.Pobeda.AirLoginWS.Login();
                    if (!string.IsNullOrEmpty(response))
                    {
                        ObbeMex.Air.Pobeda.AirGetBookingWS.GetCancelBookingDetails(airResult, PNRno);
                    }
                    if (airResult != null)
                    {
                        if (airResult.AirResultFromTo != null)
                        {
                            // CancelPNR runs in both modes, with IsRefundable passed through, and
                            // its CancelAmount is then treated as a supplier-currency figure.
                            // Example: CancelAmount 200 at a conversion rate of 0.25 gives
                            // RefundAmount 50, with no sign change.
                            ObbeMex.Air.Pobeda.AirCancelWs.CancelPNR(airResult, IsRefundable);
                            string ToCurrency = "";
                            RefundAmount = airResult.CancelAmount;
                            // The supplier currency code comes from this configuration key.
                            // FetchConversionRateFromBaseCurrency turns it into the multiplier
                            // applied to the amount.
                            ToCurrency = ObbeMex.Shared.Value($"Pobeda_Currency");
                            decimal ConversionRate = default(decimal);
                            ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ToCurrency);
                            RefundAmount = RefundAmount * ConversionRate;
                            if (IsRefundCheck)
                            {
                                // In cancel mode the AirPricing call alone decides whether the
                                // shared tail records the refund.
                                isRefundSuccess = ObbeMex.Air.Pobeda.AirBookingPricingWS.AirPricing(airResult);
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.Spicejet.ToString())
            {
                try
                {
                    TalviNex.SabreWebservices.AirResult airResult = new TalviNex.SabreWebservices.AirResult();
                    string resp = "";
                    // Same pattern as the previous block: a session logon gates the booking fetch
                    // into a new result, and AirResultFromTo gates the cancel and conversion.
                    resp = ObbeMex.Air.Spicejet.SpicejetSession.Logon();
                    if (!string.IsNullOrEmpty(resp))
                    {
                        ObbeMex.Air.Spicejet.SpicejetGetBooking.GetCancelBookingDetails(airResult, PNRno);
                    }
                    if (airResult != null)
                    {
                        if (airResult.AirResultFromTo != null)
                        {

                            string ToCurrency = "";
                            ToCurrency = ObbeMex.Shared.Value($"Spicejet_Currency");

                            decimal ConversionRate = default(decimal);

                            // Here cancel runs after the currency lookup, but the amount is the
                            // same: CancelAmount times the configured currency's rate, not
                            // negated.
                            ObbeMex.Air.Spicejet.SpicejetAirCancel.CancelPNR(airResult, IsRefundable);
                            RefundAmount = airResult.CancelAmount;

                            ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ToCurrency);
                            RefundAmount = RefundAmount * ConversionRate;


                            if (IsRefundCheck)
                            {
                                // Both calls assign isRefundSuccess, so AddPaymentToBooking's
                                // return is overwritten. AddPaymentToBooking still runs first, but
                                // only AirPricing decides whether the refund is recorded.
                                isRefundSuccess = ObbeMex.Air.Spicejet.SpicejetAddPaymentToBooking.AddPaymentToBooking(airResult);
                                isRefundSuccess = ObbeMex.Air.Spicejet.SpicejetAirPricing.AirPricing(airResult);
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.GOFIRSTAir.ToString())
            {
                try
                {
                    TalviNex.SabreWebservices.AirResult airResult = new TalviNex.SabreWebservices.AirResult();
                    string resp = "";
                    // Logon gates the booking fetch exactly as in the two blocks above; this block
                    // differs only in negating the converted amount.
                    resp = ObbeMex.Air.GoFirst.GoFirstSession.Logon();
                    if (!string.IsNullOrEmpty(resp))
                    {
                        ObbeMex.Air.GoFirst.GoFirstGetBooking.GetCancelBookingDetails(airResult, PNRno);
                    }
                    if (airResult != null)
                    {
                        if (airResult.AirResultFromTo != null)
                        {
                            ObbeMex.Air.GoFirst.GoFirstAirCancel.CancelPNR(airResult, IsRefundable);
                            string ToCurrency = "";

                            RefundAmount = airResult.CancelAmount;
                            ToCurrency = ObbeMex.Shared.Value($"GoFirst_CurrencyCode");
                            decimal ConversionRate = default(decimal);
                            ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ToCurrency);
                            // Unlike the two blocks above, the amount is negated. A CancelAmount
                            // of -80 at rate 1.5 becomes -1 × -80 × 1.5 = 120, so a figure the
                            // supplier reports below zero comes out positive.
                            RefundAmount = -1 * RefundAmount * ConversionRate;


                            if (IsRefundCheck)
                            {
                                isRefundSuccess = ObbeMex.Air.GoFirst.GoFirstAirPricing.AirPricing(airResult);
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.Indigo.ToString())
            {
                try
                {
                    // multiSupplierId stays 0 when no booking row was found for the PNR. The same
                    // id is passed to Logon and to the currency configuration lookup below.
                    int multiSupplierId = 0;
                    TalviNex.SabreWebservices.AirResult airResult = new TalviNex.SabreWebservices.AirResult();
                    if (bookingMaster != null)
                    {
                        multiSupplierId = Convert.ToInt32(bookingMaster.MultiSupplierId);
                        airResult.MultiSupplierId = multiSupplierId;
                    }
                    string resp = "";
                    resp = ObbeMex.SyriVik.IndigoSession.Logon(multiSupplierId);
                    if (!string.IsNullOrEmpty(resp))
                    {
                        // The logon response is stored on the result as Indigo_Signature before
                        // the booking is fetched, so the later calls that receive airResult have
                        // it.
                        airResult.Indigo_Signature = resp;
                        ObbeMex.SyriVik.IndigoGetBooking.GetCancelBookingDetails(airResult, PNRno);
                    }
                    if (airResult != null)
                    {
                        if (airResult.AirResultFromTo != null)
                        {

                            ObbeMex.SyriVik.IndigoAirCancel.CancelPNR(airResult, IsRefundable);
                            string ToCurrency = "";

                            RefundAmount = airResult.CancelAmount;

                            // The currency key is resolved with multiSupplierId, so different
                            // supplier ids can map to different currencies. The amount is negated
                            // as in the previous block.
                            ToCurrency = ObbeMex.Shared.Value($"Indigo_CurrencyCode", multiSupplierId);
                            decimal ConversionRate = default(decimal);
                            ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ToCurrency);
                            RefundAmount = -1 * RefundAmount * ConversionRate;
                            if (IsRefundCheck)
                            {
                                // Each of the three calls overwrites isRefundSuccess. Payment,
                                // pricing and logout run in this order, but only Logout's return
                                // decides whether the refund is recorded.
                                isRefundSuccess = ObbeMex.SyriVik.IndigoAddPaymentToBooking.AddPaymentToBooking(airResult);
                                isRefundSuccess = ObbeMex.SyriVik.IndigoAirPricing.AirPricing(airResult);
                                isRefundSuccess = ObbeMex.SyriVik.IndigoSession.Logout();
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.AirIndiaExpress.ToString())
            {
                try
                {
                    TalviNex.SabreWebservices.AirSearch airSearch = new TalviNex.SabreWebservices.AirSearch();
                    // SessionAirSearch is written with the booking's SearchId before any supplier
                    // call. This throws when bookingMaster or its SearchId is null, and the call
                    // then ends with the exception message.
                    airSearch.SearchId = bookingMaster.SearchId.Value;
                    SessionHelper.SetObjectAsJson(En_Session.SessionAirSearch.ToString(), airSearch);
                    TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();
                    string resp = string.Empty;
                    resp = ObbeMex.Air.AirIndiaExpress.AirIndiaExpressSession.GetToken();
                    if (!string.IsNullOrEmpty(resp))
                    {
                        // RetrievePNR replaces the empty result only when a token was obtained.
                        // Otherwise the block continues with the new object and proceeds only if
                        // AirResultFromTo is already set on it.
                        result = ObbeMex.Air.AirIndiaExpress.AirIndiaExpressGetBooking.RetrievePNR(PNRno, false);
                    }
                    if (result != null)
                    {
                        if (result.AirResultFromTo != null)
                        {
                            // DeleteJourneys runs in both modes, and the price always comes from
                            // GetBookingForCancel. Cancel mode calls PutBookingForModify first and
                            // uses its return as the success flag.
                            bool status = ObbeMex.Air.AirIndiaExpress.AirIndiaExpressCancel.DeleteJourneys();
                            string price = string.Empty;
                            string ToCurrency = ObbeMex.Shared.Value($"AirIndiaExpress_Currency");
                            if (IsRefundCheck)
                            {
                                isRefundSuccess = ObbeMex.Air.AirIndiaExpress.AirIndiaExpressCancel.PutBookingForModify();
                                price = ObbeMex.Air.AirIndiaExpress.AirIndiaExpressCancel.GetBookingForCancel();
                            }
                            else
                            {
                                price = ObbeMex.Air.AirIndiaExpress.AirIndiaExpressCancel.GetBookingForCancel();
                            }
                            // An empty price becomes 0, while a non-numeric one makes
                            // Convert.ToDecimal throw and the block returns the message. The
                            // amount is then converted and negated, e.g. "-40" at rate 2 gives 80.
                            RefundAmount = Convert.ToDecimal(string.IsNullOrEmpty(price) ? "0" : price);
                            decimal ConversionRate = 1;
                            ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ToCurrency);
                            RefundAmount = -1 * RefundAmount * ConversionRate;
                        }
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.Emirates.ToString())
            {
                try
                {
                    // This block takes GM_BookingReferenceID from the row fetched by BookingID,
                    // not by PNR. A missing row throws, and the block returns the message.
                    MELTAFEN.Models.BookMaster booking = VALDEDOR.BookingBL.Fetch_By_BookingId(BookingID);
                    TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();
                    string resp = string.Empty;
                    // If the retrieve response is empty, nothing else in the block runs:
                    // RefundAmount stays 0, isRefundSuccess stays false, and the call falls
                    // through to the shared tail.
                    resp = ObbeMex.Air.Emirates.AirOrderRetrieveWS.GetOrderRetrieveResponse(booking.GM_BookingReferenceID);

                    string resultStatus = string.Empty;
                    if (!string.IsNullOrEmpty(resp))
                    {
                        result = ObbeMex.Air.Emirates.AirOrderRetrieveWS.RetrievePNR(resp);
                        // The retrieved order is stored under SessionAirRePrice before reshop and
                        // cancel run, replacing any repriced result already in the session.
                        SessionHelper.SetObjectAsJson(En_Session.SessionAirRePrice.ToString(), result);
                        // A status code of "X" makes the block return "PNRNo Cancel" immediately,
                        // before any reshop, conversion or cancel.
                        if (result.EK_StatusCode != "X")
                        {
                            if (result.AirResultFromTo != null)
                            {
                                resultStatus = ObbeMex.Air.Emirates.AirOrderReshopWS.OrderReshop(result);
                                // Whether or not the reshop status is "VOID", the amount is
                                // computed the same way: result.CancelAmount times the rate for
                                // the currency held in session under BR_Currency.
                                if (resultStatus != "VOID")
                                {


                                    RefundAmount = result.CancelAmount;
                                    string FromCurrency = this.HttpContext.Session.GetString(En_Session.BR_Currency.ToString());
                                    decimal ConversionRate = default(decimal);
                                    ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(FromCurrency);
                                    RefundAmount = RefundAmount * ConversionRate;
                                }
                                else
                                {
                                    RefundAmount = result.CancelAmount;
                                    string FromCurrency = this.HttpContext.Session.GetString(En_Session.BR_Currency.ToString());
                                    decimal ConversionRate = default(decimal);
                                    ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(FromCurrency);
                                    RefundAmount = RefundAmount * ConversionRate;
                                }

                                // In cancel mode success is set as soon as CancelOrder returns.
                                // Only an exception from that call stops the refund being
                                // recorded.
                                if (IsRefundCheck)
                                {
                                    ObbeMex.Air.Emirates.AirOrderCancelWS.CancelOrder(result);
                                    isRefundSuccess = true;
                                }
                            }
                        }
                        else
                        {
                            return "PNRNo Cancel";
                        }
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.FlyEgypt.ToString())
            {
                try
                {
                    // The configured currency is read first. SessionAirSearch is then written from
                    // the booking's SearchId, which throws if the booking row or its SearchId is
                    // missing.
                    string ConvertCurrency = ObbeMex.Shared.Value($"FlyEgypt_Currency");
                    TalviNex.SabreWebservices.AirSearch airSearch = new TalviNex.SabreWebservices.AirSearch();
                    airSearch.SearchId = bookingMaster.SearchId.Value;
                    SessionHelper.SetObjectAsJson(En_Session.SessionAirSearch.ToString(), airSearch);
                    TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();
                    // The cached repriced result is used when the session has one, otherwise a new
                    // instance. Either way result is not null at the check below, so the inner
                    // code always runs.
                    if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString()) != null)
                    {
                        result = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString());
                    }
                    string pnrNo = string.Empty;
                    if (result != null)
                    {
                        string refundResult = string.Empty;
                        // Quote mode reads the booking again, replacing result when data comes
                        // back, then asks for the refund amount by PNR. Cancel mode cancels by PNR
                        // directly and counts that as success.
                        if (!IsRefundCheck)
                        {
                            pnrNo = ObbeMex.Air.FlyEgypt.OTA_ReadWS.OTA_ReadRQ(PNRno);
                            if (!string.IsNullOrEmpty(pnrNo))
                            {
                                result = ObbeMex.Air.FlyEgypt.OTA_ReadWS.ToMyAirResult(pnrNo);
                            }
                            refundResult = ObbeMex.Air.FlyEgypt.OTA_AIRCancel.GetRefundAmount(PNRno);
                        }
                        else
                        {
                            refundResult = ObbeMex.Air.FlyEgypt.OTA_AIRCancel.CancelPNR(PNRno);
                            isRefundSuccess = true;
                        }
                        // Both modes parse the supplier's returned text, and an empty string
                        // counts as 0. Example: "75.50" at rate 2 gives RefundAmount 151.00.
                        RefundAmount = Convert.ToDecimal(string.IsNullOrEmpty(refundResult) ? "0" : refundResult);
                        decimal ConversionRate = 1;
                        ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ConvertCurrency);
                        RefundAmount = RefundAmount * ConversionRate;
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.TravelPortNDC.ToString())
            {
                try
                {
                    string ConvertCurrency = ObbeMex.Shared.Value($"TravelPortNDC_Currency");
                    TalviNex.SabreWebservices.AirSearch airSearch = new TalviNex.SabreWebservices.AirSearch();
                    // SessionAirSearch is written from the booking's SearchId, as in the block
                    // above; a null booking or SearchId ends the call with the exception message.
                    airSearch.SearchId = bookingMaster.SearchId.Value;
                    SessionHelper.SetObjectAsJson(En_Session.SessionAirSearch.ToString(), airSearch);
                    TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();
                    if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString()) != null)
                    {
                        result = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString());
                    }
                    string jsonTokenResponse = string.Empty;
                    if (result != null)
                    {
                        string refundResult = string.Empty;
                        if (!IsRefundCheck)
                        {
                            // date1 stays the default DateTime when bookingMaster is null.
                            // Otherwise it takes BookDate from the newest BookMaster row (highest
                            // BookingId) with this PNR. First() throws when no row has the PNR,
                            // and the message is returned.
                            System.DateTime date1 = default(System.DateTime);
                            using (MELTAFEN.Data.RENLERIXContext contextWMS = new MELTAFEN.Data.STPEntities())
                            {
                                var existingreservation = contextWMS.BookMaster
                                    .Where(c => c.PNRNo == PNRno)
                                    .OrderByDescending(c => c.BookingId).First();
                                if (bookingMaster != null)
                                {

                                    date1 = Convert.ToDateTime(existingreservation.BookDate);
                                }
                            }
                            // The token response is JSON, and only a non-empty access_token field
                            // is kept. It is stored in session under TPV11_TokenResponse before
                            // the booking is retrieved with date1.
                            jsonTokenResponse = ObbeMex.Air.TravelPortNDC.TPV11Common.PostMethodGetAccessToken();

                            string tokenResponse = string.Empty;
                            if (!string.IsNullOrEmpty(jsonTokenResponse))
                            {
                                dynamic data = JsonConvert.DeserializeObject<dynamic>(jsonTokenResponse);
                                if (data["access_token"] != null && !string.IsNullOrEmpty(data["access_token"].Value.ToString()))
                                {
                                    tokenResponse = data["access_token"].Value.ToString();
                                }
                            }

                            if (!string.IsNullOrEmpty(tokenResponse))
                            {
                                HttpContextHelper.Current.Session.SetString(En_Session.TPV11_TokenResponse.ToString(), tokenResponse);
                                if (!string.IsNullOrEmpty(tokenResponse))
                                {
                                    result = ObbeMex.Air.TravelPortNDC.TPNDC_RetrieveTicketing.PostCommitWorkbench(PNRno, date1, false);
                                }
                            }
                            // RefundQuote runs even when no token was obtained. In that case it
                            // receives the cached or new result rather than a retrieved one.
                            refundResult = ObbeMex.Air.TravelPortNDC.TPNDC_VoidTickets.RefundQuote(PNRno, result);
                        }
                        else
                        {
                            // Cancel mode skips the token and retrieval steps, cancels with the
                            // result taken from session, and counts that as success.
                            refundResult = ObbeMex.Air.TravelPortNDC.TPNDC_VoidTickets.CancelBooking(PNRno, result);
                            isRefundSuccess = true;
                        }
                        RefundAmount = Convert.ToDecimal(string.IsNullOrEmpty(refundResult) ? "0" : refundResult);
                        decimal ConversionRate = 1;
                        ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ConvertCurrency);
                        RefundAmount = RefundAmount * ConversionRate;
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.VerteilNDC.ToString())
            {
                try
                {
                    MELTAFEN.Models.BookMaster booking = VALDEDOR.BookingBL.Fetch_By_BookingId(BookingID);
                    // The booking's Airline value is passed as the second argument of the order
                    // retrieve, next to the PNR.
                    string multiId = booking.Airline;
                    TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();
                    string resp = string.Empty;
                    resp = ObbeMex.Air.VerteilNDC.VerteilNDCCommon.PostMethodGetAccessToken("Token");
                    string xmlResponse = string.Empty;
                    if (!string.IsNullOrEmpty(resp))
                    {
                        // The token is stored in session before the order retrieve. If no token
                        // came back, the retrieve is skipped, xmlResponse stays empty, and the
                        // block ends with nothing set.
                        HttpContextHelper.Current.Session.SetString(En_Session.VerteilNDCToken.ToString(), resp);
                        xmlResponse = ObbeMex.Air.VerteilNDC.VerteilNDCRetrievePNR.OrderRetrievePNR(PNRno, multiId);
                    }
                    string resultStatus = string.Empty;
                    if (!string.IsNullOrEmpty(xmlResponse))
                    {
                        result = ObbeMex.Air.VerteilNDC.VerteilNDCRetrievePNR.RetrievePNR(xmlResponse);
                        // The parsed order is cached under SessionAirRePrice, as later blocks for
                        // other suppliers read that key.
                        SessionHelper.SetObjectAsJson(En_Session.SessionAirRePrice.ToString(), result);
                        // When the parsed order has no AirResultFromTo, the block returns "PNRNo
                        // Cancel". Otherwise the reshop runs, and the cancel amount is converted
                        // with the rate for the currency found in session under
                        // VerteilCurrencyCode.
                        if (result.AirResultFromTo != null)
                        {
                            resultStatus = ObbeMex.Air.VerteilNDC.VerteilNDCOrderReshop.OrderReshop(result);
                            RefundAmount = result.CancelAmount;
                            string FromCurrency = this.HttpContext.Session.GetString(En_Session.VerteilCurrencyCode.ToString());
                            decimal ConversionRate = default(decimal);
                            ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(FromCurrency);
                            RefundAmount = RefundAmount * ConversionRate;
                            if (IsRefundCheck)
                            {
                                // Cancel mode counts success as soon as OrderCancel returns
                                // without throwing.
                                ObbeMex.Air.VerteilNDC.VerteilNDCOrderCancel.OrderCancel(result);
                                isRefundSuccess = true;
                            }
                        }
                        else
                        {
                            return "PNRNo Cancel";
                        }
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.Turkish.ToString())
            {
                try
                {
                    // A token is requested first, and its result is not checked. ref_id is the
                    // second space-separated word of MainPersonName, and GM_BookingReferenceID
                    // must hold at least three '|'-separated parts, giving seqnum, segkey and
                    // ordseq in order. Fewer words or parts throw and return the message; "A|B|C"
                    // gives "A", "B" and "C".
                    ObbeMex.Air.TKNDC.TKNDC_Session.Token();
                    MELTAFEN.Models.BookMaster fetch_book = VALDEDOR.BookingBL.Fetch_By_BookingId(BookingID);
                    bool checkflow = true;
                    string ref_id = fetch_book.MainPersonName.Split(' ')[1].ToString();
                    string[] seg_id = fetch_book.GM_BookingReferenceID.Split('|');
                    string seqnum = seg_id[0].Trim();
                    string segkey = seg_id[1].Trim();
                    string ordseq = seg_id[2].Trim();
                    // Quote mode returns from inside the block and never reaches the shared tail,
                    // so the void service fee is not subtracted here. An empty reshop response
                    // returns an empty string.
                    if (!IsRefundCheck)
                    {
                        bool checkreshortflow = false;
                        checkreshortflow = true;
                        string rs_pd = ObbeMex.Air.TKNDC.TKNDC_OrderReshop.TKNDC_Order_Reshop_Req(checkreshortflow, ref_id, seqnum, ordseq);
                        if (rs_pd != "")
                        {
                            string rp = ObbeMex.Air.TKNDC.TKNDC_OrderReshop.TKNDC_Order_Reshop_Refund(rs_pd);
                            decimal Value = default(decimal);
                            if (rp != null)
                            {
                                // The amount comes from session PriceAmount, and the rate is
                                // looked up with rp as the currency code. When rp is null, Value
                                // stays 0 and "0" is returned. Example: 300 at rate 0.5 gives -1 ×
                                // 300 × 0.5 = -150.
                                Value = SessionHelper.GetObjectFromJson<decimal>(En_Session.PriceAmount.ToString());
                                decimal conbase = default(decimal);
                                conbase = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(rp);
                                Value = -1 * Value * conbase;
                            }
                            checkflow = false;
                            return Value.ToString();
                        }
                        return string.Empty;
                    }
                    // A non-empty currency in session under ProvderCurrencyInfo switches checkflow
                    // to false before the cancel request; otherwise it stays true.
                    string cu_Cod = HttpContextHelper.Current.Session.GetString(En_Session.ProvderCurrencyInfo.ToString());
                    if (!string.IsNullOrEmpty(cu_Cod))
                    {
                        checkflow = false;
                    }
                    if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.SessionVwUsers.ToString()) != null)
                    {
                        objuser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.SessionVwUsers.ToString());
                    }
                    // segkey is used only by this cancel call. A false result returns "Fail"
                    // without recording anything.
                    bool outp_st = ObbeMex.Air.TKNDC.TKNDC_OrderCancel.TKNDC_Order_Cancel(checkflow, ref_id, seqnum, segkey, false, ordseq);
                    if (outp_st)
                    {
                        // A missing PriceAmount reads as 0. Example: "250" at rate 2 becomes -1 ×
                        // 250 × 2 = -500.
                        RefundAmount = Convert.ToDecimal(HttpContextHelper.Current.Session.GetString(En_Session.PriceAmount.ToString()));
                        string impt = HttpContextHelper.Current.Session.GetString(En_Session.VerteilCurrencyCode.ToString());
                        RefundAmount = -1 * RefundAmount;
                        decimal ConversionRate = default(decimal);
                        ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(impt);
                        RefundAmount = RefundAmount * ConversionRate;
                        // CancelBookingProcess records the refund against the booking's
                        // TotalAmount. This block then returns "Success" itself, so
                        // RefundToCustomer and the fee never apply to it.
                        VALDEDOR.BookingBL.CancelBookingProcess(BookingID, RefundAmount, fetch_book.TotalAmount);
                        return "Success";
                    }
                    else
                    {
                        return "Fail";
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.BadrAir.ToString())
            {
                try
                {
                    string ConvertCurrency = ObbeMex.Shared.Value($"BadrAir_Currency");
                    TalviNex.SabreWebservices.AirSearch airSearch = new TalviNex.SabreWebservices.AirSearch();
                    airSearch.SearchId = bookingMaster.SearchId.Value;
                    SessionHelper.SetObjectAsJson(En_Session.SessionAirSearch.ToString(), airSearch);
                    TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();
                    if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString()) != null)
                    {
                        result = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString());
                    }
                    // This block reads the user again in cancel mode, failing the same way as at
                    // the start when the session has none.
                    if (IsRefundCheck)
                    {
                        if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.SessionVwUsers.ToString()) != null)
                        {
                            objuser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.SessionVwUsers.ToString());
                        }
                        UserId = objuser.UserId;
                    }
                    string pnrNo = string.Empty;
                    string refundResult = string.Empty;
                    if (result != null)
                    {
                        if (!IsRefundCheck)
                        {
                            // Quote mode loads the booking, replaces result when data comes back,
                            // and takes the refund figure from PrepareCancel. Cancel mode calls
                            // Cancel by PNR and counts that as success.
                            pnrNo = ObbeMex.Air.BadrAir.BadrAir_LoadBooking.LoadBookingRQ(PNRno);
                            if (!string.IsNullOrEmpty(pnrNo))
                            {
                                result = ObbeMex.Air.BadrAir.BadrAir_LoadBooking.BadrAirRetrievePNR(pnrNo);
                            }
                            refundResult = ObbeMex.Air.BadrAir.BadrAir_Cancel.PrepareCancel(PNRno);
                        }
                        else
                        {
                            refundResult = ObbeMex.Air.BadrAir.BadrAir_Cancel.Cancel(PNRno);
                            isRefundSuccess = true;
                        }
                    }
                    // An empty refund string is read as 0 before conversion, so a supplier that
                    // returns nothing yields a zero refund rather than an error.
                    RefundAmount = Convert.ToDecimal(string.IsNullOrEmpty(refundResult) ? "0" : refundResult);
                    decimal ConversionRate = 1;
                    ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ConvertCurrency);
                    RefundAmount = RefundAmount * ConversionRate;
                    var voidService = TicketVoidServiceFee;
                    // Rounded to two places, e.g. 100.456 - 10 gives 90.46. The shared tail later
                    // assigns the same expression.
                    NetRefundAmount = Math.Round(RefundAmount - voidService, 2);
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.USBangla.ToString())
            {
                try
                {
                    // Same sequence as the previous block: configured currency, SessionAirSearch
                    // from SearchId, cached repriced result, then a load-and-prepare quote or a
                    // direct cancel by PNR.
                    string ConvertCurrency = ObbeMex.Shared.Value($"USBangla_Currency");
                    TalviNex.SabreWebservices.AirSearch airSearch = new TalviNex.SabreWebservices.AirSearch();
                    airSearch.SearchId = bookingMaster.SearchId.Value;
                    SessionHelper.SetObjectAsJson(En_Session.SessionAirSearch.ToString(), airSearch);
                    string pnrNo = string.Empty;
                    TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();
                    if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString()) != null)
                    {
                        result = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString());
                    }
                    string refundResult = string.Empty;
                    if (result != null)
                    {
                        if (!IsRefundCheck)
                        {
                            // Quote mode reloads the booking and takes PrepareCancel's figure;
                            // cancel mode counts Cancel's return as success whatever text it
                            // holds.
                            pnrNo = ObbeMex.Air.USBangla.USBangla_LoadBooking.LoadBookingRQ(PNRno);
                            if (!string.IsNullOrEmpty(pnrNo))
                            {
                                result = ObbeMex.Air.USBangla.USBangla_LoadBooking.USBanglaRetrievePNR(pnrNo);
                            }
                            refundResult = ObbeMex.Air.USBangla.USBangla_Cancel.PrepareCancel(PNRno);
                        }
                        else
                        {
                            refundResult = ObbeMex.Air.USBangla.USBangla_Cancel.Cancel(PNRno);
                            isRefundSuccess = true;
                        }
                    }
                    RefundAmount = Convert.ToDecimal(string.IsNullOrEmpty(refundResult) ? "0" : refundResult);
                    decimal ConversionRate = 1;
                    ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ConvertCurrency);
                    RefundAmount = RefundAmount * ConversionRate;
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.AegeanAir.ToString())
            {
                try
                {
                    string currency = string.Empty;
                    // A missing booking row makes quote mode throw when it reads
                    // GM_BookingReferenceID, and the message is returned.
                    MELTAFEN.Models.BookMaster getBookings = VALDEDOR.BookingBL.Fetch_By_BookingId(BookingID);
                    TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();
                    if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString()) != null)
                    {
                        result = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString());
                    }

                    string xmlResult = string.Empty;
                    string reshopResult = string.Empty;
                    if (result != null)
                    {
                        if (!IsRefundCheck)
                        {
                            xmlResult = ObbeMex.Air.AegeanAir.AegeanAir_OrderRetrieve.OrderRetrieveRQ(getBookings.GM_BookingReferenceID);
                            if (!string.IsNullOrEmpty(xmlResult))
                            {
                                result = ObbeMex.Air.AegeanAir.AegeanAir_OrderRetrieve.RetrievePNR(xmlResult, false);
                            }
                            // OrderReshopRQ runs even when the retrieve returned nothing, using
                            // whatever result then holds. If RetrievePNR returned null, reading
                            // TicketType below throws and the message is returned.
                            reshopResult = ObbeMex.Air.AegeanAir.AegeanAir_OrderReshop.OrderReshopRQ(result);
                        }
                        else
                        {
                            // Cancel mode cancels with the cached repriced result from session and
                            // counts success once CancelOrder returns.
                            reshopResult = ObbeMex.Air.AegeanAir.AegeanAir_OrderReshop.CancelOrder(result);
                            isRefundSuccess = true;
                        }
                    }
                    currency = result.TicketType;
                    RefundAmount = Convert.ToDecimal(string.IsNullOrEmpty(reshopResult) ? "0" : reshopResult);
                    decimal ConversionRate = 1;
                    // The rate is looked up for the currency stored in session under FromCurrency.
                    var fromCurrency = this.HttpContext.Session.GetString(En_Session.FromCurrency.ToString());
                    ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(fromCurrency);
                    RefundAmount = RefundAmount * ConversionRate;
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.PIAHITIT.ToString())
            {
                try
                {
                    TalviNex.SabreWebservices.AirSearch airSearch = new TalviNex.SabreWebservices.AirSearch();
                    airSearch.SearchId = bookingMaster.SearchId.Value;
                    SessionHelper.SetObjectAsJson(En_Session.SessionAirSearch.ToString(), airSearch);
                    TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();
                    // The PNR is retrieved directly, with no token step. A null result or one
                    // without AirResultFromTo leaves RefundAmount at 0.
                    result = ObbeMex.Air.PIAHITIT.PIAHITIT_ReadBooking.RetrievePNR(PNRno);
                    if (result != null)
                    {
                        if (result.AirResultFromTo != null)
                        {
                            string ticketResult = string.Empty;
                            string ConvertCurrency = ObbeMex.Shared.Value($"PIAHITIT_Currency");
                            // VoidTicket(true) supplies the amount in both modes. Cancel mode then
                            // calls VoidTicket(false) and counts success only when the first call
                            // returned text.
                            ticketResult = ObbeMex.Air.PIAHITIT.PIAHITIT_VoidTicket.VoidTicket(true);
                            RefundAmount = Convert.ToDecimal(string.IsNullOrEmpty(ticketResult) ? "0" : ticketResult);
                            if (IsRefundCheck)
                            {
                                ObbeMex.Air.PIAHITIT.PIAHITIT_VoidTicket.VoidTicket(false);
                                isRefundSuccess = string.IsNullOrEmpty(ticketResult) ? false : true;
                            }
                            decimal ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ConvertCurrency);
                            RefundAmount = RefundAmount * ConversionRate;
                        }
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            // This block runs only when the fare type fetched at the start equals "N". With any
            // other fare type this supplier matches no block, and RefundAmount stays 0.
            if (Supplier == En_Provider.AmadeusNDC.ToString() && fareType == "N")
            {
                try
                {
                    string currency = string.Empty;
                    MELTAFEN.Models.BookMaster getBookings = VALDEDOR.BookingBL.Fetch_By_BookingId(BookingID);
                    TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();
                    if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString()) != null)
                    {
                        result = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString());
                    }

                    string xmlResult = string.Empty;
                    string reshopResult = string.Empty;
                    if (result != null)
                    {
                        if (!IsRefundCheck)
                        {
                            // Quote mode retrieves by PNR, reference id and provider code, and
                            // asks for a void only when the order has AirResultFromTo. Cancel mode
                            // calls OrderCancel with the same identifiers and counts that as
                            // success.
                            result = AmadeusNDCX.AmadeusNDCWS.OrderRetrieve(PNRno, getBookings.GM_BookingReferenceID, getBookings.TP_ProviderCode);
                            if (result != null && result.AirResultFromTo != null)
                            {
                                reshopResult = AmadeusNDCX.AmadeusNDCWS.VoidTicket(PNRno, result);
                            }
                        }
                        else
                        {
                            reshopResult = AmadeusNDCX.AmadeusNDCWS.OrderCancel(PNRno, getBookings.GM_BookingReferenceID, getBookings.TP_ProviderCode);
                            isRefundSuccess = true;
                        }
                    }
                    currency = result.TicketType;
                    RefundAmount = Convert.ToDecimal(string.IsNullOrEmpty(reshopResult) ? "0" : reshopResult);
                    decimal ConversionRate = 1;
                    // The rate is looked up for the currency stored in session under
                    // ProviderCurrencyCode. A null result from the retrieve makes the TicketType
                    // read above throw first.
                    var fromCurrency = this.HttpContext.Session.GetString(En_Session.ProviderCurrencyCode.ToString());
                    ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(fromCurrency);
                    RefundAmount = RefundAmount * ConversionRate;
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }


            if (Supplier == En_Provider.OmanAir.ToString())
            {
                try
                {
                    MELTAFEN.Models.BookMaster booking = VALDEDOR.BookingBL.Fetch_By_BookingId(BookingID);
                    TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();
                    string resp = string.Empty;
                    // The order is retrieved by the booking's GM_BookingReferenceID, and an empty
                    // response returns "Fail" at once.
                    resp = ObbeMex.Air.OmanAir.AirOrderRetrieveWS.GetOrderRetrieveResponse(booking.GM_BookingReferenceID);

                    string resultStatus = string.Empty;
                    if (!string.IsNullOrEmpty(resp))
                    {
                        result = ObbeMex.Air.OmanAir.AirOrderRetrieveWS.RetrievePNR(resp);
                        SessionHelper.SetObjectAsJson(En_Session.SessionAirRePrice.ToString(), result);
                        // Unlike the earlier retrieve-reshop block, status "X" or a missing
                        // AirResultFromTo leaves RefundAmount at 0 instead of returning "PNRNo
                        // Cancel".
                        if (result.EK_StatusCode != "X" && result.AirResultFromTo != null)
                        {
                            resultStatus = ObbeMex.Air.OmanAir.AirOrderReshopWS.OrderReshop(result);
                            if (resultStatus != "VOID")
                            {
                                RefundAmount = result.CancelAmount;
                                // Both reshop outcomes convert CancelAmount with the rate for the
                                // currency stored in session under RefundCurrencyCode.
                                string FromCurrency = this.HttpContext.Session.GetString(En_Session.RefundCurrencyCode.ToString());
                                decimal ConversionRate = default(decimal);
                                ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(FromCurrency);
                                RefundAmount = RefundAmount * ConversionRate;
                            }
                            else
                            {
                                RefundAmount = result.CancelAmount;
                                string FromCurrency = this.HttpContext.Session.GetString(En_Session.RefundCurrencyCode.ToString());
                                decimal ConversionRate = default(decimal);
                                ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(FromCurrency);
                                RefundAmount = RefundAmount * ConversionRate;
                            }

                            if (IsRefundCheck)
                            {
                                // Cancel mode counts success as soon as CancelOrder returns
                                // without throwing.
                                ObbeMex.Air.OmanAir.AirOrderCancelWS.CancelOrder(result);
                                isRefundSuccess = true;
                            }
                        }
                    }
                    else
                    {
                        return "Fail";
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.Babylon.ToString())
            {
                try
                {
                    MELTAFEN.Models.BookMaster booking = VALDEDOR.BookingBL.Fetch_By_BookingId(BookingID);
                    TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();

                    // GM_BookingReferenceID must contain a '|', with the reservation number before
                    // it and the last name after it. Without one, Locator[1] throws and the
                    // message is returned.
                    string[] Locator = booking.GM_BookingReferenceID.Split('|');
                    string ReservationNumber = Locator[0].Trim();
                    string lastName = Locator[1].Trim();
                    if (!IsRefundCheck)
                    {
                        // Quote mode needs a session token before retrieving the order. The order
                        // found is cached under SessionAirRePrice for the later cancel call.
                        string Token = ObbeMex.Air.Babylon.BabylonCreateSession.CreateSession();
                        if (!string.IsNullOrEmpty(Token))
                        {
                            string Locator_V2 = ObbeMex.Air.Babylon.Babylon_OrderRetrieve.BabylonOrderRetrieve(ReservationNumber, lastName);
                            if (!string.IsNullOrEmpty(Locator_V2))
                            {
                                result = ObbeMex.Air.Babylon.Babylon_OrderRetrieve.BabylonOrderRetrieveOnly(Locator_V2);
                                SessionHelper.SetObjectAsJson(En_Session.SessionAirRePrice.ToString(), result);
                            }
                            // RefundAmount is the TotalPrice of the retrieved order, or of the
                            // empty result when the second retrieve came back empty.
                            RefundAmount = result.TotalPrice;
                        }
                    }
                    else
                    {

                        if (SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.SessionVwUsers.ToString()) != null)
                        {
                            objuser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.SessionVwUsers.ToString());
                        }
                        UserId = objuser?.UserId ?? 0;
                        // Cancel mode reads the earlier cached result from session. It sets
                        // success only when the cancel call returns exactly "Success".
                        result = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString());

                        string result_C = ObbeMex.Air.Babylon.Babylon_OrderCancel.BabylonOrderCancel(ReservationNumber, lastName);

                        isRefundSuccess = result_C == "Success" ? true : false;
                    }
                    // Every path that does not throw returns "Fail", so this block's RefundAmount
                    // and isRefundSuccess never reach the shared tail.
                    return "Fail";
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.KuwaitAirways.ToString())
            {
                try
                {
                    string currency = string.Empty;
                    MELTAFEN.Models.BookMaster booking = VALDEDOR.BookingBL.Fetch_By_BookingId(BookingID);
                    TalviNex.SabreWebservices.AirResult result = new TalviNex.SabreWebservices.AirResult();
                    if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString()) != null)
                    {
                        result = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString());
                    }

                    string xmlResult = string.Empty;
                    string reshopResult = string.Empty;
                    if (result != null)
                    {
                        if (!IsRefundCheck)
                        {
                            // Quote mode retrieves by PNR alone and reshops only when that returns
                            // a result. If it returns null, reading TicketType below throws and
                            // the message is returned.
                            result = SQNDC.SQNDCReq.IATA_OrderRetrieve(PNRno);
                            if (result != null)
                            {
                                reshopResult = SQNDC.SQNDCReq.OrderReshop(PNRno, result);
                            }
                        }
                        else
                        {
                            // Cancel mode cancels with the cached repriced result and counts
                            // success. The amount is converted with the rate for the currency in
                            // session under FromCurrency.
                            reshopResult = SQNDC.SQNDCReq.OrderCancel(result);
                            isRefundSuccess = true;
                        }
                    }
                    currency = result.TicketType;
                    RefundAmount = Convert.ToDecimal(string.IsNullOrEmpty(reshopResult) ? "0" : reshopResult);
                    decimal ConversionRate = 1;
                    var fromCurrency = this.HttpContext.Session.GetString(En_Session.FromCurrency.ToString());
                    ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(fromCurrency);
                    RefundAmount = RefundAmount * ConversionRate;
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.Flybaghdad.ToString())
            {
                // The void window comes from configuration and defaults to 24 when unset; it is
                // compared with the minutes elapsed since BookDate. A non-numeric value throws
                // outside the inner try, so the outer catch returns the message.
                int VoidTicketingTime = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value($"Flybaghdad_VoidTicketingTime")) ? "24" : ObbeMex.Shared.Value($"Flybaghdad_VoidTicketingTime"));
                bool isReleased = false;
                try
                {
                    DateTime bookDate = default(DateTime);
                    bookDate = bookingMaster.BookDate;
                    TalviNex.SabreWebservices.AirResult airResult = new TalviNex.SabreWebservices.AirResult();
                    // The booking is read as XML, and that same response is handed to every void,
                    // refund and cancel call below.
                    string xmlResponse = ObbeMex.Air.Flybaghdad.OTA_ReadWS.OTA_ReadRQ(PNRno);
                    if (!string.IsNullOrEmpty(xmlResponse))
                    {
                        airResult = ObbeMex.Air.Flybaghdad.OTA_ReadWS.ToMyAirResult(xmlResponse);
                    }
                    // The rate uses the currency of the retrieved booking, not configuration. If
                    // the read returned nothing, Currency comes from the new empty AirResult.
                    string ConvertCurrency = airResult.Currency;
                    // Inside the window, the full TotalPrice is refunded and cancel mode voids the
                    // ticket. Example: window 24 and booked 10 minutes ago gives 24 > 10, the void
                    // path; booked 30 minutes ago takes the refund path.
                    if (VoidTicketingTime > (DateTime.Now - bookDate).TotalMinutes)
                    {
                        RefundAmount = airResult.TotalPrice;
                        if (IsRefundCheck)
                        {
                            string refundResult = ObbeMex.Air.Flybaghdad.VoidTicketing.VoidTicket(xmlResponse);
                            isRefundSuccess = true;
                        }
                    }
                    else
                    {
                        string refundResult = string.Empty;
                        // Outside the window, the supplier's refund amount is used, and cancel
                        // mode cancels the booking and counts success whatever CancelBooking
                        // returns.
                        refundResult = ObbeMex.Air.Flybaghdad.VoidTicketing.GetRefundAmount(xmlResponse);
                        RefundAmount = Convert.ToDecimal(string.IsNullOrEmpty(refundResult) ? "0" : refundResult);
                        if (IsRefundCheck)
                        {
                            isReleased = ObbeMex.Air.Flybaghdad.VoidTicketing.CancelBooking(xmlResponse);
                            isRefundSuccess = true;
                        }
                    }
                    decimal ConversionRate = 1;
                    ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ConvertCurrency);
                    RefundAmount = RefundAmount * ConversionRate;
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.MahanAir.ToString())
            {
                bool status = false;
                try
                {
                    // There is no time window here. The refund amount always comes from
                    // GetRefundAmount on the read response, and the currency comes from
                    // configuration.
                    string ConvertCurrency = ObbeMex.Shared.Value($"MahanAir_Currency");
                    DateTime bookDate = default(DateTime);
                    bookDate = bookingMaster.BookDate;
                    string xmlResponse = ObbeMex.Air.MahanAir.MahanAirRead.OTA_ReadRQ(PNRno);
                    string refundResult = ObbeMex.Air.MahanAir.MahanAirVoid.GetRefundAmount(xmlResponse);
                    RefundAmount = Convert.ToDecimal(string.IsNullOrEmpty(refundResult) ? "0" : refundResult);
                    if (IsRefundCheck)
                    {
                        // Cancel mode cancels and counts success whatever CancelBooking returns.
                        status = ObbeMex.Air.MahanAir.MahanAirVoid.CancelBooking(xmlResponse);
                        isRefundSuccess = true;
                    }
                    decimal ConversionRate = default(decimal);
                    ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ConvertCurrency);
                    RefundAmount = RefundAmount * ConversionRate;
                }
                catch (Exception ex)
                {
                    // Errors here go through ErrorMessageRoleWise, with the current method's info
                    // attached, rather than returning ex.Message directly.
                    return ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.SpecificException, MethodInfo.GetCurrentMethod(), ex), true);
                }
            }
            if (Supplier == En_Provider.AkasaAir.ToString())
            {
                string ResResult = "";
                try
                {
                    // SessionAirSearch is read from session here, not written, so it must already
                    // hold the search that RetrievePNR receives.
                    TalviNex.SabreWebservices.AirSearch airSearch = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.SessionAirSearch.ToString());
                    DateTime effectiveDate = default(DateTime);
                    string Token = string.Empty;
                    TalviNex.SabreWebservices.AirResult airResult = new TalviNex.SabreWebservices.AirResult();
                    DateTime bookingDate = default;
                    string provider_code = "";
                    bookingDate = bookingMaster.BookDate;
                    provider_code = bookingMaster.TP_PCC;
                    // Credentials are loaded for the booking's TP_PCC and read back from session
                    // onto airResult before the token is requested. The token is kept under
                    // CurrentToken for the later calls.
                    ObbeMex.Air.AkasaAir.GetAkasaAirCredentials.AkasaAirCredentials(provider_code);
                    if ((SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AkasaAirCredentials>(En_Session.SessionAkasaAirCredentials.ToString()) != null))
                    {
                        airResult.AkasaAirCredentials = (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AkasaAirCredentials>(En_Session.SessionAkasaAirCredentials.ToString()));
                    }
                    Token = ObbeMex.Air.AkasaAir.AkasaAirToken.Token(airResult);
                    HttpContextHelper.Current.Session.SetString(En_Session.CurrentToken.ToString(), Token);

                    airResult = ObbeMex.Air.AkasaAir.AkasaAirRetrivePNR.RetrievePNR(PNRno, effectiveDate, airResult, airSearch);

                    // Cancel and GetBookingForCancel run in both modes, and Refund is called only
                    // for a positive amount. An empty refund string makes Convert.ToDecimal throw,
                    // which the catch reports.
                    bool status = ObbeMex.Air.AkasaAir.AkasaAirCancel.Cancel(airResult);
                    string refund = ObbeMex.Air.AkasaAir.AkasaAirCancel.GetBookingForCancel(airResult);

                    if (Convert.ToDecimal(refund) > 0)
                    {
                        ObbeMex.Air.AkasaAir.AkasaAirCancel.Refund(refund, airResult);
                    }
                    ResResult = refund;
                    // Cancel mode re-reads the token from session and fetches and confirms the
                    // booking before setting success.
                    if (IsRefundCheck)
                    {
                        Token = Convert.ToString(HttpContextHelper.Current.Session.GetString(En_Session.CurrentToken.ToString()));
                        ObbeMex.Air.AkasaAir.AkasaAirCancel.GETBookings(airResult, Token);
                        string book = ObbeMex.Air.AkasaAir.AkasaAirCancel.BookingSuccess(airResult, Token);
                        isRefundSuccess = true;
                    }
                    // The raw supplier amount is returned as text, with no conversion or fee
                    // deduction. The shared tail therefore never runs for this block, even in
                    // cancel mode.
                    return ResResult;
                }
                catch (Exception ex)
                {
                    return ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.SpecificException, MethodInfo.GetCurrentMethod(), ex), true);
                }
            }
            if (Supplier == En_Provider.URAirlines.ToString())
            {
                // Same configurable window as the earlier time-based block, defaulting to 24 and
                // compared with minutes since BookDate.
                int VoidTicketingTime = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value($"URAirlines_VoidTicketingTime")) ? "24" : ObbeMex.Shared.Value($"URAirlines_VoidTicketingTime"));
                bool isReleased = false;
                try
                {
                    DateTime bookDate = default(DateTime);
                    bookDate = bookingMaster.BookDate;
                    TalviNex.SabreWebservices.AirResult airResult = new TalviNex.SabreWebservices.AirResult();
                    string xmlResponse = ObbeMex.Air.URAirlines.OTA_ReadWS.OTA_ReadRQ(PNRno);
                    if (!string.IsNullOrEmpty(xmlResponse))
                    {
                        // This read passes false to ToMyAirResult. The currency and TotalPrice
                        // used below come from its result, or from the empty AirResult when the
                        // read returned nothing.
                        airResult = ObbeMex.Air.URAirlines.OTA_ReadWS.ToMyAirResult(xmlResponse, false);
                    }
                    string ConvertCurrency = airResult.Currency;
                    // Inside the window, TotalPrice is refunded and cancel mode voids; outside it,
                    // the supplier's refund amount is parsed, with empty read as 0, and cancel
                    // mode cancels the booking.
                    if (VoidTicketingTime > (DateTime.Now - bookDate).TotalMinutes)
                    {
                        RefundAmount = airResult.TotalPrice;
                        if (IsRefundCheck)
                        {
                            string refundResult = ObbeMex.Air.URAirlines.VoidTicketing.VoidTicket(xmlResponse);
                            isRefundSuccess = true;
                        }
                    }
                    else
                    {
                        string refundResult = string.Empty;
                        refundResult = ObbeMex.Air.URAirlines.VoidTicketing.GetRefundAmount(xmlResponse);
                        RefundAmount = Convert.ToDecimal(string.IsNullOrEmpty(refundResult) ? "0" : refundResult);
                        if (IsRefundCheck)
                        {
                            isReleased = ObbeMex.Air.URAirlines.VoidTicketing.CancelBooking(xmlResponse);
                            isRefundSuccess = true;
                        }
                    }
                    decimal ConversionRate = 1;
                    ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ConvertCurrency);
                    RefundAmount = RefundAmount * ConversionRate;
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.MultireisenFlight.ToString())
            {
                // Same window rule as the blocks above, but the booking is found by
                // GM_BookingReferenceID and GM_TripId after an access token step.
                int VoidTicketingTime = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value($"MultireisenFlight_VoidTicketingTime")) ? "24" : ObbeMex.Shared.Value($"MultireisenFlight_VoidTicketingTime"));
                bool isReleased = false;
                try
                {
                    decimal VoidTicketing = 0;
                    DateTime bookDate = default(DateTime);
                    string BookingReferenceID = string.Empty;
                    string TripId = string.Empty;
                    bookDate = bookingMaster.BookDate;
                    BookingReferenceID = bookingMaster.GM_BookingReferenceID;
                    TripId = bookingMaster.GM_TripId;
                    TalviNex.SabreWebservices.AirResult airResult = new TalviNex.SabreWebservices.AirResult();
                    string xmlResponse = string.Empty;
                    xmlResponse = ObbeMex.Air.MultireisenFlight.MultireisenFlightSession.GetAccessToken();
                    if (!string.IsNullOrEmpty(xmlResponse))
                    {
                        airResult = ObbeMex.Air.MultireisenFlight.MultireisenFlightPNR.RetrievePNR(PNRno, BookingReferenceID);
                    }
                    string ConvertCurrency = airResult.Currency;
                    if (VoidTicketingTime > (DateTime.Now - bookDate).TotalMinutes)
                    {
                        RefundAmount = airResult.TotalPrice;
                        // Inside the window, TotalPrice is converted with the retrieved booking's
                        // currency, and cancel mode voids the ticket by reference and trip id.
                        decimal ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ConvertCurrency);
                        RefundAmount = RefundAmount * ConversionRate;
                        if (IsRefundCheck)
                        {
                            isReleased = ObbeMex.Air.MultireisenFlight.MultireisenFlightCancel.VoidTicket(BookingReferenceID, TripId);
                            isRefundSuccess = true;
                        }
                    }
                    else
                    {
                        // Outside the window, the cancellation charge is converted with the rate
                        // for the currency in session under ToCurrency.
                        RefundAmount = ObbeMex.Air.MultireisenFlight.MultireisenFlightCancel.GetCancelCancellationCharge(BookingReferenceID, TripId);
                        // SessionRefundAmount is set to VoidTicketing, which is 0 in this block.
                        this.HttpContext.Session.SetString(En_Session.SessionRefundAmount.ToString(), (VoidTicketing).ToString());
                        string ConvertCurrencyToBase = System.Convert.ToString(this.HttpContext.Session.GetString(En_Session.ToCurrency.ToString()));
                        decimal ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(ConvertCurrencyToBase);
                        RefundAmount = RefundAmount * ConversionRate;
                        // The comparison runs after conversion, so it matches only when charge
                        // times rate equals -1, e.g. -1 at rate 1. The stored ExceptionResult text
                        // is then returned; a missing value throws into the catch.
                        if (RefundAmount == -1)
                        {
                            return this.HttpContext.Session.GetString(En_Session.ExceptionResult.ToString()).ToString();
                        }
                        if (IsRefundCheck)
                        {
                            isReleased = ObbeMex.Air.MultireisenFlight.MultireisenFlightCancel.CancelBooking(BookingReferenceID, TripId);
                            isRefundSuccess = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    return ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.SpecificException, MethodInfo.GetCurrentMethod(), ex), true);
                }
            }
            if (Supplier == En_Provider.PrivateConnect.ToString())
            {
                try
                {
                    // Nothing in this block runs unless the row has a reference id. Locator is the
                    // part before the first '~', e.g. "ABC~123" gives "ABC".
                    MELTAFEN.Models.BookMaster book = VALDEDOR.BookingBL.Fetch_By_BookingId(BookingID);
                    if (book != null && !string.IsNullOrEmpty(book.GM_BookingReferenceID))
                    {
                        string Locator = book.GM_BookingReferenceID.Split('~')[0];
                        if (!IsRefundCheck)
                        {
                            RefundAmount = ObbeMex.Air.Cockpit.Cockpit_Void.Cockpit_GetRefundInfo(Locator);
                        }
                        else
                        {
                            // The selected fare serial number defaults to 0 when it is absent from
                            // session. The booking is cancelled, and success set, only when
                            // ProcessRefund returns true.
                            int Flag = HttpContextHelper.Current.Session.GetInt32(En_Session.SelectedFareSerialNumber.ToString()) ?? 0;
                            bool getStatus = ObbeMex.Air.Cockpit.Cockpit_Void.Cockpit_ProcessRefund(Flag);
                            if (getStatus)
                            {
                                ObbeMex.Air.Cockpit.Cockpit_Cancel.Cockpit_CancelBookingRQRS(Locator);
                                isRefundSuccess = true;
                            }
                        }

                        decimal ConversionRate = default(decimal);
                        // The rate uses the currency in session under VerteilCurrencyCode. The
                        // null-conditional operators pass null when there is no current context or
                        // session.
                        ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(HttpContextHelper.Current?.Session?.GetString(En_Session.VerteilCurrencyCode.ToString()));
                        RefundAmount = RefundAmount * ConversionRate;
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Supplier == En_Provider.SabreNDC.ToString())
            {
                try
                {
                    // The currency read here comes from the configuration key used by the earlier
                    // token-based block.
                    string ConvertCurrency = ObbeMex.Shared.Value($"TravelPortNDC_Currency");

                    TalviNex.SabreWebservices.AirResult airResult = new TalviNex.SabreWebservices.AirResult();

                    if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString()) != null)
                    {
                        airResult = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.SessionAirRePrice.ToString());
                    }

                    string date = string.Empty;

                    // date receives GM_BookingReferenceID of the booking fetched by PNR at the
                    // start, and that value identifies the order in the retrieve, reshop and
                    // cancel calls. First() still throws when no BookMaster row has this PNR.
                    using (MELTAFEN.Data.RENLERIXContext contextWMS = new MELTAFEN.Data.STPEntities())
                    {
                        var existingreservation = contextWMS.BookMaster
                            .Where(c => c.PNRNo == PNRno)
                            .OrderByDescending(c => c.BookingId).First();
                        if (bookingMaster != null)
                        {
                            date = bookingMaster.GM_BookingReferenceID;
                        }
                    }

                    string jsonTokenResponse = string.Empty;

                    if (airResult != null)
                    {
                        string xmlResult = string.Empty;

                        if (!IsRefundCheck)
                        {
                            // As in the earlier token-based block, only a non-empty access_token
                            // is kept, stored in session under SabreNDC_TokenResponse, before the
                            // order is retrieved.
                            jsonTokenResponse = ObbeMex.Air.SabreNDC.SabreNDC_Common.GetAccessToken();

                            string tokenResponse = string.Empty;

                            if (!string.IsNullOrEmpty(jsonTokenResponse))
                            {
                                dynamic data = JsonConvert.DeserializeObject<dynamic>(jsonTokenResponse);
                                if (data["access_token"] != null && !string.IsNullOrEmpty(data["access_token"].Value.ToString()))
                                {
                                    tokenResponse = data["access_token"].Value.ToString();
                                }
                            }

                            if (!string.IsNullOrEmpty(tokenResponse))
                            {
                                HttpContextHelper.Current.Session.SetString(En_Session.SabreNDC_TokenResponse.ToString(), tokenResponse);
                                if (!string.IsNullOrEmpty(tokenResponse))
                                {
                                    string getPnrResult = ObbeMex.Air.SabreNDC.SabreNDC_RetrievePNR.OrderRetrieve(date, false);
                                    if (!string.IsNullOrEmpty(getPnrResult))
                                    {
                                        airResult = ObbeMex.Air.SabreNDC.SabreNDC_RetrievePNR.OrderRetrieveRes(getPnrResult);
                                    }
                                }
                            }
                            // The reshop runs even without a token, using the cached or new
                            // result. Cancel mode instead cancels via reshop with the cached
                            // result and counts that as success.
                            xmlResult = ObbeMex.Air.SabreNDC.SabreNDC_OrderCancel.OrderReshop(date, airResult);
                        }
                        else
                        {
                            xmlResult = ObbeMex.Air.SabreNDC.SabreNDC_OrderCancel.ReshopOrderCancel(date, airResult);
                            isRefundSuccess = true;
                        }
                        RefundAmount = Convert.ToDecimal(string.IsNullOrEmpty(xmlResult) ? "0" : xmlResult);
                        decimal ConversionRate = 1;
                        // The rate is looked up for the currency stored in session under
                        // ProviderCurrencyCode, not the configured currency read above.
                        var fromCurrency = this.HttpContext.Session.GetString(En_Session.ProviderCurrencyCode.ToString());
                        ConversionRate = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrency(fromCurrency);
                        RefundAmount = RefundAmount * ConversionRate;
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            // This is the shared tail for blocks that did not return early. Example: RefundAmount
            // 241.00 and fee 15 give NetRefundAmount 226.00.
            NetRefundAmount = Math.Round(RefundAmount - TicketVoidServiceFee, 2);
            if (isRefundSuccess && IsRefundCheck)
            {
                // RefundToCustomer receives RefundAmountToCustomer, the gross RefundAmount plus
                // fee (256.00 in the example above) and RefundAmount itself.
                VALDEDOR.BookingBL.RefundToCustomer(BookingID, 0, RefundAmountToCustomer, RefundAmount + TicketVoidServiceFee, false, RefundAmount);
                return "Success";
            }
            else if (!isRefundSuccess && !IsRefundCheck)
            {
                // Quote mode returns the net figure as text through Convert.ToString, which
                // formats with the current culture.
                return Convert.ToString(NetRefundAmount);
            }
            // This is reached in cancel mode when the supplier block did not report success,
            // including when Supplier matched no block.
            return "Fail";
        }
        catch (Exception ex)
        {
            // Failures outside the block-level catches, such as in the fare type, booking or fee
            // lookups, return the exception message.
            return ex.Message;
        }
    }

}
