/*
 * Handles user bookings in the back office: a grid data feed, a detail view by uid, an edit post,
 * delete and CSV export. Each action creates its own UserBookingBAL and hands storage to it. An
 * edit reports through TempData messages and a redirect, while delete returns plain text: "true"
 * or the exception message.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR.CMS;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using System;
using System.Linq;
using System.Web;
using ZendeFen.Classes;
using ZentaVik;
using CsvHelper;
using System.IO;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class PackageBookingController : AdminBaseController
    {
        // GET: /Admin/PackageBooking/

        public ActionResult Index()
        {
            return View("Index");
        }

        public JsonResult GetUserBookingData(GridSettings grid)
        {
            UserBookingBAL objUserData = new UserBookingBAL();
            return objUserData.FetchUserData(grid);
        }

        public ActionResult ViewUserBooking(int uid=0)
        {
            Cms_UserBooking objBC = new Cms_UserBooking();
            UserBookingBAL objBal = new UserBookingBAL();
            objBC = objBal.FetchById(uid);
            return View(objBC);

        }


        [HttpPost]
        public ActionResult SaveData(Cms_UserBooking objbooking, int uid = 0)
        {
            UserBookingBAL objbal = new UserBookingBAL();
            try
            {
                // A Uid of 0 means no stored booking was posted, so nothing is edited and the
                // default error message is shown instead.
                if (objbooking.Uid != 0)
                {
                    ViewBag.Notes = objbooking.Notes;
                    
                    objbal.Edit(objbooking);
                    TempData["successmsg"] = "Booking Detail is edited successfully.";
                   
                }
                else
                {
                    TempData["errormsg"] = CommonFunctions.GetDefaultErrorMessage();

                }
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = CommonFunctions.GetDefaultErrorMessage();
            }
            return RedirectToAction("");
        }


        public String DeleteUserBooking(Cms_UserBooking objPackage, int uid)
        {
            try
            {
                UserBookingBAL objbal = new UserBookingBAL();
                objbal.Delete(objPackage, uid);

                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public FileResult ExportToCSV(string CommaSeperatedIDs, Cms_UserBooking objUser)
        {
            // IDs are matched as strings against Uid.ToString(). For example, "3,7" keeps bookings
            // 3 and 7, but "3, 7" keeps only 3, because " 7" has a leading space.
            // CommaSeperatedIDs must not be null.
            var idlist = CommaSeperatedIDs.Split(',').ToList();

            UserBookingBAL objbal = new UserBookingBAL();
            using (var mem = new MemoryStream())
            using (var writer = new StreamWriter(mem))
            using (var csvWriter = new CsvWriter(writer))
            {
                // The columns and headers come from the UserExport class map registered for
                // Cms_UserBooking.
                csvWriter.Configuration.ClassMapping<UserExport, Cms_UserBooking>();

                var useres = objbal.FetchAll(objUser).Where(c => idlist.Contains(c.Uid.ToString())).ToList();
           
                csvWriter.WriteRecords(useres);
                // Both flushes must run before ToArray; otherwise text still buffered in the
                // CsvWriter or the StreamWriter would be missing from the file.
                csvWriter.Flush();
                writer.Flush();
              
                return File(mem.ToArray(), "application/csv", "UserBooking.csv");



            }
        }

     
    }
}
