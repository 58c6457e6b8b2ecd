/*
 * Voids one airline ticket on a PNR with its supplier, then records the void in the local booking
 * data. VoidTicketByNo loads the booking by PNR and loads supplier credentials where a loader
 * exists. It then picks one void path by supplier: a generic service call, two token-based calls
 * gated by a time window, or a traveller-list call that can pair an adult with an infant. Only
 * when the supplier reply contains "Success", or no ticket number was given, does it adjust
 * refund-protection insurance, charge the void service fee per passenger, push the void to the
 * configured back office and repeat the fee step for a linked parent or child booking. The
 * session's air search entry is read and written back, the session user is read, and errors are
 * logged and returned as a message instead of being thrown.
 */
using CRMWebServices.BackOffice;
using Microsoft.AspNetCore.Http;
using VALDEDOR;
using VALDEDOR.BackOffice;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.BookingInsurance;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using ObbeMex.Air.Bookingagora;
using ObbeMex.Air.GoldMedal;
using ObbeMex.Air.Kplus;
using ObbeMex.Air.TravelPort;
using ObbeMex.BackOffice.CatalystAPI;
using ObbeMex.BookingInsurance;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace VALDEDOR.Air
{
    public static partial class AirBookingsBL
    {
        /// <summary>
        /// Returns "Success" once the local void bookkeeping finishes, the supplier's reply text
        /// when that reply lacks "Success", or a role-dependent error message when an exception
        /// escapes the body.
        /// </summary>
        public static string VoidTicketByNo(string TicketNo, string PNRNo, decimal RefundAmount = 0)
        {
            // Result holds the supplier reply until the end. It stays empty when no void path
            // runs, which the check after the supplier section treats as a failure unless TicketNo
            // is empty.
            var Result = string.Empty;
            try
            {
                // These stay empty or zero when no booking matches the PNR, and an empty supplier
                // then falls through to the generic void branch below.
                var supplier = string.Empty;
                var pcc = string.Empty;
                var TP_PVCCode = string.Empty;
                var gm_bookingrefid = string.Empty;
                // Filled only by the traveller-list branch, as the voided ticket number,
                // optionally followed by a comma and a paired passenger's ticket. It is split
                // later to choose which passengers get a local void record.
                var _Ticketnos = "";
                var _isTicket = false;
                var _FareType = string.Empty;
                var _ProviderCode = string.Empty;
                var _multsupplierid = 0;
                // The booking is looked up by the supplier-side PNR, and its fields drive every
                // later choice of supplier, credentials and time window.
                var bookmaster = BookingBL.Fetch_By_ProviderPNR(PNRNo);
                if (bookmaster != null)
                {
                    // The session's air search object is reused so later supplier calls see a
                    // search id. A missing object is created, a zero id is filled from the
                    // booking, and the object is saved back as JSON either way.
                    var airsearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.STPAirSearch.ToString());
                    if (airsearch == null)
                    {
                        airsearch = new AirSearch();
                        airsearch.SearchId = bookmaster.SearchId.Value;
                    }
                    else if (airsearch.SearchId == 0)
                    {
                        airsearch.SearchId = bookmaster.SearchId.Value;
                    }
                    SessionHelper.SetObjectAsJson(En_Session.STPAirSearch.ToString(), airsearch);
                    // Supplier, PCC, booking reference, fare type, provider code and
                    // multi-supplier id are copied out so the void calls below can read them even
                    // on paths that no longer hold the booking.
                    supplier = bookmaster.Supplier;
                    pcc = bookmaster.TP_PCC;
                    gm_bookingrefid = bookmaster.GM_BookingReferenceID;
                    TP_PVCCode = bookmaster.TP_PVCCode;
                    _FareType = bookmaster.FareType;
                    _ProviderCode = bookmaster.TP_ProviderCode;
                    _multsupplierid = bookmaster.MultiSupplierId.GetValueOrDefault();
                    // True when any passenger of the booking carries this ticket number and a
                    // non-empty TicketRef. Only the generic void call receives this flag.
                    var bookpax = BookingBL.Fetch_By_BookingID(bookmaster.BookingId).Where(b => b.TicketNo == TicketNo).Where(a => !string.IsNullOrEmpty(a.TicketRef)).Any();
                    if (bookpax)
                        _isTicket = true;
                }
                // The credential loaders run before any void call and take the booking's PCC and
                // multi-supplier id. Suppliers without a loader skip this step.
                if (supplier == En_FlightSupplier.Travelport.ToString())
                {
                    TP_Utility.GetTPCredentialsForRnt(pcc, gm_bookingrefid, TP_PVCCode, _multsupplierid);
                }
                if (supplier == En_FlightSupplier.Kplus.ToString())
                {
                    KplusUtility.GetKplusCredentialsForVoidTicket(pcc, _multsupplierid);
                }
                if (supplier == En_FlightSupplier.Bookingagora.ToString())
                {
                    BookingagoraUtility.GetBookingagoraCredentialsForVoidTicket(pcc, _multsupplierid);
                }

                // Any supplier other than these three provider values, including an empty
                // supplier, is voided through the generic service. That call is made only when a
                // ticket number is given; otherwise Result stays empty.
                if ((supplier != En_Provider.Galileo.ToString() && supplier != En_Provider.Apollo.ToString()) && supplier != En_Provider.CTM.ToString())
                {
                    if (TicketNo != "")
                    {
                        // The booking reference, ticket flag, fare type and provider code all come
                        // from the booking found by PNR.
                        Result = AirServiceWS.voidTicket(TicketNo, PNRNo, supplier, bookmaster.GM_BookingReferenceID, _isTicket, _FareType, _ProviderCode);
                    }
                }
                else
                {
                    // The two token branches void by surname and PNR, so they only need the ticket
                    // holder's last name. When several passengers share the ticket number, the
                    // last one in the list wins.
                    if (supplier == En_FlightSupplier.Kplus.ToString())
                    {
                        var ticketdatetime = new DateTime();
                        var _LastName = "";
                        if (bookmaster != null)
                        {
                            var passengers = BookingBL.Fetch_By_BookingID(bookmaster.BookingId);
                            if (passengers != null && passengers.Count > 0)
                            {
                                for (int i = 0; i < passengers.Count; i++)
                                {
                                    if (passengers[i].TicketNo == TicketNo)
                                    {
                                        _LastName = passengers[i].LastName;
                                    }
                                }
                            }
                            // The booking date stands in as the ticketing time. Without a booking
                            // it stays at DateTime's minimum value, which makes the elapsed
                            // minutes very large.
                            ticketdatetime = bookmaster.BookDate;
                        }
                        // VoidTicketingTime is a window in minutes counted from the booking date.
                        // Example: a window of 120 with a booking made 90 minutes ago gives 120 >
                        // 90, so the void is sent. At 150 minutes it is not sent, Result stays
                        // empty and the failure is logged below. A null window makes the lifted
                        // comparison false.
                        double? VoidTicketingTime = bookmaster.VoidTicketingTime != null ? Convert.ToDouble(bookmaster.VoidTicketingTime) : (double?)null;
                        double _ProductionTime = DateTime.Now.Subtract(ticketdatetime).TotalMinutes;
                        if ((VoidTicketingTime > _ProductionTime) && VoidTicketingTime != null)
                        {
                            var token = string.Empty;
                            // The token is requested per multi-supplier id. When no token comes
                            // back the void is skipped and Result stays empty.
                            token = KplusSession.GetToken(_multsupplierid);
                            if (!string.IsNullOrEmpty(token))
                            {
                                // The supplier's reply becomes Result, and it must contain
                                // "Success" for the local bookkeeping to run.
                                Result = KplusVoid.Void(_LastName, PNRNo, token);
                            }
                        }
                    }
                    else if (supplier == En_FlightSupplier.Bookingagora.ToString())
                    {
                        var ticketdatetime = new DateTime();
                        var _LastName = "";
                        if (bookmaster != null)
                        {
                            var passengers = BookingBL.Fetch_By_BookingID(bookmaster.BookingId);
                            if (passengers != null && passengers.Count > 0)
                            {
                                for (int i = 0; i < passengers.Count; i++)
                                {
                                    if (passengers[i].TicketNo == TicketNo)
                                    {
                                        _LastName = passengers[i].LastName;
                                    }
                                }
                            }
                            ticketdatetime = bookmaster.BookDate;
                        }
                        // This follows the same rule as the previous branch: the void goes out
                        // only while the window in minutes exceeds the minutes since the booking
                        // date. A null or expired window leaves Result empty.
                        double? VoidTicketingTime = bookmaster.VoidTicketingTime != null ? Convert.ToDouble(bookmaster.VoidTicketingTime) : (double?)null;
                        double _ProductionTime = DateTime.Now.Subtract(ticketdatetime).TotalMinutes;
                        if ((VoidTicketingTime > _ProductionTime) && VoidTicketingTime != null)
                        {
                            var token = string.Empty;
                            // As in the previous branch, a missing token means no void call and an
                            // empty Result.
                            token = BookingagoraSession.GetToken(_multsupplierid);
                            if (!string.IsNullOrEmpty(token))
                            {
                                Result = BookingagoraVoid.Void(_LastName, PNRNo, token);
                            }
                        }
                    }
                    else
                    {
                        // This branch sends comma-joined lists of traveller ids, first names and
                        // last names, so an adult and an infant paired by position can be voided
                        // in one call.
                        var _AmendBookingID = string.Empty;
                        var _CreationDate = string.Empty;
                        var _TravellerIds = string.Empty;
                        var _FirstNames = string.Empty;
                        var _LastNames = string.Empty;
                        if (bookmaster != null)
                        {
                            var passengers = BookingBL.Fetch_By_BookingID(bookmaster.BookingId);
                            _AmendBookingID = bookmaster.GM_BookingReferenceID;
                            _CreationDate = bookmaster.GM_CreationDate;
                            if (passengers != null && passengers.Count > 0)
                            {
                                // Adults and infants are counted in list order. The ticket
                                // holder's ordinal within its own type is kept in _inCount, and
                                // _PAXType is set to the other type so the companion at the same
                                // ordinal can be found.
                                var _PAXType = "";
                                var INFCount = 0;
                                var ADTCount = 0;
                                var _inCount = 0;
                                for (int i = 0; i < passengers.Count; i++)
                                {
                                    bool _isTicketExist = false;
                                    if (passengers[i].TicketNo == TicketNo)
                                    {
                                        // The holder's own values start each list, so the holder
                                        // always comes first in every list sent.
                                        _TravellerIds = passengers[i].GM_TravelerId;
                                        _FirstNames = passengers[i].FirstName;
                                        _LastNames = passengers[i].LastName;
                                        _Ticketnos = TicketNo;
                                        _isTicketExist = true;
                                    }
                                    if (passengers[i].Type == "ADT")
                                    {
                                        ADTCount = ADTCount + 1;
                                        if (_isTicketExist)
                                        {
                                            _PAXType = "INF";
                                            _inCount = ADTCount;
                                        }
                                    }
                                    if (passengers[i].Type == "INF")
                                    {
                                        INFCount = INFCount + 1;
                                        if (_isTicketExist)
                                        {
                                            _PAXType = "ADT";
                                            _inCount = INFCount;
                                        }
                                    }
                                }
                                // Example: the passengers are adult A, adult B and infant C.
                                // Voiding A gives adult ordinal 1, the infant list has one entry,
                                // so C is appended and the ids become "A,C". Voiding B gives
                                // ordinal 2, but only one infant exists, so B is sent alone.
                                // Voiding C gives infant ordinal 1 and pairs it with A.
                                if (_PAXType != "")
                                {
                                    var _paxInfos = passengers.Where(c => c.Type == _PAXType).ToList();
                                    // The count check keeps _inCount - 1 inside the filtered list.
                                    // A holder whose type is neither ADT nor INF leaves _PAXType
                                    // empty and is sent alone.
                                    if (_paxInfos.Count() >= _inCount)
                                    {
                                        // The companion is appended to all four lists in the same
                                        // position, so the id, names and ticket number stay
                                        // aligned by index.
                                        _TravellerIds = _TravellerIds + "," + _paxInfos[_inCount - 1].GM_TravelerId;
                                        _FirstNames = _FirstNames + "," + _paxInfos[_inCount - 1].FirstName;
                                        _LastNames = _LastNames + "," + _paxInfos[_inCount - 1].LastName;
                                        _Ticketnos = _Ticketnos + "," + _paxInfos[_inCount - 1].TicketNo;
                                    }
                                }
                            }
                        }
                        // This call is made even without a booking, in which case every list
                        // argument is empty.
                        Result = AirCancelWS.VoidTicket(PNRNo, _AmendBookingID, _CreationDate, _TravellerIds, _FirstNames, _LastNames);
                    }
                }
                //Code To Cancel the Ticket End
                if (!Result.Contains("Success") && TicketNo != "")
                {
                    ErrorLogBL.LogError(En_STP_Module.Air, En_ErrorType.Exception, "Error in Voiding PNR no. : " + TicketNo, true, null);
                }
                else
                {
                    #region Void Refund Protect
                    // To Check the Setting is Enable or Not
                    var _isRefProt = string.IsNullOrEmpty(Shared.Value("RefundProtect_IsActive")) ? "0" : Shared.Value("RefundProtect_IsActive").ToString();
                    // Any setting value other than "1", including a missing setting read as "0",
                    // leaves refund protection untouched. Failures inside this block are caught
                    // and logged so they never change the void result.
                    var _ResultPolicy = false;
                    try
                    {
                        // Check the Ticket was Success
                        if (TicketNo != "" && _isRefProt == "1" && bookmaster != null && bookmaster.RefundInsurancePrice > 0)
                        {
                            // Pax details and segments are loaded once for the booking. The last
                            // segment supplies the insurance end date.
                            var _paxdetails = BookingBL.FetchBooking_PaxDetails(bookmaster.BookingId);
                            var _segmentDetail = BookingBL.FetchSegment_By_BookingID(bookmaster.BookingId);

                            // With exactly one insured passenger, the whole refund booking is
                            // voided by PNR. That passenger's insured price is zeroed only if it
                            // holds the voided ticket and the void call returned true.
                            if ((_paxdetails.Where(b => b.RefundInsurancePrice > 0).ToList()).Count() == 1)
                            {
                                _ResultPolicy = RefundbookingServiceWS.Voidrefundbooking(PNRNo);
                                foreach (var _row in _paxdetails.Where(b => b.RefundInsurancePrice > 0).ToList())
                                {
                                    if (_row.TicketNo == TicketNo && _ResultPolicy == true)
                                    {
                                        using (STPEntities _objContxt = new STPEntities())
                                        {
                                            // The insured price is reset in the database so this
                                            // passenger no longer counts as insured on a later
                                            // void.
                                            _objContxt.ExecuteStoreCommand("UPDATE BookPaxDetails SET RefundInsurancePrice = 0 WHERE PaxId = " + _row.PaxId);
                                        }
                                    }
                                }

                            }
                            // If the Multiple Air PAX
                            else if ((_paxdetails.Where(b => b.RefundInsurancePrice > 0).ToList()).Count() > 1)
                            {
                                // With several insured passengers, the policy is kept and patched
                                // to a smaller product price instead of being voided. Only the row
                                // holding the voided ticket is handled.
                                foreach (var _row in _paxdetails.Where(b => b.RefundInsurancePrice > 0).ToList())
                                {
                                    if (_row.TicketNo == TicketNo)
                                    {
                                        // Calcuate and add the Other Price Breakup
                                        if (_row.Total != null)
                                        {
                                            if (_segmentDetail.LastOrDefault().ArrivalDatetime != null)
                                            {
                                                // The patched policy is always named after the main
                                                // passenger, not after the passenger being voided.
                                                var _row1 = _paxdetails.Where(p => p.IsMainPerson == true).FirstOrDefault();
                                                // Net fares exclude the insurance price, and a null
                                                // Total counts as zero. Example: totals 110, 110 and
                                                // 55 with insurance 10, 10 and 5 give nets 100, 100
                                                // and 50, which sum to 250. Voiding the second
                                                // ticket sends ProductPrice 250 - 100 = 150.
                                                var _TotalAmt = _paxdetails.Sum(p => (p.Total == null ? 0 : p.Total.Value) - p.RefundInsurancePrice);
                                                var _CurrentPAx_Amt = _row.Total != null ? _row.Total.Value - _row.RefundInsurancePrice : 0;
                                                // Dates use a round-trip style format with up to six
                                                // fraction digits and the UTC offset. The F
                                                // specifiers drop trailing zeros.
                                                var request = new BookingInsurancePassengerDetails
                                                {
                                                    FirstName = _row1.FirstName,
                                                    LastName = _row1.LastName,
                                                    ProductPrice = _TotalAmt - _CurrentPAx_Amt,
                                                    InsuranceEndDate = _segmentDetail.LastOrDefault().ArrivalDatetime.Value.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFzzz"),
                                                    ReferenceId = bookmaster.PNRNo,
                                                    SalesDate = bookmaster.BookDate.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFzzz"),
                                                };
                                                // The patch result decides whether the insured price
                                                // is zeroed just below.
                                                _ResultPolicy = RefundbookingServiceWS.Patchrefundbooking(request, En_STP_Module.Flight.ToString());
                                            }
                                        }
                                        // When Total or the last arrival time is missing, no patch
                                        // is sent, _ResultPolicy stays false and the insured price
                                        // is left as it is.
                                        if (_ResultPolicy == true)
                                        {
                                            using (STPEntities _objContxt = new STPEntities())
                                            {
                                                _objContxt.ExecuteStoreCommand("UPDATE BookPaxDetails SET RefundInsurancePrice = 0 WHERE PaxId = " + _row.PaxId);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Refund-protection errors are only logged here, and the method goes on to
                        // the local void records.
                        Log.Error("Error in VoidTicketByNo() TicketNo " + TicketNo + " PNR " + PNRNo, ex);
                    }
                    #endregion
                    // _newaluethod carries the acting user's id into each VoidTicketProcess call
                    // below.
                    var _newaluethod = 0;
                    var _isReissue = false;
                    var _isChangeVoid = false;
                    // Splitting an empty _Ticketnos gives one empty entry. Outside the
                    // traveller-list branch, the ticket-list loops below therefore only match
                    // passengers whose ticket number is empty.
                    var _VoidTicketNos = _Ticketnos.Split(',').ToArray();
                    vw_Users user = null;

                    if (HttpContextHelper.Current.Session.GetString(En_Session.User.ToString()) != null)
                        user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.User.ToString());
                    // user stays null when the session has no User entry. The user id then stays
                    // 0 so the void is still recorded locally.
                    if (user != null)
                        _newaluethod = user.UserId;

                    using (STPEntities _STPContext = new STPEntities())
                    {
                        // The view row matched by document number and PNR supplies TransNo, the
                        // booking id used for all bookkeeping below. That id may differ from the
                        // booking found by PNR at the start.
                        var _PNR = _STPContext.vw_LPODetailBookings.Where(b => b.DocumentNumber == TicketNo && b.PNRNo == PNRNo).FirstOrDefault();
                        BookMaster TransBook_AirMaster = new BookMaster();
                        BookMaster Child_AirMaster = new BookMaster();
                        TransBook_AirMaster = BookingBL.Fetch_By_BookingId(_PNR.TransNo);
                        List<BookPaxDetails> _TransBook_PaxMaster = BookingBL.FetchBooking_PaxDetails(TransBook_AirMaster.BookingId);
                        // A booking with a positive parent id is treated as a change. The fee and
                        // the first void pass use the parent's passengers, and _isChangeVoid
                        // triggers a second pass on this booking. If the parent's passenger list
                        // comes back null, the booking's own passengers are used and no second
                        // pass runs.
                        if (TransBook_AirMaster.ParentbookingId != null && TransBook_AirMaster.ParentbookingId > 0)
                        {
                            _TransBook_PaxMaster = BookingBL.FetchBooking_PaxDetails(Convert.ToInt32(TransBook_AirMaster.ParentbookingId));
                            if (_TransBook_PaxMaster != null)
                                _isChangeVoid = true;
                            else
                                _TransBook_PaxMaster = BookingBL.FetchBooking_PaxDetails(TransBook_AirMaster.BookingId);
                        }
                        else
                        {
                            // A booking without a parent is checked for a child booking. Finding
                            // one marks a reissue, so the child is processed in the second pass.
                            Child_AirMaster = BookingBL.Fetch_By_ParentBookingId(_PNR.TransNo);
                            if (Child_AirMaster != null)
                                _isReissue = true;
                        }



                        decimal Amount = new decimal();
                        // The void service fee comes from the parent booking during a change and
                        // from this booking otherwise. It is rounded to two places before each
                        // record, and Math.Round rounds to even by default, so 12.345 becomes
                        // 12.34 and 12.355 becomes 12.36.
                        Amount = AirServiceRuleBL.VoidServiceFeeRule(_isChangeVoid == true ? Convert.ToInt32(TransBook_AirMaster.ParentbookingId) : TransBook_AirMaster.BookingId);
                        // Suppliers outside this list record a void only for the passenger whose
                        // ticket equals the view row's document number, and push that passenger to
                        // the back office.
                        if (!(TransBook_AirMaster.Supplier == En_Provider.Galileo.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Amadeus.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Airarabia.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Bookingagora.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Apollo.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Sunexpress.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Flynas.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Farelogix.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Indigo.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.BraveVo.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Airchathams.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Flightroutes.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Sabre.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.CTM.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.FlyDubai.ToString()))
                        {
                            // The document number equals TicketNo by the view query, so at most
                            // the holders of that one ticket are processed.
                            foreach (var _TransPax in _TransBook_PaxMaster)
                            {
                                if (_TransPax.TicketNo == _PNR.DocumentNumber)
                                {
                                    Amount = Math.Round(Amount, 2);
                                    // VoidTicketProcess writes the local void record for one
                                    // passenger with the acting user id and the rounded fee.
                                    BookingBL.VoidTicketProcess(_TransPax.PaxId, _newaluethod, Amount, _TransPax.TicketNo);
                                    #region Etravel Void Push
                                    // Back-office pushes run only for the provider named in the
                                    // BackOffice_Provider setting, and only for bookings with a
                                    // nonzero corporate or sub-agency id. A push failure is logged
                                    // and does not stop the void.
                                    if (Shared.Value("BackOffice_Provider").ToUpper() == "ETRAVEL")
                                    {
                                        if ((TransBook_AirMaster.CorporateId ?? 0) != 0 || (TransBook_AirMaster.SubAgencyId ?? 0) != 0)
                                        {
                                            var resetvarVoidrequest = string.Empty;
                                            try
                                            {
                                                // The push request is built per passenger and refers
                                                // to the parent booking during a change.
                                                resetvarVoidrequest = EtravelDayaSync.CreateEtravelPushDataRequest(_isChangeVoid == true ? Convert.ToInt32(TransBook_AirMaster.ParentbookingId) : TransBook_AirMaster.BookingId, En_BackOffice_BookingType.R.ToString(), _TransPax.PaxId);
                                                BackOfficeWS.PushEtravelTicketDetails(resetvarVoidrequest, bookmaster.BookingType, _isChangeVoid == true ? Convert.ToInt32(TransBook_AirMaster.ParentbookingId) : bookmaster.BookingId, En_Module.FlightRefund.ToString());
                                            }
                                            catch (Exception ex)
                                            {
                                                DBService.GenerateLog(resetvarVoidrequest, "", 0, En_ExecutionStatus.Failed.ToString(), "", En_Provider.Etravel.ToString(), En_Module.EtravelFlightRefund.ToString(), ex.Message);
                                            }
                                        }
                                    }
                                    #endregion
                                    #region Traacs Service Void
                                    if (Shared.Value("BackOffice_Provider").ToUpper() == "TRAACS")
                                    {
                                        if ((TransBook_AirMaster.CorporateId ?? 0) != 0 || (TransBook_AirMaster.SubAgencyId ?? 0) != 0)
                                        {
                                            try
                                            {
                                                BackOfficeWS.VoidTraacsTicket(_TransPax.TicketNo, _isChangeVoid == true ? Convert.ToInt32(TransBook_AirMaster.ParentbookingId) : bookmaster.BookingId);
                                            }
                                            catch (Exception ex)
                                            {
                                                DBService.GenerateLog(_TransPax.TicketNo, "", 0, En_ExecutionStatus.Failed.ToString(), En_Module.Flight.ToString(), En_Provider.Traacs.ToString(), En_Module.TraacsFlightVoid.ToString(), ex.Message);
                                            }
                                        }
                                    }
                                    #endregion
                                    #region Catalyst Service Void
                                    if (Shared.Value("BackOffice_Provider").ToUpper() == "CATALYST")
                                    {
                                        if ((TransBook_AirMaster.CorporateId ?? 0) != 0 || (TransBook_AirMaster.SubAgencyId ?? 0) != 0)
                                        {
                                            var req = new voidTokenizedTicketBookingRequest();
                                            try
                                            {
                                                // This push sends the method's TicketNo together
                                                // with the booking found by PNR at the start.
                                                BackOfficeWS.Catalyst_VoidTicket(VALDEDOR.BackOffice.CatalystServices.Catalyst_ticketVoid(TicketNo), bookmaster.BookingId, En_Module.Flight.ToString());
                                            }
                                            catch (Exception ex)
                                            {
                                                DBService.GenerateLog(_TransPax.TicketNo, "", 0, En_ExecutionStatus.Failed.ToString(), En_Module.Flight.ToString(), En_Provider.Traacs.ToString(), En_Module.TraacsFlightVoid.ToString(), ex.Message);
                                            }
                                        }
                                    }
                                    #endregion
                                }
                            }

                        }
                        else if (TransBook_AirMaster.Supplier == En_Provider.Galileo.ToString())
                        {
                            foreach (var _TransPax in _TransBook_PaxMaster)
                            {
                                foreach (var _TicNos in _VoidTicketNos)
                                {
                                    if (_TransPax.TicketNo == _TicNos)
                                    {
                                        Amount = Math.Round(Amount, 2);
                                        BookingBL.VoidTicketProcess(_TransPax.PaxId, _newaluethod, Amount, _TransPax.TicketNo);
                                        #region Traacs Service Void
                                        if (Shared.Value("BackOffice_Provider").ToUpper() == "TRAACS")
                                        {
                                            if ((TransBook_AirMaster.CorporateId ?? 0) != 0 || (TransBook_AirMaster.SubAgencyId ?? 0) != 0)
                                            {
                                                try
                                                {
                                                    BackOfficeWS.VoidTraacsTicket(_TransPax.TicketNo, _isChangeVoid == true ? Convert.ToInt32(TransBook_AirMaster.ParentbookingId) : bookmaster.BookingId);
                                                }
                                                catch (Exception ex)
                                                {
                                                    DBService.GenerateLog(_TransPax.TicketNo, "", 0, En_ExecutionStatus.Failed.ToString(), "", En_Provider.Traacs.ToString(), En_Module.TraacsFlightVoid.ToString(), ex.Message);
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                            #region Etravel Void Push                           
                            // This push runs once for the whole booking after the loop and passes
                            // pax id 0 instead of a passenger.
                            if (Shared.Value("BackOffice_Provider").ToUpper() == "ETRAVEL")
                            {
                                if ((TransBook_AirMaster.CorporateId ?? 0) != 0 || (TransBook_AirMaster.SubAgencyId ?? 0) != 0)
                                {
                                    var resetvarVoidrequest = string.Empty;
                                    try
                                    {
                                        resetvarVoidrequest = EtravelDayaSync.CreateEtravelPushDataRequest(_isChangeVoid == true ? Convert.ToInt32(TransBook_AirMaster.ParentbookingId) : TransBook_AirMaster.BookingId, En_BackOffice_BookingType.R.ToString(), 0);
                                        BackOfficeWS.PushEtravelTicketDetails(resetvarVoidrequest, bookmaster.BookingType, _isChangeVoid == true ? Convert.ToInt32(TransBook_AirMaster.ParentbookingId) : bookmaster.BookingId, En_Module.FlightRefund.ToString());
                                    }
                                    catch (Exception ex)
                                    {
                                        DBService.GenerateLog(resetvarVoidrequest, "", 0, En_ExecutionStatus.Failed.ToString(), "", En_Provider.Etravel.ToString(), En_Module.EtravelFlightRefund.ToString(), ex.Message);
                                    }
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            // Suppliers in this list record a void for every passenger of the
                            // booking whatever their ticket numbers, each with the same fee and
                            // its own back-office push.
                            if (TransBook_AirMaster.Supplier == En_Provider.Amadeus.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Airarabia.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Bookingagora.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Kplus.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Sunexpress.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Apollo.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Flynas.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Farelogix.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Indigo.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.BraveVo.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Airchathams.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Flightroutes.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Sabre.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.CTM.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.FlyDubai.ToString())
                            {
                                foreach (var _TransPax in _TransBook_PaxMaster)
                                {
                                    Amount = Math.Round(Amount, 2);
                                    BookingBL.VoidTicketProcess(_TransPax.PaxId, _newaluethod, Amount, _TransPax.TicketNo);
                                    #region Etravel Void Push
                                    if (Shared.Value("BackOffice_Provider").ToUpper() == "ETRAVEL")
                                    {
                                        if ((TransBook_AirMaster.CorporateId ?? 0) != 0 || (TransBook_AirMaster.SubAgencyId ?? 0) != 0)
                                        {
                                            var resetvarVoidrequest = string.Empty;
                                            try
                                            {
                                                resetvarVoidrequest = EtravelDayaSync.CreateEtravelPushDataRequest(_isChangeVoid == true ? Convert.ToInt32(TransBook_AirMaster.ParentbookingId) : TransBook_AirMaster.BookingId, En_BackOffice_BookingType.R.ToString(), _TransPax.PaxId);
                                                BackOfficeWS.PushEtravelTicketDetails(resetvarVoidrequest, bookmaster.BookingType, _isChangeVoid == true ? Convert.ToInt32(TransBook_AirMaster.ParentbookingId) : bookmaster.BookingId, En_Module.FlightRefund.ToString());
                                            }
                                            catch (Exception ex)
                                            {
                                                DBService.GenerateLog(resetvarVoidrequest, "", 0, En_ExecutionStatus.Failed.ToString(), "", En_Provider.Etravel.ToString(), En_Module.EtravelFlightRefund.ToString(), ex.Message);
                                            }
                                        }
                                    }
                                    #endregion
                                    #region Traacs Service Void
                                    if (Shared.Value("BackOffice_Provider").ToUpper() == "TRAACS")
                                    {
                                        if ((TransBook_AirMaster.CorporateId ?? 0) != 0 || (TransBook_AirMaster.SubAgencyId ?? 0) != 0)
                                        {
                                            try
                                            {
                                                BackOfficeWS.VoidTraacsTicket(_TransPax.TicketNo, _isChangeVoid == true ? Convert.ToInt32(TransBook_AirMaster.ParentbookingId) : bookmaster.BookingId);
                                            }
                                            catch (Exception ex)
                                            {
                                                DBService.GenerateLog(_TransPax.TicketNo, "", 0, En_ExecutionStatus.Failed.ToString(), "", En_Provider.Traacs.ToString(), En_Module.TraacsFlightVoid.ToString(), ex.Message);
                                            }
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                        // The second pass records the void on the linked booking: this booking
                        // itself after a change, or the child booking after a reissue, with a fee
                        // computed for that booking. Each record passes true as the extra
                        // argument, which only this pass does.
                        if (_isReissue || _isChangeVoid)
                        {
                            Amount = AirServiceRuleBL.VoidServiceFeeRule(_isChangeVoid == true ? Convert.ToInt32(TransBook_AirMaster.BookingId) : Child_AirMaster.BookingId);
                            // The passenger list is replaced with the linked booking's passengers,
                            // so the loops below no longer see the first pass's list.
                            _TransBook_PaxMaster = BookingBL.FetchBooking_PaxDetails(_isChangeVoid == true ? TransBook_AirMaster.BookingId : Child_AirMaster.BookingId);
                            // This repeats the first pass's three-way split with its own supplier
                            // list: a single ticket match, a ticket-list match, or all passengers.
                            if (!(TransBook_AirMaster.Supplier == En_Provider.Galileo.ToString() ||
                           TransBook_AirMaster.Supplier == En_Provider.Amadeus.ToString() ||
                           TransBook_AirMaster.Supplier == En_Provider.Airarabia.ToString() ||
                           TransBook_AirMaster.Supplier == En_Provider.Bookingagora.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Kplus.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Apollo.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Sunexpress.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Flynas.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Farelogix.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Indigo.ToString() ||
                           TransBook_AirMaster.Supplier == En_Provider.BraveVo.ToString() ||
                           TransBook_AirMaster.Supplier == En_Provider.Flightroutes.ToString() ||
                           TransBook_AirMaster.Supplier == En_Provider.Sabre.ToString() ||
                           TransBook_AirMaster.Supplier == En_Provider.CTM.ToString() ||
                           TransBook_AirMaster.Supplier == En_Provider.FlyDubai.ToString()))
                            {
                                // Passengers are matched against the view row's document number,
                                // the same ticket voided in the first pass.
                                foreach (var _TransPax in _TransBook_PaxMaster)
                                {
                                    if (_TransPax.TicketNo == _PNR.DocumentNumber)
                                    {
                                        Amount = Math.Round(Amount, 2);
                                        BookingBL.VoidTicketProcess(_TransPax.PaxId, _newaluethod, Amount, _TransPax.TicketNo, true);
                                    }
                                }
                            }
                            else if (TransBook_AirMaster.Supplier == En_Provider.Galileo.ToString())
                            {
                                foreach (var _TransPax in _TransBook_PaxMaster)
                                {
                                    // The ticket list from the traveller-list branch again selects
                                    // the holder and any paired companion on the linked booking.
                                    foreach (var _TicNos in _VoidTicketNos)
                                    {
                                        if (_TransPax.TicketNo == _TicNos)
                                        {
                                            Amount = Math.Round(Amount, 2);
                                            BookingBL.VoidTicketProcess(_TransPax.PaxId, _newaluethod, Amount, _TransPax.TicketNo, true);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Only suppliers in this narrower list get the all-passenger pass.
                                // Any other supplier reaching this else records nothing on the
                                // linked booking.
                                if (TransBook_AirMaster.Supplier == En_Provider.Amadeus.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Airarabia.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Bookingagora.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Kplus.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Sunexpress.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Apollo.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Flynas.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Farelogix.ToString() ||
                            TransBook_AirMaster.Supplier == En_Provider.Indigo.ToString() ||
                               TransBook_AirMaster.Supplier == En_Provider.BraveVo.ToString() ||
                               TransBook_AirMaster.Supplier == En_Provider.Airchathams.ToString() ||
                               TransBook_AirMaster.Supplier == En_Provider.CTM.ToString())
                                {
                                    foreach (var _TransPax in _TransBook_PaxMaster)
                                    {
                                        Amount = Math.Round(Amount, 2);
                                        BookingBL.VoidTicketProcess(_TransPax.PaxId, _newaluethod, Amount, _TransPax.TicketNo, true);
                                    }
                                }
                            }

                        }

                    }
                    // This replaces the supplier reply, so callers see exactly "Success" once
                    // bookkeeping completes.
                    Result = "Success";
                }
                // On the failure path this returns the unchanged supplier reply, which may be an
                // empty string.
                return Result;
            }
            catch (Exception ex)
            {
                // Exceptions from any step, including supplier calls and bookkeeping, end here,
                // and the caller receives a role-dependent message instead of the exception.
                string ReturnString = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.DataAccessLayer, MethodInfo.GetCurrentMethod(), ex), true);
                var _Err = "Ticket No. : " + TicketNo;
                // The log text joins the ticket number directly to the inner exception's message
                // when there is one, else to the outer one. Example: ticket 123 with inner message
                // "timeout" logs "Ticket No. : 123timeout".
                _Err += ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Air, En_ErrorType.Exception, _Err, true, ex);
                return ReturnString;
            }
        }  
    }
}
