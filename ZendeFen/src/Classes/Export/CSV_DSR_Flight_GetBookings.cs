/*
 * Defines how CsvHelper lays out spGetBookings_Result rows as CSV. Each Map call binds one
 * property to a column, and the order of the calls sets the column order. Only mapped properties
 * become columns, so this layout has no PassportNumber column but keeps Supplier, SupplierDetails
 * and Pseudo City Code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_DSR_Flight_GetBookings : CsvClassMap<spGetBookings_Result>
    {
        public CSV_DSR_Flight_GetBookings()
        {
            // No Name is given here, so the header falls back to the property name, TicketType.
            Map(s => s.TicketType);
            Map(s => s.DocumentNumber).Name("DocumentNumber");
            Map(s => s.BookingType).Name("Booking Type");
            Map(s => s.MasterPNRNo).Name("Super PNR");
            Map(s => s.PaxDetail).Name("Pax Detail");
            Map(s => s.PNRNo).Name("PNRNo");
            Map(s => s.supplier).Name("Supplier");
            Map(s => s.supplierDetails).Name("SupplierDetails");
            Map(s => s.Client).Name("Client");
            Map(s => s.IssueDate).Name("IssueDate");
            Map(s => s.BookingType).Name("BookingType");
            Map(s => s.TravelDate).Name("TravelDate");
            Map(s => s.BookingDetail).Name("Booking Detail");
            Map(s => s.PassengerEmail).Name("Pax Email");
            Map(s => s.PassengerPhone).Name("Pax Phone");
            Map(s => s.TransNo).Name("TransNo");
            Map(s => s.Amount).Name("Amount");
            Map(s => s.IssuedBy).Name("Issued By");
            Map(s => s.LPO_Number).Name("LPO Number");
            Map(s => s.ReportedBy).Name("Reported By");
            Map(s => s.ReportedOn).Name("Reported On");
            Map(s => s.VerifyBy).Name("Verify By");
            Map(s => s.VerifyOn).Name("Verify On");
            Map(s => s.UserName).Name("User");
            Map(s => s.SearchId).Name("SearchId");
            Map(s => s.Source).Name("Source");
            // Here, as on several other lines, the header text differs from the property name.
            // Renaming the property in the lambda leaves the CSV header unchanged, but editing the
            // Name string changes what readers of the file see.
            Map(s => s.Provider).Name("PaymentGateway");
            Map(s => s.PG_ReceiptNo).Name("Payment Receipt NO");
            Map(s => s.Pseudo_citycode).Name("Pseudo City Code");
        }
    }
}
