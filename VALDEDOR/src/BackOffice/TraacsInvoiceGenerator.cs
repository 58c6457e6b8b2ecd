/*
 * Builds JSON request bodies for a back-office accounting system from stored bookings. These cover
 * a combined flight-or-hotel invoice, a single-passenger flight invoice, a whole-booking hotel
 * invoice, and flight and hotel refunds. Each builder follows the same path: read settings by key,
 * return an empty string when its URL setting is empty, and load the booking master, passengers,
 * segments, user, billing party, search row, cost master and supplier. It then fills a root object
 * with an authentication key, a master section and any detail lists, and serializes it with
 * Newtonsoft's indented formatting. Four builders pick the billing account by one rule: corporate
 * ledger account, then sub-agency, then the portal's B2C customer corporate. No state is shared
 * between calls, and GetTicketType is the only helper, used by the passenger flight builder to
 * decide input VAT.
 */
using VALDEDOR.Users;
using Newtonsoft.Json;

using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.BackOffice.TraacsWSModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using ObbeMex;
using JsonSerializer = System.Text.Json.JsonSerializer;
using System.Drawing.Printing;
using VALDEDOR.Supplier;
using System.Linq.Expressions;

namespace VALDEDOR.BackOffice
{
    /// <summary>
    /// Stateless holder of static builders. Each method returns a JSON string, or an empty string
    /// when its URL setting is blank, and nothing here sends the result.
    /// </summary>
    public class TraacsInvoiceGenerator
    {
        /// <summary>
        /// Create Request For Parsing BookingFor BackOffice
        /// </summary>
        public static string CreateTraacsPushDataRequest(int Bookingid)
        {
            // Builds one invoice body for a whole booking. Flights get one ticket entry per
            // passenger, and hotels get one hotel entry per passenger with a single room detail.
            // The URL value only gates the method, while the user name and password go into the
            // authentication key.
            string traacsPushApiUrl = Shared.Value("BackOffice_XMLExport_URL");
            string userName = Shared.Value("Traacs_Username");
            string password = Shared.Value("Traacs_Password");
            string department_Code = Shared.Value("Traacs_DepartmentCode");
            string costcentre_Code = Shared.Value("Traacs_CostCentreCode");
            // An empty fee-wise flag becomes "0". Only the exact value "1" later moves the markup,
            // agency and sub-agent fees into the credit-card charge fields; any other value sends
            // them as extra earning.
            string traacsfeewise = string.IsNullOrEmpty(Shared.Value("Traacs_ServiceMarkupFeeClientWise_IsActive")) == true ? "0" : Shared.Value("Traacs_ServiceMarkupFeeClientWise_IsActive");

            string traacsCurrency = Shared.Value("Traacs_Currency");

            // With an empty URL setting the method returns "" before any booking is loaded, so
            // callers receive an empty body.
            if ((string.IsNullOrEmpty(traacsPushApiUrl)))
            {
                return "";
            }
            // sItem is read without a null check throughout, so Bookingid must match an existing
            // booking master.
            BookMaster sItem = BookingBL.BookMastersByID(Bookingid);
            List<BookPaxDetails> Paxdetails = BookingBL.FetchBooking_PaxDetails(Bookingid);
            // po is only read for VAT_LocalCountry in the hotel input-VAT test.
            vw_PortalSettings po = PortalSettingsBL.PortalSettings_User("");

            SearchDetails searchdata = new SearchDetails();
            Corporate corporate = new Corporate();
            SubAgency subagency = new SubAgency();

            List<BookingSegment> segments = new List<BookingSegment>();

            // Segments feed the sector string, and the flight branch reads the last segment's
            // ArrivalCode, so flight bookings need at least one segment.
            segments = BookingBL.FetchSegment_By_BookingID(Bookingid);
            int i = 0;
            User user = new User();
            Country country = new Country();
            MELTAFEN.Models.Air_Airlines air = new MELTAFEN.Models.Air_Airlines();
            MELTAFEN.Models.CostMaster costMsater = new MELTAFEN.Models.CostMaster();
            MELTAFEN.Models.Supplier suppliermdata = new MELTAFEN.Models.Supplier();

            Country contry = CountryMasterBL.CountryByCountryCode2Digit_En("", 1);

            // The user's Email fills the staff email fields. Without a user id, the default User
            // object supplies them instead.
            if (sItem.UserId != null && sItem.UserId != 0)
            {
                user = UsersBL.FetchUserById((int)sItem.UserId);
            }

            // Corporate bookings bill the corporate account. All others load the sub-agency when
            // SubAgencyId is set.
            if (sItem.CorporateId != null && sItem.CorporateId != 0)
            {
                corporate = CorporateBL.FetchById((int)sItem.CorporateId);
            }
            else if (sItem.SubAgencyId != null)
            {
                subagency = SubAgencyBL.FetchById((int)sItem.SubAgencyId);
            }

            // One context serves these lookups and is disposed before the results are used. Each
            // FirstOrDefault yields null when nothing matches, so flights need a matching
            // Air_Airlines row, and round trips and hotels need a SearchDetails row.
            using (STPEntities ST = new STPEntities())
            {
                air = ST.Air_Airlines.Where(x => x.AirlineCode == sItem.Airline).FirstOrDefault();
                searchdata = ST.SearchDetails.Where(x => x.SearchId == sItem.SearchId).FirstOrDefault();
                if (sItem.CorporateId != null && sItem.CorporateId != 0)
                {
                    // The cost master is looked up only for corporate bookings. Otherwise
                    // costMsater keeps the freshly built object, and the cost-centre test below
                    // decides on its CostCentre.
                    costMsater = ST.CostMaster.Where(x => x.CorporateID == sItem.CorporateId).FirstOrDefault();
                }
            }
            // Supplier matching runs in memory over the full supplier list. It takes the first
            // entry whose SupplierName equals the booking's Supplier and that has a BackOfficeId.
            // No match gives null, which is why later reads use the null-conditional.
            suppliermdata = SupplierBL.FetchSupplier().Where(x => x.SupplierName == sItem.Supplier && !String.IsNullOrEmpty(x.BackOfficeId)).FirstOrDefault();

            // Root object serialized at the end. Its authentication key carries an empty
            // STR_AUTHENTICATION plus the configured user name and password.
            TraacsRoot jsonRoot = new TraacsRoot();
            StrAuthenticationKey authKey = new StrAuthenticationKey();
            authKey.STR_AUTHENTICATION = "";
            authKey.STR_USER_NAME = userName;
            authKey.STR_PASSWORD = password;
            jsonRoot.str_authentication_key = authKey;

            //Assigning Json Master Values
            JsonMaster json_master = new JsonMaster();
            // The master section describes a new document with no number, action NEW, and today's
            // date in dd/MM/yyyy as the invoice date, not the booking date.
            json_master.STR_DOCUMENT_NO = "";
            json_master.STR_ACTION = "NEW";
            json_master.STR_INVOICE_DATE = DateTime.Now.ToString("dd/MM/yyyy");
            // The corporate cost centre wins when a cost master row exists with a non-empty
            // CostCentre. A missing row or an empty value falls back to the configured code.
            if (costMsater != null && !String.IsNullOrEmpty(costMsater.CostCentre)) //For Cost Center
            {
                json_master.STR_COST_CENTRE_CODE = costMsater.CostCentre;
            }
            else
            {
                json_master.STR_COST_CENTRE_CODE = costcentre_Code;
            }
            json_master.STR_DEPARTMENT_CODE = department_Code;
            json_master.STR_AGAINST_DOC_NO = "";
            json_master.STR_FILE_NUMBER = "";
            json_master.STR_REFERENCE = "";
            // Account code order: corporate ledger account when CorporateId is non-zero, else
            // sub-agency when SubAgencyId is non-zero, else the B2C customer corporate. The third
            // branch needs both ids null or both zero; one id null and the other zero skips every
            // branch, and STR_ACCOUNT_CODE stays unset.
            if (sItem.CorporateId != null && sItem.CorporateId != 0)
            {
                json_master.STR_ACCOUNT_CODE = corporate.GLAccountNo;
            }
            else if ((sItem.SubAgencyId != null && sItem.SubAgencyId != 0))
            {
                json_master.STR_ACCOUNT_CODE = subagency.GLAccountNo;
            }
            else if ((sItem.CorporateId == null && sItem.SubAgencyId == null) || (sItem.CorporateId == 0 && sItem.SubAgencyId == 0))
            {
                // po1 is the English portal settings, and only its B2CCustomer id is used. A null
                // or zero id sends an empty account code.
                var po1 = PortalSettingsBL.FetchByLanguage(En_Language.en);
                if (po1 != null && po1.B2CCustomer != null && po1.B2CCustomer != 0)
                {
                    // This overwrites corporate with the B2C customer record. For non-corporate
                    // bookings, the hotel branch's payback account code below therefore comes from
                    // that record.
                    corporate = CorporateBL.FetchById((int)po1.B2CCustomer);
                    json_master.STR_ACCOUNT_CODE = corporate.GLAccountNo ?? "";
                }
                else
                {
                    json_master.STR_ACCOUNT_CODE = "";
                }
            }

            json_master.STR_SUB_CUSTOMER_CODE = "";
            json_master.STR_SALES_MAN_CODE = "";
            json_master.STR_NARRATION = "";
            json_master.STR_INVOICE_FOOT_NOTE = "";
            // The selling side uses a rate of exchange of 1 in the configured currency. Ticket and
            // hotel entries do the same on the purchase side, so every amount is sent as stored.
            json_master.DBL_SELLING_ROE = 1;
            json_master.STR_SELLING_CUR_CODE = traacsCurrency;
            json_master.STR_CORP_CLIENT_CODE = "";
            json_master.STR_DEPOSITORS_NAME = "";
            json_master.STR_CHEQUE_NO = "";
            json_master.STR_CHEQUE_DATE = "";
            json_master.STR_BANK_NAME = "";
            json_master.STR_NAME_OF_CHEQUE = "";
            json_master.STR_ID_NO = "";
            json_master.STR_CC_NO = "";
            json_master.STR_PAY_ID = "";
            json_master.DBL_COUPON_DISCOUNT = 0;
            json_master.STR_POS_ID = "";
            json_master.STR_ADVANCE_RECEIPT_NO = "";
            jsonRoot.json_master = json_master;

            //Assigning Json Ticket Values

            List<JsonTicket> json_Tickets = new List<JsonTicket>();

            // Booking type is compared with the enum names as strings. A type matching neither
            // Flight nor Hotel sets no ticket or hotel list, and only the master is serialized.
            if (sItem.BookingType == En_BookingType.Flight.ToString())
            {

                // One ticket entry per passenger row, each with INT_NO_OF_PAX 1. Airline, PNR,
                // class and dates are booking-level values repeated on every entry.
                foreach (var data in Paxdetails)
                {
                    JsonTicket json_ticket = new JsonTicket();
                    // Every ticket is typed VS in this builder whatever the supplier, unlike the
                    // passenger flight builder, which chooses GDS for some suppliers.
                    json_ticket.STR_TYPE = "VS"; //GDS or VS
                    json_ticket.STR_AIRLINE_REF_NO = "";
                    json_ticket.STR_TICKET_ISSUE_DATE = (sItem.BookDate.ToString("dd/MM/yyyy"));
                    json_ticket.STR_XO_NUMBER = "";
                    json_ticket.STR_AIRLINE_CHARACTER_CODE = sItem.Airline;
                    // The ticket number keeps its last ten characters, and its first three become
                    // the airline numeric code. For example, 1234567890123 gives ticket 4567890123
                    // and code 123. A non-empty number needs at least three characters; an empty
                    // one sets no ticket number and an empty code.
                    if (!String.IsNullOrEmpty(data.TicketNo))
                    {
                        if (data.TicketNo.Length > 10)
                        {
                            json_ticket.STR_TICKET_NO = data.TicketNo.Substring(data.TicketNo.Length - 10);
                        }
                        else
                        {
                            json_ticket.STR_TICKET_NO = data.TicketNo;
                        }
                        json_ticket.STR_AIRLINE_NUMERIC_CODE = data.TicketNo.Substring(0, 3);
                    }
                    else
                    {
                        json_ticket.STR_AIRLINE_NUMERIC_CODE = "";
                    }

                    // air is read without a null check, so the booking's airline code must exist
                    // in Air_Airlines.
                    json_ticket.STR_AIRLINE_NAME = air.AirlineName;
                    // The null-conditional keeps a missing supplier from throwing here. The hotel
                    // branch does the same.
                    if (!String.IsNullOrEmpty(suppliermdata?.BackOfficeId))
                    {
                        json_ticket.STR_SUPPLIER_CODE = suppliermdata.BackOfficeId;
                    }
                    else
                    {
                        json_ticket.STR_SUPPLIER_CODE = "";
                    }

                    json_ticket.STR_CORP_CREDIT_CARD_ACCOUNT_CODE = "";
                    json_ticket.STR_CUSTOMER_CORP_CREDIT_CARD_ACCOUNT_CODE= "";
                    json_ticket.STR_REPORTING_DATE = (sItem.BookDate.ToString("dd/MM/yyyy"));

                    // A non-zero baggage amount on either leg marks the entry as EMD instead of
                    // ET. That type also decides what STR_SECTOR carries below.
                    if ((data.FromBaggageAmount != null &&
                        data.FromBaggageAmount != 0) ||
                        (data.ToBaggageAmount != null &&
                        data.ToBaggageAmount != 0))
                    {
                        json_ticket.STR_TICKET_TYPE = "EMD";
                    }
                    else
                    {
                        json_ticket.STR_TICKET_TYPE = "ET";
                    }

                    json_ticket.STR_TRAVELER_ID = "";
                    // Name parts are joined with single spaces, and missing parts become empty
                    // while their spaces stay. No title with Ann and Lee gives " Ann Lee".
                    json_ticket.STR_PAX_NAME = (string.IsNullOrEmpty(data.Title) ? "" : data.Title) + " " +
                                        (string.IsNullOrEmpty(data.FirstName) ? "" : data.FirstName) + " " +
                                        (string.IsNullOrEmpty(data.LastName) ? "" : data.LastName);
                    json_ticket.STR_ADDITIONAL_PAX = "";

                    // The sector lists every departure code in segment order, then the final
                    // arrival. Segments AAA to BBB and BBB to CCC give AAA/BBB/CCC. It is rebuilt
                    // for each passenger with the same result.
                    string sector = "";
                    foreach (var sec in segments)
                    {
                        sector += sec.DeptCode.ToUpper() + "/";
                    }
                    sector += segments.LastOrDefault().ArrivalCode.ToUpper();

                    if (json_ticket.STR_TICKET_TYPE == "EMD")
                    {
                        // EMD entries put the summed baggage amounts in the sector field as text
                        // instead of a route. For example, 20 and 15 give "35", and a null leg
                        // counts as 0.
                        json_ticket.STR_SECTOR = (data.FromBaggageAmount.GetValueOrDefault() + data.ToBaggageAmount.GetValueOrDefault()).ToString();
                    }
                    else
                    {
                        json_ticket.STR_SECTOR = sector;
                    }


                    // Traveler class defaults to Y when ClassCode is empty, while return class
                    // takes ClassCode as it is, even when empty.
                    json_ticket.CHR_TRAVELER_CLASS = !String.IsNullOrEmpty(sItem.ClassCode) ? sItem.ClassCode : "Y";
                    json_ticket.CHR_RETURN_CLASS = sItem.ClassCode;

                    json_ticket.STR_REGION_CODE = "";
                    json_ticket.STR_LPO_NO = "";
                    json_ticket.STR_CUSTOMER_REF_NO = "";
                    json_ticket.STR_CUSTOMER_EMP_NO = "";
                    json_ticket.STR_BOOKING_STAFF_CODE = "";
                    json_ticket.STR_BOOKING_STAFF_CHARACTER_CODE = "";
                    json_ticket.STR_BOOKING_STAFF_EMAIL_ID = user.Email;
                    json_ticket.STR_TICKETING_STAFF_CODE = "";
                    json_ticket.STR_TICKETING_STAFF_CHARACTER_CODE = "";
                    json_ticket.STR_TICKETING_STAFF_EMAIL_ID = user.Email;
                    json_ticket.STR_BOOKING_AGENCY_IATA_NO = "";
                    json_ticket.STR_TICKETING_AGENCY_IATA_NO = "";
                    json_ticket.STR_BOOKING_AGENCY_OFFICE_ID = "";
                    json_ticket.STR_TICKETING_AGENCY_OFFICE_ID = "";
                    json_ticket.STR_PNR_FIRST_OWNER_OFFICE_ID = "";
                    json_ticket.STR_PNR_CURRENT_OWNER_OFFICE_ID = "";
                    json_ticket.STR_GDS = "Online";
                    json_ticket.STR_TOUR_CODE = "";
                    json_ticket.STR_FARE_BASIS = "";
                    json_ticket.STR_PNR_NO = sItem.PNRNo;
                    json_ticket.STR_AIRLINE_PNR = sItem.PNRNo;
                    json_ticket.INT_NO_OF_PAX = 1;
                    json_ticket.STR_PAX_TYPE = data.Type;
                    // TravelDate is cast to DateTime and must hold a value. The return date is
                    // read from the search row only for RoundTrip journeys, which therefore need
                    // searchdata with a ReturnDate.
                    json_ticket.STR_TRAVEL_DATE = (((DateTime)sItem.TravelDate).ToString("dd/MM/yyyy"));

                    if (sItem.AirJourneyType == "RoundTrip")
                    {
                        json_ticket.STR_RETURN_DATE = (((DateTime)searchdata.ReturnDate).ToString("dd/MM/yyyy"));
                    }
                    else
                    {
                        json_ticket.STR_RETURN_DATE = "";
                    }

                    json_ticket.STR_LAST_CONJ_TICKET = "";
                    json_ticket.STR_ORIGINAL_ISSUE = "";
                    json_ticket.STR_TICKET_REMARK = "";
                    json_ticket.DBL_PURCHASE_ROE = 1;
                    json_ticket.STR_PURCHASE_CUR_CODE = traacsCurrency;
                    // Published and market fare both take BaseFare, and supplier amount is
                    // BaseFare plus Tax. Convert.ToDecimal turns a null into 0, so a missing tax
                    // sends 0 and the supplier amount equals the fare.
                    json_ticket.DBL_PURCHASE_CUR_PUBLISHED_FARE = (Convert.ToDecimal(data.BaseFare));
                    json_ticket.DBL_PURCHASE_CUR_TOTAL_MARKET_FARE = (Convert.ToDecimal(data.BaseFare));
                    json_ticket.DBL_PURCHASE_CUR_TOTAL_MARKET_FARE_CREDIT_CARD = "";
                    json_ticket.STR_TAX_DETAILS = !String.IsNullOrEmpty(data.TaxCode) ? data.TaxCode : "";
                    json_ticket.DBL_PURCHASE_CUR_TOTAL_TAX = (Convert.ToDecimal(data.Tax));
                    json_ticket.DBL_PURCHASE_CUR_TOTAL_TAX_CREDIT_CARD = "";
                    json_ticket.DBL_PURCHASE_CUR_STD_COMMISION = 0;
                    json_ticket.DBL_PURCHASE_CUR_INPUT_VAT = 0;
                    json_ticket.DBL_PURCHASE_CUR_SUPPLIER_AMOUNT = (Convert.ToDecimal(data.BaseFare) + Convert.ToDecimal(data.Tax));
                    // Fee split by the fee-wise flag, for example with GrossServiceFee 10,
                    // MarkupFee 5, AgencyFee 2 and SubAgentFee 1. Flag "1" sends CC charges 18,
                    // extra earning 0 and no service fee. Any other value sends service fee 10,
                    // extra earning 8 and CC charges 0.
                    if (traacsfeewise == "1")
                    {
                        json_ticket.DBL_SELLING_CUR_EXTRA_EARNING = 0;
                        json_ticket.DBL_SELLING_CUR_CC_CHARGES = (Convert.ToDecimal(data.GrossServiceFee) + Convert.ToDecimal((data.MarkupFee)) + Convert.ToDecimal((data.AgencyFee)) + Convert.ToDecimal((data.SubAgentFee)));

                    }
                    else
                    {
                        json_ticket.DBL_SELLING_CUR_SERVICE_FEE = Convert.ToDecimal(data.GrossServiceFee);
                        json_ticket.DBL_SELLING_CUR_EXTRA_EARNING = (Convert.ToDecimal((data.MarkupFee)) + Convert.ToDecimal((data.AgencyFee)) + Convert.ToDecimal((data.SubAgentFee)));
                        json_ticket.DBL_SELLING_CUR_CC_CHARGES = 0;
                    }
                    json_ticket.DBL_SELLING_CUR_PAYBACK_AMOUNT = "";
                    json_ticket.STR_PAYBACK_ACCOUNT_CODE = "";
                    // Discount is the automatic plus the manual discount. The price is the
                    // passenger's stored Total, not recomputed from the parts above.
                    json_ticket.DBL_SELLING_CUR_DISCOUNT = Convert.ToDecimal(data.AutoDiscount) + Convert.ToDecimal(data.ManualDiscount);
                    json_ticket.DBL_SELLING_CUR_PRICE = Convert.ToDecimal(data.Total);
                    json_ticket.DBL_SELLING_CUR_OUTPUT_VAT = 0;
                    json_Tickets.Add(json_ticket);
                    i++;
                }
                jsonRoot.json_Ticket = json_Tickets;
            }
            else if (sItem.BookingType == En_BookingType.Hotel.ToString())
            {
                // Hotel entries are built one per passenger row. Hotel name, city, country, dates
                // and room count are booking-level and repeat on each entry.
                List<JsonHotel> Hotel_Tickets = new List<JsonHotel>();
                foreach (var data in Paxdetails)
                {
                    JsonHotel json_ticket = new JsonHotel();
                    json_ticket.STR_TYPE = "VS"; //GDS or VS 
                    json_ticket.STR_XO_NUMBER = "";
                    // For the voucher reference, a non-empty Hotel_BookingRefNo other than "0" is
                    // used with its hyphens removed; otherwise Hotel_BookingCode is used. The
                    // result is then fixed at ten characters.
                    string reference = string.Empty;
                    if (!string.IsNullOrEmpty(data.Hotel_BookingRefNo))
                    {
                        if (data.Hotel_BookingRefNo == "0")
                        {
                            reference = data.Hotel_BookingCode;
                        }
                        else
                        {
                            reference = data.Hotel_BookingRefNo.Replace("-", "");
                        }
                    }
                    else
                    {
                        reference = data.Hotel_BookingCode;
                    }

                    // Long references keep their first ten characters, and short ones are
                    // left-padded with zeros. "HB-1234-5678-90" becomes "HB1234567890" and then
                    // "HB12345678", while "AB123" becomes "00000AB123". On the fallback path,
                    // Hotel_BookingCode must not be null.
                    if (reference.Length > 10)
                    {
                        json_ticket.STR_VOUCHER_NO = reference.Substring(0, 10);
                    }
                    else
                    {
                        json_ticket.STR_VOUCHER_NO = reference.PadLeft(10, '0');
                    }
                    json_ticket.STR_ISSUE_DATE = (sItem.BookDate.ToString("dd/MM/yyyy"));
                    json_ticket.STR_MODE_OF_PAYMENT = "";
                    // Sent empty when no supplier with a back-office id matched this booking.
                    if (!String.IsNullOrEmpty(suppliermdata?.BackOfficeId))
                    {
                        json_ticket.STR_SUPPLIER_CODE = suppliermdata.BackOfficeId;
                    }
                    else
                    {
                        json_ticket.STR_SUPPLIER_CODE = "";
                    }
                    json_ticket.STR_CORP_CREDIT_CARD_ACCOUNT_CODE = "";
                    json_ticket.STR_CUSTOMER_CORP_CREDIT_CARD_ACCOUNT_CODE = "";
                    json_ticket.STR_COUNTRY = sItem.HotelCountry;
                    json_ticket.STR_CITY = sItem.HotelCity;
                    json_ticket.STR_HOTEL_NAME = sItem.HotelName;
                    json_ticket.STR_ROOM_TYPE = data.RoomType;
                    // A null RoomCategory is sent as "Room Only", while an empty string passes
                    // through unchanged.
                    json_ticket.STR_MEALS_PLAN = (data.RoomCategory == null) ? "Room Only" : data.RoomCategory;
                    // Check-in comes from the booking's TravelDate and check-out from
                    // Hotel_Checkout, and both must hold values.
                    json_ticket.STR_CHECK_IN_DATE = (((DateTime)sItem.TravelDate).ToString("dd/MM/yyyy"));
                    json_ticket.STR_CHECK_OUT_DATE = (((DateTime)sItem.Hotel_Checkout).ToString("dd/MM/yyyy"));
                    json_ticket.STR_SUPPLIER_CONF_NUMBER = data.Hotel_BookingCode;  // Booking Code
                    json_ticket.STR_HOTEL_CONF_NUMBER = "";
                    json_ticket.STR_PNR_NO = "";
                    json_ticket.STR_LPO_NO = "";
                    json_ticket.STR_TRAVELER_ID = "";
                    json_ticket.STR_GUESTS = data.FirstName + " " + data.LastName;
                    json_ticket.STR_ADDITIONAL_GUESTS = "";
                    // Room and night counts are cast to int. Nights comes from searchdata, which
                    // must have been found for hotel bookings.
                    json_ticket.INT_NO_OF_ROOMS = (int)sItem.Hotel_TotalRooms;
                    json_ticket.INT_NO_OF_NIGHTS = (int)searchdata.Nights;
                    json_ticket.STR_STAFF = "";
                    json_ticket.STR_STAFF_EMAIL_ID = user.Email;
                    json_ticket.STR_CUSTOMER_REF_NO = "";
                    json_ticket.STR_CUSTOMER_EMP_NO = "";
                    json_ticket.STR_ORIGIN_COUNTRY = "";
                    json_ticket.STR_REMARKS = "";
                    json_ticket.STR_COMMISSION_COLLECTOR_ACCOUNT_CODE = "";
                    json_ticket.STR_BOOKING_DETAILS = "";
                    json_ticket.STR_PRODUCT = "";
                    json_ticket.DBL_PURCHASE_ROE = 1;
                    json_ticket.STR_PURCHASE_CUR_CODE = traacsCurrency;
                    json_ticket.DBL_PURCHASE_CUR_TOTAL_FARE = Convert.ToDecimal(data.BaseFare);
                    json_ticket.DBL_PURCHASE_CUR_TOTAL_MARKET_FARE_CREDIT_CARD = "";
                    json_ticket.STR_TAX_DETAILS = !String.IsNullOrEmpty(data.TaxCode) ? data.TaxCode : "";
                    json_ticket.DBL_PURCHASE_CUR_TOTAL_TAX_CREDIT_CARD = 0;
                    json_ticket.DBL_PURCHASE_CUR_SUP_COMMISION = 0;
                    json_ticket.DBL_PURCHASE_CUR_SUPPLIER_FEE = 0;
                    json_ticket.DBL_PURCHASE_CUR_SUPPLIER_AMOUNT = (Convert.ToDecimal(data.BaseFare) + Convert.ToDecimal(data.Tax));
                    json_ticket.DBL_SELLING_CUR_SERVICE_FEE = (Convert.ToDecimal(data.GrossServiceFee));
                    if (traacsfeewise == "1")
                    {
                        json_ticket.DBL_SELLING_CUR_EXTRA_EARNING = 0;
                        json_ticket.DBL_SELLING_CUR_CC_CHARGES = (Convert.ToDecimal(data.MarkupFee) + Convert.ToDecimal((data.AgencyFee)) + Convert.ToDecimal((data.SubAgentFee)));

                    }
                    else
                    {
                        json_ticket.DBL_SELLING_CUR_EXTRA_EARNING = (Convert.ToDecimal(data.MarkupFee) + Convert.ToDecimal((data.AgencyFee)) + Convert.ToDecimal((data.SubAgentFee)));
                        json_ticket.DBL_SELLING_CUR_CC_CHARGES = 0;
                    }

                    json_ticket.DBL_SELLING_CUR_PAYBACK_AMOUNT = 0;
                    // For non-corporate bookings, corporate may hold the B2C customer loaded by
                    // the account-code step, so its payback account is sent. A null code falls
                    // back to empty.
                    json_ticket.STR_PAYBACK_ACCOUNT_CODE = corporate?.PaybackAccount_Code ?? "";
                    json_ticket.DBL_SELLING_CUR_DISCOUNT = Convert.ToDecimal(data.AutoDiscount) + Convert.ToDecimal(data.ManualDiscount);
                    // Input VAT is sent only when VAT_LocalCountry contains the hotel country,
                    // compared in lower case. For example, the setting "Abc,Def" and country "def"
                    // match. An empty HotelCountry matches any non-empty setting, and HotelCountry
                    // must not be null here.
                    if (!string.IsNullOrEmpty(po.VAT_LocalCountry))
                    {
                        if (po.VAT_LocalCountry.ToLower().Contains(sItem.HotelCountry.ToLower()))
                        {
                            json_ticket.DBL_PURCHASE_CUR_INPUT_VAT = Convert.ToDecimal(data.inputVAT);
                        }
                        else
                        {
                            json_ticket.DBL_PURCHASE_CUR_INPUT_VAT = 0;
                        }
                    }
                    else
                    {
                        json_ticket.DBL_PURCHASE_CUR_INPUT_VAT = 0;
                    }
                    // Total tax always adds inputVAT to Tax, whether or not the VAT field above
                    // was filled. The selling price takes VATAmount off Total, so Total 115 with
                    // VATAmount 15 gives 100.
                    json_ticket.DBL_PURCHASE_CUR_TOTAL_TAX = Convert.ToDecimal(data.Tax) + Convert.ToDecimal(data.inputVAT);

                    json_ticket.DBL_SELLING_CUR_OUTPUT_VAT = 0;
                    json_ticket.DBL_SELLING_CUR_PRICE = Convert.ToDecimal(data.Total) - Convert.ToDecimal(data.VATAmount);

                    // Each hotel entry carries a one-item room list that repeats the entry's
                    // figures. Its dates come from the search row rather than the booking, so
                    // searchdata must hold both check-in and check-out.
                    List<RoomDetail> _roomDetails = new List<RoomDetail>();
                    RoomDetail _roomdetail = new RoomDetail();
                    _roomdetail.STR_CHECK_IN_DATE = ((DateTime)searchdata.Check_in_Date).ToString("dd/MM/yyyy");
                    _roomdetail.STR_CHECK_OUT_DATE = ((DateTime)searchdata.Check_out_Date).ToString("dd/MM/yyyy");
                    _roomdetail.INT_NO_OF_ROOMS = (int)sItem.Hotel_TotalRooms;
                    _roomdetail.INT_NO_OF_NIGHTS = (int)searchdata.Nights;
                    _roomdetail.STR_MEALS_PLAN = (data.RoomCategory == null) ? "Room Only" : data.RoomCategory;
                    _roomdetail.STR_TRAVELER_ID = "";
                    _roomdetail.STR_GUESTS = data.FirstName + " " + data.LastName;
                    _roomdetail.STR_ADDITIONAL_GUESTS = "";
                    _roomdetail.STR_ROOM_TYPE = data.RoomType;
                    _roomdetail.INT_ADULT = (int)(sItem.AdultCount);
                    _roomdetail.INT_CHILD = (int)(sItem.ChildCount);
                    _roomdetail.DBL_PURCHASE_CUR_SUP_COMMISION = 0;
                    _roomdetail.DBL_PURCHASE_CUR_SUPPLIER_AMOUNT = (Convert.ToDecimal(data.BaseFare) + Convert.ToDecimal(data.Tax));
                    _roomdetail.DBL_SELLING_CUR_PAYBACK_AMOUNT = 0;
                    if (traacsfeewise == "1")
                    {
                        _roomdetail.DBL_SELLING_CUR_EXTRA_EARNING = 0;
                        _roomdetail.DBL_SELLING_CUR_CC_CHARGES = (Convert.ToDecimal(data.MarkupFee) + Convert.ToDecimal((data.AgencyFee)) + Convert.ToDecimal((data.SubAgentFee)));

                    }
                    else
                    {
                        _roomdetail.DBL_SELLING_CUR_EXTRA_EARNING = (Convert.ToDecimal(data.MarkupFee) + Convert.ToDecimal((data.AgencyFee)) + Convert.ToDecimal((data.SubAgentFee)));
                        _roomdetail.DBL_SELLING_CUR_CC_CHARGES =0;
                    }

                    _roomdetail.DBL_SELLING_CUR_DISCOUNT = (Convert.ToDecimal(data.AutoDiscount) + Convert.ToDecimal(data.ManualDiscount));
                    // Per-night rates divide by searchdata.Nights, which must be non-zero;
                    // BaseFare 300 over 3 nights gives 100. BaseFare is cast directly and must
                    // have a value, while a null Tax gives 0 per night.
                    _roomdetail.DBL_PURCHASE_CUR_RATE_PER_NIGHT = ((decimal)data.BaseFare / (decimal)searchdata.Nights);
                    if (data.Tax != null)
                    {
                        _roomdetail.DBL_PURCHASE_CUR_TAX_PER_NIGHT = ((decimal)data.Tax / (decimal)searchdata.Nights);
                    }
                    else
                    {
                        _roomdetail.DBL_PURCHASE_CUR_TAX_PER_NIGHT = 0;
                    }

                    _roomdetail.DBL_SELLING_CUR_SERVICE_FEE = Convert.ToDecimal(data.GrossServiceFee);
                    _roomdetail.DBL_SELLING_CUR_PRICE = Convert.ToDecimal(data.Total) - Convert.ToDecimal(data.VATAmount);
                    _roomDetails.Add(_roomdetail);
                    json_ticket.Room_Details = _roomDetails;
                    Hotel_Tickets.Add(json_ticket);
                }
                // Only the hotel path sets json_hotel; the flight path sets json_Ticket instead.
                jsonRoot.json_hotel = Hotel_Tickets;
            }

            //Serialize Json
            return JsonConvert.SerializeObject(jsonRoot, Formatting.Indented);
        }

