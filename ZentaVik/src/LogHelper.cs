/*
 * Writes plain-text action logs under the content root's wwwroot ServiceRQRS SystemLogs folder
 * when the Error_IsEnableSystemLog config value is anything but "0". SystemLog takes the search id
 * from the first search request found in session, in the order air, hotel, insurance, meet and
 * greet, visa, then package booking, and names the file after it. All entries for one search
 * therefore append to one file, while entries with no search go to a new timestamped file.
 * WriteLogs does the appending and needs HostEnvironmentAccessor configured and the folder
 * present.
 */
using TalviNex;
using TalviNex.Hotel;
using TalviNex.Insurance;
using TalviNex.Visa;
using TalviNex.Activities;
using STPSessionHelper;
using System;
using System.IO;
using System.Linq;
using System.Text;
using TalviNex.SabreWebservices;
using TalviNex.MeetGreet;
using TalviNex.PackageBooking;
using Microsoft.AspNetCore.Http;

namespace ZentaVik
{
    public static class LogHelper
    {
        #region Action Log

        /// <summary>
        /// Insert the log for all actions in the System log file
        /// </summary>
        /// <param name="Action">Action name</param>
        /// <param name="FunctionName">Name of the Function which log is genrated.</param>
        /// <param name="MessageDetails"></param>
        /// <param name="Status"></param>
        /// 
        /// <returns>Results of inserting log for an Action</returns>
        public static string SystemLog(string Action, string FunctionName, string MessageDetails, string Status = "N")
        {
            string _Message = "";
            string _FileName = "";
            string _EnableSystemLog = "0";
            // A missing config list, a missing key or an empty value all leave the flag at "0",
            // and the method returns "" without writing.
            if (OBVATOStaticData.ObvatoConfig != null)
            {
                bool hasKey = OBVATOStaticData.ObvatoConfig.Any(s => s.KeyName == "Error_IsEnableSystemLog");
                if (hasKey)
                {
                    var _EnableSystemLogTemp = OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "Error_IsEnableSystemLog").Select(c => c.Val).FirstOrDefault();
                    _EnableSystemLog = string.IsNullOrEmpty(_EnableSystemLogTemp) ? "0" : _EnableSystemLogTemp;
                }
            }
            if (_EnableSystemLog == "0")
            {
                return "";
            }
            try
            {
                var strSearchID = "";
                // Each key is first tested as a raw session string, so a present key whose JSON
                // deserializes to null stops the search there and leaves the id empty.
                if (HttpContextHelper.Current.Session.GetString(Convert.ToString(En_Session.AIR_SRCH_RQ)) != null)
                {
                    var objAir = SessionHelper.GetObjectFromJson<AirSearch>(Convert.ToString(En_Session.AIR_SRCH_RQ));
                    if (objAir != null)
                    {
                        strSearchID = objAir.SearchId.ToString();
                    }
                }
                else if (HttpContextHelper.Current.Session.GetString(Convert.ToString(En_Session.Hotel_Search_RQ)) != null)
                {
                    var objAir = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(Convert.ToString(En_Session.Hotel_Search_RQ));
                    if (objAir != null)
                    {
                        strSearchID = objAir.SearchId.ToString();
                    }
                }
                else if (HttpContextHelper.Current.Session.GetString(Convert.ToString(En_Session.InsSearchRQ)) != null)
                {
                    var objAir = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(Convert.ToString(En_Session.InsSearchRQ));
                    if (objAir != null)
                    {
                        strSearchID = objAir.SearchId.ToString();
                    }
                }
                else if (HttpContextHelper.Current.Session.GetString(Convert.ToString(En_Session.MeetGreet_Search_RQ)) != null)
                {
                    var objAir = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(Convert.ToString(En_Session.MeetGreet_Search_RQ));
                    if (objAir != null)
                    {
                        strSearchID = objAir.SearchId.ToString();
                    }
                }
                else if (HttpContextHelper.Current.Session.GetString(Convert.ToString(En_Session.Visa_Search_RQ)) != null)
                {
                    var objAir = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(Convert.ToString(En_Session.Visa_Search_RQ));
                    if (objAir != null)
                    {
                        strSearchID = objAir.SearchId.ToString();
                    }
                }
                else if (HttpContextHelper.Current.Session.GetString(Convert.ToString(En_Session.AIR_SRCH_RQTTT)) != null)
                {
                    var objAir = SessionHelper.GetObjectFromJson<PackageBooking>(Convert.ToString(En_Session.AIR_SRCH_RQTTT));
                    if (objAir != null)
                    {
                        strSearchID = objAir.SearchId.ToString();
                    }
                }
                // An absent id becomes "0".
                if (string.IsNullOrEmpty(strSearchID))
                    strSearchID = "0";

                // Example: search 1234 appends to "1234.txt", while id 0 gives a file such as
                // "0_<timestamp>.txt", one per call.
                if (!string.IsNullOrEmpty(strSearchID))
                {
                    if (strSearchID == "0")
                    {
                        _FileName = strSearchID + "_" + DateTime.Now.ToString("dd-MM-yy-hhmmssffff") + ".txt";
                    }
                    else
                    {
                        _FileName = strSearchID + ".txt";
                    }
                }

                if (string.IsNullOrEmpty(_FileName))
                {
                    _FileName = "0" + "_" + FunctionName + "_" + Action + "_" + DateTime.Now.ToString("dd-MM-yy-hhmmssffff") + ".txt";
                }
                // Each entry is framed by begin and end markers and holds the action, function
                // name, local time, Status as the log type and the message details.
                _Message = "**Logs Begin**";
                _Message = _Message + Environment.NewLine + Action + " - " + FunctionName + " " + DateTime.Now.ToString();
                _Message = _Message + Environment.NewLine + " Log Type=" + Status + " Message=" + MessageDetails + Environment.NewLine + "**Logs End**" + Environment.NewLine;
                WriteLogs(_Message, _FileName);
            }
            catch (Exception ex)
            {
                // A failure while reading session or writing is swallowed here: this error text is
                // built but not written, and the method still returns "Success".
                _Message = Environment.NewLine + "**Logs Begin**";
                _Message = _Message + Environment.NewLine + "Error Generated on  - ErrorLogBL.SystemLog" + DateTime.Now.ToString();
                _Message = _Message + Environment.NewLine + "Error Details" + Environment.NewLine + ex.Message + Environment.NewLine + "**Logs End**";
                _FileName = _FileName = "0" + "_" + "Error" + "_" + DateTime.Now.ToString("dd-MM-yy-hhmmssffff") + ".txt";
            }
            return "Success";
        }
        /// <summary>
        /// write logs
        /// </summary>
        /// <param name="Message">message to write</param>
        /// <param name="FileName">name of the file to create</param>
        public static void WriteLogs(string Message, string FileName)
        {
            // Opens the file with OpenOrCreate and seeks to its end, so each call appends and
            // never truncates; WriteLine adds a line break after the message. Exceptions, such as
            // a missing folder, reach the caller, and the finally block closes the writer either
            // way.
            StreamWriter SW = null;
            StringBuilder strLog = new StringBuilder();
            try
            {
                SW = new StreamWriter(new FileStream(Path.Combine(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + @"wwwroot" + "~/ServiceRQRS/SystemLogs".Replace("~", "").Replace('/', Path.DirectorySeparatorChar), FileName), FileMode.OpenOrCreate, FileAccess.Write));
                SW.BaseStream.Seek(0, SeekOrigin.End);
                strLog.Append(Message);
                SW.WriteLine(strLog.ToString());
                SW.Flush();
            }
            finally
            {
                if (SW != null)
                    SW.Close();
            }
        }

        #endregion
    }
}
