using System;
using System.ComponentModel.DataAnnotations;
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_DSR_Hotel_GetBookings : CsvClassMap<spGetBookings_Result>
    {
        /// <summary>
        /// All columns are registered in this constructor, and nothing else in the class adds or
        /// changes them.
        /// </summary>
        public CSV_DSR_Hotel_GetBookings()
        {
            Map(s => s.TicketType);
            Map(s => s.DocumentNumber).Name("DocumentNumber");
            Map(s => s.BookingType).Name("Booking Type");
            Map(s => s.MasterPNRNo).Name("Super PNR");
            Map(s => s.PaxDetail).Name("Pax Detail");
            Map(s => s.PassportNumber).Name("PassportNumber");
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
            Map(s => s.Provider).Name("PaymentGateway");
            Map(s => s.PG_ReceiptNo).Name("Payment Receipt NO");
            // Cancel_Before uses its property name, underscore included, as the header text.
            Map(s => s.Cancel_Before).Name("Cancel_Before");

        }
    }
}
