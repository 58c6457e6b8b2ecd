/*
 * Defines how each spGetBookings_Result row becomes one CSV record through CsvHelper. Each Map
 * call picks a property, and Name sets the header text written for it. Columns come out in the
 * order of the calls. The map has no effect until it is registered with a CsvHelper configuration
 * before records are written.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    /// <summary>
    /// Booking export map over the stored procedure result type. Its column set and order are the
    /// contract for anyone reading the exported file.
    /// </summary>
    public class CSV_DSR_GetBookings : CsvClassMap<spGetBookings_Result>
    {
        public CSV_DSR_GetBookings()
        {
            // There is no Name call here, so CsvHelper uses the property name TicketType as the
            // header.
            Map(s => s.TicketType);
            Map(s => s.DocumentNumber).Name("DocumentNumber");
            Map(s => s.BookingType).Name("Booking Type");
            // Header text does not have to match the property. MasterPNRNo is written under "Super
            // PNR", so renaming the property leaves the file unchanged, but editing the string
            // changes what readers of the file see.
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
            // Provider is exported under the header "PaymentGateway", so a search for the header
            // will not find the property.
            Map(s => s.Provider).Name("PaymentGateway");
            Map(s => s.PG_ReceiptNo).Name("Payment Receipt NO");
            Map(s => s.Pseudo_citycode).Name("Pseudo City Code");
        }
    }
}
