/*
 * Prices a chosen TBO flight result from the supplier's fare-quote reply. GetFareQuoteRQ posts the
 * result's ResultIndex and returns the reply text. AirResultWithFareQuoteV1 parses that text and
 * writes several things onto the AirResult it was given: document flags, per-passenger-type
 * PriceInfo entries, itinerary totals and, when the reply marks a baggage or price change,
 * per-segment baggage. FareAddition then folds a separately quoted return leg, held in
 * TBO_ReturnAirResult, into that result's per-type prices and totals. The setting TBO_IsEnable_VAT
 * switches VAT reading on with "1", and the passenger mix comes from the AirSearch held in
 * session.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;
using TBO.Air.WebServiceDetails;

namespace ObbeMex.Air.TBO
{
    public static class AirGetFareQuoteWS
    {
        /// <summary>
        /// Changes and returns the same objAirResult. PriceInfo values are per head, because each
        /// supplier amount is divided by its FareBreakdown PassengerCount. The itinerary totals are
        /// then rebuilt from those per-head values times the passenger count. The steps before the
        /// try (parsing, session and setting reads) are not wrapped, so malformed XML surfaces as
        /// the parser's own exception.
        /// </summary>
        public static AirResult AirResultWithFareQuoteV1(string ObjRespoce, AirResult objAirResult)
        {
            // NetPriceSum and PaxQty are declared outside the Result loop, so with several Result
            // elements they keep growing across all of them, and AvgPrice reflects every breakdown
            // read so far.
            decimal NetPriceSum = 0;
            int PaxQty = 0;
            // Only EquivPrice is cleared up front. The other totals are zeroed later, just before
            // they are rebuilt, and only when the breakdown array is non-empty.
            objAirResult.EquivPrice = 0;
            XDocument xmldoc = XDocument.Parse(ObjRespoce); ;
            WSSearchRequest objRequest = new WSSearchRequest();
            AirSearch objSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
            string DecimalDigit = Shared.Value("Currency_DecimalDigit_Format").ToString();
            // Compared with the exact string "1" wherever it is used; any other value keeps VAT
            // out of the per-head figures and the totals.
            string TBO_VAT_Enable_Status = Shared.Value("TBO_IsEnable_VAT");
            try
            {
                // Each flag is copied only when its element exists, so a missing element keeps
                // whatever the AirResult already held. The Boolean cast on XElement accepts the
                // XML boolean forms and throws on other text, which the catch below rewraps.
                if (xmldoc.Element("Response").Element("IsDocumentInfoReqOnHold") != null)
                {
                    objAirResult.IsDocumentInfoReqOnHold = (Boolean)xmldoc.Element("Response").Element("IsDocumentInfoReqOnHold");
                }

                if (xmldoc.Element("Response").Element("IsDocumentFullInfoReq") != null)
                {
                    objAirResult.IsDocumentFullInfoReq = (Boolean)xmldoc.Element("Response").Element("IsDocumentFullInfoReq");
                }

                if (xmldoc.Element("Response").Element("IsDocumentFullDetailRequiredAtBook") != null)
                {
                    objAirResult.IsDocumentFullDetailRequiredAtBook = (Boolean)xmldoc.Element("Response").Element("IsDocumentFullDetailRequiredAtBook");
                }

                if (xmldoc.Element("Response").Element("IsDocumentInfoReqOnTicket") != null)
                {
                    objAirResult.IsDocumentInfoReqOnTicket = (Boolean)xmldoc.Element("Response").Element("IsDocumentInfoReqOnTicket");
                }

                if (xmldoc.Element("Response").Element("IsPassportInfoReqOnHold") != null)
                {
                    objAirResult.IsPassportInfoReqOnHold = (Boolean)xmldoc.Element("Response").Element("IsPassportInfoReqOnHold");
                }

                if (xmldoc.Element("Response").Element("IsPassportFullInfoReq") != null)
                {
                    objAirResult.IsPassportFullInfoReq = (Boolean)xmldoc.Element("Response").Element("IsPassportFullInfoReq");
                }

                if (xmldoc.Element("Response").Element("IsBaggageChanged") != null)
                {
                    objAirResult.IsBaggageChanged = (Boolean)xmldoc.Element("Response").Element("IsBaggageChanged");
                }

                if (xmldoc.Element("Response").Element("IsPassportFullDetailRequiredAtBook") != null)
                {
                    objAirResult.IsPassportFullDetailRequiredAtBook = (Boolean)xmldoc.Element("Response").Element("IsPassportFullDetailRequiredAtBook");
                }

                if (xmldoc.Element("Response").Element("IsPassportInfoReqOnTicket") != null)
                {
                    objAirResult.IsPassportInfoReqOnTicket = (Boolean)xmldoc.Element("Response").Element("IsPassportInfoReqOnTicket");
                }

                foreach (XElement TBOAirResult in xmldoc.Element("Response").Elements("Result"))
                {
                    int TotalPax = 0;
                    Decimal ServiceFee = 0;
                    // Counts adults, children and infants from the session search. The count is
                    // the same for every Result and is used only to spread the fare-level
                    // OtherCharges per head. With zero passengers the next division throws a
                    // DivideByZeroException, reported through the catch.
                    TotalPax = objSearch.PaxType.Where(c => c.Type == En_PaxType.AD || c.Type == En_PaxType.CH || c.Type == En_PaxType.INF).Sum(x => x.Qty);
                    // Fare/OtherCharges is an amount for the whole itinerary. For 9 over 3
                    // travellers each head gets 3, and that share is later folded into every
                    // breakdown's TaxFee.
                    decimal OtherCharges = Convert.ToDecimal(Convert.ToDecimal(TBOAirResult.Element("Fare").Element("OtherCharges").Value) / TotalPax);
                    // One PriceInfo slot per FareBreakdown, filled in document order through the
                    // PIX index.
                    PriceInfo[] arrPriceInfo = new PriceInfo[TBOAirResult.Elements("FareBreakdown").Count()];
                    int PIX = 0;
                    // The LastTicketDate element must exist; only a non-empty value overwrites the
                    // result's date.
                    if (!string.IsNullOrEmpty(TBOAirResult.Element("LastTicketDate").Value))
                    {
                        objAirResult.LastTicketDate = TBOAirResult.Element("LastTicketDate").Value.ToString();
                    }
                    foreach (XElement FareBreakdown in TBOAirResult.Elements("FareBreakdown"))
                    {
                        arrPriceInfo[PIX] = new PriceInfo();
                        arrPriceInfo[PIX].Currency = FareBreakdown.Element("Currency").Value.ToString();
                        arrPriceInfo[PIX].PaxType = TBOUtility.GetPaxTypeName(FareBreakdown.Element("PassengerType").Value.ToString());
                        // A PassengerCount of zero makes every per-head division below throw into
                        // the catch.
                        arrPriceInfo[PIX].PaxQty = Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value);
                        // EquivPrice is the base fare per head: BaseFare 300 with PassengerCount 2
                        // gives 150.
                        arrPriceInfo[PIX].EquivPrice = Convert.ToDecimal(Convert.ToDecimal(FareBreakdown.Element("BaseFare").Value)) / Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value);
                        arrPriceInfo[PIX].OriginalBaseFare = Convert.ToDecimal(FareBreakdown.Element("BaseFare").Value) / Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value);
                        arrPriceInfo[PIX].OriginalTaxFare = Convert.ToDecimal(FareBreakdown.Element("Tax").Value) / Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value);
                        arrPriceInfo[PIX].TaxFee = Convert.ToDecimal(Convert.ToDecimal(Convert.ToDecimal(FareBreakdown.Element("Tax").Value) / Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value)));
                        // The local ServiceFee actually holds AgentMarkup per head, not the
                        // ServiceFee element. It feeds TaxFee below, and the same per-head markup
                        // is also kept in TBO_AgentMarkup.
                        ServiceFee = Convert.ToDecimal(Convert.ToDecimal(FareBreakdown.Element("AgentMarkup").Value) / Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value));
                        arrPriceInfo[PIX].ServiceFee = Convert.ToDecimal(Convert.ToDecimal(Convert.ToDecimal(FareBreakdown.Element("ServiceFee").Value) / Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value)));
                        if (TBO_VAT_Enable_Status == "1")
                        {
                            arrPriceInfo[PIX].VATAmount = Convert.ToDecimal(Convert.ToDecimal(Convert.ToDecimal(FareBreakdown.Element("VATAmount").Value) / Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value)));
                            arrPriceInfo[PIX].VATPercentage = Convert.ToDecimal(Convert.ToDecimal(Convert.ToDecimal(FareBreakdown.Element("VATPercentage").Value)));
                        }
                        // TaxFee becomes everything charged above the base fare: per-head tax plus
                        // the OtherCharges share, service fee, agent markup and VAT. For example,
                        // with VATAmount at 0, Tax 60, ServiceFee 4 and AgentMarkup 10 over 2
                        // passengers, plus an OtherCharges share of 3, give 30 + 3 + 2 + 5 = 40.
                        arrPriceInfo[PIX].TaxFee += OtherCharges + arrPriceInfo[PIX].ServiceFee + ServiceFee + arrPriceInfo[PIX].VATAmount;
                        // The TBO_ fields keep the supplier's own per-head split. They leave out
                        // the fare-level OtherCharges share and use this breakdown's own
                        // OtherCharges element instead.
                        arrPriceInfo[PIX].TBO_EquivPrice = Convert.ToDecimal(Convert.ToDecimal(FareBreakdown.Element("BaseFare").Value)) / Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value);
                        arrPriceInfo[PIX].TBO_TaxFee = Convert.ToDecimal(Convert.ToDecimal(FareBreakdown.Element("Tax").Value) / Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value));
                        arrPriceInfo[PIX].TBO_AgentMarkup = Convert.ToDecimal(Convert.ToDecimal(Convert.ToDecimal(FareBreakdown.Element("AgentMarkup").Value) / Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value)));
                        arrPriceInfo[PIX].TBO_ServiceFee = Convert.ToDecimal(Convert.ToDecimal(Convert.ToDecimal(FareBreakdown.Element("ServiceFee").Value) / Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value)));
                        if (TBO_VAT_Enable_Status == "1")
                        {
                            arrPriceInfo[PIX].TBO_VATAmount = Convert.ToDecimal(Convert.ToDecimal(Convert.ToDecimal(FareBreakdown.Element("VATAmount").Value) / Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value)));
                            arrPriceInfo[PIX].TBO_VATPercentage = Convert.ToDecimal(Convert.ToDecimal(Convert.ToDecimal(FareBreakdown.Element("VATPercentage").Value)));
                        }
                        arrPriceInfo[PIX].TBO_OtherCharges = Convert.ToDecimal(Convert.ToDecimal(Convert.ToDecimal(FareBreakdown.Element("OtherCharges").Value) / Convert.ToInt16(FareBreakdown.Element("PassengerCount").Value)));
                        arrPriceInfo[PIX].TBO_TotalPrice = arrPriceInfo[PIX].TBO_EquivPrice + arrPriceInfo[PIX].TBO_TaxFee + arrPriceInfo[PIX].TBO_ServiceFee + arrPriceInfo[PIX].TBO_OtherCharges + arrPriceInfo[PIX].VATAmount;
                        // Scales the per-head supplier total back to the whole breakdown by
                        // multiplying it by PaxQty.
                        arrPriceInfo[PIX].TBO_NetPrice = Convert.ToDecimal(Convert.ToDecimal(arrPriceInfo[PIX].TBO_TotalPrice)) * Convert.ToDecimal(Convert.ToDecimal(arrPriceInfo[PIX].PaxQty));
                        // Continuing the example, EquivPrice 150 plus TaxFee 40 gives a TotalPrice
                        // of 190 per head, and a NetPrice of 380 for the 2 passengers.
                        arrPriceInfo[PIX].TotalPrice = arrPriceInfo[PIX].TaxFee + arrPriceInfo[PIX].EquivPrice;
                        arrPriceInfo[PIX].NetPrice = Convert.ToDecimal(Convert.ToDecimal(arrPriceInfo[PIX].TotalPrice * arrPriceInfo[PIX].PaxQty));
                        // Running sums across every breakdown, and across every Result, used only
                        // for AvgPrice.
                        NetPriceSum = NetPriceSum + arrPriceInfo[PIX].NetPrice;
                        PaxQty = PaxQty + Convert.ToInt16(arrPriceInfo[PIX].PaxQty);
                        PIX++;
                    }
                    objAirResult.PriceInfo = arrPriceInfo;
                    objAirResult.NetPrice = NetPriceSum;
                    // Average per passenger, for example 380 over 2 gives 190. If no breakdown has
                    // been read yet, PaxQty is 0 and this division throws.
                    objAirResult.AvgPrice = Convert.ToDecimal(Convert.ToDecimal(objAirResult.NetPrice / PaxQty));
                    // The totals, including the NetPrice just assigned, are cleared only when
                    // breakdowns exist. With none, NetPrice keeps the sum and the earlier totals
                    // stay.
                    if (objAirResult.PriceInfo.Length > 0)
                    {
                        objAirResult.TaxFee = objAirResult.EquivPrice = objAirResult.TotalPrice = objAirResult.NetPrice = objAirResult.ServiceFee = objAirResult.VATAmount = 0;
                    }
                    // Each Result replaces PriceInfo and, when it has breakdowns, the totals, so
                    // with several Result elements the last one decides both.
                    for (int x = 0; x < objAirResult.PriceInfo.Length; x++)
                    {
                        PriceInfo objPrice = objAirResult.PriceInfo[x];
                        // Each per-head value is added once per passenger, so totals equal the
                        // per-head value times PaxQty; NetPrice gets the per-head total each time.
                        for (int y = 0; y < objPrice.PaxQty; y++)
                        {
                            objAirResult.TaxFee += objAirResult.PriceInfo[x].TaxFee;
                            objAirResult.EquivPrice += objAirResult.PriceInfo[x].EquivPrice;
                            objAirResult.ServiceFee += objAirResult.PriceInfo[x].ServiceFee;
                            // VAT is summed only when the setting is "1". Otherwise VATAmount
                            // stays at the 0 set by the reset.
                            if (TBO_VAT_Enable_Status == "1")
                            {
                                objAirResult.VATAmount += objAirResult.PriceInfo[x].VATAmount;
                                objAirResult.VATPercentage += objAirResult.PriceInfo[x].VATPercentage;
                            }
                            objAirResult.NetPrice += objAirResult.PriceInfo[x].TotalPrice;
                            objAirResult.TotalPrice += objAirResult.PriceInfo[x].TotalPrice;
                        }
                    }
                }
                // Add the code for Baggage info
                if ((xmldoc.Element("Response").Element("IsBaggageChanged") != null && xmldoc.Element("Response").Element("IsBaggageChanged").Value.ToString() != "false") || (xmldoc.Element("Response").Element("IsPriceChanged") != null && xmldoc.Element("Response").Element("IsPriceChanged").Value.ToString() != "false"))
                {
                    // Runs only when the reply's IsBaggageChanged or IsPriceChanged holds text
                    // other than exactly "false". It then walks each Result again to copy baggage
                    // onto the matching stored flights.
                    foreach (XElement TBOAirResult in xmldoc.Element("Response").Elements("Result"))
                    {
                        // TDix pairs the n-th Segments group with the n-th AirResultFromTo entry
                        // by position. A reply with more groups than the result has legs pushes
                        // the index past the end, which throws and is reported through the catch.
                        int TDix = 0;
                        if (TBOAirResult.Elements("Segments") != null)
                        {
                            foreach (XElement Segments in TBOAirResult.Elements("Segments"))
                            {
                                AirResultFromTo ResultFromTo = objAirResult.AirResultFromTo[TDix];
                                // TSix pairs each flight inside a group with FlightDetails by
                                // position in the same way.
                                int TSix = 0;
                                foreach (XElement SegmentSegments in Segments.Elements("Segments").ToList())
                                {
                                    FlightDetails FltDtls = ResultFromTo.FlightDetails[TSix];
                                    // Position alone is not enough. Baggage is written only when
                                    // both the origin and destination airport codes match the
                                    // stored flight; a mismatch skips that flight but still
                                    // advances TSix.
                                    if (FltDtls != null && SegmentSegments.Element("Origin").Element("AirportCode").Value.ToString() == FltDtls.DepartureLocation && SegmentSegments.Element("Destination").Element("AirportCode").Value.ToString() == FltDtls.ArrivalLocation)
                                    {
                                        // Builds a compact label with spaces removed, checked bag
                                        // first. For example, "20 KG" and "7 KG" give "20KG +
                                        // 7KG". With only one present, that one appears alone;
                                        // with neither, the label is an empty string.
                                        string BaggageAllowance = string.Empty;
                                        if (SegmentSegments.Element("IncludedBaggage") != null && !string.IsNullOrEmpty(SegmentSegments.Element("IncludedBaggage").Value.ToString()))
                                        {
                                            BaggageAllowance += SegmentSegments.Element("IncludedBaggage").Value.ToString().Replace(" ", "");
                                        }
                                        if (SegmentSegments.Element("CabinBaggage") != null && !string.IsNullOrEmpty(SegmentSegments.Element("CabinBaggage").Value.ToString()))
                                        {
                                            BaggageAllowance += (string.IsNullOrEmpty(BaggageAllowance) ? "" : " + ") + SegmentSegments.Element("CabinBaggage").Value.ToString().Replace(" ", "");
                                        }
                                        FltDtls.BaggageAllowance = BaggageAllowance;
                                        // Unlike the label, these two raw copies read Value
                                        // without a presence check. A segment missing either
                                        // element therefore throws a NullReferenceException into
                                        // the catch.
                                        FltDtls.IncludedBaggage = SegmentSegments.Element("IncludedBaggage").Value.ToString();
                                        FltDtls.CabinBaggage = SegmentSegments.Element("CabinBaggage").Value.ToString();
                                    }
                                    TSix++;
                                }
                                TDix++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure inside the try is replaced by a plain Exception. Its message is
                // built by ErrorHandling.CustomErrorMessage from this method, the original
                // exception and the TBO_AIR provider name, so callers cannot catch by the original
                // type.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnHandle, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.TBO_AIR.ToString()));
            }
            return objAirResult;
        }
            /// <summary>
        /// Adds the separately priced return leg (TBO_ReturnAirResult) into the result: each
        /// passenger type's prices and the itinerary totals.
        /// </summary>
        public static void FareAddition(AirResult objAirResult)
        {
            // With no return leg attached the result is left exactly as it is.
            AirResult objReturn = objAirResult.TBO_ReturnAirResult;
            if (objReturn == null)
            {
                return;
            }
            // Per-type values are per head, so the sums stay per head: an adult EquivPrice of 150
            // outbound and 120 on return becomes 270. Only the first return entry with the same
            // PaxType is used, and outbound types with no match keep their outbound figures.
            foreach (PriceInfo objPrice in objAirResult.PriceInfo)
            {
                PriceInfo objReturnPrice = objReturn.PriceInfo.FirstOrDefault(p => p.PaxType == objPrice.PaxType);
                if (objReturnPrice != null)
                {
                    objPrice.EquivPrice += objReturnPrice.EquivPrice;
                    objPrice.TaxFee += objReturnPrice.TaxFee;
                    objPrice.ServiceFee += objReturnPrice.ServiceFee;
                    objPrice.VATAmount += objReturnPrice.VATAmount;
                    objPrice.NetPrice += objReturnPrice.NetPrice;
                    objPrice.TotalPrice += objReturnPrice.TotalPrice;
                }
            }
            // The totals take the whole return leg, so a return passenger type missing from the
            // outbound PriceInfo still counts here. The method changes objAirResult in place, so a
            // second call adds the return leg again. VATPercentage, PaxQty and the TBO_ fields are
            // not touched.
            objAirResult.EquivPrice += objReturn.EquivPrice;
            objAirResult.TaxFee += objReturn.TaxFee;
            objAirResult.ServiceFee += objReturn.ServiceFee;
            objAirResult.VATAmount += objReturn.VATAmount;
            objAirResult.NetPrice += objReturn.NetPrice;
            objAirResult.TotalPrice += objReturn.TotalPrice;
        }

        /// <summary>
        /// Asks TBO to quote the chosen result again: XML naming its ResultIndex, posted to the
        /// setting TBO_FareQuoteUrl (request format chosen here); the reply is the Response that
        /// AirResultWithFareQuoteV1 reads.
        /// </summary>
        public static string GetFareQuoteRQ(AirResult objAirResult)
        {
            // SecurityElement.Escape turns &, <, >, " and ' into XML entities, so any ResultIndex
            // text stays inside the element.
            string request = "<Request><ResultIndex>" + System.Security.SecurityElement.Escape(objAirResult.ResultIndex) + "</ResultIndex></Request>";
            // The reply text is returned unchanged for AirResultWithFareQuoteV1 to parse. The last
            // two arguments tag the call with the TBO provider name and "GetFareQuote".
            return SupplierHttp.Post(Shared.Value("TBO_FareQuoteUrl"), request, "text/xml", null, En_Provider.TBO.ToString(), "GetFareQuote");
        }
    }
}
