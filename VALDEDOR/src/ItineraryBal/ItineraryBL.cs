/*
 * Static business-layer helpers for bookings and itineraries. Most methods read the logged-in user
 * from session and query one of two database contexts. The grid methods filter booking rows, pass
 * them through GridCommonSettings, which returns one page plus the total count, and wrap the page
 * in a JsonResult with paging figures. The other methods read and write Itinerary rows, record
 * SuperPNR link-tracking rows, list published languages, and build an HTML link showing how many
 * cart items the session holds. Each method opens and disposes its own context, so entities
 * returned from one method are detached when another method uses them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Models;
using MELTAFEN.Data;
using ZentaVik;
using TalviNex;
using VALDEDOR;
using STPSessionHelper;
using TalviNex.ItineraryCart;
namespace VALDEDOR.ItineraryBal
{
    public static class ItineraryBL
    {
        /// <summary>
        /// Builds one grid page from vw_GetBookings, keeping only rows with a positive MasterPNRNo.
        /// It then applies the optional issue-date bounds and the visibility rules for the session
        /// user's group type.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, int ApplyToId, DateTime? FromDate = null, DateTime? ToDate = null)
        {
            // With no session user, Userid stays 0 and the group filtering below is skipped, so
            // every row that passes the date filter is returned.
            vw_Users ObjUsers = STPSessionHelper.SessionHelper.GetObjectFromJson<vw_Users>(En_Session.User.ToString());
            int Userid = 0;
            if (ObjUsers != null)
            {
                Userid = ObjUsers.UserId;
            }
            if (ObjUsers != null && ObjUsers.GroupType.StartsWith("T"))
            {
                ApplyToId = 0;
            }

            using (var context = new STPEntities())
            {
                var list = context.vw_GetBookings.Where(book => book.MasterPNRNo > (long?)0);
                DateTime? fromdate = default(DateTime?);
                // Both bounds are inclusive and compare only the date part. For example, FromDate
                // 5 March 14:00 and ToDate 7 March 09:00 keep bookings issued at any time from 5
                // through 7 March.
                if (FromDate != null && ToDate != null)
                {
                    fromdate = Convert.ToDateTime(FromDate);
                    DateTime todate = Convert.ToDateTime(ToDate);
                    list = list.Where(c => c.Book_Issue_Date.Date >= fromdate.Value.Date
                                             && c.Book_Issue_Date.Date <= todate.Date);
                }
                else if (FromDate != null)
                {
                    fromdate = Convert.ToDateTime(FromDate);
                    list = list.Where(c => c.Book_Issue_Date.Date >= fromdate.Value.Date);
                }
                else if (ToDate != null)
                {
                    DateTime todate = Convert.ToDateTime(ToDate);
                    list = list.Where(c => c.Book_Issue_Date.Date <= todate.Date);
                }


                // A nonzero Userid can only come from a non-null session user, so the null checks
                // inside this block always pass.
                if (Userid != 0)
                {
                    int SAgencyId = 0;
                    int CorpId = 0;
                    int Bid = 0;
                    if (ObjUsers != null)
                    {
                        // Convert.ToInt32 turns a null id into 0, and 0 is treated below as "not
                        // set" for the branch.
                        SAgencyId = Convert.ToInt32(ObjUsers.SubAgencyId);
                    }
                    if (ObjUsers != null)
                    {
                        CorpId = Convert.ToInt32(ObjUsers.CorporateId);
                    }
                    if (ObjUsers != null)
                    {
                        Bid = Convert.ToInt32(ObjUsers.Branchid);
                    }

                    //according to usertype added where conditions
                    if (ObjUsers.GroupType == "TAC" || ObjUsers.GroupType == "SAC" || ObjUsers.GroupType == "CRT")
                    {
                        // TAC, SAC and CRT users see only the bookings they made themselves.
                        list = list.Where(x => x.UserId == Userid);
                    }
                    // TAA users are limited to their branch, but only when a branch is set; with
                    // branch 0 they are not narrowed by user at all.
                    if (ObjUsers.GroupType == "TAA" && Bid != 0)
                    {
                        list = list.Where(x => x.Branchid == Bid);
                    }
                    if (ObjUsers.GroupType == "TAM")
                    {
                        // TAM users see their own bookings and those of users reporting to them.
                        // When a branch is set, this is further narrowed to that branch, since
                        // successive Where calls combine with AND.
                        list = list.Where(x => x.UserId == Userid || x.ReportingTo == Userid);
                        if (Bid != 0)
                        {
                            list = list.Where(x => x.Branchid == Bid);
                        }
                    }
                    // Group types not matched by any condition here get no user-based filter.
                    if (ObjUsers.GroupType == "SAA")
                    {
                        list = list.Where(x => x.SubAgencyId == SAgencyId);
                    }
                    if (ObjUsers.GroupType == "CRC")
                    {
                        list = list.Where(x => x.CorporateId == CorpId);
                    }
                }

                // GridCommonSettings returns the requested page and reports the full filtered
                // count through totalItems. TotalPages rounds up, so 45 items at page size 20
                // gives 3 pages.
                var DataList = list.GridCommonSettings(grid, out int totalItems);
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalItems / grid.PageSize),
                    PageIndex = grid.PageIndex,
                    TotalItems = totalItems,
                    data = DataList.Select(host => new
                    {
                        host.MasterPNRNo,
                        host.Status,
                        host.TransNo,
                        host.Service,
                        host.Client,
                        host.PNRNo,
                        host.PaxName,
                        host.NetAmount,
                        host.Book_Issue_Date,
                        host.CreatedBy,
                        host.CreatedOn
                    }).ToArray()
                });
            }
        }

        /// <summary>
        /// Returns a grid page of SuperPNR bookings from a stored procedure. The procedure receives
        /// the session user, the traveller, the dates, both status filters and the MasterPNRNo.
        /// Rows are then narrowed again in memory when a nonzero MasterPNRNo is given.
        /// </summary>
        public static JsonResult FetchSuperPNRBookingGridData(GridSettings grid, int TravellerId, DateTime? FromDate = null, DateTime? ToDate = null, string StatusMode = "", string DynamicStatusMode = "", long? MasterPNRNo = 0)
        {
            vw_Users ObjUsers = STPSessionHelper.SessionHelper.GetObjectFromJson<vw_Users>(En_Session.User.ToString());
            int Userid = 0;
            if (ObjUsers != null)
            {
                Userid = ObjUsers.UserId;
            }
            using (RENLERIXContext context = new RENLERIXContext())
            {
                // "Select" in a status filter means no filter, so that filter alone is cleared
                // before the procedure call.
                if (StatusMode == "Select")
                {
                    StatusMode = "";
                }
                if (DynamicStatusMode == "Select")
                {
                    DynamicStatusMode = "";
                }
                // Result blocks until the asynchronous procedure finishes. The whole result set is
                // then loaded into a list, so the filtering, sorting and paging that follow all
                // run in memory.
                var Records = context.Procedures.spGetSuperPNRAllBookingAsync(Userid, TravellerId, FromDate, ToDate, StatusMode, DynamicStatusMode, MasterPNRNo);
                var list = Records.Result.ToList().AsQueryable();
                if (MasterPNRNo != null && MasterPNRNo != 0)
                {
                    // Rows with a null SuperPNR are dropped whenever a specific MasterPNRNo is
                    // requested; a null or 0 MasterPNRNo skips this step.
                    list = list.Where(x => x.SuperPNR != null && x.SuperPNR == MasterPNRNo).ToList().AsQueryable();
                }
                var data = list.GridCommonSettings(grid, out int totalItems);
                int firstrow = 0;
                string SearchIdAll = "";

                // Joins the SearchId of every row on the current page into one string with a
                // trailing comma, for example "12,15,". Because firstrow stays 0, each returned
                // row carries the whole string.
                for (int i = 0; i < data.Count(); i++)
                {
                    SearchIdAll = SearchIdAll + data[i].SearchId.ToString() + ",";

                }




                // For PACKAGE bookings, IsAmended shows the dynamic package status, or "Requested"
                // when that status is empty. Other service types show the amendment display name.
                // BookingDate is the booking date formatted as day-month abbreviation-year.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalItems / grid.PageSize),
                    PageIndex = grid.PageIndex,
                    TotalItems = totalItems,
                    data = data.Select(host => new
                    {
                        host.BookingId,
                        host.SuperPNR,
                        host.Date,
                        host.DateOnly,
                        Date1 = host.Date,
                        BookingDate = Convert.ToDateTime(host.Date).ToString("dd-MMM-yyyy"),
                        host.Customer,
                        host.CustomerBranch,
                        host.BackOfficeID,
                        host.ServiceType,
                        host.TravelDate,
                        host.Location,
                        host.Supplier,
                        host.PNRNo,
                        host.Pax,
                        host.Travellerid,
                        host.UserId,
                        host.branchid,
                        host.ISBookOnly,
                        host.IsVoidPNR,
                        host.ISCancelPNR,
                        host.UserName,
                        host.IsNotPNR,
                        host.SearchId,
                        IsAmended = host.ServiceType == En_BookingType.PACKAGE.ToString() ? (!string.IsNullOrEmpty(host.DynamicPackageStatus) ? host.DynamicPackageStatus : "Requested") : host.AmendmentDisplayName,
                        host.PG_Status,
                        host.TrackId,
                        host.RequestTo,
                        host.PGReservationID,
                        SearchIdAll = firstrow == 0 ? SearchIdAll : ""
                    }).ToArray()
                });
            }
        }
        #region   Start For B2C Trip History Detail
        /// <summary>
        /// Returns a grid page of B2C trip history from usp_B2CTripHistory for the session user and
        /// the optional dates; with no session user, the procedure is called with user id 0.
        /// </summary>
        public static JsonResult FetchB2CTripHistoryGridData(GridSettings grid, int TravellerId, DateTime? FromDate = null, DateTime? ToDate = null)
        {
            vw_Users ObjUsers = STPSessionHelper.SessionHelper.GetObjectFromJson<vw_Users>(En_Session.User.ToString());
            int Userid = 0;
            if (ObjUsers != null)
            {
                Userid = ObjUsers.UserId;
            }
            using (STPEntities context = new STPEntities())
            {
                var Records = context.usp_B2CTripHistory(Userid, FromDate, ToDate);
                var list = Records.ToList().ToList().AsQueryable();
                var data = list.GridCommonSettings(grid, out int totalItems);

                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalItems / grid.PageSize),
                    PageIndex = grid.PageIndex,
                    TotalItems = totalItems,
                    data = data.Select(host => new
                    {
                        host.MasterPNRNo,
                        host.BookingType,
                        host.PNRNo,
                        PaxDetail = host.PaxDetail,
                        host.TransNo,
                        host.IssueDate,
                        host.TravelDate,
                        host.DocumentNumber,
                        host.UserId,
                        host.TicketType,
                        host.DisplayinDSR
                    }).ToArray()
                });
            }
        }

        /// <summary>
        /// Runs the same trip-history procedure as the grid method but for a caller-supplied user
        /// id. It returns every row without paging.
        /// </summary>
        public static List<usp_B2CTripHistory_Result> FetchB2CTripHistory(int Userid, DateTime? FromDate = null, DateTime? ToDate = null)
        {
            using (STPEntities context = new STPEntities())
            {
                List<usp_B2CTripHistory_Result> data = context.usp_B2CTripHistory(Userid, FromDate, ToDate).ToList();
                return data.ToList();
            }
        }

        //Fetch for Super PNR Expand Detail for his/her all Pax
        public static List<spSuperPNRWiseBookingDetail_Result> FetchSuperPNRWiseBookingDetail(long SuperPNRNo)
        {
            // Returns all booking detail rows the procedure yields for one SuperPNR, one entry per
            // passenger booking.
            using (STPEntities context = new STPEntities())
            {
                List<spSuperPNRWiseBookingDetail_Result> data = context.spSuperPNRWiseBookingDetail(SuperPNRNo).ToList();

                return data.ToList();
            }
        }




        /// <summary>
        /// SingleOrDefault returns null when no Itinerary has this MasterPNRNo and throws when more
        /// than one does. The context is disposed on return, so the entity comes back detached.
        /// </summary>
        public static Itinerary FetchItineraryById(long iMasterPNRNo)
        {
            using (var context = new STPEntities())
            {
                return context.Itinerary.Where(c => c.MasterPNRNo == iMasterPNRNo).SingleOrDefault();
            }
        }
        #endregion

        //Add To Itinerary Start
        /// <summary>
        /// Create link for View Itinerary
        /// </summary>
        /// <returns></returns>
        public static string AddToItineraryHtmlString()
        {
            // Counts the session cart's items, with all items sharing a PNRNo counted once and
            // each item with no PNRNo counted separately. For example, five items with PNRs A, A,
            // A, B and none give groups A:3 and B:1, so ctr is 2 and the link shows Itinerary(3).
            // With no cart in session, the link is still built and shows 0.
            string str = "";
            try
            {
                int count = 0;
                ItineraryCart objItineraryCart = new ItineraryCart();
                if (STPSessionHelper.SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString()) != null)
                {
                    objItineraryCart = STPSessionHelper.SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());
                    if (objItineraryCart != null && objItineraryCart.ItineraryItemList != null)
                    {
                        //check for view Itinerary link if any booking for which pnr already created.
                        count = objItineraryCart.ItineraryItemList.Count();
                        int ctr = 0;
                        foreach (var p in objItineraryCart.ItineraryItemList.Where(c => c.PNRNo != null).GroupBy(c => c.PNRNo).
                                                                    Select(g => new { PNRNo = g.Key, Counter = g.Count() }).ToDictionary(t => t.PNRNo, t => t.Counter))
                        {
                            if (p.Value > 1)
                            {
                                ctr = ctr + (p.Value - 1);
                            }
                        }
                        if (ctr > 0)
                        {
                            count = count - ctr;
                        }
                    }
                }

                str = "<a href='#' id='ViewItinerary' onclick='return ViewItinerary();return false;'>Itinerary(" + count + ")</a>";
            }
            catch (Exception ex)
            {
                return "";
            }
            return str;
        }
        //Add To Itinerary End

        /// <summary>
        /// Insert objItineraryCart to Itinerary
        /// </summary>
        /// <param name="objItineraryCart"></param>
        public static void Insert(ItineraryCart objItineraryCart)
        {
            // Copies the cart's MasterPNRNo, file, email and WhatsApp number into a new Itinerary
            // row. The WhatsApp number is stored as SendToPhoneNo, and the single save is
            // committed inside a transaction.
            using (var context = new STPEntities())
            {
                using (var tran = context.Database.BeginTransaction())
                {
                    Itinerary objItinerary = new Itinerary();
                    objItinerary.MasterPNRNo = objItineraryCart.MasterPNRNo;
                    objItinerary.ItineraryFile = objItineraryCart.ItineraryFile;
                    objItinerary.SendToEmail = objItineraryCart.EmailSendTo;
                    objItinerary.SendToPhoneNo = objItineraryCart.WhatsappSendTo;
                    context.Itinerary.Add(objItinerary);
                    context.SaveChanges();
                    tran.Commit();
                }
            }
        }
        /// <summary>
        /// Updates only the email address and the itinerary file of an existing Itinerary; the
        /// stored phone number is left as it was.
        /// </summary>
        public static void Update(ItineraryCart objItineraryCart)
        {
            using (var context = new STPEntities())
            {
                using (var tran = context.Database.BeginTransaction())
                {
                    Itinerary obj = new Itinerary();
                    // FetchItineraryById loads the row through its own context, so the entity
                    // arrives detached. Itinerary.Update then attaches it here and marks all of
                    // its properties modified, so the whole row is written back.
                    obj = FetchItineraryById(objItineraryCart.MasterPNRNo);
                    obj.SendToEmail = objItineraryCart.EmailSendTo;
                    obj.ItineraryFile = objItineraryCart.ItineraryFile;
                    context.Itinerary.Update(obj);
                    context.SaveChanges();
                    tran.Commit();
                }
            }
        }
        public static void InsertSuperPNRLinkTrackDetail(SuperPNRLinkTrackDetail objSuperPNR)
        {
            using (var context = new STPEntities())
            {
                using (var tran = context.Database.BeginTransaction())
                {

                    // CreatedOn is always stamped with the server's local time, replacing any
                    // value the caller set.
                    objSuperPNR.CreatedOn = DateTime.Now;
                    context.SuperPNRLinkTrackDetail.Add(objSuperPNR);
                    context.SaveChanges();
                    tran.Commit();
                }
            }

        }
        public static List<Language> FetchLanguage()
        {
            using (var context = new STPEntities())
            {
                // Only languages flagged as published are returned.
                return context.Language.Where(c => c.Published == true).ToList();
            }
        }
    }
}
