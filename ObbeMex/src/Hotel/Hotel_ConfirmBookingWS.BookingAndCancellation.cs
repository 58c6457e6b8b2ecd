/*
 * Sends bookings, cancellations and voucher requests to hotel suppliers, with one thin method per
 * supplier and operation. Every booking-type method goes through Book: it adds the guests stored
 * in the session, posts to the supplier and then stores the updated search back in the session, so
 * later steps read the answered request from there. Cancellation, condition and voucher methods
 * instead go through Text, one of the shared helpers of Hotel_ConfirmBookingWS. Text posts an
 * anonymous body and returns the raw reply string without touching any request or session.
 * Retrieve_Booking goes through the Details helper.
 */
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;
using TalviNex.Hotel;

namespace ObbeMex.Hotel
{
    /// <summary>
    /// Booking, cancellation and voucher calls to the hotel suppliers through HotelSupplierHttp. A
    /// booking call sends the request with the guests the guests step kept (guestBookingModel) to
    /// the supplier's operation, writes the supplier's answer (confirmation codes and status per
    /// room) onto the request and keeps the request in the session, from where the booking is
    /// saved. A cancellation or voucher call answers the supplier's reply text, which the callers
    /// read (status, penalty and currency).
    /// </summary>
    public static partial class Hotel_ConfirmBookingWS
    {
        /// <summary>Books the search and its guests at the supplier: the reply is written onto the request, which goes back into the session.</summary>
        private static void Book(string Supplier, string Operation, Hotel_Search_RQ objHotel_Search_RQ)
        {
            // The guests come from the session under En_Session.guestBookingModel, so a guest step
            // must have stored them before any booking call. The body pairs them with the search
            // as Search and Guests.
            var request = new { Search = objHotel_Search_RQ, Guests = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.guestBookingModel.ToString()) };
            // The reply is written onto objHotel_Search_RQ itself, not onto the anonymous body,
            // which is discarded after the call.
            HotelSupplierHttp.PostInto(Supplier, Operation, request, objHotel_Search_RQ);
            // Saving comes after the post, so the session copy under En_Session.Hotel_Search_RQ
            // carries the supplier's answer. If PostInto throws, this line is never reached and
            // the session keeps what it held before.
            SessionHelper.SetObjectAsJson(En_Session.Hotel_Search_RQ.ToString(), objHotel_Search_RQ);
        }

