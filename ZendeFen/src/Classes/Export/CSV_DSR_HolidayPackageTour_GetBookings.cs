/*
 * Lays out the CSV columns for spGetBookings_Result rows, with one Map call per column and an
 * optional Name call for its header. The order of the calls sets the order of the columns. The
 * column list matches the Activities map and adds a final Package On Request column. The
 * constructor does all the setup, and nothing changes after it runs.
 */
using System;
using CsvHelper.Configuration;

using MELTAFEN.Models;
namespace ZendeFen.Classes.Export
{
    public class CSV_DSR_HolidayPackageTour_GetBookings : CsvClassMap<spGetBookings_Result>
    {
        public CSV_DSR_HolidayPackageTour_GetBookings()
        {
            // TicketType gets no Name call, so CsvHelper uses the property name as the header.
            Map(s => s.TicketType);
            Map(s => s.DocumentNumber).Name("DocumentNumber");
            Map(s => s.BookingType).Name("Booking Type");
            Map(s => s.MasterPNRNo).Name("Super PNR");
            Map(s => s.PaxDetail).Name("Pax Detail");
            Map(s => s.supplier).Name("Supplier");
            Map(s => s.supplierDetails).Name("SupplierDetails");
            Map(s => s.Client).Name("Client");
            Map(s => s.IssueDate).Name("IssueDate");
            // BookingType appears here again under a header that has no space, while the earlier
            // call used "Booking Type". What the output holds for it depends on how CsvHelper
            // treats a member mapped twice.
            Map(s => s.BookingType).Name("BookingType");
            Map(s => s.TravelDate).Name("TravelDate");
            Map(s => s.BookingDetail).Name("Booking Detail");
            Map(s => s.Tourtype).Name("Tourtype");
            Map(s => s.PackageFromDate).Name("PackageFromDate");
            Map(s => s.PackageToDate).Name("PackageToDate");
            // This repeats the PackageToDate mapping with an identical header. The DropLocation
            // pair below follows the same pattern.
            Map(s => s.PackageToDate).Name("PackageToDate");
            Map(s => s.PickupLocation).Name("PickUpLocation");
            Map(s => s.DropLocation).Name("DropLocation");
            Map(s => s.DropLocation).Name("DropLocation");
            Map(s => s.PickUPTime).Name("PickUPTime");
            Map(s => s.DropTime).Name("DropTime");
            Map(s => s.TourFlightNo).Name("TourFlight No");
            Map(s => s.PackagePaxQuntity).Name("PackagePaxQuntity");
            Map(s => s.PackageName).Name("PackageName");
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
            // Provider is exported as "PaymentGateway", so searching the output by property name
            // will not find this column.
            Map(s => s.Provider).Name("PaymentGateway");
            Map(s => s.PG_ReceiptNo).Name("Payment Receipt NO");
            // This extra final column is the only difference from the Activities map. Because it
            // is mapped last, it is written after "Payment Receipt NO".
            Map(s => s.PackageOnRequest).Name("Package On Request");
        }

    }
}
