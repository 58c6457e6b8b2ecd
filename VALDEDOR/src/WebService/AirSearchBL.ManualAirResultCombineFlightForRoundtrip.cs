/*
 * Turns stored manual fare templates into priced round-trip search results. Every template is read
 * once and filtered by date and visibility. One-way templates become outbound candidates and
 * round-trip templates become return candidates. Flight groups, template passenger fares and
 * manual bookings are loaded up front. For each outbound template with enough free seats, one base
 * result is built holding the outbound leg and its per-passenger prices. Each return template with
 * enough seats then copies that base, appends the return leg, adds the return prices and
 * penalties, fills connection times and passes a flight-group check before going into the shared
 * result list, with resultID moving once per appended entry.
 */
using VALDEDOR.Air;
using VALDEDOR;
using MELTAFEN;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DateTimeUtil = ZentaVik.Utility.DateTimeUtil;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        #region Manual Fetch 
        /// <summary>
        /// Builds round-trip offers by pairing every usable one-way template (outbound) with every
        /// usable round-trip template (return), and returns them as search results. resultID
        /// numbers the results in the order they are added. Any exception is logged, and the
        /// results collected up to that point are returned.
        /// </summary>
        public static List<AirResult> ManualAirResultCombineFlightForRoundtrip(AirSearch objAirSearch, int resultID = 0)
        {
            // The list is created before the try block, so the normal path and the catch path both
            // return this same object, holding every pair added before any failure. resultID is
            // passed by value, so its final count stays inside this method. A caller that numbers
            // further results can continue from its own starting value plus the list's Count.
            List<AirResult> lstAirResult = new List<AirResult>();

            // Everything below runs inside this one try, including the template, booking and
            // settings reads. One bad template or setting therefore stops the whole search rather
            // than only its own pairs.
            try
            {
                // PaxCount is the number of seats the search needs. Infants are left out, so a
                // search for 2 ADT, 1 CNN and 1 INF needs 3 seats.
                int PaxCount = 0;

                // The same PaxType collection is walked again later, in the same order, for
                // penalties and for PriceInfo. If the collection itself is null, the foreach
                // throws, and the catch returns an empty list.
                foreach (PaxType objPT in objAirSearch.PaxType)
                {
                    // Null entries and entries with a quantity of zero or less add nothing to the
                    // seat count.
                    if (objPT != null)
                    {
                        // A zero quantity keeps the type out of the seat count. The same entry
                        // still gets a PriceInfo row further down, with PaxQty 0 and therefore
                        // NetPrice 0.
                        if (objPT.Qty > 0)
                        {
                            // Types are compared by their names as text. Any type other than INF
                            // adds seats, so ADT, CNN and any further type all count toward
                            // PaxCount.
                            if (objPT.Type.ToString() != En_PaxType.INF.ToString())
                            {
                                // Qty goes through Convert.ToInt32, so PaxCount is a plain int and
                                // is compared directly with the int seat balances of both
                                // templates later on.
                                PaxCount = PaxCount + Convert.ToInt32(objPT.Qty);
                            }
                        }
                    }
                }

                // Work is done only when the search has exactly two fare locations. Any other
                // count returns an empty list.
                if (objAirSearch.FareLocations.Count() == 2)
                {
                    // One call returns the whole template list, with no filter on route or date.
                    // The search's own fare locations are only counted, never compared with any
                    // template's cities or dates, so every usable template is a candidate for
                    // every two-location search.
                    List<MELTAFEN.Models.sp_GetManualTemplateResult> objlistManualSearch = ManualTemplateBL.getTemplateList();

                    // Templates whose TemplateTypeId equals the OW enum value become outbound
                    // candidates only. A template of any type other than OW or RoundTrip is not
                    // used anywhere in this method.
                    List<MELTAFEN.Models.sp_GetManualTemplateResult> ObjOWList = objlistManualSearch.Where(x => x.TemplateTypeId == (int)En_Search_RQ_Type.OW).ToList();
                    // Round-trip templates become return candidates only. The code does not check
                    // that a return template starts where an outbound one ends, so pairing depends
                    // on the flight groups alone.
                    List<MELTAFEN.Models.sp_GetManualTemplateResult> ObjRTList = objlistManualSearch.Where(x => x.TemplateTypeId == (int)En_Search_RQ_Type.RoundTrip).ToList();

                    // These lists receive the full detail records that pass the filters below.
                    // They start empty and are only added to, so they are non-null when the
                    // pairing loops read them.
                    List<ManualSearchDetails> objlistOW = new List<ManualSearchDetails>();
                    // objlistRT is walked again for each accepted outbound template, so its order
                    // decides the order of the pairs built for any one outbound template.
                    List<ManualSearchDetails> objlistRT = new List<ManualSearchDetails>();

                    // With no one-way templates, objlistOW stays empty, the outer pairing loop
                    // does nothing and the method returns an empty list.
                    if (ObjOWList != null && ObjOWList.Count() > 0)
                    {
                        // Templates are walked in the order getTemplateList returned them. That
                        // order carries through objlistOW to the order of the results.
                        foreach (sp_GetManualTemplateResult itm in ObjOWList)
                        {
                            ManualSearchDetails ObjSearchDetail = new ManualSearchDetails();
                            // Each template costs one separate detail lookup by ManualSearchId, so
                            // the number of lookups grows with the number of templates. A null
                            // detail skips the template without error.
                            ObjSearchDetail = ManualTemplateBL.GetManualDetailsbyManualSearchId(itm.ManualSearchId);
                            if (ObjSearchDetail != null)
                            {
                                // A template whose first departure is already past is dropped. A
                                // template with no first departure date is kept.
                                if (ObjSearchDetail.DepartureDate1 != null && ObjSearchDetail.DepartureDate1 < DateTime.Now)
                                {
                                    // continue moves straight to the next template, so an expired
                                    // template reaches neither the outbound nor the return list.
                                    continue;
                                }
                                else
                                {
                                    // Call-center searches see only templates flagged as visible
                                    // for packages, and every other search sees only the unflagged
                                    // ones. IsVisibleForPackage must have a value. If it is null,
                                    // .Value throws, and the outer catch ends the whole search.
                                    if (objAirSearch.SearchFrom == En_Search_RQ_Type.CallCenter.ToString())
                                    {
                                        if (ObjSearchDetail.IsVisibleForPackage.Value)
                                        {
                                            objlistOW.Add(ObjSearchDetail);
                                        }
                                    }
                                    else
                                    {
                                        if (!ObjSearchDetail.IsVisibleForPackage.Value)
                                        {
                                            objlistOW.Add(ObjSearchDetail);
                                        }
                                    }
                                }
                            }

                        }
                    }

                    // Round-trip templates go through the same per-template detail lookup and the
                    // same two filters as the one-way ones, one lookup per template.
                    if (ObjRTList != null && ObjRTList.Count() > 0)
                    {
                        foreach (sp_GetManualTemplateResult itm in ObjRTList)
                        {
                            ManualSearchDetails ObjSearchDetail = new ManualSearchDetails();
                            ObjSearchDetail = ManualTemplateBL.GetManualDetailsbyManualSearchId(itm.ManualSearchId);
                            if (ObjSearchDetail != null)
                            {
                                // This filter is the same as the one-way filter above: expired
                                // templates are skipped, and package visibility depends on
                                // SearchFrom.
                                if (ObjSearchDetail.DepartureDate1 != null && ObjSearchDetail.DepartureDate1 < DateTime.Now)
                                {
                                    continue;
                                }
                                else
                                {
                                    // SearchFrom is compared with the CallCenter name as text
                                    // using ==, which is case-sensitive. A value that differs only
                                    // in letter case is therefore treated as a non-call-center
                                    // search and sees the unflagged templates.
                                    if (objAirSearch.SearchFrom == En_Search_RQ_Type.CallCenter.ToString())
                                    {
                                        if (ObjSearchDetail.IsVisibleForPackage.Value)
                                        {
                                            objlistRT.Add(ObjSearchDetail);
                                        }
                                    }
                                    else
                                    {
                                        if (!ObjSearchDetail.IsVisibleForPackage.Value)
                                        {
                                            objlistRT.Add(ObjSearchDetail);
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // Flight groups are read once here and consulted only at the very end, when a
                    // finished pair is about to be appended to the list.
                    List<ManualFlightGroup> ObjFlightGroup = ManualTemplateBL.lstManualFlightGroup();
                    // All passenger fare rows for all templates come back in one list, and each
                    // template's rows are picked out by ManualSearchId in the loops. A template
                    // with no rows gets zero fares, which the fallback chain cannot raise, so its
                    // prices stay zero.
                    List<TemplatePaxDetails> templatePaxDetails = CommonSearchDetailsBL.FetchAllTemplateDetails();
                    // Templates, passenger rows and bookings are each loaded once, before the
                    // pairing loops, and are then filtered in memory.
                    List<BookMaster> bookMasters = VALDEDOR.Air.AirBookingsBL.FetchManualBooking();
                    // Both lists were created above and only added to, so neither check can be
                    // false here. The pairing always runs once the two-location test has passed.
                    if (objlistOW != null)
                    {
                        if (objlistRT != null)
                        {
                            // Each pass handles one outbound template from start to finish: its
                            // segments, its seat check, the base result with outbound prices, and
                            // then pairing with every return template.
                            foreach (ManualSearchDetails _SearchDetailOW in objlistOW)
                            {
                                // These rows feed only the outbound fare sums. The return
                                // template's rows are picked out separately inside the inner loop
                                // and priced by a different rule.
                                List<TemplatePaxDetails> templateOW = templatePaxDetails.Where(t => t.ManualSearchId == _SearchDetailOW.ManualSearchId).ToList();

                                // objlist holds the outbound segments in slot order. Its first and
                                // last entries later decide where and when the outbound leg starts
                                // and ends.
                                List<FareLocation> objlist = new List<FareLocation>();

                                // A template holds up to six segment slots. Each filled slot
                                // becomes one FareLocation, in slot order. An empty slot is
                                // skipped, and the later slots are still read.
                                if (_SearchDetailOW.AirFromCity1 != null)
                                {
                                    // Each FareLocation gathers one slot's fields before they are
                                    // turned into a FlightDetails entry. A field left null in the
                                    // template is simply not set on it.
                                    FareLocation objsource = new FareLocation();
                                    if (_SearchDetailOW.AirFromCity1 != null)
                                    {
                                        // City text is expected in the form "Name (CODE...)". The
                                        // three characters after the first '(' become the airport
                                        // code, so "Dubai (DXB)" gives "DXB". If the text has no
                                        // '(', the index is out of range and the catch ends the
                                        // search.
                                        string[] airportCode = _SearchDetailOW.AirFromCity1.Split('(');
                                        // Split keeps everything after the first '(' in element 1,
                                        // and Substring keeps three characters of it. If fewer
                                        // than three characters follow the bracket, as in "X (A)",
                                        // giving "A)", Substring throws
                                        // ArgumentOutOfRangeException and the catch ends the
                                        // search.
                                        objsource.DepartureLocation = airportCode[1].Substring(0, 3);
                                    }
                                    if (_SearchDetailOW.AirToCity1 != null)
                                    {
                                        string[] airportCode = _SearchDetailOW.AirToCity1.Split('(');
                                        // If AirToCity1 is null, this segment has no arrival
                                        // location. When such a segment is the last one of the
                                        // leg, reading the leg's ArrivalLocation with ToString
                                        // later throws, and the catch ends the search.
                                        objsource.ArrivalLocation = airportCode[1].Substring(0, 3);
                                    }
                                    if (_SearchDetailOW.DepartureDate1 != null)
                                    {
                                        // The nullable date is cast to DateTime only after the
                                        // null check, so the cast itself cannot fail here.
                                        objsource.DepartureOn = (DateTime)_SearchDetailOW.DepartureDate1;

                                    }
                                    if (_SearchDetailOW.ArrivalDate1 != null)
                                    {
                                        // ArrivalDate is copied without a cast. It becomes a
                                        // DateTime only when the FlightDetails entry is built,
                                        // through a text round trip.
                                        objsource.ArrivalDate = _SearchDetailOW.ArrivalDate1;
                                    }
                                    if (_SearchDetailOW.AirSegment1Class != null)
                                    {
                                        // The slot's class text becomes FlightClass on the segment
                                        // and feeds the result's ClassList.
                                        objsource.Segment = _SearchDetailOW.AirSegment1Class;
                                    }
                                    if (_SearchDetailOW.AirSegment1AirLine != null)
                                    {
                                        // The airline text is kept exactly as stored here, commas
                                        // included. The comma trimming happens only when the
                                        // FlightDetails entry is built.
                                        objsource.AirLine = _SearchDetailOW.AirSegment1AirLine;
                                    }
                                    if (_SearchDetailOW.FlightNo1 != null)
                                    {
                                        objsource.FlightNo = _SearchDetailOW.FlightNo1;

                                    }
                                    if (_SearchDetailOW.Baggage1 != null)
                                    {
                                        // This one baggage text later fills both BaggageAllowance
                                        // and IncludedBaggage of the segment.
                                        objsource.Baggage = _SearchDetailOW.Baggage1;
                                    }
                                    // The same template-level MasterPNRNo is copied onto every
                                    // segment of this template.
                                    if (_SearchDetailOW.MasterPNRNo != null)
                                    {
                                        objsource.MasterPNRNo = _SearchDetailOW.MasterPNRNo;
                                    }
                                    if (_SearchDetailOW.Duration1 != null)
                                    {
                                        // The text must hold a whole number, because
                                        // Convert.ToInt32 on a string parses integers only. A
                                        // value such as "90.5" would pass Convert.ToDecimal for
                                        // ElapsedTime but throw FormatException when it is added
                                        // to the leg totals, and the catch would end the search.
                                        objsource.DurationMins = Convert.ToString(_SearchDetailOW.Duration1);
                                    }
                                    if (_SearchDetailOW.ResBookDesigCode1 != null)
                                    {
                                        objsource.ResBookDesigCode = _SearchDetailOW.ResBookDesigCode1;
                                    }
                                    if (_SearchDetailOW.FromTerminal1 != null)
                                    {
                                        objsource.FromTerminal = _SearchDetailOW.FromTerminal1;
                                    }
                                    if (_SearchDetailOW.ToTerminal1 != null)
                                    {
                                        objsource.ToTerminal = _SearchDetailOW.ToTerminal1;
                                    }
                                    // Adding at the end keeps slot order, so a filled slot 1 is
                                    // index 0 of objlist and defines where the leg starts.
                                    objlist.Add(objsource);
                                }
                                // Slot 2 is read whether or not slot 1 was filled. A template with
                                // only slots 2 and 3 still yields a two-segment leg, and that leg
                                // starts from slot 2.
                                if (_SearchDetailOW.AirFromCity2 != null)
                                {
                                    FareLocation objsource = new FareLocation();
                                    if (_SearchDetailOW.AirFromCity2 != null)
                                    {
                                        string[] airportCode = _SearchDetailOW.AirFromCity2.Split('(');
                                        // The same bracket parsing applies to every slot. A slot-2
                                        // city such as "London (LHR)" yields "LHR".
                                        objsource.DepartureLocation = airportCode[1].Substring(0, 3);
                                    }
                                    if (_SearchDetailOW.AirToCity2 != null)
                                    {
                                        string[] airportCode = _SearchDetailOW.AirToCity2.Split('(');
                                        objsource.ArrivalLocation = airportCode[1].Substring(0, 3);
                                    }
                                    if (_SearchDetailOW.DepartureDate2 != null)
                                    {
                                        // This date becomes the departure time of the segment
                                        // after the first, which is what the wait time between
                                        // segments is measured to, from the previous segment's
                                        // arrival.
                                        objsource.DepartureOn = (DateTime)_SearchDetailOW.DepartureDate2;

                                    }
                                    if (_SearchDetailOW.ArrivalDate2 != null)
                                    {
                                        objsource.ArrivalDate = _SearchDetailOW.ArrivalDate2;
                                    }
                                    if (_SearchDetailOW.AirSegment2Class != null)
                                    {
                                        objsource.Segment = _SearchDetailOW.AirSegment2Class;
                                    }
                                    if (_SearchDetailOW.AirSegment2AirLine != null)
                                    {
                                        objsource.AirLine = _SearchDetailOW.AirSegment2AirLine;
                                    }
                                    if (_SearchDetailOW.FlightNo2 != null)
                                    {
                                        objsource.FlightNo = _SearchDetailOW.FlightNo2;

                                    }
                                    if (_SearchDetailOW.Baggage2 != null)
                                    {
                                        objsource.Baggage = _SearchDetailOW.Baggage2;
                                    }
                                    if (_SearchDetailOW.MasterPNRNo != null)
                                    {
                                        objsource.MasterPNRNo = _SearchDetailOW.MasterPNRNo;
                                    }
                                    if (_SearchDetailOW.Duration2 != null)
                                    {
                                        // Each slot's minutes add into the leg total on their own.
                                        // For example, Duration1 75 and Duration2 45 become "75"
                                        // and "45" here and give a leg of 120 minutes.
                                        objsource.DurationMins = Convert.ToString(_SearchDetailOW.Duration2);
                                    }
                                    if (_SearchDetailOW.ResBookDesigCode2 != null)
                                    {
                                        objsource.ResBookDesigCode = _SearchDetailOW.ResBookDesigCode2;
                                    }
                                    if (_SearchDetailOW.FromTerminal2 != null)
                                    {
                                        objsource.FromTerminal = _SearchDetailOW.FromTerminal2;
                                    }
                                    if (_SearchDetailOW.ToTerminal2 != null)
                                    {
                                        objsource.ToTerminal = _SearchDetailOW.ToTerminal2;
                                    }
                                    objlist.Add(objsource);
                                }
                                // A third filled slot gives a leg of three segments. Its departure
                                // city is not compared with slot 2's arrival city, so the segments
                                // are chained only by their order.
                                if (_SearchDetailOW.AirFromCity3 != null)
                                {
                                    FareLocation objsource = new FareLocation();
                                    if (_SearchDetailOW.AirFromCity3 != null)
                                    {
                                        string[] airportCode = _SearchDetailOW.AirFromCity3.Split('(');
                                        objsource.DepartureLocation = airportCode[1].Substring(0, 3);
                                    }
                                    if (_SearchDetailOW.AirToCity3 != null)
                                    {
                                        string[] airportCode = _SearchDetailOW.AirToCity3.Split('(');
                                        objsource.ArrivalLocation = airportCode[1].Substring(0, 3);
                                    }
                                    if (_SearchDetailOW.DepartureDate3 != null)
                                    {
                                        // The slot-3 date matters for the leg only through the
                                        // wait time before this segment, because the leg's own
                                        // times come from the first and last segments.
                                        objsource.DepartureOn = (DateTime)_SearchDetailOW.DepartureDate3;

                                    }
                                    if (_SearchDetailOW.ArrivalDate3 != null)
                                    {
                                        objsource.ArrivalDate = _SearchDetailOW.ArrivalDate3;
                                    }
                                    if (_SearchDetailOW.AirSegment3Class != null)
                                    {
                                        objsource.Segment = _SearchDetailOW.AirSegment3Class;
                                    }
                                    if (_SearchDetailOW.AirSegment3AirLine != null)
                                    {
                                        objsource.AirLine = _SearchDetailOW.AirSegment3AirLine;
                                    }
                                    if (_SearchDetailOW.FlightNo3 != null)
                                    {
                                        objsource.FlightNo = _SearchDetailOW.FlightNo3;

                                    }
                                    if (_SearchDetailOW.Baggage3 != null)
                                    {
                                        objsource.Baggage = _SearchDetailOW.Baggage3;
                                    }
                                    if (_SearchDetailOW.MasterPNRNo != null)
                                    {
                                        objsource.MasterPNRNo = _SearchDetailOW.MasterPNRNo;
                                    }
                                    if (_SearchDetailOW.Duration3 != null)
                                    {
                                        objsource.DurationMins = Convert.ToString(_SearchDetailOW.Duration3);
                                    }
                                    if (_SearchDetailOW.ResBookDesigCode3 != null)
                                    {
                                        objsource.ResBookDesigCode = _SearchDetailOW.ResBookDesigCode3;
                                    }
                                    if (_SearchDetailOW.FromTerminal3 != null)
                                    {
                                        objsource.FromTerminal = _SearchDetailOW.FromTerminal3;
                                    }
                                    if (_SearchDetailOW.ToTerminal3 != null)
                                    {
                                        objsource.ToTerminal = _SearchDetailOW.ToTerminal3;
                                    }
                                    objlist.Add(objsource);
                                }
                                // Slot 4 is read with the same rules as the earlier slots. Its
                                // fields only affect the leg's end if it is the last filled slot.
                                if (_SearchDetailOW.AirFromCity4 != null)
                                {
                                    FareLocation objsource = new FareLocation();
                                    if (_SearchDetailOW.AirFromCity4 != null)
                                    {
                                        string[] airportCode = _SearchDetailOW.AirFromCity4.Split('(');
                                        // A slot-4 to-city without '(' throws just like slot 1 and
                                        // ends the search for every template, not only this one.
                                        objsource.DepartureLocation = airportCode[1].Substring(0, 3);
                                    }
                                    if (_SearchDetailOW.AirToCity4 != null)
                                    {
                                        string[] airportCode = _SearchDetailOW.AirToCity4.Split('(');
                                        objsource.ArrivalLocation = airportCode[1].Substring(0, 3);
                                    }
                                    if (_SearchDetailOW.DepartureDate4 != null)
                                    {
                                        objsource.DepartureOn = (DateTime)_SearchDetailOW.DepartureDate4;

                                    }
                                    if (_SearchDetailOW.ArrivalDate4 != null)
                                    {
                                        objsource.ArrivalDate = _SearchDetailOW.ArrivalDate4;
                                    }
                                    if (_SearchDetailOW.AirSegment4Class != null)
                                    {
                                        objsource.Segment = _SearchDetailOW.AirSegment4Class;
                                    }
                                    if (_SearchDetailOW.AirSegment4AirLine != null)
                                    {
                                        objsource.AirLine = _SearchDetailOW.AirSegment4AirLine;
                                    }
                                    if (_SearchDetailOW.FlightNo4 != null)
                                    {
                                        objsource.FlightNo = _SearchDetailOW.FlightNo4;

                                    }
                                    if (_SearchDetailOW.Baggage4 != null)
                                    {
                                        objsource.Baggage = _SearchDetailOW.Baggage4;
                                    }
                                    if (_SearchDetailOW.MasterPNRNo != null)
                                    {
                                        objsource.MasterPNRNo = _SearchDetailOW.MasterPNRNo;
                                    }
                                    if (_SearchDetailOW.Duration4 != null)
                                    {
                                        objsource.DurationMins = Convert.ToString(_SearchDetailOW.Duration4);
                                    }
                                    if (_SearchDetailOW.ResBookDesigCode4 != null)
                                    {
                                        objsource.ResBookDesigCode = _SearchDetailOW.ResBookDesigCode4;
                                    }
                                    if (_SearchDetailOW.FromTerminal4 != null)
                                    {
                                        objsource.FromTerminal = _SearchDetailOW.FromTerminal4;
                                    }
                                    if (_SearchDetailOW.ToTerminal4 != null)
                                    {
                                        objsource.ToTerminal = _SearchDetailOW.ToTerminal4;
                                    }
                                    objlist.Add(objsource);
                                }
                                // Slot 5 follows the same pattern. An empty slot 5 with a filled
                                // slot 6 still gives consecutive entries in objlist.
                                if (_SearchDetailOW.AirFromCity5 != null)
                                {
                                    FareLocation objsource = new FareLocation();
                                    if (_SearchDetailOW.AirFromCity5 != null)
                                    {
                                        string[] airportCode = _SearchDetailOW.AirFromCity5.Split('(');
                                        objsource.DepartureLocation = airportCode[1].Substring(0, 3);
                                    }
                                    if (_SearchDetailOW.AirToCity5 != null)
                                    {
                                        string[] airportCode = _SearchDetailOW.AirToCity5.Split('(');
                                        objsource.ArrivalLocation = airportCode[1].Substring(0, 3);
                                    }
                                    if (_SearchDetailOW.DepartureDate5 != null)
                                    {
                                        // As with the other slots, this date is taken only when
                                        // present. Without it, the segment's departure time stays
                                        // whatever FlightDetails starts with.
                                        objsource.DepartureOn = (DateTime)_SearchDetailOW.DepartureDate5;

                                    }
                                    if (_SearchDetailOW.ArrivalDate5 != null)
                                    {
                                        objsource.ArrivalDate = _SearchDetailOW.ArrivalDate5;
                                    }
                                    if (_SearchDetailOW.AirSegment5Class != null)
                                    {
                                        objsource.Segment = _SearchDetailOW.AirSegment5Class;
                                    }
                                    if (_SearchDetailOW.AirSegment5AirLine != null)
                                    {
                                        objsource.AirLine = _SearchDetailOW.AirSegment5AirLine;
                                    }
                                    if (_SearchDetailOW.FlightNo5 != null)
                                    {
                                        objsource.FlightNo = _SearchDetailOW.FlightNo5;

                                    }
                                    if (_SearchDetailOW.Baggage5 != null)
                                    {
                                        objsource.Baggage = _SearchDetailOW.Baggage5;
                                    }
                                    if (_SearchDetailOW.MasterPNRNo != null)
                                    {
                                        objsource.MasterPNRNo = _SearchDetailOW.MasterPNRNo;
                                    }
                                    if (_SearchDetailOW.Duration5 != null)
                                    {
                                        objsource.DurationMins = Convert.ToString(_SearchDetailOW.Duration5);
                                    }
                                    if (_SearchDetailOW.ResBookDesigCode5 != null)
                                    {
                                        objsource.ResBookDesigCode = _SearchDetailOW.ResBookDesigCode5;
                                    }
                                    if (_SearchDetailOW.FromTerminal5 != null)
                                    {
                                        objsource.FromTerminal = _SearchDetailOW.FromTerminal5;
                                    }
                                    if (_SearchDetailOW.ToTerminal5 != null)
                                    {
                                        objsource.ToTerminal = _SearchDetailOW.ToTerminal5;
                                    }
                                    objlist.Add(objsource);
                                }
                                // Slot 6 is the last slot read, so one template yields at most six
                                // segments for its leg.
                                if (_SearchDetailOW.AirFromCity6 != null)
                                {
                                    FareLocation objsource = new FareLocation();
                                    if (_SearchDetailOW.AirFromCity6 != null)
                                    {
                                        string[] airportCode = _SearchDetailOW.AirFromCity6.Split('(');
                                        objsource.DepartureLocation = airportCode[1].Substring(0, 3);
                                    }
                                    if (_SearchDetailOW.AirToCity6 != null)
                                    {
                                        string[] airportCode = _SearchDetailOW.AirToCity6.Split('(');
                                        objsource.ArrivalLocation = airportCode[1].Substring(0, 3);
                                    }
                                    if (_SearchDetailOW.DepartureDate6 != null)
                                    {
                                        objsource.DepartureOn = (DateTime)_SearchDetailOW.DepartureDate6;

                                    }
                                    if (_SearchDetailOW.ArrivalDate6 != null)
                                    {
                                        objsource.ArrivalDate = _SearchDetailOW.ArrivalDate6;
                                    }
                                    if (_SearchDetailOW.AirSegment6Class != null)
                                    {
                                        objsource.Segment = _SearchDetailOW.AirSegment6Class;
                                    }
                                    if (_SearchDetailOW.AirSegment6AirLine != null)
                                    {
                                        objsource.AirLine = _SearchDetailOW.AirSegment6AirLine;
                                    }
                                    if (_SearchDetailOW.FlightNo6 != null)
                                    {
                                        objsource.FlightNo = _SearchDetailOW.FlightNo6;

                                    }
                                    if (_SearchDetailOW.Baggage6 != null)
                                    {
                                        objsource.Baggage = _SearchDetailOW.Baggage6;
                                    }
                                    if (_SearchDetailOW.MasterPNRNo != null)
                                    {
                                        objsource.MasterPNRNo = _SearchDetailOW.MasterPNRNo;
                                    }
                                    if (_SearchDetailOW.Duration6 != null)
                                    {
                                        objsource.DurationMins = Convert.ToString(_SearchDetailOW.Duration6);
                                    }
                                    if (_SearchDetailOW.ResBookDesigCode6 != null)
                                    {
                                        objsource.ResBookDesigCode = _SearchDetailOW.ResBookDesigCode6;
                                    }
                                    if (_SearchDetailOW.FromTerminal6 != null)
                                    {
                                        objsource.FromTerminal = _SearchDetailOW.FromTerminal6;
                                    }
                                    if (_SearchDetailOW.ToTerminal6 != null)
                                    {
                                        objsource.ToTerminal = _SearchDetailOW.ToTerminal6;
                                    }
                                    // After slot 6, objlist holds between zero and six segments,
                                    // and only a non-empty list goes on to be priced.
                                    objlist.Add(objsource);
                                }

                                // Both counters start fresh for each outbound template, so no seat
                                // count carries over from the template handled before.
                                int _paxCountCollected = 0;
                                int _seatsAvailable = 0;
                                // Outbound seat use counts the passenger rows of every booking on
                                // this template, minus the cancelled and agent-voided rows. Infant
                                // rows count here too.
                                List<BookMaster> CurrentBookingList = bookMasters.Where(bk => bk.ManualSearchId == _SearchDetailOW.ManualSearchId).ToList();
                                // Bookings were loaded once for all templates, so this is an
                                // in-memory filter by template id. The passenger rows, however,
                                // are fetched per booking in the loop below.
                                if (CurrentBookingList != null && CurrentBookingList.Count > 0)
                                {
                                    foreach (BookMaster booking in CurrentBookingList)
                                    {
                                        // This call runs for every booking of every outbound
                                        // template on every search, so search time grows with the
                                        // number of stored bookings.
                                        List<BookPaxDetails> BookingPaxList = BookingBL.FetchBooking_PaxDetails(booking.BookingId);
                                        // For example, a booking with three passenger rows, one of
                                        // them cancelled, adds 2 to the seats used.
                                        int totalPax = BookingPaxList.Where(bpd => bpd.IsCancelled == false && bpd.IsVoidedByAgent == false).Count();
                                        _paxCountCollected = _paxCountCollected + totalPax;
                                    }
                                }

                                // Seats left is MaxPax minus the seats already used. For example,
                                // MaxPax 9 with 7 booked leaves 2, which is too few for a 3-seat
                                // search. The result can be negative.
                                _seatsAvailable = Convert.ToInt32(_SearchDetailOW.MaxPax) - _paxCountCollected;

                                // Templates with no filled segment slot produce no offer. This
                                // check also makes FlightDetails[0] below valid.
                                if (objlist.Count() != 0)
                                {
                                    // PaxCount only ever adds positive quantities, so it is never
                                    // negative, and a negative seat balance always fails this
                                    // test. If MaxPax is null, Convert.ToInt32 gives 0. A search
                                    // of infants only has PaxCount 0 and still passes when the
                                    // template is exactly full, for example MaxPax 5 with 5 seats
                                    // used.
                                    if (_seatsAvailable >= PaxCount)
                                    {

                                        // Both strings belong to this outbound template alone.
                                        // They are never stored on the base result itself. They
                                        // are only carried into each pair, which starts its own
                                        // strings from their final values.
                                        string _fullMasterPNR = string.Empty;
                                        string _fullPNR = string.Empty;

                                        // This base result is never added to the list itself. It
                                        // is the starting point copied for each return template
                                        // that passes, so whatever is set on it here is what each
                                        // pair begins with.
                                        AirResult objManualAirResult = new AirResult();

                                        // The base takes the current resultID. Each pair sets its
                                        // own AirResultId again, just before it may be added.
                                        objManualAirResult.AirResultId = resultID;
                                        // Manual offers are labelled with the Sabre provider name.
                                        objManualAirResult.Supplier = En_Provider.Sabre.ToString();
                                        // ManualId marks the outbound template. The flight-group
                                        // check at the end compares it with the pair's ManualIdRT.
                                        objManualAirResult.ManualId = _SearchDetailOW.ManualSearchId;
                                        // The == true test makes only an explicit true disable the
                                        // fee. Each pair later replaces this flag with its return
                                        // template's value.
                                        objManualAirResult.IsDisableSFInResellFlight = _SearchDetailOW.IsDisableServiceFee == true;
                                        // TicketType and EmdType come from the search, not from
                                        // any template. Each pair sets them again to the same
                                        // values.
                                        if (!string.IsNullOrEmpty(objAirSearch.TransactionType))
                                        {
                                            objManualAirResult.TicketType = objAirSearch.TransactionType.ToString();
                                        }
                                        if (!string.IsNullOrEmpty(objAirSearch.EmdType))
                                        {
                                            objManualAirResult.EmdType = objAirSearch.EmdType.ToString();
                                        }
                                        #region AirResultFromTo 
                                        // ClassList here collects the outbound segments' classes.
                                        // Each pair replaces it with a new list for its return
                                        // segments.
                                        objManualAirResult.ClassList = new List<string>();
                                        objManualAirResult.AirResultFromTo = new List<AirResultFromTo>();
                                        // All outbound segments go into this single leg, however
                                        // many slots were filled.
                                        var _objAirResultFromTo = new AirResultFromTo();
                                        // _min is the minute total for this leg only. A segment
                                        // with no duration adds nothing to it.
                                        var _min = 0;

                                        _objAirResultFromTo.FlightDetails = new List<FlightDetails>();
                                        foreach (FareLocation flight in objlist)
                                        {
                                            // One FlightDetails entry is made per FareLocation, in
                                            // the same order, so index i of the leg matches index
                                            // i of objlist.
                                            var _objFLight = new FlightDetails();

                                            // Every segment carries the template's remaining seat
                                            // count, not a per-flight figure.
                                            _objFLight.SeatAvailability = Convert.ToString(_seatsAvailable);

                                            // DepartureLocation is the three-letter code taken
                                            // during slot parsing, and a slot exists only when its
                                            // from-city is set. So every segment gets a departure
                                            // location, and this check only guards the copy.
                                            if (!string.IsNullOrEmpty(flight.DepartureLocation))
                                            {
                                                _objFLight.DepartureLocation = flight.DepartureLocation.ToString();
                                            }
                                            if (flight.DepartureOn != null)
                                            {
                                                // Local and GMT times get the same value. No
                                                // time-zone conversion is done here.
                                                _objFLight.DepartureDateTime = Convert.ToDateTime(flight.DepartureOn.ToString());
                                                // Going through ToString and Convert.ToDateTime uses
                                                // the current culture both ways. The default text
                                                // form keeps seconds but drops fractions of a
                                                // second, so 10:15:30.500 comes back as 10:15:30.
                                                _objFLight.DepartureDateTimeGMT = Convert.ToDateTime(flight.DepartureOn.ToString());
                                            }
                                            if (!string.IsNullOrEmpty(flight.ArrivalLocation))
                                            {
                                                _objFLight.ArrivalLocation = flight.ArrivalLocation.ToString();
                                            }
                                            if (flight.ArrivalDate != null)
                                            {
                                                // Arrival times take the same text round trip as
                                                // departures, and the local and GMT fields get the
                                                // same value.
                                                _objFLight.ArrivalDateTime = Convert.ToDateTime(flight.ArrivalDate.ToString());
                                                _objFLight.ArrivalDateTimeGMT = Convert.ToDateTime(flight.ArrivalDate.ToString());
                                            }
                                            if (!string.IsNullOrEmpty(flight.AirLine))
                                            {
                                                // Only leading and trailing commas are removed from
                                                // the airline text.
                                                var MarketingAirline = flight.AirLine.Trim(',');
                                                // For example, ",EK," becomes "EK", while "EK,QR"
                                                // keeps its inner comma and is stored as one airline
                                                // code text.
                                                _objFLight.AirlineCode = MarketingAirline;
                                            }
                                            if (!string.IsNullOrEmpty(flight.FlightNo))
                                            {
                                                _objFLight.FlightNo = flight.FlightNo.ToString();
                                            }
                                            if (!string.IsNullOrEmpty(flight.Baggage))
                                            {
                                                // The first segment's BaggageAllowance is the value
                                                // the leg comparison further down reads for this
                                                // leg.
                                                _objFLight.BaggageAllowance = flight.Baggage.ToString();
                                                _objFLight.IncludedBaggage = flight.Baggage.ToString();
                                            }
                                            if (!string.IsNullOrEmpty(flight.ResBookDesigCode))
                                            {
                                                // The booking code is upper-cased on the way in, so
                                                // "y" in the template shows as "Y" in the result.
                                                _objFLight.ResBookDesigCode = flight.ResBookDesigCode.ToUpper().ToString();
                                            }
                                            if (!string.IsNullOrEmpty(flight.Segment))
                                            {
                                                // FlightClass stays null when the slot had no class
                                                // text. That null can then enter ClassList below.
                                                _objFLight.FlightClass = flight.Segment.ToString();
                                            }
                                            if (flight.DurationMins != null)
                                            {
                                                // The segment duration is stored in whole minutes.
                                                // TimeInMins and _min add up flying time only, so
                                                // ground time between segments is not included.
                                                _objFLight.Duration = DateTimeUtil.TimeDiffrenceInStringBFM(0, 0, Convert.ToString(flight.DurationMins));
                                                // ElapsedTime keeps the same minutes as a decimal,
                                                // next to the formatted Duration text.
                                                _objFLight.ElapsedTime = Convert.ToDecimal(flight.DurationMins);
                                                _objAirResultFromTo.TimeInMins += Convert.ToInt32(flight.DurationMins);
                                                // _min is the total that is formatted into the leg's
                                                // Duration once all segments are read.
                                                _min += Convert.ToInt32(flight.DurationMins);
                                            }
                                            // ClassList keeps each distinct class once, in the
                                            // order it is first seen. The first segment's class is
                                            // added even when it is null.
                                            if (objManualAirResult.ClassList.Count >= 1)
                                            {
                                                // For example, segments of class Y, Y and J give a
                                                // ClassList of Y and J, in that order.
                                                if (!objManualAirResult.ClassList.Contains(_objFLight.FlightClass))
                                                    objManualAirResult.ClassList.Add(_objFLight.FlightClass);
                                            }
                                            else
                                            {
                                                objManualAirResult.ClassList.Add(_objFLight.FlightClass);
                                            }

                                            if (!string.IsNullOrEmpty(_SearchDetailOW.PNRNo))
                                            {
                                                // PNRNo is a template field, so every segment of
                                                // this leg carries the same SystemPNRNo.
                                                _objFLight.SystemPNRNo = _SearchDetailOW.PNRNo.ToUpper().ToString();
                                            }
                                            if (!string.IsNullOrEmpty(flight.MasterPNRNo))
                                            {
                                                // The airline PNR on each segment is the upper-cased
                                                // MasterPNRNo that was copied onto its FareLocation.
                                                _objFLight.AirlinePNRNo = flight.MasterPNRNo.ToUpper().ToString();
                                            }
                                            _objAirResultFromTo.FlightDetails.Add(_objFLight);

                                            // _fullPNR collects the distinct airline PNRs joined
                                            // with "-", for example "AB12CD" then "EF34GH" gives
                                            // "AB12CD-EF34GH". Contains is a substring test, so a
                                            // PNR found inside one already collected is not added
                                            // again. All segments of a template share one
                                            // MasterPNRNo, so the outbound leg adds at most one.
                                            if (!string.IsNullOrEmpty(_fullPNR))
                                            {
                                                if (!string.IsNullOrEmpty(flight.MasterPNRNo))
                                                {
                                                    if (!_fullPNR.Contains(flight.MasterPNRNo.ToUpper()))
                                                    {
                                                        _fullPNR = _fullPNR + "-" + flight.MasterPNRNo.ToUpper().ToString();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (!string.IsNullOrEmpty(flight.MasterPNRNo))
                                                {
                                                    // The first non-empty airline PNR starts the joined
                                                    // text. Later ones are appended only when they are
                                                    // not already in it.
                                                    _fullPNR = flight.MasterPNRNo.ToUpper().ToString();
                                                }
                                            }
                                            // _fullMasterPNR does the same for the template's
                                            // system PNR. It is filled on the first segment, and
                                            // later segments of the same template find it already
                                            // present.
                                            if (!string.IsNullOrEmpty(_fullMasterPNR))
                                            {
                                                if (!string.IsNullOrEmpty(_SearchDetailOW.PNRNo))
                                                {
                                                    if (!_fullMasterPNR.Contains(_SearchDetailOW.PNRNo.ToUpper()))
                                                    {
                                                        _fullMasterPNR = _fullMasterPNR + "-" + _SearchDetailOW.PNRNo.ToUpper().ToString();
                                                    }
                                                }
                                            }
                                            else
                                            {

                                                if (!string.IsNullOrEmpty(_SearchDetailOW.PNRNo))
                                                {
                                                    _fullMasterPNR = _SearchDetailOW.PNRNo.ToUpper().ToString();
                                                }
                                            }
                                        }

                                        // FlightsCount is at least 1 here, because the enclosing
                                        // check required a non-empty objlist and one entry is made
                                        // per FareLocation.
                                        int FlightsCount = _objAirResultFromTo.FlightDetails.Count();


                                        // The leg takes its start from the first segment and its
                                        // end from the last segment. AirlineCode of the first
                                        // segment must be set, or ToString throws.
                                        _objAirResultFromTo.DepartureLocation = _objAirResultFromTo.FlightDetails[0].DepartureLocation.ToString();
                                        // The leg's departure times are taken as they are from the
                                        // first segment, so the leg has a time only if slot data
                                        // gave that segment one.
                                        _objAirResultFromTo.DepartureDateTime = _objAirResultFromTo.FlightDetails[0].DepartureDateTime;
                                        _objAirResultFromTo.DepartureDateTimeGMT = _objAirResultFromTo.FlightDetails[0].DepartureDateTimeGMT;

                                        // The last segment needs an arrival city, which means the
                                        // last filled slot must have a to-city, or ToString throws
                                        // and the catch ends the search. For example, segments
                                        // DXB–DOH and DOH–LHR give a leg from DXB to LHR.
                                        _objAirResultFromTo.ArrivalLocation = _objAirResultFromTo.FlightDetails[FlightsCount - 1].ArrivalLocation.ToString();
                                        _objAirResultFromTo.ArrivalDateTime = _objAirResultFromTo.FlightDetails[FlightsCount - 1].ArrivalDateTime;
                                        _objAirResultFromTo.ArrivalDateTimeGMT = _objAirResultFromTo.FlightDetails[FlightsCount - 1].ArrivalDateTimeGMT;

                                        _objAirResultFromTo.AirlineCode = _objAirResultFromTo.FlightDetails[0].AirlineCode.ToString();

                                        // The leg duration is the sum of segment minutes. For
                                        // example, 90 + 120 gives the formatted value of 210
                                        // minutes.
                                        _objAirResultFromTo.Duration = DateTimeUtil.TimeDiffrenceInStringBFM(0, 0, Convert.ToString(_min));

                                        // After this Add, the base result holds exactly one leg,
                                        // the outbound one.
                                        objManualAirResult.AirResultFromTo.Add(_objAirResultFromTo);
                                        #endregion
                                        #region PriceInfo

                                        // Only the outbound leg exists at this point.
                                        // BaggageDetails is set only when the first-segment
                                        // allowances of the legs differ, so with one leg it stays
                                        // unset.
                                        var Collect1 = new List<string>();
                                        // FirstOrDefault finds an entry for every leg here,
                                        // because a leg is only added after at least one segment.
                                        foreach (AirResultFromTo airResultFromTo1 in objManualAirResult.AirResultFromTo)
                                        {
                                            var _strVal = string.Empty;
                                            _strVal = airResultFromTo1.FlightDetails.FirstOrDefault().BaggageAllowance;
                                            if (!string.IsNullOrEmpty(_strVal))
                                            {
                                                Collect1.Add(_strVal);
                                            }
                                        }

                                        if (Collect1.Count > 0)
                                        {

                                            var allItemsAreSame = Collect1.All(f => f == Collect1.First());

                                            if (!allItemsAreSame)
                                            {
                                                objManualAirResult.BaggageDetails = string.Join("/", Collect1.Select(c => c));
                                            }
                                        }

                                        // These totals are per passenger of each type, not per
                                        // booking. Quantities are applied only when PriceInfo
                                        // works out NetPrice.
                                        decimal pgaAdultAmount = 0;
                                        decimal pgaChldAmount = 0;
                                        decimal pgaInfaAmount = 0;
                                        decimal Adulttax = 0;
                                        decimal Childtax = 0;
                                        decimal Inftax = 0;
                                        decimal AdultPenalty = 0;
                                        decimal ChildPenalty = 0;
                                        decimal InfantPenalty = 0;
                                        // Outbound fare, tax and penalty are summed over all
                                        // template rows of each passenger type.
                                        foreach (TemplatePaxDetails itm in templateOW)
                                        {
                                            // Rows whose Type is none of ADT, CNN or INF add to no
                                            // total.
                                            if (itm.Type.ToString() == En_PaxType.ADT.ToString())
                                            {
                                                // For example, two ADT rows with BaseFare 300 and
                                                // 200 give an adult fare of 500. A null value
                                                // converts to 0 and adds nothing.
                                                pgaAdultAmount += Convert.ToDecimal(itm.BaseFare);
                                                Adulttax += Convert.ToDecimal(itm.Tax);
                                                AdultPenalty += Convert.ToDecimal(itm.Penalty);
                                            }

                                            else if (itm.Type.ToString() == En_PaxType.CNN.ToString())
                                            {
                                                pgaChldAmount += Convert.ToDecimal(itm.BaseFare);
                                                Childtax += Convert.ToDecimal(itm.Tax);
                                                ChildPenalty += Convert.ToDecimal(itm.Penalty);
                                            }
                                            else if (itm.Type.ToString() == En_PaxType.INF.ToString())
                                            {
                                                pgaInfaAmount += Convert.ToDecimal(itm.BaseFare);
                                                Inftax += Convert.ToDecimal(itm.Tax);
                                                InfantPenalty += Convert.ToDecimal(itm.Penalty);
                                            }
                                        }

                                        // A zero value means not set. Child falls back to adult,
                                        // and infant falls back to child, after the child fallback
                                        // has run. For example, adult 500, child 0 and infant 0
                                        // give 500 for all three. A real zero child fare therefore
                                        // cannot be expressed.
                                        if (pgaChldAmount == 0)
                                        {
                                            pgaChldAmount = pgaAdultAmount;
                                        }
                                        if (pgaInfaAmount == 0)
                                        {
                                            pgaInfaAmount = pgaChldAmount;
                                        }
                                        if (Childtax == 0)
                                        {
                                            Childtax = Adulttax;
                                        }
                                        if (Inftax == 0)
                                        {
                                            Inftax = Childtax;
                                        }
                                        if (ChildPenalty == 0)
                                        {
                                            ChildPenalty = AdultPenalty;
                                        }
                                        if (InfantPenalty == 0)
                                        {
                                            InfantPenalty = ChildPenalty;
                                        }

                                        // totalPenality stays in scope for the pairs, where it is
                                        // added to the return penalty for the combined text.
                                        decimal totalPenality = 0;
                                        short totalPaxQty = 0;
                                        // Each ADT, CNN and INF entry adds its own penalty times
                                        // its own quantity. For example, ADT (penalty 50, qty 2)
                                        // and CNN (penalty 30, qty 1) give 50 × 2 + 30 × 1 = 130.
                                        foreach (PaxType data in objAirSearch.PaxType)
                                        {
                                            // This loop reads data.Type without the null check
                                            // used in the seat count, so every PaxType entry must
                                            // be non-null by this point. A null entry throws, and
                                            // the catch ends the search.
                                            if (data.Type.ToString() == En_PaxType.ADT.ToString())
                                            {
                                                totalPenality += AdultPenalty * Convert.ToDecimal(data.Qty);
                                            }
                                            else if (data.Type.ToString() == En_PaxType.CNN.ToString())
                                            {
                                                totalPenality += ChildPenalty * Convert.ToDecimal(data.Qty);
                                            }
                                            else if (data.Type.ToString() == En_PaxType.INF.ToString())
                                            {
                                                totalPenality += InfantPenalty * Convert.ToDecimal(data.Qty);
                                            }
                                            totalPaxQty += Convert.ToInt16(data.Qty);
                                        }


                                        // For example, a total of 130 puts 130 after
                                        // "CancelPenalty :" in the text.
                                        if (totalPenality > 0)
                                        {

                                            // The cancellation text is written only when the
                                            // penalty is above zero, and it is rounded to 2
                                            // decimals.
                                            objManualAirResult.RefundRules = " (CancelPenalty : " + Math.Round(totalPenality, 2).ToString() + "  + Additional Fee ) ";
                                        }


                                        // Result-level EquivPrice stays zero. Prices are carried
                                        // per passenger type in PriceInfo.
                                        objManualAirResult.EquivPrice = Convert.ToDecimal(0);

                                        // lstPriceInfo follows the order of objAirSearch.PaxType,
                                        // so PriceInfo[i] matches the i-th requested type.
                                        List<PriceInfo> lstPriceInfo = new List<PriceInfo>();
                                        // One PriceInfo entry is made per requested passenger
                                        // type, including zero-quantity types. A type other than
                                        // ADT, CNN or INF keeps zero prices.
                                        foreach (PaxType _PTdata in objAirSearch.PaxType)
                                        {
                                            // A new PriceInfo is made for every entry. Two entries
                                            // of the same type therefore give two rows with the
                                            // same per-passenger prices.
                                            var _cpm = new PriceInfo();
                                            _cpm.PaxType = _PTdata.Type.ToString();
                                            _cpm.PaxQty = Convert.ToInt32(_PTdata.Qty);

                                            if (_PTdata.Type.ToString() == En_PaxType.ADT.ToString())
                                            {
                                                // Adult rows get the summed adult values. Child and
                                                // infant rows get theirs after the fallbacks, so a
                                                // CNN entry is priced at the adult rate when the
                                                // template has no child row.
                                                _cpm.EquivPrice = pgaAdultAmount;
                                                _cpm.TaxFee = Adulttax;
                                            }
                                            else if (_PTdata.Type.ToString() == En_PaxType.CNN.ToString())
                                            {
                                                _cpm.EquivPrice = pgaChldAmount;
                                                _cpm.TaxFee = Childtax;
                                            }
                                            else if (_PTdata.Type.ToString() == En_PaxType.INF.ToString())
                                            {
                                                _cpm.EquivPrice = pgaInfaAmount;
                                                _cpm.TaxFee = Inftax;
                                            }

                                            // TotalPrice is the per-passenger fare plus tax, and
                                            // NetPrice is that times the quantity. For example,
                                            // base 400 + tax 100 = 500, and with qty 2, Net =
                                            // 1000.
                                            _cpm.TotalPrice = _cpm.EquivPrice + _cpm.TaxFee;
                                            _cpm.NetPrice = Convert.ToDecimal(_cpm.TotalPrice) * Convert.ToDecimal(_cpm.PaxQty);
                                            lstPriceInfo.Add(_cpm);
                                        }
                                        // Each pair later adds its return fares onto the PriceInfo
                                        // entries it carries over from this base.
                                        objManualAirResult.PriceInfo = lstPriceInfo.ToArray();
                                        #endregion

                                        // Every accepted outbound template is tried with every
                                        // return template. The return template's segments and seat
                                        // count are rebuilt on each pass, once per outbound
                                        // template.
                                        foreach (ManualSearchDetails objManualSearchRT in objlistRT)
                                        {
                                            List<TemplatePaxDetails> templateRT = templatePaxDetails.Where(t => t.ManualSearchId == objManualSearchRT.ManualSearchId).ToList();
                                            // objRTRLinesList is the return counterpart of
                                            // objlist, filled from the return template's six slots
                                            // by the same rules.
                                            List<FareLocation> objRTRLinesList = new List<FareLocation>();
                                            // A null from-city skips a return slot, just as on the
                                            // outbound side, and the later slots are still read.
                                            if (objManualSearchRT.AirFromCity1 != null)
                                            {
                                                FareLocation objsource = new FareLocation();
                                                if (objManualSearchRT.AirFromCity1 != null)
                                                {
                                                    string[] airportCode = objManualSearchRT.AirFromCity1.Split('(');
                                                    // A return template with bad city text throws the
                                                    // first time it is reached. Since that ends the
                                                    // whole search, no pairs are built for the outbound
                                                    // templates that come later.
                                                    objsource.DepartureLocation = airportCode[1].Substring(0, 3);
                                                }
                                                if (objManualSearchRT.AirToCity1 != null)
                                                {
                                                    string[] airportCode = objManualSearchRT.AirToCity1.Split('(');
                                                    objsource.ArrivalLocation = airportCode[1].Substring(0, 3);
                                                }
                                                if (objManualSearchRT.DepartureDate1 != null)
                                                {
                                                    objsource.DepartureOn = (DateTime)objManualSearchRT.DepartureDate1;
                                                }
                                                if (objManualSearchRT.ArrivalDate1 != null)
                                                {
                                                    objsource.ArrivalDate = objManualSearchRT.ArrivalDate1;
                                                }
                                                if (objManualSearchRT.AirSegment1Class != null)
                                                {
                                                    objsource.Segment = objManualSearchRT.AirSegment1Class;
                                                }
                                                if (objManualSearchRT.AirSegment1AirLine != null)
                                                {
                                                    objsource.AirLine = objManualSearchRT.AirSegment1AirLine;
                                                }
                                                if (objManualSearchRT.FlightNo1 != null)
                                                {
                                                    objsource.FlightNo = objManualSearchRT.FlightNo1;

                                                }
                                                if (objManualSearchRT.Baggage1 != null)
                                                {
                                                    objsource.Baggage = objManualSearchRT.Baggage1;
                                                }
                                                if (objManualSearchRT.MasterPNRNo != null)
                                                {
                                                    objsource.MasterPNRNo = objManualSearchRT.MasterPNRNo;
                                                }
                                                if (objManualSearchRT.Duration1 != null)
                                                {
                                                    // Return durations feed only the return leg's
                                                    // totals. The outbound leg's minutes stay as they
                                                    // were.
                                                    objsource.DurationMins = Convert.ToString(objManualSearchRT.Duration1);
                                                }

                                                if (objManualSearchRT.ResBookDesigCode1 != null)
                                                {
                                                    objsource.ResBookDesigCode = objManualSearchRT.ResBookDesigCode1;
                                                }
                                                if (objManualSearchRT.FromTerminal1 != null)
                                                {
                                                    objsource.FromTerminal = objManualSearchRT.FromTerminal1;
                                                }
                                                if (objManualSearchRT.ToTerminal1 != null)
                                                {
                                                    objsource.ToTerminal = objManualSearchRT.ToTerminal1;
                                                }
                                                objRTRLinesList.Add(objsource);
                                            }
                                            // Return slots 2 to 6 follow slot 1. A gap in the
                                            // slots closes up in the list, as on the outbound
                                            // side.
                                            if (objManualSearchRT.AirFromCity2 != null)
                                            {
                                                FareLocation objsource = new FareLocation();
                                                if (objManualSearchRT.AirFromCity2 != null)
                                                {
                                                    string[] airportCode = objManualSearchRT.AirFromCity2.Split('(');
                                                    objsource.DepartureLocation = airportCode[1].Substring(0, 3);
                                                }
                                                if (objManualSearchRT.AirToCity2 != null)
                                                {
                                                    string[] airportCode = objManualSearchRT.AirToCity2.Split('(');
                                                    objsource.ArrivalLocation = airportCode[1].Substring(0, 3);
                                                }
                                                if (objManualSearchRT.DepartureDate2 != null)
                                                {
                                                    objsource.DepartureOn = (DateTime)objManualSearchRT.DepartureDate2;
                                                }
                                                if (objManualSearchRT.ArrivalDate2 != null)
                                                {
                                                    objsource.ArrivalDate = objManualSearchRT.ArrivalDate2;
                                                }
                                                if (objManualSearchRT.AirSegment2Class != null)
                                                {
                                                    objsource.Segment = objManualSearchRT.AirSegment2Class;
                                                }
                                                if (objManualSearchRT.AirSegment2AirLine != null)
                                                {
                                                    objsource.AirLine = objManualSearchRT.AirSegment2AirLine;
                                                }
                                                if (objManualSearchRT.FlightNo2 != null)
                                                {
                                                    objsource.FlightNo = objManualSearchRT.FlightNo2;

                                                }
                                                if (objManualSearchRT.Baggage2 != null)
                                                {
                                                    objsource.Baggage = objManualSearchRT.Baggage2;
                                                }
                                                // The return template's own MasterPNRNo goes onto
                                                // every return segment. If it differs from the
                                                // outbound one, the pair's joined airline PNR ends
                                                // up holding both.
                                                if (objManualSearchRT.MasterPNRNo != null)
                                                {
                                                    objsource.MasterPNRNo = objManualSearchRT.MasterPNRNo;
                                                }
                                                if (objManualSearchRT.Duration2 != null)
                                                {
                                                    objsource.DurationMins = Convert.ToString(objManualSearchRT.Duration2);
                                                }

                                                if (objManualSearchRT.ResBookDesigCode2 != null)
                                                {
                                                    objsource.ResBookDesigCode = objManualSearchRT.ResBookDesigCode2;
                                                }
                                                if (objManualSearchRT.FromTerminal2 != null)
                                                {
                                                    objsource.FromTerminal = objManualSearchRT.FromTerminal2;
                                                }
                                                if (objManualSearchRT.ToTerminal2 != null)
                                                {
                                                    objsource.ToTerminal = objManualSearchRT.ToTerminal2;
                                                }
                                                objRTRLinesList.Add(objsource);
                                            }
                                            // A third return slot adds a further return segment.
                                            // Its cities are not checked against the segment
                                            // before it.
                                            if (objManualSearchRT.AirFromCity3 != null)
                                            {
                                                FareLocation objsource = new FareLocation();
                                                if (objManualSearchRT.AirFromCity3 != null)
                                                {
                                                    string[] airportCode = objManualSearchRT.AirFromCity3.Split('(');
                                                    objsource.DepartureLocation = airportCode[1].Substring(0, 3);
                                                }
                                                if (objManualSearchRT.AirToCity3 != null)
                                                {
                                                    string[] airportCode = objManualSearchRT.AirToCity3.Split('(');
                                                    objsource.ArrivalLocation = airportCode[1].Substring(0, 3);
                                                }
                                                if (objManualSearchRT.DepartureDate3 != null)
                                                {
                                                    objsource.DepartureOn = (DateTime)objManualSearchRT.DepartureDate3;
                                                }
                                                if (objManualSearchRT.ArrivalDate3 != null)
                                                {
                                                    objsource.ArrivalDate = objManualSearchRT.ArrivalDate3;
                                                }
                                                if (objManualSearchRT.AirSegment3Class != null)
                                                {
                                                    objsource.Segment = objManualSearchRT.AirSegment3Class;
                                                }
                                                if (objManualSearchRT.AirSegment3AirLine != null)
                                                {
                                                    objsource.AirLine = objManualSearchRT.AirSegment3AirLine;
                                                }
                                                if (objManualSearchRT.FlightNo3 != null)
                                                {
                                                    objsource.FlightNo = objManualSearchRT.FlightNo3;

                                                }
                                                if (objManualSearchRT.Baggage3 != null)
                                                {
                                                    objsource.Baggage = objManualSearchRT.Baggage3;
                                                }
                                                if (objManualSearchRT.MasterPNRNo != null)
                                                {
                                                    objsource.MasterPNRNo = objManualSearchRT.MasterPNRNo;
                                                }
                                                if (objManualSearchRT.Duration3 != null)
                                                {
                                                    objsource.DurationMins = Convert.ToString(objManualSearchRT.Duration3);
                                                }

                                                if (objManualSearchRT.ResBookDesigCode3 != null)
                                                {
                                                    objsource.ResBookDesigCode = objManualSearchRT.ResBookDesigCode3;
                                                }
                                                if (objManualSearchRT.FromTerminal3 != null)
                                                {
                                                    objsource.FromTerminal = objManualSearchRT.FromTerminal3;
                                                }
                                                if (objManualSearchRT.ToTerminal3 != null)
                                                {
                                                    objsource.ToTerminal = objManualSearchRT.ToTerminal3;
                                                }
                                                objRTRLinesList.Add(objsource);
                                            }
                                            // Slot 4 of the return template is handled exactly
                                            // like slot 4 of the outbound one.
                                            if (objManualSearchRT.AirFromCity4 != null)
                                            {
                                                FareLocation objsource = new FareLocation();
                                                if (objManualSearchRT.AirFromCity4 != null)
                                                {
                                                    string[] airportCode = objManualSearchRT.AirFromCity4.Split('(');
                                                    objsource.DepartureLocation = airportCode[1].Substring(0, 3);
                                                }
                                                if (objManualSearchRT.AirToCity4 != null)
                                                {
                                                    string[] airportCode = objManualSearchRT.AirToCity4.Split('(');
                                                    objsource.ArrivalLocation = airportCode[1].Substring(0, 3);
                                                }
                                                if (objManualSearchRT.DepartureDate4 != null)
                                                {
                                                    objsource.DepartureOn = (DateTime)objManualSearchRT.DepartureDate4;
                                                }
                                                if (objManualSearchRT.ArrivalDate4 != null)
                                                {
                                                    objsource.ArrivalDate = objManualSearchRT.ArrivalDate4;
                                                }
                                                if (objManualSearchRT.AirSegment4Class != null)
                                                {
                                                    objsource.Segment = objManualSearchRT.AirSegment4Class;
                                                }
                                                if (objManualSearchRT.AirSegment4AirLine != null)
                                                {
                                                    objsource.AirLine = objManualSearchRT.AirSegment4AirLine;
                                                }
                                                if (objManualSearchRT.FlightNo4 != null)
                                                {
                                                    objsource.FlightNo = objManualSearchRT.FlightNo4;

                                                }
                                                if (objManualSearchRT.Baggage4 != null)
                                                {
                                                    objsource.Baggage = objManualSearchRT.Baggage4;
                                                }
                                                if (objManualSearchRT.MasterPNRNo != null)
                                                {
                                                    objsource.MasterPNRNo = objManualSearchRT.MasterPNRNo;
                                                }
                                                if (objManualSearchRT.Duration4 != null)
                                                {
                                                    objsource.DurationMins = Convert.ToString(objManualSearchRT.Duration4);
                                                }

                                                if (objManualSearchRT.ResBookDesigCode4 != null)
                                                {
                                                    objsource.ResBookDesigCode = objManualSearchRT.ResBookDesigCode4;
                                                }
                                                if (objManualSearchRT.FromTerminal4 != null)
                                                {
                                                    objsource.FromTerminal = objManualSearchRT.FromTerminal4;
                                                }
                                                if (objManualSearchRT.ToTerminal4 != null)
                                                {
                                                    objsource.ToTerminal = objManualSearchRT.ToTerminal4;
                                                }
                                                objRTRLinesList.Add(objsource);
                                            }
                                            // Slot 5 of the return template follows the same
                                            // rules. Only the last filled slot decides where the
                                            // return leg ends.
                                            if (objManualSearchRT.AirFromCity5 != null)
                                            {
                                                FareLocation objsource = new FareLocation();
                                                if (objManualSearchRT.AirFromCity5 != null)
                                                {
                                                    string[] airportCode = objManualSearchRT.AirFromCity5.Split('(');
                                                    objsource.DepartureLocation = airportCode[1].Substring(0, 3);
                                                }
                                                if (objManualSearchRT.AirToCity5 != null)
                                                {
                                                    string[] airportCode = objManualSearchRT.AirToCity5.Split('(');
                                                    objsource.ArrivalLocation = airportCode[1].Substring(0, 3);
                                                }
                                                if (objManualSearchRT.DepartureDate5 != null)
                                                {
                                                    objsource.DepartureOn = (DateTime)objManualSearchRT.DepartureDate5;
                                                }
                                                if (objManualSearchRT.ArrivalDate5 != null)
                                                {
                                                    objsource.ArrivalDate = objManualSearchRT.ArrivalDate5;
                                                }
                                                if (objManualSearchRT.AirSegment5Class != null)
                                                {
                                                    objsource.Segment = objManualSearchRT.AirSegment5Class;
                                                }
                                                if (objManualSearchRT.AirSegment5AirLine != null)
                                                {
                                                    objsource.AirLine = objManualSearchRT.AirSegment5AirLine;
                                                }
                                                if (objManualSearchRT.FlightNo5 != null)
                                                {
                                                    objsource.FlightNo = objManualSearchRT.FlightNo5;
                                                }
                                                if (objManualSearchRT.Baggage5 != null)
                                                {
                                                    objsource.Baggage = objManualSearchRT.Baggage5;
                                                }
                                                if (objManualSearchRT.MasterPNRNo != null)
                                                {
                                                    objsource.MasterPNRNo = objManualSearchRT.MasterPNRNo;
                                                }
                                                if (objManualSearchRT.Duration5 != null)
                                                {
                                                    objsource.DurationMins = Convert.ToString(objManualSearchRT.Duration5);
                                                }
                                                if (objManualSearchRT.ResBookDesigCode5 != null)
                                                {
                                                    objsource.ResBookDesigCode = objManualSearchRT.ResBookDesigCode5;
                                                }
                                                if (objManualSearchRT.FromTerminal5 != null)
                                                {
                                                    objsource.FromTerminal = objManualSearchRT.FromTerminal5;
                                                }
                                                if (objManualSearchRT.ToTerminal5 != null)
                                                {
                                                    objsource.ToTerminal = objManualSearchRT.ToTerminal5;
                                                }
                                                objRTRLinesList.Add(objsource);
                                            }
                                            // Slot 6 ends the return template, so objRTRLinesList
                                            // now holds up to six return segments.
                                            if (objManualSearchRT.AirFromCity6 != null)
                                            {
                                                FareLocation objsource = new FareLocation();
                                                if (objManualSearchRT.AirFromCity6 != null)
                                                {
                                                    string[] airportCode = objManualSearchRT.AirFromCity6.Split('(');
                                                    objsource.DepartureLocation = airportCode[1].Substring(0, 3);
                                                }
                                                if (objManualSearchRT.AirToCity6 != null)
                                                {
                                                    string[] airportCode = objManualSearchRT.AirToCity6.Split('(');
                                                    objsource.ArrivalLocation = airportCode[1].Substring(0, 3);
                                                }
                                                if (objManualSearchRT.DepartureDate6 != null)
                                                {
                                                    objsource.DepartureOn = (DateTime)objManualSearchRT.DepartureDate6;
                                                }
                                                if (objManualSearchRT.ArrivalDate6 != null)
                                                {
                                                    objsource.ArrivalDate = objManualSearchRT.ArrivalDate6;
                                                }
                                                if (objManualSearchRT.AirSegment6Class != null)
                                                {
                                                    objsource.Segment = objManualSearchRT.AirSegment6Class;
                                                }
                                                if (objManualSearchRT.AirSegment6AirLine != null)
                                                {
                                                    objsource.AirLine = objManualSearchRT.AirSegment6AirLine;
                                                }
                                                if (objManualSearchRT.FlightNo6 != null)
                                                {
                                                    objsource.FlightNo = objManualSearchRT.FlightNo6;

                                                }
                                                if (objManualSearchRT.Baggage6 != null)
                                                {
                                                    objsource.Baggage = objManualSearchRT.Baggage6;
                                                }
                                                if (objManualSearchRT.MasterPNRNo != null)
                                                {
                                                    objsource.MasterPNRNo = objManualSearchRT.MasterPNRNo;
                                                }
                                                if (objManualSearchRT.Duration6 != null)
                                                {
                                                    objsource.DurationMins = Convert.ToString(objManualSearchRT.Duration6);
                                                }

                                                if (objManualSearchRT.ResBookDesigCode6 != null)
                                                {
                                                    objsource.ResBookDesigCode = objManualSearchRT.ResBookDesigCode6;
                                                }
                                                if (objManualSearchRT.FromTerminal6 != null)
                                                {
                                                    objsource.FromTerminal = objManualSearchRT.FromTerminal6;
                                                }
                                                if (objManualSearchRT.ToTerminal6 != null)
                                                {
                                                    objsource.ToTerminal = objManualSearchRT.ToTerminal6;
                                                }
                                                objRTRLinesList.Add(objsource);
                                            }
                                            // These counters are reset for every return template
                                            // on every outbound pass, since this block runs inside
                                            // both loops.
                                            int _paxCountRT = 0;
                                            int _seatsAvailableRT = 0;
                                            // Return seat use is counted differently from
                                            // outbound: it adds AdultCount and ChildCount of each
                                            // booking that has neither RefundBy nor VoidedBy set.
                                            foreach (BookMaster item in bookMasters.Where(x => x.ManualSearchId == objManualSearchRT.ManualSearchId).ToList())
                                            {
                                                // A booking with either RefundBy or VoidedBy set is
                                                // left out as a whole. Infants are not counted,
                                                // which matches PaxCount. For example, a booking of
                                                // 2 adults and 1 child with neither field set adds
                                                // 3, while a voided booking of 1 adult adds nothing.
                                                if (string.IsNullOrEmpty(item.RefundBy) && string.IsNullOrEmpty(item.VoidedBy))
                                                {
                                                    _paxCountRT = _paxCountRT + item.AdultCount + item.ChildCount;
                                                }
                                            }

                                            // For example, MaxPax 6 with 3 seats used leaves 3,
                                            // which is just enough for a 3-seat search.
                                            _seatsAvailableRT = Convert.ToInt32(objManualSearchRT.MaxPax) - _paxCountRT;

                                            // A return template is paired only if it has at least
                                            // one segment and enough seats left for PaxCount.
                                            if (objRTRLinesList.Count() != 0 && _seatsAvailableRT >= PaxCount)
                                            {

                                                AirResult objAirResultRT;
                                                // The return offer starts from the outbound result
                                                // and then gets its own return template id,
                                                // service-fee flag and second leg.
                                                objAirResultRT = new AirResult(objManualAirResult);
                                                // ManualIdRT marks the return template. ManualId
                                                // from the base still marks the outbound one.
                                                objAirResultRT.ManualIdRT = objManualSearchRT.ManualSearchId;

                                                // The pair takes the current resultID. The counter
                                                // moves on only when the pair is actually added
                                                // below.
                                                objAirResultRT.AirResultId = resultID;
                                                // The return template's flag replaces the outbound
                                                // one. For example, outbound true with return false
                                                // gives false for the pair.
                                                objAirResultRT.IsDisableSFInResellFlight = objManualSearchRT.IsDisableServiceFee == true;
                                                if (!string.IsNullOrEmpty(objAirSearch.TransactionType))
                                                {
                                                    objAirResultRT.TicketType = objAirSearch.TransactionType.ToString();
                                                }
                                                if (!string.IsNullOrEmpty(objAirSearch.EmdType))
                                                {
                                                    objAirResultRT.EmdType = objAirSearch.EmdType.ToString();
                                                }
                                                #region AirResultFromTo   
                                                objAirResultRT.ClassList = new List<string>();
                                                var _objAirResultFromToRT = new AirResultFromTo();
                                                var _minRT = 0;
                                                _objAirResultFromToRT.FlightDetails = new List<FlightDetails>();
                                                // The PNR strings start from the outbound values, so
                                                // the final strings cover both legs. For example,
                                                // "AB12CD" followed by "XY98ZW" gives
                                                // "AB12CD-XY98ZW".
                                                string _fullPNRRT = _fullPNR;
                                                // The system PNR text is seeded the same way as the
                                                // airline PNR text above it.
                                                string _fullMasterPNRRT = _fullMasterPNR;
                                                // Each return FareLocation becomes one FlightDetails
                                                // entry, in slot order, in the new return leg.
                                                foreach (FareLocation flightRT in objRTRLinesList)
                                                {
                                                    var _objFLight = new FlightDetails();

                                                    // Return segments carry the return template's seat
                                                    // count, so one pair can show different seat figures
                                                    // on its two legs.
                                                    _objFLight.SeatAvailability = Convert.ToString(_seatsAvailableRT);


                                                    if (!string.IsNullOrEmpty(flightRT.DepartureLocation))
                                                    {
                                                        _objFLight.DepartureLocation = flightRT.DepartureLocation.ToString();
                                                    }
                                                    if (flightRT.DepartureOn != null)
                                                    {
                                                        // Return times take the same text round trip as
                                                        // outbound times, so fractions of a second are
                                                        // dropped here as well.
                                                        _objFLight.DepartureDateTime = Convert.ToDateTime(flightRT.DepartureOn.ToString());
                                                        _objFLight.DepartureDateTimeGMT = Convert.ToDateTime(flightRT.DepartureOn.ToString());
                                                    }
                                                    if (!string.IsNullOrEmpty(flightRT.ArrivalLocation))
                                                    {
                                                        _objFLight.ArrivalLocation = flightRT.ArrivalLocation.ToString();
                                                    }
                                                    if (flightRT.ArrivalDate != null)
                                                    {
                                                        _objFLight.ArrivalDateTime = Convert.ToDateTime(flightRT.ArrivalDate.ToString());
                                                        _objFLight.ArrivalDateTimeGMT = Convert.ToDateTime(flightRT.ArrivalDate.ToString());
                                                    }
                                                    if (!string.IsNullOrEmpty(flightRT.AirLine))
                                                    {
                                                        var MarketingAirline = flightRT.AirLine.Trim(',');
                                                        _objFLight.AirlineCode = MarketingAirline;
                                                    }
                                                    if (!string.IsNullOrEmpty(flightRT.FlightNo))
                                                    {
                                                        _objFLight.FlightNo = flightRT.FlightNo.ToString();
                                                    }
                                                    if (!string.IsNullOrEmpty(flightRT.Baggage))
                                                    {
                                                        _objFLight.BaggageAllowance = flightRT.Baggage.ToString();
                                                        _objFLight.IncludedBaggage = flightRT.Baggage.ToString();
                                                    }
                                                    if (!string.IsNullOrEmpty(flightRT.ResBookDesigCode))
                                                    {
                                                        _objFLight.ResBookDesigCode = flightRT.ResBookDesigCode.ToUpper().ToString();
                                                    }
                                                    if (!string.IsNullOrEmpty(flightRT.Segment))
                                                    {
                                                        _objFLight.FlightClass = flightRT.Segment.ToString();
                                                    }
                                                    if (flightRT.DurationMins != null)
                                                    {
                                                        _objFLight.Duration = DateTimeUtil.TimeDiffrenceInStringBFM(0, 0, Convert.ToString(flightRT.DurationMins));
                                                        _objFLight.ElapsedTime = Convert.ToDecimal(flightRT.DurationMins);
                                                        _objAirResultFromToRT.TimeInMins += Convert.ToInt32(flightRT.DurationMins);
                                                        _minRT += Convert.ToInt32(flightRT.DurationMins);
                                                    }
                                                    // The first return segment's class is always added,
                                                    // and later ones only when new. Because ClassList
                                                    // was replaced, only return classes end up in it.
                                                    if (objAirResultRT.ClassList.Count >= 1)
                                                    {
                                                        if (!objAirResultRT.ClassList.Contains(_objFLight.FlightClass))
                                                            objAirResultRT.ClassList.Add(_objFLight.FlightClass);
                                                    }
                                                    else
                                                    {
                                                        objAirResultRT.ClassList.Add(_objFLight.FlightClass);
                                                    }

                                                    // SystemPNRNo on return segments comes from the
                                                    // return template, not from the outbound one.
                                                    if (!string.IsNullOrEmpty(objManualSearchRT.PNRNo))
                                                    {
                                                        _objFLight.SystemPNRNo = objManualSearchRT.PNRNo.ToUpper().ToString();
                                                    }
                                                    if (!string.IsNullOrEmpty(flightRT.MasterPNRNo))
                                                    {
                                                        _objFLight.AirlinePNRNo = flightRT.MasterPNRNo.ToUpper().ToString();
                                                    }
                                                    _objAirResultFromToRT.FlightDetails.Add(_objFLight);

                                                    // For example, outbound "AB12CD" and a return
                                                    // template with that same airline PNR leave the text
                                                    // as "AB12CD".
                                                    if (!string.IsNullOrEmpty(_fullPNRRT))
                                                    {
                                                        if (!string.IsNullOrEmpty(flightRT.MasterPNRNo))
                                                        {
                                                            if (!_fullPNRRT.Contains(flightRT.MasterPNRNo.ToUpper()))
                                                            {
                                                                _fullPNRRT = _fullPNRRT + "-" + flightRT.MasterPNRNo.ToUpper().ToString();
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (!string.IsNullOrEmpty(flightRT.MasterPNRNo))
                                                        {
                                                            _fullPNRRT = flightRT.MasterPNRNo.ToUpper().ToString();
                                                        }
                                                    }
                                                    // If both templates share one system PNR, it appears
                                                    // only once in the combined value.
                                                    if (!string.IsNullOrEmpty(_fullMasterPNRRT))
                                                    {
                                                        if (!string.IsNullOrEmpty(objManualSearchRT.PNRNo))
                                                        {
                                                            if (!_fullMasterPNRRT.Contains(objManualSearchRT.PNRNo.ToUpper()))
                                                            {
                                                                _fullMasterPNRRT = _fullMasterPNRRT + "-" + objManualSearchRT.PNRNo.ToUpper().ToString();
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {

                                                        if (!string.IsNullOrEmpty(objManualSearchRT.PNRNo))
                                                        {
                                                            _fullMasterPNRRT = objManualSearchRT.PNRNo.ToUpper().ToString();
                                                        }
                                                    }
                                                }

                                                // FlightsCountRT is at least 1, because the pair is
                                                // built only when objRTRLinesList is non-empty.
                                                int FlightsCountRT = _objAirResultFromToRT.FlightDetails.Count();


                                                // The return leg's ends come from its first and last
                                                // segments. As on the outbound side, the last return
                                                // segment needs an arrival city and the first needs
                                                // an airline code.
                                                _objAirResultFromToRT.DepartureLocation = _objAirResultFromToRT.FlightDetails[0].DepartureLocation.ToString();
                                                _objAirResultFromToRT.DepartureDateTime = _objAirResultFromToRT.FlightDetails[0].DepartureDateTime;
                                                _objAirResultFromToRT.DepartureDateTimeGMT = _objAirResultFromToRT.FlightDetails[0].DepartureDateTimeGMT;

                                                _objAirResultFromToRT.ArrivalLocation = _objAirResultFromToRT.FlightDetails[FlightsCountRT - 1].ArrivalLocation.ToString();
                                                _objAirResultFromToRT.ArrivalDateTime = _objAirResultFromToRT.FlightDetails[FlightsCountRT - 1].ArrivalDateTime;
                                                _objAirResultFromToRT.ArrivalDateTimeGMT = _objAirResultFromToRT.FlightDetails[FlightsCountRT - 1].ArrivalDateTimeGMT;

                                                _objAirResultFromToRT.AirlineCode = _objAirResultFromToRT.FlightDetails[0].AirlineCode.ToString();

                                                _objAirResultFromToRT.Duration = DateTimeUtil.TimeDiffrenceInStringBFM(0, 0, Convert.ToString(_minRT));

                                                // The return leg is appended after the legs the pair
                                                // already holds.
                                                objAirResultRT.AirResultFromTo.Add(_objAirResultFromToRT);
                                                // Combined PNRs are set only when they are
                                                // non-empty.
                                                if (!string.IsNullOrEmpty(_fullPNRRT))
                                                {
                                                    // The joined values are upper-cased once more here,
                                                    // although every part was already upper-cased when
                                                    // it was appended.
                                                    objAirResultRT.Manual_AirlinePNRNo = _fullPNRRT.ToUpper().ToString();
                                                }

                                                if (!string.IsNullOrEmpty(_fullMasterPNRRT))
                                                {
                                                    objAirResultRT.Manual_MasterPNRNo = _fullMasterPNRRT.ToUpper().ToString();
                                                }
                                                #endregion

                                                #region PriceInfo
                                                // These return totals are kept apart from the
                                                // outbound ones, which are already inside PriceInfo
                                                // and totalPenality.
                                                decimal pgaAdultAmountRT = 0;
                                                decimal pgaChldAmountRT = 0;
                                                decimal pgaInfaAmountRT = 0;
                                                decimal AdultRT = 0;
                                                decimal ChildRT = 0;
                                                decimal InfRT = 0;
                                                decimal AdultPenaltyRT = 0;
                                                decimal ChildPenaltyRT = 0;
                                                decimal InfantPenaltyRT = 0;
                                                // For the return template, the last row of each
                                                // passenger type wins, rather than being summed as
                                                // the outbound rows are.
                                                foreach (TemplatePaxDetails itm in templateRT)
                                                {
                                                    if (itm.Type.ToString() == En_PaxType.ADT.ToString())
                                                    {
                                                        // For example, two ADT rows with BaseFare 300 and
                                                        // then 250 leave 250 here, where the outbound sum
                                                        // would have given 550.
                                                        pgaAdultAmountRT = Convert.ToDecimal(itm.BaseFare);
                                                        AdultRT = Convert.ToDecimal(itm.Tax);
                                                        AdultPenaltyRT = Convert.ToDecimal(itm.Penalty);
                                                    }

                                                    else if (itm.Type.ToString() == En_PaxType.CNN.ToString())
                                                    {
                                                        pgaChldAmountRT = Convert.ToDecimal(itm.BaseFare);
                                                        ChildRT = Convert.ToDecimal(itm.Tax);
                                                        ChildPenaltyRT = Convert.ToDecimal(itm.Penalty);
                                                    }
                                                    else if (itm.Type.ToString() == En_PaxType.INF.ToString())
                                                    {
                                                        pgaInfaAmountRT = Convert.ToDecimal(itm.BaseFare);
                                                        InfRT = Convert.ToDecimal(itm.Tax);
                                                        InfantPenaltyRT = Convert.ToDecimal(itm.Penalty);
                                                    }
                                                }

                                                // The return leg uses the same zero-means-unset
                                                // fallback chain: child from adult, infant from
                                                // child.
                                                if (pgaChldAmountRT == 0)
                                                {
                                                    // For example, a return adult fare of 450 with no
                                                    // child row gives a child return fare of 450.
                                                    pgaChldAmountRT = pgaAdultAmountRT;
                                                }
                                                if (pgaInfaAmountRT == 0)
                                                {
                                                    pgaInfaAmountRT = pgaChldAmountRT;
                                                }
                                                if (ChildRT == 0)
                                                {
                                                    ChildRT = AdultRT;
                                                }
                                                if (InfRT == 0)
                                                {
                                                    InfRT = ChildRT;
                                                }
                                                if (ChildPenaltyRT == 0)
                                                {
                                                    ChildPenaltyRT = AdultPenaltyRT;
                                                }
                                                if (InfantPenaltyRT == 0)
                                                {
                                                    InfantPenaltyRT = ChildPenaltyRT;
                                                }

                                                // The return penalty follows the same pattern as the
                                                // outbound one: each type adds its own penalty times
                                                // its own quantity.
                                                decimal totalPenalityRT = 0;
                                                short totalPaxQtyRT = 0;
                                                // The quantities come from the same search entries
                                                // as for the outbound penalty, so both totals are
                                                // based on one set of passengers.
                                                foreach (PaxType data in objAirSearch.PaxType)
                                                {
                                                    if (data.Type.ToString() == En_PaxType.ADT.ToString())
                                                    {
                                                        totalPenalityRT += AdultPenaltyRT * Convert.ToDecimal(data.Qty);
                                                    }
                                                    else if (data.Type.ToString() == En_PaxType.CNN.ToString())
                                                    {
                                                        totalPenalityRT += ChildPenaltyRT * Convert.ToDecimal(data.Qty);
                                                    }
                                                    else if (data.Type.ToString() == En_PaxType.INF.ToString())
                                                    {
                                                        totalPenalityRT += InfantPenaltyRT * Convert.ToDecimal(data.Qty);
                                                    }
                                                    totalPaxQtyRT += Convert.ToInt16(data.Qty);
                                                }


                                                // The combined text shows outbound plus return
                                                // penalty. It is written here only when the return
                                                // penalty is above zero.
                                                if (totalPenalityRT > 0)
                                                {
                                                    // For example, an outbound penalty of 130 and a
                                                    // return penalty of 70 give 200 in the text.
                                                    decimal totalPenalityCombined = totalPenality + totalPenalityRT;
                                                    objAirResultRT.RefundRules = " (CancelPenalty : " + Math.Round(totalPenalityCombined, 2).ToString() + "  + Additional Fee ) ";
                                                }

                                                // The return fare and tax are added onto the
                                                // outbound per-passenger values, and Total and Net
                                                // are recomputed. For example, outbound 500 + return
                                                // 450 = 950 per adult, and Net is 1900 for 2 adults.
                                                for (int i = 0; i < objAirResultRT.PriceInfo.Count(); i++)
                                                {
                                                    // Entries of any other type keep only their outbound
                                                    // values.
                                                    if (objAirResultRT.PriceInfo[i].PaxType == En_PaxType.ADT.ToString())
                                                    {
                                                        objAirResultRT.PriceInfo[i].EquivPrice += pgaAdultAmountRT;
                                                        objAirResultRT.PriceInfo[i].TaxFee += AdultRT;
                                                        objAirResultRT.PriceInfo[i].TotalPrice = objAirResultRT.PriceInfo[i].TaxFee + objAirResultRT.PriceInfo[i].EquivPrice;
                                                        objAirResultRT.PriceInfo[i].NetPrice = objAirResultRT.PriceInfo[i].TotalPrice * Convert.ToDecimal(objAirResultRT.PriceInfo[i].PaxQty);
                                                    }
                                                    else if (objAirResultRT.PriceInfo[i].PaxType == En_PaxType.CNN.ToString())
                                                    {
                                                        // For example, child outbound 300 plus tax 80 and
                                                        // child return 280 plus tax 70 give EquivPrice 580,
                                                        // TaxFee 150 and TotalPrice 730. With PaxQty 1,
                                                        // NetPrice is 730.
                                                        objAirResultRT.PriceInfo[i].EquivPrice += pgaChldAmountRT;
                                                        objAirResultRT.PriceInfo[i].TaxFee += ChildRT;
                                                        objAirResultRT.PriceInfo[i].TotalPrice = objAirResultRT.PriceInfo[i].TaxFee + objAirResultRT.PriceInfo[i].EquivPrice;
                                                        objAirResultRT.PriceInfo[i].NetPrice = objAirResultRT.PriceInfo[i].TotalPrice * Convert.ToDecimal(objAirResultRT.PriceInfo[i].PaxQty);
                                                    }
                                                    else if (objAirResultRT.PriceInfo[i].PaxType == En_PaxType.INF.ToString())
                                                    {
                                                        // Infant entries get the return infant values, which
                                                        // already fell back through the child values to the
                                                        // adult ones when unset.
                                                        objAirResultRT.PriceInfo[i].EquivPrice += pgaInfaAmountRT;
                                                        objAirResultRT.PriceInfo[i].TaxFee += InfRT;
                                                        objAirResultRT.PriceInfo[i].TotalPrice = objAirResultRT.PriceInfo[i].TaxFee + objAirResultRT.PriceInfo[i].EquivPrice;
                                                        objAirResultRT.PriceInfo[i].NetPrice = objAirResultRT.PriceInfo[i].TotalPrice * Convert.ToDecimal(objAirResultRT.PriceInfo[i].PaxQty);
                                                    }
                                                }
                                                #endregion

                                                // For each leg with more than one segment, every
                                                // segment after the first gets its wait time,
                                                // measured from the previous segment's arrival to
                                                // its own departure.
                                                foreach (AirResultFromTo airResultFromTo in objAirResultRT.AirResultFromTo)
                                                {
                                                    // A one-segment leg has nothing to measure, so its
                                                    // segment gets no wait time.
                                                    if (airResultFromTo.FlightDetails.Count > 1)
                                                    {
                                                        // flightIndex tracks the position in the leg, so
                                                        // that the segment before the current one can be
                                                        // read by index.
                                                        int flightIndex = 0;
                                                        foreach (FlightDetails flightDetail in airResultFromTo.FlightDetails)
                                                        {
                                                            // The first segment of each leg is skipped because
                                                            // no earlier segment exists in that leg. Wait times
                                                            // are never measured across the boundary between two
                                                            // legs.
                                                            if (flightIndex > 0)
                                                            {
                                                                // For example, a previous arrival at 09:40 and a
                                                                // departure at 11:10 give a 90-minute gap, in the
                                                                // form TimeDiffrence returns.
                                                                flightDetail.TimeBetweenFlights = DateTimeUtil.TimeDiffrence(airResultFromTo.FlightDetails[flightIndex - 1].ArrivalDateTime, flightDetail.DepartureDateTime);
                                                            }
                                                            flightIndex++;
                                                        }
                                                    }
                                                }

                                                // The offer is added as many times as the
                                                // RND_DisplayResultFromManual setting says, and 1
                                                // when the setting is empty. A non-numeric setting
                                                // throws, and the catch ends the search. Each pass
                                                // adds the same object reference.
                                                for (int i = 0; i < Convert.ToInt32((string.IsNullOrEmpty(ObbeMex.Shared.Value("RND_DisplayResultFromManual")) ? "1" : ObbeMex.Shared.Value("RND_DisplayResultFromManual"))); i++)
                                                {

                                                    // The loop's limit reads the setting again each time
                                                    // the condition is tested. For example, a value of
                                                    // "3" gives three passes, and resultID moves by 3 if
                                                    // each pass adds. With no flight groups loaded,
                                                    // every pair that got this far is added on each
                                                    // pass.
                                                    if (ObjFlightGroup != null && ObjFlightGroup.Count() > 0)
                                                    {
                                                        // A pair is kept when a flight group names it as
                                                        // outbound/return. It is dropped when a group names
                                                        // it only the other way round. It is kept when no
                                                        // group names it either way.
                                                        if (ObjFlightGroup.Where(x => x.ManualSearchIdOW == objAirResultRT.ManualId && x.ManualSearchIdRT == objAirResultRT.ManualIdRT).FirstOrDefault() != null)
                                                        {
                                                            // On this path the pair is named in a group as
                                                            // outbound/return, so it is added without further
                                                            // checks.
                                                            objManualAirResult.AirResultId = resultID;
                                                            lstAirResult.Add(objAirResultRT);
                                                            resultID = resultID + 1;
                                                        }
                                                        else if (ObjFlightGroup.Where(x => x.ManualSearchIdOW == objAirResultRT.ManualIdRT && x.ManualSearchIdRT == objAirResultRT.ManualId).FirstOrDefault() == null)
                                                        {
                                                            // For example, with one group of outbound 10 and
                                                            // return 20, the pair 10/20 is kept by the first
                                                            // test, the pair 20/10 is dropped by this one, and
                                                            // 10/30 reaches here and is kept because no group
                                                            // names 30/10.
                                                            objManualAirResult.AirResultId = resultID;
                                                            lstAirResult.Add(objAirResultRT);
                                                            resultID = resultID + 1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        objManualAirResult.AirResultId = resultID;
                                                        // Every add is followed by one increment, so when
                                                        // the method ends resultID has moved once for each
                                                        // entry in the list.
                                                        lstAirResult.Add(objAirResultRT);
                                                        resultID = resultID + 1;
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is logged, and the caller still receives the partial list.
                Log.Error("Error in ManualAirResultCombineFlightForRoundtrip", ex);
            }

            // On every path, including a search without two locations and a caught exception, a
            // non-null list is returned.
            return lstAirResult;
        }
        #endregion


    }



}
