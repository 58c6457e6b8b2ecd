/*
 * Builds a flight quotation line from a priced air result, and later edits the saved flight
 * summary. SetFlightDetails counts passengers by type and composes a multi-line remarks text from
 * the per-type price breakdown, baggage allowance, paid extra baggage and refund rules. It
 * flattens every segment of every leg into a Quotation_FlightSummary and stores that summary as
 * JSON in Flight_Summary. RemoveFlight deserializes the same JSON, drops one segment and writes it
 * back, so both methods depend on that shape round-tripping. An agent fee spec in the session key
 * "amount" can override the fee taken from the first price entry.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using VALDEDOR;
using VALDEDOR.Quotation;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Quotation;
using TalviNex.SabreWebservices;
using ZendeFen.Classes;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace ZendeFen.Areas.Quotations.Controllers
{
    public partial class HomeController : BaseController
    {
        public QuotationDetails SetFlightDetails(AirResult airresult, string PNRNo)
        {
            QuotationDetails objQuotationMvvm = new QuotationDetails();
            Quote_FlightDetail objFD = new Quote_FlightDetail();
            Quotation_FlightSummary objFlightAvailSummary = new Quotation_FlightSummary();

            // The per-passenger-type price breakdown is written into the remarks only when this
            // returns 0; the total Price below is summed either way.
            var isQuatationHavingCBR = CommonBL.IsQuotationwithCBRIsActive();

            objFlightAvailSummary.lstFlightDetails = new List<Quote_FlightDetail>();

            // Each count is the sum of PaxCount over the price entries flagged for that type, so
            // two adult entries of PaxCount 1 each give AdultCount 2.
            objQuotationMvvm.AdultCount = Convert.ToInt16(airresult.PriceInfo.Where(a => a.IsAdultPrice).Sum(z => z.PaxCount));
            objQuotationMvvm.ChildCount = Convert.ToInt16(airresult.PriceInfo.Where(a => a.IsChildPrice).Sum(z => z.PaxCount));
            objQuotationMvvm.InfantCount = Convert.ToInt16(airresult.PriceInfo.Where(a => a.IsInfantPrice).Sum(z => z.PaxCount));
            // One leg is one-way and two legs a return; any other count, including zero, is
            // treated as multi-city.
            if (airresult.AirResultFromTo.Count == 1)
            { objQuotationMvvm.FlightTripType = En_FlightType.OneWay.ToString(); }
            else if (airresult.AirResultFromTo.Count == 2)
            { objQuotationMvvm.FlightTripType = En_FlightType.Return.ToString(); }
            else
            { objQuotationMvvm.FlightTripType = En_FlightType.MultiCity.ToString(); }

            objQuotationMvvm.NoOfPax = Convert.ToInt16(objQuotationMvvm.AdultCount + objQuotationMvvm.ChildCount + objQuotationMvvm.InfantCount);


            objQuotationMvvm.ItemType = En_QuotationType.Flight.ToString();
            string Name = "";
            decimal price = 0;
            string CurrencyDigitFormat = Shared.Value("Currency_DecimalDigit_Format").ToString();
            if (isQuatationHavingCBR == 0)
            {

                // The unit price is the type's summed NetPrice divided by its count. Adult entries
                // totalling 300 with AdultCount 2 give "Adult 2 X 150.00 = 300.00" plus the
                // currency name, with the digits following Currency_DecimalDigit_Format. Every
                // line after the first is preceded by " \n".
                if (objQuotationMvvm.AdultCount > 0)
                {
                    price = airresult.PriceInfo.Where(a => a.IsAdultPrice).Sum(z => z.NetPrice);
                    decimal net = price;
                    price = net / objQuotationMvvm.AdultCount ?? 1;
                    Name = Name + (Name == "" ? "" : " \n") + " Adult " + (objQuotationMvvm.AdultCount).ToString() + " X " + price.ToString(CurrencyDigitFormat) + " = " + (objQuotationMvvm.AdultCount * price).GetValueOrDefault().ToString(CurrencyDigitFormat) + " " + Helper.GetCurrencyName();
                }
                if (objQuotationMvvm.ChildCount > 0)
                {
                    price = airresult.PriceInfo.Where(a => a.IsChildPrice).Sum(z => z.NetPrice);
                    decimal net = price;
                    price = net / objQuotationMvvm.ChildCount ?? 1;
                    Name = Name + (Name == "" ? "" : " \n") + " Child " + (objQuotationMvvm.ChildCount).ToString() + " X " + price.ToString(CurrencyDigitFormat) + " = " + (objQuotationMvvm.ChildCount * price).GetValueOrDefault().ToString(CurrencyDigitFormat) + " " + Helper.GetCurrencyName();
                }
                if (objQuotationMvvm.InfantCount > 0 && objQuotationMvvm.InfantCount > 0)
                {
                    price = airresult.PriceInfo.Where(a => a.IsInfantPrice).Sum(z => z.NetPrice);
                    decimal net = price;
                    price = net / objQuotationMvvm.InfantCount ?? 1;
                    Name = Name + (Name == "" ? "" : " \n") + " Infant " + (objQuotationMvvm.InfantCount).ToString() + " X " + price.ToString(CurrencyDigitFormat) + " = " + (objQuotationMvvm.InfantCount * price).GetValueOrDefault().ToString(CurrencyDigitFormat) + " " + Helper.GetCurrencyName();

                }
            }
            // The baggage allowance text is appended whether or not the price breakdown was
            // written.
            Name += GetIncludeBaggageAllowance(airresult.AirResultFromTo, airresult.BaggageDetails);

            string strReservationAmount = "";
            // Paid extra baggage is read only for the first two legs, from BagAmount and
            // BagAmount1; later legs get a null array and are skipped. Entries are indexed over
            // adults, then children; infants have none.
            for (int i = 0; i < airresult.AirResultFromTo.Count; i++)
            {
                string strBagAmount = "";
                decimal[] BagAmount = null;
                if (i == 0)
                    BagAmount = airresult.BagAmount;
                else if (i == 1)
                    BagAmount = airresult.BagAmount1;
                if (BagAmount != null)
                    for (int p = 0; p < (objQuotationMvvm.AdultCount + objQuotationMvvm.ChildCount); p++)
                    {
                        // A positive amount adds a remarks line and a "Description@Amount" token
                        // only when the leg offers a service of Service_Type 1, and the token
                        // carries that service's Amount. A zero amount adds just "@amount". Tokens
                        // are joined with '#', so one adult with a service of Amount 25 and one
                        // child with 0 give "Desc@25#@0".
                        if (BagAmount[p] > 0)
                        {
                            if (airresult.AirResultFromTo[i].listExtraServices != null)
                            {
                                var bags = airresult.AirResultFromTo[i].listExtraServices.Where(q => q.Service_Type == 1).FirstOrDefault();
                                if (bags != null)
                                {
                                    string strdepcity = airresult.AirResultFromTo[i].DepartureCity;
                                    string strarrcity = airresult.AirResultFromTo[i].ArrivalCity;
                                    string strAmt = bags.Amount.ToString(CurrencyDigitFormat) + " " + Classes.Helper.GetCurrencyName();
                                    string strpaxNok = ""; 
                                    // Labels count adults first: with AdultCount 2, index 2
                                    // becomes "Child 1".
                                    if (p < (objQuotationMvvm.AdultCount))
                                        strpaxNok = "Adult " + (p + 1).ToString();
                                    else
                                        strpaxNok = "Child " + (p + 1 - (objQuotationMvvm.AdultCount));


                                    // The first extra-baggage line is preceded by "\n\n" to set it
                                    // apart from the text above; later ones are preceded by " \n".
                                    strReservationAmount = strReservationAmount + (strReservationAmount == "" ? "\n\n" : " \n") + " Extra Baggage " + bags.Description + " for " + strdepcity + " to " + strarrcity + " for " + strpaxNok + " = " + strAmt;

                                    strBagAmount = strBagAmount + (strBagAmount == "" ? "" : "#") + bags.Description + "@" + bags.Amount.ToString();

                                }
                            }
                        }
                        else
                        {
                            strBagAmount = strBagAmount + (strBagAmount == "" ? "" : "#") + "@" + BagAmount[p].ToString();
                        }

                    }
                // An empty token string leaves Flight_ExtraBagDetail or Flight_ExtraBagDetail1
                // untouched.
                if (strBagAmount != "")
                {
                    if (i == 0)
                        objQuotationMvvm.Flight_ExtraBagDetail = strBagAmount;
                    else
                        if (i == 1)
                        objQuotationMvvm.Flight_ExtraBagDetail1 = strBagAmount;
                }
            }
            Name = Name + strReservationAmount;

            TimeSpan ts = TimeZoneInfo.Local.BaseUtcOffset;
            string departureCity = "";
            string travelDate = "";
            int time = 0;
            if(!string.IsNullOrEmpty(airresult.RefundRules))
            {
                // Both separator checks read Name before it is reassigned, so the rules get a
                // leading blank line and a trailing newline only when text already exists.
                Name = Name + (Name == "" ? "" : " \n\n") + airresult.RefundRules + (Name == "" ? "" : " \n");
            }

            foreach (AirResultFromTo af in airresult.AirResultFromTo)
            {
                // The route joins every leg as "A - B, B - A". travelDate keeps only the first
                // leg's short date, whose format follows the server culture.
                departureCity = departureCity == "" ? af.DepartureCity + " - " + af.ArrivalCity : departureCity + ", " + af.DepartureCity + " - " + af.ArrivalCity;
                travelDate = travelDate == "" ? af.DepartureDateTime.ToShortDateString() : travelDate;
                // time counts segments within the current leg and is reset per leg, so the Galileo
                // branch below gives the leg's duration to its first segment only.
                time = 0;
                foreach (var f in af.FlightDetails)
                {
                    string AirlineName = String.Empty;
                    // Keeps the text before the first '('. The supplier's airline name must
                    // contain '(' because Remove(-1) throws.
                    AirlineName = f.AirlineName.Remove(f.AirlineName.IndexOf('('));
                    objFD = new Quote_FlightDetail();
                    objFD.AirlineCode = f.AirlineCode;

                    objFD.AirlineName = AirlineName;
                    objFD.DepartureCode = f.DepartureLocation;
                    objFD.FlightNumber = f.AirlineCode + "  " + f.FlightNo;
                    objFD.ArrivalCode = f.ArrivalLocation;
                    objFD.ArrivalAirportName = f.ArrivalAirportName;
                    objFD.DepartureAirportName = f.DepartureAirportName;
                    objFD.Dep_TravelDate = f.DepartureDateTime;
                    objFD.Dep_TravelTime = f.DepartureDateTime.ToString("HH:mm");
                    objFD.Dep_ArrivalDate = f.ArrivalDateTime;
                    objFD.Dep_ArrivalTime = f.ArrivalDateTime.ToString("HH:mm");

                    // Suppliers other than En_Provider.Galileo give each segment its own shortened
                    // duration, so "2hr 30mins" becomes "2h  30m". For Galileo, the first segment
                    // of a leg carries the leg's Duration and later segments carry an empty
                    // string.
                    objFD.Duration = airresult.Supplier != En_Provider.Galileo.ToString() ? f.Duration.Replace("mins", "m").Replace("hr", "h ") : (time == 0 ? af.Duration != null ? af.Duration.Replace("mins", "m").Replace("hr", "h ") : "" : "");
                    // The class text is cut at its first '(' and only the part before it is kept;
                    // a null class stays null.
                    objFD.Class = f.FlightClass != null ? f.FlightClass.Trim().Split('(')[0] : f.FlightClass;
                    objFD.TimeBetweenFlights = f.TimeBetweenFlights;
                    objFD.ArrivalCity = f.ArrivalCity;
                    objFD.DepartureCity = f.DepartureCity;
                    objFD.RBD = f.ResBookDesigCode;
                    objFD.DepartureLocation = f.DepartureLocation;
                    objFD.ArrivalLocation = f.ArrivalLocation;
                    objFD.ArrivalTerminal = f.TP_Destination_Terminal;
                    // For the airline whose name is matched literally here, a missing booking code
                    // falls back to the fare info reference.
                    if (AirlineName == "Flydubai" && objFD.RBD == null)
                    {
                        objFD.RBD = f.Rule_TP_FareInfoRef;
                    }
                    objFD.OperatingAirlineCode = f.OperatingAirlineCode;
                    objFD.DepartureTerminal = f.TP_Original_Terminal;
                    // Rules is overwritten for every segment, so the saved value ends up as the
                    // last leg's Rule_Description. It is prefixed by the remarks text and " \n "
                    // when there is any.
                    objFlightAvailSummary.Rules = af.Rule_Description;
                    if (Name != "")
                    {
                        objFlightAvailSummary.Rules = Name + " \n " + af.Rule_Description;
                    }
                    objFlightAvailSummary.lstFlightDetails.Add(objFD);
                    time++;
                }

            }

            string sessionkey = Shared.Value("MISC_QuatationinCorporate");
            // When this setting is "1", the route and first travel date are also kept in session
            // for later pages.
            if (sessionkey == "1")
            {
                HttpContext.Session.SetString("FlightSegmentList", departureCity);
                HttpContext.Session.SetString("FlightTravelDateList", travelDate);
            }

            objFlightAvailSummary.SegmentList = departureCity;
            objFlightAvailSummary.TravelDateList = travelDate;
            decimal price1 = 0;
            // The quoted Price is the NetPrice total over all price entries, independent of the
            // breakdown flag above.
            foreach (PriceInfo info in airresult.PriceInfo)
            {
                price1 += info.NetPrice;
            }

            objFlightAvailSummary.Price = price1;
            objFlightAvailSummary.NoOfPax = objQuotationMvvm.NoOfPax.Value;
            if (!string.IsNullOrEmpty(PNRNo))
            {
                objFlightAvailSummary.PNRNo = PNRNo;
            }

            objQuotationMvvm.Price = objFlightAvailSummary.Price;
            // Serialized only after every summary field is set; RemoveFlight reads this JSON back.
            objQuotationMvvm.Flight_Summary = JsonConvert.SerializeObject(objFlightAvailSummary);

            //for remarks with additional charges
            if (airresult.PriceInfo.Length > 0)
            {
                // The session value is a fee spec: each '-' or '%' character adds that symbol to
                // the operation and is stripped from the number. "-10 %" gives AgentFee 10 with
                // operation "-%". A plain "10" has no symbol, so the fee stays the first price
                // entry's AgencyFee with "+". decimal.Parse throws on other non-numeric text, and
                // nothing in this method catches it.
                if (HttpContext.Session.GetString("amount") != null)
                {
                    string amount = System.Convert.ToString(HttpContext.Session.GetString("amount"));
                    string returnAmt = amount.Replace(" ", "");
                    string OpAmt = ("");
                    if (amount.Length > 0)
                    {
                        objQuotationMvvm.AgentFee = airresult.PriceInfo[0].AgencyFee;
                        objQuotationMvvm.AgentFeeOperation = "+";
                        for (int k = 0; k < amount.Length; k++)
                        {
                            if (amount[k] == '-')
                            {
                                OpAmt = OpAmt + "-";
                                returnAmt = returnAmt.Replace("-", ""); ;
                            }
                            if (amount[k] == '%')
                            {
                                OpAmt = OpAmt + "%";
                                returnAmt = returnAmt.Replace("%", "");
                            }
                        }
                    }

                    if (OpAmt != "")
                    {
                        objQuotationMvvm.AgentFee = decimal.Parse(returnAmt);
                        objQuotationMvvm.AgentFeeOperation = OpAmt;
                    }
                }
            }
            objQuotationMvvm.Supplier = airresult.Supplier;
            return objQuotationMvvm;
        }

        /// <summary>
        /// TripId indexes the flattened segment list built by SetFlightDetails, not a leg. An index
        /// past the end leaves the list unchanged, but the record is still rewritten. Any
        /// exception, such as unparsable JSON or a negative index reaching RemoveAt, is answered
        /// with Success false.
        /// </summary>
        public JsonResult RemoveFlight(int QuotationDetailsId, int TripId)
        {
            try
            {
                QuotationDetails objQuotation = new QuotationDetails();
                Quotation_FlightSummary objFlightAvailSummary;
                objQuotation = QuotationBL.FetchQuotationDetailById(QuotationDetailsId);

                objFlightAvailSummary = JsonConvert.DeserializeObject<Quotation_FlightSummary>(objQuotation.Flight_Summary);
                if (objFlightAvailSummary.lstFlightDetails.Count > 0)
                {
                    if (objFlightAvailSummary.lstFlightDetails.Count >= (TripId + 1))
                    {
                        objFlightAvailSummary.lstFlightDetails.RemoveAt(TripId);
                    }
                }
                objQuotation.Flight_Summary = JsonConvert.SerializeObject(objFlightAvailSummary);
                QuotationBL.UpdateQuotationDetail(objQuotation);
                return Json(new { Success = true });
            }
            catch (Exception)
            {
                return Json(new { Success = false });
            }
        }
    }
}
