/*
 * Records an application error as an Error_Log row, enriched with details from the current HTTP
 * request and session. It can optionally email an alert built from the ErrorLogMail template.
 * LogError reads session keys written elsewhere (user, passenger details, search request) through
 * SessionHelper and fills whichever are present. The row is saved before any mail is composed, so
 * it persists even if template lookup or sending fails. Any exception inside LogError is caught
 * and handed to MyLog rather than thrown to the caller. MyLog forwards text to ObbeMex.WS_Log.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.IO;
using System.Linq.Expressions;
using System.Web;
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;

namespace VALDEDOR
{
    public static class ErrorLogBL
    {
        /// <summary>
        /// Create Error Record
        /// </summary>
        public static void LogError(En_STP_Module en_STPModule, En_ErrorType errorType, string description, bool _senMail = false, Exception _ex = null)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    Error_Log error = new Error_Log();
                    error.ErrorModule = en_STPModule.ToString();
                    error.IPAddress = Utility.GetClientIPAddress();
                    error.SessionId = HttpContextHelper.Current.Session.Id;
                    error.ErrorType = errorType.ToString();
                    error.ErrorOn = DateTime.Now;
                    error.Description = description;

                    #region exception  Details
                    // Appends the message and stack trace of the exception and then of each nested
                    // inner exception, outermost first. An exception with two inner levels
                    // therefore adds one "Exception Details" block and two "Inner Exception
                    // Details" blocks to the description.
                    if (_ex != null)
                    {
                        var exceptionDetails = "\nException Details:" +
                            "\nMessage: " + _ex.Message +
                            "\nStack Trace: " + _ex.StackTrace;
                        var iEx = _ex.InnerException;
                        while (iEx != null)
                        {
                            exceptionDetails += "\nInner Exception Details:" +
                            "\nMessage: " + iEx.Message +
                            "\nStack Trace: " + iEx.StackTrace;
                            iEx = iEx.InnerException;
                        }
                        error.Description += exceptionDetails;
                    }
                    #endregion exception  Details

                    // UserId is filled only when a UserSession entry exists in the session.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.UserSession.ToString()) != null)
                    {
                        vw_Users objContext = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                        error.UserId = objContext.UserId;
                    }
                    // Built from scheme, host and path only, so any query string is not recorded.
                    error.PageURL = (HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host.ToString() + HttpContextHelper.Current.Request.Path).ToString();
                    if ((HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host.ToString() + HttpContextHelper.Current.Request.Path).ToString() != null)
                    {
                        // ReferrerURL receives the same scheme, host and path string as PageURL.
                        error.ReferrerURL = (HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host.ToString() + HttpContextHelper.Current.Request.Path).ToString();
                    }

                    // The pax values start empty. Modules with no branch below, or an Insurance
                    // session with no details, store and mail empty strings.
                    string PaxName = "";
                    string PaxEmail = "";
                    string PaxContactNo = "";

                    #region Capture PaxDetails
                    // The pax columns are written only when the SessionPaxDetails key exists in
                    // the session.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.SessionPaxDetails.ToString()) != null)
                    {
                        if (en_STPModule == En_STP_Module.Air)
                        {
                            // The Air branch assumes the session object is non-null and holds at
                            // least one passenger, and it uses only the first one.
                            TalviNex.SabreWebservices.PassengerDetailsRequest _PaxDetailsSessionRQ = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.SessionPaxDetails.ToString());

                            PaxName = _PaxDetailsSessionRQ.PassengerDetails[0].FirstName + " " + _PaxDetailsSessionRQ.PassengerDetails[0].SurName;
                            PaxEmail = _PaxDetailsSessionRQ.Email;
                            // Country code, a space, then area code and number with no separator:
                            // "+1", "212", "5550100" gives "+1 2125550100".
                            PaxContactNo = _PaxDetailsSessionRQ.Phone_CountryCode + " " + _PaxDetailsSessionRQ.Phone_AreaCode + _PaxDetailsSessionRQ.Phone_PhoneNumber;

                        }
                        else if (en_STPModule == En_STP_Module.Insurance)
                        {
                            // The Insurance branch reads its details from the
                            // INS_SessionPaxDetails key and skips filling them when that key
                            // deserializes to null.
                            TalviNex.Insurance.PassengerDetailsRequest _PaxDetailsSessionRQ = SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(En_Session.INS_SessionPaxDetails.ToString());

                            if (_PaxDetailsSessionRQ != null)
                            {
                                PaxName = _PaxDetailsSessionRQ.PassengerDetails[0].FirstName + " " + _PaxDetailsSessionRQ.PassengerDetails[0].SurName;
                                PaxEmail = _PaxDetailsSessionRQ.Email;
                                PaxContactNo = _PaxDetailsSessionRQ.Phone_CountryCode + " " + _PaxDetailsSessionRQ.Phone_AreaCode + _PaxDetailsSessionRQ.Phone_PhoneNumber;
                            }
                        }

                        error.PaxEmail = PaxEmail;
                        error.PaxName = PaxName;
                        error.PaxContactNo = PaxContactNo;
                    }
                    #endregion Capture PaxDetails

                    // Saving happens before the mail step, so a failure in mailing leaves the log
                    // row in place.
                    db.Error_Log.Add(error);
                    db.SaveChanges();

                    if (_senMail == true)
                    {

                        // A missing ErrorLogMail template gives null, and reading Body then throws
                        // into the catch block.
                        EmailTemplates Templates = EmailTemplatesBL.FetchByEmailType(En_EmailTemplateName.ErrorLogMail.ToString());

                        string MailBody = Templates.Body;

                        // String.Replace substitutes every occurrence of each placeholder. A
                        // placeholder with no matching value stays in the body as literal text,
                        // such as #UserName# when the identity has no name.
                        if (HttpContextHelper.Current.User.Identity.Name != null)
                        {
                            MailBody = MailBody.Replace("#UserName#",
                                   HttpContextHelper.Current.User.Identity.Name.ToString());
                        }

                        MailBody = MailBody.Replace("#ErrorModule#",
                                   error.ErrorModule);
                        MailBody = MailBody.Replace("#IPAddress#",
                                   error.IPAddress);
                        MailBody = MailBody.Replace("#SessionId#",
                                   error.SessionId);
                        MailBody = MailBody.Replace("#ErrorType#",
                                   error.ErrorType);
                        MailBody = MailBody.Replace("#ErrorOn#",
                                   error.ErrorOn.ToString());
                        MailBody = MailBody.Replace("#Description#",
                                   error.Description);

                        
                        // PaxName starts as an empty string, so the pax placeholders receive
                        // either captured values or empty strings.
                        if (PaxName != null)
                        {

                            MailBody = MailBody.Replace("#PaxName#", PaxName);
                            MailBody = MailBody.Replace("#PaxEmail#", PaxEmail);
                            MailBody = MailBody.Replace("#PaxContactNo#", PaxContactNo);
                        }

                        string ToMailId = "";
                        string SearchId = "";
                        // Portal settings supply the per-module emergency addresses and the
                        // CompanyName used in the subject.
                        vw_PortalSettings portalSettings = PortalSettingsBL.PortalSettings_User("");

                        // Each module reads its SearchId from its own session search key. Modules
                        // other than these four leave SearchId empty.
                        if (en_STPModule == En_STP_Module.Air)
                        {
                            ToMailId = portalSettings.Air_EmergencyEmail;

                            if (HttpContextHelper.Current.Session.GetString(En_Session.SessionSearch.ToString()) != null)
                            {
                                TalviNex.SabreWebservices.AirSearch _SessionSearchRQ = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.SessionSearch.ToString());
                                SearchId = _SessionSearchRQ.SearchId.ToString();
                            }
                        }
                        else if (en_STPModule == En_STP_Module.Insurance)
                        {
                            ToMailId = portalSettings.Ins_EmergencyEmail;
                            if (HttpContextHelper.Current.Session.GetString(En_Session.INS_SessionSearch.ToString()) != null)
                            {
                                TalviNex.Insurance.Ins_Search_RQ _SessionSearchRQ = SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(En_Session.INS_SessionSearch.ToString());
                                if (_SessionSearchRQ != null)
                                    SearchId = _SessionSearchRQ.SearchId.ToString();
                            }
                        }
                        else if (en_STPModule == En_STP_Module.Hotel)
                        {
                            ToMailId = portalSettings.Hotel_EmergencyEmail;
                            if (HttpContextHelper.Current.Session.GetString(En_Session.Session_Hotel_Search.ToString()) != null)
                            {
                                TalviNex.Hotel.Hotel_Search_RQ _SessionSearchRQ = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Session_Hotel_Search.ToString());
                                if (_SessionSearchRQ != null)
                                    SearchId = _SessionSearchRQ.SearchId.ToString();
                            }
                        }
                        else if (en_STPModule == En_STP_Module.Visa)
                        {
                            ToMailId = portalSettings.Email_UserRegistration;
                            if (HttpContextHelper.Current.Session.GetString(En_Session.Session_Visa_Search.ToString()) != null)
                            {
                                TalviNex.Visa.Visa_Search_RQ _SessionSearchRQ = SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(En_Session.Session_Visa_Search.ToString());
                                if (_SessionSearchRQ != null)
                                    SearchId = _SessionSearchRQ.SearchId.ToString();
                            }
                        }

                        // With no SearchId, the #SearchId# placeholder remains unreplaced in the
                        // body.
                        if (!string.IsNullOrEmpty(SearchId) && MailBody.Contains("#SearchId#"))
                        {
                            MailBody = MailBody.Replace("#SearchId#", SearchId);
                        }

                        // The recipient is taken from the shared Error_CrashPageEmail value. An
                        // unset value leaves it empty, and then no mail is sent.
                        ToMailId = string.IsNullOrEmpty(ObbeMex.Shared.Value("Error_CrashPageEmail")) ? "" : ObbeMex.Shared.Value("Error_CrashPageEmail");

                        if (ToMailId != "")
                        {
                            // The subject is assembled on the fetched template object, which is
                            // not saved. For example, company "Portal", subject "Error Alert" and
                            // SearchId "1234" give "Portal Error Alert -Search Id 1234".
                            Templates.Subject = portalSettings.CompanyName + " " + Templates.Subject + (string.IsNullOrEmpty(SearchId) ? "" : " -Search Id " + SearchId);

                            CommonFunctions.SendMail(MailBody, ToMailId, Templates.Subject);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Swallows the failure after recording its message, the error type and the
                // description. The exception object itself is not passed on, so its stack trace is
                // lost. A null description would throw here.
                ErrorLogBL.MyLog("LogError", ex.Message + Environment.NewLine + errorType.ToString() + Environment.NewLine + description.ToString(), en_STPModule.ToString(),"_Error_");
            }
        }

        /// <summary>
        /// Two overloads exist. A call with just two strings binds to the two-parameter overload
        /// below, which calls MyErrorLog, because C# prefers a candidate that needs no omitted
        /// optional arguments. Calls with more arguments reach WS_Log.MyLog with the table name
        /// defaulting to "_Error_".
        /// </summary>
        public static void MyLog(string FileName,string Msg,string ProviderName="",string MyLogTable = "_Error_",Exception EX=null)
        {
            ObbeMex.WS_Log _My_Log = new ObbeMex.WS_Log();
            _My_Log.MyLog(FileName, Msg, ProviderName, MyLogTable, EX);
        } public static void MyLog(string FileName,string Msg)
        {
            ObbeMex.WS_Log _My_Log = new ObbeMex.WS_Log();
            _My_Log.MyErrorLog(FileName, Msg);
        }
    }
}
