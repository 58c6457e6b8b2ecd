/*
 * Serves the A2A screens: a template search grid, origin and destination lists, a per-template
 * passenger grid, a booking-detail lookup and a master PNR picker, all read through STPEntities
 * stored procedures and tables. The search and both airport lists are scoped to the corporate
 * agency groups returned by CorporateAgencyGroupBL, and group ids are sent to stored procedures as
 * one '#'-joined string. The two grid methods materialize procedure rows, pass them through
 * GridCommonSettings to get a page and a total count, and wrap them in an anonymous object with
 * paging figures inside a JsonResult. The destination list keeps only templates whose MaxPax still
 * exceeds their count of non-refunded passengers. No state is shared between methods: each call
 * opens and disposes its own context, so they can be called in any order.
 */
using AutoMapper;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;

using VALDEDOR.Air;
using VALDEDOR.A2A;
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.A2A;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;

namespace VALDEDOR
{
    /// <summary>
    /// Holds only static methods, each of which creates and disposes its own STPEntities context;
    /// the stored-procedure calls block on their tasks with .Result rather than awaiting them.
    /// </summary>
    public class A2ABL
    {
        /// <summary>
        /// Logs the requested search, then runs the A2A search procedure for the route, date and
        /// passenger counts, and returns one grid page of matching templates with page count, page
        /// index and total count.
        /// </summary>
        public static JsonResult FetchA2ATemplate(GridSettings grid, string DepartureLocation, string ArrivalLocation, DateTime? DepartureOn, int ADTPaxCount, int CHDPaxCount,int INFPaxCount)
        {
            using (STPEntities db = new STPEntities())
            {

                // The search record is built from the raw arguments and saved before the flight
                // query runs, so every request is logged even if the query later fails.
                A2ASearch _searchA2A = new A2ASearch();
                _searchA2A.DepartureLocation = DepartureLocation;
                _searchA2A.ArrivalLocation = ArrivalLocation;
                // A null DepartureOn is logged as the current time.
                _searchA2A.DepartureDate = DepartureOn == null ? DateTime.Now : (_searchA2A.DepartureDate.ToString("dd-MM-yyyy") == "01-01-0001" ? DateTime.Now : Convert.ToDateTime(DepartureOn));
                _searchA2A.AdultCount = ADTPaxCount;
                _searchA2A.ChildCount = CHDPaxCount;
                _searchA2A.InfantCount = INFPaxCount;
                // A DateTime.MinValue departure is turned into null only after the log record has
                // been filled, so the stored procedure receives null while the logged date is
                // unaffected.
                if(DepartureOn == DateTime.MinValue)
                {
                    DepartureOn = null;
                    
                }

                VALDEDOR.A2A.A2ASearchBL.InsertA2ASearchDetails(_searchA2A);

                var fetchEmployee = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.SessionLogin.ToString());

                // The caller's agency groups decide which templates the procedure may return.
                List<CorporateAgencyGroup> _CorporateAgencyGroup = CorporateAgencyGroupBL.getCorporateAgencyGroupFromCorporateSubAgency();

                List<int> CorporateGroupIds = new List<int>();

                foreach (var item in _CorporateAgencyGroup)
                {
                    CorporateGroupIds.Add(item.GroupID);
                }

                // Group ids are joined with '#', so groups 4 and 9 become "4#9"; with no groups an
                // empty string is sent.
                string corporateGroupIds = CorporateGroupIds.Count() > 0 ? String.Join('#', CorporateGroupIds) : "";

               
                #region Manual Fetch...

                // The procedure result is fully materialized and then filtered in memory: rows
                // with ManualSearchId 0 are dropped before GridCommonSettings sorts and pages them
                // and reports the record count through totalrecords.
                var manualFetch = db.Procedures.sp_SearchA2AFlightAsync(DepartureLocation, ArrivalLocation, DepartureOn, ADTPaxCount, CHDPaxCount, INFPaxCount, corporateGroupIds).Result.ToList().AsQueryable().Where(c => c.ManualSearchId != 0).GridCommonSettings(grid, out int totalrecords);

                #endregion

                // TotalPages divides as decimal so the remainder is kept: 45 records with page
                // size 20 give 2.25, rounded up to 3 pages; a page size of 0 throws
                // DivideByZeroException. GroupName looks the template group up twice, treats a
                // null group id as 0, and falls back to an empty string when no group is found.
                var data = new
                {
                    TotalPages = Convert.ToInt32(Math.Ceiling(totalrecords / Convert.ToDecimal(grid.PageSize))),
                    CurrentPageIndex = grid.PageIndex,
                    TotalCount = totalrecords,                    
                    FlightResult = manualFetch.Select(ManualTemp => new
                    {
                        ManualSearchId = ManualTemp.ManualSearchId,
                        _FromCode = AirportBL.FetchCityCountryAirportCode(ManualTemp.DepartureLocation),
                        _ToCode = AirportBL.FetchCityCountryAirportCode(ManualTemp.ArrivalLocation),
                        DDate = Convert.ToDateTime(ManualTemp.DepartureDate).ToString("dd/MM/yyyy HH:mm:ss"),
                        RDate = Convert.ToDateTime(ManualTemp.ReturnDate).ToString("dd/MM/yyyy HH:mm:ss"),
                        TemplateType = ManualTemp.TemplateType,
                        TotalFare = ManualTemp.TotalAmount,//price
                        TemplateName = ManualTemp.TemplateName,
                        PNRNo = ManualTemp.PNRNo,
                        MaxPax = ManualTemp.MaxPax,
                        BookedSeat = ManualTemp.BookedSeat,
                        SeatLeft = ManualTemp.SeatLeft,
                        GroupName = ManualTemplateGroupBL.GetManualTemplateGroup(ManualTemp.ManualTemplateGroupID != null ? (int)ManualTemp.ManualTemplateGroupID : 0) != null ? ManualTemplateGroupBL.GetManualTemplateGroup(ManualTemp.ManualTemplateGroupID != null ? (int)ManualTemp.ManualTemplateGroupID : 0).GroupName : "",
                    }).ToArray()
                };
                return new JsonResult(data);               
            }
        }
        /// <summary>
        /// Builds the origin dropdown from the A2A origins procedure for the caller's agency
        /// groups, with one item per distinct origin.
        /// </summary>
        public static List<SelectListItem> GetA2AFromAirPortList()
        {           
            var fetchEmployee = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.SessionLogin.ToString());

