/*
 * Re-prices a fare the user already picked before it goes back to review. The fare is fetched
 * again by its result Id, and for the suppliers in a fixed list it then takes these steps in
 * order: quote extra services, reload it from the session, run that supplier's currency
 * conversions, apply service fees, and apply any sub-agent markup. Its state lives in session
 * entries: PassengerXml is cleared, "amount" is read as a markup rule, and SelectedFlightResult
 * and completeDetails receive the result. Any exception is logged and turned into a message string
 * instead of being thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Newtonsoft.Json;
using System.Xml.Serialization;
using Newtonsoft.Json.Converters;
using Microsoft.Extensions.Configuration;

using TalviNex;
using TalviNex.SabreWebservices;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc.Rendering;

using VALDEDOR;
using VALDEDOR.Air;
using ZentaVik;
using System.Web;
using STPSessionHelper;
using ZendeFen.Classes;
using WebService = VALDEDOR.WebService;
using Air = VALDEDOR.Air;
namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController : BaseController
    {

        #region "Clear Session Data"

        /// <summary>
        /// Re-checks the fare with result Id (and fare family, if one is given) and refreshes its
        /// extra services, currency, fees and markup. The updated fare is written to the session
        /// under SelectedFlightResult and completeDetails. The return value is "success", or an error message built
        /// from the exception; callers can only tell the two apart by the text. A supplier not
        /// listed below is stored as fetched.
        /// </summary>
        public string ReReview(int Id, string fareFamilyName = "")
        {
            // Passenger data saved earlier is wiped first, before the fetch or anything else that
            // can fail. A call that ends in the catch block has still emptied PassengerXml, so
            // passenger details must be collected again after every re-review.
            HttpContextHelper.Current.Session.SetString(En_Session.PassengerXml.ToString(), "");
            try
            {
                // The fare family is passed through unchanged, and the default empty string is
                // what callers send when they give no family. If this returned null, the supplier
                // check just below would throw NullReferenceException and the call would end in
                // the catch block with an error message.
                AirResult airResult = WebService.AirSearchBL.FetchByAirResultId(Id, true, fareFamilyName);

                #region "Currency Conversion"

                // Only a supplier named here gets the quote, conversion, fee and markup steps; any
                // other goes straight to the session writes after this block. Several suppliers
                // pass this gate but have no branch in the chain below, for example Indigo,
                // Spicejet2_0, Fz, Upland, BlueDart and the PriceDeal family. Those still get the
                // extra-service quote, service fees and markup, but no currency conversion.
                if (airResult.Supplier == En_Provider.Airiq.ToString() || airResult.Supplier == En_Provider.IATICI.ToString()
                    || airResult.Supplier == En_Provider.Spicejet.ToString() || airResult.Supplier == En_Provider.Gofrugal.ToString()
                    || airResult.Supplier == En_Provider.Reliable.ToString() || airResult.Supplier == En_Provider.Amadeus.ToString()
                    || airResult.Supplier == En_Provider.FlyJinnah.ToString() || airResult.Supplier == En_Provider.Paramount.ToString()
                    || airResult.Supplier == En_Provider.IDS.ToString() || airResult.Supplier == En_Provider.Kafilaa.ToString() || airResult.Supplier == En_Provider.PerfectFly.ToString()
                    || airResult.Supplier == En_Provider.ClickONTrip.ToString() || airResult.Supplier == En_Provider.Webjet.ToString() || airResult.Supplier == En_Provider.NepaliSpecialDeals.ToString()
                    || airResult.Supplier == En_Provider.TripMakers.ToString() || airResult.Supplier == En_Provider.GoFirst.ToString()
                    || airResult.Supplier == En_Provider.BlueDart.ToString() || airResult.Supplier == En_Provider.FunNews.ToString() || airResult.Supplier == En_Provider.OBVATO.ToString()
                    || airResult.Supplier == En_Provider.Goair.ToString() || airResult.Supplier == En_Provider.SerVentura.ToString() || airResult.Supplier == En_Provider.Fire_Fly.ToString() || airResult.Supplier == En_Provider.Nimbus.ToString()
                    || airResult.Supplier == En_Provider.FlyaDeal.ToString() || airResult.Supplier == En_Provider.Parammount_Multisource.ToString() || airResult.Supplier == En_Provider.WalstarAir.ToString()
                    || airResult.Supplier == En_Provider.SwaramTechnology.ToString() || airResult.Supplier == En_Provider.PriceDeal.ToString() || airResult.Supplier == En_Provider.RitTech.ToString()
                    || airResult.Supplier == En_Provider.Ravitours.ToString() || airResult.Supplier == En_Provider.SerVentura.ToString() || airResult.Supplier == En_Provider.WalstarAir.ToString()
                    || airResult.Supplier == En_Provider.CallOnFly.ToString() || airResult.Supplier == En_Provider.PriceDealMile.ToString() || airResult.Supplier == En_Provider.MGSoftware.ToString()
                    || airResult.Supplier == En_Provider.PriceDealLetsFly.ToString() || airResult.Supplier == En_Provider.PriceDealAirFlex.ToString() || airResult.Supplier == En_Provider.Indigo.ToString()
                    || airResult.Supplier == En_Provider.Spicejet2_0.ToString() || airResult.Supplier == En_Provider.PseudoAir.ToString() || airResult.Supplier == En_Provider.ThinkNXT.ToString()
                    || airResult.Supplier == En_Provider.SQNDC.ToString() || airResult.Supplier == En_Provider.LiteAPI.ToString() || airResult.Supplier == En_Provider.TourRadar.ToString()
                    || airResult.Supplier == En_Provider.Adani.ToString() || airResult.Supplier == En_Provider.Fz.ToString() || airResult.Supplier == En_Provider.Trazt.ToString() || airResult.Supplier == En_Provider.Yathra.ToString()
                    || airResult.Supplier == En_Provider.TriMakersUpdate.ToString() || airResult.Supplier == En_Provider.BlueDartUpdate.ToString() || airResult.Supplier == En_Provider.Upland.ToString())
                {
                    // An empty or missing value for key "Fz_IsV3" is read as "0". Further down,
                    // this value matters only for Airiq: baggage conversion runs for Airiq only
                    // when it equals "1". With any other value no branch matches Airiq, so its
                    // fare moves on to service fees unconverted.
                    string Fz_IsV3 = string.IsNullOrEmpty(ObbeMex.Shared.Value("Fz_IsV3")) ? "0" : ObbeMex.Shared.Value("Fz_IsV3");
                    // The extra-service quote is requested for the freshly fetched fare before any
                    // conversion, so the conversions below work on whatever services that step
                    // leaves in place.
                    AirBookingsBL.ExtraServiceQuote(airResult);
                    // The local fare is replaced by the SelectedFlightResult entry read back from
                    // the session. Everything from here on works on that stored copy, not on the
                    // object fetched above. An empty or absent entry would leave nothing usable
                    // for the supplier checks that follow.
                    airResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.SelectedFlightResult.ToString());
                    // The conversion methods take a list, so each branch wraps the single fare in
                    // this list and reads index 0 back afterwards. That way a changed or replaced
                    // element is picked up either way.
                    List<AirResult> lstAirResult = new List<AirResult>();
                    // The chain is checked top to bottom and only the first matching branch runs.
                    // Each branch applies some of three conversions to the one-element list:
                    // baggage (SetCurrencyConvertToAirBaggage), infant fares
                    // (SetCurrencyConvertToAirResultINF) and the main fare
                    // (SetCurrencyConvertToAirResult). Which ones run, and in what order, depends
                    // on the supplier and sometimes on a setting.
                    if (airResult.Supplier == En_Provider.Amadeus.ToString()) // Convert Amadeus Currency into Selected currency
                    {
                        int version = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("TBO_Version")) ? "3" : ObbeMex.Shared.Value("TBO_Version"));
                        lstAirResult.Add(airResult);

                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.IDS.ToString())  // Convert IDS Currency into Selected currency
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.Kafilaa.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.PerfectFly.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.ClickONTrip.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.Webjet.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.TripMakers.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.GoFirst.ToString())
                    {
                        string IsEnable = "1";
                        if (IsEnable != "1")
                        {
                            lstAirResult.Add(airResult);
                            WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                            airResult = lstAirResult[0];
                        }
                        else
                        {
                            // Baggage amounts are converted first, then infant fare amounts.
                            // FunNews, SerVentura and WalstarAir below use the same pair in the
                            // same order.
                            lstAirResult.Add(airResult);
                            WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                            WebService.AirSearchBL.SetCurrencyConvertToAirResultINF(lstAirResult);
                            airResult = lstAirResult[0];
                        }
                    }
                    else if (airResult.Supplier == En_Provider.IATICI.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.Spicejet.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.Gofrugal.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.Reliable.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.NepaliSpecialDeals.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.FlyJinnah.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.Airiq.ToString() && Fz_IsV3 == "1")
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.FunNews.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirResultINF(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.Goair.ToString())
                    {
                        // The baggage rebuild and conversion for Goair both depend on the value
                        // for key "GoFirst_IsEnableExtraBaggage". If it is missing, empty or
                        // anything but "1", this branch does nothing, so the fare keeps the
                        // services from the quote step and gets no baggage conversion.
                        string IsEnable = string.IsNullOrEmpty(ObbeMex.Shared.Value("GoFirst_IsEnableExtraBaggage")) ? "0" : ObbeMex.Shared.Value("GoFirst_IsEnableExtraBaggage");
                        if (IsEnable == "1")
                        {
                            List<BaggageMaster> baggageMasterslst = new List<BaggageMaster>();
                            // The extra-baggage list is rebuilt once per leg from the supplier's
                            // baggage table for that leg's country pair.
                            foreach (AirResultFromTo item in airResult.AirResultFromTo)
                            {
                                // The airport code is the three characters after the first '('.
                                // For example, "Delhi (DEL)" has '(' at index 6, so Substring(7,
                                // 3) gives "DEL". With no '(' the index is -1 and the first three
                                // characters are taken. A location too short for either case
                                // throws, and the whole call ends in the catch block.
                                string orgCountryCode = AirportBL.FetchCountryCodeByAirportCode(item.DepartureLocation.Substring(item.DepartureLocation.IndexOf('(') + 1, 3));
                                string destCountryCode = AirportBL.FetchCountryCodeByAirportCode(item.ArrivalLocation.Substring(item.ArrivalLocation.IndexOf('(') + 1, 3));
                                // Country codes, not airport codes, select the baggage rows, so
                                // every route between the same two countries gets the same
                                // options. When the lookup returns null, this leg keeps the extra
                                // services it already had.
                                baggageMasterslst = BaggageMasterBL.FetchBySupplierAndCountryCode(airResult.Supplier, orgCountryCode, destCountryCode);
                                if (baggageMasterslst != null)
                                {
                                    var extraSeviceLstmain = new List<Air_ExtraService>();
                                    // A zero-priced "No Bag" entry always comes first, so the
                                    // passenger can decline extra baggage on any leg that has a
                                    // table.
                                    extraSeviceLstmain.Add(new Air_ExtraService { Amount = decimal.Zero, Description = "No Bag", SSRcode = "No Bag" });

                                    // Each code is looked up separately and the first row with
                                    // that code wins. A code with no row is simply left out, so a
                                    // leg may offer anywhere from none to all six paid options
                                    // after "No Bag".
                                    var baggage15Kgs = baggageMasterslst.Where(c => c.BaggageCode == "XC03").FirstOrDefault();
                                    var baggage20Kgs = baggageMasterslst.Where(c => c.BaggageCode == "XC05").FirstOrDefault();
                                    var baggage25Kgs = baggageMasterslst.Where(c => c.BaggageCode == "XC10").FirstOrDefault();
                                    var baggage40Kgs = baggageMasterslst.Where(c => c.BaggageCode == "XC15").FirstOrDefault();
                                    var baggage50Kgs = baggageMasterslst.Where(c => c.BaggageCode == "XC20").FirstOrDefault();
                                    var baggage60Kgs = baggageMasterslst.Where(c => c.BaggageCode == "XC30").FirstOrDefault();
                                    // The options are added in a fixed order that differs from the
                                    // lookup order above: XC30 first, then XC03, XC05, XC10, XC15
                                    // and XC20. Each option's description shows the row's
                                    // BaggageAllowance text, and its price and currency are copied
                                    // from the row as stored.
                                    if (baggage60Kgs != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage60Kgs.BaggageCode, Amount = baggage60Kgs.BaggagePrice, Description = baggage60Kgs.BaggageAllowance, Currency = baggage60Kgs.Currency, IsSelected = false });
                                    }
                                    if (baggage15Kgs != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage15Kgs.BaggageCode, Amount = baggage15Kgs.BaggagePrice, Description = baggage15Kgs.BaggageAllowance, Currency = baggage15Kgs.Currency, IsSelected = false });
                                    }
                                    if (baggage20Kgs != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage20Kgs.BaggageCode, Amount = baggage20Kgs.BaggagePrice, Description = baggage20Kgs.BaggageAllowance, Currency = baggage20Kgs.Currency, IsSelected = false });
                                    }
                                    if (baggage25Kgs != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage25Kgs.BaggageCode, Amount = baggage25Kgs.BaggagePrice, Description = baggage25Kgs.BaggageAllowance, Currency = baggage25Kgs.Currency, IsSelected = false });
                                    }
                                    if (baggage40Kgs != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage40Kgs.BaggageCode, Amount = baggage40Kgs.BaggagePrice, Description = baggage40Kgs.BaggageAllowance, Currency = baggage40Kgs.Currency, IsSelected = false });
                                    }
                                    if (baggage50Kgs != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage50Kgs.BaggageCode, Amount = baggage50Kgs.BaggagePrice, Description = baggage50Kgs.BaggageAllowance, Currency = baggage50Kgs.Currency, IsSelected = false });
                                    }
                                    // The leg's whole list is replaced rather than merged, so any
                                    // extra services the quote step put on this leg are dropped.
                                    item.listExtraServices = extraSeviceLstmain;
                                }
                            }
                            // Conversion runs only after every leg is rebuilt, so the new table
                            // prices are converted rather than the entries they replaced.
                            lstAirResult.Add(airResult);
                            WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                            airResult = lstAirResult[0];
                        }
                    }
                    else if (airResult.Supplier == En_Provider.FlyaDeal.ToString())
                    {
                        // FlyaDeal follows the same pattern as Goair under its own key
                        // "FlyaDeal_IsEnableExtraBaggage". A value other than "1" skips both the
                        // rebuild and the baggage conversion.
                        string IsEnable = string.IsNullOrEmpty(ObbeMex.Shared.Value("FlyaDeal_IsEnableExtraBaggage")) ? "0" : ObbeMex.Shared.Value("FlyaDeal_IsEnableExtraBaggage");
                        if (IsEnable == "1")
                        {
                            List<BaggageMaster> baggageMasterslst = new List<BaggageMaster>();
                            foreach (AirResultFromTo item in airResult.AirResultFromTo)
                            {
                                string orgCountryCode = AirportBL.FetchCountryCodeByAirportCode(item.DepartureLocation.Substring(item.DepartureLocation.IndexOf('(') + 1, 3));
                                string destCountryCode = AirportBL.FetchCountryCodeByAirportCode(item.ArrivalLocation.Substring(item.ArrivalLocation.IndexOf('(') + 1, 3));
                                baggageMasterslst = BaggageMasterBL.FetchBySupplierAndCountryCode(airResult.Supplier, orgCountryCode, destCountryCode);
                                if (baggageMasterslst != null)
                                {
                                    var extraSeviceLstmain = new List<Air_ExtraService>();
                                    extraSeviceLstmain.Add(new Air_ExtraService { Amount = decimal.Zero, Description = "No Bag", SSRcode = "No Bag" });

                                    // Eight codes are looked up here, and any that exist are added
                                    // after "No Bag" in exactly the order they are looked up.
                                    var baggage15Kgs = baggageMasterslst.Where(c => c.BaggageCode == "XP15").FirstOrDefault();
                                    var baggage20Kgs = baggageMasterslst.Where(c => c.BaggageCode == "X15A").FirstOrDefault();
                                    var baggage25Kgs = baggageMasterslst.Where(c => c.BaggageCode == "X15B").FirstOrDefault();
                                    var baggage40Kgs = baggageMasterslst.Where(c => c.BaggageCode == "X15C").FirstOrDefault();
                                    var baggage50Kgs = baggageMasterslst.Where(c => c.BaggageCode == "XP25").FirstOrDefault();
                                    var baggage60Kgs = baggageMasterslst.Where(c => c.BaggageCode == "X25A").FirstOrDefault();
                                    var baggage25Kg = baggageMasterslst.Where(c => c.BaggageCode == "X25B").FirstOrDefault();
                                    var baggage50Kg = baggageMasterslst.Where(c => c.BaggageCode == "X25C").FirstOrDefault();
                                    if (baggage15Kgs != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage15Kgs.BaggageCode, Amount = baggage15Kgs.BaggagePrice, Description = baggage15Kgs.BaggageAllowance, Currency = baggage15Kgs.Currency, IsSelected = false });
                                    }
                                    if (baggage20Kgs != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage20Kgs.BaggageCode, Amount = baggage20Kgs.BaggagePrice, Description = baggage20Kgs.BaggageAllowance, Currency = baggage20Kgs.Currency, IsSelected = false });
                                    }
                                    if (baggage25Kgs != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage25Kgs.BaggageCode, Amount = baggage25Kgs.BaggagePrice, Description = baggage25Kgs.BaggageAllowance, Currency = baggage25Kgs.Currency, IsSelected = false });
                                    }
                                    if (baggage40Kgs != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage40Kgs.BaggageCode, Amount = baggage40Kgs.BaggagePrice, Description = baggage40Kgs.BaggageAllowance, Currency = baggage40Kgs.Currency, IsSelected = false });
                                    }
                                    if (baggage50Kgs != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage50Kgs.BaggageCode, Amount = baggage50Kgs.BaggagePrice, Description = baggage50Kgs.BaggageAllowance, Currency = baggage50Kgs.Currency, IsSelected = false });
                                    }
                                    if (baggage60Kgs != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage60Kgs.BaggageCode, Amount = baggage60Kgs.BaggagePrice, Description = baggage60Kgs.BaggageAllowance, Currency = baggage60Kgs.Currency, IsSelected = false });
                                    }
                                    if (baggage25Kg != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage25Kg.BaggageCode, Amount = baggage25Kg.BaggagePrice, Description = baggage25Kg.BaggageAllowance, Currency = baggage25Kg.Currency, IsSelected = false });
                                    }
                                    if (baggage50Kg != null)
                                    {
                                        extraSeviceLstmain.Add(new Air_ExtraService { SSRcode = baggage50Kg.BaggageCode, Amount = baggage50Kg.BaggagePrice, Description = baggage50Kg.BaggageAllowance, Currency = baggage50Kg.Currency, IsSelected = false });
                                    }
                                    item.listExtraServices = extraSeviceLstmain;
                                }
                            }
                            lstAirResult.Add(airResult);
                            WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                            airResult = lstAirResult[0];
                        }
                    }
                    else if (airResult.Supplier == En_Provider.SerVentura.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirResultINF(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.OBVATO.ToString())
                    {
                        // The value for key "TravelPort_StopUpdatePrice" decides whether the main
                        // fare is converted. At "1" only baggage is converted; with any other
                        // value, including empty, the fare is converted first and baggage after
                        // it.
                        string IsEnable = string.IsNullOrEmpty(ObbeMex.Shared.Value("TravelPort_StopUpdatePrice")) ? "0" : ObbeMex.Shared.Value("TravelPort_StopUpdatePrice");
                        lstAirResult.Add(airResult);
                        if (IsEnable != "1")
                        {
                            WebService.AirSearchBL.SetCurrencyConvertToAirResult(lstAirResult);
                        }
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.Nimbus.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.Paramount.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.Parammount_Multisource.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.WalstarAir.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirResultINF(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.SwaramTechnology.ToString())
                    {
                        lstAirResult.Add(airResult);
                        // The main fare is converted before baggage for this supplier.
                        WebService.AirSearchBL.SetCurrencyConvertToAirResult(lstAirResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.RitTech.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.Ravitours.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.CallOnFly.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.MGSoftware.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.SQNDC.ToString())
                    {
                        // This value must be numeric: Convert.ToInt32 throws on text such as
                        // "yes", which ends the call in the catch block. At 1 only baggage is
                        // converted. At 0, or any other number, baggage and then the main fare are
                        // converted.
                        int BundlePrice = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("SQNDC_BundleFareIsActive")) ? "0" : ObbeMex.Shared.Value("SQNDC_BundleFareIsActive"));

                        if (BundlePrice == 1)
                        {
                            lstAirResult.Add(airResult);
                            WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                            airResult = lstAirResult[0];
                        }
                        else
                        {
                            lstAirResult.Add(airResult);
                            WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                            WebService.AirSearchBL.SetCurrencyConvertToAirResult(lstAirResult);
                            airResult = lstAirResult[0];
                        }
                    }
                    else if (airResult.Supplier == En_Provider.TourRadar.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.Adani.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.LiteAPI.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    else if (airResult.Supplier == En_Provider.BlueDartUpdate.ToString())
                    {
                        lstAirResult.Add(airResult);
                        WebService.AirSearchBL.SetCurrencyConvertToAirBaggage(lstAirResult);
                        airResult = lstAirResult[0];
                    }
                    #endregion

                    #region "Subagent Calculation"

                    // The fee step also takes a list, so the converted fare is wrapped in a fresh
                    // one-element list. The result at index 0 becomes the fare used from here on.
                    lstAirResult = new List<AirResult>();
                    lstAirResult.Add(airResult);
                    airResult = Air.AirServiceRuleBL.ApplyServiceFee(lstAirResult)[0];

                    // Markup runs only when the session holds an "amount" string. When the entry
                    // is missing, the fee-applied fare goes straight to the final session writes.
                    if (HttpContextHelper.Current.Session.GetString("amount") != null)
                    {
                        decimal Amount = 0;
                        string Type = "+";
                        // amount keeps the raw session text, in case none of the sign checks below
                        // match. For example, "250" matches none of them, so Type stays "+" and
                        // 250 is passed on as the markup.
                        string amount = Convert.ToString(HttpContextHelper.Current.Session.GetString("amount")) ?? "";
                        string amt = Convert.ToString(HttpContextHelper.Current.Session.GetString("amount")) ?? "";
                        // Spaces are removed before the checks, so "- 10 %" is handled the same as
                        // "-10%". After this step, an entry holding only spaces counts as empty
                        // and adds no markup.
                        amt = amt.Replace(" ", "");
                        if (amt != "")
                        {
                            // Sign combined with percent is checked before a sign alone, so "-10%"
                            // gives type "-%" with amount "10" rather than plain "-". A value such
                            // as "+5%" gives type "+%" and amount "5", and "%8" gives "%" and "8".
                            if (amt.IndexOf('-') >= 0 && amt.IndexOf('%') >= 0)
                            {
                                Type = "-%";
                                amt.Replace("-", "").Replace("%", "");
                                amount = amt.Replace("-", "").Replace("%", "");
                            }
                            else if (amt.IndexOf('+') >= 0 && amt.IndexOf('%') >= 0)
                            {
                                Type = "+%";
                                amt.Replace("+", "").Replace("%", "");
                                amount = amt.Replace("+", "").Replace("%", "");
                            }
                            else if (amt.IndexOf('-') >= 0)
                            {
                                Type = "-";
                                amt.Replace("-", "");
                                amount = amt.Replace("-", "");
                            }
                            else if (amt.IndexOf('+') >= 0)
                            {
                                Type = "+";
                                amt.Replace("+", "");
                                amount = amt.Replace("+", "");
                            }
                            else if (amt.IndexOf('%') >= 0)
                            {
                                Type = "%";
                                amt.Replace("%", "");
                                amount = amt.Replace("%", "");
                            }
                            // Text that still is not a number after the symbols are stripped, such
                            // as "abc", throws FormatException. The call then returns an error
                            // message instead of "success".
                            Amount = Convert.ToDecimal(amount);
                            // The fee-applied fare is saved before the markup call, so
                            // SelectedFlightResult holds it at the moment that call runs. That
                            // call receives only the markup amount, the result Id and the type;
                            // its returned fare replaces the local one.
                            SessionHelper.SetObjectAsJson(En_Session.SelectedFlightResult.ToString(), airResult);
                            airResult = Air.AirSubAgentFeeBL.CalculateAgentFeelevel2(Amount, Id, Type);
                        }
                    }

                    #endregion

                    #region "Set GoogleANS CommissionCalculateAndApplyFareRuleConvertAndApplyStatic"


                    #endregion
                }
                // The final fare is stored here: converted, with fees applied, and with markup
                // added if there is any; for a supplier not listed above, as fetched. Review and
                // the booking steps that read SelectedFlightResult or completeDetails see this copy.
                SessionHelper.SetObjectAsJson(En_Session.SelectedFlightResult.ToString(), airResult);
                SessionHelper.SetObjectAsJson(En_Session.completeDetails.ToString(), airResult);
            }
            catch (Exception ex)
            {
                // The failing result Id goes into the log with the exception, so a failed re-check
                // can be traced to its fare.
                Log.Error($"Error in ReReview Id: {Id}", ex);
                // The message is always built with the B2B_BundleFareNotFound type, whatever the
                // exception was, and then adjusted by role. If the failure comes after the markup
                // save, SelectedFlightResult already holds the fee-applied fare, while
                // completeDetails keeps its earlier value.
                string result = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.B2B_BundleFareNotFound, System.Reflection.MethodBase.GetCurrentMethod(), ex), true);
                return result;
            }
        // "success" is reached only after both session entries have been written.
        return "success";
        }
    }

    #endregion
}
