/*
 * Builds and filters error text made of '~'-separated fields whose first field names an
 * En_ExceptionType. CustomErrorMessage wraps a caught exception as type, provider, method and
 * message. ErrorMessageRoleWise later splits that text and decides what the user sees from config
 * values in OBVATOStaticData.ObvatoConfig and the session's user group. Both call GetSearchID,
 * which takes the id from the first search request found in session. A CustomizeError message is
 * copied to a log file and mailed through ErrorEmailSend, and Get_BookingContact looks up a
 * per-language booking mailbox.
 */
using STPSessionHelper;
using TalviNex.Hotel;
using TalviNex.Insurance;
using TalviNex.Visa;
using TalviNex.Activities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TalviNex.SabreWebservices;
using TalviNex;
using TalviNex.MeetGreet;
using TalviNex.ManualServices;
using System.Net.Mail;
using MELTAFEN.Models;
using TalviNex.PackageBooking;
using Microsoft.AspNetCore.Http;

namespace ZentaVik
{
    /// <summary>
    /// Holds only static methods, which read the current request's session through SessionHelper
    /// and HttpContextHelper rather than taking it as a parameter.
    /// </summary>
    public static class ErrorHandling
    {
        /// <summary>
        /// Description : check error message is user defined or system error message
        /// </summary>
        /// <param name="ExType"></param>
        /// <param name="methodBase"></param>
        /// <param name="e"></param>
        /// <param name="Provider"></param>
        /// <returns></returns>
        public static string CustomErrorMessage(En_ExceptionType ExType, MethodBase methodBase, Exception e, string Provider = "")
        {
            // A message whose first '~' field, trimmed, parses as an En_ExceptionType counts as
            // already built by this method and is returned unchanged, so wrapping the same error
            // twice does not nest the fields. Enum.TryParse also accepts a number, so a message
            // such as "3 ~ text" counts as user-defined too.
            bool IsUserDefinedError = false;
            string ErrorMessage = e.Message;
            if (!string.IsNullOrEmpty(e.Message))
            {
                // Split always returns at least one element, so field 0 exists whenever the
                // message is non-empty; an empty message stays system-type and is wrapped.
                string[] ErrorMessageArray = ErrorMessage.Split('~');
                if (ErrorMessageArray != null && ErrorMessageArray.Length > 0)
                {
                    En_ExceptionType exceptionType;
                    IsUserDefinedError = Enum.TryParse(ErrorMessageArray[0].Trim(), out exceptionType);
                }
            }

            string SearchIdText = "[" + Resources.GetResourceString("Common.SearchId") + " : " + ErrorHandling.GetSearchID().ToString() + "] ";

            // Example: type T, provider "Hotel", method A.B.Search and message "timeout" give "T ~
            // Hotel ~ A.B.Search ~ timeout"; ErrorMessageRoleWise reads field 0 as the type, field
            // 1 as the error number and field 3 as the text shown.
            if (!IsUserDefinedError)
            {
                return ExType + " ~ " + Provider + " ~ " + methodBase.DeclaringType.FullName + "." + methodBase.Name + " ~ " + e.Message;

            }
            else
            {
                return e.Message;
            }
        }
        /// <summary>
        /// Tries the session keys in a fixed order: air, hotel, insurance, meet and greet, manual
        /// services, then activities. The first request that deserializes to non-null wins, even if
        /// a later key holds another search, and each hit reads and deserializes the session value
        /// twice. Returns "0" when none is present and "" when any read throws, and callers treat
        /// both as no id.
        /// </summary>
        public static string GetSearchID()
        {
            try
            {
                int SearchID = 0;
                if (SessionHelper.GetObjectFromJson<AirSearch>(Convert.ToString(En_Session.AIR_SRCH_RQ)) != null)
                {
                    SearchID = SessionHelper.GetObjectFromJson<AirSearch>(Convert.ToString(En_Session.AIR_SRCH_RQ)).SearchId;
                    return Convert.ToString(SearchID);
                }
                else if (SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(Convert.ToString(En_Session.Hotel_Search_RQ)) != null)
                {
                    SearchID = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(Convert.ToString(En_Session.Hotel_Search_RQ)).SearchId;
                    return Convert.ToString(SearchID);
                }
                else if (SessionHelper.GetObjectFromJson<Ins_Search_RQ>(Convert.ToString(En_Session.InsSearchRQ)) != null)
                {
                    SearchID = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(Convert.ToString(En_Session.InsSearchRQ)).SearchId;
                    return Convert.ToString(SearchID);
                }
                else if (SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(Convert.ToString(En_Session.MeetGreet_Search_RQ)) != null)
                {
                    SearchID = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(Convert.ToString(En_Session.MeetGreet_Search_RQ)).SearchId;
                    return Convert.ToString(SearchID);
                }
                else if (SessionHelper.GetObjectFromJson<ManualService>(Convert.ToString(En_Session.ManualServices_Search_RQ)) != null)
                {
                    SearchID = SessionHelper.GetObjectFromJson<ManualService>(Convert.ToString(En_Session.ManualServices_Search_RQ)).SearchId;
                    return Convert.ToString(SearchID);
                }
                else if (SessionHelper.GetObjectFromJson<ActivitiesSearch>(Convert.ToString(En_Session.Activities_Search_RQ)) != null)
                {
                    SearchID = SessionHelper.GetObjectFromJson<ActivitiesSearch>(Convert.ToString(En_Session.Activities_Search_RQ)).SearchId;
                    return Convert.ToString(SearchID);
                }
                // Reached only when no request is in session, so SearchID is still 0.
                return Convert.ToString(SearchID);
            }
            catch (Exception)
            {
                return "";
            }
        }

