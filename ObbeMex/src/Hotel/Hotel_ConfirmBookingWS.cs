/*
 * Holds the two private helpers shared by the supplier methods of Hotel_ConfirmBookingWS, plus the
 * cancellation-charge, booking-detail and latest-price calls. Text finds the supplier's base URL
 * in Shared configuration, posts a JSON body with the token HotelWs gives for that supplier, and
 * returns the reply string. Details calls Text with the operation "BookingDetail" and copies the
 * reply's Booking and Pax objects onto the stored rows. Every public method only fixes the
 * supplier key, the operation and the body shape, so changing a key string changes which
 * configuration entry and token are used.
 */
using System.Collections.Generic;
using MELTAFEN.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex.Hotel;

namespace ObbeMex.Hotel
{
    /// <summary>
    /// Booking-side calls to the hotel suppliers through HotelSupplierHttp: the cancellation charge
    /// of a booking (the supplier's answer text, which the callers read as amount and currency), the
    /// booking details that refresh the stored booking and passenger row (the reply's Booking and
    /// Pax parts are written onto them), and the latest price before a booking.
    /// </summary>
    public static partial class Hotel_ConfirmBookingWS
    {
        /// <summary>The supplier's reply text to Operation, unchanged.</summary>
        private static string Text(string Supplier, string Operation, object Request)
        {
            // The configuration key is the supplier key plus "_URL"; for example, "GRN" reads
            // "GRN_URL" and "_24x7" reads "_24x7_URL".
            string url = Shared.Value(Supplier + "_URL");
            if (string.IsNullOrEmpty(url))
            {
                // A missing or empty entry stops the call here, before any request is sent, with
                // an exception that names the key.
                throw new System.Exception(Supplier + "_URL is not set");
            }
            // Trailing slashes are trimmed before one slash and the operation are added, so a base
            // of "…/api/" or "…/api" both yield "…/api/CancelBooking". The body is the request
            // serialized by Json.NET, with anonymous-type property names as the JSON keys.
            return HotelSupplierHttp.PostJson(url.TrimEnd('/') + "/" + Operation, JsonConvert.SerializeObject(Request), Supplier, Operation, HotelWs.Token(Supplier));
        }

        /// <summary>Asks the supplier for the booking's details and writes them onto the booking and pax row.</summary>
        private static void Details(string Supplier, object Request, BookPaxDetails bpd, BookMaster bm)
        {
            // Every detail call uses the operation "BookingDetail"; the request shape varies by
            // supplier, but the reply is read the same way.
            string reply = Text(Supplier, "BookingDetail", Request);
            // A null, empty or whitespace reply leaves both rows untouched and returns without
            // error.
            if (string.IsNullOrWhiteSpace(reply))
            {
                return;
            }
            // The reply must be a JSON object. JObject.Parse throws on anything else, and that
            // exception reaches the caller.
            JObject json = JObject.Parse(reply);
            // json["Booking"] is null when the key is absent, and a null bm is skipped, so either
            // case passes without error.
            if (json["Booking"] != null && bm != null)
            {
                // PopulateObject overwrites only the properties named in the Booking part and
                // leaves the rest of bm as it was, so a partial reply updates just those fields.
                JsonConvert.PopulateObject(json["Booking"].ToString(), bm);
            }
            if (json["Pax"] != null && bpd != null)
            {
                // A null bpd skips this step even when the reply has a Pax part; the Bondai and
                // ManualHotel methods rely on this.
                JsonConvert.PopulateObject(json["Pax"].ToString(), bpd);
            }
        }

        /// <summary>Yalago's latest price of the chosen rooms, written onto the request before booking.</summary>
        public static void Yalago_UpdateLatestPrice(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // Unlike the charge calls, this uses PostInto with the search as both body and target,
            // so the result is read from the request rather than returned.
            HotelSupplierHttp.PostInto("Yalago", "LatestPrice", objHotel_Search_RQ, objHotel_Search_RQ);
        }

        public static string GetCancelBookingChargesDOTW(string BookingCode, int Penalty, bool IsCancel = false)
        {
            // Penalty is an int in this charge call, so it is sent as a whole number; IsCancel
            // defaults to false.
            return Text("DOTW", "CancelCharge", new { BookingCode, Penalty, IsCancel });
        }

