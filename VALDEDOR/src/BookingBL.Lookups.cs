/*
 * Provides booking lookups over the BookMaster, BookPaxDetails, OrderApprove and BookPaxQC tables,
 * keyed by booking id, the various PNR columns, super PNR, or the main passenger's last name or
 * phone. Each method opens its own STPEntities context in a using block, queries, and returns
 * entities loaded inside that block, so no state is shared between calls. Misses come back as
 * null, an empty string or an empty list depending on the method. Several lookups use
 * SingleOrDefault, so two matching rows make them throw rather than pick one.
 * UpdateSuperPNRNoByBookingId is the one writer: it changes a booking's master PNR and logs the
 * change against the session user.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using AutoMapper;
using System.Data;
using MELTAFEN.Data;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using HtmlAgilityPack;
using MELTAFEN.Models;
using System.Net.Http;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        /// <summary>
        /// Converts the booking's TravelDate with Convert.ToString; an unknown booking id yields an
        /// empty string rather than null.
        /// </summary>
        public static string Get_TravelDate(int bookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                var Data = db.BookMaster.Where(c => c.BookingId == bookingId).SingleOrDefault();
                if (Data == null)
                {
                    return "";
                }
                return Convert.ToString(Data.TravelDate);
            }
        }
        /// <summary>
        /// Returns null, not an empty list, when the booking has no passenger rows, so callers must
        /// check for null before iterating.
        /// </summary>
        public static List<BookPaxDetails> Get_BookingRefrenceNoBy_bookingId(int bookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                if (db.BookPaxDetails.Any(c => c.BookingId == bookingId))
                {
                    return db.BookPaxDetails.Where(c => c.BookingId == bookingId).ToList();
                }
            }
            return null;
        }
        public static BookMaster FethBy_bookingId(int bookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(c => c.BookingId == bookingId).SingleOrDefault();
            }
        }
        /// <summary>
        /// Looks up one approval row by its own ApprovedID; a missing id gives null.
        /// </summary>
        public static OrderApprove FethBy_ApprovedID(int ApprovedId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.OrderApprove.Where(c => c.ApprovedID == ApprovedId).SingleOrDefault();
            }
        }
        /// <summary>
        /// Runs the same query as FethByBookingId: every approval row whose BookingMasterID equals
        /// the given id, or an empty list.
        /// </summary>
        public static List<OrderApprove> FethApprovedID(int BookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.OrderApprove.Where(c => c.BookingMasterID == BookingId).ToList();
            }
        }
        public static List<OrderApprove> FethByBookingId(int bookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.OrderApprove.Where(c => c.BookingMasterID == bookingId).ToList();
            }
        }
        /// <summary>
        /// Matches only bookings whose ticket has been issued, with the PNR compared to
        /// TP_ProviderCode; Include loads the passenger rows in the same query so they can be read
        /// here.
        /// </summary>
        public static string Get_TicketNos_By_ProviderPNR(string PNR)
        {
            using (STPEntities db = new STPEntities())
            {
                BookMaster Data = db.BookMaster.Include("BookPaxDetails").Where(c => c.TP_ProviderCode == PNR && c.Air_IsTicketIssued == true).SingleOrDefault();
                if (Data == null)
                {
                    return "";
                }
                // Despite its name, this accumulates ticket numbers, not passenger names.
                var PaxNames = "";
                foreach (BookPaxDetails pax in Data.BookPaxDetails)
                {
                    // A comma goes in only after the first item, so tickets T1 and T2 build ""
                    // then "T1" then "T1,T2".
                    PaxNames += (PaxNames == "" ? "" : ",") + pax.TicketNo;
                }
                return PaxNames;
            }
        }
        /// <summary>
        /// Orders by BookingId descending and takes one, so the newest booking for the PNR wins and
        /// SingleOrDefault cannot see duplicates.
        /// </summary>
        public static BookMaster Fetch_By_ProviderPNR(string PNR)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(c => c.PNRNo == PNR).OrderByDescending(c => c.BookingId).Take(1).SingleOrDefault();
            }
        }
        /// <summary>
        /// Picks the oldest booking on the PNR whose TR was requested and whose IsTRdone is
        /// explicitly false; rows with a null IsTRdone are excluded.
        /// </summary>
        public static BookMaster FetchOrderNoByPNR(string PNR)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(c => c.PNRNo == PNR && c.IsTRdone != null && c.IsTRdone == false && c.IsTRRequest == true).OrderBy(c => c.BookingId).Take(1).SingleOrDefault();
            }
        }
        /// <summary>
        /// Works in two modes: a single-user mode when both a booking id and a super PNR are given,
        /// otherwise a corporate or sub-agency filter on the super PNR. Returns null when neither
        /// mode applies.
        /// </summary>
        public static List<BookMaster> FetchBookingBySuperPNR(long SuperPNR, int CorporateId, int SubagencyId, int BookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                if (BookingId > 0 && SuperPNR > 0)
                {
                    // The shortcut is taken only when rows linked by super PNR or booking id
                    // belong to exactly one user and none carries a corporate or sub-agency id;
                    // for example, users 5, 5 and 5 qualify, but 5 and 7 fall through.
                    if (db.BookMaster.Where(c => (c.MasterPNRNo == SuperPNR || c.BookingId == BookingId) && c.UserId > 0 && ((c.CorporateId ?? 0) == 0) && ((c.SubAgencyId ?? 0) == 0)).Select(s => s.UserId ?? 0).Distinct().ToList().Count() == 1
                        && !db.BookMaster.Any(c => (c.MasterPNRNo == SuperPNR || c.BookingId == BookingId) && (((c.CorporateId ?? 0) != 0) || ((c.SubAgencyId ?? 0) != 0))))
                        return db.BookMaster.Where(c => (c.MasterPNRNo == SuperPNR || c.BookingId == BookingId && c.UserId > 0)).OrderBy(c => c.BookingId).ToList();
                }

                // CorporateId is checked first, so when both ids are positive the sub-agency
                // filter is never used.
                if (CorporateId > 0)
                    return db.BookMaster.Where(c => c.MasterPNRNo == SuperPNR && c.CorporateId == CorporateId).OrderBy(c => c.BookingId).ToList();
                else if (SubagencyId > 0)
                    return db.BookMaster.Where(c => c.MasterPNRNo == SuperPNR && c.SubAgencyId == SubagencyId).OrderBy(c => c.BookingId).ToList();
            }
            return null;
        }
        public static void UpdateSuperPNRNoByBookingId(int BookingId, long SuperPNR)
        {
            using (STPEntities db = new STPEntities())
            {
                // Loaded before the update, so Bookobj still holds the previous MasterPNRNo for
                // the log entry below.
                var Bookobj = db.BookMaster.Where(c => c.BookingId == BookingId).FirstOrDefault();
                if (Bookobj != null)
                {
                    // Writes the new master PNR with a direct SQL command, outside the context's
                    // change tracking.
                    db.ExecuteStoreCommand("update bookmaster set masterpnrno = " + SuperPNR.ToString() + " where BookingId='" + BookingId.ToString() + "'");

                    // Expects an agent in the session; its UserId and UserName are stored on the
                    // log row.
                    var usrSession = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.SessionAgent + "");

                    var Obj = new SuperPNRLinkTrackDetail();
                    Obj.OldSuperPNR = Bookobj.MasterPNRNo;
                    Obj.NewSuperPNR = SuperPNR;
                    Obj.BookingId = BookingId;
                    Obj.UserId = usrSession.UserId;
                    Obj.CreatedBy = usrSession.UserName;
                    ItineraryBal.ItineraryBL.InsertSuperPNRLinkTrackDetail(Obj);
                }
            }
        }
        /// <summary>
        /// When rows share the PNR and any has a parent booking, only those child rows are kept,
        /// and the lowest BookingId is returned. For example, rows 10 (no parent), 12 and 15
        /// (parent 10) give 12; unknown PNRs give null.
        /// </summary>
        public static BookMaster FetchByPNR(string PNR)
        {
            using (STPEntities db = new STPEntities())
            {
                if (db.BookMaster.Any(c => c.PNRNo == PNR))
                {
                    var data = db.BookMaster.Where(c => c.PNRNo == PNR).ToList();
                    if (data.Count() > 0)
                    {
                        if (data.Any(b => b.ParentbookingId.HasValue))
                        {
                            data = data.Where(b => b.ParentbookingId.HasValue).ToList();
                        }
                    }
                    return data.OrderBy(c => c.BookingId).Take(1).SingleOrDefault();
                }
                return null;
            }
        }
        
        /// <summary>
        /// Uses the same child-first, lowest-id rule as FetchByPNR, but matches any
        /// TP_UniversalRecord containing the given text, so a short value can match several
        /// records.
        /// </summary>
        public static BookMaster FetchByAirlinePNR(string AirlinePNR)
        {
            using (STPEntities db = new STPEntities())
            {
                if (db.BookMaster.Any(c => c.TP_UniversalRecord.Contains(AirlinePNR)))
                {
                    var data = db.BookMaster.Where(c => c.TP_UniversalRecord.Contains(AirlinePNR)).ToList();
                    if (data.Count() > 0)
                    {
                        if (data.Any(b => b.ParentbookingId.HasValue))
                        {
                            data = data.Where(b => b.ParentbookingId.HasValue).ToList();
                        }
                    }
                    return data.OrderBy(c => c.BookingId).Take(1).SingleOrDefault();
                }
                return null;
            }
        }
        public static BookMaster Fetch_By_BookingId(int bookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(c => c.BookingId == bookingId).SingleOrDefault();
            }
        }
        /// <summary>
        /// Returns null rather than an empty list when no booking belongs to the package.
        /// </summary>
        public static List<BookMaster> Fetch_By_PackageBookingId(int packagebookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                if (db.BookMaster.Any(c => c.PackagebookingId == packagebookingId))
                {

                    return db.BookMaster.Where(c => c.PackagebookingId == packagebookingId).ToList();
                }
                return null;
            }
        }
        /// <summary>
        /// Two child bookings under the same parent make SingleOrDefault throw.
        /// </summary>
        public static BookMaster Fetch_By_ParentBookingId(int ParentbookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(c => c.ParentbookingId == ParentbookingId).SingleOrDefault();
            }
        }
        /// <summary>
        /// A booking with more than one passenger row makes SingleOrDefault throw;
        /// Fetch_By_BookingID returns all of them as a list.
        /// </summary>
        public static BookPaxDetails Fetchbookpax_By_BookingId(int bookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookPaxDetails.Where(c => c.BookingId == bookingId).SingleOrDefault();
            }
        }
        /// <summary>
        /// Bookings whose PaymentType is "OrderOnly" are treated as not found and give null.
        /// </summary>
        public static BookMaster Fetch_By_BookingId_For_IUR(int bookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(c => c.BookingId == bookingId && c.PaymentType != "OrderOnly").SingleOrDefault();
            }
        }
        public static List<BookMaster> Fetch_By_MasterPNRNo(long MasterPNRNo)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(c => c.MasterPNRNo == MasterPNRNo).ToList();
            }
        }

        /// <summary>
        /// The second argument is compared with the Supplier column; the newest matching booking is
        /// returned.
        /// </summary>
        public static BookMaster Fetch_PNR_ByProvider(string PNR, string Sabre)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(c => c.PNRNo == PNR && c.Supplier == Sabre).OrderByDescending(c => c.BookingId).Take(1).SingleOrDefault();
            }
        }

        /// <summary>
        /// Needs an exact match on TP_UniversalRecord, unlike the substring match in
        /// FetchByAirlinePNR.
        /// </summary>
        public static BookMaster Fetch_By_UniversalPNR(string PNR)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(c => c.TP_UniversalRecord == PNR).SingleOrDefault();
            }
        }
        public static List<BookPaxDetails> Fetch_By_BookingID(int BookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookPaxDetails.Where(c => c.BookingId == BookingId).ToList();
            }
        }
        public static List<BookPaxQC> FetchBookPaxQCBy_BookingID(int BookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookPaxQC.Where(c => c.BookingId == BookingId).ToList();
            }
        }

        /// <summary>
        /// Only main passengers count, with a null IsMainPerson treated as false; results come
        /// newest booking first, and no match gives an empty list.
        /// </summary>
        public static List<BookPaxDetails> Fetch_By_LastName(string LastName)
        {
            using (STPEntities db = new STPEntities())
            {
               var PersonList = db.BookPaxDetails.Where(BPD=>BPD.LastName==LastName && (BPD.IsMainPerson??false)==true);
                if(PersonList!=null)
                {
                    return PersonList.OrderByDescending(a=>a.BookingId).ToList();
                }
            }

            return null;
        }

        /// <summary>
        /// Works like Fetch_By_LastName but matches the phone string exactly, so differently
        /// formatted numbers will not match.
        /// </summary>
        public static List<BookPaxDetails> Fetch_By_Phonenumber(string Phonenumber)
        {
            using (STPEntities db = new STPEntities())
            {
                var PersonList = db.BookPaxDetails.Where(BPD => BPD.Phone == Phonenumber && (BPD.IsMainPerson ?? false) == true);
                if (PersonList != null)
                {
                    return PersonList.OrderByDescending(a => a.BookingId).ToList();
                }
            }

            return null;
        }

        
    }

}
