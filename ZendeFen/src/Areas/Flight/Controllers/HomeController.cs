/*
 * Builds the flight search form model for editing a saved manual search template, then renders it
 * with the search view. EditSearchTemplate loads the stored template record by its id and copies
 * its header fields into an AirSearch. It turns the record's six numbered leg field groups into
 * FareLocation entries, splitting each date from its hour and minute, and puts single-item
 * dropdown lists in ViewBag. Passenger data comes from one of two sources: template fare rows,
 * when any exist, fill up to three fare slots by position; otherwise adult, child and infant
 * counts and subtypes come from the search record itself. The finished model is handed to
 * RenderView.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using ZendeFen.Classes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZendeFen.Areas.Flight.Controllers
{
    [Area("Flight")]
    public partial class HomeController : BaseController
    {
        public ActionResult EditSearchTemplate(int SearchId)
        {
            // Any failure in the lookup, in a date conversion or in a decimal parse below ends up
            // in the catch at the bottom, which throws it again to the caller, so no partial model
            // is ever rendered.
            try
            {
                AirSearch air = new AirSearch();
                // The whole action works from this one record. Its header fields go into the
                // AirSearch directly, and its numbered fields 1 to 6 supply the six legs built
                // below.
                ManualSearchDetails dtls = CommonSearchDetailsBL.FetchManualSearchIdById(SearchId);
                air.ManualSearchId = dtls.ManualSearchId;
                air.ManualPNRNo = dtls.PNRNo;
                air.ManualSupplier = dtls.Supplier;
                air.ManualSearch = dtls.TemplateName;
                // MaxPax is stored on the model as text, so the view gets the number in its string
                // form.
                air.ManualMaxPax = dtls.MaxPax.ToString();

                // The fare rows are fetched with the same SearchId as the record above. They are
                // used only further down, where their count decides how the passenger slots are
                // filled.
                List<TemplatePaxDetails> pax = CommonSearchDetailsBL.FetchTemplateDetails(SearchId);

                // Each leg N reads only the record fields whose names end in N: AirFromCityN,
                // DepartureDateN, FlightNoN and so on. The list order is the leg order.
                List<FareLocation> flocs = new List<FareLocation>();
                FareLocation floc = new FareLocation();
                floc.DepartureLocation = dtls.AirFromCity1;
                floc.ArrivalLocation = dtls.AirToCity1;
                // The departure value is printed with the current culture's default date and time
                // format, and the text before the first space is parsed back. That gives the
                // calendar day at midnight, with the time of day dropped. This relies on the
                // culture putting a space between the date and the time.
                string[] arr1st = Convert.ToDateTime(dtls.DepartureDate1).ToString().Split(' ');
                floc.DepartureOn = Convert.ToDateTime(arr1st[0]);
                // Hrs and Mins come from the same departure value, using 24-hour "HH" and "mm".
                // For example, a departure at 14:30 gives Hrs 14 and Mins 30, and a departure at
                // midnight gives 0 and 0.
                floc.Hrs = Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate1).ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate1).ToString("HH"));
                floc.Mins = Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate1).ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate1).ToString("mm"));
                floc.DepartureTime = dtls.DepartureTime1;
                floc.Segment = dtls.AirSegment1Class;
                floc.AirLine = dtls.AirSegment1AirLine;
                // Only the first leg receives the return date and time. Its return class and
                // return airline are read from the second leg's class and airline fields.
                floc.ArrivalOn = dtls.ReturnDate;
                floc.ArrivalTime = dtls.ReturnTime;
                floc.ReturnSegment = dtls.AirSegment2Class;
                floc.ReturnAirLine = dtls.AirSegment2AirLine;
                floc.FlightNo = dtls.FlightNo1;
                floc.Baggage = dtls.Baggage1;
                floc.DurationMins = Convert.ToString(dtls.Duration1);
                // Every leg gets the same MasterPNRNo, because the record holds only one.
                floc.MasterPNRNo = dtls.MasterPNRNo;
                floc.ResBookDesigCode = dtls.ResBookDesigCode1;
                // Arrival gets the same split as departure: ArrivalDate is the day at midnight,
                // and ArrivalHrs and ArrivalMins hold the clock time in 24-hour form.
                string[] arr2nd = Convert.ToDateTime(dtls.ArrivalDate1).ToString().Split(' ');
                floc.ArrivalDate = Convert.ToDateTime(arr2nd[0]);
                floc.ArrivalHrs = Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate1).ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate1).ToString("HH"));
                floc.ArrivalMins = Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate1).ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate1).ToString("mm"));
                // FD holds the number of the leg to flag. For example, FD 3 sets ManualFD only on
                // the third leg. Any value from 1 to 6 flags exactly one leg, and any other value
                // leaves every leg with ManualFD unset.
                if (dtls.FD == 1)
                {
                    floc.ManualFD = true;
                }
                flocs.Add(floc);

                // The second leg is filled like the first, except that it has no return date,
                // return time, return class or return airline.
                floc = new FareLocation();
                floc.DepartureLocation = dtls.AirFromCity2;
                floc.ArrivalLocation = dtls.AirToCity2;
                // Same date-only extraction as the first leg, this time applied to DepartureDate2.
                string[] arr3rd = Convert.ToDateTime(dtls.DepartureDate2).ToString().Split(' ');
                floc.DepartureOn = Convert.ToDateTime(arr3rd[0]);
                floc.Hrs = Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate2).ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate2).ToString("HH"));
                floc.Mins = Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate2).ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate2).ToString("mm"));
                floc.DepartureTime = dtls.DepartureTime2;
                floc.Segment = dtls.AirSegment2Class;
                floc.AirLine = dtls.AirSegment2AirLine;
                floc.FlightNo = dtls.FlightNo2;
                floc.Baggage = dtls.Baggage2;
                floc.DurationMins = Convert.ToString(dtls.Duration2);
                floc.MasterPNRNo = dtls.MasterPNRNo;
                floc.ResBookDesigCode = dtls.ResBookDesigCode2;
                string[] arr4th = Convert.ToDateTime(dtls.ArrivalDate2).ToString().Split(' ');
                floc.ArrivalDate = Convert.ToDateTime(arr4th[0]);
                floc.ArrivalHrs = Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate2).ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate2).ToString("HH"));
                floc.ArrivalMins = Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate2).ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate2).ToString("mm"));
                // Leg 2 is flagged only when FD equals 2.
                if (dtls.FD == 2)
                {
                    floc.ManualFD = true;
                }
                flocs.Add(floc);

                // The third leg repeats the pattern of the second, using the fields ending in 3.
                floc = new FareLocation();
                floc.DepartureLocation = dtls.AirFromCity3;
                floc.ArrivalLocation = dtls.AirToCity3;
                string[] arr5th = Convert.ToDateTime(dtls.DepartureDate3).ToString().Split(' ');
                floc.DepartureOn = Convert.ToDateTime(arr5th[0]);
                floc.Hrs = Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate3).ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate3).ToString("HH"));
                floc.Mins = Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate3).ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate3).ToString("mm"));
                floc.DepartureTime = dtls.DepartureTime3;
                floc.Segment = dtls.AirSegment3Class;
                floc.AirLine = dtls.AirSegment3AirLine;
                floc.FlightNo = dtls.FlightNo3;
                floc.Baggage = dtls.Baggage3;
                floc.DurationMins = Convert.ToString(dtls.Duration3);
                floc.MasterPNRNo = dtls.MasterPNRNo;
                floc.ResBookDesigCode = dtls.ResBookDesigCode3;
                string[] arr6th = Convert.ToDateTime(dtls.ArrivalDate3).ToString().Split(' ');
                floc.ArrivalDate = Convert.ToDateTime(arr6th[0]);
                floc.ArrivalHrs = Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate3).ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate3).ToString("HH"));
                floc.ArrivalMins = Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate3).ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate3).ToString("mm"));
                // Leg 3 is flagged only when FD equals 3.
                if (dtls.FD == 3)
                {
                    floc.ManualFD = true;
                }
                flocs.Add(floc);

                // The fourth leg uses the fields ending in 4 and follows the same steps.
                floc = new FareLocation();
                floc.DepartureLocation = dtls.AirFromCity4;
                floc.ArrivalLocation = dtls.AirToCity4;
                string[] arr7th = Convert.ToDateTime(dtls.DepartureDate4).ToString().Split(' ');
                floc.DepartureOn = Convert.ToDateTime(arr7th[0]);
                floc.Hrs = Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate4).ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate4).ToString("HH"));
                floc.Mins = Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate4).ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate4).ToString("mm"));
                floc.DepartureTime = dtls.DepartureTime4;
                floc.Segment = dtls.AirSegment4Class;
                floc.AirLine = dtls.AirSegment4AirLine;
                floc.FlightNo = dtls.FlightNo4;
                floc.Baggage = dtls.Baggage4;
                floc.DurationMins = Convert.ToString(dtls.Duration4);
                floc.MasterPNRNo = dtls.MasterPNRNo;
                floc.ResBookDesigCode = dtls.ResBookDesigCode4;
                string[] arr8th = Convert.ToDateTime(dtls.ArrivalDate4).ToString().Split(' ');
                floc.ArrivalDate = Convert.ToDateTime(arr8th[0]);
                floc.ArrivalHrs = Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate4).ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate4).ToString("HH"));
                floc.ArrivalMins = Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate4).ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate4).ToString("mm"));
                // Leg 4 is flagged only when FD equals 4.
                if (dtls.FD == 4)
                {
                    floc.ManualFD = true;
                }
                flocs.Add(floc);

                // The fifth leg uses the fields ending in 5 and follows the same steps.
                floc = new FareLocation();
                floc.DepartureLocation = dtls.AirFromCity5;
                floc.ArrivalLocation = dtls.AirToCity5;
                string[] arr9th = Convert.ToDateTime(dtls.DepartureDate5).ToString().Split(' ');
                floc.DepartureOn = Convert.ToDateTime(arr9th[0]);
                floc.Hrs = Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate5).ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate5).ToString("HH"));
                floc.Mins = Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate5).ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate5).ToString("mm"));
                floc.DepartureTime = dtls.DepartureTime5;
                floc.Segment = dtls.AirSegment5Class;
                floc.AirLine = dtls.AirSegment5AirLine;
                floc.FlightNo = dtls.FlightNo5;
                floc.Baggage = dtls.Baggage5;
                floc.DurationMins = Convert.ToString(dtls.Duration5);
                floc.MasterPNRNo = dtls.MasterPNRNo;
                floc.ResBookDesigCode = dtls.ResBookDesigCode5;
                string[] arr10th = Convert.ToDateTime(dtls.ArrivalDate5).ToString().Split(' ');
                floc.ArrivalDate = Convert.ToDateTime(arr10th[0]);
                floc.ArrivalHrs = Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate5).ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate5).ToString("HH"));
                floc.ArrivalMins = Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate5).ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate5).ToString("mm"));
                // Leg 5 is flagged only when FD equals 5.
                if (dtls.FD == 5)
                {
                    floc.ManualFD = true;
                }
                flocs.Add(floc);

                // The sixth and last leg read from the record uses the fields ending in 6.
                floc = new FareLocation();
                floc.DepartureLocation = dtls.AirFromCity6;
                floc.ArrivalLocation = dtls.AirToCity6;
                string[] arr11th = Convert.ToDateTime(dtls.DepartureDate6).ToString().Split(' ');
                floc.DepartureOn = Convert.ToDateTime(arr11th[0]);
                floc.Hrs = Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate6).ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate6).ToString("HH"));
                floc.Mins = Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate6).ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.DepartureDate6).ToString("mm"));
                floc.DepartureTime = dtls.DepartureTime6;
                floc.Segment = dtls.AirSegment6Class;
                floc.AirLine = dtls.AirSegment6AirLine;
                floc.FlightNo = dtls.FlightNo6;
                floc.Baggage = dtls.Baggage6;
                floc.DurationMins = Convert.ToString(dtls.Duration6);
                floc.MasterPNRNo = dtls.MasterPNRNo;
                floc.ResBookDesigCode = dtls.ResBookDesigCode6;
                string[] arr12th = Convert.ToDateTime(dtls.ArrivalDate6).ToString().Split(' ');
                floc.ArrivalDate = Convert.ToDateTime(arr12th[0]);
                floc.ArrivalHrs = Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate6).ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate6).ToString("HH"));
                floc.ArrivalMins = Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate6).ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(Convert.ToDateTime(dtls.ArrivalDate6).ToString("mm"));
                // Leg 6 is flagged only when FD equals 6.
                if (dtls.FD == 6)
                {
                    floc.ManualFD = true;
                }
                flocs.Add(floc);

                // Three new FareLocation objects with no values set follow the six legs taken from
                // the record.
                floc = new FareLocation();
                flocs.Add(floc);

                floc = new FareLocation();
                flocs.Add(floc);

                floc = new FareLocation();
                flocs.Add(floc);

                air.FareLocations = flocs;
                flocs.Add(floc);
                air.FareLocations = flocs;
                flocs.Add(floc);
                air.FareLocations = flocs;

                // The flight class list holds at most one item, taken from the first leg's class,
                // and it is empty when that class is null. Only Value is set on the item.
                List<SelectListItem> ss = new List<SelectListItem>();
                if (dtls.AirSegment1Class != null)
                {
                    ss.Add(new SelectListItem { Value = dtls.AirSegment1Class.ToString() });
                }
                ViewBag.FlightClass = ss;

                FillDropdown();

                // The supplier list always holds exactly one item, built from the record's
                // Supplier with only Value set.
                List<SelectListItem> supp = new List<SelectListItem>();                    
                supp.Add(new SelectListItem { Value = dtls.Supplier.ToString() });
                ViewBag.SelectSupplier = supp;

                // When template fare rows exist, fares are copied from them. When there are none,
                // the else branch builds the passenger slots from the counts stored on the search
                // record.
                if (pax.Count() > 0)
                {
                    // Exactly three slots always exist, so the view receives three PaxType entries
                    // whether there are fewer or more fare rows. Rows are matched to slots by
                    // position: the first row fills slot 0, the second fills slot 1, and the third
                    // fills slot 2.
                    PaxType[] vnyPax = new PaxType[3];
                    vnyPax[0] = new PaxType();
                    vnyPax[1] = new PaxType();
                    vnyPax[2] = new PaxType();
                    int ii = 0;
                    // The counter ii tracks the row position. A fourth or later row matches none
                    // of the branches, so its values are never copied.
                    foreach (TemplatePaxDetails item in pax)
                    {
                        if (ii == 0)
                        {
                            // Each nullable amount is handled the same way: when it has a value,
                            // its printed text is parsed back into a decimal; when it is null,
                            // null is copied across.
                            if (item.BaseFare.HasValue)
                            {
                                string str = item.BaseFare.ToString().TrimEnd('0');
                                vnyPax[0].BaseFare = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[0].BaseFare = item.BaseFare;

                            if (item.BaggageAmt.HasValue)
                            {
                                string str = item.BaggageAmt.ToString().TrimEnd('0');
                                vnyPax[0].BaggageAmt = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[0].BaggageAmt = item.BaggageAmt;

                            // ExtraBaggage is copied as it is, without any text round trip.
                            vnyPax[0].ExtraBaggage = item.ExtraBaggage;

                            if (item.Tax.HasValue)
                            {
                                string str = item.Tax.ToString().TrimEnd('0');
                                vnyPax[0].Tax = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[0].Tax = item.Tax;

                            if (item.VAT.HasValue)
                            {
                                string str = item.VAT.ToString().TrimEnd('0');
                                vnyPax[0].VAT = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[0].VAT = item.VAT;

                            // A quantity that converts to 0 is stored as null. For example, Qty 2
                            // gives Manual_Qty 2, and Qty 0 gives null.
                            vnyPax[0].Manual_Qty = Convert.ToInt32(item.Qty).Equals(0) ? (int?)null : Convert.ToInt32(item.Qty);

                            if (item.Total.HasValue)
                            {
                                string str = item.Total.ToString().TrimEnd('0');
                                vnyPax[0].Total = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[0].Total = item.Total;

                            if (item.Penalty.HasValue)
                            {
                                string str = item.Penalty.ToString().TrimEnd('0');
                                vnyPax[0].Penalty = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[0].Penalty = item.Penalty;
                        }
                        else if (ii == 1)
                        {
                            // The second row fills slot 1 using the same steps as the first row.
                            if (item.BaseFare.HasValue)
                            {
                                string str = item.BaseFare.ToString().TrimEnd('0');
                                vnyPax[1].BaseFare = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[1].BaseFare = item.BaseFare;

                            if (item.BaggageAmt.HasValue)
                            {
                                string str = item.BaggageAmt.ToString().TrimEnd('0');
                                vnyPax[1].BaggageAmt = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[1].BaggageAmt = item.BaggageAmt;

                            // ExtraBaggage is copied as it is for this slot as well.
                            vnyPax[1].ExtraBaggage = item.ExtraBaggage;

                            if (item.Tax.HasValue)
                            {
                                string str = item.Tax.ToString().TrimEnd('0');
                                vnyPax[1].Tax = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[1].Tax = item.Tax;

                            if (item.VAT.HasValue)
                            {
                                string str = item.VAT.ToString().TrimEnd('0');
                                vnyPax[1].VAT = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[1].VAT = item.VAT;

                            // Here too, a quantity of zero becomes null.
                            vnyPax[1].Manual_Qty = Convert.ToInt32(item.Qty).Equals(0) ? (int?)null : Convert.ToInt32(item.Qty);

                            if (item.Total.HasValue)
                            {
                                string str = item.Total.ToString().TrimEnd('0');
                                vnyPax[1].Total = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[1].Total = item.Total;

                            if (item.Penalty.HasValue)
                            {
                                string str = item.Penalty.ToString().TrimEnd('0');
                                vnyPax[1].Penalty = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[1].Penalty = item.Penalty;
                        }
                        else if (ii == 2)
                        {
                            // The third row fills slot 2 using the same steps.
                            if (item.BaseFare.HasValue)
                            {
                                string str = item.BaseFare.ToString().TrimEnd('0');
                                vnyPax[2].BaseFare = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[2].BaseFare = item.BaseFare;

                            if (item.BaggageAmt.HasValue)
                            {
                                string str = item.BaggageAmt.ToString().TrimEnd('0');
                                vnyPax[2].BaggageAmt = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[2].BaggageAmt = item.BaggageAmt;

                            vnyPax[2].ExtraBaggage = item.ExtraBaggage;

                            if (item.Tax.HasValue)
                            {
                                string str = item.Tax.ToString().TrimEnd('0');
                                vnyPax[2].Tax = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[2].Tax = item.Tax;

                            if (item.VAT.HasValue)
                            {
                                string str = item.VAT.ToString().TrimEnd('0');
                                vnyPax[2].VAT = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[2].VAT = item.VAT;

                            // Here too, a quantity of zero becomes null.
                            vnyPax[2].Manual_Qty = Convert.ToInt32(item.Qty).Equals(0) ? (int?)null : Convert.ToInt32(item.Qty);

                            if (item.Total.HasValue)
                            {
                                string str = item.Total.ToString().TrimEnd('0');
                                vnyPax[2].Total = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[2].Total = item.Total;

                            if (item.Penalty.HasValue)
                            {
                                string str = item.Penalty.ToString().TrimEnd('0');
                                vnyPax[2].Penalty = Convert.ToDecimal(str);
                            }
                            else
                                vnyPax[2].Penalty = item.Penalty;
                        }
                        // The same array is assigned again on every pass. Because it is one shared
                        // array, the model already points at the filled slots after the first row.
                        air.PaxType = vnyPax;
                        ii = ii + 1;
                    }

                    // After the loop, slot 0 is marked as adult and slot 1 as child. This happens
                    // even when only one row existed and slot 1 received no fares.
                    vnyPax[0].ADTPaxType = TalviNex.En_ADTPaxType.Adult;
                    vnyPax[1].ChildPaxType = TalviNex.En_ChildPaxType.Child;
                }
                else
                {
                    // Without fare rows, the three slots are adult, child and infant in that
                    // order, and each takes its count from the record.
                    PaxType[] Vanilla = new PaxType[3];
                    Vanilla[0] = new PaxType();
                    Vanilla[1] = new PaxType();
                    Vanilla[2] = new PaxType();
                    TalviNex.En_ADTPaxType type;
                    // The return value of TryParse is ignored. If the stored text is not a valid
                    // name, type keeps the enum's default value, the one equal to 0. The same
                    // holds for ctype just below.
                    Enum.TryParse(dtls.AirAdultPaxType, out type);
                    TalviNex.En_ChildPaxType ctype;
                    Enum.TryParse(dtls.AirChildPaxType, out ctype);
                    Vanilla[0].Type = TalviNex.En_PaxType.Adult;
                    Vanilla[0].ADTPaxType = type;
                    Vanilla[1].Type = TalviNex.En_PaxType.Child;
                    Vanilla[1].ChildPaxType = ctype;
                    Vanilla[2].Type = TalviNex.En_PaxType.Infant;
                    // GetValueOrDefault turns a null count into 0. For example, a record with
                    // Adult 2 and Child null gives Qty 2 and Qty 0.
                    Vanilla[0].Qty = dtls.Adult.GetValueOrDefault();
                    Vanilla[1].Qty = dtls.Child.GetValueOrDefault();
                    Vanilla[2].Qty = dtls.Infant.GetValueOrDefault();
                    air.PaxType = Vanilla;
                }
                // FlightType is stored as the text of the Normal enum member, not as the enum
                // value itself.
                air.FlightType = TalviNex.En_FlightType.Normal.ToString();
                // The filled AirSearch is the model passed to RenderView, together with the names
                // "Search" and "Index".
                return RenderView("Search", "Index", air);
            }
            catch (Exception ex)
			{
                throw ex;
			}
        }
    }
}
