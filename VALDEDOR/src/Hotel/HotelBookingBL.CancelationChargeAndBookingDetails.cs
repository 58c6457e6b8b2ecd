/*
 * Works out what cancelling a hotel booking will cost, and loads a stored booking's details. Each
 * method picks a path by comparing the booking's supplier with a fixed list of codes or provider
 * names, then calls that supplier's routine on Hotel_ConfirmBookingWS. GetCancelationCharge reads
 * supplier and pax rows through BookingBL and turns the supplier's text reply into a decimal. For
 * two suppliers it also applies a currency rate, and it always passes the result with the booking
 * total through CancellationPrice. GetBookingDetails hands the BookPaxDetails and BookMaster
 * objects, or extra data it loads, to the matching supplier routine. Both methods share state
 * through the HTTP session: the stored hotel search request, access tokens and exchange rates.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using VALDEDOR.WebService;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using ObbeMex.Air;
using ObbeMex.Hotel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;

namespace VALDEDOR.Hotel
{
    public static partial class HotelBookingBL
    {
        #region Cancelation Charge
        /// <summary>
        /// Get Cancellation Amount
        /// </summary>
        public static decimal GetCancelationCharge(int bookingId, string bookingCode)
        {
            string HotelRoomCode = string.Empty;
            string searchCriteria = string.Empty;
            string SupplierCode = string.Empty;
            decimal CancelCharge;
            // Stays 0 when the supplier code matches no branch below, so such bookings reach
            // CancellationPrice with a zero supplier charge.
            CancelCharge = 0;
            try
            {
                // The supplier code selects the branch below. lstbpd holds the booking's pax rows,
                // and most branches use the row whose Hotel_BookingCode equals bookingCode.
                SupplierCode = BookingBL.Get_SupplierBy_bookingId(bookingId);
                List<BookPaxDetails> lstbpd = BookingBL.Get_BookingRefrenceNoBy_bookingId(bookingId);

                // Total of the row matching bookingCode, kept as text and converted back to
                // decimal only in the final CancellationPrice call. If no row matches, this
                // dereference throws and the catch block reports it.
                string TotalAmount = lstbpd.Where(c => c.Hotel_BookingCode == bookingCode).FirstOrDefault().Total.ToString();

                if (SupplierCode == OBVATOStaticData.DOTWCode)
                {
                    string CancelCharges = Hotel_ConfirmBookingWS.GetCancelBookingChargesDOTW(lstbpd.Where(c => c.Hotel_BookingCode == bookingCode).FirstOrDefault().Hotel_BookingCode, 0, false);
                    // The reply is a status and a value joined by an underscore.
                    // "successful_12.50" splits into ["successful","12.50"] and yields 12.50. For
                    // any other status the second part is used as the error text.
                    var success = CancelCharges.Split('_');
                    if (success[0].ToString() == "successful")
                    {
                        CancelCharge = Convert.ToDecimal(success[1].ToString());
                   }

                    else
                    {
                        HttpContextHelper.Current.Session.SetString(En_Session.CustomError.ToString(), ErrorHandling.CustomErrorMessage(En_ExceptionType.LogException, MethodInfo.GetCurrentMethod(), new Exception(success[1].ToString()), En_Provider.DOTW.ToString()));
                        // -1 marks the failure, with the error message stored in session just
                        // above. This value still goes through CancellationPrice at the end.
                        CancelCharge = -1;
                    }
                }
                else if (SupplierCode == OBVATOStaticData._24x7Code)
                {
                    string CancelCharges = Hotel_ConfirmBookingWS._24x7_GetBooking_Cancellation(lstbpd.Where(c => c.Hotel_BookingCode == bookingCode).FirstOrDefault().Hotel_BookingCode.ToString(), "GetCancelCharge");
                    // A reply that is not a decimal, such as an error text, becomes a zero charge
                    // instead of throwing. The same parse-or-zero pattern repeats in several
                    // branches below.
                    CancelCharge = decimal.TryParse(CancelCharges, out _) ? Hotel_Search_WS.ToDecimal(CancelCharges) : 0;
                }
                else if (SupplierCode == OBVATOStaticData.YalagoCode)
                {
                    // Uses the reference number of the first row in the list, whatever its booking
                    // code.
                    string CancelCharges = Hotel_ConfirmBookingWS.Yalago_GetBooking_Cancellation(lstbpd.FirstOrDefault().Hotel_BookingRefNo, "GetCancelCharge");
                    CancelCharge = decimal.TryParse(CancelCharges, out _) ? Hotel_Search_WS.ToDecimal(CancelCharges) : 0;
                }

                else if (SupplierCode == OBVATOStaticData.TBOCode)
                {
                    // The hotel code comes from the first row, while the reference number passed
                    // below comes from the row matching bookingCode. For a single-row booking both
                    // come from the same row.
                    var hoteCode = lstbpd.FirstOrDefault().Hotel_BookingCode;

                    CancelCharge = Convert.ToDecimal(Hotel_ConfirmBookingWS.TBOV2_CancelBookingcharge(lstbpd.Where(c => c.Hotel_BookingCode == bookingCode).FirstOrDefault().Hotel_BookingRefNo.ToString(), hoteCode));
                }
                else if (SupplierCode == OBVATOStaticData.HotelBeds)
                {
                    // Convert.ToDecimal is applied to the reply directly, so unlike the
                    // parse-or-zero branches, a non-numeric reply throws and ends in the catch
                    // block.
                    CancelCharge = Convert.ToDecimal(Hotel_ConfirmBookingWS.HotelBeds_CancelBooking(bookingCode, true));

                }
                else if (SupplierCode == OBVATOStaticData.HooJooZat)
                {
                    // Only the text before the first space is converted: a reply of "25.00 XYZ"
                    // gives 25.00.
                    CancelCharge = Convert.ToDecimal(Hotel_ConfirmBookingWS.HooJooZat_CancelBooking(bookingCode, true).Split(' ')[0]);
                }
                else if (SupplierCode == OBVATOStaticData.Restel)
                {
                    // This branch sends the stored total and travel date instead of a row from
                    // lstbpd. It keeps only the text before the first space, as in the previous
                    // branch.
                    string Amt = BookingBL.Get_TotalAmount(bookingId);
                    string TravelDate = BookingBL.Get_TravelDate(bookingId);
                    CancelCharge = Convert.ToDecimal(Hotel_ConfirmBookingWS.Restel_CancelCharge(bookingCode, Amt, TravelDate).Split(' ')[0]);
                }
                else if (SupplierCode == OBVATOStaticData.DWT)
                {
                    string CancelCharges = Hotel_ConfirmBookingWS.DWT_GetBooking_Cancellation(lstbpd.Where(c => c.Hotel_BookingCode == bookingCode).FirstOrDefault().Hotel_BookingRefNo.ToString(), "GetCancelCharge");
                    CancelCharge = decimal.TryParse(CancelCharges, out _) ? Hotel_Search_WS.ToDecimal(CancelCharges) : 0;
                }
                else if (SupplierCode == OBVATOStaticData.MultireisenHotel)
                {
                    string CancelCharges = Hotel_ConfirmBookingWS.Multireisen_CancellationCharge(lstbpd.Where(c => c.Hotel_BookingCode == bookingCode).FirstOrDefault().Hotel_BookingRefNo.ToString(), bookingCode);
                    CancelCharge = decimal.TryParse(CancelCharges, out _) ? Hotel_Search_WS.ToDecimal(CancelCharges) : 0;
                }
                else if (SupplierCode == OBVATOStaticData.DidaTravel)
                {
                    string CancelCharges = Hotel_ConfirmBookingWS.DidaTravel_CancellationCharge(lstbpd.Where(c => c.Hotel_BookingCode == bookingCode).FirstOrDefault().Hotel_BookingRefNo.ToString(), bookingCode);
                    CancelCharge = decimal.TryParse(CancelCharges, out _) ? Hotel_Search_WS.ToDecimal(CancelCharges) : 0;
                }
                else if (SupplierCode == OBVATOStaticData.Bondai)
                {
                    // The session search request is reloaded, or a new one created, and given this
                    // booking's SearchId. It is then written back to session before any supplier
                    // call.
                    Hotel_Search_RQ objFilter = new Hotel_Search_RQ();
                    if (SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.HotelSearchRQ.ToString()) != null)
                    {
                        objFilter = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.HotelSearchRQ.ToString());
                    }
                    objFilter.SearchId = BookingBL.Get_SearchIDBy_bookingId(bookingId);

                    SessionHelper.SetObjectAsJson(En_Session.HotelSearchRQ.ToString(), objFilter);

                    string atURL = ObbeMex.Shared.Value("Bondai_URL") + "/api/v1/users/sign-in";
                    string Bondai_AccessToken = HotelWs.Bondai_GetAccessToken("sign-in", atURL);
                    // Without a token nothing more happens and the charge stays 0. The token is
                    // stored in session before the charge request is made.
                    if (!string.IsNullOrEmpty(Bondai_AccessToken))
                    {
                        HttpContextHelper.Current.Session.SetString(En_Session.Bondai_AccessToken.ToString(), Bondai_AccessToken);
                        var CancelCharges = Hotel_ConfirmBookingWS.Bondai_CancellationCharge(lstbpd.Where(c => c.Hotel_BookingCode == bookingCode).FirstOrDefault().Hotel_BookingRefNo.ToString());
                        // The reply has the form "amount,currency". The currency part is looked up
                        // for a rate to the base currency, and that rate is also kept in session.
                        decimal Bondai_ExchangeRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(CancelCharges.Split(",")[1].ToString());

                        HttpContextHelper.Current.Session.SetString(En_Session.Bondai_ExchangeRate.ToString(), Bondai_ExchangeRate.ToString());


                        CancelCharge = decimal.TryParse(CancelCharges.Split(",")[0], out _) ? Hotel_Search_WS.ToDecimal(CancelCharges.Split(",")[0]) : 0;
                        // Example: a reply of "40,ABC" with a rate of 3.5 for ABC gives 40 × 3.5 =
                        // 140. If the amount part is not a decimal, the product is 0.
                        CancelCharge = CancelCharge * Bondai_ExchangeRate;
                    }
                }

                else if (SupplierCode == OBVATOStaticData.Tripathon)
                {
                    string CancelCharges = Hotel_ConfirmBookingWS.Tripathon_GetBooking_Cancellation(lstbpd.Where(c => c.Hotel_BookingCode == bookingCode).FirstOrDefault().Hotel_BookingCode.ToString(), "GetCancelCharge");
                    CancelCharge = decimal.TryParse(CancelCharges, out _) ? Hotel_Search_WS.ToDecimal(CancelCharges) : 0;
                }
                else if (SupplierCode == OBVATOStaticData.WithinEarth)
                {
                    Hotel_Search_RQ objFilter = new Hotel_Search_RQ();
                    if (SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.HotelSearchRQ.ToString()) != null)
                    {
                        objFilter = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.HotelSearchRQ.ToString());
                    }
                    // Same session refresh as in the earlier branch: the search request gets this
                    // booking's SearchId before the supplier call.
                    objFilter.SearchId = BookingBL.Get_SearchIDBy_bookingId(bookingId);

                    SessionHelper.SetObjectAsJson(En_Session.HotelSearchRQ.ToString(), objFilter);

                    string roomAllocId = lstbpd.Where(c => c.Hotel_BookingCode == bookingCode).FirstOrDefault().Hotel_BookingCode.ToString();
                    // The room allocation id comes from the row matching bookingCode, but the
                    // reference number comes from the first row with this bookingId.
                    string bookingReferenceNo = lstbpd.Where(c => c.BookingId == bookingId).FirstOrDefault().Hotel_BookingRefNo.ToString();
                    string cancelCharge = Hotel_ConfirmBookingWS.WithinEarth_Booking_CancelCharge(roomAllocId, bookingReferenceNo);
                    CancelCharge = decimal.TryParse(cancelCharge, out _) ? Hotel_Search_WS.ToDecimal(cancelCharge) : 0;
                }
                else if (SupplierCode == OBVATOStaticData.Lemonde)
                {
                    string CancelCharges = Hotel_ConfirmBookingWS.Lemonde_GetBooking_Cancellation(lstbpd.Where(c => c.Hotel_BookingCode == bookingCode).FirstOrDefault().Hotel_BookingCode.ToString(), "GetCancelCharge");
                    CancelCharge = decimal.TryParse(CancelCharges, out _) ? Hotel_Search_WS.ToDecimal(CancelCharges) : 0;
                }
                else if (SupplierCode == OBVATOStaticData.Almosafer)
                {
                    // The master booking record supplies two ids for the request. The first pax
                    // row supplies the booking code, whatever the bookingCode argument is.
                    var bookMasterData = BookingBL.Fetch_By_BookingId(lstbpd.FirstOrDefault().BookingId);
                    var CancelCharges = Hotel_ConfirmBookingWS.Almosafer_GetBooking_Cancellation(bookMasterData.Hotel_BId, bookMasterData.Hotel_SId, lstbpd.FirstOrDefault().Hotel_BookingCode);
                    // Same conversion as the comma-separated branch, but the parts are split on an
                    // underscore and the rate is not stored in session. "40_ABC" at a rate of 3.5
                    // gives 140.
                    decimal Almosafer_ExchangeRate = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(CancelCharges.Split("_")[1].ToString());
                    CancelCharge = decimal.TryParse(CancelCharges.Split("_")[0].ToString(), out _) ? Hotel_Search_WS.ToDecimal(CancelCharges.Split("_")[0]) : 0;
                    CancelCharge = CancelCharge * Almosafer_ExchangeRate;
                }

                 // Every branch ends here, including the -1 failure value and the zero default.
                 // CancellationPrice combines the booking total with the supplier charge to give
                 // the returned amount.
                 CancelCharge = CancellationPrice(Convert.ToDecimal(TotalAmount), CancelCharge);

                return CancelCharge;
            }
            catch (Exception ex)
            {
                Log.Error($"Error in GetCancelationCharge BookingId {bookingId} BookingCode {bookingCode}", ex);
                // Any failure is logged with both identifiers and rethrown as a new Exception
                // whose message is built from the original; this includes a thrown supplier call
                // or a missing row.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BookingBAL, MethodInfo.GetCurrentMethod(), ex, ""));
            }
        }
        #endregion End


        #region GetBookingDetails
        /// <summary>
        /// First refreshes the session search request with bm.SearchId, then compares bm.Supplier
        /// with each provider name in turn. Each check is a separate if, so testing goes on after a
        /// match. Most branches pass bpd and bm straight to the supplier routine; a few load extra
        /// data first.
        /// </summary>
        public static void GetBookingDetails(BookPaxDetails bpd, BookMaster bm)
        {
            try
            {
                Hotel_Search_RQ objSearch = new Hotel_Search_RQ();
                if (SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.HotelSearchRQ.ToString()) != null)
                {
                    objSearch = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.HotelSearchRQ.ToString());
                }
                // bm.SearchId is nullable. When it has no value, .Value throws, the catch below
                // skips the session update and the stored search request stays as it was. The
                // supplier checks after the catch still run.
                objSearch.SearchId = bm.SearchId.Value;

                SessionHelper.SetObjectAsJson(En_Session.HotelSearchRQ.ToString(), objSearch);


            }
            catch (Exception)
            {

            }

            if (bm.Supplier == En_Provider.DOTW.ToString())
            {
                Hotel_ConfirmBookingWS.GetBookingDetailsDOTW(bpd, bm);
            }
            if (bm.Supplier == En_Provider.GTA.ToString())
            {
                Hotel_ConfirmBookingWS.GetBookingDetailsGTA(bpd, bm);
            }
            if (bm.Supplier == En_Provider._24x7.ToString())
            {
                Hotel_ConfirmBookingWS.GetBookingDetails24x7(bpd, bm);
            }
            if (bm.Supplier == En_Provider.Yalago.ToString())
            {
                Hotel_ConfirmBookingWS.GetBookingDetailsYalago(bpd, bm);
            }
            if (bm.Supplier == En_Provider.Viator.ToString())
            {
                Hotel_ConfirmBookingWS.GetBookingDetailsViaCom(bpd, bm);
            }
            if (bm.Supplier == En_Provider.TBOV2.ToString())
            {
                Hotel_ConfirmBookingWS.GetBookingDetailsTBO(bpd, bm);
            }
            if (bm.Supplier == En_Provider.LOH.ToString())
            {
                Hotel_ConfirmBookingWS.LOH_GetBookingDetailv2(bpd, bm);
            }
            if (bm.Supplier == En_Provider.GTE.ToString())
            {
                Hotel_ConfirmBookingWS.GTE_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.W2M.ToString())
            {
                Hotel_ConfirmBookingWS.W2M_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.HotelBeds.ToString())
            {
                Hotel_ConfirmBookingWS.HotelBeds_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.Booking.ToString())
            {
                Hotel_ConfirmBookingWS.Booking_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.Restel.ToString())
            {
                Hotel_ConfirmBookingWS.Restel_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.Irix.ToString())
            {
                Hotel_ConfirmBookingWS.Irix_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.TeamAmerica.ToString())
            {
                Hotel_ConfirmBookingWS.TeamAmerica_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.HooJooZat.ToString())
            {
                Hotel_ConfirmBookingWS.HooJooZat_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.Tripathon.ToString())
            {
                Hotel_ConfirmBookingWS.GetBookingDetailsTripathon(bpd, bm);
            }
            // Besides the exact provider name, any supplier string containing that same text takes
            // this branch.
            if ((bm.Supplier == En_Provider.Sabre.ToString()) || (bm.Supplier.Contains("Sabre")))
            {
                SabreSession objsabreSesson = null;
                // A session is allocated for reading bookings before the read. Its security token
                // is used after the try block to update that session's state.
                objsabreSesson = SessionAllocateWS.GetSession(En_Provider.Sabre.ToString(), En_SessionPurpose.ReadBooking.ToString(), "", "", "", false);

                try
                {
                    HttpContextHelper.Current.Session.SetString(En_Session.Authentication_Type.ToString(), En_Provider.Sabre.ToString());

                    // The authentication type is set in session first, then the booking is read by
                    // bm.PNRNo and ItineraryFlightHotelViewBlock is called.
                    AirSearchBL.ReadPNR(bm.PNRNo, true, string.Empty, "");
                    ItineraryFlightHotelViewBlock();
                }
                catch (Exception ex)
                {
                    Log.Error("Error in GetBookingDetails", ex);
                    // A failed read is logged, and the session state is updated through the
                    // overload without a token. The token-based update after the try block runs in
                    // both outcomes.
                    SessionAllocateWS.UpdateSessionState(false);
                }
                SessionAllocateWS.UpdateSessionState(objsabreSesson.SecurityToken, false, "");
            }
            if (bm.Supplier == En_Provider.RatesPro.ToString())
            {
                Hotel_ConfirmBookingWS.RatesPro_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.DWT.ToString())
            {
                Hotel_ConfirmBookingWS.DWT_GetBookingDetails(bpd, bm);
            }
            if (bm.Supplier == En_Provider.TravelGateX.ToString())
            {
                Hotel_ConfirmBookingWS.TravelGateX_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.Multireisen.ToString())
            {
                Hotel_ConfirmBookingWS.Multireisen_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.Custom.ToString())
            {
                // This supplier reads all pax rows and other-pax rows for the booking from the
                // database instead of using bpd.
                List<BookPaxDetails> objLstPaxDetails = BookingBL.FetchBooking_PaxDetails(bm.BookingId).ToList();
                List<BookTROtherPaxDetails> lstOtherPaxDetails = BookingBL.FetchBookTROtherPaxDetailsByBookingId(bm.BookingId).ToList();
                Hotel_ConfirmBookingWS.ManualHotel_GetBookingDetails(objLstPaxDetails, bm, lstOtherPaxDetails);
            }
            if (bm.Supplier == En_Provider.IrixHotel.ToString())
            {
                Hotel_ConfirmBookingWS.IrixHotel_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.RezLive.ToString())
            {
                Hotel_ConfirmBookingWS.RezLive_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.Expedia.ToString())
            {
                Hotel_ConfirmBookingWS.Expedia_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.DidaTravel.ToString())
            {
                Hotel_ConfirmBookingWS.DidaTravel_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.ITrip.ToString())
            {
                Hotel_ConfirmBookingWS.ITrip_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.Hotelai.ToString())
            {
                Hotel_ConfirmBookingWS.Hotelaat_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.Bondai.ToString())
            {
                string atURL = ObbeMex.Shared.Value("Bondai_URL") + "/api/v1/users/sign-in";
                string Bondai_AccessToken = HotelWs.Bondai_GetAccessToken("sign-in", atURL);
                // Without an access token this branch does nothing. The token goes into session
                // before the detail call, and the booking's full pax list is passed instead of
                // bpd.
                if (!string.IsNullOrEmpty(Bondai_AccessToken))
                {
                    //Add Passenger
                    var bookPaxDetails = BookingBL.FetchBooking_PaxDetails(bm.BookingId);
                    HttpContextHelper.Current.Session.SetString(En_Session.Bondai_AccessToken.ToString(), Bondai_AccessToken);
                    Hotel_ConfirmBookingWS.Bondai_GetBookingDetail(bookPaxDetails, bm);

                }
            }

            if (bm.Supplier == En_Provider.RateHawk.ToString())
            {
                Hotel_ConfirmBookingWS.RateHawk_GetBookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.HotelRack.ToString())
            {
                Hotel_ConfirmBookingWS.HotelRack_GetBookingDetail(bpd, bm, false);
            }
            if (bm.Supplier == En_Provider.Sbravetec.ToString())
            {
                Hotel_ConfirmBookingWS.GetDetailSbravetec(bpd, bm);
            }
            if (bm.Supplier == En_Provider.WithinEarth.ToString())
            {
                Hotel_ConfirmBookingWS.WithinEarth_RetrieveBooking(bpd, bm);
            }
            if (bm.Supplier == En_Provider.Fly4All.ToString())
            {
                Hotel_ConfirmBookingWS.Fly4AllHotel_BookingDetails(bpd, bm);
            }
            if (bm.Supplier == En_Provider.TravelPort.ToString())
            {
                Hotel_ConfirmBookingWS.TravelPortHotel_BookingDetail(bpd, bm);
            }
            if (bm.Supplier == En_Provider.RateTiger.ToString())
            {
                // This supplier takes its pax list from the session key "lstBookPaxDetails", not
                // from the database, so it gets whatever was last stored under that key.
                var lstBookPaxDetails = SessionHelper.GetObjectFromJson<List<BookPaxDetails>>("lstBookPaxDetails");
                Hotel_ConfirmBookingWS.RateTiger_GetBookingDetails(bpd, bm, lstBookPaxDetails);
            }
            if (bm.Supplier == En_Provider.GoLording.ToString())
            {
                Hotel_ConfirmBookingWS.Lemonde_BookingDetails(bpd, bm);
            }
            if (bm.Supplier == En_Provider.GRN.ToString())
            {
                Hotel_ConfirmBookingWS.GRN_GetBookingDetails(bpd, bm);
            }
            if (bm.Supplier == En_Provider.Almosafer.ToString())
            {
                // Loads the booking's pax rows from the database and passes them along with bpd.
                var lstBookPaxDetails = BookingBL.FetchBooking_PaxDetails(bm.BookingId);
                Hotel_ConfirmBookingWS.Almosafer_GetBookingDetails(bpd, bm, lstBookPaxDetails);
            }
            if (bm.Supplier == En_Provider.Ibyta.ToString())
            {
                Hotel_ConfirmBookingWS.Ibyta_GetBookingDetail(bpd, bm, false);
            }
        }

        #endregion GetBookingDetails


    }
}
