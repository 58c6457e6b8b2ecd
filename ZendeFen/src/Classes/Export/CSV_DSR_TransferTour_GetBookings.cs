/*
 * Builds the CsvHelper column layout used when spGetBookings_Result rows are exported as CSV. The
 * constructor's Map calls fix both the columns and their order, and each Name call fixes a header.
 * The list matches the Holiday and Hotel maps, and it differs from the Activities map only by the
 * trailing Package On Request column. The map holds no other state.
 */
using System;
using CsvHelper.Configuration;
using MELTAFEN.Models;
namespace ZendeFen.Classes.Export
{
    public class CSV_DSR_TransferTour_GetBookings : CsvClassMap<spGetBookings_Result>
    {
        public CSV_DSR_TransferTour_GetBookings()
        {
            // TicketType has no Name call, so its header defaults to the property name.
            Map(s => s.TicketType);
            Map(s => s.DocumentNumber).Name("DocumentNumber");
            Map(s => s.BookingType).Name("Booking Type");
            Map(s => s.MasterPNRNo).Name("Super PNR");
            Map(s => s.PaxDetail).Name("Pax Detail");
            Map(s => s.supplier).Name("Supplier");
            Map(s => s.supplierDetails).Name("SupplierDetails");
            Map(s => s.Client).Name("Client");
            Map(s => s.IssueDate).Name("IssueDate");
            // This is the second mapping of BookingType, with the header "BookingType" rather than
            // "Booking Type". The resulting columns depend on how CsvHelper treats the repeated
            // member.
            Map(s => s.BookingType).Name("BookingType");
            Map(s => s.TravelDate).Name("TravelDate");
            Map(s => s.BookingDetail).Name("Booking Detail");
            Map(s => s.Tourtype).Name("Tourtype");
            Map(s => s.PackageFromDate).Name("PackageFromDate");
            Map(s => s.PackageToDate).Name("PackageToDate");
            // This duplicates the PackageToDate mapping under the same header. DropLocation is
            // handled the same way below, so keep each pair consistent when editing.
            Map(s => s.PackageToDate).Name("PackageToDate");
            Map(s => s.PickupLocation).Name("PickUpLocation");
            Map(s => s.DropLocation).Name("DropLocation");
            Map(s => s.DropLocation).Name("DropLocation");
            Map(s => s.PickUPTime).Name("PickUPTime");
            Map(s => s.DropTime).Name("DropTime");
            // Header strings such as "TourFlight No" and "PackagePaxQuntity" are written exactly
            // as given. Renaming one changes the header that consumers of the file see.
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
            // Provider is written as "PaymentGateway", so its header and its property name differ.
            Map(s => s.Provider).Name("PaymentGateway");
            Map(s => s.PG_ReceiptNo).Name("Payment Receipt NO");
            // Package On Request closes the column list. Because it is mapped last, it always
            // comes after "Payment Receipt NO".
            Map(s => s.PackageOnRequest).Name("Package On Request");
        }

    }
}
