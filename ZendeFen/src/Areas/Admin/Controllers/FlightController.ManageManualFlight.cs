/*
 * Builds the admin form for creating or editing a manual flight template, and fills it from a
 * stored record when one is chosen. ManageManualFlight looks up the active suppliers for the
 * session's user id and the fare class list for the view. It then creates an AirSearch model with
 * eleven blank FareLocation slots. When SearchId is positive, it reads the saved details through
 * CommonSearchDetailsBL and copies the header fields, up to six flight segments, template-specific
 * fare settings and per-passenger-type fares into the model. Both cases render the same view, so a
 * blank form and a loaded one differ only in the model's contents.
 */
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class FlightController : AdminBaseController
    {
        /// <summary>
        /// Serves both the new and the edit form. The default SearchId of 0, or any negative value,
        /// skips the whole load block and returns the blank model, while a positive id loads the
        /// stored template with that id. The method reads session state, calls the supplier, fare
        /// class and template lookups, and returns the view with the AirSearch model; nothing is
        /// written back.
        /// </summary>
        public ActionResult ManageManualFlight(int SearchId = 0)
        {
            // The value stored under the UserIdSession key is read as text and must hold an
            // integer, because Convert.ToInt32 on the next line throws FormatException for
            // non-numeric text.
            string userType = HttpContext.Session.GetString(En_Session.UserIdSession.ToString()).ToString();
            // The supplier list for this user id goes to the view through ViewBag rather than
            // through the model, so the view reads it as ManualSupplierData.
            List<Sp_GetSupplierList_Result> activeSupplierList = CommonBL.GetActiveSupplier_Flight(Convert.ToInt32(userType));
            ViewBag.ManualSupplierData = activeSupplierList;
            AirSearch model = new AirSearch();
            model.FareLocations = new List<FareLocation>();
            // Eleven empty FareLocation objects are added whatever SearchId is, so
            // FareLocations[0] through FareLocations[10] always exist. The load path below writes
            // only indexes 0 to 5, and indexes 6 to 10 stay blank.
            for (int i = 0; i < 11; i++)
            {
                model.FareLocations.Add(new FareLocation());
            }
            // The fare class list is set before the SearchId check, so the view has it in the
            // blank case as well.
            ViewBag.FlightClass = FetchAirFareClass();
            if (SearchId > 0)
            {
                try
                {
                    // Every field below is copied from this one object, and any exception raised
                    // here or during the copy goes up to the caller through the rethrow at the
                    // end.
                    ManualSearchDetails detail = CommonSearchDetailsBL.FetchManualSearchIdById(SearchId);
                    model.ManualSearchId = detail.ManualSearchId;
                    model.ManualSearch = detail.TemplateName;
                    model.ManualPNRNo = detail.PNRNo;
                    model.NewPNR = detail.NewPNR;
                    // Nullable flags and amounts are collapsed to false or 0 here and in the next
                    // lines, so the view gets a value rather than null for SplitPNR,
                    // UtilizedAmount, Strikethrough_Amount, IsDisableServiceFee and NoOfStops.
                    model.SplitPNR = detail.SplitPNR ?? false;
                    model.UtilizedAmount = detail.UtilizedAmount ?? 0;
                    model.UtilizedPNR = detail.UtilizedPNR;
                    model.OtherPurchaseEnterNo = detail.OtherPurchaseEnterNo;
                    // The master PNR is stored on the first segment only; the other FareLocation
                    // entries leave MasterPNRNo unset.
                    model.FareLocations[0].MasterPNRNo = detail.MasterPNRNo;
                    model.ManualMaxPax = Convert.ToString(detail.MaxPax);
                    model.Strikethrough_Amount = detail.Strikethrough_Amount != null ? (decimal)detail.Strikethrough_Amount : 0;
                    model.IsDisableServiceFee = detail.IsDisableServiceFee != null ? (bool)detail.IsDisableServiceFee : false;
                    model.NoOfStops = detail.NoOfStops == null ? 0 : (int)detail.NoOfStops;
                    // The three comma-separated lists are split only when non-empty, so an empty
                    // or null column leaves the model property at its default instead of producing
                    // an array holding one empty string. For example "AA,BA" becomes two entries,
                    // and "AA,,BA" keeps an empty middle entry because Split is called without
                    // options.
                    if (!string.IsNullOrEmpty(detail.SupplierList))
                    {
                        model.SupplierList = detail.SupplierList.Split(",").ToArray();
                    }
                    if (!string.IsNullOrEmpty(detail.AirlineCodeList))
                    {
                        model.AirlineCodeList = detail.AirlineCodeList.Split(",").ToArray();
                    }
                    if (!string.IsNullOrEmpty(detail.ManualFlightList))
                    {
                        model.ManualFlightList = detail.ManualFlightList.Split(",").ToArray();
                    }
                    // TemplateType drives two branches below. "FilterTemplate" changes how segment
                    // 1 gets its class and times, and "A2A" turns on the fare calculation fields.
                    model.TemplateType = detail.TemplateType;
                    model.ManualSupplier = detail.Supplier;
                    // DoNotPrintTicketNumber and IsVisibleForPackage become false when their
                    // columns are null.
                    model.DoNotPrintTicketNumber = detail.DoNotPrintTicketNumber == null ? false : (bool)detail.DoNotPrintTicketNumber;
                    model.IsVisibleForPackage = detail.IsVisibleForPackage == null ? false : (bool)detail.IsVisibleForPackage;

                    #region Flight Details
                    model.FareLocations[0].DepartureLocation = detail.AirFromCity1;
                    model.FareLocations[0].ArrivalLocation = detail.AirToCity1;
                    // Each date is cut to midnight in three steps: it is formatted with the
                    // current culture, the text before the first space is kept, and that text is
                    // parsed back under the same culture. A departure at 14:35, for instance,
                    // gives a DepartureOn of the same day at 00:00. The full value stays in dt for
                    // the hour and minute fields. Convert.ToDateTime turns a null string or object
                    // into DateTime.MinValue, so a missing date yields that value rather than an
                    // exception.
                    DateTime dt = Convert.ToDateTime(detail.DepartureDate1);
                    string fareDate = dt.ToString();
                    string[] fdarr = fareDate.Split(' ');
                    string tempDate = fdarr[0];
                    model.FareLocations[0].DepartureOn = Convert.ToDateTime(tempDate);
                    DateTime dt1 = Convert.ToDateTime(detail.ArrivalDate1);
                    string fareDate1 = dt1.ToString();
                    string[] fdarr1 = fareDate1.Split(' ');
                    string tempDate1 = fdarr1[0];
                    model.FareLocations[0].ArrivalDate = Convert.ToDateTime(tempDate1);
                    // Only segment 1 has this branch. For a FilterTemplate, its class goes to
                    // SegmentNew and its times come from the separate ArrivalTime1 and
                    // DepartureTime1 text columns. Segments 2 to 6 always use Segment and take
                    // their times from the date columns, whatever the template type.
                    if (model.TemplateType == "FilterTemplate")
                    {
                        model.FareLocations[0].SegmentNew = detail.AirSegment1Class;
                        // The arrival time text is split on colons: "09:30" gives hour 9 and
                        // minute 30, and "9" sets only the hour. An empty string yields one empty
                        // part, so neither field is written and both keep their defaults. A part
                        // that is not numeric makes Convert.ToInt32 throw.
                        var ahrs = detail.ArrivalTime1.Split(":").ToList();
                        if (ahrs != null)
                        {
                            if (ahrs.Count > 0 && !string.IsNullOrEmpty(ahrs[0])) model.FareLocations[0].ArrivalHrsNew = Convert.ToInt32(ahrs[0] == null ? "0" : ahrs[0]);
                            if (ahrs.Count > 1 && !string.IsNullOrEmpty(ahrs[1])) model.FareLocations[0].ArrivalMinsNew = Convert.ToInt32(ahrs[1] == null ? "0" : ahrs[1]);
                        }
                        // Departure time is parsed the same way into Hrs and Mins, the same fields
                        // the other branch fills from dt, whereas the arrival time goes into the
                        // New-suffixed fields.
                        var hrs = detail.DepartureTime1.Split(":").ToList();
                        if (hrs != null)
                        {
                            if (hrs.Count > 0 && !string.IsNullOrEmpty(hrs[0])) model.FareLocations[0].Hrs = Convert.ToInt32(hrs[0] == null ? "0" : hrs[0]);
                            if (hrs.Count > 1 && !string.IsNullOrEmpty(hrs[1])) model.FareLocations[0].Mins = Convert.ToInt32(hrs[1] == null ? "0" : hrs[1]);

                        }
                    }
                    else {
                        // For every other template type, the class goes to Segment, and hours and
                        // minutes are read from the full DateTime values with the 24-hour HH and
                        // mm formats. An arrival at 07:05 yields ArrivalHrs 7 and ArrivalMins 5,
                        // and a date that came through as DateTime.MinValue yields 0 and 0.
                        model.FareLocations[0].Segment = detail.AirSegment1Class;
                        model.FareLocations[0].ArrivalHrs = Convert.ToInt32(dt1.ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(dt1.ToString("HH"));
                        model.FareLocations[0].ArrivalMins = Convert.ToInt32(dt1.ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(dt1.ToString("mm"));
                        model.FareLocations[0].Hrs = Convert.ToInt32(dt.ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(dt.ToString("HH"));
                        model.FareLocations[0].Mins = Convert.ToInt32(dt.ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(dt.ToString("mm"));
                    }
                    // Duration, airline, flight number, booking code and baggage are copied as
                    // they are, so null columns stay null in the model.
                    model.FareLocations[0].DurationMins = detail.Duration1;
                    model.FareLocations[0].AirLine = detail.AirSegment1AirLine;
                    model.FareLocations[0].FlightNo = detail.FlightNo1;
                    model.FareLocations[0].ResBookDesigCode = detail.ResBookDesigCode1;
                    model.FareLocations[0].Baggage = detail.Baggage1;
                    // Terminals are normalised so that null and empty both become an empty string,
                    // unlike the other text fields of the segment.
                    model.FareLocations[0].FromTerminal = !string.IsNullOrEmpty(detail.FromTerminal1) ? detail.FromTerminal1 : "";
                    model.FareLocations[0].ToTerminal = !string.IsNullOrEmpty(detail.ToTerminal1) ? detail.ToTerminal1 : "";
                    //section 2
                    model.FareLocations[1].DepartureLocation = detail.AirFromCity2;
                    model.FareLocations[1].ArrivalLocation = detail.AirToCity2;
                    // Segments 2 to 6 repeat the segment 1 mapping from the matching numbered
                    // columns, always with date-derived times. FareLocations[1] receives the
                    // columns suffixed 2, and so on up to FareLocations[5] with suffix 6.
                    DateTime dt2 = Convert.ToDateTime(detail.DepartureDate2);
                    string fareDate2 = dt2.ToString();
                    string[] fdarr2 = fareDate2.Split(' ');
                    string tempDate2 = fdarr2[0];
                    model.FareLocations[1].DepartureOn = Convert.ToDateTime(tempDate2);
                    DateTime dt3 = Convert.ToDateTime(detail.ArrivalDate2);
                    string fareDate3 = dt3.ToString();
                    string[] fdarr3 = fareDate3.Split(' ');
                    string tempDate3 = fdarr3[0];
                    model.FareLocations[1].ArrivalDate = Convert.ToDateTime(tempDate3);
                    // The stored class always lands in Segment here, even for a FilterTemplate,
                    // whose first segment uses SegmentNew instead.
                    model.FareLocations[1].Segment = detail.AirSegment2Class;
                    model.FareLocations[1].ArrivalHrs = Convert.ToInt32(dt3.ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(dt3.ToString("HH"));
                    model.FareLocations[1].ArrivalMins = Convert.ToInt32(dt3.ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(dt3.ToString("mm"));
                    model.FareLocations[1].Hrs = Convert.ToInt32(dt2.ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(dt2.ToString("HH"));
                    model.FareLocations[1].Mins = Convert.ToInt32(dt2.ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(dt2.ToString("mm"));
                    model.FareLocations[1].DurationMins = detail.Duration2;
                    model.FareLocations[1].AirLine = detail.AirSegment2AirLine;
                    model.FareLocations[1].FlightNo = detail.FlightNo2;
                    model.FareLocations[1].ResBookDesigCode = detail.ResBookDesigCode2;
                    model.FareLocations[1].Baggage = detail.Baggage2;
                    model.FareLocations[1].FromTerminal = !string.IsNullOrEmpty(detail.FromTerminal2) ? detail.FromTerminal2 : "";
                    model.FareLocations[1].ToTerminal = !string.IsNullOrEmpty(detail.ToTerminal2) ? detail.ToTerminal2 : "";
                    //section 3
                    model.FareLocations[2].DepartureLocation = detail.AirFromCity3;
                    model.FareLocations[2].ArrivalLocation = detail.AirToCity3;
                    // Segment 3 reads the columns suffixed 3 into FareLocations[2], with both
                    // dates cut to midnight and the times taken from dt4 and dt5.
                    DateTime dt4 = Convert.ToDateTime(detail.DepartureDate3);
                    string fareDate4 = dt4.ToString();
                    string[] fdarr4 = fareDate4.Split(' ');
                    string tempDate4 = fdarr4[0];
                    model.FareLocations[2].DepartureOn = Convert.ToDateTime(tempDate4);
                    DateTime dt5 = Convert.ToDateTime(detail.ArrivalDate3);
                    string fareDate5 = dt5.ToString();
                    string[] fdarr5 = fareDate5.Split(' ');
                    string tempDate5 = fdarr5[0];
                    model.FareLocations[2].ArrivalDate = Convert.ToDateTime(tempDate5);
                    model.FareLocations[2].Segment = detail.AirSegment3Class;
                    model.FareLocations[2].ArrivalHrs = Convert.ToInt32(dt5.ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(dt5.ToString("HH"));
                    model.FareLocations[2].ArrivalMins = Convert.ToInt32(dt5.ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(dt5.ToString("mm"));
                    model.FareLocations[2].Hrs = Convert.ToInt32(dt4.ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(dt4.ToString("HH"));
                    model.FareLocations[2].Mins = Convert.ToInt32(dt4.ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(dt4.ToString("mm"));
                    model.FareLocations[2].DurationMins = detail.Duration3;
                    model.FareLocations[2].AirLine = detail.AirSegment3AirLine;
                    model.FareLocations[2].FlightNo = detail.FlightNo3;
                    model.FareLocations[2].ResBookDesigCode = detail.ResBookDesigCode3;
                    model.FareLocations[2].Baggage = detail.Baggage3;
                    model.FareLocations[2].FromTerminal = !string.IsNullOrEmpty(detail.FromTerminal3) ? detail.FromTerminal3 : "";
                    model.FareLocations[2].ToTerminal = !string.IsNullOrEmpty(detail.ToTerminal3) ? detail.ToTerminal3 : "";
                    //section 4
                    model.FareLocations[3].DepartureLocation = detail.AirFromCity4;
                    model.FareLocations[3].ArrivalLocation = detail.AirToCity4;
                    // Segment 4 reads the columns suffixed 4 into FareLocations[3], with the times
                    // taken from dt6 and dt7.
                    DateTime dt6 = Convert.ToDateTime(detail.DepartureDate4);
                    string fareDate6 = dt6.ToString();
                    string[] fdarr6 = fareDate6.Split(' ');
                    string tempDate6 = fdarr6[0];
                    model.FareLocations[3].DepartureOn = Convert.ToDateTime(tempDate6);
                    DateTime dt7 = Convert.ToDateTime(detail.ArrivalDate4);
                    string fareDate7 = dt7.ToString();
                    string[] fdarr7 = fareDate7.Split(' ');
                    string tempDate7 = fdarr7[0];
                    model.FareLocations[3].ArrivalDate = Convert.ToDateTime(tempDate7);
                    model.FareLocations[3].Segment = detail.AirSegment4Class;
                    model.FareLocations[3].ArrivalHrs = Convert.ToInt32(dt7.ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(dt7.ToString("HH"));
                    model.FareLocations[3].ArrivalMins = Convert.ToInt32(dt7.ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(dt7.ToString("mm"));
                    model.FareLocations[3].Hrs = Convert.ToInt32(dt6.ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(dt6.ToString("HH"));
                    model.FareLocations[3].Mins = Convert.ToInt32(dt6.ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(dt6.ToString("mm"));
                    model.FareLocations[3].DurationMins = detail.Duration4;
                    model.FareLocations[3].AirLine = detail.AirSegment4AirLine;
                    model.FareLocations[3].FlightNo = detail.FlightNo4;
                    model.FareLocations[3].ResBookDesigCode = detail.ResBookDesigCode4;
                    model.FareLocations[3].Baggage = detail.Baggage4;
                    model.FareLocations[3].FromTerminal = !string.IsNullOrEmpty(detail.FromTerminal4) ? detail.FromTerminal4 : "";
                    model.FareLocations[3].ToTerminal = !string.IsNullOrEmpty(detail.ToTerminal4) ? detail.ToTerminal4 : "";
                    //section 5
                    model.FareLocations[4].DepartureLocation = detail.AirFromCity5;
                    model.FareLocations[4].ArrivalLocation = detail.AirToCity5;
                    // Segment 5 reads the columns suffixed 5 into FareLocations[4], with the times
                    // taken from dt8 and dt9.
                    DateTime dt8 = Convert.ToDateTime(detail.DepartureDate5);
                    string fareDate8 = dt8.ToString();
                    string[] fdarr8 = fareDate8.Split(' ');
                    string tempDate8 = fdarr8[0];
                    model.FareLocations[4].DepartureOn = Convert.ToDateTime(tempDate8);
                    DateTime dt9 = Convert.ToDateTime(detail.ArrivalDate5);
                    string fareDate9 = dt9.ToString();
                    string[] fdarr9 = fareDate9.Split(' ');
                    string tempDate9 = fdarr9[0];
                    model.FareLocations[4].ArrivalDate = Convert.ToDateTime(tempDate9);
                    model.FareLocations[4].Segment = detail.AirSegment5Class;
                    model.FareLocations[4].ArrivalHrs = Convert.ToInt32(dt9.ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(dt9.ToString("HH"));
                    model.FareLocations[4].ArrivalMins = Convert.ToInt32(dt9.ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(dt9.ToString("mm"));
                    model.FareLocations[4].Hrs = Convert.ToInt32(dt8.ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(dt8.ToString("HH"));
                    model.FareLocations[4].Mins = Convert.ToInt32(dt8.ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(dt8.ToString("mm"));
                    model.FareLocations[4].DurationMins = detail.Duration5;
                    model.FareLocations[4].AirLine = detail.AirSegment5AirLine;
                    model.FareLocations[4].FlightNo = detail.FlightNo5;
                    model.FareLocations[4].ResBookDesigCode = detail.ResBookDesigCode5;
                    model.FareLocations[4].Baggage = detail.Baggage5;
                    model.FareLocations[4].FromTerminal = !string.IsNullOrEmpty(detail.FromTerminal5) ? detail.FromTerminal5 : "";
                    model.FareLocations[4].ToTerminal = !string.IsNullOrEmpty(detail.ToTerminal5) ? detail.ToTerminal5 : "";
                    //section 6
                    model.FareLocations[5].DepartureLocation = detail.AirFromCity6;
                    model.FareLocations[5].ArrivalLocation = detail.AirToCity6;
                    // Segment 6 is the last one loaded and fills FareLocations[5]. Slots 6 to 10
                    // receive nothing from the stored record.
                    DateTime dt10 = Convert.ToDateTime(detail.DepartureDate6);
                    string fareDate10 = dt10.ToString();
                    string[] fdarr10 = fareDate10.Split(' ');
                    string tempDate10 = fdarr10[0];
                    model.FareLocations[5].DepartureOn = Convert.ToDateTime(tempDate10);
                    DateTime dt11 = Convert.ToDateTime(detail.ArrivalDate6);
                    string fareDate11 = dt11.ToString();
                    string[] fdarr11 = fareDate11.Split(' ');
                    string tempDate11 = fdarr11[0];
                    model.FareLocations[5].ArrivalDate = Convert.ToDateTime(tempDate11);
                    model.FareLocations[5].Segment = detail.AirSegment6Class;
                    model.FareLocations[5].ArrivalHrs = Convert.ToInt32(dt11.ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(dt11.ToString("HH"));
                    model.FareLocations[5].ArrivalMins = Convert.ToInt32(dt11.ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(dt11.ToString("mm"));
                    model.FareLocations[5].Hrs = Convert.ToInt32(dt10.ToString("HH")).Equals(0) ? 0 : Convert.ToInt32(dt10.ToString("HH"));
                    model.FareLocations[5].Mins = Convert.ToInt32(dt10.ToString("mm")).Equals(0) ? 0 : Convert.ToInt32(dt10.ToString("mm"));
                    model.FareLocations[5].DurationMins = detail.Duration6;
                    model.FareLocations[5].AirLine = detail.AirSegment6AirLine;
                    model.FareLocations[5].FlightNo = detail.FlightNo6;
                    model.FareLocations[5].ResBookDesigCode = detail.ResBookDesigCode6;
                    model.FareLocations[5].Baggage = detail.Baggage6;
                    model.FareLocations[5].FromTerminal = !string.IsNullOrEmpty(detail.FromTerminal6) ? detail.FromTerminal6 : "";
                    model.FareLocations[5].ToTerminal = !string.IsNullOrEmpty(detail.ToTerminal6) ? detail.ToTerminal6 : "";
                    #endregion Flight Details

                    #region Fare Calculation Template Properties
                    // Cost, credit, penalty, unsold ticket count, group id, lock, remark and
                    // corporate agency group are read only for A2A templates. For other template
                    // types these model properties keep the defaults they got from new
                    // AirSearch().
                    if (detail.TemplateType == "A2A")
                    {
                        model.TotalCost = detail.TotalCost != null ? (decimal)detail.TotalCost : 0;
                        model.CreditAmount = detail.CreditAmount != null ? (decimal)detail.CreditAmount : 0;
                        model.PenaltyCharges = detail.PenaltyCharges != null ? (decimal)detail.PenaltyCharges : 0;
                        // UnsoldTickets and ManualTemplateGroupID become 0 when null, and Lock
                        // becomes false.
                        model.UnsoldTickets = detail.UnsoldTickets == null ? 0 : (int)detail.UnsoldTickets;
                        model.ManualTemplateGroupID = detail.ManualTemplateGroupID == null ? 0 : (int)detail.ManualTemplateGroupID;
                        model.Lock = detail.Lock == null ? false : (bool)detail.Lock;
                        model.Remark = detail.Remark;
                        model.CorporateAgencyGroupId = detail.CorporateAgencyGroupId;
                        // FD picks a single segment by its one-based number, so an FD of 3 sets
                        // ManualFD on FareLocations[2]. Values outside 1 to 6 mark no segment, and
                        // at most one segment is marked.
                        if (detail.FD == 1)
                        {
                            model.FareLocations[0].ManualFD = true;
                        }
                        else if (detail.FD == 2)
                        {
                            model.FareLocations[1].ManualFD = true;
                        }
                        else if (detail.FD == 3)
                        {
                            model.FareLocations[2].ManualFD = true;
                        }
                        else if (detail.FD == 4)
                        {
                            model.FareLocations[3].ManualFD = true;
                        }
                        else if (detail.FD == 5)
                        {
                            model.FareLocations[4].ManualFD = true;
                        }
                        else if (detail.FD == 6)
                        {
                            model.FareLocations[5].ManualFD = true;
                        }
                    }
                    // The booking window, cancellation timeline, passenger info days and publish
                    // flag sit outside the A2A check, so they load for every template type.
                    model.AllowedBookingDays = detail.AllowedBookingDays;
                    model.CancellationTimeline = detail.CancellationTimeline;
                    model.RequiredPassengerInfoDays = detail.RequiredPassengerInfoDays;
                    model.IsPublish = detail.IsPublish == null ? false : (bool)detail.IsPublish;
                    #endregion Fare Calculation Template Properties
                    #region PaxType Fare
                    // Per-passenger-type fare rows take priority. When any exist, fares come from
                    // them and the Adult, Child and Infant counts on the detail record are not
                    // read. When none exist, types and quantities come from the detail record
                    // instead.
                    List<TemplatePaxDetails> paxdetail = CommonSearchDetailsBL.FetchTemplateDetails(SearchId);
                    if (paxdetail.Count() > 0)
                    {
                        // Three PaxType slots are created in this branch, and rows go to them in
                        // the order the list returns them: the first row to slot 0, the second to
                        // slot 1 and the third to slot 2. Rows after the third only advance the
                        // counter and are dropped. With fewer than three rows, the remaining slots
                        // stay as blank PaxType objects. Only BaseFare, Tax and Penalty are set
                        // here, not Type or Qty.
                        model.PaxType = new PaxType[3];
                        model.PaxType[0] = new PaxType();
                        model.PaxType[1] = new PaxType();
                        model.PaxType[2] = new PaxType();
                        int i = 0;
                        foreach (TemplatePaxDetails doc in paxdetail)
                        {
                            if (i == 0)
                            {
                                if (doc.BaseFare != null)
                                {
                                    // Trailing zeros are trimmed from the decimal's text and the
                                    // result is parsed back, which drops surplus scale; a stored
                                    // 125.5000 becomes 125.5. Both conversions use the current
                                    // culture.
                                    string decFare = doc.BaseFare.ToString().TrimEnd('0');
                                    model.PaxType[0].BaseFare = Convert.ToDecimal(decFare);
                                }
                                else
                                {
                                    // A null fare is copied as null, so the slot holds no value
                                    // rather than zero. The same rule applies to Tax and Penalty
                                    // in every slot.
                                    model.PaxType[0].BaseFare = doc.BaseFare;
                                }
                                if (doc.Tax != null)
                                {
                                    string decTax = doc.Tax.ToString().TrimEnd('0');
                                    model.PaxType[0].Tax = Convert.ToDecimal(decTax);
                                }
                                else
                                {
                                    model.PaxType[0].Tax = doc.Tax;
                                }
                                if (doc.Penalty != null)
                                {
                                    string decPenalty = doc.Penalty.ToString().TrimEnd('0');
                                    model.PaxType[0].Penalty = Convert.ToDecimal(decPenalty);
                                }
                                else
                                {
                                    model.PaxType[0].Penalty = doc.Penalty;
                                }
                            }
                            else if (i == 1)
                            {
                                if (doc.BaseFare != null)
                                {
                                    string decFare = doc.BaseFare.ToString().TrimEnd('0');
                                    model.PaxType[1].BaseFare = Convert.ToDecimal(decFare);
                                }
                                else
                                {
                                    model.PaxType[1].BaseFare = doc.BaseFare;
                                }
                                if (doc.Tax != null)
                                {
                                    string decTax = doc.Tax.ToString().TrimEnd('0');
                                    model.PaxType[1].Tax = Convert.ToDecimal(decTax);
                                }
                                else
                                {
                                    model.PaxType[1].Tax = doc.Tax;
                                }
                                if (doc.Penalty != null)
                                {
                                    string decPenalty = doc.Penalty.ToString().TrimEnd('0');
                                    model.PaxType[1].Penalty = Convert.ToDecimal(decPenalty);
                                }
                                else
                                {
                                    model.PaxType[1].Penalty = doc.Penalty;
                                }
                            }
                            else if (i == 2)
                            {
                                if (doc.BaseFare != null)
                                {
                                    string decFare = doc.BaseFare.ToString().TrimEnd('0');
                                    model.PaxType[2].BaseFare = Convert.ToDecimal(decFare);
                                }
                                else
                                {
                                    model.PaxType[2].BaseFare = doc.BaseFare;
                                }
                                if (doc.Tax != null)
                                {
                                    string decTax = doc.Tax.ToString().TrimEnd('0');
                                    model.PaxType[2].Tax = Convert.ToDecimal(decTax);
                                }
                                else
                                {
                                    model.PaxType[2].Tax = doc.Tax;
                                }
                                if (doc.Penalty != null)
                                {
                                    string decPenalty = doc.Penalty.ToString().TrimEnd('0');
                                    model.PaxType[2].Penalty = Convert.ToDecimal(decPenalty);
                                }
                                else
                                {
                                    model.PaxType[2].Penalty = doc.Penalty;
                                }
                            }
                            // The counter advances for every row, including those past the third,
                            // which is why later rows match no branch.
                            i++;
                        }
                    }
                    else
                    {
                        // Without fare rows, the three slots are typed Adult, Child and Infant in
                        // that order and filled from the detail record.
                        model.PaxType = new PaxType[3];
                        model.PaxType[0] = new PaxType();
                        model.PaxType[1] = new PaxType();
                        model.PaxType[2] = new PaxType();
                        // Enum.TryParse leaves the out value at the enum's default when the text
                        // is null or names no member, so an unrecognised adult or child subtype
                        // becomes that default without an error. The infant slot gets no subtype.
                        Enum.TryParse(detail.AirAdultPaxType, out En_ADTPaxType adultPayType);
                        Enum.TryParse(detail.AirChildPaxType, out En_ChildPaxType childPayType);
                        model.PaxType[0].Type = En_PaxType.AdultType;
                        model.PaxType[0].ADTPaxType = adultPayType;
                        model.PaxType[1].Type = En_PaxType.ChildType;
                        model.PaxType[1].ChildPaxType = childPayType;
                        model.PaxType[2].Type = En_PaxType.InfantType;
                        // Null passenger counts become 0.
                        model.PaxType[0].Qty = detail.Adult != null ? (int)detail.Adult : 0;
                        model.PaxType[1].Qty = detail.Child != null ? (int)detail.Child : 0;
                        model.PaxType[2].Qty = detail.Infant != null ? (int)detail.Infant : 0;
                    }
                    #endregion PaxType Fare
                }
                catch (Exception)
                {
                    // The bare rethrow keeps the original exception and its stack trace, so a
                    // failure surfaces exactly as it would with no try block.
                    throw;
                }
            }
            // The blank and the loaded model go to the same view, found through the view engine's
            // usual search for the relative name ManualFlight/ManageManualFlight.
            return View("ManualFlight/ManageManualFlight", model);
        }
    }
}
