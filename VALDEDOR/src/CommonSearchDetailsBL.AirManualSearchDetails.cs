/*
 * Saves a manual air booking template built from an AirSearch request. Each template is one flat
 * ManualSearchDetails row with up to six numbered leg slots and summary fields, plus one
 * TemplatePaxDetails row per priced passenger category. UpdateManualSearchDetail reloads the
 * stored row and its passenger rows by ManualSearchId, overwrites them and saves.
 * InsertAirManualSearchDetails builds both from scratch inside a database transaction. Both read
 * the corporate, sub-agency and user ids from the HTTP session and store the request as JSON in
 * the session after a successful save. Neither rethrows: every exception is logged through
 * ErrorLogBL and the IsManualTemplateUpdate session flag is set to "false".
 */
using System;
using TalviNex;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using ZentaVik;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalviNex.SabreWebservices;
using Microsoft.EntityFrameworkCore;
using SessionHelper = STPSessionHelper.SessionHelper;
using HttpContextHelper = STPSessionHelper.HttpContextHelper;
namespace VALDEDOR
{
    public static partial class CommonSearchDetailsBL
    {
        /// <summary>
        /// Overwrites an existing template identified by objAirSearch.ManualSearchId. Reads happen
        /// in one short-lived context and writes in a second one, so the loaded entities arrive
        /// detached and the Update calls below attach them. On success the session flag
        /// IsManualTemplateUpdate becomes "true". On any exception it becomes "false" and the error
        /// is logged. Callers therefore learn the outcome only through that flag, because the
        /// method always returns normally.
        /// </summary>
        public static void UpdateManualSearchDetail(AirSearch objAirSearch)
        {
            try
            {
                // These empty instances are only placeholders; the queries in the first context
                // replace both of them.
                ManualSearchDetails manobjAirSearch = new ManualSearchDetails();
                List<TemplatePaxDetails> lsttemplatepax = new List<TemplatePaxDetails>();

                using (STPEntities dataContext = new STPEntities())
                {
                    // SingleOrDefault yields null when no template has this id, and the first
                    // property assignment below then throws into the catch block. It also throws
                    // if more than one row shares the id.
                    manobjAirSearch = dataContext.ManualSearchDetails.Where(c => c.ManualSearchId == objAirSearch.ManualSearchId).SingleOrDefault();
                    // Loads every stored passenger row for the template. The loop near the end
                    // matches these rows to request positions by comparing their Type text.
                    lsttemplatepax = dataContext.TemplatePaxDetails.Where(c => c.SearchId == objAirSearch.ManualSearchId).ToList();
                }
                // All changes are tracked and saved through this second context. The first context
                // is already disposed, so nothing loaded from it is tracked here until Update is
                // called.
                using (STPEntities dataContext = new STPEntities())
                {
                    // This is a 1-based leg counter: leg 1 fills the columns ending in 1, leg 2
                    // those ending in 2, and so on up to 6. Legs past the sixth fill no slot but
                    // still advance the counter, so FD can record a position such as 7.
                    int FCountersearch = 1;

                    // The order of FareLocations alone decides which slot each leg lands in. An
                    // empty list leaves every leg column, FD and MasterPNRNo as they were loaded.
                    foreach (var item in objAirSearch.FareLocations)
                    {
                        if (FCountersearch == 1)
                        {
                            manobjAirSearch.AirFromCity1 = item.DepartureLocation;
                            manobjAirSearch.AirToCity1 = item.ArrivalLocation;
                            // A value longer than two characters is treated as display text with
                            // the code in parentheses. Splitting "Carrier (XY)" on '(' and ')'
                            // gives "Carrier ", "XY" and "", and element [1] is "XY". Values of
                            // two characters or fewer are stored as given. Longer text without a
                            // '(' splits into a single element, and the [1] index then throws into
                            // the catch block.
                            if (item.AirLine.Length > 2)
                            {
                                manobjAirSearch.AirSegment1AirLine = item.AirLine.Split('(', ')')[1];
                            }
                            else
                            {
                                manobjAirSearch.AirSegment1AirLine = item.AirLine;
                            }
                            manobjAirSearch.DepartureDate1 = item.DepartureOn;
                            manobjAirSearch.DepartureTime1 = item.DepartureTime;
                            manobjAirSearch.AirSegment1Class = item.Segment;
                            manobjAirSearch.ArrivalDate1 = item.ArrivalDate;
                            manobjAirSearch.ArrivalTime1 = item.ManualArrivalTime;
                            manobjAirSearch.FlightNo1 = item.FlightNo;
                            manobjAirSearch.Baggage1 = item.Baggage;
                            manobjAirSearch.Duration1 = item.DurationMins;
                            // ResBookDesigCode is upper-cased, so every leg must carry a non-null
                            // code or the call throws and nothing is saved.
                            manobjAirSearch.ResBookDesigCode1 = item.ResBookDesigCode.ToUpper();
                            // For a round trip the first leg also carries the return. Its
                            // ArrivalOn and ArrivalTime become ReturnDate and ReturnTime, and its
                            // return class and carrier go into the segment-2 slots. A second leg
                            // in the list is handled later and would overwrite AirSegment2Class
                            // and AirSegment2AirLine.
                            if (objAirSearch.FlightType == "RoundTrip")
                            {
                                manobjAirSearch.ReturnDate = item.ArrivalOn;
                                manobjAirSearch.ReturnTime = item.ArrivalTime;
                                manobjAirSearch.AirSegment2Class = item.ReturnSegment;
                                // The return carrier goes through the same parenthesis rule as the
                                // outbound carrier, so "Carrier (XY)" is stored as "XY".
                                manobjAirSearch.AirSegment2AirLine = item.ReturnAirLine.Length > 2 ? item.ReturnAirLine.Split('(', ')')[1] : item.ReturnAirLine;
                            }
                        }
                        else if (FCountersearch == 2)
                        {
                            // Leg 2 fills its columns the same way as leg 1, without the
                            // return-trip handling.
                            manobjAirSearch.AirFromCity2 = item.DepartureLocation;
                            manobjAirSearch.AirToCity2 = item.ArrivalLocation;
                            if (item.AirLine.Length > 2)
                            {
                                manobjAirSearch.AirSegment2AirLine = item.AirLine.Split('(', ')')[1];
                            }
                            else
                            {
                                manobjAirSearch.AirSegment2AirLine = item.AirLine;
                            }
                            manobjAirSearch.DepartureDate2 = item.DepartureOn;
                            manobjAirSearch.DepartureTime2 = item.DepartureTime;
                            manobjAirSearch.AirSegment2Class = item.Segment;
                            manobjAirSearch.ArrivalDate2 = item.ArrivalDate;
                            manobjAirSearch.ArrivalTime2 = item.ManualArrivalTime;
                            manobjAirSearch.FlightNo2 = item.FlightNo;
                            manobjAirSearch.Baggage2 = item.Baggage;
                            manobjAirSearch.Duration2 = item.DurationMins;
                            manobjAirSearch.ResBookDesigCode2 = item.ResBookDesigCode.ToUpper();
                        }
                        else if (FCountersearch == 3)
                        {
                            // Legs 3 to 6 repeat the same mapping into their own numbered columns.
                            manobjAirSearch.AirFromCity3 = item.DepartureLocation;
                            manobjAirSearch.AirToCity3 = item.ArrivalLocation;
                            if (item.AirLine.Length > 2)
                            {
                                manobjAirSearch.AirSegment3AirLine = item.AirLine.Split('(', ')')[1];
                            }
                            else
                            {
                                manobjAirSearch.AirSegment3AirLine = item.AirLine;
                            }
                            manobjAirSearch.DepartureDate3 = item.DepartureOn;
                            manobjAirSearch.DepartureTime3 = item.DepartureTime;
                            manobjAirSearch.AirSegment3Class = item.Segment;
                            manobjAirSearch.ArrivalDate3 = item.ArrivalDate;
                            manobjAirSearch.ArrivalTime3 = item.ManualArrivalTime;
                            manobjAirSearch.FlightNo3 = item.FlightNo;
                            manobjAirSearch.Baggage3 = item.Baggage;
                            manobjAirSearch.Duration3 = item.DurationMins;
                            manobjAirSearch.ResBookDesigCode3 = item.ResBookDesigCode.ToUpper();
                        }
                        else if (FCountersearch == 4)
                        {
                            manobjAirSearch.AirFromCity4 = item.DepartureLocation;
                            manobjAirSearch.AirToCity4 = item.ArrivalLocation;
                            if (item.AirLine.Length > 2)
                            {
                                manobjAirSearch.AirSegment4AirLine = item.AirLine.Split('(', ')')[1];
                            }
                            else
                            {
                                manobjAirSearch.AirSegment4AirLine = item.AirLine;
                            }
                            manobjAirSearch.DepartureDate4 = item.DepartureOn;
                            manobjAirSearch.DepartureTime4 = item.DepartureTime;
                            manobjAirSearch.AirSegment4Class = item.Segment;
                            manobjAirSearch.ArrivalDate4 = item.ArrivalDate;
                            manobjAirSearch.ArrivalTime4 = item.ManualArrivalTime;
                            manobjAirSearch.FlightNo4 = item.FlightNo;
                            manobjAirSearch.Baggage4 = item.Baggage;
                            manobjAirSearch.Duration4 = item.DurationMins;
                            manobjAirSearch.ResBookDesigCode4 = item.ResBookDesigCode.ToUpper();
                        }
                        else if (FCountersearch == 5)
                        {
                            manobjAirSearch.AirFromCity5 = item.DepartureLocation;
                            manobjAirSearch.AirToCity5 = item.ArrivalLocation;
                            if (item.AirLine.Length > 2)
                            {
                                manobjAirSearch.AirSegment5AirLine = item.AirLine.Split('(', ')')[1];
                            }
                            else
                            {
                                manobjAirSearch.AirSegment5AirLine = item.AirLine;
                            }
                            manobjAirSearch.DepartureDate5 = item.DepartureOn;
                            manobjAirSearch.DepartureTime5 = item.DepartureTime;
                            manobjAirSearch.AirSegment5Class = item.Segment;
                            manobjAirSearch.ArrivalDate5 = item.ArrivalDate;
                            manobjAirSearch.ArrivalTime5 = item.ManualArrivalTime;
                            manobjAirSearch.FlightNo5 = item.FlightNo;
                            manobjAirSearch.Baggage5 = item.Baggage;
                            manobjAirSearch.Duration5 = item.DurationMins;
                            manobjAirSearch.ResBookDesigCode5 = item.ResBookDesigCode.ToUpper();
                        }
                        else if (FCountersearch == 6)
                        {
                            // Slot 6 is the last one; no column set exists for a seventh leg.
                            manobjAirSearch.AirFromCity6 = item.DepartureLocation;
                            manobjAirSearch.AirToCity6 = item.ArrivalLocation;
                            if (item.AirLine.Length > 2)
                            {
                                manobjAirSearch.AirSegment6AirLine = item.AirLine.Split('(', ')')[1];
                            }
                            else
                            {
                                manobjAirSearch.AirSegment6AirLine = item.AirLine;
                            }
                            manobjAirSearch.DepartureDate6 = item.DepartureOn;
                            manobjAirSearch.DepartureTime6 = item.DepartureTime;
                            manobjAirSearch.AirSegment6Class = item.Segment;
                            manobjAirSearch.ArrivalDate6 = item.ArrivalDate;
                            manobjAirSearch.ArrivalTime6 = item.ManualArrivalTime;
                            manobjAirSearch.FlightNo6 = item.FlightNo;
                            manobjAirSearch.Baggage6 = item.Baggage;
                            manobjAirSearch.Duration6 = item.DurationMins;
                            manobjAirSearch.ResBookDesigCode6 = item.ResBookDesigCode.ToUpper();
                        }
                        // Legs are checked in order, so when several are flagged ManualFD the last
                        // flagged one wins. With legs 1 and 3 flagged, FD ends as 3. When no leg
                        // is flagged, FD keeps its loaded value.
                        if (item.ManualFD == true)
                        {
                            manobjAirSearch.FD = FCountersearch;
                        }
                        // The last leg with a non-null MasterPNRNo decides the stored value,
                        // upper-cased. Legs with null leave the previous value in place.
                        if (item.MasterPNRNo != null)
                        {
                            manobjAirSearch.MasterPNRNo = item.MasterPNRNo.ToUpper();
                        }
                        FCountersearch++;
                    }

                    // The three trip flags are set so exactly one is true. The comparisons are
                    // exact and case-sensitive, so any other text, including null or "roundtrip",
                    // marks the template as multi-city.
                    if (objAirSearch.FlightType == "OneWay")
                    {
                        manobjAirSearch.OneWay = true;
                        manobjAirSearch.MultiCity = false;
                        manobjAirSearch.RoundTrip = false;
                    }
                    else if (objAirSearch.FlightType == "RoundTrip")
                    {
                        manobjAirSearch.RoundTrip = true;
                        manobjAirSearch.MultiCity = false;
                        manobjAirSearch.OneWay = false;
                    }
                    else
                    {
                        manobjAirSearch.RoundTrip = false;
                        manobjAirSearch.MultiCity = true;
                        manobjAirSearch.OneWay = false;
                    }
                    manobjAirSearch.Preferredairline = objAirSearch.IncludeAirlines;
                    manobjAirSearch.Directflightsonly = objAirSearch.DirectFlightsOnly;
                    manobjAirSearch.Supplier = objAirSearch.ManualSupplier;
                    // ManualPNRNo and ManualSearch are upper-cased, so both must be non-null. A
                    // null value throws here and the save never happens.
                    manobjAirSearch.PNRNo = objAirSearch.ManualPNRNo.ToUpper();
                    manobjAirSearch.Class = objAirSearch.Class;
                    manobjAirSearch.TemplateName = objAirSearch.ManualSearch.ToUpper();
                    // Convert.ToInt32 turns the request's max-pax value into the stored integer. A
                    // value it cannot convert throws into the catch block.
                    manobjAirSearch.MaxPax = Convert.ToInt32(objAirSearch.ManualMaxPax);
                    manobjAirSearch.IsTemplate = true;
                    // A TripTypeId of 0 keeps the stored value instead of clearing it.
                    if(objAirSearch.TripTypeId != 0)
                    manobjAirSearch.TripTypeId = objAirSearch.TripTypeId;
                    // Copies passenger counts by their declared Type. If the list repeats a type,
                    // the later entry wins. A category absent from the list keeps its stored
                    // count.
                    foreach (var PaxList in objAirSearch.PaxType)
                    {
                        if (PaxList.Type == En_PaxType.Adult)
                        {
                            manobjAirSearch.Adult = PaxList.Qty;
                            manobjAirSearch.AirAdultPaxType = PaxList.ADTPaxType.ToString();
                        }
                        if (PaxList.Type == En_PaxType.Child)
                        {
                            manobjAirSearch.Child = PaxList.Qty;
                            manobjAirSearch.AirChildPaxType = PaxList.ChildPaxType.ToString();
                        }
                        if (PaxList.Type == En_PaxType.Infant)
                        {
                            manobjAirSearch.Infant = PaxList.Qty;
                        }
                    }
                    // SearchFrom is overwritten only when the request supplies a non-empty value.
                    if (!string.IsNullOrEmpty(objAirSearch.SearchFrom))
                    {
                        manobjAirSearch.SearchFrom = objAirSearch.SearchFrom;
                    }
                    manobjAirSearch.IsTemplateActive = true;
                    // SearchDate and CreatedDateTime are reset on every update, so they reflect
                    // the latest save and not the first one.
                    manobjAirSearch.SearchDate = DateTime.Today.Date;
                    manobjAirSearch.CreatedDateTime = System.DateTime.Now;
                    // Session values are strings. A missing key returns null and maps to 0, while
                    // a present but non-numeric value makes Convert.ToInt32 throw into the catch
                    // block.
                    manobjAirSearch.CorporateId = HttpContextHelper.Current.Session.GetString((En_Session.CorporateId).ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString((En_Session.CorporateId).ToString())) : 0;
                    manobjAirSearch.SubAgencyId = HttpContextHelper.Current.Session.GetString((En_Session.SubAgencyId).ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString((En_Session.SubAgencyId).ToString())) : 0;
                    manobjAirSearch.UserId = HttpContextHelper.Current.Session.GetString((En_Session.UserId).ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString((En_Session.UserId).ToString())) : 0;
                    manobjAirSearch.BookingType = En_BookingType.Air.ToString();
                    // pcount is the position in PaxType, not its declared Type. Position 0 is
                    // priced as adult, 1 as child and 2 as infant, so the request list must hold
                    // the categories in that order.
                    int pcount = 0;
                    foreach (var PaxList in objAirSearch.PaxType)
                    {
                        // paxMatched tells whether any stored row already has the type name for
                        // this position: "Adult", "Child" or "Infant", from En_PaxType's ToString.
                        // It decides between overwriting that row and adding a new one.
                        bool paxMatched = lsttemplatepax.Any(p => p.Type == (pcount == 0 ? En_PaxType.Adult : pcount == 1 ? En_PaxType.Child : En_PaxType.Infant).ToString());
                        // For each position every stored row is visited. A row whose Type equals
                        // the position's category name is overwritten. If no row matched, one new
                        // row is added while the last stored row is visited, so exactly one row is
                        // added per unmatched position. Because the add sits inside this loop,
                        // nothing is added when the template has no stored passenger rows at all.
                        foreach (var tempPax in lsttemplatepax)
                        {
                            // A zero base fare skips the position entirely and leaves any stored
                            // row for that category unchanged.
                            if (PaxList.BaseFare != 0 && pcount == 0)
                            {

                                if (tempPax.Type == En_PaxType.Adult.ToString())
                                {
                                    // The adult row's Type is rewritten to the adult sub-type from
                                    // the request. The child and infant branches leave Type as
                                    // stored.
                                    tempPax.Type = PaxList.ADTPaxType.ToString();
                                    tempPax.Qty = PaxList.Manual_Qty;
                                    tempPax.BaseFare = PaxList.BaseFare;
                                    tempPax.Tax = PaxList.Tax;
                                    tempPax.ExtraBaggage = PaxList.ExtraBaggage;
                                    tempPax.BaggageAmt = PaxList.BaggageAmt;
                                    tempPax.VAT = PaxList.VAT;
                                    tempPax.Total = PaxList.Total;
                                    tempPax.Penalty = PaxList.Penalty;
                                    dataContext.TemplatePaxDetails.Update(tempPax);
                                }
                                else if (!paxMatched && tempPax == lsttemplatepax.Last())
                                {
                                    // A new adult row is typed with the request's adult sub-type,
                                    // matching what the update branch writes.
                                    TemplatePaxDetails temppax = new TemplatePaxDetails();
                                    temppax.Type = PaxList.ADTPaxType.ToString();
                                    temppax.Qty = PaxList.Manual_Qty;
                                    temppax.BaseFare = PaxList.BaseFare;
                                    temppax.Tax = PaxList.Tax;
                                    temppax.ExtraBaggage = PaxList.ExtraBaggage;
                                    temppax.BaggageAmt = PaxList.BaggageAmt;
                                    temppax.VAT = PaxList.VAT;
                                    temppax.Total = PaxList.Total;
                                    temppax.Penalty = PaxList.Penalty;
                                    // Both the key and the Search navigation point at the loaded
                                    // template, so the new row is linked to it when the context
                                    // saves.
                                    temppax.SearchId = manobjAirSearch.ManualSearchId;
                                    temppax.Search = manobjAirSearch;
                                    dataContext.TemplatePaxDetails.Add(temppax);
                                }

                            }
                            else if (PaxList.BaseFare != 0 && pcount == 1)
                            {
                                if (tempPax.Type == En_PaxType.Child.ToString())
                                {
                                    tempPax.Qty = PaxList.Manual_Qty;
                                    tempPax.BaseFare = PaxList.BaseFare;
                                    tempPax.Tax = PaxList.Tax;
                                    tempPax.ExtraBaggage = PaxList.ExtraBaggage;
                                    tempPax.BaggageAmt = PaxList.BaggageAmt;
                                    tempPax.VAT = PaxList.VAT;
                                    tempPax.Total = PaxList.Total;
                                    tempPax.Penalty = PaxList.Penalty;
                                    dataContext.TemplatePaxDetails.Update(tempPax);
                                }
                                else if (!paxMatched && tempPax == lsttemplatepax.Last())
                                {
                                    TemplatePaxDetails temppax = new TemplatePaxDetails();
                                    // A new child row is typed with the request's child sub-type.
                                    temppax.Type = PaxList.ChildPaxType.ToString();
                                    temppax.Qty = PaxList.Manual_Qty;
                                    temppax.BaseFare = PaxList.BaseFare;
                                    temppax.Tax = PaxList.Tax;
                                    temppax.ExtraBaggage = PaxList.ExtraBaggage;
                                    temppax.BaggageAmt = PaxList.BaggageAmt;
                                    temppax.VAT = PaxList.VAT;
                                    temppax.Total = PaxList.Total;
                                    temppax.Penalty = PaxList.Penalty;
                                    temppax.SearchId = manobjAirSearch.ManualSearchId;
                                    temppax.Search = manobjAirSearch;
                                    dataContext.TemplatePaxDetails.Add(temppax);
                                }

                            }
                            else if (PaxList.BaseFare != 0 && pcount == 2)
                            {
                                if (tempPax.Type == En_PaxType.Infant.ToString())
                                {
                                    tempPax.Qty = PaxList.Manual_Qty;
                                    tempPax.BaseFare = PaxList.BaseFare;
                                    tempPax.Tax = PaxList.Tax;
                                    tempPax.ExtraBaggage = PaxList.ExtraBaggage;
                                    tempPax.BaggageAmt = PaxList.BaggageAmt;
                                    tempPax.VAT = PaxList.VAT;
                                    tempPax.Total = PaxList.Total;
                                    tempPax.Penalty = PaxList.Penalty;
                                    dataContext.TemplatePaxDetails.Update(tempPax);
                                }
                                else if (!paxMatched && tempPax == lsttemplatepax.Last())
                                {
                                    TemplatePaxDetails temppax = new TemplatePaxDetails();
                                    // A new infant row is typed with the plain enum name, since
                                    // the request carries no infant sub-type here.
                                    temppax.Type = En_PaxType.Infant.ToString();
                                    temppax.Qty = PaxList.Manual_Qty;
                                    temppax.BaseFare = PaxList.BaseFare;
                                    temppax.Tax = PaxList.Tax;
                                    temppax.ExtraBaggage = PaxList.ExtraBaggage;
                                    temppax.BaggageAmt = PaxList.BaggageAmt;
                                    temppax.VAT = PaxList.VAT;
                                    temppax.Total = PaxList.Total;
                                    temppax.Penalty = PaxList.Penalty;
                                    temppax.SearchId = manobjAirSearch.ManualSearchId;
                                    temppax.Search = manobjAirSearch;
                                    dataContext.TemplatePaxDetails.Add(temppax);
                                }
                            }
                        }
                        // Advancing after each entry keeps the position mapping (0 adult, 1 child,
                        // 2 infant) in step with the list order.
                        pcount++;
                    }
                    // The Modified fields record when the template was changed, who changed it
                    // (the current identity name) and the client address from Utility.
                    manobjAirSearch.ModifiedOn = DateTime.Now;
                    manobjAirSearch.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    manobjAirSearch.ModifiedIPAddress = Utility.GetClientIPAddress();

                    // Update attaches the detached template and marks all of its columns modified,
                    // so every field is written back, including those this method did not touch.
                    // One SaveChanges then writes the template and all passenger inserts and
                    // updates together.
                    dataContext.ManualSearchDetails.Update(manobjAirSearch);
                    dataContext.SaveChanges();
                    // The request is cached as JSON in the session and the success flag is raised
                    // only after SaveChanges returns.
                    SessionHelper.SetObjectAsJson((En_Session.AirSearch).ToString(), objAirSearch);
                    HttpContextHelper.Current.Session.SetString((En_Session.IsManualTemplateUpdate).ToString(), "true");
                }
            }
            catch (Exception ex)
            {
                // Prefers the inner exception's message when one exists, otherwise uses the
                // exception's own message.
                string ErrMess = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                // This flag is the only failure signal callers get, since the exception is not
                // rethrown.
                HttpContextHelper.Current.Session.SetString((En_Session.IsManualTemplateUpdate).ToString(), "false");
                ErrorLogBL.LogError(En_STP_Module.BAL, En_ErrorType.CommonSearchDetailsBLManualSearchDetail, ErrMess, true, ex);
            }
        }

