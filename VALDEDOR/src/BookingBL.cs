/*
 * Reads booking, passenger and document records from the STPEntities database and turns passenger
 * rows into TRUserData or trip-planner passenger lists. Each query method opens its own
 * STPEntities context in a using block and runs its query with ToList, SingleOrDefault or
 * FirstOrDefault before the context is disposed. FetchSelectedPax and FetchTripPaxByTRId merge
 * rows from BookPaxDetails and BookTROtherPaxDetails. FetchInterConnectingUserDetail starts from
 * FetchSelectedPax and may swap in the itinerary cart's passengers. It then lays them into fixed
 * slots sized by whichever hotel, insurance or meet-and-greet search request is held in the
 * session.
 */
using MELTAFEN.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using MELTAFEN.Models;
using STPSessionHelper;

using TalviNex;
using TalviNex.SabreWebservices.Air;
using System.Data.SqlClient;
using VALDEDOR.ApproveOrder;
using TalviNex.ItineraryCart;
using ZentaVik;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        /// <summary>
        /// SingleOrDefault returns null when no row matches and throws when more than one view row
        /// has this BookingId.
        /// </summary>
        public static vw_BookingDetails FetchBookingDetails(int bookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.vw_BookingDetails.Where(c => c.BookingId == bookingId).SingleOrDefault();

            }
        }
        /// <summary>
        /// Returns every BookMaster whose CRVoucherNo equals the argument exactly, or an empty list
        /// when none does.
        /// </summary>
        public static List<BookMaster> FetchBookinByCRVoucherId(string CRVoucherId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(c => c.CRVoucherNo == CRVoucherId).ToList();

            }
        }
        /// <summary>
        /// FirstOrDefault returns the first match without error if several rows share the id,
        /// unlike FetchBookingDetails, which throws in that case.
        /// </summary>
        public static BookMaster BookMastersByID(int BookingID)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(c => c.BookingId == BookingID).FirstOrDefault();

            }

        }
        /// <summary>
        /// Both the booking and the sub-agency must match, and rows whose Supplier is exactly
        /// "Sabre" are left out.
        /// </summary>
        public static List<Vw_BookMasterDetails> FetchBookings(int BookingId, int SubagencyId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Vw_BookMasterDetails.Where(c => c.BookingId == BookingId && c.SubAgencyId == SubagencyId && c.Supplier != "Sabre").ToList();

            }
        }
        public static List<BookMaster> FetchBookingsByBookingType(string sBookingType)
        {

            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(c => c.BookingType == sBookingType).ToList();
            }
        }
        /// <summary>
        /// Any makes this a semi-join, so a booking is returned once even when several of its
        /// passengers carry the same PackageId.
        /// </summary>
        public static List<BookMaster> FetchBookingsByPackageId(int PackageId)
        {

            using (STPEntities db = new STPEntities())
            {
                return db.BookMaster.Where(p => db.BookPaxDetails.Any(id => (p.BookingId == id.BookingId) && id.PackageId == PackageId)).ToList();
            }
        }
        /// <summary>
        /// Leaves out rows whose PaymentType is "OrderOnly"; several view rows may come back for
        /// one booking.
        /// </summary>
        public static List<Vw_BookMasterAllDetails> FetchBookingsByBookingId(int BookingId)
        {

            using (STPEntities db = new STPEntities())
            {
                return db.Vw_BookMasterAllDetails.Where(c => c.BookingId == BookingId && c.PaymentType != "OrderOnly").ToList();
            }
        }
        public static List<Vw_BookMasterAllDetails> FetchMultipleBookingsByBookingId(int BookingId)
        {

            using (STPEntities db = new STPEntities())
            {
                // Takes bookings with an id strictly greater than the argument, so the given
                // booking itself is excluded, and returns them in ascending id order. Because &&
                // binds tighter than ||, the supplier test is true when Supplier is none of the
                // three Sabre strings or is null.
                return db.Vw_BookMasterAllDetails.Where(c => c.BookingId > BookingId && c.PaymentType != "OrderOnly" && (c.Supplier != "Sabre" && c.Supplier != "Sabre/RateSource=Booking" && c.Supplier != "Sabre/RateSource=Sabre" || c.Supplier==null)).OrderBy(c => c.BookingId).ToList();
            }
        }
        public static List<BookPaxDetails> FetchBooking_PaxDetails(int bookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookPaxDetails.Where(c => c.BookingId == bookingId).ToList();
            }
        }
        public static List<BookPaxDocumentDetails> FetchBookPaxDocumentDetailsByBookingID(int bookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                // The Convert.ToInt32 call on an int returns the same value, so this filters on
                // BookingId equal to the argument.
                return db.BookPaxDocumentDetails.Where(c => c.BookingId == Convert.ToInt32(bookingId)).ToList();
            }
        }
        /// <summary>
        /// Infant ("INF") rows are excluded. On any exception the error is logged and null is
        /// returned, so callers must test for null as well as for an empty list.
        /// </summary>
        public static List<BookPaxDetails> FetchManualBooking_PaxDetails(int bookingId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    return db.BookPaxDetails.Where(c => c.BookingId == bookingId && c.Type != "INF").ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchManualBooking_PaxDetails BookingId " + bookingId,ex);
                return null;
            }
        }
        public static List<BookTROtherPaxDetails> FetchBookTROtherPaxDetailsByBookingId(int bookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookTROtherPaxDetails.Where(c => c.BookingId == bookingId).ToList();
            }
        }
        /// <summary>
        /// Matches on VoidedRefNo rather than BookingId, returning passenger rows whose voided
        /// reference equals the given id.
        /// </summary>
        public static List<BookPaxDetails> FetchVoidedBooking_PaxDetails(int bookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.BookPaxDetails.Where(c => c.VoidedRefNo == bookingId).ToList();
            }
        }


        /// <summary>
        /// Main passenger rows come first, followed by the other-passenger rows, each mapped to a
        /// new TRUserData. Fields that a source row lacks keep the TRUserData defaults.
        /// </summary>
        public static List<TRUserData> FetchSelectedPax(int BookingId)
        {
            List<TRUserData> lstUserData = new List<TRUserData>();
            foreach (var objPaxdetails in FetchBooking_PaxDetails(BookingId))
            {
                TRUserData objUserData = new TRUserData();
                objUserData.Type = objPaxdetails.Type;
                objUserData.Title = objPaxdetails.Title;
                objUserData.FirstName = objPaxdetails.FirstName;
                objUserData.LastName = objPaxdetails.LastName;
                // DOB is assigned only when present, so a null date leaves the TRUserData default
                // in place.
                if (objPaxdetails.DOB != null)
                {
                    objUserData.DOB = Convert.ToDateTime(objPaxdetails.DOB);
                }
                objUserData.DocumentNo = objPaxdetails.DocumentNumber;
                objUserData.DocumentCountry = objPaxdetails.DocumentCountry;
                objUserData.Nationalty = objPaxdetails.DocumentNationality;
                if (objPaxdetails.DocumentExpireDate != null)
                {
                    objUserData.DocExpireDate = Convert.ToDateTime(objPaxdetails.DocumentExpireDate);
                }
                objUserData.Gender = objPaxdetails.Gender;

                // An empty or null Email is not copied, so the TRUserData default stays.
                if (!string.IsNullOrEmpty(objPaxdetails.Email))
                {
                    objUserData.Email = objPaxdetails.Email;
                }
                // UserId is set only for a positive ProfileId; null, zero or negative ids leave it
                // at its default.
                if (objPaxdetails.ProfileId != null)
                {
                    if (objPaxdetails.ProfileId > 0)
                    {
                        objUserData.UserId = Convert.ToInt32(objPaxdetails.ProfileId);
                    }
                }
                objUserData.Phone = objPaxdetails.Phone;
                objUserData.CostCentreName = objPaxdetails.CostCentreName;
                lstUserData.Add(objUserData);

            }
            // Other-passenger rows copy no document number, issuing country, expiry date or
            // profile id, so those fields stay at their defaults for these entries.
            foreach (var objPaxdetails in FetchBookTROtherPaxDetailsByBookingId(BookingId))
            {
                TRUserData objUserData = new TRUserData();
                objUserData.Type = objPaxdetails.Type;
                objUserData.Title = objPaxdetails.Title;
                objUserData.FirstName = objPaxdetails.FirstName;
                objUserData.LastName = objPaxdetails.LastName;
                if (objPaxdetails.DOB != null)
                {
                    objUserData.DOB = Convert.ToDateTime(objPaxdetails.DOB);
                }
                objUserData.Nationalty = objPaxdetails.DocumentNationality;

                objUserData.Gender = objPaxdetails.Gender;
                objUserData.Email = objPaxdetails.Email;
                objUserData.Phone = objPaxdetails.Phone;
                objUserData.CostCentreName = objPaxdetails.CostCentreName;
                lstUserData.Add(objUserData);
            }
            return lstUserData;

        }
        /// <summary>
        /// Collects the booking ids linked to the TR through OrderApproveBL.FetchListBookingByTRId.
        /// It then runs two passenger queries per booking, each opening its own context, and tags
        /// every entry with its BookingId so callers can group passengers by booking.
        /// </summary>
        public static List<TalviNex.TripPlanner.TripPlanner_paxDetail> FetchTripPaxByTRId(long TRId)
        {
            var lstBookingIds = OrderApproveBL.FetchListBookingByTRId(TRId).Select(s => s.BookingId).ToList();
            List<TalviNex.TripPlanner.TripPlanner_paxDetail> objList = new List<TalviNex.TripPlanner.TripPlanner_paxDetail>();
            foreach (var bookingId in lstBookingIds)
            {
                foreach (var objPaxdetails in FetchBooking_PaxDetails(bookingId))
                {
                    TalviNex.TripPlanner.TripPlanner_paxDetail objUserData = new TalviNex.TripPlanner.TripPlanner_paxDetail();
                    objUserData.BookingId = bookingId;
                    objUserData.Type = objPaxdetails.Type;
                    objUserData.FirstName = objPaxdetails.FirstName;
                    objUserData.LastName = objPaxdetails.LastName;
                    objList.Add(objUserData);
                }
                foreach (var objPaxdetails in FetchBookTROtherPaxDetailsByBookingId(bookingId))
                {
                    TalviNex.TripPlanner.TripPlanner_paxDetail objUserData = new TalviNex.TripPlanner.TripPlanner_paxDetail();
                    objUserData.BookingId = bookingId;
                    objUserData.Type = objPaxdetails.Type;
                    objUserData.FirstName = objPaxdetails.FirstName;
                    objUserData.LastName = objPaxdetails.LastName;
                    objList.Add(objUserData);
                }
            }
            return objList;
        }



        #region InterConnecting
        /// <summary>
        /// Returns the passengers ordered into slots that match the pax counts of the active search
        /// in session. BookingType limits which search is used, and null lets the first stored
        /// search apply. Returns null if anything throws.
        /// </summary>
        public static List<TRUserData> FetchInterConnectingUserDetail(int BookingId,string BookingType=null)
        {
            List<TRUserData> lstUserData = new List<TRUserData>();
            List<TRUserData> objUserData = new List<TRUserData>();
            try
            {
                lstUserData = FetchSelectedPax(BookingId);

                if (lstUserData != null)
                {
                    ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());
                    // The cart's passengers replace the database list only when the cart holds
                    // more of them. For example, 2 database rows against 3 cart passengers means
                    // the cart list is used, while 3 against 3 keeps the database rows.
                    if (objItineraryCart != null && objItineraryCart.InterConnectPassengerDetails!=null && objItineraryCart.InterConnectPassengerDetails.Count > lstUserData.Count)
                    {
                        lstUserData = null;
                        lstUserData = new List<TRUserData>();
                        foreach (var item in objItineraryCart.InterConnectPassengerDetails)
                        {
                            TRUserData objSelpax = new TRUserData();
                            objSelpax.Type = item.Type.ToString();
                            objSelpax.Title = item.Title;
                            objSelpax.FirstName = item.FirstName;
                            objSelpax.LastName = item.SurName;
                            objSelpax.DOB = Convert.ToDateTime(item.DateOfBirth);
                            objSelpax.DocumentNo = item.DocumentNumber;
                            objSelpax.DocumentCountry = item.DocumentIssueCountry;
                            objSelpax.Nationalty = item.DocumentNationalityCountry;
                            objSelpax.DocExpireDate = Convert.ToDateTime(item.DocumentExpireDate);
                            objSelpax.Gender = item.Gender;
                            objSelpax.Email = item.Email;
                            objSelpax.Phone = item.Phone_PhoneNumber;
                            objSelpax.CostCentreName = item.CostCenterName;
                            if (item.ProfileId.ToString() != null)
                            {
                                // As in FetchSelectedPax, only a positive profile id becomes
                                // UserId.
                                if (item.ProfileId > 0)
                                {
                                    objSelpax.UserId = item.ProfileId;
                                }
                            }
                            lstUserData.Add(objSelpax);
                        }
                    }

                    // ibasePax is the shared loop index for every slot loop below and is reset by
                    // each for initialiser.
                    int ibasePax = 0;

                    // Session searches are checked in a fixed order of hotel, insurance, then
                    // meet-and-greet. The first one present whose type matches BookingType (or
                    // BookingType is null) builds and returns the slot list. GetString returns
                    // null when the key is absent.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.HotelRQ.ToString()) != null)
                    {
                        if (BookingType == null || BookingType == "Hotel")
                        {
                            TalviNex.Hotel.Hotel_Search_RQ objHotelSearchRQ = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.HotelRQ.ToString());
                            if (objHotelSearchRQ.RoomDetail != null)
                            {
                                int iTotalAdult = 0;
                                int iTotalChild = 0;
                                // Adults and children are summed across all rooms. For example,
                                // rooms of (2 adults, 1 child) and (1 adult, 0 children) give 3
                                // adults and 1 child, so 4 slots.
                                for (ibasePax = 0; ibasePax < objHotelSearchRQ.RoomDetail.Count; ibasePax++)
                                {
                                    iTotalAdult = iTotalAdult + objHotelSearchRQ.RoomDetail[ibasePax].NumberOfAdult;
                                    iTotalChild = iTotalChild + objHotelSearchRQ.RoomDetail[ibasePax].NumberOfChild;

                                }
                                ibasePax = 0;
                                // Blank TRUserData placeholders fill every slot first. A slot with
                                // no matching passenger stays a blank object, and the indexed
                                // assignments below always stay within the list.
                                for (ibasePax = 0; ibasePax < iTotalAdult + iTotalChild; ibasePax++)
                                {
                                    TRUserData objbasepax = new TRUserData();
                                    objUserData.Add(objbasepax);
                                }


                                // Adults fill slots 0 to iTotalAdult-1 in list order. Any adults
                                // beyond the searched count are dropped, and missing ones leave
                                // blanks.
                                List<TRUserData> objAdultlist = lstUserData.Where(u => u.Type == En_PaxType.ADT.ToString()).ToList();
                                int iAdult = 0;
                                for (ibasePax = 0; ibasePax < iTotalAdult; ibasePax++)
                                {
                                    if (iAdult < objAdultlist.Count)
                                    {
                                        objUserData[ibasePax] = objAdultlist[iAdult++];
                                    }
                                }
                                // Children and infants together fill the slots after the adults.
                                // With 3 adults and 1 child searched and a list of 2 ADT and 2
                                // CNN, the result is [ADT1, ADT2, blank, CNN1] and the second CNN
                                // is dropped.
                                List<TRUserData> objCNNlist = lstUserData.Where(u => u.Type == En_PaxType.CNN.ToString() || u.Type == En_PaxType.INF.ToString()).ToList();
                                int iCHN = 0;
                                for (ibasePax = iTotalAdult; ibasePax < iTotalAdult + iTotalChild; ibasePax++)
                                {
                                    if (iCHN < objCNNlist.Count)
                                    {
                                        objUserData[ibasePax] = objCNNlist[iCHN++];
                                    }
                                }
                            }
                            // If the hotel request has no RoomDetail, no slots were created and an
                            // empty list is returned.
                            return objUserData;
                        }
                    }
                    if (HttpContextHelper.Current.Session.GetString(En_Session.InsurenceRQ.ToString()) != null)
                    {
                        if (BookingType == null || BookingType == "Insurance")
                        {
                            // Insurance slots are laid out as adults, then children (CNN and INF
                            // together), then seniors, using the counts from the insurance search.
                            TalviNex.Insurance.Ins_Search_RQ objInsuranceSearchRQ = SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(En_Session.InsurenceRQ.ToString());
                            int iTotalAdult = objInsuranceSearchRQ.NumberOfAdult;
                            int iTotalChild = objInsuranceSearchRQ.NumberOfChildren;
                            int iTotalSenior = objInsuranceSearchRQ.NumberOfSenior;

                            for (ibasePax = 0; ibasePax < iTotalAdult + iTotalChild + iTotalSenior; ibasePax++)
                            {
                                TRUserData objbasepax = new TRUserData();
                                objUserData.Add(objbasepax);
                            }

                            List<TRUserData> objAdultlist = lstUserData.Where(u => u.Type == En_PaxType.ADT.ToString()).ToList();
                            int iAdult = 0;
                            for (ibasePax = 0; ibasePax < iTotalAdult; ibasePax++)
                            {
                                if (iAdult < objAdultlist.Count)
                                {
                                    objUserData[ibasePax] = objAdultlist[iAdult++];
                                }
                            }
                            List<TRUserData> objCNNlist = lstUserData.Where(u => u.Type == En_PaxType.CNN.ToString() || u.Type == En_PaxType.INF.ToString()).ToList();
                            int iCHN = 0;
                            for (ibasePax = iTotalAdult; ibasePax < iTotalAdult + iTotalChild; ibasePax++)
                            {
                                if (iCHN < objCNNlist.Count)
                                {
                                    objUserData[ibasePax] = objCNNlist[iCHN++];
                                }
                            }


                            // Seniors fill the last block, starting at iTotalAdult + iTotalChild.
                            // For example, 1 adult, 1 child and 2 seniors put the seniors in slots
                            // 2 and 3.
                            List<TRUserData> objSNRlist = lstUserData.Where(u => u.Type == En_PaxType.SNR.ToString()).ToList();
                            int iSenior = 0;
                            for (ibasePax = iTotalAdult + iTotalChild; ibasePax < iTotalAdult + iTotalChild + iTotalSenior; ibasePax++)
                            {
                                if (iSenior < objSNRlist.Count)
                                {
                                    objUserData[ibasePax] = objSNRlist[iSenior++];
                                }
                            }

                            return objUserData;
                        }
                    }

                    if (HttpContextHelper.Current.Session.GetString(En_Session.MeetGreetSession.ToString()) != null)
                    {
                        if (BookingType == null || BookingType == "MeetGreet")
                        {
                            // For meet-and-greet, infants get their own block after the children.
                            // Only CNN goes into the child block here, whereas the hotel and
                            // insurance layouts count INF among the children.
                            TalviNex.MeetGreet.MeetGreet_Search_RQ objInsuranceSearchRQ = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.MeetGreetSession.ToString());
                            int iTotalAdult = objInsuranceSearchRQ.NumberOfAdult;
                            int iTotalChild = objInsuranceSearchRQ.NumberOfChildren;
                            int iTotalInfant = objInsuranceSearchRQ.NumberOfInfant;

                            for (ibasePax = 0; ibasePax < iTotalAdult + iTotalChild + iTotalInfant; ibasePax++)
                            {
                                TRUserData objbasepax = new TRUserData();
                                objUserData.Add(objbasepax);
                            }

                            List<TRUserData> objAdultlist = lstUserData.Where(u => u.Type == En_PaxType.ADT.ToString()).ToList();
                            int iAdult = 0;
                            for (ibasePax = 0; ibasePax < iTotalAdult; ibasePax++)
                            {
                                if (iAdult < objAdultlist.Count)
                                {
                                    objUserData[ibasePax] = objAdultlist[iAdult++];
                                }
                            }
                            List<TRUserData> objCNNlist = lstUserData.Where(u => u.Type == En_PaxType.CNN.ToString()).ToList();
                            int iCHN = 0;
                            for (ibasePax = iTotalAdult; ibasePax < iTotalAdult + iTotalChild; ibasePax++)
                            {
                                if (iCHN < objCNNlist.Count)
                                {
                                    objUserData[ibasePax] = objCNNlist[iCHN++];
                                }
                            }


                            // Infants fill slots from iTotalAdult + iTotalChild onward. With 2
                            // adults, 0 children and 1 infant searched, the first INF passenger
                            // lands in slot 2.
                            List<TRUserData> objINflist = lstUserData.Where(u => u.Type == En_PaxType.INF.ToString()).ToList();
                            int iInfant = 0;
                            for (ibasePax = iTotalAdult + iTotalChild; ibasePax < iTotalAdult + iTotalChild + iTotalInfant; ibasePax++)
                            {
                                if (iInfant < objINflist.Count)
                                {
                                    objUserData[ibasePax] = objINflist[iInfant++];
                                }
                            }

                            return objUserData;
                        }
                    }

                    // When no session search applies, the passenger list (database or cart) is
                    // returned unchanged and unslotted.
                    return lstUserData;
                }
                else
                {
                    return objUserData;
                }

            }
            catch (Exception ex)
            {
                // Any exception, including a null search object read from the session, ends here
                // and returns null without logging, so callers must handle a null result.
                return null;
            }
        }
        #endregion

    }


}