        /// <summary>
        /// Builds a flight invoice for one passenger in a single master section. The passenger id
        /// leads to its booking, the booking supplies route, airline, billing and dates, and only
        /// that passenger's row supplies ticket, name and amounts. GetTicketType decides whether
        /// input VAT is filled.
        /// </summary>
        public static string CreateTraacsPushFlightDataRequestV1(int Paxid)
        {
            int Bookingid = 0;

            using (STPEntities ST = new STPEntities())
            {

                // Resolves the booking from the passenger id. No match gives 0, and the booking
                // lookups below then run for id 0.
                Bookingid = (from a in ST.BookPaxDetails
                             where a.PaxId == Paxid
                             select a.BookingId).FirstOrDefault();

            }


            // This variant is gated on the flight invoice URL setting. An empty value returns ""
            // after the passenger lookup but before any booking read.
            string traacsPushApiUrl = Shared.Value("Traacs_Flight_Invoice_URL");

            string userName = Shared.Value("Traacs_Username");

            string password = Shared.Value("Traacs_Password");

            string department_Code = Shared.Value("Traacs_DepartmentCode");

            string costcentre_Code = Shared.Value("Traacs_CostCentreCode");

            string traacsCurrency = Shared.Value("Traacs_Currency");

            if ((string.IsNullOrEmpty(traacsPushApiUrl)))
            {
                return "";
            }
            BookMaster sItem = BookingBL.BookMastersByID(Bookingid);
            List<BookPaxDetails> Paxdetails = BookingBL.FetchBooking_PaxDetails(Bookingid);
            vw_PortalSettings po = PortalSettingsBL.PortalSettings_User("");

            BookPaxDetails bookPaxDetails = new BookPaxDetails();
            // Only this passenger's row is used for ticket, fees and name.
            bookPaxDetails = BookingBL.FetchPaxDetailsByPaxId(Paxid);

            SearchDetails searchdata = new SearchDetails();
            Corporate corporate = new Corporate();
            SubAgency subagency = new SubAgency();

            List<BookingSegment> segments = new List<BookingSegment>();

            segments = BookingBL.FetchSegment_By_BookingID(Bookingid);
            User user = new User();
            Country country = new Country();
            MELTAFEN.Models.Air_Airlines air = new MELTAFEN.Models.Air_Airlines();
            MELTAFEN.Models.CostMaster costMsater = new MELTAFEN.Models.CostMaster();
            MELTAFEN.Models.Supplier suppliermdata = new MELTAFEN.Models.Supplier();

            Country contry = CountryMasterBL.CountryByCountryCode2Digit_En("", 1);

            if (sItem.UserId != null && sItem.UserId != 0)
            {
                user = UsersBL.FetchUserById((int)sItem.UserId);
            }

            if (sItem.CorporateId != null && sItem.CorporateId != 0)
            {
                corporate = CorporateBL.FetchById((int)sItem.CorporateId);
            }
            else if (sItem.SubAgencyId != null)
            {
                subagency = SubAgencyBL.FetchById((int)sItem.SubAgencyId);
            }


            // Same airline, search and cost-master lookups as the booking-level builder, each null
            // when unmatched. airline is loaded here, but this builder reads the airline code
            // straight from the booking.
            using (STPEntities ST = new STPEntities())
            {
                air = ST.Air_Airlines.Where(x => x.AirlineCode == sItem.Airline).FirstOrDefault();
                searchdata = ST.SearchDetails.Where(x => x.SearchId == sItem.SearchId).FirstOrDefault();
                if (sItem.CorporateId != null && sItem.CorporateId != 0)
                {
                    costMsater = ST.CostMaster.Where(x => x.CorporateID == sItem.CorporateId).FirstOrDefault();
                }
            }

            suppliermdata = SupplierBL.FetchSupplier().Where(x => x.SupplierName == sItem.Supplier && !String.IsNullOrEmpty(x.BackOfficeId)).FirstOrDefault();
            TraacsFlightRoot_V1 jsonRoot = new TraacsFlightRoot_V1();
            StrAuthenticationKey authKey = new StrAuthenticationKey();
            authKey.STR_AUTHENTICATION = "";
            authKey.STR_USER_NAME = userName;
            authKey.STR_PASSWORD = password;
            jsonRoot.str_authentication_key = authKey;

            //Assigning Json Master Values
            FlightJsonMaster_V1 json_master = new FlightJsonMaster_V1();
            // Booking date here is today's date, while the issue and reporting dates below use the
            // booking's BookDate.
            json_master.STR_BOOKING_DATE = DateTime.Now.ToString("dd/MM/yyyy");
            // Suppliers matching one of three provider enum names are sent as GDS, and every other
            // supplier as VS. The stored Supplier text must equal the enum name exactly to count.
            if (sItem.Supplier == En_Provider.AmadeusAPI.ToString() || sItem.Supplier == En_Provider.TravelPort.ToString() || sItem.Supplier == En_Provider.Touricoholidays.ToString())
            {
                json_master.STR_TYPE = "GDS";
            }
            else
            {
                json_master.STR_TYPE = "VS";
            }
            // Uses the same rule as the booking-level builder: the last ten characters form the
            // ticket number and the first three the airline numeric code.
            if (!String.IsNullOrEmpty(bookPaxDetails.TicketNo))
            {
                if (bookPaxDetails.TicketNo.Length > 10)
                {
                    json_master.STR_TICKET_NO = bookPaxDetails.TicketNo.Substring(bookPaxDetails.TicketNo.Length - 10);
                }
                else
                {
                    json_master.STR_TICKET_NO = bookPaxDetails.TicketNo;
                }
                json_master.STR_AIRLINE_NUMERIC_CODE = bookPaxDetails.TicketNo.Substring(0, 3);
            }
            else
            {
                json_master.STR_AIRLINE_NUMERIC_CODE = "";
            }
            json_master.STR_ACTION = "NEW";
            json_master.STR_STATUS = "ISSUE";
            // When no cost master row with a CostCentre exists, STR_COST_CENTRE_CODE takes the
            // configured default.
            if (costMsater != null && !String.IsNullOrEmpty(costMsater.CostCentre))
            {
                if (!String.IsNullOrEmpty(costMsater.CostCentre))
                {
                    json_master.STR_COST_CENTRE_CODE = costMsater.CostCentre;
                }
            }
            else
            {
                json_master.STR_COST_CENTRE_CODE = costcentre_Code;
            }
            json_master.STR_DEPARTMENT_CODE = department_Code;
            // EMD versus ET follows this passenger's baggage amounts only.
            if ((bookPaxDetails.FromBaggageAmount != null &&
                bookPaxDetails.FromBaggageAmount != 0) ||
                (bookPaxDetails.ToBaggageAmount != null &&
                bookPaxDetails.ToBaggageAmount != 0))
            {
                json_master.STR_TICKET_TYPE = "EMD";
            }
            else
            {
                json_master.STR_TICKET_TYPE = "ET";
            }
            // The account code follows the same corporate, sub-agency, B2C order as the
            // booking-level builder, including the unset case when one id is null and the other
            // zero.
            if (sItem.CorporateId != null && sItem.CorporateId != 0)
            {
                json_master.STR_ACCOUNT_CODE = corporate.GLAccountNo;
            }
            else if ((sItem.SubAgencyId != null && sItem.SubAgencyId != 0))
            {
                json_master.STR_ACCOUNT_CODE = subagency.GLAccountNo;
            }
            else if ((sItem.CorporateId == null && sItem.SubAgencyId == null) || (sItem.CorporateId == 0 && sItem.SubAgencyId == 0))
            {
                var po1 = PortalSettingsBL.FetchByLanguage(En_Language.en);
                if (po1 != null && po1.B2CCustomer != null && po1.B2CCustomer != 0)
                {
                    corporate = CorporateBL.FetchById((int)po1.B2CCustomer);
                    json_master.STR_ACCOUNT_CODE = corporate.GLAccountNo ?? "";
                }
                else
                {
                    json_master.STR_ACCOUNT_CODE = "";
                }
            }
            json_master.STR_AIRLINE_CHARACTER_CODE = sItem.Airline;
            if (!String.IsNullOrEmpty(suppliermdata?.BackOfficeId))
            {
                json_master.STR_SUPPLIER_CODE = suppliermdata.BackOfficeId;
            }
            else
            {
                json_master.STR_SUPPLIER_CODE = "";
            }
            json_master.STR_SELLING_CUR_CODE = traacsCurrency;
            json_master.STR_TICKET_ISSUE_DATE = (sItem.BookDate.ToString("dd/MM/yyyy"));
            json_master.STR_REPORTING_DATE = (sItem.BookDate.ToString("dd/MM/yyyy"));

            //Passenger Name Concatenation
            json_master.STR_PAX_NAME = (string.IsNullOrEmpty(bookPaxDetails.Title) ? "" : bookPaxDetails.Title) + " " +
                                  (string.IsNullOrEmpty(bookPaxDetails.FirstName) ? "" : bookPaxDetails.FirstName) + " " +
                                  (string.IsNullOrEmpty(bookPaxDetails.LastName) ? "" : bookPaxDetails.LastName);


            //Sector Modifications
            string sector = "";
            // The sector is built as in the booking-level builder, so at least one segment is
            // needed, and it is replaced by the baggage total for EMD tickets.
            foreach (var sec in segments)
            {
                sector += sec.DeptCode.ToUpper() + "/";
            }
            sector += segments.LastOrDefault().ArrivalCode.ToUpper();

            if (json_master.STR_TICKET_TYPE == "EMD")
            {
                json_master.STR_SECTOR = (bookPaxDetails.FromBaggageAmount.GetValueOrDefault() + bookPaxDetails.ToBaggageAmount.GetValueOrDefault()).ToString();
            }
            else
            {
                json_master.STR_SECTOR = sector;
            }

            // Both classes fall back when ClassCode is empty: traveler class to Y and return class
            // to N.
            json_master.CHR_TRAVELER_CLASS = !String.IsNullOrEmpty(sItem.ClassCode) ? sItem.ClassCode : "Y";
            json_master.CHR_RETURN_CLASS = !String.IsNullOrEmpty(sItem.ClassCode) ? sItem.ClassCode : "N";
            json_master.STR_GDS = "Online"; //GDS / Online.

            json_master.STR_BOOKING_STAFF_EMAIL_ID = user.Email;

            json_master.STR_TICKETING_STAFF_EMAIL_ID = user.Email;
            json_master.STR_PNR_NO = sItem.PNRNo;
            json_master.STR_FARE_BASIS = "";

            json_master.STR_TRAVEL_DATE = (((DateTime)sItem.TravelDate).ToString("dd/MM/yyyy"));

            json_master.STR_PAX_TYPE = bookPaxDetails.Type;
            json_master.INT_NO_OF_PAX = 1;

            json_master.STR_BOOKING_AGENCY_IATA_NO = "";
            json_master.STR_TICKETING_AGENCY_IATA_NO = "";
            json_master.STR_BOOKING_AGENCY_OFFICE_ID = "";
            json_master.STR_TICKETING_AGENCY_OFFICE_ID = "";
            json_master.STR_PURCHASE_CUR_CODE = traacsCurrency;
            json_master.STR_SELLING_CUR_CODE = traacsCurrency;

            // VAT_LocalCountry must contain an underscore, because the text after the first one is
            // compared with airport country names. For example, "Prefix_Land" gives "Land". A
            // setting without an underscore fails at index 1.
            if (!string.IsNullOrEmpty(po.VAT_LocalCountry))
            {
                string CountryCode = po.VAT_LocalCountry.Split('_')[1];
                // When every airport of every segment lies in that country, input VAT is Total
                // times 0.15 as text; Total 200 gives 30.00, and a null Total gives an empty
                // string. Otherwise the field is empty.
                if (GetTicketType(segments, CountryCode))
                {
                    json_master.DBL_PURCHASE_CUR_INPUT_VAT = (bookPaxDetails.Total * Convert.ToDecimal(0.15)).ToString();
                }
                else
                {
                    json_master.DBL_PURCHASE_CUR_INPUT_VAT = "";
                }
            }
            else
            {
                json_master.DBL_PURCHASE_CUR_INPUT_VAT = "";
            }


            // Amounts are converted to double in this layout, with nulls becoming 0. Published and
            // market fare are BaseFare and tax is Tax, while supplier amount and price are both
            // BaseFare plus Tax.
            json_master.DBL_PURCHASE_CUR_PUBLISHED_FARE = ((double)Convert.ToDecimal(bookPaxDetails.BaseFare));
            json_master.DBL_PURCHASE_CUR_TOTAL_MARKET_FARE = ((double)Convert.ToDecimal(bookPaxDetails.BaseFare));
            json_master.STR_TAX_DETAILS = !String.IsNullOrEmpty(bookPaxDetails.TaxCode) ? bookPaxDetails.TaxCode : "";
            json_master.DBL_PURCHASE_CUR_TOTAL_TAX = ((double)Convert.ToDecimal(bookPaxDetails.Tax));
            json_master.DBL_PURCHASE_CUR_SUPPLIER_AMOUNT = ((double)(Convert.ToDecimal(bookPaxDetails.BaseFare) + Convert.ToDecimal(bookPaxDetails.Tax)));
            // Service fee falls back to 0 when null. Extra earning is MarkupFee alone and discount
            // is AutoDiscount alone, whereas the booking-level builder also adds agency and
            // sub-agent fees and the manual discount.
            json_master.DBL_PURCHASE_CUR_SERVICE_FEE = (double)(bookPaxDetails.GrossServiceFee == null || string.IsNullOrEmpty(bookPaxDetails.GrossServiceFee.ToString()) ? 0 : bookPaxDetails.GrossServiceFee);
            json_master.DBL_PURCHASE_CUR_EXTRA_EARNING = ((double)Convert.ToDecimal(bookPaxDetails.MarkupFee));
            json_master.DBL_PURCHASE_CUR_DISCOUNT = ((double)Convert.ToDecimal(bookPaxDetails.AutoDiscount));
            json_master.DBL_PURCHASE_CUR_PRICE = ((double)(Convert.ToDecimal(bookPaxDetails.BaseFare) + Convert.ToDecimal(bookPaxDetails.Tax)));
            jsonRoot.json_master = json_master;

            return JsonConvert.SerializeObject(jsonRoot, Formatting.Indented);
        }

