/*
 * Maps sp_GetAllManualHotelRecord_Result rows to CSV columns for a manual hotel booking export,
 * with readable headers. Column order follows the Map calls.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_ManualHotelBookingDetail_New : CsvClassMap<sp_GetAllManualHotelRecord_Result>
    {
        public CSV_ManualHotelBookingDetail_New()
        {
            Map(s => s.HotelName).Name("Hotel Name");
            Map(s => s.RoomDisplayName).Name("Room Name");
            Map(s => s.Amount).Name("Amount");
            Map(s => s.FullName).Name("Pax Name");
            Map(s => s.Phone).Name("Phone");
            Map(s => s.MasterPNRNo).Name("Super PNR NO");
            // Hotel_BookingCode is exported under the header "Confirmation no.".
            Map(s => s.Hotel_BookingCode).Name("Confirmation no.");
            Map(s => s.BookDate).Name("Book Date");
            // FromDate and ToDate are written as "Check-In Date" and "Check-Out Date".
            Map(s => s.FromDate).Name("Check-In Date");
            Map(s => s.ToDate).Name("Check-Out Date");
        }
    }
}
