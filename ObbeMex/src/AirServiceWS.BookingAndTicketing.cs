/*
 * Books and tickets the chosen result at its supplier. BookPNR and BookTicket read the supplier
 * from the session's AirResult and try it against a chain of supplier-specific adapters in order.
 * A supplier with no branch falls through to AirSupplierJson, which posts JSON to that supplier's
 * URL with the operation name. IsBookable instead works on the result it is given. The RNTBook
 * methods always name a fixed supplier, whatever is in session.
 */
using TalviNex;
using TalviNex.SabreWebservices;
using ObbeMex.Air.FitsAir;
using ObbeMex.Air.Flybaghdad;
using ObbeMex.Air.GoldMedal;
using ObbeMex.Air.IRIX;
using ObbeMex.Air.KamAir;
using ObbeMex.Air.Myanmar;
using ObbeMex.Air.PIAHITIT;
using ObbeMex.Air.TravelPortNDC;
using ObbeMex.Air.URAirlines;
using ObbeMex.Air.ViaCom;

namespace ObbeMex
{
    /// <summary>Booking and ticketing.</summary>
    public static partial class AirServiceWS
    {
        /// <summary>
        /// Checks that the chosen result can still be booked at its supplier (JSON to
        /// SUPPLIER_URL/IsBookable; the supplier's reply updates the result).
        /// </summary>
        public static bool IsBookable(AirResult objAirResult)
        {
            // CallFor writes any AirResult in the reply onto objAirResult itself, not onto the
            // session's copy. It returns false on an empty reply or one carrying Error.
            return Air.AirSupplierJson.CallFor(objAirResult.Supplier, "IsBookable", objAirResult);
        }

        /// <summary>Books the PNR of the session's AirResult at its supplier with the passengers given.</summary>
        public static bool BookPNR(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            // With no AirResult in session the supplier is null. Null matches none of the
            // comparisons below and reaches the final JSON call.
            string supplier = SessionSupplier();
            if (supplier == En_Provider.FitsAir.ToString())
            {
                return FitsAir_AirBookRQ.KIU_AirBookV2RQ(objPassengerDetailsRequest);
            }
            if (supplier == En_Provider.Flybaghdad.ToString())
            {
                return Air.Flybaghdad.OTA_AirBookWS.OTA_AirBookRQ(objPassengerDetailsRequest);
            }
            if (supplier == En_Provider.URAirlines.ToString())
            {
                return OTA_OrderCreate.BookPNR(objPassengerDetailsRequest);
            }
            if (supplier == En_Provider.KamAir.ToString())
            {
                return KamAir_CreateBooking.CreateBookingRQ(objPassengerDetailsRequest);
            }
            if (supplier == En_Provider.Myanmar.ToString())
            {
                return MyanmarCreateBooking.BookingTicket(objPassengerDetailsRequest);
            }
            if (supplier == En_Provider.IRIX.ToString())
            {
                return IRIXBookPNR.BookPNR(objPassengerDetailsRequest);
            }
            if (supplier == En_Provider.ViaCom.ToString())
            {
                return ViaComBooking.BookingTicket(objPassengerDetailsRequest);
            }
            if (supplier == En_Provider.Omni.ToString())
            {
                return PIAHITIT_TicketReservation.PIAHITIT_TicketReservationRQ();
            }
            if (supplier == En_Provider.Almenix.ToString())
            {
                // Success here means only that PrepareBookFlight returned a non-null value.
                return Air.Almenix.AlmenixCommon.PrepareBookFlight(objPassengerDetailsRequest, SessionResult()) != null;
            }
            if (supplier == En_Provider.FlyDubai.ToString())
            {
                // Reservation takes the search by ref, so it needs a local variable rather than
                // the call's return value.
                AirSearch search = SessionSearch();
                // Success is read from the first entry of Exceptions, which must have code 0.
                return new Air.Fz.Reservation(ref search).retriveSummaryPNR(objPassengerDetailsRequest, SessionResult()).Exceptions[0].ExceptionCode == 0;
            }
            if (supplier == En_Provider.SalamAir.ToString())
            {
                return Air.SalamAir.SalamAirReservation.retriveSummaryPNR(objPassengerDetailsRequest, SessionResult()).Exceptions[0].ExceptionCode == 0;
            }
            if (supplier == En_Provider.SereneAir.ToString())
            {
                return Air.SereneAir.SereneAirReservation.retriveSummaryPNR(objPassengerDetailsRequest, SessionResult()).Exceptions[0].ExceptionCode == 0;
            }
            if (supplier == En_Provider.Ukraine.ToString())
            {
                // One session read serves both calls, so OrderCreateRQ and AddTicketNo work on the
                // same AirResult instance.
                AirResult result = SessionResult();
                Air.Ukraine.OrderCreateWS.AddTicketNo(Air.Ukraine.OrderCreateWS.OrderCreateRQ(objPassengerDetailsRequest, result), result);
                // This branch reads no success flag; it returns true once AddTicketNo returns.
                return true;
            }
            // Call sends the session's AirResult with these passengers. A reply AirResult is saved
            // back to session, and reply PassengerDetails are written onto these travellers in
            // order and saved as the session's.
            return Air.AirSupplierJson.Call(supplier, "BookPNR", objPassengerDetailsRequest);
        }

