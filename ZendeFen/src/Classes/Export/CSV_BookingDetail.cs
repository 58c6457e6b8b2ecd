/*
 * Both maps turn booking-detail rows into CSV with CsvHelper. Each drops BookingId and gives the
 * other columns readable headers, in the order the Map calls run. The second map, for the _New
 * result type, also checks the current role through CommonBL and leaves out the two fee columns
 * when either check is true.
 */
using CsvHelper.Configuration;
using VALDEDOR;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_BookingDetail : CsvClassMap<Usp_GetBookingDetails_Result>
    {
        public CSV_BookingDetail()
        {
            Map(s => s.BookingId).Ignore();
            Map(s => s.BookDate).Name("Book Date");
            Map(s => s.DisplayName).Name("User");
            Map(s => s.BookingType).Name("Booking Type");
            Map(s => s.EmailAddress).Name("Email Address");
            Map(s => s.MainPersonName).Name("Lead Pax Name");
            Map(s => s.PaxCount).Name("Total Pax");
            Map(s => s.PaymentType).Name("PaymentType");
            Map(s => s.TotalAmount).Name("Total Amount");
            Map(s => s.ServiceFee).Name("Servcie Fee");
            Map(s => s.NetAmount).Name("Net Amount");
            Map(s => s.Paid).Name("Paid");
            Map(s => s.Remaining).Name("Remaining");
        }
    }

    public class CSV_BookingDetail_New : CsvClassMap<Usp_GetBookingDetails_New_Result>
    {
        public CSV_BookingDetail_New()
        {
            // This runs once, when the map is built, so a map instance keeps the column set chosen
            // for the role at that moment.
            var isSubAgencyAdmin = CommonBL.Is_Subagenct() || CommonBL.Is_SubagencyAdmin();
            Map(s => s.BookingId).Ignore();
            Map(s => s.BookDate).Name("Book Date");
            Map(s => s.DisplayName).Name("User");
            Map(s => s.BookingType).Name("Booking Type");
            Map(s => s.EmailAddress).Name("Email Address");
            Map(s => s.MainPersonName).Name("Lead Pax Name");
            Map(s => s.PaxCount).Name("Total Pax");
            Map(s => s.PaymentType).Name("PaymentType");
            // When the role check is true, Total Amount and Servcie Fee are never mapped. The CSV
            // then skips both columns, while Net Amount, Paid and Remaining are still written.
            if (!isSubAgencyAdmin)
            {
                Map(s => s.TotalAmount).Name("Total Amount");
                Map(s => s.ServiceFee).Name("Servcie Fee");
            }
            Map(s => s.NetAmount).Name("Net Amount");
            Map(s => s.Paid).Name("Paid");
            Map(s => s.Remaining).Name("Remaining");
        }
    }
}
