/*
 * Gathers vendor remarks and ticket numbers from queued air bookings through the AirQueueService
 * and turns them into emails and booking updates. CollectAllVendorRemarks asks the service for PNR
 * lists, reads each PNR's queue entries and mails them through SabreSendRemarksMail or
 * SendRemarksMail, depending on which provider setting is active. UpdateTicketNumber follows the
 * same read pattern but writes e-ticket numbers onto stored passengers and then sends an order
 * status mail. Both drivers open the sequence with Read or ReadPNR, use NextRead or NextReadPNR
 * for each later PNR, and call CloseRead once at the end. Every service wrapper logs failures and
 * returns an empty or default value instead of throwing, so one bad PNR does not stop a run.
 */
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using STPSessionHelper;
using ObbeMex;

namespace VALDEDOR.Air
{
    public class AirQueue
    {
        /// <summary>
        /// Builds one remarks email for the queue results of a single PNR, taking the PNR number
        /// and locator from the first item. An empty list sends nothing. All failures are logged
        /// and reported here and are not rethrown.
        /// </summary>
        private void SendRemarksMail(List<AirQueueResult> list)
        {
            if (list.Count < 1)
                return;
            try
            {
                EmailTemplates objEmailTemplates = EmailTemplatesBL.FetchByEmailType("VednorRemarks");
                BookMaster ObjbookMaster = BookingBL.Fetch_PNR_ByProvider(list[0].PNRNo, En_Provider.SabreG4.ToString());
                vw_PortalSettings PortalDetails = PortalSettingsBL.PortalSettings_User("1");

                // EmailAddress returns an empty array when no booking is found, and also when a
                // corporate booking has no linked users. In both cases the portal's flight
                // bookings address becomes the only recipient.
                string[] toEmailIds = EmailAddress(ObjbookMaster);
                if (toEmailIds.Length < 1)
                {
                    toEmailIds = new string[1];
                    toEmailIds[0] = PortalDetails.Air_FlightBookingsEmail;
                }
                // With CompanyName "Demo" and a template subject "Remarks", the subject becomes
                // "Demo - STP - Remarks".
                string Subject = PortalDetails.CompanyName + " - STP - " + objEmailTemplates.Subject;
                string Body = objEmailTemplates.Body.ToString();
                Body = Body.Replace("#CompanyName#", PortalDetails.CompanyName + " STP");
                Body = Body.Replace("#PNRNo#", list[0].PNRNo).Replace("#ProLocator#", list[0].ProLocator);
                StringBuilder sb = new StringBuilder();

                // Each result becomes its own block, separated by a rule. An item with no Error
                // text shows its creation date, supplier code and remark. Any other item shows
                // only its error.
                foreach (AirQueueResult item in list)
                {
                    sb.Append("<hr/>");
                    if (string.IsNullOrEmpty(item.Error))
                    {
                        sb.AppendFormat("<span>{0}</span> <span>({1})</span>", item.creationDate.ToShortDateString(), item.supplierCode);
                        sb.AppendFormat("<div>{0}</div>", item.remark);
                    }
                    else
                        sb.AppendFormat("<strong>Error:</strong><div>{0}</div>", item.Error);
                }
                // The template's #body# placeholder receives all the blocks joined together, so
                // the template must contain that marker for the remarks to appear.
                Body = Body.Replace("#body#", sb.ToString());
                Utility.SendMail(Body, toEmailIds, Subject);
            }
            catch (Exception ex)
            {
                Log.Error("Error in SendRemarksMail", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnexpectedError, MethodBase.GetCurrentMethod(), ex, ""), true);
            }
        }
        /// <summary>
        /// Does the same job as SendRemarksMail for the Sabre path, with a different body layout.
        /// The "Booking Reference :" label and the #ProLocator# placeholder are removed rather than
        /// filled. Each block shows only the remark text.
        /// </summary>
        private void SabreSendRemarksMail(List<AirQueueResult> list)
        {
            if (list.Count < 1)
                return;
            try
            {
                vw_PortalSettings PortalDetails = PortalSettingsBL.PortalSettings_User("1");
                EmailTemplates objEmailTemplates = EmailTemplatesBL.FetchByEmailType("VednorRemarks");
                BookMaster ObjbookMaster = BookingBL.Fetch_PNR_ByProvider(list[0].PNRNo, En_Provider.SabreG4.ToString());
                string[] toEmailIds = EmailAddress(ObjbookMaster);
                if (toEmailIds.Length < 1)
                {
                    toEmailIds = new string[1];
                    toEmailIds[0] = PortalDetails.Air_FlightBookingsEmail;
                }
                string Subject = PortalDetails.CompanyName + " - STP - " + objEmailTemplates.Subject;
                string Body = objEmailTemplates.Body.ToString();
                Body = Body.Replace("#CompanyName#", PortalDetails.CompanyName + " STP");
                // The label is removed before #ProLocator# is cleared, so neither the label nor an
                // empty locator value remains in the body.
                Body = Body.Replace("#PNRNo#", list[0].PNRNo)
                    .Replace("Booking Reference :", string.Empty)
                    .Replace("#ProLocator#", string.Empty);
                StringBuilder sb = new StringBuilder();

                foreach (AirQueueResult item in list)
                {
                    sb.Append("<hr/>");
                    // A result whose remark is empty produces a "No Remark Found!" error block.
                    // Its Error field is not used.
                    if (!string.IsNullOrEmpty(item.remark))
                    {
                        sb.AppendFormat("<div>{0}</div>", item.remark);
                    }
                    else
                        sb.AppendFormat("<strong>Error:</strong><div>{0}</div>", "No Remark Found!");
                }
                Body = Body.Replace("#body#", sb.ToString());
                Utility.SendMail(Body, toEmailIds, Subject);
            }
            catch (Exception ex)
            {
                Log.Error("Error in SabreSendRemarksMail", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnexpectedError, MethodBase.GetCurrentMethod(), ex, ""), true);
            }
        }

        /// <summary>
        /// Runs the vendor remarks collection once. Each setting value is read as "0" when it is
        /// empty.
        /// </summary>
        public static void CollectAllVendorRemarks()
        {
            AirQueue bal = new AirQueue();
            string[] PNRs = new string[0];
            string _IsActiveSabre = string.IsNullOrEmpty(Shared.Value("Sabre_IsActive")) ? "0" : Shared.Value("Sabre_IsActive");
            string _IsActiveTravelPort = string.IsNullOrEmpty(Shared.Value("TravelPort_IsActive")) ? "0" : Shared.Value("TravelPort_IsActive");
            // When Sabre is active, the method returns after its loop, so the TravelPort branch
            // never runs even if that setting is also "1".
            if (_IsActiveSabre == "1")
            {
                // Both queue indexes, 0 and 1, are processed in turn. Each index gets its own Read
                // / NextRead sequence and its own CloseRead.
                for (int i = 0; i < 2; i++)
                {
                    PNRs = bal.getPNRs(i);
                    for (int j = 0; j < PNRs.Length; j++)
                    {
                        List<AirQueueResult> lst = new List<AirQueueResult>();
                        // The first PNR of a list is opened with Read and every later PNR with
                        // NextRead. Starting a list with NextRead, or skipping the first Read,
                        // would break this pairing.
                        if (j == 0)
                            lst = bal.Read(PNRs[j]);
                        else
                            lst = bal.NextRead(PNRs[j]);
                        bal.SabreSendRemarksMail(lst);
                        lst.Clear();
                        lst = null;
                    }
                    // CloseRead runs only when at least one read took place. An empty or failed
                    // PNR list therefore triggers no close.
                    if (PNRs.Length > 0)
                        bal.CloseRead();
                }
                return;
            }
            // The TravelPort path reads only queue index 1. It mails through SendRemarksMail,
            // which includes dates, supplier codes and error text.
            if (_IsActiveTravelPort == "1")
            {
                PNRs = bal.getPNRs(1);
                for (int i = 0; i < PNRs.Length; i++)
                {
                    List<AirQueueResult> lst = new List<AirQueueResult>();
                    if (i == 0)
                        lst = bal.Read(PNRs[i]);
                    else
                        lst = bal.NextRead(PNRs[i]);
                    bal.SendRemarksMail(lst);
                    lst.Clear();
                    lst = null;
                }
                if (PNRs.Length > 0)
                    bal.CloseRead();
            }
        }
        /// <summary>
        /// Passes the index through to the queue service. On any exception it reports the error and
        /// returns an empty array, so callers simply loop zero times.
        /// </summary>
        public string[] getPNRs(int _index)
        {
            try
            {
                ObbeMex.Air.AirQueueService ws = new ObbeMex.Air.AirQueueService();
                return ws._getQueueList(_index);
            }
            catch (Exception ex)
            {
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnexpectedError, MethodBase.GetCurrentMethod(), ex, ""), true);
                return new string[0];
            }
        }
        /// <summary>
        /// Fetches the PNR list that UpdateTicketNumber uses. It returns an empty array on failure.
        /// </summary>
        public string[] getlstPNRs()
        {
            try
            {
                ObbeMex.Air.AirQueueService ws = new ObbeMex.Air.AirQueueService();
                return ws._getPNRList();
            }
            catch (Exception ex)
            {
                Log.Error("Error in getlstPNRs", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnexpectedError, MethodBase.GetCurrentMethod(), ex, ""), true);
                return new string[0];
            }
        }
        /// <summary>
        /// Starts a queue read for the given PNR. If the call throws, it returns the empty list
        /// created above, and the callers then send or update nothing for that PNR.
        /// </summary>
        public List<AirQueueResult> Read(string PNR)
        {
            List<AirQueueResult> lst = new List<AirQueueResult>();
            try
            {
                ObbeMex.Air.AirQueueService bal = new ObbeMex.Air.AirQueueService();
                lst = bal._read(PNR);
            }
            catch (Exception ex)
            {
                Log.Error("Error in Read " + PNR, ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnexpectedError, MethodBase.GetCurrentMethod(), ex, ""), true);
            }
            return lst;
        }
        /// <summary>
        /// This is the PNR-level counterpart of Read, used to start the ticket-number sequence. On
        /// error it returns an empty list.
        /// </summary>
        public List<AirQueueResult> ReadPNR(string PNR)
        {
            List<AirQueueResult> lst = new List<AirQueueResult>();
            try
            {
                ObbeMex.Air.AirQueueService bal = new ObbeMex.Air.AirQueueService();
                lst = bal._readPNR(PNR);
            }
            catch (Exception ex)
            {
                Log.Error("Error in ReadPNR " + PNR, ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnexpectedError, MethodBase.GetCurrentMethod(), ex, ""), true);
            }
            return lst;
        }
        /// <summary>
        /// Continues a read sequence that Read started. It returns an empty list on error.
        /// </summary>
        public List<AirQueueResult> NextRead(string PNR)
        {
            List<AirQueueResult> lst = new List<AirQueueResult>();
            try
            {
                ObbeMex.Air.AirQueueService bal = new ObbeMex.Air.AirQueueService();
                lst = bal._nextRead(PNR);
            }
            catch (Exception ex)
            {
                Log.Error("Error in NextRead " + PNR, ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnexpectedError, MethodBase.GetCurrentMethod(), ex, ""), true);
            }
            return lst;
        }
        /// <summary>
        /// Continues a sequence that ReadPNR started. It returns an empty list on error.
        /// </summary>
        public List<AirQueueResult> NextReadPNR(string PNR)
        {
            List<AirQueueResult> lst = new List<AirQueueResult>();
            try
            {
                ObbeMex.Air.AirQueueService bal = new ObbeMex.Air.AirQueueService();
                lst = bal._nextReadPNR(PNR);
            }
            catch (Exception ex)
            {
                Log.Error("Error in NextReadPNR " + PNR, ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnexpectedError, MethodBase.GetCurrentMethod(), ex, ""), true);
            }
            return lst;
        }


        /// <summary>
        /// Ends the current read sequence. It returns false both when the service reports failure
        /// and when the call throws.
        /// </summary>
        public bool CloseRead()
        {
            bool _res = false;
            try
            {
                ObbeMex.Air.AirQueueService bal = new ObbeMex.Air.AirQueueService();
                _res = bal._closeRead();
            }
            catch (Exception ex)
            {
                Log.Error("Error in CloseRead", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnexpectedError, MethodBase.GetCurrentMethod(), ex, ""), true);
            }
            return _res;
        }

        /// <summary>
        /// Returns the service's queue PNR count, or 0 if the call throws. Callers cannot tell an
        /// empty queue from a failure.
        /// </summary>
        public int CountQueuePNRs()
        {
            try
            {
                ObbeMex.Air.AirQueueService bal = new ObbeMex.Air.AirQueueService();
                return bal._QueueCountPNR();
            }
            catch (Exception ex)
            {
                Log.Error("Error in CountQueuePNRs", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnexpectedError, MethodBase.GetCurrentMethod(), ex, ""), true);
                return 0;
            }
        }
        /// <summary>
        /// Copies e-ticket numbers from queued PNRs into stored bookings, but only when the
        /// Sabre_IsActive setting is "1". It uses the same open, continue and close pattern as
        /// CollectAllVendorRemarks.
        /// </summary>
        public static void UpdateTicketNumber()
        {
            AirQueue bal = new AirQueue();
            string[] PNRs = new string[0];
            string _IsActiveSabre = string.IsNullOrEmpty(Shared.Value("Sabre_IsActive")) ? "0" : Shared.Value("Sabre_IsActive");
            if (_IsActiveSabre == "1")
            {
                PNRs = bal.getlstPNRs();
                for (int i = 0; i < PNRs.Length; i++)
                {
                    List<AirQueueResult> lst = new List<AirQueueResult>();
                    if (i == 0)
                        lst = bal.ReadPNR(PNRs[i]);
                    else
                        lst = bal.NextReadPNR(PNRs[i]);
                    bal.UpdatePaxDetails(lst);
                    lst.Clear();
                    lst = null;
                }
                if (PNRs.Length > 0)
                    bal.CloseRead();
            }
        }

        /// <summary>
        /// Applies one PNR's queue results to the stored booking, which is found by the first
        /// result's PNR number. When the booking exists, it then marks the booking PayLater and
        /// sends an order status mail.
        /// </summary>
        private void UpdatePaxDetails(List<AirQueueResult> list)
        {
            try
            {
                if (list.Count < 1)
                    return;
                BookMaster ObjbookMaster = BookingBL.Fetch_PNR_ByProvider(list[0].PNRNo, En_Provider.SabreG4.ToString());
                VALDEDOR.Users.UsersBL.FetchUserByUserName("superadmin");
                foreach (AirQueueResult result in list)
                {
                    // Results without passenger details are skipped. Each passenger is matched to
                    // a stored passenger by booking id, first name and surname, and only a match
                    // gets its ticket number overwritten.
                    if (result.PassangerDetails != null)
                    {
                        foreach (PassengerDetails pax in result.PassangerDetails)
                        {
                            BookPaxDetails paxDetails = new BookPaxDetails();
                            if (ObjbookMaster != null)
                                paxDetails = BookingBL.FetchPaxDetails(ObjbookMaster.BookingId, pax.FirstName, pax.SurName);

                            if (paxDetails != null)
                            {
                                paxDetails.TicketNo = pax.eTicketNumber;
                                BookingBL.UpdatePaxDetails(paxDetails);
                            }
                        }
                    }
                }
                // The booking and passenger updates are saved before the mail state is built. An
                // exception after this point, such as Enum.Parse failing on a BookingType that is
                // not an En_STP_Module name, still leaves those saves in place.
                if (ObjbookMaster != null)
                {

                    ObjbookMaster.PaymentType = En_PaymentType.PayLater.ToString();
                    BookingBL.UpdateBookingMaster(ObjbookMaster);
                    // The domain is built from the current HTTP request's scheme and host and
                    // passed into the order status mail.
                    var Domain = HttpContextHelper.Current.Request.Scheme + Uri.SchemeDelimiter + HttpContextHelper.Current.Request.Host + (HttpContextHelper.Current.Request.Host.Port.HasValue ? "" : ":" + HttpContextHelper.Current.Request.Host.Port);
                    EmailState state = new EmailState();
                    state.bookingId = ObjbookMaster.BookingId;
                    state.BookingType = (En_STP_Module)Enum.Parse(typeof(En_STP_Module), ObjbookMaster.BookingType);
                    state.IsSale = true;
                    state.Domain = Domain;
                    state.Remarks = "Approved By Superadmin";
                    CommonBL.SendOrderStatusMail(state);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in UpdatePaxDetails", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.UnexpectedError, MethodBase.GetCurrentMethod(), ex, ""), true);
            }
        }
        /// <summary>
        /// Works out the recipients of a booking's mail. A null booking yields an empty array.
        /// </summary>
        public static string[] EmailAddress(BookMaster ObjbookMaster)
        {
            vw_PortalSettings PortalDetails = PortalSettingsBL.PortalSettings_User("1");
            vw_UserDetail objUserDetail = new vw_UserDetail();
            List<Corporate_User_Link> objLstCorporateUsers = new List<Corporate_User_Link>();
            string[] toEmailIds = new string[0];
            int j = 0;
            if (ObjbookMaster != null)
            {
                // Checks for a corporate booking first, then a sub-agency booking, then falls back
                // to the portal address.
                if (ObjbookMaster.CorporateId.HasValue)
                {
                    objLstCorporateUsers = VALDEDOR.Users.CorporateBL.FetchselectedUser(Convert.ToInt32(ObjbookMaster.CorporateId));
                    // The array is sized to the number of linked corporate users, and j advances
                    // for every user. The slot index therefore follows list position. With three
                    // users where the second has no email, the second slot is left unset.
                    toEmailIds = new string[objLstCorporateUsers.Count];
                    foreach (Corporate_User_Link item in objLstCorporateUsers)
                    {
                        objUserDetail = VALDEDOR.Users.UsersBL.FetchUserDetailByUserId(Convert.ToInt32(item.UserId));
                        if (!string.IsNullOrEmpty(objUserDetail.Email))
                        {
                            toEmailIds[j] = objUserDetail.Email.Trim();
                        }
                        j += 1;
                    }

                }
                else if (ObjbookMaster.SubAgencyId.HasValue)
                {
                    // For sub-agency bookings the single recipient is the booking's own user, and
                    // the slot stays unset when that user has no email.
                    toEmailIds = new string[1];
                    objUserDetail = VALDEDOR.Users.UsersBL.FetchUserDetailByUserId(Convert.ToInt32(ObjbookMaster.UserId));
                    if (!string.IsNullOrEmpty(objUserDetail.Email))
                    {
                        toEmailIds[0] = objUserDetail.Email.Trim();
                    }
                }
                else
                {
                    toEmailIds = new string[1];
                    toEmailIds[0] = PortalDetails.Air_FlightBookingsEmail;

                }
            }
            return toEmailIds;
        }
    }
}
