/*
 * Sends WhatsApp messages about bookings and payment-gateway events. Booking and search data come
 * from the current session; switches, numbers and templates come from configuration.
 * WhatsappNotify finds the booking id for a module, applies the group or B2C gate and the
 * payment-type check, then calls NotifyPassenger and NotifyAccounts. Those two fill #...#
 * placeholders in stored templates and send the text through Get4Whats, a logged HTTP GET.
 * BuildPaymentGatewayWhatsappTemplate fills and sends payment request or response texts the same
 * way. The itinerary methods build a JSON document message, take the sender number from
 * GetWABANumbar and post it through InfinitoCommon.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Insurance;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace VALDEDOR
{
    /// <summary>
    /// Every member is static and the class keeps no fields, so each call takes its data from the
    /// session, configuration values and the database. Methods that read the session or the request
    /// need a live HTTP context behind HttpContextHelper and SessionHelper to find their data.
    /// </summary>
    public class WhatsappBL
    {
        /// <summary>
        /// Module is matched as a string against En_STP_Module member names, so the caller must
        /// pass a name such as "Hotels" exactly, with matching case. A name that matches no branch
        /// leaves BookingId at 0. The group gate and payment check below still run with that 0, so
        /// the notify methods can be called without a loaded booking.
        /// </summary>
        public static void WhatsappNotify(string Module)
        {
            // Everything, the configuration reads included, sits inside this try. A failure while
            // choosing the booking or applying the gate is therefore logged by the catch at the
            // end instead of reaching the caller. The two sends below also have their own inner
            // try blocks.
            try
            {
                // Each setting falls back to a default when missing. Only the exact value "1"
                // enables a channel.
                string Whatsapp_NotifyPassenger = !string.IsNullOrEmpty(ObbeMex.Shared.Value("Whatsapp_NotifyPassenger")) ? ObbeMex.Shared.Value("Whatsapp_NotifyPassenger") : "0";
                string Whatsapp_NotifyAccounts = !string.IsNullOrEmpty(ObbeMex.Shared.Value("Whatsapp_NotifyAccounts")) ? ObbeMex.Shared.Value("Whatsapp_NotifyAccounts") : "0";
                string Whatsapp_NotifyBasedOnRoles = !string.IsNullOrEmpty(ObbeMex.Shared.Value("Whatsapp_NotifyBasedOnRoles")) ? ObbeMex.Shared.Value("Whatsapp_NotifyBasedOnRoles") : "";
                // The B2C switch defaults to empty text rather than "0". Either way it is not "1",
                // so visitors without a user group get nothing until the setting is present and
                // exactly "1". Values such as "true" or " 1" do not count.
                string _B2C_WhatsappNotifyIsActive = !string.IsNullOrEmpty(ObbeMex.Shared.Value("B2C_WhatsappNotifyIsActive")) ? ObbeMex.Shared.Value("B2C_WhatsappNotifyIsActive") : "";
                // Stays 0 when no branch matches or the session object for the module is missing.
                // Each notify method treats 0 as no booking to load and works on a new, empty
                // BookMaster instead.
                int BookingId = 0;

                if (Module == En_STP_Module.Flights.ToString())
                {
                    // For flights the booking id is read from the air result under the Air_Result
                    // session key. Hotels, insurance and visa read it from the search request
                    // instead. A missing result leaves BookingId at 0.
                    var air_Result = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.Air_Result.ToString());
                    if (air_Result != null)
                        BookingId = air_Result.NewBookingId;
                }
                else if (Module == En_STP_Module.Hotels.ToString())
                {
                    // Hotels keep NewBookingId on the hotel search request itself, so the id is
                    // available only while that request is still in the session.
                    var Hotel_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
                    if (Hotel_Search_RQ != null)
                        BookingId = Hotel_Search_RQ.NewBookingId;
                }
                else if (Module == En_STP_Module.Insurance.ToString())
                {
                    // Insurance reads Ins_Search_RQ from the InsSearchRQ key; the type name
                    // resolves through the TalviNex.Insurance namespace imported at the top of the
                    // file.
                    var Ins_Search_RQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                    if (Ins_Search_RQ != null)
                        BookingId = Ins_Search_RQ.NewBookingId;
                }
                else if (Module == En_STP_Module.Visa.ToString())
                {
                    // Visa follows the hotel pattern: NewBookingId is read from the visa search
                    // request in the session.
                    var Visa_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
                    if (Visa_Search_RQ != null)
                        BookingId = Visa_Search_RQ.NewBookingId;
                }
                else if (Module == En_STP_Module.Activities.ToString())
                {
                    // Activities take NewBookingId from the activity service result kept under
                    // Act_Result, a result object like the flight one.
                    var Visa_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivityServiceResult>(En_Session.Act_Result.ToString());
                    if (Visa_Search_RQ != null)
                        BookingId = Visa_Search_RQ.NewBookingId;
                }
                else if (Module == En_STP_Module.DynamicPackage.ToString())
                {
                    // Dynamic packages read NewBookingId from the package search model under
                    // PKG_SearchPackageModel. NotifyAccounts and NotifyPassenger read the same
                    // session object again to get the destination name.
                    var Visa_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.DynamicPackage.SearchPackageModel>(En_Session.PKG_SearchPackageModel.ToString());
                    if (Visa_Search_RQ != null)
                        BookingId = Visa_Search_RQ.NewBookingId;
                }
                else if (Module == En_STP_Module.ManualEntry.ToString())
                {
                    // Manual entries read only the manual service request here.
                    // SendItineraryWithWhatsapp also falls back to the offline service request,
                    // but this method does not. A manual booking whose id is held only on that
                    // request therefore keeps BookingId 0.
                    var ManualService = SessionHelper.GetObjectFromJson<TalviNex.ManualServices.ManualService>(En_Session.ManualService_Request.ToString());
                    if (ManualService != null)
                        BookingId = ManualService.NewBookingId;
                }
                // This booking is loaded only to read PaymentType for the check below.
                // NotifyPassenger and NotifyAccounts each load the booking again from the id, so
                // the same record can be read up to three times per call.
                BookMaster book = new BookMaster();
                // BookingId 0 means no booking was found in the session for this module. The empty
                // BookMaster then drives the payment-type check.
                if (BookingId != 0)
                    book = BookingBL.Get_PNR_BY_bookingId(BookingId);
                // The user group is read once from its session key. In the gate below,
                // EnableWhatsappMessage is compared with true, so only that exact value lets a
                // group through.
                var objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.Increff_UserGroup.ToString());
                // No user group in the session is treated as a B2C visitor, and the B2C flag must
                // then be "1". When a group is present, only its EnableWhatsappMessage setting
                // counts, and the B2C flag is ignored.
                if ((objUserGroup == null && _B2C_WhatsappNotifyIsActive == "1") || (objUserGroup != null && objUserGroup.EnableWhatsappMessage == true))
                {
                    // Bookings paid by virtual account get no WhatsApp messages at all. With
                    // BookingId 0 the empty BookMaster is compared instead.
                    if (book.PaymentType != En_PaymentType.VirtualAccount.ToString())
                    {
                        // The passenger and accounts switches are independent. With both set to
                        // "1", the passenger message is tried first and the accounts message
                        // second, and neither result affects whether the other is sent.
                        if (Whatsapp_NotifyPassenger == "1")
                        {
                            // Each recipient type has its own try, so a failed passenger send does
                            // not stop the accounts send. Both methods already log their own
                            // errors.
                            try
                            {
                                // NotifyPassenger gets the same id and module name and loads the
                                // booking itself. With id 0 it keeps an empty BookMaster, whose
                                // ContactNo then decides whether anything is built.
                                NotifyPassenger(BookingId, Module);
                            }
                            catch
                            {

                            }
                        }
                        if (Whatsapp_NotifyAccounts == "1")
                        {
                            try
                            {
                                // NotifyAccounts receives the same id; its recipients are the
                                // configured accounts numbers, not the booking's contact.
                                NotifyAccounts(BookingId, Module);
                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log text joins Module, " : ", the inner exception's message (or else the
                // outer message) and then the outer stack trace with no separator. For example,
                // "Hotels : Timeout" is followed straight by the trace. Several other catches in
                // this class build the text the same way.
                string ExceptionMsg = ex.InnerException == null ? Module + " : " + Convert.ToString(ex.Message) + ex.StackTrace.ToString() : Module + " : " + Convert.ToString(ex.InnerException.Message) + ex.StackTrace.ToString();
                // Module must be the exact name of an En_STP_Module member. If it is not,
                // Enum.Parse throws from inside this catch and the exception escapes the method.
                VALDEDOR.ErrorLogBL.LogError((En_STP_Module)Enum.Parse(typeof(En_STP_Module), Module), En_ErrorType.Exception, ExceptionMsg, true, ex);
            }
        }

        /// <summary>
        /// Sends the accounts notification template for one booking to every configured accounts
        /// number. Errors are logged and never thrown to the caller.
        /// </summary>
        public static void NotifyAccounts(int Bookingid, string Module)
        {
            // The outer try takes every exception, including the wrapped one rethrown by the inner
            // catch. The only exceptions that can leave NotifyAccounts are therefore those raised
            // while logging.
            try
            {
                // The accounts setting may list several numbers separated by commas, e.g.
                // "111,222" leads to two sends further down. An empty or missing setting skips the
                // whole message, even when the booking has been loaded.
                string Whatsapp_AccountContact = !string.IsNullOrEmpty(ObbeMex.Shared.Value("Whatsapp_AccountContact")) ? ObbeMex.Shared.Value("Whatsapp_AccountContact") : "";
                // When this switch is not exactly "1", the message is still built in full,
                // including the template read and lookups. The send step at the end is skipped, so
                // nothing leaves the server and no provider log row is written.
                string _4Whats_IsActive = !string.IsNullOrEmpty(ObbeMex.Shared.Value("4Whats_IsActive")) ? ObbeMex.Shared.Value("4Whats_IsActive") : "0";
                // Any .NET custom numeric format string can be configured, e.g. "0.000" for three
                // decimals or "0" for whole units. It decides the rounding applied to the amount
                // below, and a missing setting falls back to two decimals.
                string Currency_DecimalFormat = string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_DecimalDigit_Format")) ? "0.00" : ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString();
                var booking = new BookMaster();
                var email = new EmailTemplates();
                // The template is fetched before the booking and contact checks, so it is read
                // even when nothing will be sent. Its Body is the message text with #...#
                // placeholders.
                email = EmailTemplatesBL.FetchByEmailType("Whatsapp_Account_Notification");
                string message = string.Empty;
                // With Bookingid 0 no database read happens, and booking stays the empty
                // BookMaster created above, which still passes the null check below.
                if (Bookingid != 0)
                    booking = BookingBL.Get_PNR_BY_bookingId(Bookingid);
                // Nothing is sent when the accounts contact setting is empty.
                if (booking != null && !string.IsNullOrEmpty(Whatsapp_AccountContact))
                {
                    try
                    {
                        // These start as empty text and stay so unless a step below fills them, so
                        // the placeholders they feed are replaced with nothing rather than left in
                        // the message. For example, a session with no user leaves both
                        // #ConsultantName# and #Branch# blank.
                        string Branch = string.Empty, sourceName = string.Empty, destinationName = string.Empty, AgencyName = string.Empty;
                        string currency = string.Empty, Subagency = string.Empty, corporate = string.Empty;
                        string Amount;
                        string Contact;
                        string Contact_Account;
                        decimal Amnount_1;
                        // The session user is read once to test for presence and again to use it.
                        // Without a session user, the consultant name and branch stay empty but
                        // the message is still built.
                        if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UsersData.ToString()) != null)
                        {
                            var userdata = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UsersData.ToString());
                            // First and last names are joined with one space, e.g. "A" and "B"
                            // give "A B". String concatenation turns a null part into empty text,
                            // so a missing last name leaves a trailing space.
                            sourceName = userdata.FirstName + " " + userdata.LastName;
                            if (userdata.Branchid != null && userdata.Branchid != 0)
                            {
                                // The branch name is shown only when the session user has a
                                // non-zero branch.
                                Branch = BranchMasterBL.FetchById(Convert.ToInt32(userdata.Branchid)).BranchName;
                            }
                        }
                        // The corporate is checked first. #CustomerName# is filled only from a
                        // sub-agency, so corporate bookings leave it empty.
                        if (booking.CorporateId != null && booking.CorporateId > 0)
                        {
                            var objcorp = VALDEDOR.Users.CorporateBL.FetchselectedCorporate(Convert.ToInt32(booking.CorporateId));
                            if (objcorp != null)
                                corporate = objcorp.CompanyName;
                        }
                        else if (booking.SubAgencyId != null && booking.SubAgencyId > 0)
                        {
                            // Reached only when the booking has no positive CorporateId. A null
                            // result from FetchByIdFromView leaves Subagency empty, so
                            // #CustomerName# is blanked.
                            var objSubagency = VALDEDOR.Users.SubAgencyBL.FetchByIdFromView(Convert.ToInt32(booking.SubAgencyId));
                            if (objSubagency != null)
                            {
                                Subagency = objSubagency.AgencyName;
                            }
                        }
                        if (!string.IsNullOrEmpty(booking.Currency))
                        {
                            currency = booking.Currency.ToString();
                        }
                        // A wallet in the session overrides the booking currency. The B2C
                        // corporate rule further down runs later and so wins over both.
                        if (HttpContextHelper.Current.Session.GetObjectFromJson<WalletMaster>(En_Session.Wallet_Details.ToString()) != null)
                        {
                            // The wallet is read through HttpContextHelper's session directly
                            // rather than through SessionHelper, and it is deserialized a second
                            // time just to take its Currency. Any wallet present in the session
                            // counts; nothing ties it to this booking.
                            currency = HttpContextHelper.Current.Session.GetObjectFromJson<WalletMaster>(En_Session.Wallet_Details.ToString()).Currency;
                        }
                        // If the template lookup returned null, reading Body throws here. The
                        // inner catch then logs and rethrows, so a missing template means no send.
                        message = email.Body;
                        // Spaces and dashes are removed, e.g. "+971 50-123" becomes "+97150123".
                        // ContactNo must not be null here.
                        Contact = booking.ContactNo.Replace(" ", "").Replace("-", "");
                        // Spaces and dashes are removed from the configured accounts numbers
                        // before they are split on commas.
                        Contact_Account = Whatsapp_AccountContact.Replace(" ", "").Replace("-", "");
                        // InvoiceAmount is used when it is set and non-zero, otherwise NetAmount.
                        // The amount is then rounded through the configured format string, e.g.
                        // 12.3456 with "0.00" gives "12.35" and then 12.35.
                        Amnount_1 = booking.InvoiceAmount != null && booking.InvoiceAmount != 0 ? Convert.ToDecimal(booking.InvoiceAmount) : booking.NetAmount;
                        // Formatting and parsing both use the current culture, so the decimal
                        // separator survives the round trip. Decimal keeps the scale it was parsed
                        // with, so 12.5 with "0.00" becomes "12.50", then 12.50, and #Amount#
                        // shows "12.50".
                        Amnount_1 = Convert.ToDecimal(Amnount_1.ToString(Currency_DecimalFormat));
                        // BookingType is a string compared with En_BookingType member names. A
                        // type with no branch here leaves destinationName empty, so #Destination#
                        // is blanked.
                        if (booking.BookingType == En_BookingType.Flights.ToString())
                        {
                            // The flight destination comes from the air search request held in the
                            // session, not from the booking record, so it reflects the search of
                            // the current session.
                            var air_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.Air_Sear_RQ.ToString());
                            // The destination is the arrival location of the last fare segment,
                            // which covers one-way trips and the final leg of multi-city trips.
                            if (air_Search_RQ != null)
                                destinationName = air_Search_RQ.FareLocations.LastOrDefault().ArrivalLocation;
                        }
                        else if (booking.BookingType == En_BookingType.Hotels.ToString())
                        {
                            // City and country are joined by a comma with no space, e.g. city "X"
                            // and country "Y" give "X,Y". A null part becomes empty text, so a
                            // missing city gives ",Y".
                            destinationName = booking.HotelCity + "," + booking.HotelCountry;
                        }
                        else if (booking.BookingType == En_BookingType.Insurance.ToString())
                        {
                            // Insurance uses the destination text stored on the booking without a
                            // lookup. A null value is accepted by string.Replace and simply
                            // removes #Destination#.
                            destinationName = booking.Ins_Destination;
                        }
                        else if (booking.BookingType == En_BookingType.Visa.ToString())
                        {
                            // Visa_Destination is passed to CountryMasterBL.FetchCountryName, and
                            // the returned name is shown instead of the stored value.
                            destinationName = CountryMasterBL.FetchCountryName(booking.Visa_Destination);
                        }
                        else if (booking.BookingType == En_BookingType.ManualEntry.ToString())
                        {
                            // Manual entries use the journey name; null or empty text gives an
                            // empty destination.
                            destinationName = !string.IsNullOrEmpty(booking.journeyName) ? booking.journeyName : "";
                        }
                        else if (booking.BookingType == En_BookingType.Transfers.ToString())
                        {
                            // Transfers use the service city name under the same null-to-empty
                            // rule.
                            destinationName = !string.IsNullOrEmpty(booking.ServiceCityName) ? booking.ServiceCityName : "";
                        }
                        else if (booking.BookingType == En_BookingType.DynamicPackage.ToString())
                        {
                            var air_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.DynamicPackage.SearchPackageModel>(En_Session.PKG_SearchPackageModel.ToString());
                            // Once the package model is present, its SelectedPackage is read
                            // without a null check. A model without a selected package throws into
                            // the inner catch.
                            if (air_Search_RQ != null)
                                destinationName = air_Search_RQ.SelectedPackage.DestinationName;
                        }
                        // Settings here come from language 1. NotifyPassenger uses FetchDefault,
                        // so the B2C customer used in the two messages can differ.
                        var setting = PortalSettingsBL.FetchPortalSettingByLanguageId(1);
                        // A missing settings row, a null or non-positive B2CCustomer, or a booking
                        // without a positive CorporateId all leave the currency chosen above
                        // unchanged.
                        if (setting != null)
                        {
                            if (setting.B2CCustomer != null && setting.B2CCustomer > 0)
                            {
                                if (booking.CorporateId != null && booking.CorporateId > 0)
                                {
                                    // A match means the booking's corporate is the portal's B2C
                                    // customer, e.g. B2CCustomer 5 and CorporateId 5. The wallet
                                    // and booking-currency picks above are then overwritten.
                                    if (setting.B2CCustomer == booking.CorporateId)
                                    {
                                        // For the portal's B2C customer, CurrencyCode is preferred
                                        // over Currency. For all other bookings the order is the
                                        // reverse.
                                        currency = booking.CurrencyCode != null ? booking.CurrencyCode.ToString() : booking.Currency.ToString();
                                    }
                                }
                            }
                        }
                        // string.Replace swaps every occurrence, so a placeholder used twice in
                        // the template is filled twice, and any placeholder not named in these
                        // calls stays as literal text. Values go in as they are, so a value that
                        // itself contains a later placeholder such as #Amount# is replaced again
                        // by that later call.
                        message = message.Replace("#SuperPNR#", booking.MasterPNRNo.ToString());
                        // MainPersonName is read with ToString, so the booking must carry a lead
                        // passenger name. A null name throws into the inner catch and nothing is
                        // sent.
                        message = message.Replace("#LeadPassengerName#", booking.MainPersonName.ToString());
                        // Convert.ToInt32 turns a null OtherService_Type into 0, so the dropdown
                        // lookup then runs with id 0.
                        if (booking.BookingType == En_BookingType.ManualEntry.ToString())
                        {
                            // Manual entries show the dropdown label for their service type
                            // instead of the raw booking type.
                            var Service_Type = VALDEDOR.DynamicDropdown.DynamicDropdownBL.FetMasterLangById(Convert.ToInt32(booking.OtherService_Type));
                            // The Value of the dropdown entry for OtherService_Type is shown as
                            // #Service#, in place of the generic booking type.
                            message = message.Replace("#Service#", Service_Type.Value);
                        }
                        else
                        {
                            // Other bookings show BookingType as stored, e.g. "Hotels", which is
                            // the En_BookingType member name the branches above match against.
                            message = message.Replace("#Service#", booking.BookingType.ToString());
                        }
                        // The cleaned booking contact is shown in the text; the sends themselves
                        // go to the accounts numbers.
                        message = message.Replace("#PassengerMobileNumber#", Contact);
                        // decimal.ToString without a format prints the value with the scale kept
                        // from the rounding step and the current culture's decimal separator.
                        message = message.Replace("#Amount#", Amnount_1.ToString());
                        // PaymentType is shown as stored. When the call comes through
                        // WhatsappNotify, virtual-account bookings have already been filtered out
                        // and never reach this line.
                        message = message.Replace("#PaymentMethod#", booking.PaymentType.ToString());
                        // #Branch# is the branch of the session user, not of the booking or its
                        // agency.
                        message = message.Replace("#Branch#", Branch);
                        // #ConsultantName# also comes from the session user, so it names whoever
                        // is logged in when the notification runs.
                        message = message.Replace("#ConsultantName#", sourceName);
                        message = message.Replace("#Destination#", destinationName);
                        // currency now holds the last of the booking, wallet and B2C picks; if
                        // none applied, it is empty.
                        message = message.Replace("#Currency#", currency);
                        message = message.Replace("#CustomerName#", Subagency);
                        // PaxCount is printed with ToString; of the two notify methods, only this
                        // one fills #Noofpax#.
                        message = message.Replace("#Noofpax#", booking.PaxCount.ToString());
                        if (_4Whats_IsActive == "1")
                        {
                            // Templates store line breaks as a literal backslash followed by n.
                            // They are turned into real newlines only just before sending through
                            // 4Whats.
                            message = message.Replace("\\n", "\n");
                            // The accounts contact setting may hold several numbers separated by
                            // commas, and each gets its own send. Sends run in order, so a throw
                            // from one stops the ones after it.
                            List<string> parts = Contact_Account.Split(",").ToList();
                            // Split is on "," only, after spaces and dashes were stripped, so
                            // "111, 222" and "111,222" both give two numbers. A trailing comma,
                            // e.g. "111,", gives an empty last part that is still passed on as a
                            // phone value.
                            foreach (var item in parts)
                            {
                                // Each number gets the same text. The request name
                                // "NotifyAccount_4Whats" tags the provider log row of every send,
                                // so these rows can be told apart from passenger sends.
                                Get4Whats(message, Module, "NotifyAccount_4Whats", item);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached for failures while building or sending, for example a null field
                        // read with ToString, a missing template or a send that throws from
                        // Get4Whats.
                        string ExceptionMsg = ex.InnerException == null ? Module + " : " + Convert.ToString(ex.Message) + ex.StackTrace.ToString() : Module + " : " + Convert.ToString(ex.InnerException.Message) + ex.StackTrace.ToString();
                        VALDEDOR.ErrorLogBL.LogError((En_STP_Module)Enum.Parse(typeof(En_STP_Module), Module), En_ErrorType.Exception, ExceptionMsg, true, ex);
                        // The inner failure is logged, wrapped and rethrown, and then caught and
                        // logged again by the outer catch, so one failure produces two error-log
                        // rows.
                        throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.NotificationError, System.Reflection.MethodInfo.GetCurrentMethod(), ex, En_Provider.FourWhats.ToString()));
                    }

                }
            }
            catch (Exception ex)
            {
                // Nothing is rethrown from here, so callers such as WhatsappNotify see
                // NotifyAccounts return normally after any failure.
                string ExceptionMsg = ex.InnerException == null ? Module + " : " + Convert.ToString(ex.Message) + ex.StackTrace.ToString() : Module + " : " + Convert.ToString(ex.InnerException.Message) + ex.StackTrace.ToString();
                VALDEDOR.ErrorLogBL.LogError((En_STP_Module)Enum.Parse(typeof(En_STP_Module), Module), En_ErrorType.Exception, ExceptionMsg, true, ex);
            }
        }

        /// <summary>
        /// Sends the passenger notification template to the booking's own contact number. Nothing
        /// is sent without a contact number.
        /// </summary>
        public static void NotifyPassenger(int Bookingid, string Module)
        {
            // Same two-level shape as NotifyAccounts: the inner catch logs and rethrows wrapped,
            // and this outer try absorbs the rethrow after logging it again.
            try
            {
                string _4Whats_IsActive = !string.IsNullOrEmpty(ObbeMex.Shared.Value("4Whats_IsActive")) ? ObbeMex.Shared.Value("4Whats_IsActive") : "0";
                // Passenger and accounts messages read the same format setting, so both show
                // amounts with the same number of decimals.
                string Currency_DecimalFormat = string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_DecimalDigit_Format")) ? "0.00" : ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString();
                var booking = new BookMaster();
                var email = new EmailTemplates();
                // The passenger text comes from its own template,
                // "Whatsapp_Passenger_Notification", so its wording and placeholders can differ
                // from the accounts template.
                email = EmailTemplatesBL.FetchByEmailType("Whatsapp_Passenger_Notification");
                string message = string.Empty;
                // Bookingid 0 skips the database read. The empty BookMaster then faces the
                // ContactNo check below, which decides whether anything is built.
                if (Bookingid != 0)
                    booking = BookingBL.Get_PNR_BY_bookingId(Bookingid);
                if (booking != null && !string.IsNullOrEmpty(booking.ContactNo))
                {
                    try
                    {
                        message = email.Body;
                        // Spaces and dashes are removed, e.g. "050 12-34" becomes "0501234". The
                        // cleaned value is both shown as #PassengerMobileNumber# and used as the
                        // recipient of the send.
                        string Contact = booking.ContactNo.Replace(" ", "").Replace("-", "");
                        decimal Amnount_1;
                        // The amount is chosen and rounded the same way as in NotifyAccounts:
                        // 12.3456 with "0.00" becomes 12.35.
                        Amnount_1 = booking.InvoiceAmount != null && booking.InvoiceAmount != 0 ? Convert.ToDecimal(booking.InvoiceAmount) : booking.NetAmount;
                        Amnount_1 = Convert.ToDecimal(Amnount_1.ToString(Currency_DecimalFormat));
                        string sourceName = string.Empty, destinationName = string.Empty, currency = string.Empty;
                        // Only the consultant name is taken from the session user. No branch
                        // lookup is done, and this message has no #Branch# fill.
                        if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UsersData.ToString()) != null)
                        {
                            var userdata = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UsersData.ToString());
                            sourceName = userdata.FirstName + " " + userdata.LastName;
                        }
                        // The destination rules match NotifyAccounts branch for branch: flight
                        // search arrival, hotel city and country, stored insurance destination,
                        // visa country name, journey name, service city and package destination.
                        if (booking.BookingType == En_BookingType.Flights.ToString())
                        {
                            var air_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.Air_Sear_RQ.ToString());
                            if (air_Search_RQ != null)
                                destinationName = air_Search_RQ.FareLocations.LastOrDefault().ArrivalLocation;
                        }
                        else if (booking.BookingType == En_BookingType.Hotels.ToString())
                        {
                            destinationName = booking.HotelCity + "," + booking.HotelCountry;
                        }
                        else if (booking.BookingType == En_BookingType.Insurance.ToString())
                        {
                            destinationName = booking.Ins_Destination;
                        }
                        else if (booking.BookingType == En_BookingType.Visa.ToString())
                        {
                            destinationName = CountryMasterBL.FetchCountryName(booking.Visa_Destination);
                        }
                        else if (booking.BookingType == En_BookingType.ManualEntry.ToString())
                        {
                            destinationName = !string.IsNullOrEmpty(booking.journeyName) ? booking.journeyName : "";
                        }
                        else if (booking.BookingType == En_BookingType.Transfers.ToString())
                        {
                            destinationName = !string.IsNullOrEmpty(booking.ServiceCityName) ? booking.ServiceCityName : "";
                        }
                        else if (booking.BookingType == En_BookingType.DynamicPackage.ToString())
                        {
                            var air_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.DynamicPackage.SearchPackageModel>(En_Session.PKG_SearchPackageModel.ToString());
                            if (air_Search_RQ != null)
                                destinationName = air_Search_RQ.SelectedPackage.DestinationName;
                        }
                        // The reset is overwritten on the next line. Unlike NotifyAccounts, this
                        // method never consults the wallet in the session, so a wallet currency
                        // never reaches the passenger text.
                        currency = string.Empty;
                        // Currency is used first and CurrencyCode only when Currency is null. The
                        // B2C corporate check below swaps this preference.
                        currency = booking.Currency != null ? booking.Currency.ToString() : booking.CurrencyCode.ToString();
                        // The B2C customer compared below is taken from the row FetchDefault
                        // returns. A null row keeps the Currency-first pick made just above.
                        var setting = PortalSettingsBL.FetchDefault();
                        if (setting != null)
                        {
                            if (setting.B2CCustomer != null && setting.B2CCustomer > 0)
                            {
                                if (booking.CorporateId != null && booking.CorporateId > 0)
                                {
                                    if (setting.B2CCustomer == booking.CorporateId)
                                    {
                                        currency = booking.CurrencyCode != null ? booking.CurrencyCode.ToString() : booking.Currency.ToString();
                                    }
                                }
                            }
                        }
                        // Only SuperPNR, LeadPassengerName, Service, PassengerMobileNumber,
                        // Amount, PaymentMethod, Destination, Currency and ConsultantName are
                        // filled. Any other placeholder in this template, e.g. #Branch#, stays as
                        // literal text.
                        message = message.Replace("#SuperPNR#", booking.MasterPNRNo.ToString());
                        message = message.Replace("#LeadPassengerName#", booking.MainPersonName.ToString());
                        if (booking.BookingType == En_BookingType.ManualEntry.ToString())
                        {
                            var Service_Type = VALDEDOR.DynamicDropdown.DynamicDropdownBL.FetMasterLangById(Convert.ToInt32(booking.OtherService_Type));
                            message = message.Replace("#Service#", Service_Type.Value);
                        }
                        else
                        {
                            message = message.Replace("#Service#", booking.BookingType.ToString());
                        }
                        // #PassengerMobileNumber# shows the same cleaned number the message is
                        // sent to.
                        message = message.Replace("#PassengerMobileNumber#", Contact);
                        message = message.Replace("#Amount#", Amnount_1.ToString());
                        message = message.Replace("#PaymentMethod#", booking.PaymentType.ToString());
                        message = message.Replace("#Destination#", destinationName);
                        message = message.Replace("#Currency#", currency);
                        message = message.Replace("#ConsultantName#", sourceName);
                        // This is the same 4Whats_IsActive switch that NotifyAccounts reads, so
                        // with it off both messages are built and neither is sent.
                        if (_4Whats_IsActive == "1")
                        {
                            // The two-character sequence backslash-n becomes a real newline only
                            // here, after all placeholders are filled. A replaced value containing
                            // that sequence is therefore also turned into a newline.
                            message = message.Replace("\\n", "\n");
                            // A passenger gets a single send, to the cleaned booking contact
                            // number.
                            Get4Whats(message, Module, "NotifyPassenger_4Whats", Contact);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs with the shared text format, then throws a
                        // NotificationError-wrapped exception that the outer catch logs once more.
                        string ExceptionMsg = ex.InnerException == null ? Module + " : " + Convert.ToString(ex.Message) + ex.StackTrace.ToString() : Module + " : " + Convert.ToString(ex.InnerException.Message) + ex.StackTrace.ToString();
                        VALDEDOR.ErrorLogBL.LogError((En_STP_Module)Enum.Parse(typeof(En_STP_Module), Module), En_ErrorType.Exception, ExceptionMsg, true, ex);
                        throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.NotificationError, System.Reflection.MethodInfo.GetCurrentMethod(), ex, En_Provider.FourWhats.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after logging; only an exception raised by the
                // logging call itself can leave the method.
                string ExceptionMsg = ex.InnerException == null ? Module + " : " + Convert.ToString(ex.Message) + ex.StackTrace.ToString() : Module + " : " + Convert.ToString(ex.InnerException.Message) + ex.StackTrace.ToString();
                VALDEDOR.ErrorLogBL.LogError((En_STP_Module)Enum.Parse(typeof(En_STP_Module), Module), En_ErrorType.Exception, ExceptionMsg, true, ex);
            }
        }

        /// <summary>
        /// Sends one WhatsApp text through 4Whats with a GET request and logs the call. The raw
        /// response body is returned. Transport and parsing errors are rethrown wrapped.
        /// </summary>
        public static string Get4Whats(string Message, string Module, string reqName, string Contect)
        {
            // Holds the raw response text. It is returned on success and stays empty when the call
            // fails before the body is read.
            string mvarHTMLReqFile = string.Empty;
            // There are two catch levels. The inner one around the network call writes a provider
            // log row and rethrows; the outer one writes an error row and wraps again, so a
            // transport failure reaches the caller wrapped twice.
            try
            {
                // A leading "00" international prefix is dropped, e.g. "00971501234567" becomes
                // "971501234567". Other forms are sent unchanged.
                if (Contect.StartsWith("00"))
                {
                    // Substring(2) keeps all but the first two characters. Only one prefix is
                    // removed, e.g. "0000x" becomes "00x", and a number starting with "+" is left
                    // alone.
                    Contect = Contect.Substring(2);
                }
                // This is the base URL for the GET. With an empty setting the URL begins with "?",
                // and creating the request throws into the outer catch.
                string CO_RequestURL = !string.IsNullOrEmpty(ObbeMex.Shared.Value("4Whats_URL")) ? ObbeMex.Shared.Value("4Whats_URL") : "";
                string token = !string.IsNullOrEmpty(ObbeMex.Shared.Value("4Whats_Token")) ? ObbeMex.Shared.Value("4Whats_Token") : "";
                string instanceid = !string.IsNullOrEmpty(ObbeMex.Shared.Value("4Whats_InstanceId")) ? ObbeMex.Shared.Value("4Whats_InstanceId") : "";
                // Stays 0 when GetResponse throws, because it is set only after a response
                // arrives, so failed calls are logged with 0 seconds.
                int responseInSeconds = 0;
                System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
                HttpWebRequest CO_Req = null;
                HttpWebResponse webResponse = null;
                // Empty means success. It is set from the exception on a transport failure, or
                // from the error or reason field of the response body, and it decides the status
                // written to the log.
                String ErrorMessage = string.Empty;
                byte[] plainTextBytes = Encoding.UTF8.GetBytes(Message);
                // The message goes in the query string, so it is percent-escaped: spaces become
                // %20 and newlines %0A.
                string MessageEncoded = Uri.EscapeDataString(Message);
                // Only the body is percent-escaped, e.g. "Hi all" goes out as body=Hi%20all.
                // Instance id, token and phone are inserted as they are, so they must already be
                // valid in a query string.
                var parm = $"{CO_RequestURL}?instanceid={instanceid}&token={token}&phone={Contect}&body={MessageEncoded}";
                // The logged copy of the URL masks the token, so provider logs never hold it.
                var logParm = $"{CO_RequestURL}?instanceid={instanceid}&token=****&phone={Contect}&body={MessageEncoded}";
                // WebRequest.Create picks its handler from the URL scheme; the cast to
                // HttpWebRequest holds for http and https URLs.
                CO_Req = (HttpWebRequest)WebRequest.Create(parm);
                CO_Req.Method = "GET";
                // No body is written on this GET, so the content type header has no payload to
                // describe; every value travels in the query string.
                CO_Req.ContentType = "application/json";
                try
                {
                    stopWatch.Start();
                    // GetResponse throws a WebException for non-success HTTP status codes as well
                    // as for network errors, so both paths go to the catch below.
                    webResponse = (HttpWebResponse)CO_Req.GetResponse();
                    stopWatch.Stop();
                    // Elapsed time is rounded up to whole seconds, so a 0.2 s call is logged as 1.
                    responseInSeconds = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
                    // The reader decodes the body as UTF-8 unless a byte-order mark says
                    // otherwise, and ReadToEnd loads the whole body before parsing.
                    using (StreamReader streamReader = new StreamReader(webResponse.GetResponseStream()))
                    {
                        mvarHTMLReqFile = streamReader.ReadToEnd();
                        streamReader.Close();
                    }
                }
                catch (Exception ex)
                {
                    string ExceptionMsg = ex.InnerException == null ? Module + " : " + Convert.ToString(ex.Message) + ex.StackTrace.ToString() : Module + " : " + Convert.ToString(ex.InnerException.Message) + ex.StackTrace.ToString();
                    VALDEDOR.ErrorLogBL.LogError((En_STP_Module)Enum.Parse(typeof(En_STP_Module), Module), En_ErrorType.Exception, ExceptionMsg, true, ex);
                    // The exception message becomes the log's result text and makes the status
                    // Failed in the GenerateLog call that follows.
                    ErrorMessage = ex.Message.ToString();
                    // A transport failure is logged as Failed before the exception is rethrown, so
                    // the call still leaves a provider log row.
                    ObbeMex.DBService.GenerateLog(logParm, mvarHTMLReqFile, responseInSeconds, string.IsNullOrEmpty(ErrorMessage) ? En_ExecutionStatus.Success.ToString() : En_ExecutionStatus.Failed.ToString(), Module, En_Provider.FourWhats.ToString(), reqName, string.IsNullOrEmpty(ErrorMessage) ? "Successful" : ErrorMessage, 0, 0, "", null, "");
                    // The outer catch of this method also receives this wrapped exception, logs it
                    // again and wraps it a second time as GeneralError.
                    throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebRequestError, System.Reflection.MethodInfo.GetCurrentMethod(), ex, En_Provider.FourWhats.ToString()));
                }
                // The provider can answer with HTTP success and still report failure. An "error"
                // key, or "success" set to false with a "reason", marks the log row Failed. Such a
                // failure is only logged; it is not thrown to the caller.
                if (mvarHTMLReqFile != null)
                {
                    // The body must be JSON. If it is not, this line throws, and the outer catch
                    // rethrows without writing the provider log row below.
                    dynamic parsedJson = JsonConvert.DeserializeObject(mvarHTMLReqFile);
                    // Checked first, so an error key wins even when the body also has success or
                    // reason fields. Its value is logged as text through ToString.
                    if (parsedJson["error"] != null)
                    {
                        ErrorMessage = parsedJson["error"].ToString();
                    }
                    else
                    {
                        // With success false but no reason key, ErrorMessage stays empty and the
                        // row is logged as Success. A success key that is true or absent changes
                        // nothing.
                        if (parsedJson["success"] != null && parsedJson["success"].Value == false)
                        {
                            if (parsedJson["reason"] != null)
                            {
                                ErrorMessage = parsedJson["reason"].ToString();
                            }
                        }
                    }
                }
                // The status is derived from ErrorMessage: empty means Success with the text
                // "Successful", otherwise Failed with the provider's message.
                ObbeMex.DBService.GenerateLog(logParm, mvarHTMLReqFile, responseInSeconds, string.IsNullOrEmpty(ErrorMessage) ? En_ExecutionStatus.Success.ToString() : En_ExecutionStatus.Failed.ToString(), Module, En_Provider.FourWhats.ToString(), reqName, string.IsNullOrEmpty(ErrorMessage) ? "Successful" : ErrorMessage, 0, 0, "", null, "");
            }
            catch (Exception ex)
            {
                // Catches the wrapped transport failure rethrown above and any failure outside the
                // network call, such as a bad URL or a body that is not JSON.
                string ExceptionMsg = ex.InnerException == null ? Module + " : " + Convert.ToString(ex.Message) + ex.StackTrace.ToString() : Module + " : " + Convert.ToString(ex.InnerException.Message) + ex.StackTrace.ToString();
                VALDEDOR.ErrorLogBL.LogError((En_STP_Module)Enum.Parse(typeof(En_STP_Module), Module), En_ErrorType.Exception, ExceptionMsg, true, ex);
                // Every failure leaves as a wrapped GeneralError exception, so what happens next
                // is up to the caller's own catch.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.GeneralError, System.Reflection.MethodInfo.GetCurrentMethod(), ex, En_Provider.FourWhats.ToString()));
            }
            // Returns the raw body even when the provider reported failure inside it. The callers
            // in this class ignore the returned text.
            return mvarHTMLReqFile;
        }


        /// <summary>
        /// Type "RQ" reports a payment-gateway request and "RS" reports its response. Each goes to
        /// its own configured number, and nothing is sent when that number is empty. The filled
        /// body is returned whether or not it was sent.
        /// </summary>
        public static string BuildPaymentGatewayWhatsappTemplate(string Service, string Type, string PG_Provider, Dictionary<string, object> PgParameters, Dictionary<string, string> RSPParameters = null, int SearchId = 0)
        {
            // Read outside the try, so the catch path can use the same switch to decide whether
            // its fallback is sent.
            string _4Whats_IsActive = !string.IsNullOrEmpty(ObbeMex.Shared.Value("4Whats_IsActive")) ? ObbeMex.Shared.Value("4Whats_IsActive") : "0";
            // body is the return value; it stays empty when the configured number or the template
            // is missing.
            var body = "";
            // subject is filled alongside the body but is never sent or returned.
            var subject = "";
            var deviceType = "";
            var endPointDmain = "";
            var browserDetails = "";
            var IPddress = "";
            var PaxEmail = "";
            var PaxPhone = "";
            // The paid amount is parsed only in the request branch, so the response text never
            // fills #Amount#.
            decimal dPg_paidAmount = 0;
            // searchId is the value found in the session and differs from the SearchId parameter
            // only by case, which C# treats as a separate name. The request branch uses this
            // local, while the response branch and the catch use the parameter.
            int searchId = 0;
            try
            {
                // Device, domain, browser and IP are gathered before the Type check, so they are
                // read even when nothing is sent. A failure here already leads to the catch path.
                deviceType = CommonBL.GetRequestDevice();
                endPointDmain = STPSessionHelper.HttpContextHelper.Current.Request.Scheme.ToString() + "://" + STPSessionHelper.HttpContextHelper.Current.Request.Host.ToString();
                browserDetails = CommonBL.GetBrowserDetails();
                IPddress = ZentaVik.Utility.GetClientIPAddress();
                // The session user id is stored as a string. A missing value gives 0, and a
                // non-numeric one makes Convert.ToInt32 throw into the catch path.
                int LoggedInUserId = STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString())) : 0;
                // FetchUserById replaces the empty User only for a positive id; the null checks
                // further down matter only if that call returns null.
                MELTAFEN.Models.User UserData = new MELTAFEN.Models.User();
                if (LoggedInUserId > 0)
                {
                    UserData = VALDEDOR.Users.UsersBL.FetchUserById(LoggedInUserId);
                }
                // Any Type other than "RQ" or "RS" builds nothing and returns an empty body.
                if (Type == "RQ")
                {
                    // This is the request-side number. An empty setting ends the RQ branch at
                    // once, and the method returns an empty body.
                    var Whatsapp_NoWhenGoforPayment = string.IsNullOrEmpty(ObbeMex.Shared.Value("PaymentGateway_WhatsappNoWhenGoforPayment")) ? "" : ObbeMex.Shared.Value("PaymentGateway_WhatsappNoWhenGoforPayment").ToString();
                    if (!string.IsNullOrEmpty(Whatsapp_NoWhenGoforPayment))
                    {
                        // The request branch, the response branch and the catch path all use the
                        // same "PG_Request_Whatsapp" template, so one template must carry every
                        // placeholder any of them fills.
                        var emailTemp = EmailTemplatesBL.FetchByEmailType("PG_Request_Whatsapp");
                        if (emailTemp != null)
                        {
                            body = emailTemp.Body;
                            subject = emailTemp.Subject;
                            // Service is compared with En_STP_Module names as strings. This method
                            // checks Activity, while WhatsappNotify checks Activities, so the two
                            // methods use different names for their activity branches.
                            if (Service == En_STP_Module.Flights.ToString())
                            {
                                var air_SearchRQ = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.Air_Sear_RQ.ToString());
                                // Each service branch sets searchId from its own session request.
                                // A missing request leaves it at 0, and the send below is then
                                // skipped.
                                if (air_SearchRQ != null) searchId = air_SearchRQ.SearchId;

                                var pax_Details_Flights = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Pax_Details_Flights.ToString());
                                if (pax_Details_Flights != null)
                                {
                                    // Flight contact details are copied without trimming, while
                                    // most other services trim the email.
                                    PaxEmail = !string.IsNullOrEmpty(pax_Details_Flights.Email) ? pax_Details_Flights.Email : "";
                                    PaxPhone = !string.IsNullOrEmpty(pax_Details_Flights.Phone_PhoneNumber) ? pax_Details_Flights.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.Hotels.ToString())
                            {
                                var hotel_RQ = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
                                if (hotel_RQ != null) searchId = hotel_RQ.SearchId;
                                var pax_Details_Hotel = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.Pax_Details_Hotel.ToString());
                                if (pax_Details_Hotel != null)
                                {
                                    // Email is trimmed of surrounding whitespace for hotel,
                                    // insurance, transfer, visa and package bookings; the phone is
                                    // taken as is.
                                    PaxEmail = pax_Details_Hotel.Email != null ? pax_Details_Hotel.Email.Trim() : "";
                                    PaxPhone = pax_Details_Hotel.Phone_PhoneNumber != null ? pax_Details_Hotel.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.Insurance.ToString())
                            {
                                var ins_Search_RQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                                if (ins_Search_RQ != null) searchId = ins_Search_RQ.SearchId;
                                var pax_Details_Insurance = SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(En_Session.Pax_Details_Insurance.ToString());
                                if (pax_Details_Insurance != null)
                                {
                                    PaxEmail = pax_Details_Insurance.Email != null ? pax_Details_Insurance.Email.Trim() : "";
                                    PaxPhone = pax_Details_Insurance.Phone_PhoneNumber != null ? pax_Details_Insurance.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.Transfers.ToString())
                            {
                                // Transfers read the MeetGreet search request and its passenger
                                // details.
                                var meetGreet_RQ = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.MeetGreet_Search_RQ.ToString());
                                if (meetGreet_RQ != null) searchId = meetGreet_RQ.SearchId;
                                var pax_Details_MeetGreet = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.PassengerDetailsRequest>(En_Session.Pax_Details_MeetGreet.ToString());
                                if (pax_Details_MeetGreet != null)
                                {
                                    PaxEmail = pax_Details_MeetGreet.Email != null ? pax_Details_MeetGreet.Email.Trim() : "";
                                    PaxPhone = pax_Details_MeetGreet.Phone_PhoneNumber != null ? pax_Details_MeetGreet.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.Visa.ToString())
                            {
                                var visa_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
                                if (visa_Search_RQ != null) searchId = visa_Search_RQ.SearchId;
                                var pax_Details_Visa = SessionHelper.GetObjectFromJson<TalviNex.Visa.PassengerDetailsRequest>(En_Session.Pax_Details_Visa.ToString());
                                if (pax_Details_Visa != null)
                                {
                                    PaxEmail = pax_Details_Visa.Email != null ? pax_Details_Visa.Email.Trim() : "";
                                    PaxPhone = pax_Details_Visa.Phone_PhoneNumber != null ? pax_Details_Visa.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.HolidayPackage.ToString())
                            {
                                // HolidayPackage takes the search id from the package booking and
                                // the contact details from the package passenger details.
                                var packageBooking = SessionHelper.GetObjectFromJson<TalviNex.PackageBooking.PackageBooking>(En_Session.PKG_PackageBooking.ToString());
                                if (packageBooking != null) searchId = packageBooking.SearchId;
                                var passengerDetails = SessionHelper.GetObjectFromJson<TalviNex.PackageBooking.PassengerDetails>(En_Session.PKG_PassengerDetails.ToString());
                                if (passengerDetails != null)
                                {
                                    PaxEmail = passengerDetails.Email != null ? passengerDetails.Email.Trim() : "";
                                    PaxPhone = passengerDetails.Phone_PhoneNumber != null ? passengerDetails.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.Activity.ToString())
                            {
                                // Activity bookings take the search id from the "cartid" gateway
                                // parameter. If the key is missing this throws, and the catch path
                                // handles it.
                                searchId = Convert.ToInt32(PgParameters["cartid"].ToString());
                                // The email is copied as is, possibly null, while a null phone
                                // becomes empty text.
                                if (UserData != null)
                                {
                                    PaxEmail = UserData.Email;
                                    PaxPhone = UserData.Phone != null ? UserData.Phone : "";
                                }
                            }
                            // A request message is sent only when a positive search id was found
                            // and its search details exist. Otherwise the method returns the
                            // unfilled template body.
                            if (searchId > 0)
                            {
                                // The search record supplies PaxDetail, BookingDetail and Supplier
                                // for the text.
                                var search = CommonSearchDetailsBL.FetchSearchDetailsById(searchId);
                                if (search != null)
                                {
                                    if (Service == En_STP_Module.Activity.ToString())
                                    {
                                        // For Activity bookings the passenger name is taken from
                                        // the logged-in user. UserData is a fresh empty User when
                                        // nobody is logged in.
                                        search.PaxDetail = UserData.FirstName + " " + UserData.LastName;
                                        // Blanking the supplier makes #Supplier# print nothing for
                                        // Activity.
                                        search.Supplier = "";
                                    }
                                    // Body placeholders are replaced whether or not they appear,
                                    // since Replace does nothing when the text is absent. The
                                    // subject below checks Contains first, with the same result.
                                    body = body.Replace("#SearchId#", searchId.ToString());
                                    body = body.Replace("#PaxName#", search.PaxDetail);
                                    body = body.Replace("#Module#", Service);
                                    body = body.Replace("#BookingDetail#", search.BookingDetail);
                                    body = body.Replace("#Supplier#", search.Supplier);
                                    body = body.Replace("#PGProvider#", PG_Provider);
                                    // pg_paidAmount must be present and parse as a decimal,
                                    // otherwise this throws into the catch path.
                                    dPg_paidAmount = Convert.ToDecimal(PgParameters["pg_paidAmount"].ToString());
                                    // The amount is rounded to 3 decimals, e.g. 10.12345 becomes
                                    // 10.123.
                                    body = body.Replace("#Amount#", Math.Round(dPg_paidAmount, 3).ToString());
                                    body = body.Replace("#IP#", IPddress);
                                    body = body.Replace("#Browser#", browserDetails);
                                    body = body.Replace("#Device#", deviceType);
                                    body = body.Replace("#DomainName#", endPointDmain);
                                    body = body.Replace("#PAXEmail#", PaxEmail);
                                    body = body.Replace("#PAXContact#", PaxPhone);
                                    // The current server time goes through
                                    // DateTimeUtil.GetDateTime, and the returned string fills
                                    // #DateTime#.
                                    string _dateTime = ZentaVik.Utility.DateTimeUtil.GetDateTime(DateTime.Now);
                                    body = body.Replace("#DateTime#", _dateTime);
                                    // The subject is filled for parity with the email template,
                                    // but only the body is sent over WhatsApp.
                                    if (subject.Contains("#Module#"))
                                    {
                                        subject = subject.Replace("#Module#", Service);
                                    }
                                    if (subject.Contains("#SearchId#"))
                                    {
                                        subject = subject.Replace("#SearchId#", searchId.ToString());
                                    }
                                    if (subject.Contains("#PaxName#"))
                                    {
                                        subject = subject.Replace("#PaxName#", search.PaxDetail);
                                    }
                                    if (subject.Contains("#PGProvider#"))
                                    {
                                        subject = subject.Replace("#PGProvider#", PG_Provider);
                                    }
                                    if (subject.Contains("#Amount#"))
                                    {
                                        subject = subject.Replace("#Amount#", Math.Round(dPg_paidAmount, 3).ToString());
                                    }
                                    // Sending happens only after every placeholder is filled, and
                                    // the recipient is the request-side number read above.
                                    if (_4Whats_IsActive == "1")
                                    {
                                        body = body.Replace("\\n", "\n");
                                        // A send failure throws out of Get4Whats into this
                                        // method's catch, which then builds and sends a fallback
                                        // to the response number.
                                        Get4Whats(body, Service, "NotifyPG_Request_Whatsapp_RQ_4Whats", Whatsapp_NoWhenGoforPayment);
                                    }

                                }
                            }
                        }
                    }
                }
                else if (Type == "RS")
                {
                    // This is the response-side number; when it is empty, the RS branch does
                    // nothing and body stays empty.
                    var Whatsapp_NoWhenRecieveResponse = string.IsNullOrEmpty(ObbeMex.Shared.Value("PaymentGateway_WhatsappNoWhenRecieveResponse")) ? "" : ObbeMex.Shared.Value("PaymentGateway_WhatsappNoWhenRecieveResponse").ToString();
                    if (!string.IsNullOrEmpty(Whatsapp_NoWhenRecieveResponse))
                    {
                        var emailTemp = EmailTemplatesBL.FetchByEmailType("PG_Request_Whatsapp");
                        if (emailTemp != null)
                        {
                            body = emailTemp.Body;
                            subject = emailTemp.Subject;
                            if (Service == En_STP_Module.Flights.ToString())
                            {
                                var air_SearchRQ = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.Air_Sear_RQ.ToString());
                                if (air_SearchRQ != null) searchId = air_SearchRQ.SearchId;

                                var pax_Details_Flights = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Pax_Details_Flights.ToString());
                                if (pax_Details_Flights != null)
                                {
                                    PaxEmail = !string.IsNullOrEmpty(pax_Details_Flights.Email) ? pax_Details_Flights.Email : "";
                                    PaxPhone = !string.IsNullOrEmpty(pax_Details_Flights.Phone_PhoneNumber) ? pax_Details_Flights.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.Hotels.ToString())
                            {
                                var hotel_RQ = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
                                if (hotel_RQ != null) searchId = hotel_RQ.SearchId;
                                var pax_Details_Hotel = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.Pax_Details_Hotel.ToString());
                                if (pax_Details_Hotel != null)
                                {
                                    PaxEmail = pax_Details_Hotel.Email != null ? pax_Details_Hotel.Email.Trim() : "";
                                    PaxPhone = pax_Details_Hotel.Phone_PhoneNumber != null ? pax_Details_Hotel.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.Insurance.ToString())
                            {
                                var ins_Search_RQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                                if (ins_Search_RQ != null) searchId = ins_Search_RQ.SearchId;
                                var pax_Details_Insurance = SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(En_Session.Pax_Details_Insurance.ToString());
                                if (pax_Details_Insurance != null)
                                {
                                    PaxEmail = pax_Details_Insurance.Email != null ? pax_Details_Insurance.Email.Trim() : "";
                                    PaxPhone = pax_Details_Insurance.Phone_PhoneNumber != null ? pax_Details_Insurance.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.Transfers.ToString())
                            {
                                var meetGreet_RQ = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.MeetGreet_Search_RQ.ToString());
                                if (meetGreet_RQ != null) searchId = meetGreet_RQ.SearchId;
                                var pax_Details_MeetGreet = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.PassengerDetailsRequest>(En_Session.Pax_Details_MeetGreet.ToString());
                                if (pax_Details_MeetGreet != null)
                                {
                                    PaxEmail = pax_Details_MeetGreet.Email != null ? pax_Details_MeetGreet.Email.Trim() : "";
                                    PaxPhone = pax_Details_MeetGreet.Phone_PhoneNumber != null ? pax_Details_MeetGreet.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.Visa.ToString())
                            {
                                var visa_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
                                if (visa_Search_RQ != null) searchId = visa_Search_RQ.SearchId;
                                var pax_Details_Visa = SessionHelper.GetObjectFromJson<TalviNex.Visa.PassengerDetailsRequest>(En_Session.Pax_Details_Visa.ToString());
                                if (pax_Details_Visa != null)
                                {
                                    PaxEmail = pax_Details_Visa.Email != null ? pax_Details_Visa.Email.Trim() : "";
                                    PaxPhone = pax_Details_Visa.Phone_PhoneNumber != null ? pax_Details_Visa.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.HolidayPackage.ToString())
                            {
                                var packageBooking = SessionHelper.GetObjectFromJson<TalviNex.PackageBooking.PackageBooking>(En_Session.PKG_PackageBooking.ToString());
                                if (packageBooking != null) searchId = packageBooking.SearchId;
                                var passengerDetails = SessionHelper.GetObjectFromJson<TalviNex.PackageBooking.PassengerDetails>(En_Session.PKG_PassengerDetails.ToString());
                                if (passengerDetails != null)
                                {
                                    PaxEmail = passengerDetails.Email != null ? passengerDetails.Email.Trim() : "";
                                    PaxPhone = passengerDetails.Phone_PhoneNumber != null ? passengerDetails.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.Activity.ToString())
                            {
                                // Activity sets no search id and reads no cart id on this side;
                                // the response text depends only on the SearchId parameter.
                                if (UserData != null)
                                {
                                    PaxEmail = UserData.Email;
                                    PaxPhone = UserData.Phone != null ? UserData.Phone : "";
                                }
                            }
                            // The response message reads search and receipt data by the SearchId
                            // parameter, not by the searchId local; the session lookups above only
                            // supply the passenger email and phone.
                            var search = CommonSearchDetailsBL.FetchSearchDetailsById(SearchId);
                            var tranDetails = PG_RecieptBL.FetchLastReceiptBySearchId(SearchId);
                            // A null search record takes the else branch further down, which sends
                            // an apology text in place of the filled template.
                            if (search != null)
                            {
                                if (Service == En_STP_Module.Activity.ToString())
                                {
                                    // As on the request side, Activity names come from the session
                                    // user and the supplier is blanked.
                                    search.PaxDetail = UserData.FirstName + " " + UserData.LastName;
                                    search.Supplier = "";
                                }
                                body = body.Replace("#SearchId#", SearchId.ToString());
                                body = body.Replace("#PaxName#", search.PaxDetail);
                                body = body.Replace("#Module#", Service);
                                body = body.Replace("#BookingDetail#", search.BookingDetail);
                                body = body.Replace("#Supplier#", search.Supplier);
                                body = body.Replace("#PGProvider#", PG_Provider);
                                string _dateTime = ZentaVik.Utility.DateTimeUtil.GetDateTime(DateTime.Now);
                                body = body.Replace("#DateTime#", _dateTime);
                                body = body.Replace("#IP#", IPddress);
                                body = body.Replace("#Browser#", browserDetails);
                                body = body.Replace("#Device#", deviceType);
                                body = body.Replace("#DomainName#", endPointDmain);
                                body = body.Replace("#PAXEmail#", PaxEmail);
                                body = body.Replace("#PAXContact#", PaxPhone);
                                // Only the response text fills #CompanyName#, from
                                // PortalSettings_User with an empty argument. The request branch
                                // and the catch path leave it as literal text.
                                body = body.Replace("#CompanyName#", PortalSettingsBL.PortalSettings_User("").CompanyName);
                                if (subject.Contains("#Module#"))
                                {
                                    subject = subject.Replace("#Module#", Service);
                                }
                                if (subject.Contains("#SearchId#"))
                                {
                                    subject = subject.Replace("#SearchId#", SearchId.ToString());
                                }
                                if (subject.Contains("#PaxName#"))
                                {
                                    subject = subject.Replace("#PaxName#", search.PaxDetail);
                                }
                                if (subject.Contains("#PGProvider#"))
                                {
                                    // Neither the subject nor the body has #Amount# filled on the
                                    // response path.
                                    subject = subject.Replace("#PGProvider#", PG_Provider);
                                }
                                // Some provider names are compared exactly and others with
                                // Contains. Both checks are case-sensitive, e.g. "Tabadul" will
                                // not match "tabadul".
                                if (PG_Provider == "migs")
                                {
                                    // Each provider branch fills #PaymentStatus#, #Remark# and
                                    // #ReferenceNo# from the response keys when the dictionary has
                                    // entries. Only the first branch whose name test matches runs.
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        // The status key is read without a ContainsKey check. A
                                        // response without it throws, and the message is rebuilt
                                        // on the catch path instead.
                                        body = body.Replace("#PaymentStatus#", RSPParameters["vpc_TxnResponseCode"].ToString());
                                        // Optional keys missing from the response become a single
                                        // space here. Other branches use a space, empty text or a
                                        // dash, so a blank field can print differently per
                                        // provider.
                                        if (RSPParameters.ContainsKey("vpc_Message"))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters["vpc_Message"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("vpc_TransactionNo"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["vpc_TransactionNo"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", "");
                                        }
                                    }
                                    else
                                    {
                                        // An empty or missing response dictionary is reported with
                                        // this fixed status text. The same text is used for every
                                        // provider.
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider == "payfort")
                                {
                                    // The provider name is matched exactly, so a different case or
                                    // extra text falls through to the later branches.
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        // As in the first branch, the status key is read without a
                                        // guard; only the remark and reference keys are checked
                                        // first.
                                        body = body.Replace("#PaymentStatus#", RSPParameters["status"].ToString());
                                        if (RSPParameters.ContainsKey("response_message"))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters["response_message"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("fort_id"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["fort_id"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", "");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider == "credimax")
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {

                                        // Every key is guarded here. A response with entries but
                                        // none of these keys gives a space for status and remark
                                        // and empty text for the reference.
                                        if (RSPParameters.ContainsKey(("ResponseType")))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("PG_Status"))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters["PG_Status"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("ReceiptNo"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["ReceiptNo"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", "");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider == "knet")
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        // Status is read unguarded from "Result", and the remark
                                        // is always a dash in this branch.
                                        body = body.Replace("#PaymentStatus#", RSPParameters["Result"].ToString());
                                        body = body.Replace("#Remark#", "-");
                                        if (RSPParameters.ContainsKey("tap_id"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["Ref"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }

                                else if (PG_Provider == "tap")
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {

                                        // Status is read unguarded from "ResponseType", and the
                                        // remark is always a dash.
                                        body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"].ToString());
                                        body = body.Replace("#Remark#", "-");
                                        if (RSPParameters.ContainsKey("tap_id"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["tap_id"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", "");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }

                                else if (PG_Provider == "atom")
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        // All three keys are guarded, and a missing one becomes
                                        // empty text, not a space as in most other branches.
                                        if (RSPParameters.ContainsKey("ResponseType"))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", "");
                                        }
                                        if (RSPParameters.ContainsKey("ResponseMessage"))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters["ResponseMessage"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", "");
                                        }
                                        if (RSPParameters.ContainsKey("PG_ReceiptNo"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["PG_ReceiptNo"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", "");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }

                                else if (PG_Provider.Contains("paytab"))
                                {
                                    // This branch and several below match with Contains, so a
                                    // provider string holding the text anywhere selects it, e.g. a
                                    // name with an added suffix still matches. A null PG_Provider
                                    // that gets this far throws at the first Contains check and
                                    // goes to the catch path.
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey("ResponseType"))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("ResponseMessage"))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters["ResponseMessage"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("PG_ReceiptNo"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["PG_ReceiptNo"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider.Contains("myfatoorah"))
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        // En_Payment_RS.ResponseType.ToString() returns the member
                                        // name "ResponseType", so this guard and the literal key
                                        // read below name the same entry.
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            // The dictionary values are already strings, so this
                                            // read needs no ToString.
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("InvoiceId"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["InvoiceId"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider == "ngenius")
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("CustomerReference"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["CustomerReference"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider == "pesapal")
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        // Two reference keys are tried in order: the first one
                                        // present is used, and with neither a space is written.
                                        if (RSPParameters.ContainsKey("pesapal_merchant_reference"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["pesapal_merchant_reference"].ToString());
                                        }
                                        else if (RSPParameters.ContainsKey("OrderMerchantReference"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["OrderMerchantReference"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider == "stripe")
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("PG_ReceiptNo"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["PG_ReceiptNo"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider == "spotii")
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("Order_Id"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["Order_Id"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider.Contains("vistamoney"))
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("Payment_Id"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["Payment_Id"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider == "ottu")
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("order_no"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["order_no"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider.Contains("hyperpay"))
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("PaymentId"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["PaymentId"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider.Contains("tabby"))
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("payment_id"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["payment_id"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider.Contains("tesspayment"))
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("PaymentId"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["PaymentId"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider.Contains("zaincash"))
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("OperationId"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["OperationId"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider.Contains("Tabadul"))
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("PaymentId"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["PaymentId"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider.Contains("neoleap"))
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("paymentId"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["paymentId"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider.Contains("razorpay"))
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("razorpay_payment_id"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["razorpay_payment_id"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                else if (PG_Provider.Contains("geidea"))
                                {
                                    if (RSPParameters != null && RSPParameters.Count > 0)
                                    {
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseType.ToString()))
                                        {
                                            body = body.Replace("#PaymentStatus#", RSPParameters["ResponseType"]);
                                        }
                                        else
                                        {
                                            body = body.Replace("#PaymentStatus#", " ");
                                        }
                                        if (RSPParameters.ContainsKey(En_Payment_RS.ResponseMessage.ToString()))
                                        {
                                            body = body.Replace("#Remark#", RSPParameters[En_Payment_RS.ResponseMessage.ToString()].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#Remark#", " ");
                                        }
                                        if (RSPParameters.ContainsKey("transactionId"))
                                        {
                                            body = body.Replace("#ReferenceNo#", RSPParameters["transactionId"].ToString());
                                        }
                                        else
                                        {
                                            body = body.Replace("#ReferenceNo#", " ");
                                        }
                                    }
                                    else
                                    {
                                        body = body.Replace("#PaymentStatus#", "Cancel Or something Else");
                                        body = body.Replace("#Remark#", "-");
                                        body = body.Replace("#ReferenceNo#", "");
                                    }
                                }
                                // After a provider branch runs, the placeholders it did not
                                // replace stay as literal text in the body.
                                if (_4Whats_IsActive == "1")
                                {
                                    // The newline conversion runs after all replacements, so
                                    // response values containing a literal backslash-n are also
                                    // turned into line breaks.
                                    body = body.Replace("\\n", "\n");
                                    // The response number receives the text under the request name
                                    // "NotifyPG_Responce_Whatsapp_RS_4Whats", which tags its
                                    // provider log rows.
                                    Get4Whats(body, Service, "NotifyPG_Responce_Whatsapp_RS_4Whats", Whatsapp_NoWhenRecieveResponse);
                                }
                            }
                            else
                            {
                                // No search record was found. The template is sent with only
                                // #SearchId# filled in and the apology text appended, so any other
                                // placeholders stay as literal text.
                                body = body.Replace("#SearchId#", SearchId.ToString());
                                // No space or newline is added before the appended text, so it
                                // joins the last character of the template body.
                                body += "Sorry due to some tenchinely reason whole mail won't send we are sorry for please co-ordinate with Support Team";
                                if (_4Whats_IsActive == "1")
                                {
                                    body = body.Replace("\\n", "\n");
                                    Get4Whats(body, Service, "NotifyPG_Responce_Whatsapp_RS_4Whats", Whatsapp_NoWhenRecieveResponse);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in either branch, whether Type is "RQ" or "RS", ends here and sends
                // a response-style message to the response number, provided that number is
                // configured.
                ZentaVik.Log.Error($"Error in BuildPaymentGatewayEmailTemplate() Service: {Service} and Type: {Type} CommonBAL", ex);
                // The configuration value is read again here, because the RS branch's own local is
                // out of scope in this catch.
                var Whatsapp_NoWhenRecieveResponse = string.IsNullOrEmpty(ObbeMex.Shared.Value("PaymentGateway_WhatsappNoWhenRecieveResponse")) ? "" : ObbeMex.Shared.Value("PaymentGateway_WhatsappNoWhenRecieveResponse").ToString();
                if (!string.IsNullOrEmpty(Whatsapp_NoWhenRecieveResponse))
                {
                    // The template is fetched again here. An exception from this lookup is not
                    // caught, so it leaves the method.
                    var emailTemp = EmailTemplatesBL.FetchByEmailType("PG_Request_Whatsapp");
                    if (emailTemp != null)
                    {
                        // The body is reset from the template, discarding whatever the failed
                        // branch had already filled.
                        body = emailTemp.Body;
                        subject = emailTemp.Subject;
                        // Errors while reading session data are swallowed so that the fallback
                        // message is still built. Only Flights, Hotels, Insurance and Transfers
                        // fill the passenger details here.
                        try
                        {
                            // Visa, HolidayPackage and Activity have no branch here, so their
                            // email and phone stay as filled before the failure, or empty.
                            if (Service == En_STP_Module.Flights.ToString())
                            {
                                var air_SearchRQ = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.Air_Sear_RQ.ToString());
                                if (air_SearchRQ != null) searchId = air_SearchRQ.SearchId;

                                var pax_Details_Flights = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.Pax_Details_Flights.ToString());
                                if (pax_Details_Flights != null)
                                {
                                    PaxEmail = !string.IsNullOrEmpty(pax_Details_Flights.Email) ? pax_Details_Flights.Email : "";
                                    PaxPhone = !string.IsNullOrEmpty(pax_Details_Flights.Phone_PhoneNumber) ? pax_Details_Flights.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.Hotels.ToString())
                            {
                                var hotel_RQ = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
                                if (hotel_RQ != null) searchId = hotel_RQ.SearchId;
                                var pax_Details_Hotel = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.Pax_Details_Hotel.ToString());
                                if (pax_Details_Hotel != null)
                                {
                                    PaxEmail = pax_Details_Hotel.Email != null ? pax_Details_Hotel.Email.Trim() : "";
                                    PaxPhone = pax_Details_Hotel.Phone_PhoneNumber != null ? pax_Details_Hotel.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.Insurance.ToString())
                            {
                                var ins_Search_RQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                                if (ins_Search_RQ != null) searchId = ins_Search_RQ.SearchId;
                                var pax_Details_Insurance = SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(En_Session.Pax_Details_Insurance.ToString());
                                if (pax_Details_Insurance != null)
                                {
                                    PaxEmail = pax_Details_Insurance.Email != null ? pax_Details_Insurance.Email.Trim() : "";
                                    PaxPhone = pax_Details_Insurance.Phone_PhoneNumber != null ? pax_Details_Insurance.Phone_PhoneNumber : "";
                                }
                            }
                            else if (Service == En_STP_Module.Transfers.ToString())
                            {
                                var meetGreet_RQ = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.MeetGreet_Search_RQ.ToString());
                                if (meetGreet_RQ != null) searchId = meetGreet_RQ.SearchId;
                                var pax_Details_MeetGreet = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.PassengerDetailsRequest>(En_Session.Pax_Details_MeetGreet.ToString());
                                if (pax_Details_MeetGreet != null)
                                {
                                    PaxEmail = pax_Details_MeetGreet.Email != null ? pax_Details_MeetGreet.Email.Trim() : "";
                                    PaxPhone = pax_Details_MeetGreet.Phone_PhoneNumber != null ? pax_Details_MeetGreet.Phone_PhoneNumber : "";
                                }
                            }
                        }
                        catch (Exception)
                        { }
                        // The fallback also looks up the SearchId parameter, so a response message
                        // can still carry search details when the session objects failed to load.
                        var search = CommonSearchDetailsBL.FetchSearchDetailsById(SearchId);
                        // The fallback fills only the common fields; #PaymentStatus#, #Remark#,
                        // #ReferenceNo#, #Amount# and #CompanyName# stay as literal text.
                        if (search != null)
                        {
                            body = body.Replace("#SearchId#", SearchId.ToString());
                            body = body.Replace("#PaxName#", search.PaxDetail);
                            body = body.Replace("#Module#", Service);
                            body = body.Replace("#BookingDetail#", search.BookingDetail);
                            body = body.Replace("#Supplier#", search.Supplier);
                            body = body.Replace("#PGProvider#", PG_Provider);
                            string _dateTime = ZentaVik.Utility.DateTimeUtil.GetDateTime(DateTime.Now);
                            body = body.Replace("#DateTime#", _dateTime);
                            body = body.Replace("#IP#", IPddress);
                            body = body.Replace("#Browser#", browserDetails);
                            body = body.Replace("#Device#", deviceType);
                            body = body.Replace("#DomainName#", endPointDmain);
                            body = body.Replace("#PAXEmail#", PaxEmail);
                            body = body.Replace("#PAXContact#", PaxPhone);
                            if (subject.Contains("#Module#"))
                            {
                                subject = subject.Replace("#Module#", Service);
                            }
                            if (subject.Contains("#SearchId#"))
                            {
                                subject = subject.Replace("#SearchId#", SearchId.ToString());
                            }
                            if (subject.Contains("#PaxName#"))
                            {
                                subject = subject.Replace("#PaxName#", search.PaxDetail);
                            }
                            if (subject.Contains("#PGProvider#"))
                            {
                                subject = subject.Replace("#PGProvider#", PG_Provider);
                            }
                            if (_4Whats_IsActive == "1")
                            {
                                body = body.Replace("\\n", "\n");
                                // Nothing catches a failure from this send or the lookups in this
                                // block, so such an exception leaves
                                // BuildPaymentGatewayWhatsappTemplate.
                                Get4Whats(body, Service, "NotifyPG_Responce_Whatsapp_RS_4Whats", Whatsapp_NoWhenRecieveResponse);
                            }
                        }
                        else
                        {
                            body = body.Replace("#SearchId#", SearchId.ToString());
                            // Same apology fallback as the response branch, sent to the response
                            // number.
                            body += "Sorry due to some tenchinely reason whole mail won't send we are sorry for please co-ordinate with Support Team";
                            if (_4Whats_IsActive == "1")
                            {
                                body = body.Replace("\\n", "\n");
                                Get4Whats(body, Service, "NotifyPG_Responce_Whatsapp_RS_4Whats", Whatsapp_NoWhenRecieveResponse);
                            }
                        }
                    }
                }
            }
            // When the response number is not configured, body still holds whatever was filled
            // before the failure, possibly a partly filled template.
            return body;
        }






        /// <summary>
        /// Looks up the booking created in this session for the module and posts a confirmation PDF
        /// message for it. Errors are logged and not thrown.
        /// </summary>
        public static void SendItineraryWithWhatsapp(string FilePath, En_STP_Module Module)
        {
            try
            {
                // Stays 0 when the module has no branch or the session object is missing, and then
                // nothing is sent.
                int BookingId = 0;

                // Module is an enum here, so comparisons are on enum values rather than on names
                // as in WhatsappNotify.
                if (Module == En_STP_Module.Flights)
                {
                    var air_Result = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.Air_Result.ToString());
                    if (air_Result != null)
                        BookingId = air_Result.NewBookingId;
                }
                else if (Module == En_STP_Module.Hotels)
                {
                    var Hotel_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());
                    if (Hotel_Search_RQ != null)
                        BookingId = Hotel_Search_RQ.NewBookingId;
                }
                else if (Module == En_STP_Module.Insurance)
                {
                    var Insurance_Search_RQ = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                    if (Insurance_Search_RQ != null)
                        BookingId = Insurance_Search_RQ.NewBookingId;
                }
                else if (Module == En_STP_Module.Visa)
                {
                    var Visa_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
                    if (Visa_Search_RQ != null)
                        BookingId = Visa_Search_RQ.NewBookingId;
                }
                else if (Module == En_STP_Module.Activities)
                {
                    var Visa_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Activities.ActivityServiceResult>(En_Session.Act_Result.ToString());
                    if (Visa_Search_RQ != null)
                        BookingId = Visa_Search_RQ.NewBookingId;
                }
                else if (Module == En_STP_Module.DynamicPackage)
                {
                    var Visa_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.DynamicPackage.SearchPackageModel>(En_Session.PKG_SearchPackageModel.ToString());
                    if (Visa_Search_RQ != null)
                        BookingId = Visa_Search_RQ.NewBookingId;
                }
                else if (Module == En_STP_Module.ManualEntry)
                {
                    var ManualService = SessionHelper.GetObjectFromJson<TalviNex.ManualServices.ManualService>(En_Session.ManualService_Request.ToString());
                    // Only a positive id is taken, so a 0 or negative id on the manual request
                    // leads to the offline fallback.
                    if (ManualService != null && ManualService.NewBookingId > 0)
                        BookingId = ManualService.NewBookingId;
                    // Manual bookings without a booking id on the manual service request fall back
                    // to the offline service request held in the session.
                    if (BookingId == 0)
                    {
                        var OfflineServices = SessionHelper.GetObjectFromJson<TalviNex.ManualServices.OfflineServices>(En_Session.OfflineService_RQ.ToString());
                        if (OfflineServices != null)
                            BookingId = OfflineServices.NewBookingId;
                    }
                }
                // Only a positive id proceeds. This is stricter than WhatsappNotify, which loads
                // any non-zero id.
                if (BookingId > 0)
                {
                    BookMaster book = new BookMaster();
                    // This check is always true inside the BookingId > 0 block.
                    if (BookingId != 0)
                    {
                        // The loaded booking is passed to SendItineraryRQ, which reads ContactNo,
                        // the lead name, PNR and travel date from it.
                        book = BookingBL.Get_PNR_BY_bookingId(BookingId);
                        // An empty request, which happens when no WABA number is found or building
                        // fails, means nothing is posted.
                        string Request = SendItineraryRQ(FilePath, Module, book);
                        if (!string.IsNullOrEmpty(Request))
                        {
                            // InfinitoCommon rethrows failures wrapped, and the catch below logs
                            // them, so the caller never sees a send failure.
                            InfinitoCommon(Request, Module.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Module is an enum, so its name parses back into the same member for the error
                // log.
                string ExceptionMsg = ex.InnerException == null ? Module.ToString() + " : " + Convert.ToString(ex.Message) + ex.StackTrace.ToString() : Module + " : " + Convert.ToString(ex.InnerException.Message) + ex.StackTrace.ToString();
                VALDEDOR.ErrorLogBL.LogError((En_STP_Module)Enum.Parse(typeof(En_STP_Module), Module.ToString()), En_ErrorType.Exception, ExceptionMsg, true, ex);
            }
        }


        /// <summary>
        /// Builds the JSON send request for the confirmation PDF. It returns an empty string when
        /// no WABA number applies or when building fails.
        /// </summary>
        public static string SendItineraryRQ(string FilePath, En_STP_Module Module, BookMaster objBookMaster)
        {
            // Stays empty on any failure or without a sender number, which tells
            // SendItineraryWithWhatsapp to skip the post.
            string result = string.Empty;
            try
            {
                // The sender number comes from the branch of the booking's sub-agency or
                // corporate; Module is used only for error logging there.
                var WABANumbar = GetWABANumbar(Module.ToString(), objBookMaster);
                // The template is looked up by name. A null result makes the next line throw, and
                // the catch then returns an empty string.
                var WTemplates = WhatsappTemplatesBL.GetWhatsappTemplatesFromName("All Module - Confirmation");
                // The text is tilde-joined as template id~lead name~PNR~travel date~"Confirm". The
                // fields are positional, so their order must match the provider template.
                string Text = WTemplates.ProviderTemplateID + "~" + objBookMaster.MainPersonName + "~" + objBookMaster.MasterPNRNo.ToString() + "~" + objBookMaster.TravelDate.ToString() + "~Confirm";
                // The Text line is built before this check, so a template failure is raised even
                // when no sender number exists.
                if (!string.IsNullOrEmpty(WABANumbar))
                {
                    List<object> contactsDestination = new List<object>();
                    // The recipient is the booking's ContactNo exactly as stored; unlike
                    // NotifyPassenger, no spaces or dashes are removed.
                    var destination = new
                    {
                        type = "1",
                        destination = objBookMaster.ContactNo,
                        channel = WABANumbar,
                        preferredChannel = ""
                    };
                    contactsDestination.Add(destination);
                    List<object> contacts = new List<object>();
                    // mediaName is the last "/"-separated part of FilePath, e.g. "a/b/c.pdf" gives
                    // "c.pdf", while the full path goes in mediaUrl. Serialized names keep the
                    // property casing, so "Text" and "Destination" appear capitalized while the
                    // other names start lowercase.
                    var commonContacts = new
                    {
                        type = 1,
                        refId = objBookMaster.BookingId,
                        messageTypeId = WTemplates.MessageTypeID,
                        messageType = "document",
                        mimeType = "application/pdf",
                        mediaUrl = FilePath,
                        mediaName = FilePath.Split("/").LastOrDefault(),
                        Text = Text,
                        Destination = contactsDestination.ToArray()
                    };
                    contacts.Add(commonContacts);
                    // The wrapper values here are fixed literals; the only per-message data is the
                    // contacts array built above.
                    var data = new
                    {
                        secret = "2.0",
                        accountType = new
                        {
                            channel = ""
                        },
                        Contacts = contacts.ToArray()
                    };
                    var whatsapp = new
                    {
                        version = "1.0",
                        data = data
                    };
                    // Json.NET serializes the anonymous objects into the JSON string returned to
                    // the caller.
                    result = JsonConvert.SerializeObject(whatsapp);
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; the caller then gets an empty string and posts nothing.
                string ExceptionMsg = ex.InnerException == null ? Module.ToString() + " : " + Convert.ToString(ex.Message) + ex.StackTrace.ToString() : Module + " : " + Convert.ToString(ex.InnerException.Message) + ex.StackTrace.ToString();
                VALDEDOR.ErrorLogBL.LogError((En_STP_Module)Enum.Parse(typeof(En_STP_Module), Module.ToString()), En_ErrorType.Exception, ExceptionMsg, true, ex);
            }
            return result;
        }


        /// <summary>
        /// Posts a prepared JSON request to the Infinito unified send endpoint and logs both
        /// success and failure.
        /// </summary>
        public static string InfinitoCommon(string request, string Module)
        {
            // Receives the response body on success; on failure the method throws instead of
            // returning.
            string result = "";
            // URL, client id and password each default to empty text when unset, and they are used
            // without further checks.
            var InfinitoURL = string.IsNullOrEmpty(ObbeMex.Shared.Value("Infinito_URL")) ? "" : ObbeMex.Shared.Value("Infinito_URL");
            var InfinitoClientId = string.IsNullOrEmpty(ObbeMex.Shared.Value("Infinito_ClientId")) ? "" : ObbeMex.Shared.Value("Infinito_ClientId");
            var InfinitoClientPassword = string.IsNullOrEmpty(ObbeMex.Shared.Value("Infinito_ClientPassword")) ? "" : ObbeMex.Shared.Value("Infinito_ClientPassword");
            // The send path is appended to the configured base URL, so the base URL should have no
            // trailing slash.
            string url = InfinitoURL + "/unified/v2/send";
            var stopWatch = new System.Diagnostics.Stopwatch();
            int responseInMiliseconds = 0;
            HttpWebRequest httpWReq = null;
            HttpWebResponse httpWResp = null;
            // Id and password are joined with a colon, e.g. "a" and "b" give "a:b", which
            // Base64-encodes to "YTpi" in the header below.
            string auth = InfinitoClientId + ":" + InfinitoClientPassword;
            // This is HTTP Basic authentication with "id:password" in Base64. On .NET 6,
            // Encoding.Default is UTF-8.
            auth = System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(auth));
            try
            {
                httpWReq = (HttpWebRequest)WebRequest.Create(url);
                httpWReq.ContentType = "application/json";
                httpWReq.Headers.Add("Authorization", "Basic " + auth);
                httpWReq.Method = "POST";
                byte[] plainTextBytes = Encoding.UTF8.GetBytes(request);
                // ContentLength counts UTF-8 bytes, not characters, so a two-byte character such
                // as "é" adds 2.
                httpWReq.ContentLength = plainTextBytes.Length;
                // The body is written before the stopwatch starts, so the logged time covers only
                // the wait for the response.
                Stream dataStream = httpWReq.GetRequestStream();
                dataStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                dataStream.Close();
                try
                {
                    stopWatch.Start();
                    // Non-success HTTP status codes surface as a WebException from GetResponse and
                    // are handled by the catch below.
                    httpWResp = (HttpWebResponse)httpWReq.GetResponse();
                    stopWatch.Stop();
                    // The value is whole seconds rounded up, despite the variable name.
                    responseInMiliseconds = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
                }
                catch (Exception ex)
                {
                    // The stopwatch is stopped here too, so failed calls are logged with their
                    // elapsed time rounded up. Get4Whats, by contrast, logs 0 for a failed call.
                    stopWatch.Stop();
                    responseInMiliseconds = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);
                    string errResp = "";
                    System.Net.WebException webEx = ex as System.Net.WebException;
                    // Only a WebException that carries a response has an error body to read; other
                    // failures are logged with empty response text.
                    if (webEx != null && webEx.Response != null)
                    {
                        using (var sr = new StreamReader(webEx.Response.GetResponseStream()))
                        {
                            // All spaces, tabs and line breaks are removed from the error body
                            // before logging, including those inside values.
                            errResp = sr.ReadToEnd().Replace(" ", "").Replace("\n", "").Replace("\r", "").Replace("\t", "");
                        }
                    }
                    // The failure is logged before the exception is thrown, so failed posts also
                    // leave a provider log row.
                    ObbeMex.DBService.GenerateLog(request, errResp, responseInMiliseconds, En_ExecutionStatus.Failed.ToString(), Module.ToString(), En_Provider.Infinito.ToString(), "ConfirmationMessage", "", 0, 0, "", null, "");
                    // The outer catch wraps this exception again as ApiError, so the caller
                    // receives it wrapped twice.
                    throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.ApiError, System.Reflection.MethodInfo.GetCurrentMethod(), ex, En_Provider.Infinito.ToString()));
                }
                // The success response is read to the end before the log row is written.
                using (var sr = new StreamReader(httpWResp.GetResponseStream()))
                {
                    result = sr.ReadToEnd();
                    sr.Close();
                }
                // Every post is logged under the request name "ConfirmationMessage", including
                // itinerary PDF sends.
                ObbeMex.DBService.GenerateLog(request, result, responseInMiliseconds, En_ExecutionStatus.Success.ToString(), Module.ToString(), En_Provider.Infinito.ToString(), "ConfirmationMessage", "", 0, 0, "", null, "");
            }
            catch (Exception ex)
            {
                // Every failure is rethrown wrapped. Callers such as SendItineraryWithWhatsapp
                // catch it and log it.
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.ApiError, System.Reflection.MethodInfo.GetCurrentMethod(), ex, En_Provider.Infinito.ToString()));
            }
            return result;
        }


        //For Itinerary
        public static void SendItineraryPDFWithWhatsapp(string FilePath, int Bookingid, string sPhoneNo)
        {
            // Declared before the try so the catch can read its BookingType.
            BookMaster book = new BookMaster();
            try
            {
                // Unlike SendItineraryWithWhatsapp, the booking id comes from the caller, not the
                // session, and any non-zero id is loaded.
                if (Bookingid != 0)
                {
                    // The loaded booking supplies the lead name, PNR and travel date; the
                    // recipient is the sPhoneNo argument.
                    book = BookingBL.Get_PNR_BY_bookingId(Bookingid);
                    // The booking type doubles as the module name. It must name an En_STP_Module
                    // member for the error log in the catch to work.
                    string Request = SendItineraryPDFRQ(FilePath, book.BookingType, book, sPhoneNo);
                    if (!string.IsNullOrEmpty(Request))
                    {
                        // Post failures rethrown by InfinitoCommon are logged by the catch below
                        // and not passed on.
                        InfinitoCommon(Request, book.BookingType);
                    }
                }
            }
            catch (Exception ex)
            {
                string ExceptionMsg = ex.InnerException == null ? book.BookingType + " : " + Convert.ToString(ex.Message) + ex.StackTrace.ToString() : book.BookingType + " : " + Convert.ToString(ex.InnerException.Message) + ex.StackTrace.ToString();
                // Enum.Parse throws if BookingType is not an En_STP_Module name, and that
                // exception escapes this catch.
                VALDEDOR.ErrorLogBL.LogError((En_STP_Module)Enum.Parse(typeof(En_STP_Module), book.BookingType), En_ErrorType.Exception, ExceptionMsg, true, ex);
            }
        }

        /// <summary>
        /// This builds the same payload as SendItineraryRQ but uses the ItineraryPDF template and
        /// the given phone number instead of the booking's contact.
        /// </summary>
        public static string SendItineraryPDFRQ(string FilePath, string Module, BookMaster objBookMaster, string sPhoneNo)
        {
            string result = string.Empty;
            try
            {
                // Module is the booking type string here and is used only for error logging inside
                // GetWABANumbar.
                var WABANumbar = GetWABANumbar(Module, objBookMaster);
                // Uses the "All Module - ItineraryPDF" template, whose ids feed the text and
                // messageTypeId.
                var WTemplates = WhatsappTemplatesBL.GetWhatsappTemplatesFromName("All Module - ItineraryPDF");
                // The fields are positional: template id~lead name~PNR~travel date~"Confirm".
                string Text = WTemplates.ProviderTemplateID + "~" + objBookMaster.MainPersonName + "~" + objBookMaster.MasterPNRNo.ToString() + "~" + objBookMaster.TravelDate.ToString() + "~Confirm";
                if (!string.IsNullOrEmpty(WABANumbar))
                {
                    List<object> contactsDestination = new List<object>();
                    // sPhoneNo is sent exactly as given, with no cleaning.
                    var destination = new
                    {
                        type = "1",
                        destination = sPhoneNo,
                        channel = WABANumbar,
                        preferredChannel = ""
                    };
                    contactsDestination.Add(destination);
                    List<object> contacts = new List<object>();
                    var commonContacts = new
                    {
                        type = 1,
                        refId = objBookMaster.BookingId,
                        messageTypeId = WTemplates.MessageTypeID,
                        messageType = "document",
                        mimeType = "application/pdf",
                        mediaUrl = FilePath,
                        mediaName = FilePath.Split("/").LastOrDefault(),
                        Text = Text,
                        Destination = contactsDestination.ToArray()
                    };
                    contacts.Add(commonContacts);
                    var data = new
                    {
                        secret = "2.0",
                        accountType = new
                        {
                            channel = ""
                        },
                        Contacts = contacts.ToArray()
                    };
                    var whatsapp = new
                    {
                        version = "1.0",
                        data = data
                    };
                    result = JsonConvert.SerializeObject(whatsapp);
                }
            }
            catch (Exception ex)
            {
                string ExceptionMsg = ex.InnerException == null ? Module + " : " + Convert.ToString(ex.Message) + ex.StackTrace.ToString() : Module + " : " + Convert.ToString(ex.InnerException.Message) + ex.StackTrace.ToString();
                VALDEDOR.ErrorLogBL.LogError((En_STP_Module)Enum.Parse(typeof(En_STP_Module), Module.ToString()), En_ErrorType.Exception, ExceptionMsg, true, ex);
            }
            return result;
        }



        /// <summary>
        /// Resolves the WhatsApp business sender number from the branch of the booking's sub-agency
        /// or corporate.
        /// </summary>
        public static string GetWABANumbar(string Module, BookMaster objBookMaster)
        {
            // Empty unless a branch with a WABA number is found; any exception also ends with this
            // empty value.
            var result = string.Empty;
            // The lookup order is sub-agency, then corporate. A booking with a sub-agency never
            // falls through to its corporate. An empty result means the caller builds no request
            // and nothing is sent.
            int SubAgencyId = objBookMaster.SubAgencyId != null ? objBookMaster.SubAgencyId.Value : 0;
            int CorporateId = objBookMaster.CorporateId != null ? objBookMaster.CorporateId.Value : 0;
            try
            {
                // One database context serves the sub-agency, corporate and passenger reads and is
                // disposed when the block ends.
                using (MELTAFEN.Data.STPEntities db = new MELTAFEN.Data.STPEntities())
                {
                    // 0 means no branch applies; every rule below sets only a positive id.
                    int BranchId = 0;
                    if (SubAgencyId > 0)
                    {
                        // SingleOrDefault throws if more than one row matches. The catch below
                        // then logs the error and returns an empty number.
                        var subAgency = db.SubAgency.Where(s => s.SubAgencyId == SubAgencyId).SingleOrDefault();
                        if (subAgency != null)
                        {
                            if (subAgency.BranchId != null && subAgency.BranchId > 0)
                            {
                                // The sub-agency's own branch is used with no WhatsApp switch
                                // checked, unlike the non-retail corporate path.
                                BranchId = subAgency.BranchId.Value;
                            }
                        }
                    }
                    else if (CorporateId > 0)
                    {
                        // Same SingleOrDefault rule as for sub-agencies: duplicate corporate rows
                        // make this throw into the catch.
                        var corporate = db.Corporate.Where(c => c.CorporateId == CorporateId).SingleOrDefault();
                        if (corporate != null)
                        {
                            // For a retail corporate, only the first passenger row on the booking
                            // decides. Its profile must exist and be of type Retail before the
                            // corporate branch is used. EnableWhatsapp is not consulted on this
                            // path.
                            if (corporate.IsRetail != null && corporate.IsRetail == true)
                            {
                                // No ordering is applied, so which passenger row counts as first
                                // is up to the database.
                                var Pax = db.BookPaxDetails.Where(s => s.BookingId == objBookMaster.BookingId).FirstOrDefault();
                                if (Pax != null && Pax.ProfileId != null && Pax.ProfileId > 0)
                                {
                                    var ProfileId = Pax.ProfileId.Value;
                                    // The profile id is passed to FetchUserById, and the returned
                                    // user's ProfileType is then checked.
                                    var userr = VALDEDOR.Users.UsersBL.FetchUserById(ProfileId);
                                    if (userr != null && userr.ProfileType != null && userr.ProfileType == En_Profile_Type.Retail.ToString())
                                    {
                                        if (corporate.BranchId != null && corporate.BranchId > 0)
                                        {
                                            BranchId = corporate.BranchId.Value;
                                        }
                                    }
                                }
                            }
                            else if (corporate.EnableWhatsapp != null && corporate.EnableWhatsapp == true)
                            {
                                // For a non-retail corporate, EnableWhatsapp must be true before
                                // its branch is used.
                                if (corporate.BranchId != null && corporate.BranchId > 0)
                                {
                                    BranchId = corporate.BranchId.Value;
                                }
                            }
                        }
                    }
                    // The branch's WABA number is used as the sending channel. A branch without
                    // one yields an empty result and no message.
                    if (BranchId > 0)
                    {
                        var br = VALDEDOR.BranchMasterBL.FetchById(BranchId);
                        if (br != null && !string.IsNullOrEmpty(br.WABANumbar))
                        {
                            result = br.WABANumbar;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures, including duplicate rows or a failed user lookup, are logged and the
                // empty result is returned, so no message is built.
                string ExceptionMsg = ex.InnerException == null ? Module + " : " + Convert.ToString(ex.Message) + ex.StackTrace.ToString() : Module + " : " + Convert.ToString(ex.InnerException.Message) + ex.StackTrace.ToString();
                VALDEDOR.ErrorLogBL.LogError((En_STP_Module)Enum.Parse(typeof(En_STP_Module), Module.ToString()), En_ErrorType.Exception, ExceptionMsg, true, ex);
            }
            return result;
        }
    }
}