        /// <summary>BookPNR for a booking made from a saved itinerary.</summary>
        public static bool BookPNRV1(PassengerDetailsRequest objPassengerDetailsRequest, TalviNex.SabreWebservices.Air.Itinerary ObjItinerary)
        {
            // Booking follows the session's AirResult supplier exactly as BookPNR does.
            return BookPNR(objPassengerDetailsRequest);
        }

        /// <summary>
        /// Issues the tickets of the booked PNR in session at its supplier; Fly Baghdad and UR
        /// Airlines in their OTA XML.
        /// </summary>
        public static bool BookTicket()
        {
            string supplier = SessionSupplier();
            if (supplier == En_Provider.Goldmedal.ToString())
            {
                // Gold Medal ticketing takes no arguments and works from state the adapter reads
                // itself.
                return ReintiateWS.reinitiateticketing();
            }
            if (supplier == En_Provider.Flybaghdad.ToString())
            {
                // Fly Baghdad tickets in the booking itself (its OTA_AirBookRQ pays by direct bill):
                // the booking read back carries the ticket numbers.
                return System.Xml.Linq.XDocument.Parse(Air.Flybaghdad.OTA_ReadWS.OTA_ReadRQ(SessionResult().PNRNo)).Descendants().Any(e => e.Name.LocalName == "Ticketing" && e.Attribute("TicketDocumentNbr") != null);
            }
            if (supplier == En_Provider.URAirlines.ToString())
            {
                // The ticket numbers go on the session's travellers, which the booking's update reads.
                PassengerDetailsRequest travellers = STPSessionHelper.SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
                bool ticketed = Air.URAirlines.OTA_AirBookWS.OTA_AirBookModifyRQ(travellers);
                // Without this write-back the session would keep the travellers as they were read
                // above.
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), travellers);
                return ticketed;
            }
            if (supplier == En_Provider.TravelPortNDC.ToString())
            {
                // TravelPort NDC tickets by adding payment to the booking, using the session's
                // travellers.
                return TPNDC_AddPayment.AddPaymentToBooking(STPSessionHelper.SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString()));
            }
            // Tickets go on the session's travellers here too. Send saves any reply
            // PassengerDetails onto them and stores them back in session.
            return Air.AirSupplierJson.Call(supplier, "BookTicket", STPSessionHelper.SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString()));
        }

        /// <summary>Tickets an Amadeus NDC order booked before (the completed passenger request).</summary>
        public static bool AmadeusNDC_RNTBook(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            // The provider is fixed, so this ignores the supplier of the session's result.
            return Air.AirSupplierJson.Call(En_Provider.AmadeusNDC.ToString(), "RNTBook", objPassengerDetailsRequest);
        }

        public static bool AmadeusNDCX_RNTBook(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            // The provider name is a literal string here, not taken from En_Provider.
            return Air.AirSupplierJson.Call("AmadeusNDCX", "RNTBook", objPassengerDetailsRequest);
        }

        public static bool SQNDC_RNTBook(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            // As above, the provider is fixed to SQNDC.
            return Air.AirSupplierJson.Call(En_Provider.SQNDC.ToString(), "RNTBook", objPassengerDetailsRequest);
        }

        /// <summary>Tells the supplier of the session's result to ticket part of the passengers.</summary>
        public static void PartialTicketing()
        {
            // The boolean result is discarded. A refusal carrying Error is only logged inside
            // Send, and no passengers or arguments are sent.
            Air.AirSupplierJson.Call(SessionSupplier(), "PartialTicketing");
        }
    }
}
