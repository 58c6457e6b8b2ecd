/*
 * Voids a hotel booking by sending a cancellation to whichever supplier matches the supplier code.
 * Each supplier branch fills strrefund with the reply, and some also parse a penalty from it into
 * CCharges. If the reply contains "success" in any letter case, the method copies the booking
 * master and passenger rows into a new reversal booking inside one transaction, then stamps the
 * originals with the new booking id. It then pushes the refund to Stax and, depending on
 * configuration, to a back-office system. The session must already hold the user; the search
 * criteria written at the start are read again in the refund loop, and any failure comes back as a
 * message string.
 */
using VALDEDOR.Air;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ZentaVik;
using ObbeMex;
using ObbeMex.Hotel;
using TalviNex.SabreWebservices;
using SessionHelper = STPSessionHelper.SessionHelper;
using HttpContextHelper = STPSessionHelper.HttpContextHelper;
using AutoMapper;
using TalviNex.Hotel;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR.Hotel
{
    public static partial class HotelBookingBL
    {
        /// <summary>
        /// Returns "Success", a role-specific error text, or an exception message. CCharges arrives
        /// as the caller's cancellation charge, and several supplier branches overwrite it with the
        /// penalty from the supplier's reply. It becomes the refund amount only when it ends up
        /// greater than zero.
        /// </summary>
        public static string VoidBooking(int bookingId, string bookingCode, string supplier, decimal CCharges = 0)
        {
            // Divisor that makes VATRate work as a percentage. For example, a base of 200 at a
            // VATRate of 5 gives 200 * 5 / 100 = 10 of VAT.
            int VAT = 100;
            // Holds the supplier reply, or a local status text on the zero-value path. Whatever it
            // holds at the end decides success and is what the method returns.
            string strrefund = string.Empty;
            // Not reassigned in this method; it is only read when building the two error log
            // messages.
            string pnrNo = string.Empty;
            decimal Refundtotalamount;
            // Stays 0 unless CCharges is positive once the supplier call has run. Every reversal
            // formula below uses this value.
            Refundtotalamount = 0.0M;
            // Set only by the fallback branch for suppliers not listed. It later picks the
            // reversal formula and the narrower VoidedRefNo update.
            bool zeroValueBooking = false;
            try
            {
                //021. Set SearchId in Session based on BookingId

                #region Set search id in session variable for better performance
                try
                {
                    // Starts from an empty criteria object so a SearchId can still be stored when
                    // the session has no criteria yet.
                    var searchCriteria = new Hotel_Search_RQ();
                    if (SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(TalviNex.En_Session.CurSearchCriteria.ToString()) != null)
                    {
                        searchCriteria = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(TalviNex.En_Session.CurSearchCriteria.ToString());
                    }
                    // Reading SearchId.Value throws when the booking has no SearchId, but the
                    // catch below swallows that, so the void still goes ahead.
                    var bookingDetails = BookingBL.Fetch_By_BookingId(bookingId);
                    searchCriteria.SearchId = bookingDetails.SearchId.Value;
                    // Written back to the session because the refund loop further down reads the
                    // same criteria key.
                    SessionHelper.SetObjectAsJson(TalviNex.En_Session.CurSearchCriteria.ToString(), searchCriteria);
                }
                catch (Exception ex)
                {
                    //SetSearchIDByBookID Error
                }
                #endregion



                // Only the first supplier test that matches runs, so the order of these tests
                // matters. In particular, the Sabre test below also catches any other supplier
                // text containing "Sabre" that no earlier test matched.
                if (supplier == TalviNex.OBVATOStaticData.LOHCode)
                {
                    // The conversion rate comes from a session string. Convert.ToDecimal turns a
                    // missing (null) value into 0, which would make the converted penalty 0.
                    decimal LDFRate = Convert.ToDecimal(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.LDFRate.ToString()));
                    strrefund = Hotel_ConfirmBookingWS.LOH_RequestCancellationv2(bookingCode);
                    // The reply is split on '_' and its second segment is read as the penalty,
                    // then multiplied by the rate. For example, a second segment of 50 at rate 3.5
                    // gives CCharges of 175. A reply with no '_' leaves CCharges as the caller
                    // passed it.
                    var PenaltyAmount = strrefund.Split('_');
                    if (PenaltyAmount.Length > 1)
                    {
                        CCharges = PenaltyAmount[1].ToDecimal() * LDFRate;
                    }
                }
                else if (supplier == TalviNex.OBVATOStaticData.GTECode)
                {
                    // Same parsing as the branch above, but it reads the GTERate session key.
                    decimal LDFRate = Convert.ToDecimal(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.GTERate.ToString()));
                    strrefund = Hotel_ConfirmBookingWS.GTE_RequestCancellation(bookingCode);
                    var PenaltyAmount = strrefund.Split('_');
                    if (PenaltyAmount.Length > 1)
                    {
                        CCharges = PenaltyAmount[1].ToDecimal() * LDFRate;
                    }
                }
                else if (supplier == TalviNex.OBVATOStaticData.W2MCode)
                {
                    // Same penalty parsing again, using the W2M_Rate session key.
                    decimal LDFRate = Convert.ToDecimal(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.W2M_Rate.ToString()));
                    strrefund = Hotel_ConfirmBookingWS.W2M_RequestCancellation(bookingCode);
                    var PenaltyAmount = strrefund.Split('_');
                    if (PenaltyAmount.Length > 1)
                    {
                        CCharges = PenaltyAmount[1].ToDecimal() * LDFRate;
                    }
                }
                else if (supplier == TalviNex.OBVATOStaticData.DOTWCode)
                {
                    // The caller's CCharges is passed to the supplier, and no penalty is parsed
                    // back. This supplier also gets its own reversal formula later on.
                    strrefund = Hotel_ConfirmBookingWS.CancelBookingDOTW(bookingCode, CCharges, 0, false);
                }
                else if (supplier == TalviNex.OBVATOStaticData.GTACode)
                {
                    string hotelBookingRefNo = "", CountryCode = "";
                    // Joins, with commas, the supplier reference of every passenger row whose
                    // reference is not empty. The whole list is sent in one cancellation request.
                    List<BookPaxDetails> bookPaxDetails = BookingBL.FetchBooking_PaxDetails(bookingId);
                    CountryCode = BookingBL.Fetch_By_BookingId(bookingId).HotelCountry;
                    hotelBookingRefNo = string.Join(",", bookPaxDetails.Where(c => !string.IsNullOrEmpty(c.Hotel_BookingRefNo)).Select(c => c.Hotel_BookingRefNo));

                    CountryCode = CountryCode.Trim().ToString();
                    // Trims the hotel country stored on the booking and maps it through
                    // FetchCountryCode before it is sent to the supplier.
                    CountryCode = HotelCommonBL.FetchCountryCode(CountryCode);

                    strrefund = Hotel_ConfirmBookingWS.GTA_RequestCancellation(Convert.ToString(bookingCode), Convert.ToString(hotelBookingRefNo), CountryCode, true);
                }
                else if (supplier == TalviNex.OBVATOStaticData.ELPCode)
                {
                    // The booking code must parse as a 64-bit integer. If it does not,
                    // Convert.ToInt64 throws, and the outer catch returns the exception message.
                    strrefund = Hotel_ConfirmBookingWS.CancelBookingELP(Convert.ToInt64(bookingCode));
                }
                else if (supplier == TalviNex.OBVATOStaticData._24x7Code)
                {
                    // Sends the booking code with the fixed action text "CancelBooking".
                    strrefund = ObbeMex.Hotel.Hotel_ConfirmBookingWS._24x7_GetBooking_Cancellation(bookingCode, "CancelBooking");
                }
                else if (supplier == TalviNex.OBVATOStaticData.ViaComCode)
                {
                    strrefund = ObbeMex.Hotel.Hotel_ConfirmBookingWS.ViaComCancellation(bookingCode);
                }
                else if (supplier == TalviNex.OBVATOStaticData.YalagoCode)
                {
                    // Uses the first passenger row's supplier reference. If the booking has no
                    // passenger rows, FirstOrDefault gives null and the outer catch handles the
                    // resulting exception.
                    strrefund = ObbeMex.Hotel.Hotel_ConfirmBookingWS.Yalago_GetBooking_Cancellation(BookingBL.FetchBooking_PaxDetails(bookingId).FirstOrDefault().Hotel_BookingRefNo, "CancelBooking");
                }
                else if (supplier == TalviNex.OBVATOStaticData.SABRECode || (supplier.Contains("Sabre")))
                {
                    var bookDetails = BookingBL.FethBy_bookingId(bookingId);
                    // Allocates a Sabre session for the hotel-cancel purpose before the PNR is
                    // read.
                    var sessionData = ObbeMex.Air.SessionAllocateWS.GetSession(Convert.ToString(En_Provider.Sabre), En_SessionPurpose.HotelCancel.ToString());
                    string hotelConfirmNo = "";
                    try
                    {
                        // Records Sabre as the current provider in the session before the
                        // itinerary read.
                        HttpContextHelper.Current.Session.SetString(TalviNex.En_Session.SabreCurrentProvider.ToString(), Convert.ToString(En_Provider.Sabre));
                        ObbeMex.Sabre.Air.TravelItineraryReadRQ.TravelItineraryReadRS oldItinerary = new ObbeMex.Sabre.Air.TravelItineraryReadRQ.TravelItineraryReadRS();
                        // Reads the stored PNR so the hotel confirmation id can be taken from its
                        // reservation items.
                        oldItinerary = ObbeMex.Air.TravelItineraryWS.Read_TravelItinerary(bookDetails.PNRNo, false, false, En_STP_Module.HotelRefund.ToString());
                        if (oldItinerary.TravelItinerary.ItineraryInfo != null && oldItinerary.TravelItinerary.ItineraryInfo.ReservationItems.Count() > 0)
                        {
                            // Keeps the Id of the last reservation item that has a hotel with a
                            // non-null Id. If no item has one, an empty confirmation number is
                            // sent.
                            for (int i = 0; i < oldItinerary.TravelItinerary.ItineraryInfo.ReservationItems.Count(); i++)
                            {
                                if (oldItinerary.TravelItinerary.ItineraryInfo.ReservationItems[i].Hotel != null && oldItinerary.TravelItinerary.ItineraryInfo.ReservationItems[i].Hotel.Id != null)
                                {
                                    hotelConfirmNo = oldItinerary.TravelItinerary.ItineraryInfo.ReservationItems[i].Hotel.Id;
                                }
                            }
                        }
                        strrefund = ObbeMex.Hotel.Hotel_ConfirmBookingWS.SABRE_Cancellation(bookDetails.PNRNo, bookingCode, hotelConfirmNo);
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Error in VoidBooking BookingId " + bookingId + " BookingCode " + bookingCode + " supplier " + supplier, ex);
                        // On any failure the session state is updated with false and strrefund
                        // stays empty, so the void is reported as failed.
                        ObbeMex.Air.SessionAllocateWS.UpdateSessionState(false);
                    }
                }
                else if (supplier == TalviNex.OBVATOStaticData.TBOCode)
                {
                    // The supplier version comes from configuration and defaults to "10" when
                    // blank. Only V7 and V2 are handled; any other version leaves strrefund empty,
                    // which fails the void.
                    int hotelVersion = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("TBOHotel_Version")) ? "10" : Shared.Value("TBOHotel_Version"));
                    if (hotelVersion == (int)TalviNex.En_TBOVersion.V7)
                    {
                        strrefund = Hotel_ConfirmBookingWS.RequestCancellationTBOV7(bookingCode);
                        // The reply is split on '_': the second segment is the penalty and the
                        // third, when present, is a currency code. The code needs at least two
                        // segments, because index 1 is read on both paths.
                        var PenaltyAmount = strrefund.Split('_');
                        if (PenaltyAmount.Length > 2 && !string.IsNullOrEmpty(PenaltyAmount[2]))
                        {
                            // Converts a penalty quoted in a named currency. For example, a
                            // penalty of 40 at a rate of 3.67 gives CCharges of 146.8.
                            var penaltyAmountCurr = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(PenaltyAmount[2]);
                            CCharges = PenaltyAmount[1].ToDecimal() * penaltyAmountCurr;
                        }
                        else
                        {
                            // With no currency segment, the penalty is used as it stands.
                            CCharges = PenaltyAmount[1].ToDecimal();

                        }
                    }
                    else if(hotelVersion == (int)TalviNex.En_TBOVersion.V2)
                    {
                        // V2 passes a zero charge, and no penalty is parsed back.
                        strrefund = Hotel_ConfirmBookingWS.TBOV2_CancelBooking(bookingCode, 0, false);
                    }
                }
                else if (supplier == TalviNex.OBVATOStaticData.HotelBeds)
                {
                    // HotelBeds, HooJooZat and several suppliers below send only the booking code.
                    // They keep CCharges as the caller passed it.
                    strrefund = Hotel_ConfirmBookingWS.HotelBeds_CancelBooking(bookingCode, false);
                }
                else if (supplier == TalviNex.OBVATOStaticData.HooJooZat)
                {
                    strrefund = Hotel_ConfirmBookingWS.HooJooZat_CancelBooking(bookingCode, false);
                }
                else if (supplier == TalviNex.OBVATOStaticData.Booking)
                {
                    string hotelBookingReferenceNo = "";
                    List<BookPaxDetails> bookPax = BookingBL.FetchBooking_PaxDetails(bookingId);
                    hotelBookingReferenceNo = bookPax.FirstOrDefault().Hotel_BookingRefNo;
                    // Replaces bookingCode with the first passenger row's stored hotel booking
                    // code. From here on, the rest of the method sees the replaced value.
                    bookingCode = bookPax.FirstOrDefault().Hotel_BookingCode;
                    strrefund = Hotel_ConfirmBookingWS.Booking_CancelBooking(bookingCode, hotelBookingReferenceNo);
                }
                else if (supplier == TalviNex.OBVATOStaticData.Restel)
                {
                    string HotelBookingReferenceNo = "";
                    List<BookPaxDetails> paxdata = BookingBL.FetchBooking_PaxDetails(bookingId);
                    HotelBookingReferenceNo = paxdata.FirstOrDefault().Hotel_BookingRefNo;
                    // Same replacement of bookingCode as in the branch above, here for Restel.
                    bookingCode = paxdata.FirstOrDefault().Hotel_BookingCode;
                    strrefund = ObbeMex.Hotel.Hotel_ConfirmBookingWS.Restel_CancelBooking(bookingCode, HotelBookingReferenceNo);
                }
                else if (supplier == TalviNex.OBVATOStaticData.IrixCode)
                {
                    strrefund = Hotel_ConfirmBookingWS.Irix_CancelBooking(bookingCode);

                    // Reads the currency from the third '_' segment before the length check below
                    // runs. A reply with fewer than three segments throws into the outer catch.
                    decimal Rate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(strrefund.Split('_')[2]);

                    var PenaltyAmount = strrefund.Split('_');
                    if (PenaltyAmount.Length > 1)
                    {
                        // Penalty from the second segment times the conversion rate. For example,
                        // a penalty of 20 at a rate of 4 gives CCharges of 80.
                        CCharges = PenaltyAmount[1].ToDecimal() * Rate;
                    }
                }
                else if (supplier == TalviNex.OBVATOStaticData.RatesPro)
                {
                    strrefund = Hotel_ConfirmBookingWS.RatesPro_CancelBooking(bookingCode);
                }
                else if (supplier == TalviNex.OBVATOStaticData.DWT)
                {
                    strrefund = Hotel_ConfirmBookingWS.DWT_GetBooking_Cancellation(bookingCode, "CancelBooking");
                }
                else if (supplier == TalviNex.OBVATOStaticData.TravelGateX)
                {
                    // Cancels using the first passenger row's supplier reference.
                    strrefund = Hotel_ConfirmBookingWS.TravelGateX_CancelBooking(BookingBL.FetchBooking_PaxDetails(bookingId).FirstOrDefault().Hotel_BookingRefNo);
                }
                else if (supplier == TalviNex.OBVATOStaticData.MultireisenHotel)
                {
                    // Sends the first passenger's supplier reference together with the booking
                    // code.
                    strrefund = Hotel_ConfirmBookingWS.Multireisen_CancelBooking(BookingBL.FetchBooking_PaxDetails(bookingId).FirstOrDefault().Hotel_BookingRefNo, bookingCode);
                }
                else if (supplier == TalviNex.OBVATOStaticData.IrixHotel)
                {
                    // IrixHotel has its own cancellation call and does not parse a penalty, unlike
                    // the Irix branch above.
                    strrefund = Hotel_ConfirmBookingWS.IrixHotel_Cancellation(bookingCode, "CancelBooking");
                }

                else if (supplier == TalviNex.OBVATOStaticData.RezLive)
                {
                    string hotelCode = string.Empty;
                    string bookingRefNo = string.Empty;
                    List<BookPaxDetails> bookingPaxDetails = BookingBL.FetchBooking_PaxDetails(bookingId);
                    BookMaster bookMaster = BookingBL.Fetch_By_BookingId(bookingId);
                    // Takes the first passenger row that has both a code and a reference. If no
                    // row has both, the last row's values are used, even if empty.
                    foreach (BookPaxDetails bookPax in bookingPaxDetails)
                    {
                        hotelCode = bookPax.Hotel_BookingCode;
                        bookingRefNo = bookPax.Hotel_BookingRefNo;
                        if (!string.IsNullOrEmpty(hotelCode) && !string.IsNullOrEmpty(bookingRefNo))
                            break;
                    }
                    // The reply is split on '*': the first segment is the status, the second the
                    // penalty, and the third its currency. An empty reply leaves strrefund empty,
                    // which fails the void.
                    string PenaltyAmount = Hotel_ConfirmBookingWS.RezLive_Cancellation(hotelCode, bookingRefNo);
                    if (!string.IsNullOrEmpty(PenaltyAmount))
                    {
                        // A reply containing "Error" is passed through unchanged as the result.
                        if (!PenaltyAmount.Contains("Error"))
                        {
                            // Index 2 is read before the count check, so the reply needs at least
                            // three '*' segments or the outer catch takes over.
                            decimal Rate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(PenaltyAmount.Split('*')[2]);
                            var PenaltyAmountresponse = PenaltyAmount.Split('*').ToList();
                            if (PenaltyAmountresponse.Count > 1)
                            {
                                CCharges = PenaltyAmountresponse[1].ToDecimal() * Rate;
                            }
                            // Only the status segment is kept as the result, so the success test
                            // looks at the status alone.
                            strrefund = (PenaltyAmountresponse[0] as string);
                        }
                        else
                        {
                            strrefund = PenaltyAmount;
                        }
                    }
                }
                else if (supplier == TalviNex.OBVATOStaticData.Expedia)
                {
                    // Expedia cancels with the stored supplier reference key and the booking's
                    // email address, not the booking code.
                    BookMaster bookMaster = BookingBL.Fetch_By_BookingId(bookingId);

                    var PenaltyAmount = Hotel_ConfirmBookingWS.Expedia_Cancellation(bookMaster.SuppilerReferenceKey, bookMaster.EmailAddress);
                    if (!string.IsNullOrEmpty(PenaltyAmount))
                    {
                        if (!PenaltyAmount.Contains("Error"))
                        {
                            // The reply is split only when it has a '*' separator. Otherwise the
                            // whole reply becomes the result, and CCharges keeps the caller's
                            // value.
                            if (PenaltyAmount.Split('*').ToList().Count > 1)
                            {
                                decimal Rate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(PenaltyAmount.Split('*')[2]);
                                var PenaltyAmountresponse = PenaltyAmount.Split('*').ToList();
                                if (PenaltyAmountresponse.Count > 1)
                                {
                                    // For example, a second segment of 60 and a conversion rate of
                                    // 0.5 for the third segment give CCharges of 30.
                                    CCharges = PenaltyAmountresponse[1].ToDecimal() * Rate;
                                }
                                strrefund = (PenaltyAmountresponse[0] as string);
                            }
                            else
                            {
                                strrefund = PenaltyAmount;
                            }
                        }
                        else
                        {
                            strrefund = PenaltyAmount;
                        }
                    }
                }
                else if (supplier == TalviNex.OBVATOStaticData.DidaTravel)
                {
                    strrefund = Hotel_ConfirmBookingWS.DidaTravel_Cancellation(bookingCode);
                }
                else if (supplier == TalviNex.OBVATOStaticData.ITrip)
                {
                    // Same '_' penalty parsing as the earlier rate-based branches, using the
                    // ITripRate session key.
                    decimal LDFRate = Convert.ToDecimal(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.ITripRate.ToString()));
                    strrefund = Hotel_ConfirmBookingWS.ITrip_RequestCancellation(bookingCode);
                    var PenaltyAmount = strrefund.Split('_');
                    if (PenaltyAmount.Length > 1)
                    {
                        CCharges = PenaltyAmount[1].ToDecimal() * LDFRate;
                    }
                }
                else if (supplier == TalviNex.OBVATOStaticData.Hotelaat)
                {
                    strrefund = Hotel_ConfirmBookingWS.Hotelaat_Cancellation(bookingCode, "CancelBooking");
                }
                else if (supplier == TalviNex.OBVATOStaticData.Bondai)
                {
                    strrefund = Hotel_ConfirmBookingWS.Bondai_Cancellation(bookingCode);
                }
                else if (supplier == TalviNex.OBVATOStaticData.Tripathon)
                {
                    strrefund = Hotel_ConfirmBookingWS.Tripathon_GetBooking_Cancellation(bookingCode, "CancelBooking");
                }
                else if (supplier == TalviNex.OBVATOStaticData.RateHawk)
                {
                    // RateHawk replies use the same '*' layout as Expedia and are handled the same
                    // way.
                    var PenaltyAmount = Hotel_ConfirmBookingWS.RateHawk_GetBooking_Cancellation(bookingCode);
                    if (!string.IsNullOrEmpty(PenaltyAmount))
                    {
                        if (!PenaltyAmount.Contains("Error"))
                        {
                            if (PenaltyAmount.Split('*').ToList().Count > 1)
                            {
                                decimal Rate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(PenaltyAmount.Split('*')[2]);
                                var PenaltyAmountresponse = PenaltyAmount.Split('*').ToList();
                                if (PenaltyAmountresponse.Count > 1)
                                {
                                    CCharges = PenaltyAmountresponse[1].ToDecimal() * Rate;
                                }
                                strrefund = (PenaltyAmountresponse[0] as string);
                            }
                            else
                            {
                                strrefund = PenaltyAmount;
                            }
                        }
                        else
                        {
                            strrefund = PenaltyAmount;
                        }
                    }
                }
                else if (supplier == TalviNex.OBVATOStaticData.HotelRack)
                {
                    // Passes a zero charge, and no penalty is parsed back.
                    strrefund = Hotel_ConfirmBookingWS.HotelRack_Cancellation(bookingCode, 0, false);
                }
                else if (supplier == TalviNex.OBVATOStaticData.Sbravetec)
                {
                    strrefund = Hotel_ConfirmBookingWS.Sbravetec_Cancellation(bookingCode);
                }
                else if (supplier == TalviNex.OBVATOStaticData.WithinEarth)
                {
                    strrefund = Hotel_ConfirmBookingWS.WithinEarth_CancelBooking(bookingCode);
                }
                else if (supplier == TalviNex.OBVATOStaticData.TravelPortHotel)
                {
                    string hotelCode = string.Empty;
                    string bookingRefNo = string.Empty;
                    List<BookPaxDetails> bookingPaxDetails = BookingBL.FetchBooking_PaxDetails(bookingId);
                    BookMaster bookMaster = BookingBL.Fetch_By_BookingId(bookingId);
                    // Picks the first passenger row with both a code and a reference, with the
                    // same fallback to the last row described above.
                    foreach (BookPaxDetails bookPax in bookingPaxDetails)
                    {
                        hotelCode = bookPax.Hotel_BookingCode;
                        bookingRefNo = bookPax.Hotel_BookingRefNo;
                        if (!string.IsNullOrEmpty(hotelCode) && !string.IsNullOrEmpty(bookingRefNo))
                            break;
                    }
                    strrefund = Hotel_ConfirmBookingWS.TravelPortHotel_CancelBooking(hotelCode, bookingRefNo);
                }
                else if (supplier == TalviNex.OBVATOStaticData.RateTiger)
                {
                    string hotelCode = string.Empty;
                    string bookingRefNo = string.Empty;
                    List<BookPaxDetails> bookingPaxDetails = BookingBL.FetchBooking_PaxDetails(bookingId);
                    BookMaster bookMaster = BookingBL.Fetch_By_BookingId(bookingId);
                    // Picks a reference the same way, but then cancels with the original booking
                    // code and the master's HotelCode rather than the passenger's code.
                    foreach (BookPaxDetails bookPax in bookingPaxDetails)
                    {
                        hotelCode = bookPax.Hotel_BookingCode;
                        bookingRefNo = bookPax.Hotel_BookingRefNo;
                        if (!string.IsNullOrEmpty(hotelCode) && !string.IsNullOrEmpty(bookingRefNo))
                            break;
                    }
                    strrefund = Hotel_ConfirmBookingWS.RateTiger_CancelBooking(bookingCode, bookingRefNo, bookMaster.HotelCode);
                }
                else if (supplier == TalviNex.OBVATOStaticData.Lemonde)
                {
                    // Sends the booking code with the fixed action text "CancelBooking".
                    strrefund = Hotel_ConfirmBookingWS.Lemonde_GetBooking_Cancellation(bookingCode, "CancelBooking");
                }
                else if (supplier == TalviNex.OBVATOStaticData.GRN)
                {
                    strrefund = Hotel_ConfirmBookingWS.GRN_CancelBooking(bookingCode);
                }
                else if (supplier == TalviNex.OBVATOStaticData.Almosafer)
                {
                    BookMaster bookingDetails = BookingBL.Fetch_By_BookingId(bookingId);
                    // Almosafer cancels with the master's IssuedTicketNo, Hotel_BId and Hotel_SId,
                    // not the booking code.
                    strrefund = Hotel_ConfirmBookingWS.Almosafer_CancelBooking(bookingDetails.IssuedTicketNo, bookingDetails.Hotel_BId, bookingDetails.Hotel_SId);
                }
                else if (supplier == TalviNex.OBVATOStaticData.Ibyta)
                {
                    // Passes a zero charge, and no penalty is parsed back.
                    strrefund = Hotel_ConfirmBookingWS.Ibyta_Cancellation(bookingCode, 0, false);
                }
                else
                {
                    #region Zero Value Booking Void
                    // Any supplier not matched above takes this local void: no supplier call is
                    // made, and the charge is checked against stored totals.
                    zeroValueBooking = true;
                    try
                    {
                        decimal totalAmount = 0.0M;
                        using (var ATWSEntites = new STPEntities())
                        {
                            // This query is not null even when nothing matches. With no matching
                            // rows the total stays 0.
                            var paxlist = ATWSEntites.BookPaxDetails.Where(a => a.BookingId == bookingId && a.Hotel_BookingCode == bookingCode);
                            if (paxlist != null)
                            {
                                foreach (var pax in paxlist)
                                {
                                    // Convert.ToDecimal turns a null Total into 0, so a row
                                    // without a total adds nothing.
                                    totalAmount = totalAmount + Convert.ToDecimal(pax.Total);
                                }
                            }

                            // The requested charge may not exceed the summed totals. For example,
                            // rows of 120 and 80 give 200, so a CCharges of 250 is rejected, while
                            // 200 passes.
                            if (totalAmount < CCharges)
                            {
                                strrefund = "Please enter a valid Refund Amount. Amount is higher than the Total Amount.";
                            }
                            else
                            {
                                // Clears HotelRoomMasterId for the voided rows through a
                                // parameterised statement that runs immediately. The SaveChanges
                                // below has no tracked changes of its own to save.
                                ATWSEntites.Database.ExecuteSqlRaw("UPDATE BookPaxDetails SET HotelRoomMasterId = Null WHERE bookingId={0} AND Hotel_BookingCode = {1}", bookingId, bookingCode);
                                ATWSEntites.SaveChanges();

                                strrefund = "Success";
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.Error("Error in VoidBooking BookingId " + bookingId + " BookingCode " + bookingCode + " supplier " + supplier, ex);
                        // Any error on this path empties the result, which turns into the failure
                        // message below.
                        strrefund = "";
                    }

                    #endregion
                }

                // The test is a case-insensitive substring match, so any reply containing
                // "success" counts.
                if (!strrefund.ToLower().Contains("success"))
                {
                    // Logs the failure against the booking id. The reply text is converted into a
                    // user message near the end of the method.
                    ErrorLogBL.LogError(En_STP_Module.HotelSearch, En_ErrorType.Hotel, "Error in Voiding Hotel booking code. : " + bookingId, true, null);
                }
                else
                {
                    int UserId = 0;
                    decimal svfee = 0.0M;
                    vw_Users userinfo = null;
                    // The logged-in user comes from the session. Its UserId is stamped as VoidedBy
                    // on every reversal row and as UserId on the reversal master.
                    if (HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserSession.ToString()) != null)
                    {
                        userinfo = SessionHelper.GetObjectFromJson<vw_Users>(TalviNex.En_Session.UserSession.ToString());
                    }
                    UserId = userinfo.UserId;
                    // Void service fee, added in the DOTW and default formulas but not on the
                    // zero-value path.
                    svfee = HotelServiceRuleBL.HotelCancelVoidServiceFee();

                    using (STPEntities ATWSEntites = new STPEntities())
                    {
                        // Looks up the view row whose TransNo equals the booking id. If none
                        // exists, FirstOrDefault gives null and the next access throws into the
                        // outer catch.
                        vw_LPODetailBookings LPODetailBookings = ATWSEntites.vw_LPODetailBookings.Where(b => b.TransNo == bookingId).FirstOrDefault();
                        // One transaction covers inserting the reversal master and its passenger
                        // rows. The VoidedRefNo update and the external pushes happen after the
                        // commit.
                        using (var trans = ATWSEntites.Database.BeginTransaction())
                        {
                            BookMaster bookingOld = new BookMaster();
                            // This master object is later re-keyed and inserted as the reversal
                            // booking, so its id and Stax number are read first.
                            bookingOld = BookingBL.Fetch_By_BookingId(LPODetailBookings.TransNo);
                            var bookingid = bookingOld.BookingId;
                            var staxrefno = bookingOld.StaxTransactionNo;
                            List<BookPaxDetails> bookPaxDetails = BookingBL.FetchBooking_PaxDetails(bookingOld.BookingId);
                            // With a zero or negative CCharges the refund amount stays 0 in every
                            // formula below.
                            if (CCharges > 0.0M)
                            {
                                Refundtotalamount = CCharges;
                            }



                            decimal vatAmountt;
                            vatAmountt = 0;

                            // On the zero-value and DOTW paths this is replaced by an existing
                            // row, which becomes the single reversal row. On the default path it
                            // stays a separate accumulator that is not inserted; its BaseFare and
                            // Total feed the master's amounts.
                            BookPaxDetails bookingPaxDetail = new BookPaxDetails();
                            bookingPaxDetail.Total = 0.00M;
                            // Zeroing the id lets the same object be added as a new BookMaster row
                            // linked to the reversal passenger rows.
                            bookingOld.BookingId = 0;

                            if (zeroValueBooking)
                            {

                                // Takes the row matching both the booking code and the id. If none
                                // matches, the property access below throws into the outer catch.
                                bookingPaxDetail = bookPaxDetails.Where(c => c.Hotel_BookingCode == bookingCode && c.BookingId == bookingId).FirstOrDefault();
                                bool isInsBookingRefunded = false;

                                // The insurance refund is attempted only when the row has a
                                // positive total and a positive insurance price.
                                if (bookingPaxDetail.Total != null)
                                    if (bookingPaxDetail.Total > 0 && bookingPaxDetail.RefundInsurancePrice > 0)
                                    {

                                        // ProductPrice is the sum of all rows' totals net of
                                        // insurance, minus this row's net total. For example, rows
                                        // of 300/20 and 200/10 give 470, this row nets 280, so
                                        // ProductPrice is 190.
                                        decimal totalAmount = bookPaxDetails.Sum(p => (p.Total.HasValue ? p.Total.Value : 0) - p.RefundInsurancePrice);
                                        var totalAmountAfterInsuranceRefund = bookingPaxDetail.Total.Value - bookingPaxDetail.RefundInsurancePrice;

                                        #region Seprate Backend API hit for Insurance
                                        // Names and reference come from the first passenger row,
                                        // and dates are sent with a time zone offset.
                                        // Hotel_Checkout.Value throws if the checkout date is
                                        // missing.
                                        TalviNex.BookingInsurance.BookingInsurancePassengerDetails bookingInsurancePassengerDetails = new TalviNex.BookingInsurance.BookingInsurancePassengerDetails()
                                        {
                                            FirstName = bookPaxDetails[0].FirstName,
                                            LastName = bookPaxDetails[0].LastName,
                                            ProductPrice = totalAmount - totalAmountAfterInsuranceRefund,
                                            InsuranceEndDate = bookingOld.Hotel_Checkout.Value.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFzzz"),
                                            ReferenceId = bookPaxDetails[0].Hotel_BookingCode,
                                            SalesDate = bookingOld.BookDate.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFzzz"),
                                        };
                                        try
                                        {
                                            // If the call throws, isInsBookingRefunded stays
                                            // false, so the row's insurance price is kept.
                                            isInsBookingRefunded = ObbeMex.BookingInsurance.RefundbookingServiceWS.Patchrefundbooking(bookingInsurancePassengerDetails, En_STP_Module.HotelRefund.ToString());
                                        }
                                        catch (Exception exInsRefund)
                                        { }
                                        #endregion
                                    }

                                // Both branches store the refund as a negative base fare. For
                                // example, a CCharges of 150 gives BaseFare -150 and Total -150,
                                // with no VAT or fees.
                                if (bookingPaxDetail.BaseFare < Refundtotalamount)
                                {
                                    Convert.ToDecimal(bookingPaxDetail.BaseFare);
                                    bookingPaxDetail.BaseFare = -Refundtotalamount;
                                }
                                else
                                {
                                    bookingPaxDetail.BaseFare = -Refundtotalamount;
                                }

                                vatAmountt = 0M;
                                bookingPaxDetail.inputVAT = 0.00M;
                                bookingPaxDetail.Total = -Refundtotalamount;
                                bookingPaxDetail.GrossServiceFee = 0.00M;
                                bookingPaxDetail.ServiceFee = 0.00M;
                                bookingPaxDetail.VoidedBy = UserId;
                                bookingPaxDetail.VoidDate = DateTime.Now;
                                if (isInsBookingRefunded)
                                {
                                    bookingPaxDetail.RefundInsurancePrice = 0.00M;
                                }
                                // Resetting PaxId and BookingId and attaching the reversal master
                                // makes this row insert as a new row of the reversal booking.
                                bookingPaxDetail.PaxId = 0;
                                bookingPaxDetail.BookingId = 0;
                                bookingPaxDetail.Booking = bookingOld;
                                ATWSEntites.BookPaxDetails.Add(bookingPaxDetail);
                            }
                            else if (supplier == TalviNex.OBVATOStaticData.DOTWCode)
                            {
                                // DOTW picks its row by booking code alone.
                                bookingPaxDetail = bookPaxDetails.Where(c => c.Hotel_BookingCode == bookingCode).FirstOrDefault();
                                bool isInsBookingRefunded = false;

                                if (bookingPaxDetail.Total != null)
                                    if (bookingPaxDetail.Total > 0 && bookingPaxDetail.RefundInsurancePrice > 0)
                                    {

                                        decimal totalAmount = bookPaxDetails.Sum(p => (p.Total.HasValue ? p.Total.Value : 0) - p.RefundInsurancePrice);
                                        var totalAmountAfterInsuranceRefund = bookingPaxDetail.Total.Value - bookingPaxDetail.RefundInsurancePrice;

                                        #region Seprate Backend API hit for Insurance
                                        TalviNex.BookingInsurance.BookingInsurancePassengerDetails bookingInsurancePassengerDetails = new TalviNex.BookingInsurance.BookingInsurancePassengerDetails()
                                        {
                                            FirstName = bookPaxDetails[0].FirstName,
                                            LastName = bookPaxDetails[0].LastName,
                                            ProductPrice = totalAmount - totalAmountAfterInsuranceRefund,
                                            InsuranceEndDate = bookingOld.Hotel_Checkout.Value.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFzzz"),
                                            ReferenceId = bookPaxDetails[0].Hotel_BookingCode,
                                            SalesDate = bookingOld.BookDate.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFzzz"),
                                        };
                                        try
                                        {
                                            isInsBookingRefunded = ObbeMex.BookingInsurance.RefundbookingServiceWS.Patchrefundbooking(bookingInsurancePassengerDetails, En_STP_Module.HotelRefund.ToString());
                                        }
                                        catch (Exception exInsRefund)
                                        { }
                                        #endregion
                                    }

                                bookingPaxDetail.GrossServiceFee = svfee;
                                bookingPaxDetail.ServiceFee = svfee;
                                // DOTW base is (refund - original base) + (UCCF_Payment + fee),
                                // less the insurance price if refunded. For example, refund 100,
                                // base 500, UCCF 10 and fee 20 give -400 + 30 = -370.
                                bookingPaxDetail.BaseFare = (Refundtotalamount - bookingPaxDetail.BaseFare) + (bookingOld.UCCF_Payment + svfee) + (isInsBookingRefunded == true ? -bookingPaxDetail.RefundInsurancePrice : 0);
                                // Continuing the example at a VATRate of 5: -370 * 5 / 100 =
                                // -18.5, so Total becomes -388.5.
                                vatAmountt = Convert.ToDecimal(((bookingPaxDetail.BaseFare) * (bookingPaxDetail.VATRate)) / VAT);
                                bookingPaxDetail.inputVAT = vatAmountt;
                                bookingPaxDetail.VoidedBy = UserId;
                                bookingPaxDetail.VoidDate = DateTime.Now;
                                bookingPaxDetail.Total = (bookingPaxDetail.BaseFare) + vatAmountt;
                                if (isInsBookingRefunded)
                                {
                                    // The insurance price is cleared only after it has been used
                                    // in the base fare above.
                                    bookingPaxDetail.RefundInsurancePrice = 0.00M;
                                }
                                bookingPaxDetail.PaxId = 0;
                                bookingPaxDetail.BookingId = 0;
                                bookingPaxDetail.Booking = bookingOld;
                                ATWSEntites.BookPaxDetails.Add(bookingPaxDetail);
                            }
                            else
                            {
                                // The refund is divided by the count of all loaded passenger rows,
                                // while the loop below only visits rows whose BookingId equals
                                // bookingId.
                                int totalPaxCount = bookPaxDetails.Count;
                                bool isInsBookingRefunded = false;
                                try
                                {
                                    // The insurance void runs only when exactly one row has a
                                    // positive insurance price, and it uses the first row's
                                    // booking code. A failure leaves the flag false.
                                    if (bookPaxDetails != null && bookPaxDetails.ToList().Where(b => b.RefundInsurancePrice > 0).ToList().Count() == 1)
                                    {
                                        isInsBookingRefunded = ObbeMex.BookingInsurance.RefundbookingServiceWS.Voidrefundbooking(bookPaxDetails.FirstOrDefault().Hotel_BookingCode);
                                    }
                                }
                                catch (Exception ex)
                                { }

                                foreach (BookPaxDetails bookingPaxDetail1 in bookPaxDetails.Where(c => c.BookingId == bookingId))
                                {
                                    // Each row's base is the refund share minus its own base, plus
                                    // UCCF_Payment and the fee, less insurance if refunded. For
                                    // example, two rows, refund 100, base 400, UCCF 0 and fee 10
                                    // give 50 - 400 + 10 = -340.
                                    bookingPaxDetail1.BaseFare = (Refundtotalamount / totalPaxCount) - bookingPaxDetail1.BaseFare + (bookingOld.UCCF_Payment) + (isInsBookingRefunded ? -bookingPaxDetail1.RefundInsurancePrice : 0) + svfee;
                                    // A null accumulator base counts as 0, so the first row starts
                                    // the sum.
                                    bookingPaxDetail.BaseFare = (bookingPaxDetail.BaseFare == null ? 0.00M : bookingPaxDetail.BaseFare) + (bookingPaxDetail1.BaseFare);
                                    // VAT is computed on this passenger's own base.
                                    vatAmountt = Convert.ToDecimal(((bookingPaxDetail1.BaseFare) * (bookingPaxDetail1.VATRate == null ? 0.00M : bookingPaxDetail1.VATRate)) / VAT);
                                    bookingPaxDetail1.VATAmount = vatAmountt;
                                    bookingPaxDetail.inputVAT = vatAmountt;
                                    // Total follows the same shape, but from the row's original
                                    // total. Continuing the example with an original total of 420:
                                    // 50 - 420 + 10 = -360, then adding VAT of -17 gives -377.
                                    bookingPaxDetail1.Total = (Refundtotalamount / totalPaxCount) - bookingPaxDetail1.Total + (bookingOld.UCCF_Payment) + (isInsBookingRefunded ? -bookingPaxDetail1.RefundInsurancePrice : 0) + svfee;
                                    bookingPaxDetail1.Total = ((bookingPaxDetail1.Total) + (bookingPaxDetail1.VATAmount));
                                    bookingPaxDetail1.VoidedBy = UserId;
                                    if (isInsBookingRefunded)
                                    {
                                        bookingPaxDetail1.RefundInsurancePrice = 0.00M;
                                    }
                                    bookingPaxDetail.PaxId = 0;
                                    bookingPaxDetail.BookingId = 0;
                                    bookingPaxDetail.Booking = bookingOld;
                                    // Positive and negative passenger totals are added to the
                                    // accumulator that later sets the master's NetAmount and
                                    // InvoiceAmount.
                                    if (bookingPaxDetail1.Total > 0)
                                    {
                                        bookingPaxDetail.Total = (bookingPaxDetail.Total + (bookingPaxDetail1.Total));
                                    }
                                    else if (bookingPaxDetail1.Total < 0)
                                    {
                                        bookingPaxDetail.Total = (bookingPaxDetail.Total + bookingPaxDetail1.Total);
                                    }
                                    else
                                    {
                                        bookingPaxDetail.Total = bookingPaxDetail1.Total;
                                    }
                                    // Fees, discounts and markup on the reversal row are zeroed;
                                    // the fee is already folded into the base and total above.
                                    bookingPaxDetail1.ServiceFee = 0.00M;
                                    bookingPaxDetail1.GrossServiceFee = 0.00M;
                                    bookingPaxDetail1.AutoDiscount = 0.00M;
                                    bookingPaxDetail1.ManualDiscount = 0.00M;
                                    bookingPaxDetail1.MarkupFee = 0.00M;
                                    bookingPaxDetail1.Booking = bookingOld;
                                    bookingPaxDetail1.PaxId = 0;
                                    bookingPaxDetail1.BookingId = 0;

                                    // Each re-keyed original row is inserted as a new row of the
                                    // reversal booking.
                                    ATWSEntites.BookPaxDetails.Add(bookingPaxDetail1);
                                }


                            }

                            // Zeroes the copied master's fees, discounts and balances. The master
                            // is re-dated now and credited to the voiding user.
                            bookingOld.ServiceFee = 0.00M;
                            bookingOld.Remaining = 0.00M;
                            bookingOld.InvoiceAmount = 0.00M;
                            bookingOld.GrossServiceFee = 0.00M;
                            bookingOld.MarkupFee = 0.00M;
                            bookingOld.AgencyFee = 0.00M;
                            bookingOld.AutoDiscount = 0.00M;
                            bookingOld.ManualDiscount = 0.00M;
                            bookingOld.UserId = UserId;
                            bookingOld.BookDate = DateTime.Now;
                            // TotalAmount takes the summed base. On the DOTW and zero-value paths
                            // that is the single reversal row's base.
                            bookingOld.TotalAmount = Convert.ToDecimal(bookingPaxDetail.BaseFare);
                            // NetAmount is the aggregate Total, which already includes VAT.
                            bookingOld.NetAmount = Convert.ToDecimal(bookingPaxDetail.Total);
                            // Only an exact Sabre code match gets a zero invoice amount; other
                            // suppliers containing "Sabre" take the total.
                            if (supplier == TalviNex.OBVATOStaticData.SABRECode)
                            {
                                bookingOld.InvoiceAmount = (0.00M);
                            }
                            else
                            {
                                bookingOld.InvoiceAmount = Convert.ToDecimal(bookingPaxDetail.Total);
                            }
                            bookingOld.IssueDate = DateTime.Today.Date;
                            // When the booking carries an ApisoPublicToken, the void is reported
                            // with the new date and TotalAmount as the refund amount.
                            if (bookingOld.ApisoPublicToken != null)
                            {
                                string PassengerToken = "";
                                string Currency = "";
                                DateTime refundDate = bookingOld.BookDate;
                                PassengerToken = bookingOld.ApisoPublicToken;
                                decimal refundAmount = bookingOld.TotalAmount;
                                Currency = bookingOld.Currency;
                                ObbeMex.Air.SelvoroAPISO.ApisoServices.ExceptionOnVoid(Convert.ToInt32(bookingOld.SearchId), refundDate, refundAmount, PassengerToken, Currency); //Hitting cancel Api from Backend
                            }
                            // The id is zeroed again right before the insert. After SaveChanges
                            // the code reads bookingOld.BookingId as the reversal booking's id.
                            bookingOld.BookingId = 0;
                            ATWSEntites.BookMaster.Add(bookingOld);
                            ATWSEntites.SaveChanges();
                            trans.Commit();

                            // Reloads the rows saved under the reversal id to total the refund and
                            // build the reference list.
                            List<BookPaxDetails> bookPaxDetailslist = BookingBL.Fetch_By_BookingID(bookingOld.BookingId);
                            decimal totalrefund = 0.00M;
                            string refundreqno = "";
                            foreach (BookPaxDetails refundPaxDetail in bookPaxDetailslist.Where(c => c.BookingId == bookingOld.BookingId))
                            {
                                Hotel_Search_RQ criteria = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(TalviNex.En_Session.CurSearchCriteria.ToString());
                                if (refundPaxDetail.Total != null)
                                {
                                    totalrefund += Convert.ToDecimal(refundPaxDetail.Total);
                                }
                                // The first row contributes its Hotel_BookingCode and later rows
                                // their Hotel_BookingRefNo, each followed by a comma.
                                if (!string.IsNullOrEmpty(refundreqno))
                                {
                                    refundreqno = refundreqno + refundPaxDetail.Hotel_BookingRefNo + ",";
                                }
                                else
                                {
                                    refundreqno = refundreqno + refundPaxDetail.Hotel_BookingCode + ",";
                                }
                            }
                            totalrefund = Math.Abs(totalrefund);
                            // The summed totals are negative, so the absolute value is taken and
                            // rounded to two places. For example, -377.004 and -360 give 737.00.
                            totalrefund = Math.Round(totalrefund, 2);
                            // Drops the trailing comma. An empty list makes Remove(-1) throw into
                            // the outer catch.
                            refundreqno = refundreqno.Remove((refundreqno.Length) - 1);

                            using (STPEntities ATWSEntites1 = new STPEntities())
                            {
                                // DOTW, LOH and zero-value voids stamp only rows with this booking
                                // code. Other suppliers stamp every row of the booking with the
                                // reversal id.
                                if ((supplier == TalviNex.OBVATOStaticData.DOTWCode || supplier == TalviNex.OBVATOStaticData.LOHCode) || zeroValueBooking)
                                {
                                    ATWSEntites1.Database.ExecuteSqlRaw("Update BookPaxDetails SET VoidedRefNo = {0} Where bookingid = {1} AND Hotel_BookingCode = {2}", bookingOld.BookingId, bookingId, bookingCode);
                                    ATWSEntites1.SaveChanges();
                                }
                                else
                                {
                                    ATWSEntites1.ExecuteStoreCommand("UPDATE BookPaxDetails SET VoidedRefNo=" + bookingOld.BookingId + " WHERE bookingId=" + bookingId);
                                    ATWSEntites1.SaveChanges();
                                }
                            }

                            // Sends the reversal id, the refund total, the references and the
                            // supplier reply, together with the original booking's Stax
                            // transaction number.
                            VoidHotelToStax(Convert.ToString(bookingOld.BookingId), Convert.ToString(totalrefund), Convert.ToString(refundreqno), strrefund, staxrefno);

                            //ETRAVEL BO IMPLE
                            if (Shared.Value("BackOffice_Provider").ToUpper() == "ETRAVEL")
                            {
                                // The ETRAVEL push runs only for bookings with a non-zero
                                // corporate or sub-agency id. The sync status is updated only when
                                // the push reports success.
                                if ((bookingOld.CorporateId != null && bookingOld.CorporateId != 0) || (bookingOld.SubAgencyId != null && bookingOld.SubAgencyId != 0))
                                {
                                    string eTravelRequest = string.Empty;
                                    try
                                    {
                                        eTravelRequest = VALDEDOR.BackOffice.EtravelDayaSync.CreateEtravelPushDataRequest(bookingOld.BookingId, "R", 0);
                                        if (CRMWebServices.BackOffice.BackOfficeWS.PushEtravelTicketDetails(eTravelRequest, bookingOld.BookingType, bookingOld.BookingId, "HotelRefund"))
                                        {
                                            CommonBL.UpdateBackOfficeSyncStatus(bookingOld.BookingId);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Push failures are logged and not rethrown, so they do
                                        // not change the result.
                                        ObbeMex.DBService.GenerateLog(eTravelRequest, "", 0,
                                       Convert.ToString(En_ExecutionStatus.Fail), "", Convert.ToString(En_Provider.Etravel), "EtravelHotelRefund", ex.Message, 0, 0, "", null);
                                    }

                                }
                            }

                            if (Shared.Value("BackOffice_Provider").ToUpper() == "TRAACS")
                            {
                                if ((bookingOld.CorporateId != null && bookingOld.CorporateId != 0) || (bookingOld.SubAgencyId != null && bookingOld.SubAgencyId != 0))
                                {
                                    string traacsPushRequest = string.Empty;
                                    try
                                    {
                                        // TRAACS builds its request from the original booking id
                                        // and CCharges rather than from the reversal booking.
                                        traacsPushRequest = VALDEDOR.BackOffice.TraacsInvoiceGenerator.RefundHotelRequestV1(bookingId, CCharges);
                                        CRMWebServices.BackOffice.BackOfficeWS.HotelRefundTraacsTicket(traacsPushRequest, Convert.ToString(En_BookingType.H), bookingId, "HotelRefund");
                                    }
                                    catch (Exception ex)
                                    {
                                        ObbeMex.DBService.GenerateLog(traacsPushRequest, "", 0,
                                           Convert.ToString(En_ExecutionStatus.Fail), "", Convert.ToString(En_Provider.Traacs), "TraacsPushBookings", ex.Message, 0, 0, "", null);

                                    }

                                }
                            }

                        }

                    }

                    // Reaching here means the reversal was committed, so the result is "Success"
                    // whatever the back-office pushes returned.
                    strrefund = "Success";
                }

                if (!strrefund.ToLower().Contains("success"))
                {
                    ErrorLogBL.LogError(En_STP_Module.HotelSearch, En_ErrorType.Hotel, "Error in Voiding PNR no. : " + pnrNo, true, null);
                    // Turns the failure text into the message shown for the user's role. That
                    // message replaces the raw reply as the return value.
                    strrefund = (ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.SoftFailure, System.Reflection.MethodInfo.GetCurrentMethod(), new Exception(strrefund), ""), true) as string);
                }
                return strrefund;
            }
            catch (Exception ex)
            {
                string message = "Booking Ref no. : " + pnrNo;
                // The log uses the inner exception's message when there is one, but the caller
                // gets the outer exception's message.
                message += (ex.InnerException == null) ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.HotelSearch, En_ErrorType.Hotel, message, true, ex);
                return ex.Message;
            }
        }
    }
}