            List<CorporateAgencyGroup> _CorporateAgencyGroup = CorporateAgencyGroupBL.getCorporateAgencyGroupFromCorporateSubAgency();

            List<SelectListItem> listItems = new List<SelectListItem>();           

            List<Sp_GetA2AOriginsResult> _a2aorigin = new List<Sp_GetA2AOriginsResult>();
            using (STPEntities db = new STPEntities())
            {
                // Same '#'-joined group format as the search, e.g. "4#9"; an empty group list
                // sends an empty string.
                string AgencyGroups = String.Join("#", _CorporateAgencyGroup.Select(c => c.GroupID.ToString()).ToList());

                // The procedure's second argument is always passed as null here.
                _a2aorigin = db.Procedures.Sp_GetA2AOriginsAsync(AgencyGroups, null).Result.ToList();
            }

            foreach (var item in _a2aorigin)
            {
                // Text and Value both carry the origin code, so the posted value is the code
                // itself.
                SelectListItem select = new SelectListItem()
                {
                    Text = item.Origin.ToString(),
                    Value = item.Origin.ToString()
                };
                listItems.Add(select);
            }
            // Duplicate origins from different templates collapse to one item, keeping the first.
            return listItems.DistinctBy(x => x.Value).ToList();
        }
        /// <summary>
        /// Returns the destinations reachable from Departure as one '#'-joined string, e.g.
        /// "DXB#LHR", or an empty string when none qualify.
        /// </summary>
        public static string GetA2AToAirPortList(string Departure)
        {   
            string A2AToAirport = string.Empty;

            var fetchEmployee = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.SessionLogin.ToString());

            List<CorporateAgencyGroup> _CorporateAgencyGroup = CorporateAgencyGroupBL.getCorporateAgencyGroupFromCorporateSubAgency();

            List<ManualSearchDetails> manualSearchDetails = new List<ManualSearchDetails>();

            using (STPEntities db = new STPEntities())
            {               
                 // Only active A2A templates whose first leg starts at Departure and whose Lock is
                 // not true are considered.
                 manualSearchDetails = db.ManualSearchDetails.Where(c => c.TemplateType == "A2A" && c.IsTemplateActive == true && c.AirFromCity1 == Departure && c.Lock != true).ToList();                               
            }

            
            List<string> ToAirportList = new List<string>();
            if (manualSearchDetails != null)
            {
                foreach (var item in manualSearchDetails)
                {
                    // Group rule: when the caller has groups and the template has a nonzero group
                    // id, the template is kept only if that group is one of the caller's;
                    // otherwise (caller has no groups or template group is 0) it is kept
                    // unconditionally.
                    if (_CorporateAgencyGroup.Count() > 0 && item.CorporateAgencyGroupId != 0)
                    {
                        if (item != null && _CorporateAgencyGroup.Any(c => c.GroupID == item.CorporateAgencyGroupId))
                        {
                            // Capacity check: each template opens its own context and sums, per
                            // booking, the passengers whose RefundById is null or 0, so refunded
                            // passengers free their seats.
                            var _bookingDetailTemp = new List<BookMaster>();
                            int noofcountdone = 0;
                            using (STPEntities db = new STPEntities())
                            {
                                _bookingDetailTemp = db.BookMaster.Where(c => c.ManualId == item.ManualSearchId).ToList();
                                if (_bookingDetailTemp.Count() > 0)
                                {
                                    foreach (var i in _bookingDetailTemp)
                                    {
                                        var pax = db.BookPaxDetails.Where(c => c.BookingId == i.BookingId && (c.RefundById == null || c.RefundById == 0)).ToList();
                                        if (pax.Count() > 0)
                                        {
                                            noofcountdone = noofcountdone + pax.Count();
                                        }
                                    }
                                }
                            }

                            // A template stays listed only while seats remain: MaxPax 10 with
                            // bookings of 4 and 3 active passengers gives 7 < 10, so it is kept;
                            // at 10 it is dropped.
                            if (item.MaxPax > noofcountdone)
                            {
                                // FD picks which leg's destination to offer: FD 3 adds AirToCity3.
                                // Values outside 1 to 6 add nothing for that template.
                                if (item.FD == 1)
                                {
                                    if (!ToAirportList.Contains(item.AirToCity1))
                                    {
                                        ToAirportList.Add(item.AirToCity1);
                                    }
                                }
                                else if (item.FD == 2)
                                {
                                    if (!ToAirportList.Contains(item.AirToCity2))
                                    {
                                        ToAirportList.Add(item.AirToCity2);
                                    }
                                }
                                else if (item.FD == 3)
                                {
                                    if (!ToAirportList.Contains(item.AirToCity3))
                                    {
                                        ToAirportList.Add(item.AirToCity3);
                                    }
                                }
                                else if (item.FD == 4)
                                {
                                    if (!ToAirportList.Contains(item.AirToCity4))
                                    {
                                        ToAirportList.Add(item.AirToCity4);
                                    }
                                }
                                else if (item.FD == 5)
                                {
                                    if (!ToAirportList.Contains(item.AirToCity5))
                                    {
                                        ToAirportList.Add(item.AirToCity5);
                                    }
                                }
                                else if (item.FD == 6)
                                {
                                    if (!ToAirportList.Contains(item.AirToCity6))
                                    {
                                        ToAirportList.Add(item.AirToCity6);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same seat count as the group-matched branch, applied to templates that
                        // need no group match.
                        var _bookingDetailTemp = new List<BookMaster>();
                        int noofcountdone = 0;
                        using (STPEntities db = new STPEntities())
                        {
                            _bookingDetailTemp = db.BookMaster.Where(c => c.ManualId == item.ManualSearchId).ToList();
                            if (_bookingDetailTemp.Count() > 0)
                            {
                                foreach (var i in _bookingDetailTemp)
                                {
                                    var pax = db.BookPaxDetails.Where(c => c.BookingId == i.BookingId && (c.RefundById == null || c.RefundById == 0)).ToList();
                                    if (pax.Count() > 0)
                                    {
                                        noofcountdone = noofcountdone + pax.Count();
                                    }
                                }
                            }
                        }

                        // Same MaxPax rule and FD leg choice as above.
                        if (item.MaxPax > noofcountdone)
                        {
                            if (item.FD == 1)
                            {
                                if (!ToAirportList.Contains(item.AirToCity1))
                                {
                                    ToAirportList.Add(item.AirToCity1);
                                }
                            }
                            else if (item.FD == 2)
                            {
                                if (!ToAirportList.Contains(item.AirToCity2))
                                {
                                    ToAirportList.Add(item.AirToCity2);
                                }
                            }
                            else if (item.FD == 3)
                            {
                                if (!ToAirportList.Contains(item.AirToCity3))
                                {
                                    ToAirportList.Add(item.AirToCity3);
                                }
                            }
                            else if (item.FD == 4)
                            {
                                if (!ToAirportList.Contains(item.AirToCity4))
                                {
                                    ToAirportList.Add(item.AirToCity4);
                                }
                            }
                            else if (item.FD == 5)
                            {
                                if (!ToAirportList.Contains(item.AirToCity5))
                                {
                                    ToAirportList.Add(item.AirToCity5);
                                }
                            }
                            else if (item.FD == 6)
                            {
                                if (!ToAirportList.Contains(item.AirToCity6))
                                {
                                    ToAirportList.Add(item.AirToCity6);
                                }
                            }
                        }
                    }
                }

                // Removes any remaining duplicates before joining.
                ToAirportList = new HashSet<string>(ToAirportList).ToList();

                A2AToAirport = string.Join("#", ToAirportList);
            }           
            return A2AToAirport;
        }
        /// <summary>
        /// Returns one grid page of the passengers on template id, with the same paging figures as
        /// the template search.
        /// </summary>
        public static JsonResult FetchA2AViewBooking(GridSettings grid, int id)
        {
            using (STPEntities db = new STPEntities())
            {
                // The procedure rows are materialized before paging, so sorting and paging run in
                // memory.
                var manualFetch = db.Procedures.Sp_GetA2ABookingPaxDetailsAsync(id).Result.ToList().AsQueryable().GridCommonSettings(grid, out int totalrecords);
                // Null DOB, issue and expiry dates become empty strings; others are formatted as
                // dd-MM-yyyy, unlike the dd/MM/yyyy HH:mm:ss used by the template grid.
                var data = new
                {
                    TotalPages = Convert.ToInt32(Math.Ceiling(totalrecords / Convert.ToDecimal(grid.PageSize))),
                    CurrentPageIndex = grid.PageIndex,
                    TotalCount = totalrecords,
                    FlightResult = manualFetch.Select(ManualTemp => new
                    {
                        ManualId = ManualTemp.ManualId,
                        BookingId = ManualTemp.BookingId,
                        paxid = ManualTemp.PaxId,
                        type = ManualTemp.Type,
                        FirstName = ManualTemp.FirstName,
                        LastName = ManualTemp.LastName,
                        DOBDate = ManualTemp.DOB == null ? "" : Convert.ToDateTime(ManualTemp.DOB).ToString("dd-MM-yyyy"),
                        Title = ManualTemp.Title,
                        Gender = ManualTemp.Gender,
                        DocumentNumber = ManualTemp.DocumentNumber,
                        DocumentInfo = ManualTemp.DocumentCountry,
                        DocumentNationality = ManualTemp.DocumentNationality,
                        IssueDate = ManualTemp.DocumentIssueDate == null ? "" : Convert.ToDateTime(ManualTemp.DocumentIssueDate).ToString("dd-MM-yyyy"),
                        ExpiryDate = ManualTemp.DocumentExpireDate == null ? "" : Convert.ToDateTime(ManualTemp.DocumentExpireDate).ToString("dd-MM-yyyy"),
                        LockValue = ManualTemp.LockValue,
                        Customer = ManualTemp.Customer,
                        SuperPNR = ManualTemp.SuperPNR,
                    }).ToArray()
                };
                return new JsonResult(data);                               
            }
        }
        /// <summary>
        /// Despite its name, takes a template ManualId and returns the booking rows the procedure
        /// gives for that template.
        /// </summary>
        public static List<Sp_GetA2ABookingDetailsFromTemplateIDResult> GetPassengerDetailFromPNR(int ManualId)
        {
            List<Sp_GetA2ABookingDetailsFromTemplateIDResult> PaxDetails = new List<Sp_GetA2ABookingDetailsFromTemplateIDResult>();
            using (STPEntities db = new STPEntities())
            {
                // The rows are listed inside the using block, so they are fully read before the
                // context is disposed.
                PaxDetails = db.Procedures.Sp_GetA2ABookingDetailsFromTemplateIDAsync(ManualId).Result.ToList();
            }
            return PaxDetails;
        }

        /// <summary>
        /// Returns master PNR numbers of live A2A bookings on known A2A templates, optionally
        /// narrowed by a typed prefix, for a picker.
        /// </summary>
        public static List<SelectListItem> FetchA2AMasterPNRForVisa(string term)
        {
            // The template id list is fetched first and sent into the query as a Contains filter.
            List<int> A2aManualids = ManualTemplateBL.FetchA2ATemplateManualIdlst();

            using (var db = new STPEntities())
            {
                var q = db.BookMaster.AsQueryable();

                // A booking qualifies only if it is a Book-type A2A booking with no RefundBy text,
                // a RefundById of null or 0, and a ManualId found in the template list.
                q = q.Where(x =>
                    x.BookingType == En_BookingType.Book.ToString() &&
                    x.Supplier == En_Provider.A2A.ToString() &&
                    string.IsNullOrEmpty(x.RefundBy) &&
                    (x.RefundById == null || x.RefundById == 0) &&
                    x.ManualId != null &&
                    A2aManualids.Contains(Convert.ToInt32(x.ManualId))
                );

                // A null or empty term applies no prefix filter; term "12" matches PNRs 12 and
                // 1234 but not 312.
                if (!string.IsNullOrEmpty(term))
                {
                    q = q.Where(x => x.MasterPNRNo.ToString().StartsWith(term));
                }

                // The query runs here, inside the context's scope; no de-duplication is applied,
                // so two bookings sharing a master PNR yield two identical items.
                List<SelectListItem> details = q
                    .Select(x => new SelectListItem
                    {
                        Text = x.MasterPNRNo.ToString(),
                        Value = x.MasterPNRNo.ToString()
                    })
                    .ToList();

                return details;
            }
        }
    }
}