        // Description : Filter error message role wise in the final result of Get API SearchResult and Booking Response
        public static string ErrorMessageRoleWise(string msg, bool IsFinalResult = false)
        {
            // The result is built in two stages: first the text is chosen from the '~' fields by
            // the user's group and IsFinalResult, then a search id suffix is appended and, for
            // some groups, the text is replaced by a generic resource message. When IsFinalResult
            // is false the first stage keeps msg as it is.
            string msg_error = "";
            string ErrorNo = "";
            En_ExceptionType exType;
            bool showCusRole = false;
            // A message with no '~' gives a one-item list; fields 1 to 3 are read only from a
            // message of four fields or more.
            List<string> msg_splitteds = msg.Split('~').ToList();
            // With no user group in session the caller is handled as group "WLK", which later
            // takes the branch that appends the search id and applies the generic message.
            UserGroup UserPermission = SessionHelper.GetObjectFromJson<UserGroup>(Convert.ToString(En_Session.UserGrp));
            if (UserPermission == null)
            {
                UserPermission = new UserGroup();
                UserPermission.GroupType = "WLK";
            }
            // Error_DisplayCustomizeMessageRole is matched by substring, so a group type found
            // inside any longer entry also matches. The two flags default to 0 when their key is
            // absent or empty; a non-numeric value makes Convert.ToInt32 throw out of this method.
            string CustomizeErrorRole_WL = OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "Error_DisplayCustomizeMessageRole").Select(c => c.Val).FirstOrDefault();
            int EnableCustomizeError = Convert.ToInt32(string.IsNullOrEmpty(OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "Error_EnableCustomizeError").Select(c => c.Val).FirstOrDefault()) ? "0" : OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "Error_EnableCustomizeError").Select(c => c.Val).FirstOrDefault());
            int isShowSupplierError = Convert.ToInt32(string.IsNullOrEmpty(OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "Error_SupplierErrorMessage").Select(c => c.Val).FirstOrDefault()) ? "0" : OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "Error_SupplierErrorMessage").Select(c => c.Val).FirstOrDefault());
            // showCusRole is passed to every GetErrorResourceString call below and reflects only
            // the enable flag.
            if (EnableCustomizeError == 1)
            {
                showCusRole = true;
            }
            // Three branches follow: group listed in the customize role setting, group not listed,
            // and no setting at all. Each reshapes the text only when IsFinalResult is true.
            if (!string.IsNullOrEmpty(CustomizeErrorRole_WL) && UserPermission != null)
            {
                if (CustomizeErrorRole_WL.Contains(UserPermission.GroupType))
                {
                    if (IsFinalResult == true)
                    {
                        if (msg_splitteds != null && msg_splitteds.Count > 0)
                        {
                            // Needs at least four fields and a parseable type. For non-customize
                            // types field 1 becomes the error number and field 3 is looked up
                            // through GetErrorResourceString; a CustomizeError passes an empty
                            // error number. Example: "T~42~m~Timeout" gives ErrorNo "42" and looks
                            // up "Timeout".
                            if (msg_splitteds.Count > 3 && Enum.TryParse(msg_splitteds[0], out exType))
                            {
                                if (exType != En_ExceptionType.CustomizeError)
                                {
                                    ErrorNo = msg_splitteds[1].Trim();
                                    msg_error = Resources.GetErrorResourceString(msg_splitteds[3], showCusRole, ErrorNo);
                                    // BookingError and SellError get the "Supplier Error - "
                                    // prefix only when Error_SupplierErrorMessage is 1.
                                    if ((exType == En_ExceptionType.BookingError || exType == En_ExceptionType.SellError) && isShowSupplierError == 1)
                                    {
                                        msg_error = "Supplier Error - " + msg_error;
                                    }
                                }
                                else
                                {
                                    msg_error = Resources.GetErrorResourceString(msg_splitteds[3], showCusRole, ErrorNo);
                                }
                            }
                            else
                            {
                                // An unparseable type joins every field from index 2 onward, for
                                // example "a~b~c~d" becomes "c : d"; a message of fewer fields is shown as it is.
                                msg_error = msg_splitteds.Count > 2 ? string.Join(" : ", msg_splitteds.GetRange(2, msg_splitteds.Count - 2)) : msg;
                            }
                        }
                        else
                        {
                            msg_error = msg_splitteds[3];
                            if (IsFinalResult == true)
                            {
                                msg_error = msg_splitteds[3];
                            }
                        }
                    }
                    else
                    {
                        msg_error = msg;
                    }
                }
                else if (IsFinalResult == true)
                {
                    msg_error = msg;
                    if (msg_splitteds != null && msg_splitteds.Count > 0)
                    {

                        // For groups outside the list, a non-customize type ends with the raw
                        // field 3 text, since the later assignment replaces the resource lookup;
                        // only a CustomizeError gets the resource text.
                        if (msg_splitteds.Count > 3 && Enum.TryParse(msg_splitteds[0], out exType))
                        {
                            if (exType != En_ExceptionType.CustomizeError)
                            {
                                ErrorNo = msg_splitteds[1].Trim();
                                msg_error = Resources.GetErrorResourceString(msg_splitteds[3], showCusRole, ErrorNo);
                                msg_error = msg_splitteds[3];
                                if ((exType == En_ExceptionType.BookingError || exType == En_ExceptionType.SellError) && isShowSupplierError == 1)
                                {
                                    msg_error = "Supplier Error - " + msg_error;
                                }
                            }
                            else
                            {
                                msg_error = Resources.GetErrorResourceString(msg_splitteds[3], showCusRole, ErrorNo);
                            }
                        }
                        else
                        {
                            // Unlike the listed-group branch, an unparseable or short message is
                            // kept whole here rather than joined from field 2.
                            msg_error = msg;
                        }
                    }
                }
                else
                {
                    msg_error = msg;
                }
            }
            else
            {
                // With no customize role setting the handling matches the unlisted-group branch.
                msg_error = msg;
                if (IsFinalResult == true)
                {
                    if (msg_splitteds != null && msg_splitteds.Count > 0)
                    {
                        if (msg_splitteds.Count > 3 && Enum.TryParse(msg_splitteds[0], out exType))
                        {
                            if (exType != En_ExceptionType.CustomizeError)
                            {
                                ErrorNo = msg_splitteds[1].Trim();
                                msg_error = Resources.GetErrorResourceString(msg_splitteds[3], showCusRole, ErrorNo);
                                msg_error = msg_splitteds[3];
                                if ((exType == En_ExceptionType.BookingError || exType == En_ExceptionType.SellError) && isShowSupplierError == 1)
                                {
                                    msg_error = "Supplier Error - " + msg_error;
                                }
                            }
                            else
                            {
                                msg_error = Resources.GetErrorResourceString(msg_splitteds[3], showCusRole, ErrorNo);
                            }
                        }
                        else
                        {
                            msg_error = msg;
                        }
                    }
                }
            }

            // B2B_CustomizeErrorRole is a comma list, and "WLK" is always added to it. Entries are
            // not trimmed and are upper-cased before the exact comparison with GroupType, so "
            // abc" or a lower-case GroupType never matches.
            string CustomizeErrorRoleWise = OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "B2B_CustomizeErrorRole")?.Select(c => c.Val).FirstOrDefault();
            List<string> allowedRoleForShowError = new List<string>();
            if (!string.IsNullOrEmpty(CustomizeErrorRoleWise))
            {
                allowedRoleForShowError = CustomizeErrorRoleWise.Split(",").ToList();
                if (!allowedRoleForShowError.Contains("WLK"))
                {
                    allowedRoleForShowError.Add("WLK");
                }
            }
            else
            {
                allowedRoleForShowError.Add("WLK");
            }

            // Other groups always get the search id suffix; only those in the allowed list also
            // have the text replaced by the generic Common.CustomizeErrorRoleWise message when
            // both flags are 0. Groups not listed keep the detailed text.
            if (UserPermission.GroupType != "WLK")
            {
                string Serach_Id = GetSearchID().ToString();
                string SearchId = string.Empty;
                if (!string.IsNullOrEmpty(Serach_Id))
                {
                    if (Serach_Id != "0")
                    {
                        // The suffix looks like "  [<label> : 1234] "; an id of "" or "0" leaves
                        // it empty, and Contains of an empty string is true, so nothing is
                        // appended.
                        SearchId = "  [" + Resources.GetResourceString("Common.SearchId") + " : " + GetSearchID().ToString() + "] ";
                    }
                }
                // The Contains check stops the suffix being added twice when the text already
                // carries it, for example a message filtered earlier.
                if (!msg_error.Contains(SearchId))
                {
                    msg_error += SearchId;
                }

                foreach (var item in allowedRoleForShowError)
                {
                    if (UserPermission.GroupType == item.ToString().ToUpper())
                    {
                        string SearchId1 = string.Empty;
                        if (!string.IsNullOrEmpty(Serach_Id))
                        {
                            if (Serach_Id != "0")
                            {
                                SearchId1 = "  [" + Resources.GetResourceString("Common.SearchId") + " : " + GetSearchID().ToString() + "] ";
                            }
                        }

                        // The replacement drops the suffix added above, and the check below adds
                        // it back to the generic text.
                        if (EnableCustomizeError == 0 && isShowSupplierError == 0)
                        {
                            msg_error = Resources.GetResourceString("Common.CustomizeErrorRoleWise", true, "All").ToString();
                        }

                        if (!msg_error.Contains(SearchId1))
                        {
                            msg_error += SearchId1;
                        }
                    }
                }
            }
            else
            {
                string Serach_Id = GetSearchID().ToString();
                string SearchId = string.Empty;
                if (!string.IsNullOrEmpty(Serach_Id))
                {
                    if (Serach_Id != "0")
                    {
                        SearchId = "  [" + Resources.GetResourceString("Common.SearchId") + " : " + GetSearchID().ToString() + "] ";
                    }
                }
                // The "WLK" group skips the allow list: the generic text replaces the message
                // whenever both flags are 0.
                if (EnableCustomizeError == 0 && isShowSupplierError == 0)
                {
                    msg_error = Resources.GetResourceString("Common.CustomizeErrorRoleWise", true, "All").ToString();
                }

                if (!msg_error.Contains(SearchId))
                {
                    msg_error += SearchId;
                }
            }
            //Send the Error exception (Exception type 3) through email
            string Error_CrashPageEmail = OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "Error_CrashPageEmail").Select(c => c.Val).FirstOrDefault();
            // Mail is sent only when Error_CrashPageEmail is set and field 0 parses as
            // CustomizeError; the original msg, not the filtered text, is sent.
            if (!string.IsNullOrEmpty(Error_CrashPageEmail) && Enum.TryParse(msg_splitteds[0], out exType))
            {
                if (exType == En_ExceptionType.CustomizeError)
                {
                    ErrorEmailSend(msg, Error_CrashPageEmail);
                }
            }
            return msg_error;
        }

        /// <summary>
        /// Writes the raw message to a file under the content root's wwwroot ServiceRQRS MyLogs
        /// folder, then mails the message plus the search id to the given address, passing the file
        /// name along. A failed file write is ignored and any other failure is swallowed, so
        /// reporting never throws back into ErrorMessageRoleWise.
        /// </summary>
        public static void ErrorEmailSend(string ErrorMsg, string Email)
        {
            try
            {
                string SearchID = GetSearchID();
                string msg = ErrorMsg + "</ br>SearchId : " + SearchID;
                // Host plus request path with '/' turned into '_' keeps the name flat; host "h"
                // and path "/a/b" give "h_a_b".
                string FileName_Url = HttpContextHelper.Current.Request.Host.ToString() + HttpContextHelper.Current.Request.Path.ToString().Replace('/', '_');
                // ContentRootPath is joined by plain concatenation, so it must end with a
                // separator. The result uses the system's separators (the folder the start makes).
                string LogFilePath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + @"wwwroot" + "~/ServiceRQRS/MyLogs".Replace("~", "").Replace('/', System.IO.Path.DirectorySeparatorChar);
                // Random.Next(100, 999) yields 100 to 998, which with the timestamp separates
                // files written at the same instant.
                string FileName = FileName_Url + "_" + DateTime.Now.ToString("dd-MM-yy-hhmmssffff") + "_" + new Random().Next(100, 999).ToString() + ".txt";
                string Path = System.IO.Path.Combine(LogFilePath, FileName);
                try
                {
                    System.IO.File.WriteAllText(Path, ErrorMsg);
                }
                catch
                {
                    // ignore this exception
                }
                SmtpClient smtpClient = new SmtpClient();
                string[] str = new string[] { Email };
                Utility.SendMail(msg, str, FileName, null, string.Empty, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the language id from session, storing "1" and using 1 when none is set, then
        /// returns Air_FlightBookingsEmail of the portal setting whose LanguageId and CityLangId
        /// both equal it. No match, or more than one, throws inside the try and "" is returned.
        /// </summary>
        public static string Get_BookingContact()
        {
            var LanguageId = 0;
            var To_Address = "";
            try
            {
                if (HttpContextHelper.Current.Session.GetString(Convert.ToString(En_Session.LanguageCulture)) == null)
                {
                    HttpContextHelper.Current.Session.SetString(Convert.ToString(En_Session.LanguageCulture), Convert.ToString(1));
                    LanguageId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(Convert.ToString(En_Session.LanguageCulture)));
                }
                else
                {
                    LanguageId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(Convert.ToString(En_Session.LanguageCulture)));
                }
                To_Address = OBVATOStaticData.ST_PORTAL_SETTINGS.Where(c => c.LanguageId == LanguageId && c.CityLangId == LanguageId).SingleOrDefault().Air_FlightBookingsEmail;
                return To_Address;
            }
            catch (Exception)
            {
                return To_Address;
            }
        }
    }

}
