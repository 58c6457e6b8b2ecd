/*
 * Defines three CsvHelper class maps over the same spGetBookings_Result row type. Each map picks
 * which properties become CSV columns and the header text for each one. Each constructor registers
 * columns through successive Map calls, and the column order in the written file follows the order
 * of those calls. Name replaces the property name as the header. The three maps share most of
 * their columns and differ only in a few, such as PassportNumber, PNRNo, the pseudo city code and
 * the tour and package fields.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;
using System;

namespace ZendeFen.Classes.Export
{
    /// <summary>
    /// Column layout that includes PassportNumber but has no Pseudo City Code column.
    /// </summary>
    public class CSV_DSR_MnG_GetBookings : CsvClassMap<spGetBookings_Result>
    {
        /// <summary>
        /// All column setup happens here, so an instance is fully configured once it is constructed
        /// and holds no other state.
        /// </summary>
        public CSV_DSR_MnG_GetBookings()
        {
            // No Name call follows, so the header is the property name itself, TicketType.
            Map(s => s.TicketType);
            // Header text mixes spaced and unspaced forms, for example "Booking Type" against
            // "DocumentNumber". Anything that matches columns by header must use these exact
            // strings.
            Map(s => s.DocumentNumber).Name("DocumentNumber");
            Map(s => s.BookingType).Name("Booking Type");
            // MasterPNRNo is written under the header "Super PNR", so the header does not reveal
            // the property behind it.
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
            // Provider is written under the header "PaymentGateway", not under its own name.
            Map(s => s.Provider).Name("PaymentGateway");
            Map(s => s.PG_ReceiptNo).Name("Payment Receipt NO");
        }
    }
    /// <summary>
    /// Same column list as the map above, but without PassportNumber and with Pseudo City Code
    /// added as the last column.
    /// </summary>
    public class CSV_DSR_ManualServices_GetBookings : CsvClassMap<spGetBookings_Result>
    {
        public CSV_DSR_ManualServices_GetBookings()
        {
            // Unnamed, so the header falls back to the property name TicketType.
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
            Map(s => s.Provider).Name("PaymentGateway");
            Map(s => s.PG_ReceiptNo).Name("Payment Receipt NO");
            // Pseudo City Code is the one column this map adds, and because it is mapped last it
            // is the final column of the file.
            Map(s => s.Pseudo_citycode).Name("Pseudo City Code");
        }
    }
    /// <summary>
    /// Tour layout. It drops PassportNumber and PNRNo, inserts the tour and package fields after
    /// Booking Detail, and ends with PackageOnRequest.
    /// </summary>
    public class CSV_DSR_Tour_GetBookings : CsvClassMap<spGetBookings_Result>
    {
        public CSV_DSR_Tour_GetBookings()
        {
            // Unnamed, so the header is the property name TicketType.
            Map(s => s.TicketType);
            Map(s => s.DocumentNumber).Name("DocumentNumber");
            Map(s => s.BookingType).Name("Booking Type");
            Map(s => s.MasterPNRNo).Name("Super PNR");
            Map(s => s.PaxDetail).Name("Pax Detail");
            Map(s => s.supplier).Name("Supplier");
            Map(s => s.supplierDetails).Name("SupplierDetails");
            Map(s => s.Client).Name("Client");
            Map(s => s.IssueDate).Name("IssueDate");
            Map(s => s.BookingType).Name("BookingType");
            Map(s => s.TravelDate).Name("TravelDate");
            Map(s => s.BookingDetail).Name("Booking Detail");
            // The tour and package block begins here and runs through PackageName, placed between
            // Booking Detail and Pax Email.
            Map(s => s.Tourtype).Name("Tourtype");
            Map(s => s.PackageFromDate).Name("PackageFromDate");
            Map(s => s.PackageToDate).Name("PackageToDate");
            Map(s => s.PackageToDate).Name("PackageToDate");
            // The property PickupLocation is written under the header "PickUpLocation", whose
            // capitalisation differs from the property name.
            Map(s => s.PickupLocation).Name("PickUpLocation");
            Map(s => s.DropLocation).Name("DropLocation");
            Map(s => s.DropLocation).Name("DropLocation");
            Map(s => s.PickUPTime).Name("PickUPTime");
            Map(s => s.DropTime).Name("DropTime");
            Map(s => s.TourFlightNo).Name("TourFlight No");
            // Property name and header are the same string, so the header reads exactly as the
            // property is spelled.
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
            Map(s => s.Provider).Name("PaymentGateway");
            Map(s => s.PG_ReceiptNo).Name("Payment Receipt NO");
            // PackageOnRequest is mapped last, so it is the final column of the tour export.
            Map(s => s.PackageOnRequest).Name("PackageOnRequest");
        }
    }
}