        /// <summary>
        /// Builds a hotel invoice for a whole booking. One master section describes the stay from
        /// the booking and its first passenger row, and one detail follows per passenger row. Most
        /// numbers in this layout are sent as text.
        /// </summary>
        public static string CreateTraacsPushHotelDataRequestV1(int Bookingid)
        {
            string traacsPushApiUrl = Shared.Value("Traacs_Hotel_Invoice_URL");

            string userName = Shared.Value("Traacs_Username");

            string password = Shared.Value("Traacs_Password");

            string department_Code = Shared.Value("Traacs_DepartmentCode");

            string costcentre_Code = Shared.Value("Traacs_CostCentreCode");

            string traacsCurrency = Shared.Value("Traacs_Currency");

            if ((string.IsNullOrEmpty(traacsPushApiUrl)))
            {
                return "";
            }
            // Paxdetails[0] is read below, so the booking needs at least one passenger row.
            BookMaster sItem = BookingBL.BookMastersByID(Bookingid);
            List<BookPaxDetails> Paxdetails = BookingBL.FetchBooking_PaxDetails(Bookingid);
            vw_PortalSettings po = PortalSettingsBL.PortalSettings_User("");

            SearchDetails searchdata = new SearchDetails();
            Corporate corporate = new Corporate();
            SubAgency subagency = new SubAgency();

            List<BookingSegment> segments = new List<BookingSegment>();

            segments = BookingBL.FetchSegment_By_BookingID(Bookingid);
            User user = new User();
            Country country = new Country();
            MELTAFEN.Models.CostMaster costMsater = new MELTAFEN.Models.CostMaster();
            MELTAFEN.Models.Supplier suppliermdata = new MELTAFEN.Models.Supplier();
            Country contry = CountryMasterBL.CountryByCountryCode2Digit_En("", 1);

            if (sItem.UserId != null && sItem.UserId != 0)
            {
                user = UsersBL.FetchUserById((int)sItem.UserId);
            }

            if (sItem.CorporateId != null && sItem.CorporateId != 0)
            {
                corporate = CorporateBL.FetchById((int)sItem.CorporateId);
            }
            else if (sItem.SubAgencyId != null)
            {
                subagency = SubAgencyBL.FetchById((int)sItem.SubAgencyId);
            }

            // Only the search row and the corporate cost master are loaded here; searchdata must
            // exist, since nights are read from it.
            using (STPEntities ST = new STPEntities())
            {
                searchdata = ST.SearchDetails.Where(x => x.SearchId == sItem.SearchId).FirstOrDefault();
                if (sItem.CorporateId != null && sItem.CorporateId != 0)
                {
                    costMsater = ST.CostMaster.Where(x => x.CorporateID == sItem.CorporateId).FirstOrDefault();
                }
            }
            suppliermdata = SupplierBL.FetchSupplier().Where(x => x.SupplierName == sItem.Supplier && !String.IsNullOrEmpty(x.BackOfficeId)).FirstOrDefault();
            TraacsHotelRoot_V1 jsonRoot = new TraacsHotelRoot_V1();
            StrAuthenticationKey authKey = new StrAuthenticationKey();
            authKey.STR_AUTHENTICATION = "";
            authKey.STR_USER_NAME = userName;
            authKey.STR_PASSWORD = password;
            jsonRoot.str_authentication_key = authKey;

            //Assigning Json Master Values
            HotelJsonMaster_V1 json_master = new HotelJsonMaster_V1();
            json_master.STR_ACTION = "NEW OR UPDATE";
            json_master.STR_STATUS = "ISSUE";

            json_master.STR_FILE_NUMBER = "";
            // Issue date is the booking's BookDate.
            json_master.STR_ISSUE_DATE = (sItem.BookDate.ToString("dd/MM/yyyy"));
            if (costMsater != null && !String.IsNullOrEmpty(costMsater.CostCentre))
            {
                json_master.STR_COST_CENTRE_CODE = costMsater.CostCentre;
            }
            else
            {
                json_master.STR_COST_CENTRE_CODE = costcentre_Code;
            }
            json_master.STR_DEPARTMENT_CODE = department_Code;
            if (!String.IsNullOrEmpty(suppliermdata?.BackOfficeId))
            {
                json_master.STR_SUPPLIER_CODE = suppliermdata.BackOfficeId;
            }
            else
            {
                json_master.STR_SUPPLIER_CODE = "";
            }
            // Same three-step account code rule as the other invoice builders.
            if (sItem.CorporateId != null && sItem.CorporateId != 0)
            {
                json_master.STR_ACCOUNT_CODE = corporate.GLAccountNo;
            }
            else if ((sItem.SubAgencyId != null && sItem.SubAgencyId != 0))
            {
                json_master.STR_ACCOUNT_CODE = subagency.GLAccountNo;
            }
            else if ((sItem.CorporateId == null && sItem.SubAgencyId == null) || (sItem.CorporateId == 0 && sItem.SubAgencyId == 0))
            {
                var po1 = PortalSettingsBL.FetchByLanguage(En_Language.en);
                if (po1 != null && po1.B2CCustomer != null && po1.B2CCustomer != 0)
                {
                    corporate = CorporateBL.FetchById((int)po1.B2CCustomer);
                    json_master.STR_ACCOUNT_CODE = corporate.GLAccountNo ?? "";
                }
                else
                {
                    json_master.STR_ACCOUNT_CODE = "";
                }
            }

            // STR_SUB_CUSTOMER_CODE and STR_TRAVELER_ID are sent as a single space rather than
            // empty.
            json_master.STR_SUB_CUSTOMER_CODE = " ";
            json_master.STR_MODE_OF_PAYMENT = "";
            json_master.STR_CORP_CREDIT_CARD_ACCOUNT_CODE = "";
            json_master.STR_CUSTOMER_CORP_CREDIT_CARD_ACCOUNT_CODE = "";
            json_master.STR_COUNTRY = sItem.HotelCountry;
            json_master.STR_CITY = sItem.HotelCity;
            json_master.STR_HOTEL_NAME = sItem.HotelName;
            // Meals plan, guest name, supplier confirmation and room type describe the whole stay
            // from the first passenger row only.
            json_master.STR_MEALS_PLAN = Paxdetails[0].RoomCategory == null ? "Room Only" : Paxdetails[0].RoomCategory; ;
            json_master.STR_STAFF = "";
            json_master.STR_STAFF_EMAIL_ID = user.Email;
            json_master.STR_TRAVELER_ID = " ";
            json_master.STR_GUESTS = Paxdetails[0].FirstName + " " + Paxdetails[0].LastName;
            json_master.STR_ADDITIONAL_GUESTS = "";
            json_master.STR_SUPPLIER_CONF_NUMBER = Paxdetails[0].Hotel_BookingCode;
            json_master.STR_HOTEL_CONF_NUMBER = "";
            json_master.STR_ORIGIN_COUNTRY = "";
            json_master.STR_REMARKS = "";
            json_master.DBL_SELLING_CUR_PAYBACK_AMOUNT = "";
            // corporate is the booking's corporate, the B2C customer set by the account step, or
            // the empty placeholder for sub-agency bookings. PaybackAccount_Code is sent without
            // an empty-string fallback here.
            json_master.STR_PAYBACK_ACCOUNT_CODE = corporate.PaybackAccount_Code;
            json_master.STR_BOOKING_DETAILS = "";
            json_master.STR_ROOM_TYPE = Paxdetails[0].RoomType;
            json_master.STR_PNR_NO = "";
            json_master.STR_LPO_NO = "";
            json_master.STR_CUSTOMER_REF_NO = "";
            json_master.STR_CUSTOMER_EMP_NO = "";
            // Rates of exchange are the text "1" on both sides in the configured currency, and
            // STR_MULTIPLE_PAYBACK is set to null.
            json_master.DBL_PURCHASE_ROE = "1";
            json_master.STR_PURCHASE_CUR_CODE = traacsCurrency;
            json_master.DBL_SELLING_ROE = "1";
            json_master.STR_SELLING_CUR_CODE = traacsCurrency;
            json_master.STR_MULTIPLE_PAYBACK = null;



            jsonRoot.json_master = json_master;



            //Assigning Json Details
            List<HotelJsonDetail_V1> hotelJsonDetails = new List<HotelJsonDetail_V1>();
            // ncount is the passenger row count used to share out rooms.
            int ncount = Paxdetails.Count();
            foreach (var data in Paxdetails)
            {
                HotelJsonDetail_V1 _roomdetail = new HotelJsonDetail_V1();
                _roomdetail.STR_ROOM_TYPE = data.RoomType;
                // Rooms are shared out by dividing Hotel_TotalRooms by the row count, so 4 rooms
                // over 2 rows gives 2 on each.
                _roomdetail.INT_NO_OF_ROOMS = (sItem.Hotel_TotalRooms / ncount).ToString();
                _roomdetail.STR_CHECK_IN_DATE = ((DateTime)sItem.TravelDate).ToString("dd/MM/yyyy");
                _roomdetail.STR_CHECK_OUT_DATE = ((DateTime)sItem.Hotel_Checkout).ToString("dd/MM/yyyy");
                // Nights comes from searchdata as text; adult and child counts are the booking
                // totals repeated on every row.
                _roomdetail.INT_NO_OF_NIGHTS = searchdata.Nights.ToString();
                _roomdetail.STR_TRAVELER_ID = "";
                _roomdetail.STR_GUESTS = data.FirstName + " " + data.LastName;
                _roomdetail.INT_ADULT = (sItem.AdultCount).ToString();
                _roomdetail.INT_CHILD = (sItem.ChildCount).ToString();
                _roomdetail.STR_MEALS_PLAN = data.RoomCategory == null ? "Room Only" : data.RoomCategory;
                // Rate per night divides BaseFare by Nights and is sent as text, so 300 over 3
                // nights gives 100. Nights must be non-zero.
                _roomdetail.DBL_PURCHASE_CUR_RATE_PER_NIGHT = ((data.BaseFare) / searchdata.Nights).ToString();
                // ToString of a null nullable Tax is empty, so this test acts as a null check, and
                // a missing tax sends an empty per-night tax.
                if (!string.IsNullOrEmpty(data.Tax.ToString()))
                {
                    _roomdetail.DBL_PURCHASE_CUR_TAX_PER_NIGHT = ((data.Tax) / searchdata.Nights).ToString();
                }
                else
                {
                    _roomdetail.DBL_PURCHASE_CUR_TAX_PER_NIGHT = "";
                }
                _roomdetail.DBL_PURCHASE_CUR_SUP_COMMISION = "";

                _roomdetail.DBL_PURCHASE_CUR_SUPPLIER_FEE = "";
                _roomdetail.DBL_PURCHASE_CUR_SUPPLIER_CHARGE = "";
                _roomdetail.DBL_PURCHASE_CUR_SUPPLIER_AMOUNT = (Convert.ToDecimal(data.BaseFare) + Convert.ToDecimal(data.Tax)).ToString();
                _roomdetail.DBL_PURCHASE_CUR_AGENCY_CHARGE = "";

                // Uses the same lower-case VAT_LocalCountry containment test as the booking-level
                // hotel branch. The VAT sent, however, is Total times 0.15, so Total 100 gives
                // 15.00, rather than a stored inputVAT.
                if (!string.IsNullOrEmpty(po.VAT_LocalCountry))
                {
                    if (po.VAT_LocalCountry.ToLower().Contains(sItem.HotelCountry.ToLower()))
                    {
                        _roomdetail.DBL_PURCHASE_CUR_INPUT_VAT = (data.Total * Convert.ToDecimal(0.15)).ToString();
                    }
                    else
                    {
                        _roomdetail.DBL_PURCHASE_CUR_INPUT_VAT = "";
                    }
                }
                else
                {

                    _roomdetail.DBL_PURCHASE_CUR_INPUT_VAT = "";
                }

                // Null service fee, markup and auto discount are sent as "0". Price is Total as
                // text.
                _roomdetail.DBL_PURCHASE_CUR_SERVICE_FEE = (data.GrossServiceFee == null || string.IsNullOrEmpty(data.GrossServiceFee.ToString()) ? "0" : data.GrossServiceFee.ToString());

                _roomdetail.DBL_PURCHASE_CUR_EXTRA_EARNING = (data.MarkupFee == null || string.IsNullOrEmpty(data.MarkupFee.ToString()) ? "0" : data.MarkupFee.ToString());
                _roomdetail.DBL_PURCHASE_CUR_PAYBACK_AMOUNT = "";
                _roomdetail.DBL_PURCHASE_CUR_CC_CHARGES = "";
                _roomdetail.DBL_PURCHASE_CUR_DISCOUNT = (data.AutoDiscount == null || string.IsNullOrEmpty(data.AutoDiscount.ToString()) ? "0" : data.AutoDiscount.ToString());
                _roomdetail.DBL_SELLING_CUR_PRICE = (data.Total).ToString();
                hotelJsonDetails.Add(_roomdetail);
            }
            jsonRoot.json_details = hotelJsonDetails;

            return JsonConvert.SerializeObject(jsonRoot, Formatting.Indented);
        }

