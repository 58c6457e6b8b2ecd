/*
 * Exports the segments of the previous day's En_Provider.AirArabia bookings as a dated CSV file
 * under wwwroot, one run per call.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using TalviNex.Classes;
using ZentaVik;

namespace ZendeFen.Controllers
{
    /// <summary>
    /// The Air Arabia segment file (job Tasks-AirArabiaSegment, switched on by AA_IsSegmentFileCreate).
    /// </summary>
    public class AASegmentFileController : Controller
    {
        /// <summary>
        /// Writes yesterday's Air Arabia booking segments, one CSV line each (PNR, airline, flight,
        /// class, from, to, departure, arrival), to Uploads/AASegmentFile/AASegment_yyyyMMdd.csv.
        /// </summary>
        public static void AASegmentFile()
        {
            // The window runs from yesterday's local midnight up to, but not including, today's
            // midnight, judged by the booking's CreatedOn.
            DateTime fromDate = DateTime.Today.AddDays(-1);
            string supplier = En_Provider.AirArabia.ToString();
            List<string> lines = new List<string> { "PNRNo,Airline,FlightNo,Class,From,To,Departure,Arrival" };
            using (STPEntities db = new STPEntities())
            {
                // Ordering by booking, then departure, keeps each PNR's segments together in
                // travel order; a missing date becomes an empty field.
                var segments = from s in db.BookingSegment
                               join b in db.BookMaster on s.BookingId equals b.BookingId
                               where b.Supplier == supplier && b.CreatedOn >= fromDate && b.CreatedOn < DateTime.Today
                               orderby b.BookingId, s.DeptDateTime
                               select new { b.PNRNo, s.Airline, s.FlightNo, s.Classcode, s.DeptCode, s.ArrivalCode, s.DeptDateTime, s.ArrivalDatetime };
                foreach (var s in segments.ToList())
                {
                    lines.Add(string.Join(",", s.PNRNo, s.Airline, s.FlightNo, s.Classcode, s.DeptCode, s.ArrivalCode, s.DeptDateTime?.ToString("yyyy-MM-dd HH:mm"), s.ArrivalDatetime?.ToString("yyyy-MM-dd HH:mm")));
                }
            }
            // The leading '/' is trimmed because Path.Combine would otherwise treat the constant
            // as a rooted path and discard the web root before it.
            string folder = Path.Combine(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot", Constants.AASegmentFile.TrimStart('/'));
            Directory.CreateDirectory(folder);
            // The file name is keyed to the exported day, so a rerun on the same day overwrites
            // it; the header line is written even when no bookings match.
            System.IO.File.WriteAllLines(Path.Combine(folder, "AASegment_" + fromDate.ToString("yyyyMMdd") + ".csv"), lines);
        }
    }
}
