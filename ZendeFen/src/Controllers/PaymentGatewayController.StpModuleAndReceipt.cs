/*
 * Two helpers for the payment gateway controller. One reads from session what the payment pages
 * need to know about the module being paid. The other turns a gateway's key/value answer into a
 * stored PG_Receipt. GetStpModule picks the session keys and typed models for each module and
 * reduces them to a small dictionary of plain values plus module-specific navigation targets.
 * GenerateReceipt scales the gateway's integer amount by a configured decimal format, parses the
 * search id out of the merchant reference, saves the receipt, and returns it with the id the store
 * assigned.
 */
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;
using VALDEDOR;

namespace ZendeFen.Controllers
{
    public partial class PaymentGatewayController
    {
        /// <summary>
        /// For the module being paid: the search id, whether the itinerary mail goes out
        /// (SendMailForItinerary), the lead passenger's Email and FirstName (from the module's
        /// search and passengers in session), and where the flow goes on: maction after payment,
        /// mcancelaction on failure, on the module's Home controller (mcontroller) in area marea.
        /// </summary>
        private Dictionary<string, dynamic> GetStpModule(En_STP_Module module)
        {
            // Both stay null for Activities and for any module without a case, so the dictionary
            // falls back to SearchId 0, no itinerary mail, and empty Email and FirstName.
            dynamic search = null, pax = null;
            // These are the defaults. Insurance, Visa and MeetGreet keep them unchanged: the area
            // is the enum name, the action is "ConfirmationWaiting" and the cancel action is
            // "Travellers".
            string area = module.ToString(), action = "ConfirmationWaiting", cancelaction = "Travellers";
            switch (module)
            {
                case En_STP_Module.Flight:
                // Both spellings share one case, and the area is set to "Flight" so either value
                // leads to the same area.
                case En_STP_Module.Flights:
                    search = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.AirSearch.ToString());
                    pax = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
                    area = "Flight";
                    action = "ReservationWaiting";
                    break;
                case En_STP_Module.Hotel:
                case En_STP_Module.Hotels:
                    search = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.hotelSearch.ToString());
                    pax = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.guestBookingModel.ToString());
                    area = "Hotel";
                    cancelaction = "Guests";
                    break;
                case En_STP_Module.Insurance:
                    search = SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                    pax = SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(En_Session.PassengerDetailRequest.ToString());
                    break;
                case En_STP_Module.Visa:
                    search = SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
                    pax = SessionHelper.GetObjectFromJson<TalviNex.Visa.PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
                    break;
                case En_STP_Module.MeetGreet:
                    search = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.MeetGreet_Search_RQ.ToString());
                    pax = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.PassengerDetailsRequest>(En_Session.MeetGreet_PassengerDetailsRequest.ToString());
                    break;
                // Activities reads nothing from session and only changes the navigation targets.
                case En_STP_Module.Activities:
                    action = "Confirmation";
                    cancelaction = "Traveller";
                    break;
            }
            // SearchId, SendMailForItinerary, Email and PassengerDetails are read through dynamic
            // binding, so each module's session types must expose those members. FirstName comes
            // only from the first passenger: passengers [Ali, Sara] give "Ali".
            return new Dictionary<string, dynamic>
            {
                { "SearchId", search == null ? 0 : (int)search.SearchId },
                { "SendMailForItinerary", search != null && (bool)search.SendMailForItinerary },
                { "Email", pax == null ? "" : (string)pax.Email },
                { "FirstName", pax == null || pax.PassengerDetails == null || pax.PassengerDetails.Count == 0 ? "" : (string)pax.PassengerDetails[0].FirstName },
                { "maction", action },
                { "mcancelaction", cancelaction },
                { "mcontroller", "Home" },
                { "marea", area }
            };
        }

        /// <summary>
        /// Records the gateway's answer as a PG_Receipt (gateway numbers, amount back in major
        /// units by Currency_DecimalDigit_Format_Payfort, the search id from the merchant reference
        /// "searchid_xxx") and returns it with its new id.
        /// </summary>
        private PG_Receipt GenerateReceipt(string PG_Provider, Dictionary<string, string> response, En_STP_Module module)
        {
            // A key the gateway did not send yields null rather than throwing.
            string Get(string key) => response.TryGetValue(key, out string value) ? value : null;
            string format = ObbeMex.Shared.Value("Currency_DecimalDigit_Format_Payfort");
            // The setting names how many decimals the amount carries. "0" divides by 1, "0.0" by
            // 10, "0.000" by 1000, and anything else, "0.00" included, by 100. For example, amount
            // "12345" with the default gives 123.45, and an unparseable amount stores 0.
            decimal divisor = format == "0" ? 1 : format == "0.0" ? 10 : format == "0.000" ? 1000 : 100;
            // With no reference the text is empty, the split yields one empty piece, and SearchId
            // is stored as null. A reference "482_x9" gives 482.
            string reference = Get("merchant_reference") ?? "";
            PG_Receipt receipt = new PG_Receipt
            {
                Provider = PG_Provider,
                BookingType = module.ToString(),
                IPAddress = ZentaVik.Utility.GetClientIPAddress(),
                SessionId = HttpContext.Session.Id,
                BookingDevice = CommonBL.GetRequestDevice(),
                PG_Amount = decimal.TryParse(Get("amount"), out decimal amount) ? amount / divisor : 0,
                CurrencyCode = Get("currency"),
                PG_ReceiptNo = Get("fort_id"),
                PG_TransactionNo = Get("fort_id"),
                PG_TrackID = reference,
                PG_ResultCode = Get("response_code"),
                PG_AuthCode = Get("authorization_code"),
                PG_Status = Get("status"),
                PaymentStatus = Get(En_Payment_RS.ResponseType.ToString()),
                CardType = Get("payment_option"),
                EmailAddress = Get("customer_email"),
                MainPersonName = Get("customer_name"),
                SearchId = int.TryParse(reference.Split('_')[0], out int searchId) ? searchId : null,
                CreatedOn = DateTime.Now,
                CollectedOn = DateTime.Now
            };
            // The id returned by Add is written back onto the same object, so the caller receives
            // the receipt together with its stored id.
            receipt.PG_ReceiptId = PG_RecieptBL.Add(receipt);
            return receipt;
        }
    }
}