        public static string HotelBeds_CancelBooking(string BookingCode, bool IsChargeOnly)
        {
            // HotelBeds and HooJooZat post "CancelBooking" even though they sit with the charge
            // calls; IsChargeOnly is passed to the supplier unchanged.
            return Text("HotelBeds", "CancelBooking", new { BookingCode, IsChargeOnly });
        }

        public static string HooJooZat_CancelBooking(string BookingCode, bool IsChargeOnly)
        {
            return Text("HooJooZat", "CancelBooking", new { BookingCode, IsChargeOnly });
        }

        public static string Restel_CancelCharge(string BookingCode, string Amount, string TravelDate)
        {
            // Amount and TravelDate travel as strings, in whatever format the caller gives them.
            return Text("Restel", "CancelCharge", new { BookingCode, Amount, TravelDate });
        }

        public static string Bondai_CancellationCharge(string BookingRefNo)
        {
            // Bondai's charge is requested by BookingRefNo alone.
            return Text("Bondai", "CancelCharge", new { BookingRefNo });
        }

        public static string Almosafer_GetBooking_Cancellation(string BId, string SId, string BookingCode)
        {
            // Almosafer's charge sends BId, SId and the code to "CancelCharge", while
            // Almosafer_CancelBooking sends the same three to "CancelBooking".
            return Text("Almosafer", "CancelCharge", new { BId, SId, BookingCode });
        }

        public static string _24x7_GetBooking_Cancellation(string BookingCode, string Operation)
        {
            // _24x7, Yalago, DWT, Tripathon and Lemonde take the operation from the caller, so one
            // method can reach any operation of that supplier.
            return Text("_24x7", Operation, new { BookingCode });
        }

        public static string Yalago_GetBooking_Cancellation(string BookingCode, string Operation)
        {
            return Text("Yalago", Operation, new { BookingCode });
        }

        public static string DWT_GetBooking_Cancellation(string BookingCode, string Operation)
        {
            return Text("DWT", Operation, new { BookingCode });
        }

        public static string Tripathon_GetBooking_Cancellation(string BookingCode, string Operation)
        {
            return Text("Tripathon", Operation, new { BookingCode });
        }

        public static string Lemonde_GetBooking_Cancellation(string BookingCode, string Operation)
        {
            return Text("Lemonde", Operation, new { BookingCode });
        }

        public static string TBOV2_CancelBookingcharge(string BookingRefNo, string BookingCode)
        {
            // TBO's charge sends BookingRefNo and BookingCode, unlike its cancellations, which
            // send BookingCode with or without SearchId.
            return Text("TBO", "CancelCharge", new { BookingRefNo, BookingCode });
        }

        public static string Multireisen_CancellationCharge(string BookingRefNo, string BookingCode)
        {
            return Text("Multireisen", "CancelCharge", new { BookingRefNo, BookingCode });
        }

        public static string DidaTravel_CancellationCharge(string BookingRefNo, string BookingCode)
        {
            // Multireisen, DidaTravel and WithinEarth all send this same two-field body to
            // "CancelCharge".
            return Text("DidaTravel", "CancelCharge", new { BookingRefNo, BookingCode });
        }

        public static string WithinEarth_Booking_CancelCharge(string BookingRefNo, string BookingCode)
        {
            return Text("WithinEarth", "CancelCharge", new { BookingRefNo, BookingCode });
        }

