/*
 * Records cancellations, voids, refund and report marks against bookings, and offers lookups and
 * basic add, update and delete for passenger and document rows. CancelBookingProcess and
 * CancleActivities both load a booking and its passengers, set their keys to zero and add them
 * again, so saving inserts copies that carry the negated refund split evenly per passenger, and
 * then tie the copies to the originating booking. The acting user comes from the request identity
 * or from the vw_Users object stored as JSON in the session. A visa status change sends an email
 * built from a template whose placeholders are filled in, addressed to a deduplicated recipient
 * list. Every method opens its own short-lived STPEntities context, so entities loaded by one
 * helper are no longer tracked when another context saves them.
 */
using Newtonsoft.Json;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using STPSessionHelper;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ZentaVik;
using MELTAFEN.Data;
using VALDEDOR.Air;
using VALDEDOR.Visa;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        /// <summary>
        /// Inserts a reversing copy of the booking rather than changing the original rows, and
        /// returns "Success" or the exception message; when no booking is found nothing is written
        /// and "Success" is still returned.
        /// </summary>
        public static string CancelBookingProcess(int Bookingid, decimal RefundAmount = 0, decimal _TotalAmount = 0)
        {
            try
            {
                BookMaster bkMaster = Get_PNR_BY_bookingId(Bookingid);
                List<BookPaxDetails> PaxDetails = AirBookingsBL.Fetch_BookPax_ByBookingId(Bookingid);

                AirBookingsBL.Fetch_BookPax_ByBookingId(Bookingid);
                if (bkMaster != null)
                {
                    // The service amount is whatever part of the total is not refunded: a total of
                    // 1000 with a refund of 900 gives 100, and the refund then becomes -900.
                    decimal RefundServiceAmount = _TotalAmount - RefundAmount;
                    RefundAmount = RefundAmount * -1;
                    using (STPEntities myEntities = new STPEntities())
                    {
                        // TotalAmount, NetAmount and InvoiceAmount all take the negated refund, so
                        // the new row records the refund as a negative amount.
                        bkMaster.TotalAmount = RefundAmount;
                        bkMaster.ServiceFee = RefundServiceAmount;
                        bkMaster.NetAmount = RefundAmount;
                        bkMaster.InvoiceAmount = RefundAmount;
                        // A zero key makes the Add below insert a new row instead of touching the
                        // original; the id assigned on save is read back by the raw update after
                        // SaveChanges.
                        bkMaster.BookingId = 0;
                        bkMaster.BookDate = DateTime.Now;
                        var _SessionUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                        int _userid = 0; vw_Users LoggedUser = null;
                        // The user id stays 0 when there is no session user; then CancelBy and
                        // CancelOn stay as copied on the master, while each passenger copy still
                        // gets CancelBy 0.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.UserSession.ToString()) != null)
                        { LoggedUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString()); }
                        if (LoggedUser != null) { _userid = LoggedUser.UserId; }
                        if (_userid > 0)
                        {
                            bkMaster.CancelBy = _userid; bkMaster.CancelOn = DateTime.Now;
                        }
                        myEntities.BookMaster.Add(bkMaster);

                        if (PaxDetails != null)
                        {
                            // Each passenger copy gets an equal share with no rounding: -900 over
                            // 3 passengers gives -300 as BaseFare and Total, and a service amount
                            // of 100 gives 33.333... each.
                            int? Bookingcount = PaxDetails.Count();
                            Decimal _RefundAmount = Convert.ToDecimal(RefundAmount / Bookingcount);
                            Decimal _RefundServiceAmount = Convert.ToDecimal(RefundServiceAmount / Bookingcount);

                            foreach (BookPaxDetails item in PaxDetails)
                            {
                                item.PaxId = 0;
                                // bkMaster.BookingId is still 0 at this point; the Booking
                                // navigation set below is what links each copy to the new master
                                // when they are saved together.
                                item.BookingId = bkMaster.BookingId;
                                item.BaseFare = _RefundAmount;
                                item.Tax = 0;
                                item.ServiceFee = _RefundServiceAmount;
                                item.Total = _RefundAmount;
                                item.Booking = bkMaster;
                                item.CancelBy = _userid;
                                // CancelRefNo on each copy points back at the original booking id.
                                item.CancelRefNo = Bookingid;
                                myEntities.BookPaxDetails.Add(item);
                            }
                        }

                        // One SaveChanges inserts the master copy and all passenger copies
                        // together.
                        myEntities.SaveChanges();

                        // The copies now carry the new BookingId, so this update reaches only the
                        // original passenger rows and points their CancelRefNo at the new master,
                        // which lets the original and its reversal refer to each other.
                        myEntities.ExecuteStoreCommand("Update BookPaxDetails Set CancelRefNo = " + bkMaster.BookingId.ToString() + " Where BookingId = " + Bookingid.ToString());
                    }
                }

                return "Success";
            }

            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Gathers passengers of every booking with this PNR, skipping masters whose BookingId is
        /// 0, with one query per booking; any exception is swallowed and the rows gathered so far
        /// are returned, so the result is never null.
        /// </summary>
        public static List<BookPaxDetails> Get_BookPaxDetailsBy_PNRNo(string PNRNo)
        {
            List<BookPaxDetails> _PaxDetailsList = new List<BookPaxDetails>();
            try
            {


                using (STPEntities myEntities = new STPEntities())
                {
                    if (myEntities.BookMaster.Any(c => c.PNRNo == PNRNo && c.BookingId != 0))
                    {                     

                        var _FullList = myEntities.BookMaster.Where(c => c.PNRNo == PNRNo && c.BookingId != 0).Select(b => b.BookingId).ToList();
                        foreach (var Bookingid in _FullList)
                        {
                            if (myEntities.BookPaxDetails.Any(c => c.BookingId == Bookingid))
                            {
                                _PaxDetailsList.AddRange(myEntities.BookPaxDetails.Where(c => c.BookingId == Bookingid).ToList());
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {              
            }
            return _PaxDetailsList;
        }

        /// <summary>
        /// Returns every master with this PNR, which includes cancellation and void copies because
        /// they keep the original PNRNo; it returns an empty list when nothing matches or when an
        /// error occurs.
        /// </summary>
        public static List<BookMaster> Get_BookMasterBy_PNRNo(string PNRNo)
        {
            List<BookMaster> _BookDetailsList = new List<BookMaster>();
            try
            {
                    using (STPEntities myEntities = new STPEntities())
                    {
                    if (myEntities.BookMaster.Any(c => c.PNRNo == PNRNo))
                    {                    
                         _BookDetailsList =myEntities.BookMaster.Where(c => c.PNRNo == PNRNo).ToList();                       
                    }
                }

                
            }

            catch (Exception ex)
            {
            }
            return _BookDetailsList;
        }

        /// <summary>
        /// Only Hotel bookings change, and the WHERE clause writes only when the stored HCN_No is
        /// null or empty, so an existing number is never overwritten; a null input is stored as an
        /// empty string.
        /// </summary>
        public static void UpdateHCNNo(int BookingId, string BookingType, string HCN_No)
        {
            string UserName = HttpContextHelper.Current.User.Identity.Name;
            string ClientIPAddress = Utility.GetClientIPAddress();
            Hotel_Search_RQ objHtlSearch = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.SRCOBDETDATA.ToString());

            using (STPEntities myEntities = new STPEntities())
            {
                if (BookingType == En_BookingType.Hotel.ToString())
                {
                    // ExecuteSqlRaw sends the {0} and {1} placeholders as database parameters.
                    myEntities.Database.ExecuteSqlRaw("update BookMaster set HCN_No = {0} where isnull(HCN_No,'') = '' and BookingId = {1}", HCN_No ?? "", BookingId);
                }
            }
        }

        /// <summary>
        /// Runs in two phases: first it inserts a void copy carrying the negated refund, as
        /// CancelBookingProcess does but stamped with void fields, and then it stamps the original
        /// booking and passengers as voided; it returns "Success" or the exception message.
        /// </summary>
        public static string CancleActivities(int Bookingid, decimal RefundAmount = 0)
        {
            try
            {
                BookMaster bkMaster = Get_PNR_BY_bookingId(Bookingid);

                List<BookPaxDetails> PaxDetails = AirBookingsBL.Fetch_BookPax_ByBookingId(Bookingid);

                if (bkMaster != null)
                {
                    // ServiceFee is not reset here, so both the master copy and the passenger
                    // copies keep the service fee of the original booking.
                    RefundAmount = RefundAmount * -1;
                    using (STPEntities myEntities = new STPEntities())
                    {
                        bkMaster.TotalAmount = RefundAmount;
                        bkMaster.NetAmount = RefundAmount;
                        bkMaster.InvoiceAmount = RefundAmount;
                        bkMaster.BookingId = 0;
                        bkMaster.BookDate = DateTime.Now;
                        var _SessionUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());

                        // The identity name is preferred for VoidedBy, with the session user
                        // supplying only the numeric id; the session user name is used only when
                        // there is no identity name, and with neither the master gets no void
                        // stamp while passengers still get VoidDate.
                        if (HttpContextHelper.Current.User.Identity.Name != null)
                        {
                            bkMaster.VoidedBy = HttpContextHelper.Current.User.Identity.Name.ToString();
                            if (_SessionUser != null) bkMaster.VoidedByUserId = _SessionUser.UserId;
                            bkMaster.VoidedOn = DateTime.Now;
                        }
                        else if (_SessionUser != null)
                        {
                            bkMaster.VoidedBy = _SessionUser.UserName;
                            bkMaster.VoidedByUserId = _SessionUser.UserId;
                            bkMaster.VoidedOn = DateTime.Now;
                        }
                        myEntities.BookMaster.Add(bkMaster);

                        if (PaxDetails != null)
                        {
                            int? Bookingcount = PaxDetails.Count();
                            // The refund is split evenly per passenger, so 600 over 2 passengers
                            // gives -300 each as BaseFare and Total.
                            Decimal _RefundAmount = Convert.ToDecimal(RefundAmount / Bookingcount);
                            foreach (BookPaxDetails item in PaxDetails)
                            {
                                item.PaxId = 0;
                                item.BookingId = bkMaster.BookingId;
                                item.BaseFare = _RefundAmount;
                                item.Tax = 0;
                                item.Total = _RefundAmount;
                                item.Booking = bkMaster;
                                if (_SessionUser != null) item.VoidedBy = _SessionUser.UserId;
                                item.VoidDate = DateTime.Now;
                                myEntities.BookPaxDetails.Add(item);
                            }

                        }

                        myEntities.SaveChanges();
                    }
                }

                // The first phase only inserted copies, so fetching by the same id returns the
                // original rows again for stamping.
                var bkMaster1 = Get_PNR_BY_bookingId(Bookingid);

                var PaxDetails1 = AirBookingsBL.Fetch_BookPax_ByBookingId(Bookingid);
                if (bkMaster1 != null)
                {
                    using (STPEntities myEntities = new STPEntities())
                    {
                        var _SessionUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                        if (HttpContextHelper.Current.User.Identity.Name != null)
                        {
                            bkMaster1.VoidedBy = HttpContextHelper.Current.User.Identity.Name;
                            if (_SessionUser != null) bkMaster1.VoidedByUserId = _SessionUser.UserId;
                            bkMaster1.VoidedOn = DateTime.Now;
                        }
                        else if (_SessionUser != null)
                        {
                            bkMaster1.VoidedOn = DateTime.Now;
                            bkMaster1.VoidedByUserId = _SessionUser.UserId;
                            bkMaster1.VoidedBy = _SessionUser.UserName;
                        }
                        
                        // The entity came from another context, so Update marks every column as
                        // modified and writes the whole row.
                        myEntities.BookMaster.Update(bkMaster1);

                        if (PaxDetails1 != null)
                        {
                            foreach (BookPaxDetails item in PaxDetails1)
                            {
                                // VoidedRefNo gets the passenger's own original BookingId, not the
                                // id of the new void row.
                                item.VoidedRefNo = item.BookingId;
                                myEntities.BookPaxDetails.Update(item);
                            }

                        }

                        myEntities.SaveChanges();
                    }
                }

                return "Success";
            }

            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Stamps ReportedBy and ReportedOn on the booking; with no session user a new vw_Users is
        /// used, so ReportedBy gets that object's default UserId, and "Success" is returned even
        /// when no booking matches.
        /// </summary>
        public static string UpdateAsReported(int Bookingid)
        {
            try
            {
                vw_Users users = new vw_Users();
                if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString()) != null)
                {
                    users = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                }
                using (STPEntities myEntities = new STPEntities())
                {
                    var data = myEntities.BookMaster.Where(c => c.BookingId == Bookingid).FirstOrDefault();
                    if (data != null)
                    {
                        data.ReportedBy = users.UserId;
                        data.ReportedOn = DateTime.Now;
                        myEntities.BookMaster.Update(data);
                        myEntities.SaveChanges();
                    }
                }


                return "Success";
            }

            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        public static bool CheckVisaFileNumberExitedOnBookPaxDetails(string visaFileNo)
        {
            using (STPEntities myEntities = new STPEntities())
            {
                // True when any passenger row carries this visa file number.
                return myEntities.BookPaxDetails.Where(c => c.VisaFileNo == visaFileNo).FirstOrDefault() != null ? true : false;
            }
        }
        public static BookPaxDetails FetchBookPaxdetailsByTicketNo(string TicketNO)
        {
            using (STPEntities DBEntities = new STPEntities())
            {
                // Returns the first passenger with this ticket number or null; the entity is
                // untracked once the context is disposed.
                return DBEntities.BookPaxDetails.FirstOrDefault(x => x.TicketNo == TicketNO);
            }
        }
        public static void InsertBookPaxDocumentDetails(BookPaxDocumentDetails bookPaxDocumentDetails)
        {
            using (STPEntities myEntities = new STPEntities())
            {
                myEntities.BookPaxDocumentDetails.Add(bookPaxDocumentDetails);
                myEntities.SaveChanges();
            }
        }

        public static void UpdateBookPaxDocumentDetails(BookPaxDocumentDetails bookPaxDocumentDetails)
        {
            using (STPEntities myEntities = new STPEntities())
            {
                // Update marks every property of the passed entity as modified, so the whole row
                // is overwritten with its values.
                myEntities.BookPaxDocumentDetails.Update(bookPaxDocumentDetails);
                myEntities.SaveChanges();
            }
        }

        public static void DeleteBookPaxDocumentDetails(int id)
        {
            using (STPEntities myEntities = new STPEntities())
            {
                // Does nothing when no document has this BookDocumentId.
                var doc = myEntities.BookPaxDocumentDetails.FirstOrDefault(x => x.BookDocumentId == id);
                if (doc != null)
                {
                    myEntities.BookPaxDocumentDetails.Remove(doc);
                    myEntities.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Emails a visa status change only when the passenger's current gdrfad_status is listed in
        /// the Visa_StatusUpdateNotificationByStatus setting and the Visa_StatusEmail template has
        /// a body; every failure is logged and never rethrown.
        /// </summary>
        public static void SendEmailVisaStatusChange(int paxid, string oldgdrfad_status)
        {
            try
            {

                BookPaxDetails objbp = FetchPaxDetailsByPaxId(paxid);
                BookMaster currentBookmaster = objbp != null ? Fetch_By_BookingId(objbp.BookingId) : null;
                long? masterpnr = currentBookmaster?.MasterPNRNo;
                if (objbp != null && !string.IsNullOrEmpty(objbp.gdrfad_status))
                {
                    // The setting is comma separated, with entries trimmed and empty ones dropped;
                    // an empty or missing setting gives no statuses, so no email is sent.
                    var allowedStatuses = (ObbeMex.Shared.Value("Visa_StatusUpdateNotificationByStatus") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();

                    // Matching ignores case, so "approved" matches "Approved".
                    bool statusMatches = allowedStatuses.Any() && allowedStatuses.Contains(objbp.gdrfad_status, StringComparer.OrdinalIgnoreCase);

                    if (statusMatches)
                    {
                        var template = EmailTemplatesBL.FetchByEmailType("Visa_StatusEmail");
                        if (template != null)
                        {
                            var body = template.Body ?? string.Empty;
                            if (body != string.Empty)
                            {
                               
                                // Status codes are turned into system status names for the old and
                                // new status; a null replacement such as a missing VerifiedBy
                                // removes the placeholder.
                                body = body.Replace("#PreviousVisaStatus#", VisaStatusMasterBL.FetchSystemStatusbyStatusCode(oldgdrfad_status) ?? "")
                                .Replace("#NewVisaStatus#", VisaStatusMasterBL.FetchSystemStatusbyStatusCode(objbp.gdrfad_status) ?? "")
                                    .Replace(" #TicketNo#", objbp.TicketNo ?? "")
                                    .Replace("#UpdatedBy#", objbp.VerifiedBy)
                                    .Replace("#MasterPNRNo#", masterpnr?.ToString() ?? "");

                                vw_PortalSettings objPortal = PortalSettingsBL.PortalSettings_User("1");

                                // All recipients go into one To list: the passenger email, the
                                // guarantor email, support, the Visa_CCSentEmail list, the portal
                                // BCC list, and the passenger email split on commas.
                                List<string> mailTo = new List<string>(); ;
                                if (!string.IsNullOrWhiteSpace(objbp.Email))
                                    mailTo.Add(objbp.Email.Trim());


                                if (!string.IsNullOrWhiteSpace(currentBookmaster?.Visa_GuarantorEmailAddress))
                                    mailTo.Add(currentBookmaster.Visa_GuarantorEmailAddress.Trim());

                                if (!string.IsNullOrWhiteSpace(objPortal.Email_Support))
                                    mailTo.Add(objPortal.Email_Support.Trim());

                                string cclist = ObbeMex.Shared.Value("Visa_CCSentEmail") ?? "";
                                if (!string.IsNullOrEmpty(cclist))
                                {
                                    mailTo.AddRange(cclist.Split(',', StringSplitOptions.None).Select(x => x.Trim()));
                                }

                                if (!string.IsNullOrEmpty(objPortal.BCC_EmailID))
                                {
                                    var bccList = objPortal.BCC_EmailID.Split(',', StringSplitOptions.None).Select(x => x.Trim()).ToList();
                                    mailTo.AddRange(bccList);
                                }

                                // Splitting the passenger email lets one field hold several
                                // addresses; a single address is added twice, and Distinct below
                                // drops the exact duplicate.
                                if (!string.IsNullOrEmpty(objbp.Email))
                                {
                                    var Emails = objbp.Email.Split(',', StringSplitOptions.None).Select(x => x.Trim()).ToList();
                                    mailTo.AddRange(Emails);
                                }
                                // The template subject is used when present, otherwise a fixed
                                // default, and in both cases #TicketNo# is replaced.
                                string subject = (template.Subject ?? "Visa Status Update : #TicketNo#").Replace("#TicketNo#", objbp.TicketNo);
                                Utility.SendMail(body, mailTo.Distinct().ToArray(), subject);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The inner exception message is preferred for the error log, while the other log
                // gets the outer and inner messages joined.
                string strException = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                string strex = ex.Message;
                if (ex.InnerException != null) { strex += " " + ex.InnerException.Message; }
                ErrorLogBL.MyLog(En_BookingType.Air.ToString() + "_SendEmailVisaStatusChange", strex, En_BookingType.Air.ToString(), "Log", ex);
                ErrorLogBL.LogError(En_STP_Module.AirImport, En_ErrorType.SendingEmailFailed, strException, true, ex);
            }

        }
        /// <summary>
        /// Stamps the session user as RefundById on the passenger when PaxId is positive and
        /// returns at once, otherwise on the booking; nothing is written without a session user.
        /// </summary>
        public static void UpdateRefundByIdinOld(int BookingId, int PaxId)
        {
            using (STPEntities myEntities = new STPEntities())
            {
                var _SessionUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                if (_SessionUser != null)
                {

                    if (PaxId > 0)
                    {
                        var _data = myEntities.BookPaxDetails.Where(c => c.PaxId == PaxId).FirstOrDefault();
                        _data.RefundById = _SessionUser.UserId;
                        myEntities.BookPaxDetails.Update(_data);
                        myEntities.SaveChanges();
                        return;
                    }
                    var data = myEntities.BookMaster.Where(c => c.BookingId == BookingId).FirstOrDefault();
                    data.RefundById = _SessionUser.UserId;
                    myEntities.BookMaster.Update(data);
                    myEntities.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Stores the VCC request id and a timestamp on the booking when it exists, then always
        /// returns the result of the back-office update for this booking and request; an exception
        /// returns its message.
        /// </summary>
        public static String UpdateVCCID(int bookingid, int VCCRequestMasterId)
        {
            try
            {
                using (STPEntities myEntities = new STPEntities())
                {
                    var data = myEntities.BookMaster.Where(s => s.BookingId == bookingid).FirstOrDefault();
                    if (data != null)
                    {
                        data.VCCRequestMasterId = VCCRequestMasterId;
                        data.VCCUpdateDateTime = DateTime.Now;
                        myEntities.BookMaster.Update(data);
                        myEntities.SaveChanges();
                    }
                }
                return BackOffice.BackOfficeBL.UpdateVCCAndAccount(VCC.VCCServiceBL.GetUpdateVCCAndAccountRQ(bookingid, VCCRequestMasterId), bookingid);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
