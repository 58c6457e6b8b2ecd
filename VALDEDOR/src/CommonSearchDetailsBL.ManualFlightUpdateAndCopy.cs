/*
 * Updates a stored manual flight template from an edited search request, clones a template onto a
 * list of new departure dates, and adds resale rows. UpdateNewManualFlight loads the row by id and
 * copies onto it the header fields, six flight segments and the per-passenger fares from the
 * request. It then swaps the template's passenger rows and saves everything in one call, and for
 * published templates under the STFS back office it stores back-office entry numbers in later,
 * separate saves. CopyManualFlight reloads the source row and its passenger rows for every date
 * and inserts them again as a new template with shifted dates. UpdateNewManualFlight and
 * CopyManualFlight log failures and do not rethrow them.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    public static partial class CommonSearchDetailsBL
    {
        /// <summary>
        /// Writes the edited request back onto the existing ManualSearchDetails row named by
        /// objAirSearch.ManualSearchId. FareLocations must hold at least six entries, because
        /// indexes 0 to 5 are read without a length check. Fields not assigned here keep the values
        /// loaded from the database.
        /// </summary>
        public static void UpdateNewManualFlight(AirSearch objAirSearch)
        {
            // Anything thrown in here, including from the back-office calls, ends in the catch at
            // the bottom. A failure after the first SaveChanges leaves the template update
            // committed.
            try
            {
                #region Variable Declaration

                ManualSearchDetails objNewManualSearch = new ManualSearchDetails();
                #endregion Variable Declaration

                using (STPEntities objEntity = new STPEntities())
                {
                    // The caller must pass the id of an existing row. SingleOrDefault returns null
                    // when there is no match.
                    objNewManualSearch = objEntity.ManualSearchDetails.Where(c => c.ManualSearchId == objAirSearch.ManualSearchId).SingleOrDefault();
                    TemplatePaxDetails objPaxDetails = new TemplatePaxDetails();
                    // Collects the passenger fare rows built from the request. Further down they
                    // replace whatever passenger rows are stored for this template.
                    List<TemplatePaxDetails> lstPaxDetails = new List<TemplatePaxDetails>();
                    List<TemplatePaxDetails> lstOldPaxDetails = new List<TemplatePaxDetails>();
                    objEntity.ManualSearchDetails.Attach(objNewManualSearch);

                    // Cost, credit, penalty, unsold ticket, group, lock, remark and agency values
                    // are copied only for A2A templates. Other template types leave the stored
                    // values as they are.
                    if (objAirSearch.TemplateType == "A2A")
                    {
                        objNewManualSearch.TotalCost = objAirSearch.TotalCost;
                        objNewManualSearch.CreditAmount = objAirSearch.CreditAmount;
                        objNewManualSearch.PenaltyCharges = objAirSearch.PenaltyCharges;
                        objNewManualSearch.UnsoldTickets = objAirSearch.UnsoldTickets;
                        objNewManualSearch.ManualTemplateGroupID = objAirSearch.ManualTemplateGroupID;
                        objNewManualSearch.Lock = objAirSearch.Lock;
                        objNewManualSearch.Remark = objAirSearch.Remark;
                        objNewManualSearch.CorporateAgencyGroupId = objAirSearch.CorporateAgencyGroupId;
                        objNewManualSearch.RoundTrip = true;
                        // FD becomes the 1-based position of the first fare location whose
                        // ManualFD is true. For example, if only FareLocations[2] is flagged, FD
                        // is 3. If none of the six is flagged, FD keeps its stored value.
                        if (objAirSearch.FareLocations[0].ManualFD == true)
                        {
                            objNewManualSearch.FD = 1;
                        }
                        else if (objAirSearch.FareLocations[1].ManualFD == true)
                        {
                            objNewManualSearch.FD = 2;
                        }
                        else if (objAirSearch.FareLocations[2].ManualFD == true)
                        {
                            objNewManualSearch.FD = 3;
                        }
                        else if (objAirSearch.FareLocations[3].ManualFD == true)
                        {
                            objNewManualSearch.FD = 4;
                        }
                        else if (objAirSearch.FareLocations[4].ManualFD == true)
                        {
                            objNewManualSearch.FD = 5;
                        }
                        else if (objAirSearch.FareLocations[5].ManualFD == true)
                        {
                            objNewManualSearch.FD = 6;
                        }

                    }
                    else
                    {
                        // For other template types, FD comes from the stop count instead:
                        // NoOfStops 2 gives FD 3.
                        objNewManualSearch.FD = objAirSearch.NoOfStops + 1;
                    }

                    objNewManualSearch.TemplateName = objAirSearch.ManualSearch;
                    objNewManualSearch.PNRNo = objAirSearch.ManualPNRNo;
                    // The master PNR is taken only from the first fare location. The other
                    // segments' MasterPNRNo values are not read.
                    objNewManualSearch.MasterPNRNo = objAirSearch.FareLocations[0].MasterPNRNo;
                    // A null value converts to 0 here.
                    objNewManualSearch.MaxPax = Convert.ToInt32(objAirSearch.ManualMaxPax);
                    objNewManualSearch.NoOfStops = objAirSearch.NoOfStops;
                    if (!string.IsNullOrEmpty(objAirSearch.FareLocations[0].AirLine))
                    {
                        string strAirLine = objAirSearch.FareLocations[0].AirLine;
                        // Keeps only the text between the first "(" and the next ")". For example,
                        // "Some Air (XY)" is cut to "XY)" and then to "XY". Text without both
                        // brackets is stored as it stands.
                        if (strAirLine.Contains("(") && strAirLine.Contains(")"))
                        {
                            strAirLine = strAirLine.Substring(strAirLine.IndexOf("(") + 1);
                            strAirLine = strAirLine.Substring(0, strAirLine.IndexOf(")"));
                        }
                        objNewManualSearch.AirSegment1AirLine = strAirLine;
                    }
                    else
                    {
                        // Only the first segment clears its airline when the input is empty.
                        // Segments 2 to 6 skip the assignment and keep their stored airline.
                        objNewManualSearch.AirSegment1AirLine = null;
                    }
                    objNewManualSearch.AirFromCity1 = objAirSearch.FareLocations[0].DepartureLocation;
                    objNewManualSearch.AirToCity1 = objAirSearch.FareLocations[0].ArrivalLocation;
                    // The date is copied when it is null or holds a real value. Only
                    // default(DateTime) is ignored, which leaves the stored date unchanged.
                    if (objAirSearch.FareLocations[0].DepartureOn == null || objAirSearch.FareLocations[0].DepartureOn != default(DateTime))
                    {
                        objNewManualSearch.DepartureDate1 = objAirSearch.FareLocations[0].DepartureOn;
                    }
                    if (objAirSearch.FareLocations[0].ArrivalDate == null || objAirSearch.FareLocations[0].ArrivalDate != default(DateTime))
                    {
                        objNewManualSearch.ArrivalDate1 = objAirSearch.FareLocations[0].ArrivalDate;
                    }


                    objNewManualSearch.Duration1 = objAirSearch.FareLocations[0].DurationMins;
                    objNewManualSearch.FlightNo1 = objAirSearch.FareLocations[0].FlightNo;
                    objNewManualSearch.ResBookDesigCode1 = objAirSearch.FareLocations[0].ResBookDesigCode;
                    objNewManualSearch.Baggage1 = objAirSearch.FareLocations[0].Baggage;
                    objNewManualSearch.FromTerminal1 = objAirSearch.FareLocations[0].FromTerminal;
                    objNewManualSearch.ToTerminal1 = objAirSearch.FareLocations[0].ToTerminal;

                    // Filter templates carry the first segment's times as separate hour and minute
                    // parts, joined with a colon as they stand; for example, "09" and "30" give
                    // "09:30". This code adds no padding. Filter templates also take their class
                    // from SegmentNew instead of Segment.
                    if (objAirSearch.TemplateType == "FilterTemplate")
                    {
                        objNewManualSearch.DepartureTime1 = objAirSearch.FareLocations[0].Hrs + ":" + objAirSearch.FareLocations[0].Mins;
                        objNewManualSearch.ArrivalTime1 = objAirSearch.FareLocations[0].ArrivalHrsNew + ":" + objAirSearch.FareLocations[0].ArrivalMinsNew;
                        objNewManualSearch.AirSegment1Class = objAirSearch.FareLocations[0].SegmentNew;
                    }
                    else
                    {
                        objNewManualSearch.AirSegment1Class = objAirSearch.FareLocations[0].Segment;
                    }

                    // Segment 2 follows the same steps as segment 1, except that an empty airline
                    // keeps the stored airline instead of clearing it.
                    if (!string.IsNullOrEmpty(objAirSearch.FareLocations[1].AirLine))
                    {
                        string strAirLine = objAirSearch.FareLocations[1].AirLine;
                        if (strAirLine.Contains("(") && strAirLine.Contains(")"))
                        {
                            strAirLine = strAirLine.Substring(strAirLine.IndexOf("(") + 1);
                            strAirLine = strAirLine.Substring(0, strAirLine.IndexOf(")"));
                        }
                        objNewManualSearch.AirSegment2AirLine = strAirLine;
                    }
                    objNewManualSearch.AirFromCity2 = objAirSearch.FareLocations[1].DepartureLocation;
                    objNewManualSearch.AirToCity2 = objAirSearch.FareLocations[1].ArrivalLocation;

                    if (objAirSearch.FareLocations[1].DepartureOn == null || objAirSearch.FareLocations[1].DepartureOn != default(DateTime))
                    {
                        objNewManualSearch.DepartureDate2 = objAirSearch.FareLocations[1].DepartureOn;
                    }
                    if (objAirSearch.FareLocations[1].ArrivalDate == null || objAirSearch.FareLocations[1].ArrivalDate != default(DateTime))
                    {
                        objNewManualSearch.ArrivalDate2 = objAirSearch.FareLocations[1].ArrivalDate;
                    }

                    objNewManualSearch.Duration2 = objAirSearch.FareLocations[1].DurationMins;
                    objNewManualSearch.FlightNo2 = objAirSearch.FareLocations[1].FlightNo;
                    objNewManualSearch.ResBookDesigCode2 = objAirSearch.FareLocations[1].ResBookDesigCode;
                    objNewManualSearch.Baggage2 = objAirSearch.FareLocations[1].Baggage;
                    objNewManualSearch.FromTerminal2 = objAirSearch.FareLocations[1].FromTerminal;
                    objNewManualSearch.ToTerminal2 = objAirSearch.FareLocations[1].ToTerminal;
                    // Segments 2 to 6 always take their class from Segment, whatever the template
                    // type.
                    objNewManualSearch.AirSegment2Class = objAirSearch.FareLocations[1].Segment;

                    // Segment 3 is mapped from FareLocations[2] with the same bracket stripping
                    // and date rule.
                    if (!string.IsNullOrEmpty(objAirSearch.FareLocations[2].AirLine))
                    {
                        string strAirLine = objAirSearch.FareLocations[2].AirLine;
                        if (strAirLine.Contains("(") && strAirLine.Contains(")"))
                        {
                            strAirLine = strAirLine.Substring(strAirLine.IndexOf("(") + 1);
                            strAirLine = strAirLine.Substring(0, strAirLine.IndexOf(")"));
                        }
                        objNewManualSearch.AirSegment3AirLine = strAirLine;
                    }
                    objNewManualSearch.AirFromCity3 = objAirSearch.FareLocations[2].DepartureLocation;
                    objNewManualSearch.AirToCity3 = objAirSearch.FareLocations[2].ArrivalLocation;

                    if (objAirSearch.FareLocations[2].DepartureOn == null || objAirSearch.FareLocations[2].DepartureOn != default(DateTime))
                    {
                        objNewManualSearch.DepartureDate3 = objAirSearch.FareLocations[2].DepartureOn;
                    }
                    if (objAirSearch.FareLocations[2].ArrivalDate == null || objAirSearch.FareLocations[2].ArrivalDate != default(DateTime))
                    {
                        objNewManualSearch.ArrivalDate3 = objAirSearch.FareLocations[2].ArrivalDate;
                    }


                    objNewManualSearch.Duration3 = objAirSearch.FareLocations[2].DurationMins;
                    objNewManualSearch.FlightNo3 = objAirSearch.FareLocations[2].FlightNo;
                    objNewManualSearch.ResBookDesigCode3 = objAirSearch.FareLocations[2].ResBookDesigCode;
                    objNewManualSearch.Baggage3 = objAirSearch.FareLocations[2].Baggage;
                    objNewManualSearch.FromTerminal3 = objAirSearch.FareLocations[2].FromTerminal;
                    objNewManualSearch.ToTerminal3 = objAirSearch.FareLocations[2].ToTerminal;
                    objNewManualSearch.AirSegment3Class = objAirSearch.FareLocations[2].Segment;

                    // Segment 4 is mapped from FareLocations[3] with the same steps.
                    if (!string.IsNullOrEmpty(objAirSearch.FareLocations[3].AirLine))
                    {
                        string strAirLine = objAirSearch.FareLocations[3].AirLine;
                        if (strAirLine.Contains("(") && strAirLine.Contains(")"))
                        {
                            strAirLine = strAirLine.Substring(strAirLine.IndexOf("(") + 1);
                            strAirLine = strAirLine.Substring(0, strAirLine.IndexOf(")"));
                        }
                        objNewManualSearch.AirSegment4AirLine = strAirLine;
                    }
                    objNewManualSearch.AirFromCity4 = objAirSearch.FareLocations[3].DepartureLocation;
                    objNewManualSearch.AirToCity4 = objAirSearch.FareLocations[3].ArrivalLocation;
                    if (objAirSearch.FareLocations[3].DepartureOn == null || objAirSearch.FareLocations[3].DepartureOn != default(DateTime))
                    {
                        objNewManualSearch.DepartureDate4 = objAirSearch.FareLocations[3].DepartureOn;
                    }
                    if (objAirSearch.FareLocations[3].ArrivalDate == null || objAirSearch.FareLocations[3].ArrivalDate != default(DateTime))
                    {
                        objNewManualSearch.ArrivalDate4 = objAirSearch.FareLocations[3].ArrivalDate;
                    }

                    objNewManualSearch.Duration4 = objAirSearch.FareLocations[3].DurationMins;
                    objNewManualSearch.FlightNo4 = objAirSearch.FareLocations[3].FlightNo;
                    objNewManualSearch.ResBookDesigCode4 = objAirSearch.FareLocations[3].ResBookDesigCode;
                    objNewManualSearch.Baggage4 = objAirSearch.FareLocations[3].Baggage;
                    objNewManualSearch.FromTerminal4 = objAirSearch.FareLocations[3].FromTerminal;
                    objNewManualSearch.ToTerminal4 = objAirSearch.FareLocations[3].ToTerminal;
                    objNewManualSearch.AirSegment4Class = objAirSearch.FareLocations[3].Segment;

                    // Segment 5 is mapped from FareLocations[4] with the same steps.
                    if (!string.IsNullOrEmpty(objAirSearch.FareLocations[4].AirLine))
                    {
                        string strAirLine = objAirSearch.FareLocations[4].AirLine;
                        if (strAirLine.Contains("(") && strAirLine.Contains(")"))
                        {
                            strAirLine = strAirLine.Substring(strAirLine.IndexOf("(") + 1);
                            strAirLine = strAirLine.Substring(0, strAirLine.IndexOf(")"));
                        }
                        objNewManualSearch.AirSegment5AirLine = strAirLine;
                    }
                    objNewManualSearch.AirFromCity5 = objAirSearch.FareLocations[4].DepartureLocation;
                    objNewManualSearch.AirToCity5 = objAirSearch.FareLocations[4].ArrivalLocation;
                    if (objAirSearch.FareLocations[4].DepartureOn == null || objAirSearch.FareLocations[4].DepartureOn != default(DateTime))
                    {
                        objNewManualSearch.DepartureDate5 = objAirSearch.FareLocations[4].DepartureOn;
                    }
                    if (objAirSearch.FareLocations[4].ArrivalDate == null || objAirSearch.FareLocations[4].ArrivalDate != default(DateTime))
                    {
                        objNewManualSearch.ArrivalDate5 = objAirSearch.FareLocations[4].ArrivalDate;
                    }
                    objNewManualSearch.Duration5 = objAirSearch.FareLocations[4].DurationMins;
                    objNewManualSearch.FlightNo5 = objAirSearch.FareLocations[4].FlightNo;
                    objNewManualSearch.ResBookDesigCode5 = objAirSearch.FareLocations[4].ResBookDesigCode;
                    objNewManualSearch.Baggage5 = objAirSearch.FareLocations[4].Baggage;
                    objNewManualSearch.FromTerminal5 = objAirSearch.FareLocations[4].FromTerminal;
                    objNewManualSearch.ToTerminal5 = objAirSearch.FareLocations[4].ToTerminal;
                    objNewManualSearch.AirSegment5Class = objAirSearch.FareLocations[4].Segment;

                    // Segment 6 is mapped from FareLocations[5] with the same steps.
                    if (!string.IsNullOrEmpty(objAirSearch.FareLocations[5].AirLine))
                    {
                        string strAirLine = objAirSearch.FareLocations[5].AirLine;
                        if (strAirLine.Contains("(") && strAirLine.Contains(")"))
                        {
                            strAirLine = strAirLine.Substring(strAirLine.IndexOf("(") + 1);
                            strAirLine = strAirLine.Substring(0, strAirLine.IndexOf(")"));
                        }
                        objNewManualSearch.AirSegment6AirLine = strAirLine;
                    }
                    objNewManualSearch.AirFromCity6 = objAirSearch.FareLocations[5].DepartureLocation;
                    objNewManualSearch.AirToCity6 = objAirSearch.FareLocations[5].ArrivalLocation;
                    if (objAirSearch.FareLocations[5].DepartureOn == null || objAirSearch.FareLocations[5].DepartureOn != default(DateTime))
                    {
                        objNewManualSearch.DepartureDate6 = objAirSearch.FareLocations[5].DepartureOn;
                    }
                    if (objAirSearch.FareLocations[5].ArrivalDate == null || objAirSearch.FareLocations[5].ArrivalDate != default(DateTime))
                    {
                        objNewManualSearch.ArrivalDate6 = objAirSearch.FareLocations[5].ArrivalDate;
                    }



                    objNewManualSearch.Duration6 = objAirSearch.FareLocations[5].DurationMins;
                    objNewManualSearch.FlightNo6 = objAirSearch.FareLocations[5].FlightNo;
                    objNewManualSearch.ResBookDesigCode6 = objAirSearch.FareLocations[5].ResBookDesigCode;
                    objNewManualSearch.Baggage6 = objAirSearch.FareLocations[5].Baggage;
                    objNewManualSearch.FromTerminal6 = objAirSearch.FareLocations[5].FromTerminal;
                    objNewManualSearch.ToTerminal6 = objAirSearch.FareLocations[5].ToTerminal;
                    objNewManualSearch.AirSegment6Class = objAirSearch.FareLocations[5].Segment;
                    objNewManualSearch.Supplier = objAirSearch.ManualSupplier;
                    objNewManualSearch.Strikethrough_Amount = objAirSearch.Strikethrough_Amount;
                    objNewManualSearch.IsDisableServiceFee = objAirSearch.IsDisableServiceFee;
                    objNewManualSearch.TemplateType = objAirSearch.TemplateType;
                    objNewManualSearch.IsVisibleForPackage = objAirSearch.IsVisibleForPackage;
                    objNewManualSearch.DoNotPrintTicketNumber = objAirSearch.DoNotPrintTicketNumber;
                    // The list is stored as one comma-separated string: for example, ["EK","QR"]
                    // becomes "EK,QR". A null or empty list stores null rather than an empty
                    // string.
                    if (objAirSearch.AirlineCodeList != null && objAirSearch.AirlineCodeList.Count() > 0)
                    {
                        objNewManualSearch.AirlineCodeList = String.Join(",", objAirSearch.AirlineCodeList);
                    }
                    else
                    {
                        objNewManualSearch.AirlineCodeList = null;
                    }
                    // The supplier list is stored the same way: joined with commas, or null when
                    // there is nothing to join.
                    if (objAirSearch.SupplierList != null && objAirSearch.SupplierList.Count() > 0)
                    {
                        objNewManualSearch.SupplierList = String.Join(",", objAirSearch.SupplierList);
                    }
                    else
                    {
                        objNewManualSearch.SupplierList = null;
                    }
                    // The manual flight list follows the same rule.
                    if (objAirSearch.ManualFlightList != null && objAirSearch.ManualFlightList.Count() > 0)
                    {
                        objNewManualSearch.ManualFlightList = String.Join(",", objAirSearch.ManualFlightList);
                    }
                    else
                    {
                        objNewManualSearch.ManualFlightList = null;
                    }

                    objNewManualSearch.AllowedBookingDays = objAirSearch.AllowedBookingDays;

                    //AIR-25103 Add New Column Cancellation Timeline
                    objNewManualSearch.CancellationTimeline = objAirSearch.CancellationTimeline;
                    //AIR-26936 Add New Column Required PassengerInfo Days
                    objNewManualSearch.RequiredPassengerInfoDays = objAirSearch.RequiredPassengerInfoDays;

                    // These values are copied as given. SplitPNR and IsPublish are read again
                    // after the save to decide the back-office steps.
                    objNewManualSearch.UtilizedPNR = objAirSearch.UtilizedPNR;
                    objNewManualSearch.UtilizedAmount = objAirSearch.UtilizedAmount;
                    objNewManualSearch.NewPNR = objAirSearch.NewPNR;
                    objNewManualSearch.SplitPNR = objAirSearch.SplitPNR;
                    objNewManualSearch.IsPublish = objAirSearch.IsPublish;

                    // The position in PaxType, not a field of the entry, decides the passenger
                    // type. Entry 0 is adult, entry 1 is child and entry 2 is infant. Any later
                    // entry yields a row with no type or fares.
                    int counter = 0;
                    foreach (PaxType objPaxType in objAirSearch.PaxType)
                    {
                        objPaxDetails = new TemplatePaxDetails();


                        // PaxType[0] here is the same entry as objPaxType, since counter follows
                        // the loop position.
                        if (counter == 0)
                        {
                            objPaxDetails.BaseFare = objAirSearch.PaxType[0].BaseFare;
                            objPaxDetails.Type = objPaxType.ADTPaxType.ToString();
                            objPaxDetails.Tax = objAirSearch.PaxType[0].Tax;
                            objPaxDetails.Penalty = objAirSearch.PaxType[0].Penalty;

                        }
                        else if (counter == 1)
                        {
                            objPaxDetails.BaseFare = objAirSearch.PaxType[1].BaseFare;
                            objPaxDetails.Type = objPaxType.ChildPaxType.ToString();
                            objPaxDetails.Tax = objAirSearch.PaxType[1].Tax;
                            objPaxDetails.Penalty = objAirSearch.PaxType[1].Penalty;
                        }
                        else if (counter == 2)
                        {
                            objPaxDetails.BaseFare = objAirSearch.PaxType[2].BaseFare;
                            // The infant type comes from the enum, while the adult and child types
                            // are read from the entry itself.
                            objPaxDetails.Type = En_PaxType.INF.ToString();
                            objPaxDetails.Tax = objAirSearch.PaxType[2].Tax;
                            objPaxDetails.Penalty = objAirSearch.PaxType[2].Penalty;
                        }
                        // The counter advances even when the entry is skipped below, so a missing
                        // child fare does not shift the infant into the child slot.
                        counter++;
                        // Entries without a base fare produce no passenger row. A template can
                        // therefore end up with fewer than three rows.
                        if (objPaxType.BaseFare != null)
                        {
                            lstPaxDetails.Add(objPaxDetails);
                        }


                    }
                    // Every saved template is marked as a manual booking. The audit fields need a
                    // current HTTP context with a signed-in user.
                    objNewManualSearch.BookingType = En_BookingType.Manual.ToString();
                    objNewManualSearch.ModifiedOn = DateTime.Now;
                    objNewManualSearch.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objNewManualSearch.ModifiedIPAddress = Utility.GetClientIPAddress();
                    // Update marks the whole row as modified, so every column is written back,
                    // including those this method left at their loaded values.
                    objEntity.ManualSearchDetails.Update(objNewManualSearch);

                    // Existing passenger rows are loaded so they can be replaced rather than
                    // merged. When there are none, the new rows are simply added.
                    lstOldPaxDetails = objEntity.TemplatePaxDetails.Where(c => c.SearchId == objAirSearch.ManualSearchId).ToList();
                    if (lstOldPaxDetails.Count() == 0)
                    {
                        foreach (TemplatePaxDetails paxtype in lstPaxDetails)
                        {
                            paxtype.SearchId = objNewManualSearch.ManualSearchId;
                            // Setting the navigation as well as the key ties each new row to the
                            // tracked template entity for the save.
                            paxtype.Search = objNewManualSearch;
                            objEntity.TemplatePaxDetails.Add(paxtype);
                        }
                    }
                    else
                    {
                        foreach (TemplatePaxDetails paxtype1 in lstOldPaxDetails)
                        {
                            // The old rows are removed before the new ones are added. Both changes
                            // are committed by the single SaveChanges below, together with the
                            // template update.
                            objEntity.TemplatePaxDetails.Remove(paxtype1);
                        }
                        foreach (TemplatePaxDetails paxtype in lstPaxDetails)
                        {
                            paxtype.SearchId = objNewManualSearch.ManualSearchId;
                            paxtype.Search = objNewManualSearch;
                            objEntity.TemplatePaxDetails.Add(paxtype);
                        }
                    }
                    // One save commits the template changes and the passenger row swap together.
                    objEntity.SaveChanges();
                }

                //A2A other purchase entry in STFS in order to generate balance correctly
                if (objNewManualSearch.ManualSearchId > 0)
                {
                    // The back-office steps run only for published templates when the configured
                    // back-office provider is STFS. A null IsPublish skips them.
                    if (objNewManualSearch.IsPublish != null)
                    {
                        if (objNewManualSearch.IsPublish.Value && ObbeMex.Shared.Value("BackOffice_Provider") == "STFS")
                        {
                            // The entry number is created only once. This method never assigns
                            // OtherPurchaseEnterNo, so the value checked here is the one loaded at
                            // the start, and later updates skip this call.
                            if (string.IsNullOrEmpty(objNewManualSearch.OtherPurchaseEnterNo))
                            {
                                string strOtherPurchase = BackOffice.BackOfficeBL.A2AOtherPurcaseInSTFS(objNewManualSearch.ManualSearchId);//To add other purchase entry for A2A template so that we can generate balance
                                // The row is fetched again and saved in a new context, because the
                                // context that loaded objNewManualSearch has been disposed.
                                ManualSearchDetails objUpdateEnterNo = FetchManualSearchIdById(objNewManualSearch.ManualSearchId);
                                using (STPEntities objEntity = new STPEntities())
                                {
                                    objUpdateEnterNo.OtherPurchaseEnterNo = strOtherPurchase;
                                    objEntity.ManualSearchDetails.Update(objUpdateEnterNo);
                                    objEntity.SaveChanges();
                                }
                            }
                            // For split-PNR templates, a second back-office entry is created the
                            // same once-only way, guarded by SplitPNREnterNo.
                            if (objNewManualSearch.SplitPNR != null)
                            {
                                if (objNewManualSearch.SplitPNR.Value)
                                {
                                    if (string.IsNullOrEmpty(objNewManualSearch.SplitPNREnterNo))
                                    {
                                        string strOtherPurchaseForSplitPNR = BackOffice.BackOfficeBL.A2ASplitPNRInSTFS(objNewManualSearch.ManualSearchId);//To add other purchase entry for A2A template so that we can generate balance
                                        ManualSearchDetails objUpdateEnterNo = FetchManualSearchIdById(objNewManualSearch.ManualSearchId);
                                        using (STPEntities objEntity = new STPEntities())
                                        {
                                            objUpdateEnterNo.SplitPNREnterNo = strOtherPurchaseForSplitPNR;
                                            objEntity.ManualSearchDetails.Update(objUpdateEnterNo);
                                            objEntity.SaveChanges();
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
                string strException;
                // The inner exception's message is preferred when there is one.
                strException = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                // Sets the OBVATO_Exception session flag to "false" and logs the error as
                // critical. Nothing is rethrown, so the caller gets no sign of the failure.
                HttpContextHelper.Current.Session.SetString(En_Session.OBVATO_Exception.ToString(), "false");
                ErrorLogBL.LogError(En_STP_Module.BookNow_Clsass, En_ErrorType.Critical_Error, strException, true, ex);
            }
        }

        /// <summary>
        /// Creates one new template per entry in dateTimes, each a copy of the template SearchId
        /// and its passenger rows, departing on that date. An empty list creates nothing. Every
        /// copy is saved on its own, so a failure midway keeps the copies already saved.
        /// </summary>
        public static void CopyManualFlight(List<DateTime> dateTimes, int SearchId)
        {
            try
            {
                #region Variable Declaration
                ManualSearchDetails objManualSearch = new ManualSearchDetails();
                List<TemplatePaxDetails> lstTemplatePaxDetails = new List<TemplatePaxDetails>();
                #endregion Variable Declaration
                // This counter numbers the copies from 1. It goes into both the new name and the
                // PNR, so the second date yields a template named like "Name-2".
                int iTemplateId = 1;
                foreach (DateTime dt in dateTimes)
                {
                    using (STPEntities objEntity = new STPEntities())
                    {
                        // The source row and its passenger rows are reloaded untracked on every
                        // pass. Each pass changes the loaded objects in place and inserts them, so
                        // reusing them would copy the previous copy.
                        objManualSearch = objEntity.ManualSearchDetails.AsNoTracking().Where(c => c.ManualSearchId == SearchId).FirstOrDefault();
                        lstTemplatePaxDetails = objEntity.TemplatePaxDetails.AsNoTracking().Where(c => c.SearchId == SearchId).ToList();

                        double Diff = (objManualSearch.ArrivalDate1.Value - objManualSearch.DepartureDate1.Value).TotalDays;
                        string newName = objManualSearch.TemplateName + "-" + iTemplateId.ToString();

                        ManualSearchDetails template = new ManualSearchDetails();
                        // template refers to the same object as objManualSearch. Every change
                        // below also changes what objManualSearch returns.
                        template = objManualSearch;
                        // A copy made from an original points at the original. A copy made from a
                        // copy keeps that copy's parent, so all copies point at the same root.
                        // This has to run before the id is cleared below.
                        if (!(objManualSearch.ParentTemplateID.HasValue) || objManualSearch.ParentTemplateID == 0)
                            template.ParentTemplateID = objManualSearch.ManualSearchId;
                        // Resetting the key of the untracked object makes Add insert it as a new
                        // row rather than touch the source.
                        template.ManualSearchId = 0;
                        template.DepartureDate1 = dt;
                        template.ArrivalDate1 = dt.AddDays(Diff);
                        template.PNRNo = objManualSearch.AirFromCity1.Substring(0, 2).ToUpper() + objManualSearch.AirToCity1.Substring(0, 2).ToUpper() + Convert.ToString(objManualSearch.DepartureDate1).Substring(0, 2) + iTemplateId.ToString();
                        template.TemplateName = newName;
                        template.IsTemplateActive = true;
                        template.IsTemplate = true;
                        // The copy gets fresh creation and audit values and is marked active, so
                        // it does not inherit these from the source.
                        template.SearchDate = DateTime.Today.Date;
                        template.CreatedDateTime = DateTime.Now;
                        template.BookingType = En_BookingType.Manual.ToString();
                        template.CreatedOn = DateTime.Now;
                        template.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                        template.CreatedIPAddress = Utility.GetClientIPAddress();

                        objEntity.ManualSearchDetails.Add(template);

                        foreach (TemplatePaxDetails paxtype in lstTemplatePaxDetails)
                        {
                            TemplatePaxDetails objTemplatePax = new TemplatePaxDetails();
                            // The loaded passenger row itself is reused. Clearing its key makes it
                            // insert as a new row.
                            objTemplatePax = paxtype;
                            objTemplatePax.TemplatePaxId = 0;
                            // The template's key is still 0 at this point. The navigation set on
                            // the next line links the row to the template, so the real key is
                            // filled in when both are saved.
                            objTemplatePax.SearchId = template.ManualSearchId;
                            objTemplatePax.Search = template;
                            objEntity.TemplatePaxDetails.Add(objTemplatePax);
                        }
                        // One save per date inserts the copied template together with its
                        // passenger rows.
                        objEntity.SaveChanges();
                    }
                    iTemplateId = iTemplateId + 1;

                }

            }
            catch (Exception ex)
            {
                string strException;
                strException = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                // Errors are logged the same way as in UpdateNewManualFlight and swallowed.
                HttpContextHelper.Current.Session.SetString(En_Session.OBVATO_Exception.ToString(), "false");
                ErrorLogBL.LogError(En_STP_Module.BookNow_Clsass, En_ErrorType.Critical_Error, strException, true, ex);
            }


        }

        /// <summary>
        /// Stamps the caller's entity with the creation time, user and IP address, then inserts it
        /// in its own context. After SaveChanges, the entity's generated key is filled in on the
        /// caller's object.
        /// </summary>
        public static void AddReSellFlightInManualSearchDetails(ManualSearchDetails ObjSearchDetails)
        {
            using (STPEntities objEntity = new STPEntities())
            {

                ObjSearchDetails.CreatedOn = DateTime.Now;
                ObjSearchDetails.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                ObjSearchDetails.CreatedIPAddress = Utility.GetClientIPAddress();
                objEntity.ManualSearchDetails.Add(ObjSearchDetails);
                objEntity.SaveChanges();
            }
        }
        /// <summary>
        /// Inserts the given passenger row as it is, with no audit fields and no key handling. The
        /// caller must already have linked it to its search row.
        /// </summary>
        public static void AddReSellFlightInTemplatePaxDetail(TemplatePaxDetails temppaxdetails)
        {
            using (STPEntities objEntity = new STPEntities())
            {
                objEntity.TemplatePaxDetails.Add(temppaxdetails);
                objEntity.SaveChanges();
            }
        }

    }
}
