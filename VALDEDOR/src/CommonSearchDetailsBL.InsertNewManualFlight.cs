/*
 * Saves an air fare template, built from an AirSearch request, as one ManualSearchDetails row plus
 * one TemplatePaxDetails row per priced passenger type, and for published templates stores
 * reference numbers returned by back-office calls. InsertNewManualFlight copies header fields and
 * six flight segments from FareLocations into numbered columns and collects fare rows from
 * PaxType. It then writes the header and fare rows together inside one database transaction. Only
 * after that commit, and only when IsPublish is true and the BackOffice_Provider setting equals
 * "STFS", does it call BackOfficeBL and store each returned number on the saved row through a
 * fresh context. Any exception, whether while saving or during the later back-office steps, is
 * logged, the session's IsManualSearch value is set to "false", and nothing is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using MELTAFEN.Data;
using MELTAFEN.Models;
using System.Data.SqlClient;
using AutoMapper;
using TalviNex.SabreWebservices;
using TalviNex;
using ZentaVik;
using STPSessionHelper;
using ObbeMex;
using Newtonsoft.Json;
using VALDEDOR.BackOffice;

namespace VALDEDOR
{
    public static partial class CommonSearchDetailsBL
    {

        /// <summary>
        /// Requires objAirSearch.FareLocations to hold at least six entries, because indexes 0
        /// through 5 are read without checks. A shorter list throws, and the catch below turns that
        /// into a logged error with nothing saved. The method returns nothing and rethrows nothing.
        /// </summary>
        public static void InsertNewManualFlight(AirSearch objAirSearch)
        {
            try
            {
                // Created outside the using blocks so that, once the context is disposed, its
                // ManualSearchId as set during saving and its IsPublish and SplitPNR values can
                // still be read by the back-office steps.
                ManualSearchDetails manualSearchDetails = new ManualSearchDetails();
                using (STPEntities db = new STPEntities())
                {
                    // The header and fare rows are written by a single SaveChanges inside this
                    // transaction. If anything throws before Commit, disposing the uncommitted
                    // transaction rolls it back, so no half-saved template remains.
                    using (IDbContextTransaction transaction = db.Database.BeginTransaction())
                    {
                        // Fare rows are gathered here and added to the context only after the
                        // header has been added, so each one can be linked to that header.
                        List<TemplatePaxDetails> listTemplatePaxDetails = new List<TemplatePaxDetails>();
                        // A2A templates are always stored as round trips and take their financial
                        // fields (cost, credit, penalties, unsold tickets, group, lock, remark)
                        // from the request. Every other template type leaves those fields unset
                        // and gets FD = NoOfStops + 1, so a one-stop search gives FD 2.
                        if (objAirSearch.TemplateType == "A2A")
                        {
                            manualSearchDetails.TotalCost = objAirSearch.TotalCost;
                            manualSearchDetails.CreditAmount = objAirSearch.CreditAmount;
                            manualSearchDetails.PenaltyCharges = objAirSearch.PenaltyCharges;
                            manualSearchDetails.UnsoldTickets = objAirSearch.UnsoldTickets;
                            manualSearchDetails.ManualTemplateGroupID = objAirSearch.ManualTemplateGroupID;
                            manualSearchDetails.Lock = objAirSearch.Lock;
                            manualSearchDetails.Remark = objAirSearch.Remark;
                            manualSearchDetails.CorporateAgencyGroupId = objAirSearch.CorporateAgencyGroupId;
                            manualSearchDetails.RoundTrip = true;

                            // FD becomes the 1-based position of the first segment whose ManualFD
                            // is set, checked in order. For example, ManualFD false on segment 0
                            // and true on segments 1 and 3 gives FD = 2. If none of the six is
                            // set, FD keeps the entity's default.
                            if (objAirSearch.FareLocations[0].ManualFD)
                            {
                                manualSearchDetails.FD = 1;
                            }
                            else if (objAirSearch.FareLocations[1].ManualFD)
                            {
                                manualSearchDetails.FD = 2;
                            }
                            else if (objAirSearch.FareLocations[2].ManualFD)
                            {
                                manualSearchDetails.FD = 3;
                            }
                            else if (objAirSearch.FareLocations[3].ManualFD)
                            {
                                manualSearchDetails.FD = 4;
                            }
                            else if (objAirSearch.FareLocations[4].ManualFD)
                            {
                                manualSearchDetails.FD = 5;
                            }
                            else if (objAirSearch.FareLocations[5].ManualFD)
                            {
                                manualSearchDetails.FD = 6;
                            }
                        }
                        else
                            manualSearchDetails.FD = objAirSearch.NoOfStops + 1;

                        manualSearchDetails.TemplateName = objAirSearch.ManualSearch;
                        manualSearchDetails.PNRNo = objAirSearch.ManualPNRNo;
                        // MasterPNRNo is taken only from the first segment; the values on the
                        // other segments are not stored.
                        manualSearchDetails.MasterPNRNo = objAirSearch.FareLocations[0].MasterPNRNo;
                        // Convert.ToInt32 gives 0 for a null value. A value that cannot be
                        // converted to a whole number throws and is handled by the catch, so
                        // nothing is saved.
                        manualSearchDetails.MaxPax = Convert.ToInt32(objAirSearch.ManualMaxPax);
                        manualSearchDetails.NoOfStops = objAirSearch.NoOfStops;
                        manualSearchDetails.Supplier = objAirSearch.ManualSupplier;
                        manualSearchDetails.Strikethrough_Amount = objAirSearch.Strikethrough_Amount;
                        manualSearchDetails.IsDisableServiceFee = objAirSearch.IsDisableServiceFee;
                        // Airline text is stored as the part between the first "(" and the next
                        // ")". Text without both brackets is stored unchanged, and null or empty
                        // text leaves the column unset. Segments 2 to 6 repeat the same parsing.
                        string airLine = objAirSearch.FareLocations[0].AirLine;
                        if (!string.IsNullOrEmpty(objAirSearch.FareLocations[0].AirLine))
                        {
                            if (airLine.Contains("(") && airLine.Contains(")"))
                            {
                                // Trace for "Sample Air (AB)": this step leaves "AB)", and the
                                // next step cuts at the ")" to leave "AB".
                                airLine = airLine.Substring(airLine.IndexOf("(") + 1);
                                airLine = airLine.Substring(0, airLine.IndexOf(")"));
                            }
                            manualSearchDetails.AirSegment1AirLine = airLine;
                        }
                        manualSearchDetails.AirFromCity1 = objAirSearch.FareLocations[0].DepartureLocation;
                        manualSearchDetails.AirToCity1 = objAirSearch.FareLocations[0].ArrivalLocation;
                        // A DepartureOn equal to new DateTime(), the empty default, is not copied,
                        // so the column keeps the entity's default. Any other value, including
                        // null, is assigned. Arrival dates and segments 2 to 6 follow the same
                        // rule.
                        if (objAirSearch.FareLocations[0].DepartureOn == null || objAirSearch.FareLocations[0].DepartureOn != new DateTime())
                        {
                            manualSearchDetails.DepartureDate1 = objAirSearch.FareLocations[0].DepartureOn;
                        }
                        if (objAirSearch.FareLocations[0].ArrivalDate == null || objAirSearch.FareLocations[0].ArrivalDate != new DateTime())
                        {
                            manualSearchDetails.ArrivalDate1 = objAirSearch.FareLocations[0].ArrivalDate;
                        }
                        manualSearchDetails.Duration1 = objAirSearch.FareLocations[0].DurationMins;
                        manualSearchDetails.FlightNo1 = objAirSearch.FareLocations[0].FlightNo;
                        manualSearchDetails.ResBookDesigCode1 = objAirSearch.FareLocations[0].ResBookDesigCode;
                        manualSearchDetails.Baggage1 = objAirSearch.FareLocations[0].Baggage;
                        manualSearchDetails.Supplier = objAirSearch.ManualSupplier;
                        manualSearchDetails.Strikethrough_Amount = objAirSearch.Strikethrough_Amount;
                        manualSearchDetails.IsDisableServiceFee = objAirSearch.IsDisableServiceFee;
                        manualSearchDetails.IsVisibleForPackage = objAirSearch.IsVisibleForPackage;
                        manualSearchDetails.TemplateType = objAirSearch.TemplateType;
                        // The code list is stored as one comma-separated string, so ["AB", "CD"]
                        // becomes "AB,CD". A null or empty list leaves the column unset. The
                        // supplier list below is handled the same way.
                        if (objAirSearch.AirlineCodeList != null && objAirSearch.AirlineCodeList.Count() > 0)
                        {
                            manualSearchDetails.AirlineCodeList = string.Join(",", objAirSearch.AirlineCodeList);
                        }
                        if (objAirSearch.SupplierList != null && objAirSearch.SupplierList.Count() > 0)
                        {
                            manualSearchDetails.SupplierList = string.Join(",", objAirSearch.SupplierList);
                        }
                        manualSearchDetails.FromTerminal1 = objAirSearch.FareLocations[0].FromTerminal;
                        manualSearchDetails.ToTerminal1 = objAirSearch.FareLocations[0].ToTerminal;
                        // Only FilterTemplate stores departure and arrival times, built as
                        // "hours:minutes" without zero padding, so 9 hours and 5 minutes becomes
                        // "9:5". It also takes segment 1's class from SegmentNew instead of
                        // Segment.
                        if (objAirSearch.TemplateType == "FilterTemplate")
                        {

                            manualSearchDetails.DepartureTime1 = objAirSearch.FareLocations[0].Hrs.ToString() + ":" + objAirSearch.FareLocations[0].Mins.ToString();
                            manualSearchDetails.ArrivalTime1 = objAirSearch.FareLocations[0].ArrivalHrsNew.ToString() + ":" + objAirSearch.FareLocations[0].ArrivalMinsNew.ToString();
                            manualSearchDetails.AirSegment1Class = objAirSearch.FareLocations[0].SegmentNew;
                        }
                        else
                        {
                            // All other template types take segment 1's class from Segment and
                            // store no times. Segments 2 to 6 always use Segment, whatever the
                            // template type.
                            manualSearchDetails.AirSegment1Class = objAirSearch.FareLocations[0].Segment;
                        }
                        // Segment 2 follows segment 1's mapping into the columns ending in 2,
                        // without the time fields. Segments 3 to 6 below follow the same pattern,
                        // reading FareLocations indexes 2 to 5.
                        string airLine2 = objAirSearch.FareLocations[1].AirLine;
                        if (!string.IsNullOrEmpty(objAirSearch.FareLocations[1].AirLine))
                        {
                            if (airLine2.Contains("(") && airLine2.Contains(")"))
                            {
                                airLine2 = airLine2.Substring(airLine2.IndexOf("(") + 1);
                                airLine2 = airLine2.Substring(0, airLine2.IndexOf(")"));
                            }
                            manualSearchDetails.AirSegment2AirLine = airLine2;
                        }
                        manualSearchDetails.AirFromCity2 = objAirSearch.FareLocations[1].DepartureLocation;
                        manualSearchDetails.AirToCity2 = objAirSearch.FareLocations[1].ArrivalLocation;
                        if (objAirSearch.FareLocations[1].DepartureOn == null || objAirSearch.FareLocations[1].DepartureOn != new DateTime())
                        {
                            manualSearchDetails.DepartureDate2 = objAirSearch.FareLocations[1].DepartureOn;
                        }
                        if (objAirSearch.FareLocations[1].ArrivalDate == null || objAirSearch.FareLocations[1].ArrivalDate != new DateTime())
                        {
                            manualSearchDetails.ArrivalDate2 = objAirSearch.FareLocations[1].ArrivalDate;
                        }
                        manualSearchDetails.Duration2 = objAirSearch.FareLocations[1].DurationMins;
                        manualSearchDetails.FlightNo2 = objAirSearch.FareLocations[1].FlightNo;
                        manualSearchDetails.ResBookDesigCode2 = objAirSearch.FareLocations[1].ResBookDesigCode;
                        manualSearchDetails.Baggage2 = objAirSearch.FareLocations[1].Baggage;
                        manualSearchDetails.FromTerminal2 = objAirSearch.FareLocations[1].FromTerminal;
                        manualSearchDetails.ToTerminal2 = objAirSearch.FareLocations[1].ToTerminal;
                        manualSearchDetails.AirSegment2Class = objAirSearch.FareLocations[1].Segment;
                        string airLine3 = objAirSearch.FareLocations[2].AirLine;
                        if (!string.IsNullOrEmpty(objAirSearch.FareLocations[2].AirLine))
                        {
                            if (airLine3.Contains("(") && airLine3.Contains(")"))
                            {
                                airLine3 = airLine3.Substring(airLine3.IndexOf("(") + 1);
                                airLine3 = airLine3.Substring(0, airLine3.IndexOf(")"));
                            }
                            manualSearchDetails.AirSegment3AirLine = airLine3;
                        }
                        manualSearchDetails.AirFromCity3 = objAirSearch.FareLocations[2].DepartureLocation;
                        manualSearchDetails.AirToCity3 = objAirSearch.FareLocations[2].ArrivalLocation;
                        if (objAirSearch.FareLocations[2].DepartureOn == null || objAirSearch.FareLocations[2].DepartureOn != new DateTime())
                        {
                            manualSearchDetails.DepartureDate3 = objAirSearch.FareLocations[2].DepartureOn;
                        }
                        if (objAirSearch.FareLocations[2].ArrivalDate == null || objAirSearch.FareLocations[2].ArrivalDate != new DateTime())
                        {
                            manualSearchDetails.ArrivalDate3 = objAirSearch.FareLocations[2].ArrivalDate;
                        }
                        manualSearchDetails.Duration3 = objAirSearch.FareLocations[2].DurationMins;
                        manualSearchDetails.FlightNo3 = objAirSearch.FareLocations[2].FlightNo;
                        manualSearchDetails.ResBookDesigCode3 = objAirSearch.FareLocations[2].ResBookDesigCode;
                        manualSearchDetails.Baggage3 = objAirSearch.FareLocations[2].Baggage;
                        manualSearchDetails.FromTerminal3 = objAirSearch.FareLocations[2].FromTerminal;
                        manualSearchDetails.ToTerminal3 = objAirSearch.FareLocations[2].ToTerminal;
                        manualSearchDetails.AirSegment3Class = objAirSearch.FareLocations[2].Segment;
                        string airLine4 = objAirSearch.FareLocations[3].AirLine;
                        if (!string.IsNullOrEmpty(objAirSearch.FareLocations[3].AirLine))
                        {
                            if (airLine4.Contains("(") && airLine4.Contains(")"))
                            {
                                airLine4 = airLine4.Substring(airLine4.IndexOf("(") + 1);
                                airLine4 = airLine4.Substring(0, airLine4.IndexOf(")"));
                            }
                            manualSearchDetails.AirSegment4AirLine = airLine4;
                        }
                        manualSearchDetails.AirFromCity4 = objAirSearch.FareLocations[3].DepartureLocation;
                        manualSearchDetails.AirToCity4 = objAirSearch.FareLocations[3].ArrivalLocation;
                        if (objAirSearch.FareLocations[3].DepartureOn == null || objAirSearch.FareLocations[3].DepartureOn != new DateTime())
                        {
                            manualSearchDetails.DepartureDate4 = objAirSearch.FareLocations[3].DepartureOn;
                        }
                        if (objAirSearch.FareLocations[3].ArrivalDate == null || objAirSearch.FareLocations[3].ArrivalDate != new DateTime())
                        {
                            manualSearchDetails.ArrivalDate4 = objAirSearch.FareLocations[3].ArrivalDate;
                        }
                        manualSearchDetails.Duration4 = objAirSearch.FareLocations[3].DurationMins;
                        manualSearchDetails.FlightNo4 = objAirSearch.FareLocations[3].FlightNo;
                        manualSearchDetails.ResBookDesigCode4 = objAirSearch.FareLocations[3].ResBookDesigCode;
                        manualSearchDetails.Baggage4 = objAirSearch.FareLocations[3].Baggage;
                        manualSearchDetails.FromTerminal4 = objAirSearch.FareLocations[3].FromTerminal;
                        manualSearchDetails.ToTerminal4 = objAirSearch.FareLocations[3].ToTerminal;
                        manualSearchDetails.AirSegment4Class = objAirSearch.FareLocations[3].Segment;
                        string airLine5 = objAirSearch.FareLocations[4].AirLine;
                        if (!string.IsNullOrEmpty(objAirSearch.FareLocations[4].AirLine))
                        {
                            if (airLine5.Contains("(") && airLine5.Contains(")"))
                            {
                                airLine5 = airLine5.Substring(airLine5.IndexOf("(") + 1);
                                airLine5 = airLine5.Substring(0, airLine5.IndexOf(")"));
                            }
                            manualSearchDetails.AirSegment5AirLine = airLine5;
                        }
                        manualSearchDetails.AirFromCity5 = objAirSearch.FareLocations[4].DepartureLocation;
                        manualSearchDetails.AirToCity5 = objAirSearch.FareLocations[4].ArrivalLocation;
                        if (objAirSearch.FareLocations[4].DepartureOn == null || objAirSearch.FareLocations[4].DepartureOn != new DateTime())
                        {
                            manualSearchDetails.DepartureDate5 = objAirSearch.FareLocations[4].DepartureOn;
                        }
                        if (objAirSearch.FareLocations[4].ArrivalDate == null || objAirSearch.FareLocations[4].ArrivalDate != new DateTime())
                        {
                            manualSearchDetails.ArrivalDate5 = objAirSearch.FareLocations[4].ArrivalDate;
                        }
                        manualSearchDetails.Duration5 = objAirSearch.FareLocations[4].DurationMins;
                        manualSearchDetails.FlightNo5 = objAirSearch.FareLocations[4].FlightNo;
                        manualSearchDetails.ResBookDesigCode5 = objAirSearch.FareLocations[4].ResBookDesigCode;
                        manualSearchDetails.Baggage5 = objAirSearch.FareLocations[4].Baggage;
                        manualSearchDetails.FromTerminal5 = objAirSearch.FareLocations[4].FromTerminal;
                        manualSearchDetails.ToTerminal5 = objAirSearch.FareLocations[4].ToTerminal;
                        manualSearchDetails.AirSegment5Class = objAirSearch.FareLocations[4].Segment;
                        string airLine6 = objAirSearch.FareLocations[5].AirLine;
                        if (!string.IsNullOrEmpty(objAirSearch.FareLocations[5].AirLine))
                        {
                            if (airLine6.Contains("(") && airLine6.Contains(")"))
                            {
                                airLine6 = airLine6.Substring(airLine6.IndexOf("(") + 1);
                                airLine6 = airLine6.Substring(0, airLine6.IndexOf(")"));
                            }
                            manualSearchDetails.AirSegment6AirLine = airLine6;
                        }
                        manualSearchDetails.AirFromCity6 = objAirSearch.FareLocations[5].DepartureLocation;
                        manualSearchDetails.AirToCity6 = objAirSearch.FareLocations[5].ArrivalLocation;
                        if (objAirSearch.FareLocations[5].DepartureOn == null || objAirSearch.FareLocations[5].DepartureOn != new DateTime())
                        {
                            manualSearchDetails.DepartureDate6 = objAirSearch.FareLocations[5].DepartureOn;
                        }
                        if (objAirSearch.FareLocations[5].ArrivalDate == null || objAirSearch.FareLocations[5].ArrivalDate != new DateTime())
                        {
                            manualSearchDetails.ArrivalDate6 = objAirSearch.FareLocations[5].ArrivalDate;
                        }
                        manualSearchDetails.Duration6 = objAirSearch.FareLocations[5].DurationMins;
                        manualSearchDetails.FlightNo6 = objAirSearch.FareLocations[5].FlightNo;
                        manualSearchDetails.ResBookDesigCode6 = objAirSearch.FareLocations[5].ResBookDesigCode;
                        manualSearchDetails.Baggage6 = objAirSearch.FareLocations[5].Baggage;
                        manualSearchDetails.FromTerminal6 = objAirSearch.FareLocations[5].FromTerminal;
                        manualSearchDetails.ToTerminal6 = objAirSearch.FareLocations[5].ToTerminal;
                        manualSearchDetails.AirSegment6Class = objAirSearch.FareLocations[5].Segment;
                        manualSearchDetails.TemplateType = objAirSearch.TemplateType;
                        manualSearchDetails.DoNotPrintTicketNumber = objAirSearch.DoNotPrintTicketNumber;
                        if (objAirSearch.AirlineCodeList != null && objAirSearch.AirlineCodeList.Count() > 0)
                        {
                            manualSearchDetails.AirlineCodeList = string.Join(",", objAirSearch.AirlineCodeList);
                        }
                        if (objAirSearch.SupplierList != null && objAirSearch.SupplierList.Count() > 0)
                        {
                            manualSearchDetails.SupplierList = string.Join(",", objAirSearch.SupplierList);
                        }
                        // The manual flight list is joined the same comma-separated way and left
                        // unset when it is null or empty.
                        if (objAirSearch.ManualFlightList != null && objAirSearch.ManualFlightList.Count() > 0)
                        {
                            manualSearchDetails.ManualFlightList = string.Join(",", objAirSearch.ManualFlightList);
                        }
                        manualSearchDetails.AllowedBookingDays = objAirSearch.AllowedBookingDays;
                        // Booking window, cancellation timeline, passenger-info days and the
                        // utilized PNR and amount are copied as given, with no range checks.
                        manualSearchDetails.CancellationTimeline = objAirSearch.CancellationTimeline;
                        manualSearchDetails.RequiredPassengerInfoDays = objAirSearch.RequiredPassengerInfoDays;
                        manualSearchDetails.UtilizedPNR = objAirSearch.UtilizedPNR;
                        manualSearchDetails.UtilizedAmount = objAirSearch.UtilizedAmount;

                        manualSearchDetails.NewPNR = objAirSearch.NewPNR;
                        manualSearchDetails.SplitPNR = objAirSearch.SplitPNR;
                        // IsPublish is stored here and read again after the commit to decide
                        // whether the back-office steps run.
                        manualSearchDetails.IsPublish = objAirSearch.IsPublish;
                        // passengerIndex follows the position in PaxType, not the number of rows
                        // kept. Position 0 is typed from ADTPaxType, position 1 from ChildPaxType
                        // and position 2 as INF, and each row's fares are read from that same
                        // position.
                        int passengerIndex = 0;
                        TemplatePaxDetails templatePaxDetails;
                        foreach (PaxType objPaxType in objAirSearch.PaxType)
                        {
                            templatePaxDetails = new TemplatePaxDetails();
                            if (passengerIndex == 0)
                            {
                                templatePaxDetails.BaseFare = objAirSearch.PaxType[0].BaseFare;
                                // The adult and child types come from the entry's own enum value
                                // converted to text, while position 2 always gets the fixed INF
                                // name.
                                templatePaxDetails.Type = objPaxType.ADTPaxType.ToString();
                                templatePaxDetails.Tax = objAirSearch.PaxType[0].Tax;
                                templatePaxDetails.Penalty = objAirSearch.PaxType[0].Penalty;

                            }
                            else if (passengerIndex == 1)
                            {
                                templatePaxDetails.BaseFare = objAirSearch.PaxType[1].BaseFare;
                                templatePaxDetails.Type = objPaxType.ChildPaxType.ToString();
                                templatePaxDetails.Tax = objAirSearch.PaxType[1].Tax;
                                templatePaxDetails.Penalty = objAirSearch.PaxType[1].Penalty;
                            }
                            else if (passengerIndex == 2)
                            {
                                templatePaxDetails.BaseFare = objAirSearch.PaxType[2].BaseFare;
                                templatePaxDetails.Type = En_PaxType.INF.ToString();
                                templatePaxDetails.Tax = objAirSearch.PaxType[2].Tax;
                                templatePaxDetails.Penalty = objAirSearch.PaxType[2].Penalty;
                            }

                            passengerIndex++;
                            // A row is kept only when that passenger type has a BaseFare, but the
                            // index still advances. So if the child entry has no fare, the list
                            // holds the adult and infant rows and both keep their correct types.
                            if (objPaxType.BaseFare.HasValue)
                            {
                                listTemplatePaxDetails.Add(templatePaxDetails);
                            }
                        }

                        // A new template starts active, is marked as a template and gets the
                        // NonMAC booking type.
                        manualSearchDetails.IsTemplateActive = true;

                        manualSearchDetails.IsTemplate = true;
                        // SearchDate keeps only today's date, while the two creation stamps below
                        // keep the full local date and time.
                        manualSearchDetails.SearchDate = DateTime.Today.Date;
                        manualSearchDetails.CreatedDateTime = DateTime.Now;
                        manualSearchDetails.BookingType = En_BookingType.NonMAC.ToString();
                        manualSearchDetails.CreatedOn = DateTime.Now;
                        // The creator is recorded as the current HTTP user's identity name, and
                        // the IP address comes from Utility.GetClientIPAddress.
                        manualSearchDetails.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                        manualSearchDetails.CreatedIPAddress = Utility.GetClientIPAddress();

                        // The header is added before the fare rows so that each fare row can
                        // reference it in the same save.
                        db.ManualSearchDetails.Add(manualSearchDetails);
                        foreach (TemplatePaxDetails item in listTemplatePaxDetails)
                        {
                            // If ManualSearchId is generated by the database, it is not known yet
                            // at this point. Setting the Search navigation lets EF Core fill
                            // SearchId with the real key when both rows are inserted by the same
                            // SaveChanges.
                            item.SearchId = manualSearchDetails.ManualSearchId;
                            item.Search = manualSearchDetails;
                            db.TemplatePaxDetails.Add(item);
                        }


                        // SaveChanges inserts the header and fare rows, and Commit makes them
                        // permanent. The back-office steps below run after the commit, so a
                        // failure there leaves the template saved but without its reference
                        // numbers.
                        db.SaveChanges();
                        transaction.Commit();
                    }
                }

                // The back-office calls need the saved row's key, so they run only when
                // ManualSearchId is above zero.
                if (manualSearchDetails.ManualSearchId > 0)
                {
                    // A null or false IsPublish skips every back-office step.
                    if (manualSearchDetails.IsPublish != null)
                    {
                        if (manualSearchDetails.IsPublish.Value)
                        {
                            // Back-office calls are made only when the provider setting equals
                            // "STFS". With any other value, the saved template is left as it is.
                            if (Shared.Value("BackOffice_Provider") == "STFS")
                            {
                                //Insert In STFS other perches
                                string STFSOtherPurchaseEnterNo = BackOfficeBL.A2AOtherPurcaseInSTFS(manualSearchDetails.ManualSearchId);
                                // The returned number is written onto a freshly loaded copy of the
                                // row through a new context. Update marks every property as
                                // modified, so the whole row is written back with that copy's
                                // values plus the new number.
                                ManualSearchDetails objManualSearchDetails = FetchManualSearchIdById(manualSearchDetails.ManualSearchId);
                                using (STPEntities db = new STPEntities())
                                {
                                    objManualSearchDetails.OtherPurchaseEnterNo = STFSOtherPurchaseEnterNo;
                                    db.ManualSearchDetails.Update(objManualSearchDetails);
                                    db.SaveChanges();
                                }
                                // Split-PNR handling runs only when SplitPNR holds true; null and
                                // false both skip it.
                                if (manualSearchDetails.SplitPNR != null)
                                {
                                    if (manualSearchDetails.SplitPNR.Value)
                                    {
                                        // This check reads the in-memory entity built above, not
                                        // the row loaded from the database.
                                        if (string.IsNullOrEmpty(manualSearchDetails.SplitPNREnterNo))
                                        {
                                            // The split-PNR call uses the same saved key and is
                                            // made only after the other-purchase number has been
                                            // stored.
                                            string STFSSplitPNREnterNo = BackOfficeBL.A2ASplitPNRInSTFS(manualSearchDetails.ManualSearchId);
                                            // The row is loaded again, so the copy being updated
                                            // is read after the OtherPurchaseEnterNo update above.
                                            objManualSearchDetails = FetchManualSearchIdById(manualSearchDetails.ManualSearchId);
                                            using (STPEntities db = new STPEntities())
                                            {
                                                objManualSearchDetails.SplitPNREnterNo = STFSSplitPNREnterNo;
                                                db.ManualSearchDetails.Update(objManualSearchDetails);
                                                db.SaveChanges();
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
                // Database errors from SaveChanges arrive wrapped in DbUpdateException, so the
                // inner exception's message is logged when present, giving the underlying cause
                // rather than the wrapper's text.
                string message = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                // The session's IsManualSearch value is set to "false", and the error is logged
                // under the Admin module as a ProductFetch error. The exception is not rethrown,
                // so the caller returns normally.
                HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.IsManualSearch.ToString(), "false");
                ErrorLogBL.LogError(En_STP_Module.Admin, En_ErrorType.ProductFetch, message, true, ex);
            }

        }
    }
}
