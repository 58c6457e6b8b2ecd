using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_SummaryReport : CsvClassMap<Usp_Summary_Report_Result>
    {
        public CSV_SummaryReport()
        {
            Map(s => s.Type).Name("Type");
            Map(s => s.Name).Name("Name");
            // Within each service, the CC count and amount come first, then the plain count and
            // amount. Columns follow this Map order.
            Map(s => s.Flight_CC_Booking_Count).Name("F.Cr.Trans");
            Map(s => s.Flight_CC_Booking_Amount).Name("F.Cr.Amt");
            Map(s => s.Flight_Booking_Count).Name("F.Trans");
            Map(s => s.Flight_Booking_Amount).Name("F.Amt");
            Map(s => s.Hotel_CC_Booking_Count).Name("H.Cr.Trans");
            Map(s => s.Hotel_CC_Booking_Amount).Name("H.Cr.Amt");
            Map(s => s.Hotel_Booking_Count).Name("H.Trans");
            Map(s => s.Hotel_Booking_Amount).Name("H.Amt");
            Map(s => s.Ins_CC_Booking_Count).Name("I.Cr.Trans");
            Map(s => s.Ins_CC_Booking_Amount).Name("I.Cr.Amt");
            Map(s => s.Ins_Booking_Count).Name("I.Trans");
            Map(s => s.Ins_Booking_Amount).Name("I.Amt");
            Map(s => s.Activities_CC_Booking_Count).Name("A.Cr.Trans");
            Map(s => s.Activities_CC_Booking_Amount).Name("A.Cr.Amt");
            Map(s => s.Activities_Booking_Count).Name("A.Trans");
            Map(s => s.Activities_Booking_Amount).Name("A.Amt");
            Map(s => s.ManualService_CC_Booking_Count).Name("M.Cr.Trans");
            Map(s => s.ManualService_CC_Booking_Amount).Name("M.Cr.Amt");
            Map(s => s.ManualService_Booking_Count).Name("M.Trans");
            Map(s => s.ManualService_Booking_Amount).Name("M.Amt");
            Map(s => s.DynamicPackage_CC_Booking_Count).Name("D.Cr.Trans");
            Map(s => s.DynamicPackage_CC_Booking_Amount).Name("D.Cr.Amt");
            Map(s => s.DynamicPackage_Booking_Count).Name("D.Trans");
            Map(s => s.DynamicPackage_Booking_Amount).Name("D.Amt");
            // T.Cr.Amt and T.Amt copy the overall CC and non-CC amounts as the result supplies
            // them. The map computes no totals.
            Map(s => s.CC_Booking_Amount).Name("T.Cr.Amt");
            Map(s => s.Booking_Amount).Name("T.Amt");
            // The credit and balance columns come last, after all the per-service blocks.
            Map(s => s.CreditLimit).Name("Cr.Limit");
            Map(s => s.Amount_Paid).Name("Amount Paid");
            Map(s => s.Amount_Received).Name("Amount Recd");
            Map(s => s.BalancedCredit).Name("Balance");
        }
    }
}
