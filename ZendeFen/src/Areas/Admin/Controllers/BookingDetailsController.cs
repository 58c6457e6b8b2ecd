/*
 * Serves the admin booking report. A grid endpoint and a CSV export both take a filter object,
 * fill its booking date range from the raw query string, and pass it to the report layer. A detail
 * action and a void action choose their behaviour from a lowercase booking type string. Callers
 * must send the lowercased enum names ("flight", "insurance", "hotel") to every type-driven
 * action. A further action turns a customer type into user dropdown items.
 */
using VALDEDOR;
using VALDEDOR.Air;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel.Report;
using ZendeFen.Areas.Admin.Classes;
using ZentaVik;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR.Hotel;
using CsvHelper;
using ZendeFen.Classes.Export;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class BookingDetailsController : AdminBaseController
    {

        public ActionResult Index()
        {
            return View("Bookings");
        }

        public JsonResult GetBookingsByFilter(GridSettings grid, RPT_BookingDetail objRPT_BookingDetail)
        {
            // Sub-agents and corporate admins only see their own bookings, because the filter's
            // BookedBy is overwritten with the customer id held in session whatever the client
            // sent.
            if (CommonBL.Is_Subagenct() || CommonBL.Is_CorporateAdmin())
            {
                objRPT_BookingDetail.BookedBy = Convert.ToInt32(HttpContext.Session.GetString(En_Session.CustomerId.ToString()).ToString());
            }

            // Dates are read from the query string directly and, when present, replace any bound
            // value; Convert.ToDateTime throws on a value it cannot parse.
            if (!string.IsNullOrEmpty(Convert.ToString(Request.Query["BookFromDate"])))
            {
                objRPT_BookingDetail.BookFromDate = Convert.ToDateTime(Request.Query["BookFromDate"]);
            }
            if (!string.IsNullOrEmpty(Convert.ToString(Request.Query["BookToDate"])))
            {
                objRPT_BookingDetail.BookToDate = Convert.ToDateTime(Request.Query["BookToDate"]);
            }

            return VALDEDOR.Report.ReportBL.FetchBookingDetails(grid, objRPT_BookingDetail);
        }

        public ActionResult GetBookingDetailById(int bookingId, string bookingtype)
        {
            string vwname = "";
            ViewBag.Booking_Detail = BookingBL.FetchBookingDetails(bookingId);
            ViewBag.Booking_PaxDetail = BookingBL.FetchBooking_PaxDetails(bookingId);
            // The comparison is case-sensitive against the lowercased enum name, so "Flight"
            // matches no branch and vwname stays empty.
            if (bookingtype == En_BookingType.flight.ToString().ToLower())
            {
                vwname = "_BookingDetail_Flight";
            }
            else if (bookingtype == En_BookingType.insurance.ToString().ToLower())
            { vwname = "_BookingDetail_Insurance"; }
            else if (bookingtype == En_BookingType.hotel.ToString().ToLower())
            { vwname = "_BookingDetail_Hotel"; }
            return View(vwname);
        }


        public FileResult Bookings_Export(GridSettings grid, RPT_BookingDetail objRPT_BookingDetail)
        {
            if (!string.IsNullOrEmpty(Convert.ToString(Request.Query["BookFromDate"])))
            {
                objRPT_BookingDetail.BookFromDate = Convert.ToDateTime(Request.Query["BookFromDate"]);
            }
            if (!string.IsNullOrEmpty(Convert.ToString(Request.Query["BookToDate"])))
            {
                objRPT_BookingDetail.BookToDate = Convert.ToDateTime(Request.Query["BookToDate"]);
            }

            using (MemoryStream memoryStream = new MemoryStream())
            using (StreamWriter streamWriter = new StreamWriter(memoryStream))
            using (CsvWriter csvWriter = new CsvWriter(streamWriter))
            {
                // Registers CSV_BookingDetail_New as the CsvHelper class map for the result rows,
                // so that map decides the columns written.
                csvWriter.Configuration.ClassMapping<CSV_BookingDetail_New, Usp_GetBookingDetails_New_Result>();
                var objList = VALDEDOR.Report.ReportBL.FetchBookingDetails(objRPT_BookingDetail);
                csvWriter.WriteRecords(objList);
                // Flush pushes the writer's buffered text into the memory stream; without it
                // ToArray could return a truncated or empty file.
                streamWriter.Flush();
                return File(memoryStream.ToArray(), "application/csv", "Bookings.csv");

            }
        }
        public JsonResult ByChange(En_CustomerTypes Type)
        {
            List<User> lstData = new List<User>();
            lstData = VALDEDOR.Users.UsersBL.FetchUsers(Type);
            // Each user becomes a dropdown item that shows the display name and uses the user id
            // as its value.
            var model = lstData.Select(m => new SelectListItem()
            {
                Text = m.DisplayName.ToString(),
                Value = m.UserId.ToString()
            });
            return Json(model);
        }
        public string VoidBookingById(int bookingId, string bookingtype)
        {

            // Only flight and hotel void anything; insurance matches its branch but does nothing,
            // so it falls through to the same validation message as an unknown type.
            if (bookingtype == En_BookingType.flight.ToString().ToLower())
            {
                return AirBookingsBL.VoidTicket(bookingId);
            }
            else if (bookingtype == En_BookingType.insurance.ToString().ToLower())
            {
            }
            else if (bookingtype == En_BookingType.hotel.ToString().ToLower())
            {
                // Hotel voids need the supplier stored against the booking, so it is looked up
                // first and passed along with an empty string and zero for the remaining
                // arguments.
                string supplier = BookingBL.Get_SupplierBy_bookingId(bookingId);
                return HotelBookingBL.VoidBooking(bookingId, "", supplier, 0);
            }
            return "Validation Error:A valid bookingType is required!";
        }

        public string VoidBookingByTicketNo(string Ticketno, string bookingtype)
        {
            // Always returns the validation message, whatever the ticket number or booking type.
            return "Validation Error:A valid bookingType is required!";
        }
    }
}