        /// <summary>
        /// Builds a flight refund for one passenger. The passenger id gives its booking, the route
        /// comes from all booking segments, and the refund figures come from the passenger's
        /// amounts and paxRefundAmount.
        /// </summary>
        public static string RefundTicketRequestV1(int Paxid, decimal paxRefundAmount = 0)
        {
            int Bookingid = 0;

            using (STPEntities ST = new STPEntities())
            {

                Bookingid = (from a in ST.BookPaxDetails
                             where a.PaxId == Paxid
                             select a.BookingId).FirstOrDefault();

            }

            // Gated on the flight invoice URL setting, as for the passenger invoice. The empty
            // return comes after the passenger lookup.
            string traacsPushApiUrl = Shared.Value("Traacs_Flight_Invoice_URL");

            string userName = Shared.Value("Traacs_Username");

            string password = Shared.Value("Traacs_Password");

            string department_Code = Shared.Value("Traacs_DepartmentCode");

            string costcentre_Code = Shared.Value("Traacs_CostCentreCode");

            string traacsCurrency = Shared.Value("Traacs_Currency");

            if ((string.IsNullOrEmpty(traacsPushApiUrl)))
            {
                return "";
            }
            BookMaster sItem = BookingBL.BookMastersByID(Bookingid);
            List<BookPaxDetails> Paxdetails = BookingBL.FetchBooking_PaxDetails(Bookingid);

            BookPaxDetails bookPaxDetails = new BookPaxDetails();
            bookPaxDetails = BookingBL.FetchPaxDetailsByPaxId(Paxid);

            SearchDetails searchdata = new SearchDetails();
            Corporate corporate = new Corporate();
            SubAgency subagency = new SubAgency();

            List<BookingSegment> segments = new List<BookingSegment>();

            segments = BookingBL.FetchSegment_By_BookingID(Bookingid);
            User user = new User();
            Country country = new Country();
            MELTAFEN.Models.Air_Airlines air = new MELTAFEN.Models.Air_Airlines();
            MELTAFEN.Models.CostMaster costMsater = new MELTAFEN.Models.CostMaster();
            MELTAFEN.Models.Supplier suppliermdata = new MELTAFEN.Models.Supplier();

            Country contry = CountryMasterBL.CountryByCountryCode2Digit_En("", 1);

            if (sItem.UserId != null && sItem.UserId != 0)
            {
                user = UsersBL.FetchUserById((int)sItem.UserId);
            }

            if (sItem.CorporateId != null && sItem.CorporateId != 0)
            {
                corporate = CorporateBL.FetchById((int)sItem.CorporateId);
            }
            else if (sItem.SubAgencyId != null)
            {
                subagency = SubAgencyBL.FetchById((int)sItem.SubAgencyId);
            }

            using (STPEntities ST = new STPEntities())
            {
                air = ST.Air_Airlines.Where(x => x.AirlineCode == sItem.Airline).FirstOrDefault();
                searchdata = ST.SearchDetails.Where(x => x.SearchId == sItem.SearchId).FirstOrDefault();
                if (sItem.CorporateId != null && sItem.CorporateId != 0)
                {
                    costMsater = ST.CostMaster.Where(x => x.CorporateID == sItem.CorporateId).FirstOrDefault();
                }
            }
            suppliermdata = SupplierBL.FetchSupplier().Where(x => x.SupplierName == sItem.Supplier && !String.IsNullOrEmpty(x.BackOfficeId)).FirstOrDefault();
            RefundTicket_Root_V1 jsonRoot = new RefundTicket_Root_V1();
            // Only user name and password are set on the authentication key. STR_AUTHENTICATION
            // keeps whatever value the model gives it.
            StrAuthenticationKey authKey = new StrAuthenticationKey();
            authKey.STR_USER_NAME = userName;
            authKey.STR_PASSWORD = password;
            jsonRoot.str_authentication_key = authKey;

            RefundTicket_JsonMaster_V1 json_master = new RefundTicket_JsonMaster_V1();
            json_master.STR_ACTION = "NEW";


            //Sector Modifications
            string sector = "";
            // The sector is always the route here, since baggage does not switch it as in the
            // invoice builders. At least one segment is needed.
            foreach (var sec in segments)
            {
                sector += sec.DeptCode.ToUpper() + "/";
            }
            sector += segments.LastOrDefault().ArrivalCode.ToUpper();

            json_master.STR_SECTOR = sector;
            // The ticket number keeps its last ten characters. An empty number leaves
            // STR_TICKET_NO unset.
            if (!String.IsNullOrEmpty(bookPaxDetails.TicketNo))
            {
                if (bookPaxDetails.TicketNo.Length > 10)
                {
                    json_master.STR_TICKET_NO = bookPaxDetails.TicketNo.Substring(bookPaxDetails.TicketNo.Length - 10);
                }
                else
                {
                    json_master.STR_TICKET_NO = bookPaxDetails.TicketNo;
                }
            }
            json_master.STR_STAFF_EMAIL = user.Email;
            json_master.STR_TAX_DETAILS = !String.IsNullOrEmpty(bookPaxDetails.TaxCode) ? bookPaxDetails.TaxCode : "";
            json_master.STR_STAFF_NUM_CODE = "";
            json_master.STR_STAFF_CHAR_CODE = "";
            // Refund date is today's date, not the booking date.
            json_master.STR_TICKET_REFUND_DATE = (DateTime.Now.ToString("dd/MM/yyyy"));
            json_master.DBL_PURCHASE_CUR_DISCOUNT = 0;
            json_master.DBL_PURCHASE_CUR_INPUT_VAT = 0;
            json_master.DBL_PURCHASE_CUR_TOTAL_TAX = Convert.ToDecimal(bookPaxDetails.Tax);
            json_master.DBL_PURCHASE_CUR_CC_CHARGES = 0;
            json_master.DBL_PURCHASE_CUR_OUTPUT_VAT = 0;
            // Nullable fees are unwrapped with .Value after falling back to 0, so a missing
            // service fee or base fare sends 0.
            json_master.DBL_PURCHASE_CUR_SERVICE_FEE = (bookPaxDetails.GrossServiceFee == null || string.IsNullOrEmpty(bookPaxDetails.GrossServiceFee.ToString()) ? 0 : bookPaxDetails.GrossServiceFee).Value;
            json_master.DBL_PURCHASE_CUR_AGENCY_CHARGE = 0;
            json_master.DBL_PURCHASE_CUR_EXTRA_EARNING = 0;
            json_master.DBL_PURCHASE_CUR_STD_COMMISION = 0;
            json_master.DBL_PURCHASE_CUR_PAYBACK_AMOUNT = 0;
            json_master.DBL_PURCHASE_CUR_PUBLISHED_FARE = ((bookPaxDetails.BaseFare == null || string.IsNullOrEmpty(bookPaxDetails.BaseFare.ToString()) ? 0 : bookPaxDetails.BaseFare).Value);
            // Supplier charge is Total less the absolute refund amount, so the sign of
            // paxRefundAmount makes no difference. Total 500 with a refund of 350 or -350 gives
            // 150. Total must have a value here, and with the default refund of 0 the whole Total
            // becomes the charge.
            json_master.DBL_PURCHASE_CUR_SUPPLIER_CHARGE = bookPaxDetails.Total.Value - Math.Abs((decimal)paxRefundAmount);
            json_master.DBL_PURCHASE_CUR_TOTAL_MARKET_FARE = 0;
            json_master.DBL_PURCHASE_CUR_CREDIT_CARD_CHARGES = 0;
            json_master.DBL_PURCHASE_CUR_SUPPLIER_CHARGE_CARD = "";
            json_master.DBL_PURCHASE_CUR_TOTAL_TAX_CREDIT_CARD = "";
            json_master.DBL_PURCHASE_CUR_TOTAL_MARKET_FARE_CREDIT_CARD = "";
            // Client net is Total less that supplier charge, which gives back the absolute refund
            // amount: 500 - 150 = 350.
            json_master.DBL_PURCHASE_CUR_CLIENT_NET = ((bookPaxDetails.Total == null || string.IsNullOrEmpty(bookPaxDetails.Total.ToString()) ? 0 : bookPaxDetails.Total).Value - json_master.DBL_PURCHASE_CUR_SUPPLIER_CHARGE);
            jsonRoot.json_master = json_master;
            return JsonConvert.SerializeObject(jsonRoot, Formatting.Indented);
        }