        public static void ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // DOTW's booking method has no supplier prefix; the key "DOTW" appears only in this
            // string.
            Book("DOTW", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void GTA_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("GTA", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void LOH_ConfirmBookingv2(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("LOH", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void GTE_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("GTE", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void W2M_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("W2M", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void TBO_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // TBO's booking takes the shared Book path, while its hold step, TBO_BlockAllRooms,
            // writes onto a room result instead of the search.
            Book("TBO", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void WTS_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("WTS", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void ELP_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("ELP", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void _24x7_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("_24x7", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void Yalago_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Yalago", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void ViaCom_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("ViaCom", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void Sabre_EnhancedHotelBook(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // The key here is "SABRE" in capitals; SABRE_ConfirmBooking with IsEnhanced true sends
            // exactly the same call.
            Book("SABRE", "EnhancedHotelBook", objHotel_Search_RQ);
        }

        public static void HotelBeds_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("HotelBeds", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void TeamAmerica_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("TeamAmerica", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void HooJooZat_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("HooJooZat", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void Booking_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Booking", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void Restel_PreReservation(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // Restel books in two calls, PreReservation and then Reservation below. Each goes
            // through Book, so each writes onto the request and saves it to the session.
            Book("Restel", "PreReservation", objHotel_Search_RQ);
        }

        public static void Restel_Reservation(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Restel", "Reservation", objHotel_Search_RQ);
        }

        public static void Irix_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Irix", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void RatesPro_GetBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // RatesPro's booking operation is named "Booking"; RatesPro_GetBookingCondition below
            // is the call that reads the rate's condition without booking.
            Book("RatesPro", "Booking", objHotel_Search_RQ);
        }

        public static void DWT_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("DWT", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void OBVATOHotel_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("OBVATOHotel", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void TravelGateX_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("TravelGateX", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void Multireisen_SavePassengerDetail(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // Multireisen's booking is split into SavePassengerDetail and FinalizeBooking below.
            // Both send the session guests and save the request after each answer.
            Book("Multireisen", "SavePassengerDetail", objHotel_Search_RQ);
        }

        public static void Multireisen_Finalize_Booking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Multireisen", "FinalizeBooking", objHotel_Search_RQ);
        }

        public static void IrixHotel_BookHotel(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("IrixHotel", "BookHotel", objHotel_Search_RQ);
        }

        public static void RezLive_BookHotel(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("RezLive", "BookHotel", objHotel_Search_RQ);
        }

        public static void Expedia_BookHotel(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Expedia", "BookHotel", objHotel_Search_RQ);
        }

        public static void DidaTravel_BookHotel(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("DidaTravel", "BookHotel", objHotel_Search_RQ);
        }

        public static void ITrip_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("ITrip", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void Hotelaat_PreBook(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // Hotelaat's PreBook, like Bondai's Quote below, also goes through Book, so even this
            // preliminary step sends the guests and overwrites the request stored in the session.
            Book("Hotelaat", "PreBook", objHotel_Search_RQ);
        }

        public static void Hotelaat_BookHotel(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Hotelaat", "BookHotel", objHotel_Search_RQ);
        }

        public static void Bondai_quote(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Bondai", "Quote", objHotel_Search_RQ);
        }

        public static void Bondai_BookHotel(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Bondai", "BookHotel", objHotel_Search_RQ);
        }

        public static void Tripathon_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Tripathon", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void RateHawk_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("RateHawk", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void HotelRack_CreateBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("HotelRack", "CreateBooking", objHotel_Search_RQ);
        }

        public static void Sbravetec_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Sbravetec", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void WithinEarth_FillPassengerDetail(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // The operation sent is "ConfirmBooking", the same as the other suppliers' booking
            // calls, whatever the method name suggests.
            Book("WithinEarth", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void Fly4AllHotel_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Fly4AllHotel", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void TravelPortHotel_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("TravelPortHotel", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void RateTiger_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("RateTiger", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void Lemonde_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Lemonde", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void GRN_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("GRN", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void Almosafer_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Almosafer", "ConfirmBooking", objHotel_Search_RQ);
        }

        public static void Ibyta_CreateBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Book("Ibyta", "CreateBooking", objHotel_Search_RQ);
        }

        public static void SABRE_ConfirmBooking(Hotel_Search_RQ objHotel_Search_RQ, bool IsEnhanced)
        {
            // IsEnhanced only picks the operation name; both branches share the key "SABRE", the
            // session guests and the session save in Book.
            Book("SABRE", IsEnhanced ? "EnhancedHotelBook" : "ConfirmBooking", objHotel_Search_RQ);
        }

        /// <summary>RatesPro's booking condition of the chosen rate: the room type code the supplier still offers.</summary>
        public static string RatesPro_GetBookingCondition(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // Unlike the booking calls, this posts the whole search as the body through Text and
            // returns the raw reply. Neither the search object nor the session is changed by this
            // method.
            return Text("RatesPro", "BookingCondition", objHotel_Search_RQ);
        }

        public static string CancelBookingDOTW(string BookingCode, decimal Penalty, int SearchId, bool IsChargeOnly = false)
        {
            // Text reads DOTW_URL and posts to it plus "/CancelBooking", with the anonymous fields
            // as JSON keys. For example, BookingCode "X1", Penalty 12.5, SearchId 7 and
            // IsChargeOnly false give
            // {"BookingCode":"X1","Penalty":12.5,"SearchId":7,"IsChargeOnly":false}.
            return Text("DOTW", "CancelBooking", new { BookingCode, Penalty, SearchId, IsChargeOnly });
        }

        public static string TBOV2_CancelBooking(string BookingCode, int SearchId, bool IsChargeOnly = false)
        {
            // IsChargeOnly defaults to false and is sent as given; TBO, HotelRack and Ibyta share
            // this body of code, search id and flag.
            return Text("TBO", "CancelBooking", new { BookingCode, SearchId, IsChargeOnly });
        }

        public static string HotelRack_Cancellation(string BookingCode, int SearchId, bool IsChargeOnly = false)
        {
            return Text("HotelRack", "CancelBooking", new { BookingCode, SearchId, IsChargeOnly });
        }

        public static string Ibyta_Cancellation(string BookingCode, int SearchId, bool IsChargeOnly = false)
        {
            return Text("Ibyta", "CancelBooking", new { BookingCode, SearchId, IsChargeOnly });
        }

        public static string IrixHotel_Cancellation(string BookingCode, string Operation)
        {
            // The caller picks the operation, so this one method can reach any IrixHotel
            // operation; the string is appended as it stands after the base URL and a slash.
            return Text("IrixHotel", Operation, new { BookingCode });
        }

        public static string Hotelaat_Cancellation(string BookingCode, string Operation)
        {
            // As with IrixHotel, the operation comes from the caller, and an empty Operation
            // leaves the path ending in the slash after the base URL.
            return Text("Hotelaat", Operation, new { BookingCode });
        }

        /// <summary>TBO's booking details (HCN number and status) written onto the booking and pax row.</summary>
        public static void Retrieve_Booking(BookPaxDetails bpd, BookMaster bm, bool IsBooking)
        {
            // The pax and booking rows are sent in the body and then receive the reply's Pax and
            // Booking parts, so the same instances go out and come back updated. IsBooking only
            // travels in the body.
            Details("TBO", new { Pax = bpd, Booking = bm, IsBooking }, bpd, bm);
        }

        public static string LOH_RequestCancellationv2(string BookingCode)
        {
            return Text("LOH", "CancelBooking", new { BookingCode });
        }

        public static string GTE_RequestCancellation(string BookingCode)
        {
            return Text("GTE", "CancelBooking", new { BookingCode });
        }

        public static string W2M_RequestCancellation(string BookingCode)
        {
            return Text("W2M", "CancelBooking", new { BookingCode });
        }

        public static string GTA_RequestCancellation(string BookingCode, string BookingRefNo, string CountryCode, bool IsCancel)
        {
            // GTA's body carries BookingRefNo, CountryCode and IsCancel alongside the code, under
            // exactly those key names.
            return Text("GTA", "CancelBooking", new { BookingCode, BookingRefNo, CountryCode, IsCancel });
        }

        public static string CancelBookingELP(long BookingCode)
        {
            // BookingCode is a long here, so it is serialized as a JSON number rather than a
            // quoted string.
            return Text("ELP", "CancelBooking", new { BookingCode });
        }

        public static string ViaComCancellation(string BookingCode)
        {
            return Text("ViaCom", "CancelBooking", new { BookingCode });
        }

        public static string SABRE_Cancellation(string PNRNo, string BookingCode, string HotelConfirmNo)
        {
            // Both Sabre cancellations post the same operation under "SABRE". This one sends
            // HotelConfirmNo, while the one below sends HotelCode and BookingType instead.
            return Text("SABRE", "CancelBooking", new { PNRNo, BookingCode, HotelConfirmNo });
        }

        public static string SABRE_CancellationForFlight(string PNRNo, string HotelCode, string BookingType)
        {
            return Text("SABRE", "CancelBooking", new { PNRNo, HotelCode, BookingType });
        }

        public static string RequestCancellationTBOV7(string BookingCode)
        {
            // This TBO cancellation sends only the code, while TBOV2_CancelBooking posts to the
            // same operation with SearchId and IsChargeOnly as well.
            return Text("TBO", "CancelBooking", new { BookingCode });
        }

        public static string Booking_CancelBooking(string BookingCode, string BookingRefNo)
        {
            return Text("Booking", "CancelBooking", new { BookingCode, BookingRefNo });
        }

        public static string Restel_CancelBooking(string BookingCode, string BookingRefNo)
        {
            return Text("Restel", "CancelBooking", new { BookingCode, BookingRefNo });
        }

        public static string Irix_CancelBooking(string BookingCode)
        {
            return Text("Irix", "CancelBooking", new { BookingCode });
        }

        public static string RatesPro_CancelBooking(string BookingCode)
        {
            return Text("RatesPro", "CancelBooking", new { BookingCode });
        }

        public static string TravelGateX_CancelBooking(string BookingRefNo)
        {
            // TravelGateX is cancelled by BookingRefNo alone, with no booking code in the body.
            return Text("TravelGateX", "CancelBooking", new { BookingRefNo });
        }

        public static string Multireisen_CancelBooking(string BookingRefNo, string BookingCode)
        {
            return Text("Multireisen", "CancelBooking", new { BookingRefNo, BookingCode });
        }

        public static string RezLive_Cancellation(string HotelCode, string BookingRefNo)
        {
            // RezLive and TravelPortHotel send HotelCode and BookingRefNo, and RateTiger adds
            // BookingCode as well.
            return Text("RezLive", "CancelBooking", new { HotelCode, BookingRefNo });
        }

        public static string Expedia_Cancellation(string ItineraryId, string EmailAddress)
        {
            // Expedia's cancellation is keyed by ItineraryId and EmailAddress rather than a
            // booking code.
            return Text("Expedia", "CancelBooking", new { ItineraryId, EmailAddress });
        }

        public static string DidaTravel_Cancellation(string BookingCode)
        {
            return Text("DidaTravel", "CancelBooking", new { BookingCode });
        }

        public static string ITrip_RequestCancellation(string BookingCode)
        {
            return Text("ITrip", "CancelBooking", new { BookingCode });
        }

        public static string Bondai_Cancellation(string BookingCode)
        {
            return Text("Bondai", "CancelBooking", new { BookingCode });
        }

        public static string RateHawk_GetBooking_Cancellation(string BookingCode)
        {
            // Whatever the method name suggests, this posts the "CancelBooking" operation.
            return Text("RateHawk", "CancelBooking", new { BookingCode });
        }

        public static string Sbravetec_Cancellation(string BookingCode)
        {
            return Text("Sbravetec", "CancelBooking", new { BookingCode });
        }

        public static string WithinEarth_CancelBooking(string BookingCode)
        {
            return Text("WithinEarth", "CancelBooking", new { BookingCode });
        }

        public static string TravelPortHotel_CancelBooking(string HotelCode, string BookingRefNo)
        {
            return Text("TravelPortHotel", "CancelBooking", new { HotelCode, BookingRefNo });
        }

        public static string RateTiger_CancelBooking(string BookingCode, string BookingRefNo, string HotelCode)
        {
            return Text("RateTiger", "CancelBooking", new { BookingCode, BookingRefNo, HotelCode });
        }

        public static string GRN_CancelBooking(string BookingCode)
        {
            return Text("GRN", "CancelBooking", new { BookingCode });
        }

        public static string Almosafer_CancelBooking(string BookingCode, string BId, string SId)
        {
            // BId and SId are sent as they stand, next to the booking code.
            return Text("Almosafer", "CancelBooking", new { BookingCode, BId, SId });
        }

        public static string HotelRack_VoucherBooking(string BookingCode)
        {
            // Voucher calls use the "VoucherBooking" operation and, like the cancellations, hand
            // back the raw reply.
            return Text("HotelRack", "VoucherBooking", new { BookingCode });
        }

        public static string Ibyta_VoucherBooking(string BookingCode)
        {
            return Text("Ibyta", "VoucherBooking", new { BookingCode });
        }
    }
}
