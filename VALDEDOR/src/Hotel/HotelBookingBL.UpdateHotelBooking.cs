/*
 * Saves the result of a hotel booking from session state into the database. UpdateHotelBooking
 * reads the search request, passenger request, room detail result and booking master from the
 * session. It copies each room's confirmation code and reference onto the passenger rows in order,
 * and builds a summary string of the codes. It then updates the booking master inside a
 * transaction. After the commit it records quote booking status and, for one back-office provider
 * setting, calls a shared check. Any exception is logged and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Http;
using TalviNex.Hotel;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ObbeMex;
namespace VALDEDOR.Hotel
{
    public static partial class HotelBookingBL
    {
        /// <summary>
        /// Returns true once the booking master is saved and the post-commit steps finish without
        /// throwing. Any exception in the body, including one from absent session data, is logged
        /// and turned into false.
        /// </summary>
        public static bool UpdateHotelBooking()
        {
            try
            {
                using (STPEntities dbAhbContext = new STPEntities())
                {
                    using (var transaction = dbAhbContext.Database.BeginTransaction())
                    {

                        Hotel_Search_RQ hotelSearchRQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Search_RQ.ToString());
                        PassengerDetailsRequest paxDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PaxDetailRequest.ToString());
                        Hotel_RoomDetail_Result roomDetail_Result = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelRoomDetail_Result.ToString());
                        BookMaster bookMaster = SessionHelper.GetObjectFromJson<BookMaster>(En_Session.BookId.ToString());

                        // These passenger rows are paired with rooms purely by position, so the
                        // first row gets the first room's codes.
                        List<BookPaxDetails> paxList = BookingBL.FetchBooking_PaxDetails(bookMaster.BookingId);

                        // Overall success is taken from the first room's confirm status only,
                        // whatever the other rooms report.
                        bookMaster.Is_Booking_Success = hotelSearchRQ.RoomDetail[0].Room_BookingDetail.Confirm_Status;
                        bookMaster.PaymentType = paxDetailsRequest.PaymentType.ToString();
                        if (paxDetailsRequest.PaymentType == En_PaymentType.LPO)
                        {
                            bookMaster.LPO_Number = paxDetailsRequest.LPONumber;
                            bookMaster.LPO_AuthorizeBy = paxDetailsRequest.AuthorizeBy;
                            bookMaster.LPO_Date = paxDetailsRequest.LPODate;
                        }
                        vw_Users loginDetails = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.LoginDetail.ToString());
                        if (loginDetails != null)
                        {
                            bookMaster.Issueuserid = loginDetails.UserId;
                            bookMaster.IssueDate = DateTime.Now;
                        }
                        string bookingCode = "";
                        // Counts the passenger rows used so far and also indexes paxList.
                        int cntAdtInf = 0;

                        foreach (Room roomdetail in hotelSearchRQ.RoomDetail)
                        {
                            // Rooms beyond the number of passenger rows are skipped. With 3 rooms
                            // and 2 rows, the third room's codes are never stored.
                            if (cntAdtInf < paxList.Count)
                            {
                                BookPaxDetails paxDetail = BookingBL.FetchPaxDetailsByPaxId(paxList[cntAdtInf].PaxId);

                                // Codes are cut to their first 20 characters, so a 25-character
                                // code keeps only 20. A null or empty code becomes "".
                                paxDetail.Hotel_BookingCode = string.IsNullOrEmpty(roomdetail.Room_BookingDetail.Confirm_BookingCode) ? "" : roomdetail.Room_BookingDetail.Confirm_BookingCode.Length >= 20 ? roomdetail.Room_BookingDetail.Confirm_BookingCode.Substring(0, 20) : roomdetail.Room_BookingDetail.Confirm_BookingCode;
                                paxDetail.Hotel_BookingRefNo = string.IsNullOrEmpty(roomdetail.Room_BookingDetail.Confirm_BookingReferenceNo) ? "" : roomdetail.Room_BookingDetail.Confirm_BookingReferenceNo.Length >= 20 ? roomdetail.Room_BookingDetail.Confirm_BookingReferenceNo.Substring(0, 20) : roomdetail.Room_BookingDetail.Confirm_BookingReferenceNo;
                                // A room counts as confirmed only when it has a booking code; the
                                // reference number plays no part.
                                paxDetail.Hotel_IsConfirmed = (string.IsNullOrEmpty(roomdetail.Room_BookingDetail.Confirm_BookingCode)) ? false : true;
                                // With codes "A1" and "B2" this builds " Hotel (A1" and then "
                                // Hotel (A1,B2", which is closed further down.
                                if (!string.IsNullOrEmpty(paxDetail.Hotel_BookingCode))
                                    bookingCode = bookingCode + (bookingCode == "" ? " Hotel (" : ",") + paxDetail.Hotel_BookingCode;
                                BookingBL.UpdatePaxDetails(paxDetail);
                                cntAdtInf++;
                            }

                        }
                        // When no room has a code, the detail stays empty with no brackets.
                        if (bookingCode != "") { bookingCode = bookingCode + ")"; }

                        ////Entry for help desk user
                        if (HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskUser.ToString()) != null)
                        {
                            spCheckHelpDeskLoginDetail_Result _login = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskUser.ToString());
                            if (_login != null)
                                bookMaster.HelpDeskId = _login.HelpDeskId;
                        }
                        bookMaster.QuotationDetailId = roomDetail_Result.HotelDetail.QuotationDetailId;
                        bookMaster.BookingDetail = bookingCode;
                        // The detached session copy is attached first and then marked modified by
                        // Update; the remaining writes on this context all belong
                        // to this one instance.
                        dbAhbContext.BookMaster.Attach(bookMaster);
                        dbAhbContext.BookMaster.Update(bookMaster);
                        dbAhbContext.SaveChanges();


                        transaction.Commit();
                        // This runs after the commit, so an exception here returns false even
                        // though the booking is already saved.
                        if (bookMaster.QuotationDetailId is not null && bookMaster.QuotationDetailId > 0)
                        {
                            // Bookings paid as Converted do not add a quote booking status.
                            if (bookMaster.PaymentType.Trim() != En_PaymentType.Converted.ToString())
                            {
                                VALDEDOR.Quotation.QuotationBL.AddQuoteBookStatus((int)bookMaster.QuotationDetailId, null, true);
                            }
                        }
                        // The setting is uppercased before the comparison, so "stfs" also matches.
                        if (ObbeMex.Shared.Value("BackOffice_Provider").ToUpper() == "STFS")
                        {
                            CommonBL.CheckIsNullOrEmpty(bookMaster.BookingId, "");
                        }
                    }
                }
                return true;

            }
            catch (Exception ex)
            {
                // Uses the inner exception's message when there is one, looking only one level
                // deep.
                string strMessage = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Hotel, En_ErrorType.BooKing, strMessage, true, ex);
                return false;
            }
        }
    }
}
