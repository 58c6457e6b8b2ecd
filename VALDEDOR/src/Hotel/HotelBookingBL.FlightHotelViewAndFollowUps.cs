/*
 * Bridges flight bookings to hotel bookings and runs follow-up work on hotel bookings already
 * stored in the database. The view-block method reads the selected flight, its passengers and PNR
 * from session JSON. It rebuilds them as a hotel search request, a room-detail result and hotel
 * passenger info, and writes those three back to session for the hotel screens. The other methods
 * work on a BookMaster row by booking id: pricing a cancellation charge, mailing a pay-later
 * cancellation notice, vouchering an on-hold booking and setting it to pay-now, and copying a
 * supplier's hotel confirmation number back onto the booking.
 */
#region Using..

using System;
using System.Collections.Generic;
using System.Linq;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using MELTAFEN;
using System.Text.RegularExpressions;
using MELTAFEN.Data;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using MELTAFEN.Models;
using Hotel = TalviNex.Hotel;
using HotelChain = MELTAFEN.Models.HotelChain;
using System.Data.SqlTypes;
using ObbeMex.Hotel;
using System.Dynamic;

#endregion

namespace VALDEDOR.Hotel
{
    public static partial class HotelBookingBL
    {
        /// <summary>
        /// Converts hotel segments carried inside the selected flight result into session objects
        /// used by the hotel pages. Any exception, including a missing session value, is logged and
        /// swallowed, so callers get no signal of failure.
        /// </summary>
        public static void ItineraryFlightHotelViewBlock()
        {
            try
            {
                // All three session objects are expected to exist already; a null here throws
                // inside the try and ends the method without writing anything.
                AirResult ar = SessionHelper.GetObjectFromJson<AirResult>(En_Session.SelectedFlight.ToString());
                TalviNex.SabreWebservices.PassengerDetailsRequest PaxDetails = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.FlightPaxDetailsView.ToString());
                PNR_info ObjPNRInfo = SessionHelper.GetObjectFromJson<PNR_info>(En_Session.Air_PNR_info.ToString());

                Hotel_Search_RQ hsearchrq = new Hotel_Search_RQ();
                Hotel_RoomDetail_Result htlroomdetails = new Hotel_RoomDetail_Result();
                TalviNex.Hotel.PassengerDetailsRequest hotelPaxInfo = new TalviNex.Hotel.PassengerDetailsRequest();

                // Only hotels attached to the first from/to leg are used; with none, the session
                // keys are left as they were.
                if (ar.AirResultFromTo.Count > 0 && ar.AirResultFromTo[0].HotelDetails != null && ar.AirResultFromTo[0].HotelDetails.Count > 0)
                {
                    hsearchrq.RoomDetail = new List<TalviNex.Hotel.Room>();

                    // Each hotel detail becomes one room in hsearchrq.RoomDetail. Fields set
                    // directly on hsearchrq and htlroomdetails are overwritten on every pass, so
                    // after the loop they hold the last hotel's values.
                    for (int i = 0; i < ar.AirResultFromTo[0].HotelDetails.Count(); i++)
                    {
                        List<HotelDetails> htldetails = ar.AirResultFromTo[0].HotelDetails;

                        // The passenger list is rebuilt with the same content on each pass, and
                        // hotelPaxInfo keeps the final copy.
                        hotelPaxInfo.PaymentType = PaxDetails.PaymentType;
                        hotelPaxInfo.PassengerDetails = new List<TalviNex.Hotel.PassengerDetails>();

                        List<TalviNex.Hotel.PassengerDetails> ObjInnerPassenger = new List<TalviNex.Hotel.PassengerDetails>();
                        foreach (TalviNex.SabreWebservices.PassengerDetails ObjOuterPassenger in PaxDetails.PassengerDetails)
                        {
                            TalviNex.Hotel.PassengerDetails Object = new TalviNex.Hotel.PassengerDetails();
                            Object.FirstName = ObjOuterPassenger.FirstName;
                            Object.SurName = ObjOuterPassenger.SurName;
                            // The membership id is carried over as the hotel frequent-flyer number
                            // only when present; otherwise FFNumber keeps its default.
                            if (!string.IsNullOrEmpty(ObjOuterPassenger.MembershipID))
                            {
                                Object.FFNumber = ObjOuterPassenger.MembershipID;
                            }
                            ObjInnerPassenger.Add(Object);
                        }
                        hotelPaxInfo.PassengerDetails = ObjInnerPassenger;


                        hsearchrq.CheckInDate = htldetails[i].Checkin_Date;
                        hsearchrq.CheckOutDate = htldetails[i].Checkout_Date;
                        hsearchrq.Night = htldetails[i].Nights;

                        // Only Adult and Child types are counted, so other passenger types are not
                        // counted. For example, two adults, one child and one infant give 2 adults
                        // and 1 child. A list with no adults gives NumberOfAdult 0, while an empty
                        // list falls back to 1 adult and 0 children.
                        if (PaxDetails.PassengerDetails.Count > 0)
                        {
                            int totalPassengerCount = PaxDetails.PassengerDetails.Count;
                            int adultCount = PaxDetails.PassengerDetails.Where(A => A.Type == En_PaxType.Adult).ToList().Count;
                            int childCount = PaxDetails.PassengerDetails.Where(A => A.Type == En_PaxType.Child).ToList().Count;

                            // Convert.ToInt16 throws OverflowException above 32767, which the
                            // outer catch absorbs.
                            hsearchrq.NumberOfAdult = Convert.ToInt16(adultCount);
                            hsearchrq.NumberOfChildren = Convert.ToInt16(childCount);

                        }
                        else
                        {
                            hsearchrq.NumberOfAdult = 1;
                            hsearchrq.NumberOfChildren = 0;
                        }

                        TalviNex.Hotel.Room roominfo = new TalviNex.Hotel.Room();

                        roominfo.NumberOfAdult = hsearchrq.NumberOfAdult;
                        roominfo.NumberOfChild = hsearchrq.NumberOfChildren;
                        roominfo.Room_BookingDetail = new TalviNex.Hotel.Room_BookingDetail();

                        roominfo.Room_BookingDetail.Selected_RoomTypeName = htldetails[i].RoomType;
                        roominfo.Room_BookingDetail.Selected_RateBasisName = htldetails[i].RoomBasis;
                        // The supplier confirmation number fills both the reference number and the
                        // booking code.
                        roominfo.Room_BookingDetail.Confirm_BookingReferenceNo = htldetails[i].ConfirmationNo;
                        roominfo.Room_BookingDetail.Confirm_BookingCode = htldetails[i].ConfirmationNo;
                        roominfo.Room_BookingDetail.CancellationRules = new List<string>();
                        // Tariff notes become the single cancellation rule, added even when they
                        // are null or empty.
                        roominfo.Room_BookingDetail.CancellationRules.Add(htldetails[i].TariffNotes);
                        roominfo.Room_BookingDetail.Selected_SabreHotelPNRNo = ar.PNRNo;
                        roominfo.Room_BookingDetail.Selected_SabrePaymentText = htldetails[i].SabrePaymentText;
                        roominfo.Room_BookingDetail.Selected_SabreHotelAmountText = htldetails[i].SabreHotelAmountText;
                        roominfo.Room_BookingDetail.Selected_SabreHotelStatus = htldetails[i].SabreHotelStatus;
                        roominfo.Room_BookingDetail.Selected_SabreHotelPhone = htldetails[i].SabreHotelPhone;
                        roominfo.Room_BookingDetail.Selected_NoOfNIghts = htldetails[i].Nights;
                        roominfo.Room_BookingDetail.Selected_CheckInDate = htldetails[i].Checkin_Date;
                        roominfo.Room_BookingDetail.Selected_CheckOutDate = htldetails[i].Checkout_Date;
                      

                        // The comparison is exact and case-sensitive; any other status leaves
                        // Confirm_Status at its default.
                        if (htldetails[i].SabreHotelStatus == "Confirmed")
                        {

                            roominfo.Room_BookingDetail.Confirm_Status = true;
                        }


                        // A fresh hotel detail is made for each hotel. The room below points at
                        // this same object, so each room keeps its own hotel while htlroomdetails
                        // ends up holding the last one.
                        htlroomdetails.HotelDetail = new TalviNex.Hotel.Hotel_Search_Result();
                        htlroomdetails.HotelDetail.Address = htldetails[i].Address;
                        htlroomdetails.HotelDetail.HotelPhone = htldetails[i].Phone;
                        htlroomdetails.HotelDetail.HotelChainCode = htldetails[i].Chain;
                        // The chain code is the fallback display name and is replaced by the
                        // looked-up chain name when a code exists.
                        htlroomdetails.HotelDetail.HotelChainName = htlroomdetails.HotelDetail.HotelChainCode;
                        if (!string.IsNullOrEmpty(htlroomdetails.HotelDetail.HotelChainCode))
                        {
                            HotelChain ObjHotelChain = HotelCommonBL.GetHotelChainByCode(htlroomdetails.HotelDetail.HotelChainCode);
                            htlroomdetails.HotelDetail.HotelChainName = ObjHotelChain.ChainName;
                        }

                        htlroomdetails.HotelDetail.HotelName = htldetails[i].HotelName;
                        htlroomdetails.HotelDetail.FirstLocation = htldetails[i].FirstLocation;

                        // This null check only matters for a new Room; the assignment right after
                        // replaces whatever it created.
                        if (roominfo.HotelDetail == null)
                        {
                            roominfo.HotelDetail = new TalviNex.Hotel.Hotel_Search_Result();
                        }

                        roominfo.HotelDetail = htlroomdetails.HotelDetail;
                        hsearchrq.RoomDetail.Add(roominfo);
                    }
                  

                    // The request is tagged with the Sabre service code, since these hotels came
                    // from the Sabre flight result.
                    hsearchrq.CurrentServiceCode = OBVATOStaticData.SABRECode;

                    // The room list, last hotel detail and passenger info are stored under
                    // separate session keys; the hotel flow reads them back by these keys.
                    SessionHelper.SetObjectAsJson(En_Session.Hotel_Search_RQ.ToString(), hsearchrq);
                    SessionHelper.SetObjectAsJson(En_Session.BookingHotelRoom.ToString(), htlroomdetails);
                    SessionHelper.SetObjectAsJson(En_Session.Hotel_PaxDetailsomworksCorporate.ToString(), hotelPaxInfo);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in ItineraryFlightHotelViewBlock", ex);

                string Message = ex.Message;
            }

        }
        /// <summary>
        /// Returns the cancellation charge CCharge rounded to the configured decimal format, then
        /// passed through setMyCurrency. For example, NetPrice 120.456, CCharge 10.456 and
        /// format "0.00" give 10.46 before conversion. A zero or negative value for either
        /// argument gives 0 before conversion.
        /// </summary>
        public static decimal  CancellationPrice(decimal NetPrice,decimal CCharge)
        {
            string DecimalDigitFormat = String.Empty;
            // The format comes from shared configuration; an empty value falls back to two
            // decimals.
            DecimalDigitFormat = ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString();
            if (string.IsNullOrEmpty(DecimalDigitFormat))
            {
                DecimalDigitFormat = "0.00";
            }
            decimal TotalValue;
            TotalValue = 0;
            // NetPrice only gates the charge; its amount never enters the result.
            if (NetPrice > 0 && CCharge>0)
            {
                TotalValue = Convert.ToDecimal(CCharge.ToString(DecimalDigitFormat));
            }
            TotalValue = Convert.ToDecimal(ObbeMex.Shared.setMyCurrency(TotalValue));
            return TotalValue;
        }
        /// <summary>
        /// Builds and sends the pay-later cancellation email for one booking. Nothing happens
        /// unless the template exists and the booking row is flagged IsPayLater.
        /// </summary>
        public static void HotelCancelMail(int BookingId)
        {
            EmailTemplates ObjETE = new EmailTemplates();
            ObjETE = EmailTemplatesBL.FetchByEmailType("HotelPayLaterCancelNotification_EmailTemplate");
            BookMaster ObjBM = new BookMaster();
            using (var db=new MELTAFEN.Data.STPEntities())
            {
                // The context is disposed right after this query, so ObjBM is used afterwards only
                // as a detached object.
                ObjBM = db.BookMaster.Where(c => (c.IsPayLater) && c.BookingId == BookingId).FirstOrDefault();
            }
            if (ObjBM!=null && ObjETE!=null)
            {
                string[] MailId= new string[0]; ;
                string CompanyName = string.Empty;
                MELTAFEN.Models.SubAgency ObjSubagency = null;
                MELTAFEN.Models.User ObjUser = new MELTAFEN.Models.User();
                MELTAFEN.Models.Corporate ObjCorporate = new MELTAFEN.Models.Corporate();
                string EmailTemplate;
                // A sub-agency id takes precedence over a corporate id for the company name; the
                // first language row supplies the name.
                if (ObjBM.SubAgencyId!=null && ObjBM.SubAgencyId>0)
                {
                    ObjSubagency = VALDEDOR.Users.SubAgencyBL.FetchById(Convert.ToInt32(ObjBM.SubAgencyId));
                    CompanyName = ObjSubagency.SubAgency_Lang.FirstOrDefault().AgencyName;
                }
                else if (ObjBM.CorporateId!=null && ObjBM.CorporateId>0)
                {
                    ObjCorporate = VALDEDOR.Users.CorporateBL.FetchById(Convert.ToInt32(ObjBM.CorporateId));
                    CompanyName = ObjCorporate.Corporate_Lang.FirstOrDefault().CompanyName;
                }
                // Without a user id, ObjUser stays the empty object created above, so only the
                // company address can be added below.
                if (ObjBM.UserId!=null && ObjBM.UserId>0)
                {
                    ObjUser = VALDEDOR.Users.UsersBL.FetchUserById(Convert.ToInt32(ObjBM.UserId));
                }
                // Each #Token# is replaced with plain string replacement on the template body. For
                // example, "#PaxName#" becomes MainPersonName and the three dates are written as
                // dd/MM/yyyy.
                EmailTemplate = ObjETE.Body.ToString();
                // The timestamp is the server's local time in the current culture's default
                // format.
                EmailTemplate = EmailTemplate.Replace("#DateTime#", System.DateTime.Now.ToString());
                EmailTemplate = EmailTemplate.Replace("#PaxName#", ObjBM.MainPersonName);
                EmailTemplate = EmailTemplate.Replace("#Company#", CompanyName);
                EmailTemplate = EmailTemplate.Replace("#ConfirmationNumber#", ObjBM.BookingDetail);
                EmailTemplate = EmailTemplate.Replace("#SuperPNRNo#", ObjBM.MasterPNRNo.ToString());
                EmailTemplate = EmailTemplate.Replace("#CheckInDate#", Convert.ToDateTime(ObjBM.TravelDate).ToString("dd/MM/yyyy"));
                EmailTemplate = EmailTemplate.Replace("#CheckOutDate#", Convert.ToDateTime(ObjBM.Hotel_Checkout).ToString("dd/MM/yyyy"));
                EmailTemplate = EmailTemplate.Replace("#HotelName#", ObjBM.HotelName);
                EmailTemplate = EmailTemplate.Replace("#Cancel_Before#", Convert.ToDateTime(ObjBM.Cancel_Before).ToString("dd/MM/yyyy"));
                // The amount is written with the current culture's default decimal format, without
                // rounding.
                EmailTemplate = EmailTemplate.Replace("#Amount#", Convert.ToDecimal(ObjBM.TotalAmount).ToString());
                // The User and Corporate objects are created up front and only replaced by fetch
                // results. The sub-agency is set only for sub-agency bookings, so other bookings
                // take the corporate branch and use the corporate's email, if any.
                if (ObjSubagency !=null && ObjUser != null)
                {
                    List<string> lstMailId = new List<string>();
                    if (!string.IsNullOrEmpty(ObjSubagency.Email))
                    {
                        lstMailId.Add(ObjSubagency.Email);
                    }
                    if (!string.IsNullOrEmpty(ObjUser.Email))
                    {
                        lstMailId.Add(ObjUser.Email);
                    }
                    MailId = lstMailId.ToArray();
                }
                else if (ObjCorporate!=null && ObjUser!=null)
                {
                    List<string> lstMailId = new List<string>();
                    if (!string.IsNullOrEmpty(ObjCorporate.Email))
                    {
                        lstMailId.Add(ObjCorporate.Email);
                    }
                    if (!string.IsNullOrEmpty(ObjUser.Email))
                    {
                        lstMailId.Add(ObjUser.Email);
                    }
                    MailId = lstMailId.ToArray();
                }

                // The mail is sent only when at least one non-empty address was collected, with
                // the template's subject line.
                if (MailId.Count() > 0)
                {
                    Utility.SendMail(EmailTemplate,  MailId, ObjETE.Subject.ToString());
                }
            }
        }

