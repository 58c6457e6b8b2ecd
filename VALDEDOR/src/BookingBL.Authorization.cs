/*
 * Decides whether the logged-in user may see a booking, looked up by PNR, order number, booking id
 * or master PNR. The account comes from session keys, checked in this order: TC user, then
 * sub-agency id, then corporate id; with none of these the user is refused. The PNR check falls
 * back to the supplier queue through AirServiceWS.GetQueuePNR when the PNR is not in BookMaster.
 * The order and booking-id checks switch the session to the booking's owner through UserChange,
 * which swaps the account keys and reloads the currency. The Get_ helpers map between BID, booking
 * id, PNR and master PNR.
 */
using MELTAFEN.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using MELTAFEN.Models;
using TalviNex;
using VALDEDOR.Air;
using VALDEDOR.Users;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        public static bool Is_LoggedInUser_Authorized_ForPNR(string PNR)
        {
            bool IsAuthorized = false;
            // The supplier is the MISC_DefaultSupplier setting, or TravelPort when that setting is
            // empty; a recognised prefix replaces it below.
            string PnrorBidSupplier = !string.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_DefaultSupplier")) ? ObbeMex.Shared.Value("MISC_DefaultSupplier") : En_Provider.TravelPort.ToString();
            string PnrorBidSupplier1 = "";
            #region Get Supplier According PNR and Its Length
            // A PNR longer than six characters may start with a provider prefix. For example,
            // "1GABC123" gives Galileo and is cut to its last six characters, "ABC123". Any other
            // prefix leaves both the PNR and the supplier unchanged. PNR must not be null here.
            if (PNR.Length > 6)
            {
                // Upper-casing makes the match case-insensitive, so "1g" selects Galileo too.
                string prefix = PNR.Substring(0, 2).ToUpper();
                if (prefix == "1G" || prefix == "1A" || prefix == "1S")
                {

                    if (prefix == "1G")
                    {
                        PnrorBidSupplier1 = En_Provider.Galileo.ToString();
                    }
                    else
                        if (prefix == "1A")
                    {
                        PnrorBidSupplier1 = En_Provider.Amadeus.ToString();
                    }
                    else
                        if (prefix == "1S")
                    {
                        PnrorBidSupplier1 = En_Provider.TravelPort.ToString();
                    }
                    PNR = PNR.Substring(PNR.Length - 6);
                    PnrorBidSupplier = PnrorBidSupplier1;

                }
            }

            #endregion
            using (STPEntities objEntity = new STPEntities())
            {
                // For TC users, the result depends on the GroupType and LimitedRights of the user
                // group stored in the session.
                if (CommonBL.Is_TCUser())
                {
                    var LimitedRights = false;
                    string GroupType = "";

                    int SubAgencyId = 0;

                    if (HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyType.ToString()) != null)
                    {
                        var objUserGroup = SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.LoginSubAgencyType.ToString());
                        if (objUserGroup != null)
                        {
                            LimitedRights = Convert.ToBoolean(objUserGroup.LimitedRights);
                            GroupType = objUserGroup.GroupType;
                        }
                    }

                    if (HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()) != null)
                    {
                        SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()));
                    }

                    // A booking matches on either PNRNo or TP_ProviderCode, and the first match
                    // decides.
                    var objBookingMaster = objEntity.BookMaster.Where(c => c.PNRNo == PNR || c.TP_ProviderCode == PNR).FirstOrDefault();
                    if (objBookingMaster != null)
                    {
                        // Only groups SAC, SAA and TAC with LimitedRights are held to their own
                        // sub-agency's bookings; every other TC user is allowed.
                        if (GroupType == "SAC" || GroupType == "SAA" || GroupType == "TAC")
                        {
                            if (LimitedRights)
                            {
                                // SubAgencyId stays 0 when the session holds none, and then only a
                                // booking stored with sub-agency 0 matches.
                                if (objBookingMaster.SubAgencyId == SubAgencyId)
                                    IsAuthorized = true;
                                else
                                    IsAuthorized = false;
                            }
                            else
                                IsAuthorized = true;
                        }
                        else
                        {
                            IsAuthorized = true;
                        }
                    }
                    else
                    {
                        //Check Remote PNR /Bid
                        var Supplier = (!string.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_DefaultSupplier")) ? ObbeMex.Shared.Value("MISC_DefaultSupplier") : En_Provider.TravelPort.ToString());
                        // A PNR unknown locally is checked remotely only for TravelPort: either
                        // the default supplier is TravelPort and the PNR has exactly six
                        // characters, or the prefix was 1S. Because && binds before ||, the first
                        // two tests form one group. For any other supplier the user is allowed.
                        if (Supplier == En_Provider.TravelPort.ToString() && PNR.Length == 6 || (PnrorBidSupplier1 == En_Provider.TravelPort.ToString()))
                        {
                            if (GroupType == "SAC" || GroupType == "SAA" || GroupType == "TAC")
                            {
                                #region Check authorization if not found in local database

                                if (LimitedRights)
                                {
                                    string RetrivalPCC = "";
                                    string PCC = "";

                                    SubAgency objSubAgency = SubAgencyBL.FetchById(SubAgencyId);
                                    IsAuthorized = objEntity.BookMaster.Where(c => (c.PNRNo == PNR || c.TP_ProviderCode == PNR) && c.SubAgencyId == SubAgencyId).Count() > 0;

                                    // When there is no local match and the sub-agency has a queue
                                    // number, the supplier queue gives the answer; without a queue
                                    // number the user stays refused.
                                    if (IsAuthorized == false && objSubAgency.QueueNo != null && objSubAgency.QueueNo != "")
                                    {
                                        if (PnrorBidSupplier == En_Provider.TravelPort.ToString() || PnrorBidSupplier1 == En_Provider.TravelPort.ToString())
                                        {
                                            // RetrivalPCC and PCC stay empty when the session
                                            // holds no sub-agency id.
                                            if (HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()) != null)
                                            {
                                                var objSubAgency1 = SubAgencyBL.FetchById(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString())));
                                                RetrivalPCC = objSubAgency1.RetrivalPCC;
                                                PCC = objSubAgency1.PCC;
                                            }

                                            IsAuthorized = AirServiceWS.GetQueuePNR(objSubAgency.QueueNo, PNR, RetrivalPCC, PCC);
                                        }
                                    }
                                }
                                else
                                {
                                    IsAuthorized = true;
                                }
                                #endregion
                            }
                            else
                            {
                                IsAuthorized = true;
                            }
                        }
                        else
                        {
                            IsAuthorized = true;
                        }
                    }
                    return IsAuthorized;
                }

                #region Redirect to My Booking
                else if (HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()) != null)
                {
                    // A non-TC sub-agency user is checked in this order: the sub-agency's own
                    // booking, then the supplier queue, then the external-PNR rule.
                    int SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()));
                    SubAgency objSubAgency = SubAgencyBL.FetchById(SubAgencyId);
                    IsAuthorized = objEntity.BookMaster.Where(c => (c.PNRNo == PNR || c.TP_ProviderCode == PNR) && c.SubAgencyId == SubAgencyId).Count() > 0;

                    string RetrivalPCC = "";
                    string PCC = "";


                    // The queue is asked only when the booking is not the sub-agency's own and a
                    // queue number is set, and its answer is returned directly.
                    if (IsAuthorized == false && objSubAgency.QueueNo != null && objSubAgency.QueueNo != "")
                    {

                        // Here the supplier test uses PnrorBidSupplier, which a prefix may already
                        // have changed, so "1SABC123" qualifies through either side of the
                        // condition.
                        if (PnrorBidSupplier == En_Provider.TravelPort.ToString() && PNR.Length == 6 || PnrorBidSupplier1 == En_Provider.TravelPort.ToString())
                        {
                            if (HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()) != null)
                            {
                                var objSubAgency1 = SubAgencyBL.FetchById(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString())));
                                RetrivalPCC = objSubAgency1.RetrivalPCC;
                                PCC = objSubAgency1.PCC;
                            }

                            IsAuthorized = AirServiceWS.GetQueuePNR(objSubAgency.QueueNo, PNR, RetrivalPCC, PCC);
                            return IsAuthorized;
                        }

                    }

                    var objBookingMaster = objEntity.BookMaster.Where(c => c.PNRNo == PNR || c.TP_ProviderCode == PNR).FirstOrDefault();

                    // If the PNR exists in BookMaster at all, the own-booking result stands, so a
                    // booking belonging to another account is refused.
                    if (objBookingMaster != null)
                    {
                        return IsAuthorized;
                    }

                    // A PNR that is unknown locally is refused only when the sub-agency restricts
                    // external PNRs; otherwise it is allowed.
                    if (objSubAgency.RestrictExternalPNR)
                    {
                        return false;
                    }

                    return true;
                }
                #endregion
                #region Redirect to My Booking
                else if (HttpContextHelper.Current.Session.GetString(En_Session.LoginCorporateId.ToString()) != null)
                {
                    int CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginCorporateId.ToString()));
                    // Corporate users see only their own corporation's bookings, with no queue or
                    // external-PNR check.
                    return objEntity.BookMaster.Where(c => (c.PNRNo == PNR || c.TP_ProviderCode == PNR) && c.CorporateId == CorporateId).Count() > 0;

                }
                #endregion
                else
                {
                    // With no TC, sub-agency or corporate session, the user is refused.
                    return false;
                }
            }
        }

        /// <summary>
        /// On success this returns the booking type; otherwise it returns a fixed message string,
        /// so callers must tell the two apart by value.
        /// </summary>
        public static string Is_LoggedInUser_Authorized_ForOrder(int OrderNo)
        {
            using (STPEntities objEntity = new STPEntities())
            {
                #region Redirect to My Booking
                if (HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()) != null)
                {
                    int SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()));
                    BookMaster objBookingMaster = FetchBookingByOrderNo(OrderNo, SubAgencyId, 0);
                    if (objBookingMaster == null)
                    {
                        return "Such PNR doesn't exists or Not accessible for logged in user";
                    }
                    // Change Domain SubAgency
                    if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString())) != objBookingMaster.SubAgencyId)
                    {
                        BookingBL.UserChange(objBookingMaster.SubAgencyId ?? 0, "SubAgency");
                    }

                    // The booking's SearchId is stored under En_Session.SearchId.
                    HttpContextHelper.Current.Session.SetString(En_Session.SearchId.ToString(), objBookingMaster.SearchId.ToString());

                    return objBookingMaster.BookingType;
                }
                #endregion
                #region Redirect to My Booking
                else if (HttpContextHelper.Current.Session.GetString(En_Session.LoginCorporateId.ToString()) != null)
                {
                    int CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginCorporateId.ToString()));
                    BookMaster objBookingMaster = FetchBookingByOrderNo(OrderNo, 0, CorporateId);
                    if (objBookingMaster == null)
                    {
                        return "Such PNR doesn't exists or Not accessible for logged in user";
                    }
                    if (objBookingMaster != null)
                    {
                        if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginCorporateId.ToString())) != objBookingMaster.CorporateId)
                        {
                            BookingBL.UserChange(objBookingMaster.CorporateId ?? 0, "Corporate");
                        }
                    }
                    HttpContextHelper.Current.Session.SetString(En_Session.SearchId.ToString(), objBookingMaster.SearchId.ToString());

                    return objBookingMaster.BookingType;
                }
                #endregion
                else
                {
                    // Without a sub-agency or corporate in the session, the user gets the same
                    // message as for a missing booking.
                    return "Such PNR doesn't exists or Not accessible for logged in user";
                }
            }
        }

        /// <summary>
        /// Works like the order check but looks the booking up by id. It returns the booking type,
        /// or an empty string when the session has neither a sub-agency nor a corporate.
        /// </summary>
        public static string Is_LoggedInUser_Authorized_ForBookingId(int BookingId)
        {

            using (STPEntities objEntity = new STPEntities())
            {
                string BookingType = "";
                #region Redirect to My Booking
                if (HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()) != null)
                {
                    int SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()));
                    BookMaster objBookingMaster = FetchBookingByBookingId(BookingId, SubAgencyId, 0);
                    // Change Domain SubAgency
                    if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString())) != objBookingMaster.SubAgencyId)
                    {
                        BookingBL.UserChange(objBookingMaster.SubAgencyId ?? 0, "SubAgency");
                    }

                    HttpContextHelper.Current.Session.SetString(En_Session.SearchId.ToString(), objBookingMaster.SearchId.ToString());
                    BookingType = objBookingMaster.BookingType;
                }
                #endregion
                #region Redirect to My Booking
                else if (HttpContextHelper.Current.Session.GetString(En_Session.LoginCorporateId.ToString()) != null)
                {
                    int CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginCorporateId.ToString()));
                    BookMaster objBookingMaster = FetchBookingByBookingId(BookingId, 0, CorporateId);
                    if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginCorporateId.ToString())) != objBookingMaster.CorporateId)
                    {
                        BookingBL.UserChange(objBookingMaster.CorporateId ?? 0, "Corporate");
                    }
                    HttpContextHelper.Current.Session.SetString(En_Session.SearchId.ToString(), objBookingMaster.SearchId.ToString());
                    BookingType = objBookingMaster.BookingType;
                }
                #endregion

                return BookingType;
            }

        }

        /// <summary>
        /// Switches the session to CustomerId, as a corporate when Type is "Corporate" and as a
        /// sub-agency for any other Type. It removes the other account kind's keys, clears the
        /// cached details, resets the PCC and, for some groups, reloads the currency.
        /// </summary>
        public static void UserChange(int CustomerId, string Type)
        {
            // The currency keys are cleared first, so an account that has no rate is left with no
            // currency rather than the previous account's.
            HttpContextHelper.Current.Session.Remove(En_Session.LoginCurrency.ToString());
            HttpContextHelper.Current.Session.Remove(En_Session.LoginCurrencyRate.ToString());
            string GroupType = "";
            // The group type is read from the logged-in user's group before the switch, and it
            // decides the currency reload below.
            var objUserGroup = SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.LoginSubAgencyType.ToString());
            if (objUserGroup != null)
            {
                GroupType = objUserGroup.GroupType;
            }

            if (Type == "Corporate")
            {
                HttpContextHelper.Current.Session.Remove(En_Session.LoginSubAgencyId.ToString());
                HttpContextHelper.Current.Session.Remove(En_Session.SubAgencyGroupId.ToString());
                HttpContextHelper.Current.Session.SetString(En_Session.LoginCorporateId.ToString(), CustomerId.ToString());

                // Only the sub-agency detail is cleared on this path, and only this path calls
                // UpdateSessionCRTIsApprovalProcess.
                SessionHelper.SetObjectAsJson(En_Session.LoginSubAgecnyDetail.ToString(), null);

                CommonBL.UpdateSessionCRTIsApprovalProcess();

                TicketingBL.ChangePCCByBranch("");

                // Only groups SAC, CRT, SAA and CRC reload the customer's currency.
                // GetCurrencyRateById is called with 1 on the corporate path and with 2 on the
                // sub-agency path.
                if (GroupType == "SAC" || GroupType == "CRT" || GroupType == "SAA" || GroupType == "CRC")
                {
                    spGetCurrencyRateById_Result objCurrencyMaster = CurrencyMasterBL.GetCurrencyRateById(1, CustomerId);
                    // If there is no result or no currency, the currency keys stay removed.
                    if (objCurrencyMaster != null && objCurrencyMaster.Currency != null)
                    {
                        HttpContextHelper.Current.Session.SetString(En_Session.LoginCurrency.ToString(), objCurrencyMaster.Currency);
                        HttpContextHelper.Current.Session.SetString(En_Session.LoginCurrencyRate.ToString(), objCurrencyMaster.Rate.ToString());
                        HttpContextHelper.Current.Session.SetString(En_Session.LoginCurrencyDecimal.ToString(), objCurrencyMaster.DecimalDigit);
                    }
                }

            }
            else
            {
                // Any Type other than "Corporate" takes this sub-agency path, which clears both
                // cached details.
                HttpContextHelper.Current.Session.Remove(En_Session.LoginCorporateId.ToString());
                HttpContextHelper.Current.Session.SetString(En_Session.LoginSubAgencyId.ToString(), CustomerId.ToString());

                SessionHelper.SetObjectAsJson(En_Session.LoginCorpDetail.ToString(), null);
                SessionHelper.SetObjectAsJson(En_Session.LoginSubAgecnyDetail.ToString(), null);

                TicketingBL.ChangePCCByBranch("");

                if (GroupType == "SAC" || GroupType == "CRT" || GroupType == "SAA" || GroupType == "CRC")
                {
                    spGetCurrencyRateById_Result objCurrencyMaster = CurrencyMasterBL.GetCurrencyRateById(2, CustomerId);
                    if (objCurrencyMaster != null && objCurrencyMaster.Currency != null)
                    {
                        HttpContextHelper.Current.Session.SetString(En_Session.LoginCurrency.ToString(), objCurrencyMaster.Currency);
                        HttpContextHelper.Current.Session.SetString(En_Session.LoginCurrencyRate.ToString(), objCurrencyMaster.Rate.ToString());
                        HttpContextHelper.Current.Session.SetString(En_Session.LoginCurrencyDecimal.ToString(), objCurrencyMaster.DecimalDigit);
                    }
                }
            }

        }
        /// <summary>
        /// TC users with LimitedRights and a sub-agency in the session see only that sub-agency's
        /// bookings under the master PNR; other TC users see any booking under it. Other users are
        /// limited to their sub-agency or corporate.
        /// </summary>
        public static bool Is_LoggedInUser_Authorized_ForMasterPNR(long MasterPNR)
        {
            using (STPEntities objEntity = new STPEntities())
            {
                #region Redirect to My Booking
                if (CommonBL.Is_TCUser())
                {
                    var LimitedRights = false;
                    var objUserGroup = SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.LoginSubAgencyType.ToString());
                    if (objUserGroup != null)
                    {
                        LimitedRights = Convert.ToBoolean(objUserGroup.LimitedRights);
                    }

                    if (HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()) != null)
                    {
                        if (LimitedRights)
                        {
                            int SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()));
                            return objEntity.BookMaster.Where(c => c.MasterPNRNo == MasterPNR && c.SubAgencyId == SubAgencyId).Count() > 0;
                        }
                    }
                    // A limited TC user with no sub-agency in the session falls through to this
                    // unrestricted check.
                    return objEntity.BookMaster.Where(c => c.MasterPNRNo == MasterPNR).Count() > 0;

                }
                #endregion
                #region Redirect to My Booking
                else if (HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()) != null)
                {
                    int SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyId.ToString()));
                    return objEntity.BookMaster.Where(c => c.MasterPNRNo == MasterPNR && c.SubAgencyId == SubAgencyId).Count() > 0;
                }
                #endregion
                #region Redirect to My Booking
                else if (HttpContextHelper.Current.Session.GetString(En_Session.LoginCorporateId.ToString()) != null)
                {
                    int CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginCorporateId.ToString()));
                    return objEntity.BookMaster.Where(c => c.MasterPNRNo == MasterPNR && c.CorporateId == CorporateId).Count() > 0;

                }
                #endregion
                else
                {
                    return false;
                }
            }
        }

        public static string Get_PNR_BY_BID(string BID)
        {
            using (STPEntities objEntity = new STPEntities())
            {
                // SingleOrDefault throws if two bookings share the BID; when none matches, an
                // empty string is returned. The result is TP_ProviderCode, not PNRNo.
                var objBkMaster = objEntity.BookMaster.Where(c => c.STP_BID == BID).SingleOrDefault();
                if (objBkMaster == null) return "";
                return objBkMaster.TP_ProviderCode;
            }
        }

        public static string Get_PNRNo_BY_bookingId(int bookingId)
        {
            using (STPEntities objEntity = new STPEntities())
            {
                var objBkMaster = objEntity.BookMaster.Where(c => c.BookingId == bookingId).SingleOrDefault();
                if (objBkMaster == null) return "";
                return objBkMaster.PNRNo;
            }
        }

        public static long Get_MasterPNRNo_BY_PNRNo(string PNRNo)
        {
            try
            {
                using (STPEntities objEntity = new STPEntities())
                {
                    // First throws when no booking has this PNR; the catch logs the error and
                    // returns 0, the same value as a booking with no master PNR. When several
                    // bookings share the PNR, the one with the highest BookingId wins.
                    var objBkMaster = objEntity.BookMaster.Where(c => c.PNRNo == PNRNo).OrderByDescending(c => c.BookingId).First() ?? null;
                    if (objBkMaster == null) return 0;
                    return objBkMaster.MasterPNRNo ?? 0;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Get_MasterPNRNo_BY_PNRNo " + PNRNo, ex);
                return 0;
            }
        }

        public static string Get_ProviderCode_BY_bookingId(int bookingId)
        {
            using (STPEntities objEntity = new STPEntities())
            {
                // Uses the same lookup as Get_PNRNo_BY_bookingId but returns TP_ProviderCode, with
                // an empty string for an unknown id.
                var objBkMaster = objEntity.BookMaster.Where(c => c.BookingId == bookingId).SingleOrDefault();
                if (objBkMaster == null) return "";
                return objBkMaster.TP_ProviderCode;
            }
        }


    }
}