        /// <summary>
        /// Creates a new template from objAirSearch inside an explicit transaction. The template
        /// and passenger rows are added to one context, written by a single SaveChanges and then
        /// committed. If anything throws before Commit, the transaction is disposed uncommitted and
        /// nothing is kept. Unlike the update path, this method never sets IsManualTemplateUpdate
        /// to "true"; it only sets it to "false" on failure.
        /// </summary>
        public static void InsertAirManualSearchDetails(AirSearch objAirSearch)
        {
            try
            {
                using (STPEntities dataContext = new STPEntities())
                {
                    // The transaction spans everything until Commit. Leaving the using block
                    // without Commit rolls back whatever SaveChanges wrote.
                    using(var transaction = dataContext.Database.BeginTransaction())
                    {
                // Both objects are built entirely in memory; nothing reaches the context until the
                // Add calls further down.
                ManualSearchDetails manobjAirSearch = new ManualSearchDetails();
                List<TemplatePaxDetails> lsttemplatepax = new List<TemplatePaxDetails>();
                        // Leg handling follows the same rules as the update path: 1-based slots up
                        // to 6, the parenthesis rule for carriers, and round-trip return data on
                        // the first leg.
                        int FCountersearch = 1;

                                foreach (var item in objAirSearch.FareLocations)
                                {
                                    if (FCountersearch == 1)
                                    {
                                        manobjAirSearch.AirFromCity1 = item.DepartureLocation;
                                        manobjAirSearch.AirToCity1 = item.ArrivalLocation;
                                        if (item.AirLine.Length > 2)
                                        {
                                            manobjAirSearch.AirSegment1AirLine = item.AirLine.Split('(', ')')[1];
                                        }
                                        else
                                        {
                                            manobjAirSearch.AirSegment1AirLine = item.AirLine;
                                        }
                                        manobjAirSearch.DepartureDate1 = item.DepartureOn;
                                        manobjAirSearch.DepartureTime1 = item.DepartureTime;
                                        manobjAirSearch.AirSegment1Class = item.Segment;
                                        manobjAirSearch.ArrivalDate1 = item.ArrivalDate;
                                        manobjAirSearch.ArrivalTime1 = item.ManualArrivalTime;
                                        manobjAirSearch.FlightNo1 = item.FlightNo;
                                        manobjAirSearch.Baggage1 = item.Baggage;
                                        manobjAirSearch.Duration1 = item.DurationMins;
                                        manobjAirSearch.ResBookDesigCode1 = item.ResBookDesigCode.ToUpper();
                                        // For a round trip the first leg also fills the return
                                        // date, time, class and carrier. A second leg would later
                                        // overwrite the segment-2 class and carrier.
                                        if (objAirSearch.FlightType == "RoundTrip")
                                        {
                                            manobjAirSearch.ReturnDate = item.ArrivalOn;
                                            manobjAirSearch.ReturnTime = item.ArrivalTime;
                                            manobjAirSearch.AirSegment2Class = item.ReturnSegment;
                                            manobjAirSearch.AirSegment2AirLine = item.ReturnAirLine.Length > 2 ? item.ReturnAirLine.Split('(', ')')[1] : item.ReturnAirLine;
                                        }
                                    }
                                    else if (FCountersearch == 2)
                                    {
                                        manobjAirSearch.AirFromCity2 = item.DepartureLocation;
                                        manobjAirSearch.AirToCity2 = item.ArrivalLocation;
                                        if (item.AirLine.Length > 2)
                                        {
                                            manobjAirSearch.AirSegment2AirLine = item.AirLine.Split('(', ')')[1];
                                        }
                                        else
                                        {
                                            manobjAirSearch.AirSegment2AirLine = item.AirLine;
                                        }
                                        manobjAirSearch.DepartureDate2 = item.DepartureOn;
                                        manobjAirSearch.DepartureTime2 = item.DepartureTime;
                                        manobjAirSearch.AirSegment2Class = item.Segment;
                                        manobjAirSearch.ArrivalDate2 = item.ArrivalDate;
                                        manobjAirSearch.ArrivalTime2 = item.ManualArrivalTime;
                                        manobjAirSearch.FlightNo2 = item.FlightNo;
                                        manobjAirSearch.Baggage2 = item.Baggage;
                                        manobjAirSearch.Duration2 = item.DurationMins;
                                        manobjAirSearch.ResBookDesigCode2 = item.ResBookDesigCode.ToUpper();
                                    }
                                    else if (FCountersearch == 3)
                                    {
                                        manobjAirSearch.AirFromCity3 = item.DepartureLocation;
                                        manobjAirSearch.AirToCity3 = item.ArrivalLocation;
                                        if (item.AirLine.Length > 2)
                                        {
                                            manobjAirSearch.AirSegment3AirLine = item.AirLine.Split('(', ')')[1];
                                        }
                                        else
                                        {
                                            manobjAirSearch.AirSegment3AirLine = item.AirLine;
                                        }
                                        manobjAirSearch.DepartureDate3 = item.DepartureOn;
                                        manobjAirSearch.DepartureTime3 = item.DepartureTime;
                                        manobjAirSearch.AirSegment3Class = item.Segment;
                                        manobjAirSearch.ArrivalDate3 = item.ArrivalDate;
                                        manobjAirSearch.ArrivalTime3 = item.ManualArrivalTime;
                                        manobjAirSearch.FlightNo3 = item.FlightNo;
                                        manobjAirSearch.Baggage3 = item.Baggage;
                                        manobjAirSearch.Duration3 = item.DurationMins;
                                        manobjAirSearch.ResBookDesigCode3 = item.ResBookDesigCode.ToUpper();
                                    }
                                    else if (FCountersearch == 4)
                                    {
                                        manobjAirSearch.AirFromCity4 = item.DepartureLocation;
                                        manobjAirSearch.AirToCity4 = item.ArrivalLocation;
                                        if (item.AirLine.Length > 2)
                                        {
                                            manobjAirSearch.AirSegment4AirLine = item.AirLine.Split('(', ')')[1];
                                        }
                                        else
                                        {
                                            manobjAirSearch.AirSegment4AirLine = item.AirLine;
                                        }
                                        manobjAirSearch.DepartureDate4 = item.DepartureOn;
                                        manobjAirSearch.DepartureTime4 = item.DepartureTime;
                                        manobjAirSearch.AirSegment4Class = item.Segment;
                                        manobjAirSearch.ArrivalDate4 = item.ArrivalDate;
                                        manobjAirSearch.ArrivalTime4 = item.ManualArrivalTime;
                                        manobjAirSearch.FlightNo4 = item.FlightNo;
                                        manobjAirSearch.Baggage4 = item.Baggage;
                                        manobjAirSearch.Duration4 = item.DurationMins;
                                        manobjAirSearch.ResBookDesigCode4 = item.ResBookDesigCode.ToUpper();
                                    }
                                    else if (FCountersearch == 5)
                                    {
                                        manobjAirSearch.AirFromCity5 = item.DepartureLocation;
                                        manobjAirSearch.AirToCity5 = item.ArrivalLocation;
                                        if (item.AirLine.Length > 2)
                                        {
                                            manobjAirSearch.AirSegment5AirLine = item.AirLine.Split('(', ')')[1];
                                        }
                                        else
                                        {
                                            manobjAirSearch.AirSegment5AirLine = item.AirLine;
                                        }
                                        manobjAirSearch.DepartureDate5 = item.DepartureOn;
                                        manobjAirSearch.DepartureTime5 = item.DepartureTime;
                                        manobjAirSearch.AirSegment5Class = item.Segment;
                                        manobjAirSearch.ArrivalDate5 = item.ArrivalDate;
                                        manobjAirSearch.ArrivalTime5 = item.ManualArrivalTime;
                                        manobjAirSearch.FlightNo5 = item.FlightNo;
                                        manobjAirSearch.Baggage5 = item.Baggage;
                                        manobjAirSearch.Duration5 = item.DurationMins;
                                        manobjAirSearch.ResBookDesigCode5 = item.ResBookDesigCode.ToUpper();
                                    }
                                    else if (FCountersearch == 6)
                                    {
                                        manobjAirSearch.AirFromCity6 = item.DepartureLocation;
                                        manobjAirSearch.AirToCity6 = item.ArrivalLocation;
                                        if (item.AirLine.Length > 2)
                                        {
                                            manobjAirSearch.AirSegment6AirLine = item.AirLine.Split('(', ')')[1];
                                        }
                                        else
                                        {
                                            manobjAirSearch.AirSegment6AirLine = item.AirLine;
                                        }
                                        manobjAirSearch.DepartureDate6 = item.DepartureOn;
                                        manobjAirSearch.DepartureTime6 = item.DepartureTime;
                                        manobjAirSearch.AirSegment6Class = item.Segment;
                                        manobjAirSearch.ArrivalDate6 = item.ArrivalDate;
                                        manobjAirSearch.ArrivalTime6 = item.ManualArrivalTime;
                                        manobjAirSearch.FlightNo6 = item.FlightNo;
                                        manobjAirSearch.Baggage6 = item.Baggage;
                                        manobjAirSearch.Duration6 = item.DurationMins;
                                        manobjAirSearch.ResBookDesigCode6 = item.ResBookDesigCode.ToUpper();
                                    }
                                    // When several legs are flagged ManualFD, the last flagged
                                    // position wins, and legs past the sixth can still set it.
                                    if (item.ManualFD == true)
                                    {
                                        manobjAirSearch.FD = FCountersearch;
                                    }
                                    if (item.MasterPNRNo != null)
                                    {
                                        manobjAirSearch.MasterPNRNo = item.MasterPNRNo.ToUpper();
                                    }
                                    FCountersearch++;
                                }
                        // Builds passenger rows before the template exists, using the same
                        // position rule: 0 adult, 1 child, 2 infant. A position past the third
                        // gets a row with no fields copied.
                        int pcount = 0;
                        foreach (var PaxList in objAirSearch.PaxType)
                        {
                            TemplatePaxDetails temppax = new TemplatePaxDetails();
                            if (pcount == 0)
                            {
                                temppax.Type = PaxList.ADTPaxType.ToString();
                                temppax.Qty = PaxList.Manual_Qty;
                                temppax.BaseFare = PaxList.BaseFare;
                                temppax.Tax = PaxList.Tax;
                                temppax.ExtraBaggage = PaxList.ExtraBaggage;
                                temppax.BaggageAmt = PaxList.BaggageAmt;
                                temppax.VAT = PaxList.VAT;
                                temppax.Total = PaxList.Total;
                                temppax.Penalty = PaxList.Penalty;
                            }
                            else if (pcount == 1)
                            {
                                temppax.Type = PaxList.ChildPaxType.ToString();
                                temppax.Qty = PaxList.Manual_Qty;
                                temppax.BaseFare = PaxList.BaseFare;
                                temppax.Tax = PaxList.Tax;
                                temppax.ExtraBaggage = PaxList.ExtraBaggage;
                                temppax.BaggageAmt = PaxList.BaggageAmt;
                                temppax.VAT = PaxList.VAT;
                                temppax.Total = PaxList.Total;
                                temppax.Penalty = PaxList.Penalty;
                            }
                            else if (pcount == 2)
                            {
                                temppax.Type = En_PaxType.Infant.ToString();
                                temppax.Qty = PaxList.Manual_Qty;
                                temppax.BaseFare = PaxList.BaseFare;
                                temppax.Tax = PaxList.Tax;
                                temppax.ExtraBaggage = PaxList.ExtraBaggage;
                                temppax.BaggageAmt = PaxList.BaggageAmt;
                                temppax.VAT = PaxList.VAT;
                                temppax.Total = PaxList.Total;
                                temppax.Penalty = PaxList.Penalty;
                            }
                            // A row is kept whenever BaseFare is not null. Unlike the update path,
                            // a zero fare therefore still produces a row.
                            if (PaxList.BaseFare != null)
                            {
                                lsttemplatepax.Add(temppax);
                            }
                            pcount++;
                        }

                        // Exact, case-sensitive matching; any FlightType other than "OneWay" or
                        // "RoundTrip" marks the template as multi-city.
                        if (objAirSearch.FlightType == "OneWay")
                        {
                            manobjAirSearch.OneWay = true;
                            manobjAirSearch.MultiCity = false;
                            manobjAirSearch.RoundTrip = false;
                        }
                        else if (objAirSearch.FlightType == "RoundTrip")
                        {
                            manobjAirSearch.RoundTrip = true;
                            manobjAirSearch.MultiCity = false;
                            manobjAirSearch.OneWay = false;
                        }
                        else
                        {
                            manobjAirSearch.RoundTrip = false;
                            manobjAirSearch.MultiCity = true;
                            manobjAirSearch.OneWay = false;
                        }
                        manobjAirSearch.Preferredairline = objAirSearch.IncludeAirlines;
                        manobjAirSearch.Directflightsonly = objAirSearch.DirectFlightsOnly;
                        manobjAirSearch.Supplier = objAirSearch.ManualSupplier;
                        manobjAirSearch.PNRNo = objAirSearch.ManualPNRNo.ToUpper();
                        manobjAirSearch.Class = objAirSearch.Class;
                        manobjAirSearch.TemplateName = objAirSearch.ManualSearch.ToUpper();
                        manobjAirSearch.MaxPax = Convert.ToInt32(objAirSearch.ManualMaxPax);
                        manobjAirSearch.IsTemplate = true;
                        // A TripTypeId of 0 leaves the column at its default.
                        if(objAirSearch.TripTypeId != 0)
                        manobjAirSearch.TripTypeId = objAirSearch.TripTypeId;

                        // The summary counts come from each entry's declared Type, not its
                        // position. A repeated type keeps the later entry.
                        foreach (var PaxList in objAirSearch.PaxType)
                        {
                            if (PaxList.Type == En_PaxType.Adult)
                            {
                                manobjAirSearch.Adult = PaxList.Qty;
                                manobjAirSearch.AirAdultPaxType = PaxList.ADTPaxType.ToString();
                            }
                            if (PaxList.Type == En_PaxType.Child)
                            {
                                manobjAirSearch.Child = PaxList.Qty;
                                manobjAirSearch.AirChildPaxType = PaxList.ChildPaxType.ToString();
                            }
                            if (PaxList.Type == En_PaxType.Infant)
                            {
                                manobjAirSearch.Infant = PaxList.Qty;
                            }
                        }

                        if (!string.IsNullOrEmpty(objAirSearch.SearchFrom))
                        {
                            manobjAirSearch.SearchFrom = objAirSearch.SearchFrom;
                        }

                        // A new template starts active and dated today.
                        manobjAirSearch.IsTemplateActive = true;
                        manobjAirSearch.SearchDate = DateTime.Today.Date;
                        manobjAirSearch.CreatedDateTime = System.DateTime.Now;
                        // A missing session key gives 0. A non-numeric value throws and rolls back
                        // the transaction.
                        manobjAirSearch.CorporateId = HttpContextHelper.Current.Session.GetString((En_Session.CorporateId).ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString((En_Session.CorporateId).ToString())) : 0;
                        manobjAirSearch.SubAgencyId = HttpContextHelper.Current.Session.GetString((En_Session.SubAgencyId).ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString((En_Session.SubAgencyId).ToString())) : 0;
                        manobjAirSearch.UserId = HttpContextHelper.Current.Session.GetString((En_Session.UserId).ToString()) != null ? Convert.ToInt32(HttpContextHelper.Current.Session.GetString((En_Session.UserId).ToString())) : 0;

                        manobjAirSearch.BookingType = En_BookingType.Air.ToString();
                        // The Created fields are filled here; no Modified fields are set on
                        // insert.
                        manobjAirSearch.CreatedOn = System.DateTime.Now;
                        manobjAirSearch.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                        manobjAirSearch.CreatedIPAddress = Utility.GetClientIPAddress();
                        // The template is added before the passenger rows. The Search navigation
                        // links each passenger row to it, so EF Core can set the key from the
                        // inserted template during SaveChanges.
                        dataContext.ManualSearchDetails.Add(manobjAirSearch);

                        foreach (var item in lsttemplatepax)
                        {
                            item.SearchId = manobjAirSearch.ManualSearchId;
                            item.Search = manobjAirSearch;
                            dataContext.TemplatePaxDetails.Add(item);
                        }

                        // SaveChanges writes the template and passenger rows, and Commit makes
                        // them permanent. The session copy of the request is stored only after the
                        // commit succeeds.
                        dataContext.SaveChanges();
                        transaction.Commit();
                        SessionHelper.SetObjectAsJson((En_Session.AirSearch).ToString(), objAirSearch);
                    }
                }
            }
            catch (Exception ex)
            {
                // Prefers the inner exception's message when present, otherwise the exception's
                // own message.
                string ErrMess = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                // A failed insert leaves the flag "false"; a successful insert leaves whatever
                // value the session already held.
                HttpContextHelper.Current.Session.SetString((En_Session.IsManualTemplateUpdate).ToString(), "false");
                ErrorLogBL.LogError(En_STP_Module.BAL, En_ErrorType.CommonSearchDetailsBLInsertAirManualSearchDetails, ErrMess, true, ex);
            }
        }
    }
}