        /// <summary>
        /// Vouchers an on-hold booking with its supplier and then marks it Paynow. Bookings whose
        /// status is not OnHold are left untouched.
        /// </summary>
        public static void ProcessHotelHoldBookingById(int BookingId)
        {
            BookMaster ObjBMList = new BookMaster();
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                ObjBMList = db.BookMaster.Where(c => c.SupplierBookingStatus != null && c.SupplierBookingStatus == TalviNex.En_SupplierBookingstatus.OnHold.ToString()
                                             && c.BookingId == BookingId).FirstOrDefault();

                string Hotel_Supplier = string.Empty;

                Hotel_Supplier = ObjBMList?.Supplier;

                if (ObjBMList != null)
                {
                    // The row is read again by id and supplier within the same context, and this
                    // instance is the one updated and saved.
                    BookMaster Bm = db.BookMaster.Where(m => m.BookingId == ObjBMList.BookingId && m.Supplier == ObjBMList.Supplier).FirstOrDefault();
                    // The supplier code is the text inside the first pair of parentheses in
                    // BookingDetail. For example, "Grand Inn (HX4521) 2 nights" yields "HX4521",
                    // and no parentheses yield an empty string.
                    string hcnCode = System.Text.RegularExpressions.Regex.Match(Bm.BookingDetail ?? "", @"\((.*?)\)").Groups[1].Value;

                    // Supplier names are matched as exact literals. Any other supplier gets no
                    // voucher call but is still moved to Paynow below.
                    if (Hotel_Supplier == "HotelRack")
                    {
                        ObbeMex.Hotel.Hotel_ConfirmBookingWS.HotelRack_VoucherBooking(hcnCode);
                    }
                    if (Hotel_Supplier == "Ibyta")
                    {
                        ObbeMex.Hotel.Hotel_ConfirmBookingWS.Ibyta_VoucherBooking(hcnCode);
                    }
                    // The status changes only after the voucher call returns; if that call throws,
                    // SaveChanges is never reached and the booking stays OnHold.
                    Bm.SupplierBookingStatus = TalviNex.En_SupplierBookingstatus.Paynow.ToString();
                    db.BookMaster.Update(Bm);
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Copies the supplier's hotel confirmation number onto a booking. It uses the
        /// supplier-specific get-booking-detail call for each passenger row that holds a hotel
        /// booking code or reference number.
        /// </summary>
        public static void HCN_NobyHotelSupplier(int BookingId)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                BookMaster ObjBM = db.BookMaster.Where(c=>c.BookingId==BookingId).FirstOrDefault();
                
                    // Rows qualify when either the booking code or the reference number is
                    // non-empty.
                    List<BookPaxDetails> lstbpd = db.BookPaxDetails.Where(c => c.BookingId == BookingId && 
                                               (!string.IsNullOrEmpty(c.Hotel_BookingCode) || !string.IsNullOrEmpty(c.Hotel_BookingRefNo))).ToList();
                    if (lstbpd.Count > 0)
                    {
                        foreach (BookPaxDetails ObjBPD in lstbpd)
                        {
                            string Hotel_Supplier = string.Empty;
                            // The supplier comes from the master booking, so every passenger row
                            // is routed to the same supplier call.
                            Hotel_Supplier = ObjBM.Supplier;

                            // A separate copy of the booking is fetched for each row; the supplier
                            // call works on this copy, and its HCN_No is then copied onto the
                            // tracked ObjBM.
                            BookMaster Bmdetails = BookingBL.Fetch_By_BookingId(ObjBPD.BookingId);
                            string hcnCode = ObjBM.BookingDetail;
                            Hotel_Search_RQ objHRSRequest = new Hotel_Search_RQ();

                            Room_BookingDetail ObjRBD = new Room_BookingDetail();
                            bool IsBooking = true;

                            // Supplier codes are compared with the ToString form of the shared
                            // constants. A supplier matching none of them gets no call, and ObjBM
                            // is saved unchanged.
                            if (Hotel_Supplier == TalviNex.OBVATOStaticData.HotelRack.ToString())
                            {
                                ObbeMex.Hotel.Hotel_ConfirmBookingWS.HotelRack_GetBookingDetail(ObjBPD, Bmdetails, IsBooking);
                                ObjBM.HCN_No = Bmdetails.HCN_No;
                            }
                            if (Hotel_Supplier == TalviNex.OBVATOStaticData.TBOCode.ToString())
                            {
                                ObbeMex.Hotel.Hotel_ConfirmBookingWS.Retrieve_Booking(ObjBPD, Bmdetails, IsBooking);
                                ObjBM.HCN_No = Bmdetails.HCN_No;
                            }
                            if (Hotel_Supplier == TalviNex.OBVATOStaticData.Ibyta.ToString())
                            {
                                ObbeMex.Hotel.Hotel_ConfirmBookingWS.Ibyta_GetBookingDetail(ObjBPD, Bmdetails, IsBooking);
                                ObjBM.HCN_No = Bmdetails.HCN_No;
                            }
                        // Saving happens once per passenger row, so with several rows the last
                        // row's confirmation number is the one kept.
                        db.BookMaster.Update(ObjBM);
                        db.SaveChanges();
                    }
                    }



            }

        }
    }
}