        public static void GetBookingDetailsDOTW(BookPaxDetails bpd, BookMaster bm)
        {
            // The rows are sent as the body and then updated from the reply, so the values already
            // on them are what the supplier receives.
            Details("DOTW", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void GetBookingDetailsGTA(BookPaxDetails bpd, BookMaster bm)
        {
            Details("GTA", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void GetBookingDetails24x7(BookPaxDetails bpd, BookMaster bm)
        {
            Details("_24x7", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void GetBookingDetailsYalago(BookPaxDetails bpd, BookMaster bm)
        {
            Details("Yalago", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void GetBookingDetailsViaCom(BookPaxDetails bpd, BookMaster bm)
        {
            Details("ViaCom", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void GetBookingDetailsTBO(BookPaxDetails bpd, BookMaster bm)
        {
            // This sends only Pax and Booking, while Retrieve_Booking adds IsBooking to the same
            // TBO detail call.
            Details("TBO", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void LOH_GetBookingDetailv2(BookPaxDetails bpd, BookMaster bm)
        {
            Details("LOH", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void GTE_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("GTE", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void W2M_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("W2M", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void HotelBeds_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("HotelBeds", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void Booking_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("Booking", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void Restel_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("Restel", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void Irix_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("Irix", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void TeamAmerica_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("TeamAmerica", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void HooJooZat_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("HooJooZat", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void GetBookingDetailsTripathon(BookPaxDetails bpd, BookMaster bm)
        {
            Details("Tripathon", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void RatesPro_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("RatesPro", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void DWT_GetBookingDetails(BookPaxDetails bpd, BookMaster bm)
        {
            Details("DWT", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void TravelGateX_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("TravelGateX", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void Multireisen_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("Multireisen", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void IrixHotel_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("IrixHotel", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void RezLive_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("RezLive", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void Expedia_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("Expedia", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void DidaTravel_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("DidaTravel", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void ITrip_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("ITrip", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void Hotelaat_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("Hotelaat", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void RateHawk_GetBookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("RateHawk", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void GetDetailSbravetec(BookPaxDetails bpd, BookMaster bm)
        {
            Details("Sbravetec", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void WithinEarth_RetrieveBooking(BookPaxDetails bpd, BookMaster bm)
        {
            Details("WithinEarth", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void Fly4AllHotel_BookingDetails(BookPaxDetails bpd, BookMaster bm)
        {
            Details("Fly4AllHotel", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void TravelPortHotel_BookingDetail(BookPaxDetails bpd, BookMaster bm)
        {
            Details("TravelPortHotel", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void Lemonde_BookingDetails(BookPaxDetails bpd, BookMaster bm)
        {
            Details("Lemonde", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void GRN_GetBookingDetails(BookPaxDetails bpd, BookMaster bm)
        {
            Details("GRN", new { Pax = bpd, Booking = bm }, bpd, bm);
        }

        public static void HotelRack_GetBookingDetail(BookPaxDetails bpd, BookMaster bm, bool IsVoucher)
        {
            // IsVoucher is only added to the body; the reply is written onto the rows the same way
            // whether it is true or false.
            Details("HotelRack", new { Pax = bpd, Booking = bm, IsVoucher }, bpd, bm);
        }

        public static void Ibyta_GetBookingDetail(BookPaxDetails bpd, BookMaster bm, bool IsVoucher)
        {
            Details("Ibyta", new { Pax = bpd, Booking = bm, IsVoucher }, bpd, bm);
        }

        public static void RateTiger_GetBookingDetails(BookPaxDetails bpd, BookMaster bm, List<BookPaxDetails> lstBookPaxDetails)
        {
            // AllPax sends every pax row, but only bpd and bm are written from the reply, so
            // entries in lstBookPaxDetails are never updated here.
            Details("RateTiger", new { Pax = bpd, Booking = bm, AllPax = lstBookPaxDetails }, bpd, bm);
        }

        public static void Almosafer_GetBookingDetails(BookPaxDetails bpd, BookMaster bm, List<BookPaxDetails> lstBookPaxDetails)
        {
            Details("Almosafer", new { Pax = bpd, Booking = bm, AllPax = lstBookPaxDetails }, bpd, bm);
        }

        /// <summary>Bondai answers for every pax row of the booking; the reply's Booking part updates the booking.</summary>
        public static void Bondai_GetBookingDetail(List<BookPaxDetails> lstBookPaxDetails, BookMaster bm)
        {
            // With bpd null, lstBookPaxDetails goes out in the body, but none of its rows are
            // changed by the reply.
            Details("Bondai", new { AllPax = lstBookPaxDetails, Booking = bm }, null, bm);
        }

        /// <summary>The manual hotel booking's details from the ManualHotel endpoint; the reply's Booking part updates the booking.</summary>
        public static void ManualHotel_GetBookingDetails(List<BookPaxDetails> lstBookPaxDetails, BookMaster bm, List<BookTROtherPaxDetails> lstOtherPaxDetails)
        {
            // OtherPax is sent along but, like AllPax, never written back; only bm can change.
            Details("ManualHotel", new { AllPax = lstBookPaxDetails, Booking = bm, OtherPax = lstOtherPaxDetails }, null, bm);
        }
    }
}