        /// <summary>
        /// Builds a hotel refund for a whole booking with one master section for the stay and a
        /// single detail block. The block holds one room entry per passenger row plus amounts
        /// summed over all rows. CCharges becomes the agency charge and is taken off the client
        /// net.
        /// </summary>
        public static string RefundHotelRequestV1(int Bookingid, decimal CCharges = 0)
        {
            string traacsPushApiUrl = Shared.Value("Traacs_HotelRefund_URL");
            string userName = Shared.Value("Traacs_Username");
            string password = Shared.Value("Traacs_Password");
            string costcentre_Code = Shared.Value("Traacs_CostCentreCode");
            string department_Code = Shared.Value("Traacs_DepartmentCode");
            string traacsCurrency = Shared.Value("Traacs_Currency");
            if ((string.IsNullOrEmpty(traacsPushApiUrl)))
            {
                return "";
            }
            BookMaster sItem = BookingBL.BookMastersByID(Bookingid);
            List<BookPaxDetails> Paxdetails = BookingBL.FetchBooking_PaxDetails(Bookingid);

            SearchDetails searchdata = new SearchDetails();
            Corporate corporate = new Corporate();
            SubAgency subagency = new SubAgency();

            List<BookingSegment> segments = new List<BookingSegment>();

            segments = BookingBL.FetchSegment_By_BookingID(Bookingid);
            User user = new User();
            Country country = new Country();
            MELTAFEN.Models.CostMaster costMsater = new MELTAFEN.Models.CostMaster();
            MELTAFEN.Models.Supplier suppliermdata = new MELTAFEN.Models.Supplier();

            Country contry = CountryMasterBL.CountryByCountryCode2Digit_En("", 1);

            if (sItem.UserId != null && sItem.UserId != 0)
            {
                user = UsersBL.FetchUserById((int)sItem.UserId);
            }

            if (sItem.CorporateId != null && sItem.CorporateId != 0)
            {
                corporate = CorporateBL.FetchById((int)sItem.CorporateId);
            }
            else if (sItem.SubAgencyId != null)
            {
                subagency = SubAgencyBL.FetchById((int)sItem.SubAgencyId);
            }

            // Only the search row and the corporate cost master are loaded; searchdata must exist,
            // since nights are read from it.
            using (STPEntities ST = new STPEntities())
            {
                searchdata = ST.SearchDetails.Where(x => x.SearchId == sItem.SearchId).FirstOrDefault();
                if (sItem.CorporateId != null && sItem.CorporateId != 0)
                {
                    costMsater = ST.CostMaster.Where(x => x.CorporateID == sItem.CorporateId).FirstOrDefault();
                }
            }
            suppliermdata = SupplierBL.FetchSupplier().Where(x => x.SupplierName == sItem.Supplier && !String.IsNullOrEmpty(x.BackOfficeId)).FirstOrDefault();
            Hotel_Refund_Root jsonRoot = new Hotel_Refund_Root();
            StrAuthenticationKey authKey = new StrAuthenticationKey();
            authKey.STR_AUTHENTICATION = "";
            authKey.STR_USER_NAME = userName;
            authKey.STR_PASSWORD = password;
            jsonRoot.str_authentication_key = authKey;

            //Assigning Json Master Values
            Hotel_Refund_JsonMaster json_master = new Hotel_Refund_JsonMaster();
            json_master.STR_STAFF = "";
            // The voucher here is the booking's GM_BookingReferenceID, not the ten-character
            // reference built by the booking-level invoice.
            json_master.STR_VOUCHER_NO = sItem.GM_BookingReferenceID;
            json_master.STR_FILE_NUMBER = "";
            json_master.STR_ACTION = "NEW OR UPDATE";
            json_master.STR_STATUS = "REFUND";
            json_master.STR_REFUND_STATUS = "C"; //REFUND is without any supplier's penalty and 
                                                 //CANCEL indicates supplier's penalty applies.	
            json_master.STR_REFUND_DATE = DateTime.Now.ToString("dd/MM/yyyy");
            if (costMsater != null && !String.IsNullOrEmpty(costMsater.CostCentre))
            {
                json_master.STR_COST_CENTRE_CODE = costMsater.CostCentre;
            }
            else
            {
                json_master.STR_COST_CENTRE_CODE = costcentre_Code;
            }
            json_master.STR_DEPARTMENT_CODE = department_Code;
            if (!String.IsNullOrEmpty(suppliermdata?.BackOfficeId))
            {
                json_master.STR_SUPPLIER_CODE = suppliermdata.BackOfficeId;
            }
            else
            {
                json_master.STR_SUPPLIER_CODE = "";
            }
            // Same three-step account code rule as the invoice builders, including replacing
            // corporate with the B2C customer, which then supplies the payback account code below.
            if (sItem.CorporateId != null && sItem.CorporateId != 0)
            {
                json_master.STR_ACCOUNT_CODE = corporate.GLAccountNo;
            }
            else if ((sItem.SubAgencyId != null && sItem.SubAgencyId != 0))
            {
                json_master.STR_ACCOUNT_CODE = subagency.GLAccountNo;
            }
            else if ((sItem.CorporateId == null && sItem.SubAgencyId == null) || (sItem.CorporateId == 0 && sItem.SubAgencyId == 0))
            {
                var po1 = PortalSettingsBL.FetchByLanguage(En_Language.en);
                if (po1 != null && po1.B2CCustomer != null && po1.B2CCustomer != 0)
                {
                    corporate = CorporateBL.FetchById((int)po1.B2CCustomer);
                    json_master.STR_ACCOUNT_CODE = corporate.GLAccountNo ?? "";
                }
                else
                {
                    json_master.STR_ACCOUNT_CODE = "";
                }

            }
            json_master.STR_SERVICE = "HOTEL";
            json_master.STR_SUB_CUSTOMER_CODE = "";
            json_master.STR_MODE_OF_PAYMENT = "";
            json_master.STR_CORP_CREDIT_CARD_ACCOUNT_CODE = "";
            json_master.STR_CUSTOMER_CORP_CREDIT_CARD_ACCOUNT_CODE = "";
            json_master.STR_COUNTRY = sItem.HotelCountry;
            json_master.STR_CITY = sItem.HotelCity;
            json_master.STR_HOTEL_NAME = sItem.HotelName;
            // Meals plan, guest and pax name, confirmation and room type come from the first
            // passenger row, so at least one row is needed.
            json_master.STR_MEALS_PLAN = Paxdetails[0].RoomCategory == null ? "Room Only" : Paxdetails[0].RoomCategory;
            json_master.STR_REFUND_STAFF_EMAIL_ID = user.Email;
            json_master.STR_STAFF_EMAIL_ID = user.Email;
            json_master.STR_TRAVELER_ID = "";
            json_master.STR_GUESTS = Paxdetails[0].FirstName + " " + Paxdetails[0].LastName;
            json_master.STR_PAX_NAME = Paxdetails[0].FirstName + " " + Paxdetails[0].LastName;
            json_master.STR_ADDITIONAL_GUESTS = "";
            json_master.STR_SUPPLIER_CONF_NUMBER = Paxdetails[0].Hotel_BookingCode;
            json_master.STR_HOTEL_CONF_NUMBER = "";
            json_master.STR_ORIGIN_COUNTRY = "";
            json_master.STR_REMARKS = "";
            json_master.STR_PAYBACK_ACCOUNT_CODE = corporate.PaybackAccount_Code;
            json_master.STR_BOOKING_DETAILS = "";
            json_master.STR_ROOM_TYPE = Paxdetails[0].RoomType;
            json_master.STR_PNR_NO = sItem.MasterPNRNo.ToString();
            json_master.STR_LPO_NO = sItem.LPO_Number;
            json_master.STR_LPO_DATE = "";
            json_master.STR_CUSTOMER_REF_NO = "";
            json_master.STR_CUSTOMER_EMP_NO = "";
            json_master.STR_GDS = "";
            // PaxCount is cast to int and must hold a value.
            json_master.INT_PAX_COUNT = (int)sItem.PaxCount;
            json_master.STR_PURCHASE_CUR_CODE = traacsCurrency;
            json_master.STR_SELLING_CUR_CODE = traacsCurrency;
            jsonRoot.json_master = json_master;

            //Assigning Json Details
            Hotel_Refund_JsonDetails json_details = new Hotel_Refund_JsonDetails();
            List<Hotel_Refund_RoomDetail> _roomDetails = new List<Hotel_Refund_RoomDetail>();
            int ncount = Paxdetails.Count();
            foreach (var data in Paxdetails)
            {
                Hotel_Refund_RoomDetail _roomdetail = new Hotel_Refund_RoomDetail();
                _roomdetail.STR_ROOM_TYPE = data.RoomType;
                // Rooms per row are Hotel_TotalRooms shared across the row count. Adults per row
                // are AdultCount divided by Hotel_TotalRooms, so 4 adults in 2 rooms gives 2, and
                // Hotel_TotalRooms must be non-zero. Each row carries the full ChildCount.
                _roomdetail.INT_NO_OF_ROOMS = (int)(sItem.Hotel_TotalRooms / ncount);
                _roomdetail.STR_CHECK_IN_DATE = ((DateTime)sItem.TravelDate).ToString("dd/MM/yyyy");
                _roomdetail.STR_CHECK_OUT_DATE = ((DateTime)sItem.Hotel_Checkout).ToString("dd/MM/yyyy");
                _roomdetail.INT_NO_OF_NIGHTS = searchdata.Nights.ToString();
                _roomdetail.INT_ADULT = (int)(sItem.AdultCount / sItem.Hotel_TotalRooms);
                _roomdetail.INT_CHILD = (int)(sItem.ChildCount);
                _roomdetail.STR_MEALS_PLAN = data.RoomCategory == null ? "Room Only" : data.RoomCategory;
                _roomDetails.Add(_roomdetail);
            }
            // Totals over all passenger rows: amt sums Total, amtTotal sums BaseFare and ta sums
            // Tax. Sum over nullable values skips nulls and gives 0 when none have values.
            decimal amt = Convert.ToDecimal(Paxdetails.Select(x => x.Total).Sum());
            decimal amtTotal = Convert.ToDecimal(Paxdetails.Select(x => x.BaseFare).Sum());
            decimal ta = Convert.ToDecimal(Paxdetails.Select(x => x.Tax).Sum());

            json_details.room_details = _roomDetails;
            // Total fare and supplier amount both send the summed base fare rounded to two places.
            // Math.Round defaults to rounding midpoints to even, so 250.445 gives 250.44.
            json_details.DBL_PURCHASE_CUR_TOTAL_FARE = Math.Round(Convert.ToDecimal(amtTotal), 2).ToString();
            // Sends the summed tax ta as text.
            json_details.DBL_PURCHASE_CUR_TOTAL_TAX = (Convert.ToDecimal(ta) == null || string.IsNullOrEmpty((ta).ToString()) ? 0 : ta).ToString();
            json_details.DBL_PURCHASE_CUR_SUP_COMMISSION = "";
            json_details.DBL_PURCHASE_CUR_EXTRA_EARNING = "";
            json_details.DBL_PURCHASE_CUR_SUPPLIER_AMOUNT = Math.Round(Convert.ToDecimal(amtTotal), 2).ToString();
            json_details.DBL_PURCHASE_CUR_PAYBACK_AMOUNT = "";
            json_details.DBL_PURCHASE_CUR_CC_CHARGES = "";
            // Service fee comes from the booking's own ServiceFee, not from the passenger rows.
            json_details.DBL_PURCHASE_CUR_SERVICE_FEE = Math.Round(Convert.ToDecimal(sItem.ServiceFee), 2).ToString();
            json_details.DBL_PURCHASE_CUR_DISCOUNT = "";
            json_details.DBL_PURCHASE_CUR_OUTPUT_VAT = "";
            json_details.DBL_PURCHASE_CUR_INPUT_VAT = "";
            json_details.DBL_PURCHASE_CUR_AGENCY_CHARGE = Math.Round(Convert.ToDecimal(CCharges), 2).ToString();
            // Client net is the rounded summed Total less the rounded CCharges, so totals of
            // 400.46 with CCharges 50 give 350.46.
            json_details.DBL_PURCHASE_CUR_CLIENT_NET = (Math.Round(Convert.ToDecimal(amt), 2) - Math.Round(Convert.ToDecimal(CCharges), 2)).ToString();

            jsonRoot.json_details = json_details;

            return JsonConvert.SerializeObject(jsonRoot, Formatting.Indented);

        }

        /// <summary>
        /// Returns true when every segment's departure and arrival airports all have
        /// DomesticCountry as CountryName. A segment whose codes match no Air_Airport row counts as
        /// domestic, because All over an empty set is true, and an empty segment list also returns
        /// true. Each segment runs its own query on one shared context.
        /// </summary>
        public static bool GetTicketType(List<BookingSegment> segments, string DomesticCountry)
        {
            using (STPEntities ctx = new STPEntities())
            {
                return segments.All(segment =>
                ctx.Air_Airport
                .Where(a => a.AirportCode == segment.DeptCode || a.AirportCode == segment.ArrivalCode)
                .All(a => a.CountryName == DomesticCountry));
            }
        }

    }
}
