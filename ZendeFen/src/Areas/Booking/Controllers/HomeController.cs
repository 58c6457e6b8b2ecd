/*
 * Two JSON actions take a comma-separated list of passenger ids and act on each one. The first
 * resends a visa email and then marks it as sent, and it stops at the first step that does not
 * answer "Success". The second loads an active robot record and copies its id, agency name and
 * user onto every passenger without a ticket number, saving each one and logging a history entry.
 * Both actions return a caught exception's message as the JSON body.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Classes;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Formats.Asn1;
using System.Linq;

namespace ZendeFen.Areas.Booking.Controllers
{
    [Area("Booking")]
    public partial class HomeController : BaseController
    {

        public JsonResult ResendVisaEmail(string Paxid)
        {
            // The split runs outside the try, so a null Paxid throws out of the action instead of
            // becoming a JSON message.
            string[] PassengerIDList = Paxid.Split(',');
            try
            {
                string SendActionResult = "";
                foreach (var item in PassengerIDList)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        // Empty entries, as in "5,,7", are skipped, but a non-numeric entry throws
                        // and ends the loop after earlier passengers were already emailed.
                        int _PassengerId = int.Parse(item);
                        SendActionResult = BookingBL.ReSendVisaEmail(_PassengerId);
                        // The email goes out before the sent flag is updated, so a failed update
                        // leaves that passenger emailed but unmarked, and later ids are never
                        // reached.
                        if (SendActionResult != "Success")
                        {
                            return Json(SendActionResult);
                        }
                        string ecotiResult = BookingBL.UpdateVisaEmailSend(_PassengerId);
                        if (ecotiResult != "Success")
                        {
                            return Json(ecotiResult);
                        }
                    }
                }

                return Json("Selected Pax Email Sent Success");
            }
            catch (Exception e)
            {
                return Json(e.Message);
            }
        }
        public JsonResult AssignRobot(string Paxid, string Robot)
        {
            string[] PassengerIDList = Paxid.Split(',');
            var data = new List<object>();
            // A non-numeric Robot throws here, outside the try.
            int robotid = int.Parse(Robot);
            string currentUserName = "";

            MELTAFEN.Models.vw_Users _user;
            // The user name stays empty when no session user exists or its UserId is 0, and that
            // empty name is written into history.
            _user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.CurrentUserDetail.ToString());
            if (_user != null && _user.UserId != 0)
            {
                currentUserName = _user.UserName;
            }

            try
            {
                using (var _db = new MELTAFEN.Data.STPEntities())
                {
                    var robot = _db.RobotMaster
                        .Where(x => x.RId == robotid && x.IsActive == true)
                        .FirstOrDefault();

                    if (robot == null)
                    {
                        return Json("Invalid or inactive robot selected.");
                    }

                    foreach (var item in PassengerIDList)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            // Any failure for one passenger, such as a bad id, is swallowed and
                            // the loop moves on to the next.
                            try
                            {
                                int passengerId = int.Parse(item);
                                var pax = VALDEDOR.BookingBL.FetchPaxDetailsByPaxId(passengerId);
                                // Ticketed passengers are left unchanged without any notice.
                                if (string.IsNullOrEmpty(pax.TicketNo))
                                {
                                    pax.RobotId = robotid;
                                    pax.AgencyName = robot.AgencyName;
                                    pax.gdrfad_User = robot.UserID;
                                    _db.BookPaxDetails.Update(pax);
                                    // Each passenger is saved on its own, so earlier updates stay
                                    // committed if a later one fails.
                                    _db.SaveChanges();
                                    VALDEDOR.Visa.VisaServiceBL.InsertVisaHistoryEntry(passengerId, "Bot Assigned", 
                                        robot.RobotName, "VisaBot", "", currentUserName, "", "");
                                }
                            }
                            catch
                            {
                                // skip invalid passenger
                                continue;
                            }
                        }
                    }

                    // This message is returned even when no passenger was updated.
                    data.Add("bot assigned to selected application");
                }

                return Json(data);
            }
            catch (Exception exception)
            {
                return Json(exception.Message);
            }
        }
    }
}
