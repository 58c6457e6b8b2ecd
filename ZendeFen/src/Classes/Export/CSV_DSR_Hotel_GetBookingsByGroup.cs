using System;
using System.ComponentModel.DataAnnotations;
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_DSR_Hotel_GetBookingsByGroup : CsvClassMap<spGetBookings_Result>
    {
        public CSV_DSR_Hotel_GetBookingsByGroup()
        {
            // TicketType is the first column and, with no Name call, uses its property name as the
            // header.
            Map(s => s.TicketType);
            Map(s => s.DocumentNumber).Name("DocumentNumber");
            Map(s => s.BookingType).Name("Booking Type");
            Map(s => s.MasterPNRNo).Name("Super PNR");
            Map(s => s.PaxDetail).Name("Pax Detail");
            Map(s => s.PNRNo).Name("PNRNo");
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
            // PG_ReceiptNo is written under the header Payment Receipt NO, with NO in capitals
            // exactly as given.
            Map(s => s.PG_ReceiptNo).Name("Payment Receipt NO");

        }
    }
}
