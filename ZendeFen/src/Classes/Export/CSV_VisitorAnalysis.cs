/*
 * Maps sp_VisitorAnalysis_Result rows to CSV columns for CsvHelper, giving each exported property
 * a fixed header text; the constructor does all the work by registering one mapping per column.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    /// <summary>
    /// Visitor search export; unlike most maps here, no property is ignored, so the search id is
    /// written as its own column.
    /// </summary>
    public class CSV_VisitorAnalysis : CsvClassMap<sp_VisitorAnalysis_Result>
    {
        /// <summary>
        /// Each Map call binds one property to one header, so changing a header string alters the
        /// exported file without touching the result type.
        /// </summary>
        public CSV_VisitorAnalysis()
        {
                 Map(s => s.SearchId).Name("SearchId");
                 // BookingType is renamed to the "Services" header.
                 Map(s => s.BookingType).Name("Services");
                 Map(s => s.Type).Name("Customer Type");
                 Map(s => s.Customer).Name("Customer");
                 Map(s => s.Journey).Name("Journey");
                 // CreatedDateTime gets a "Trans. date" header; its value is written with
                 // CsvHelper's default conversion, since no format is set here.
                 Map(s => s.CreatedDateTime).Name("Trans. date");
                 Map(s => s.DepartureDate).Name("Departure Date");
                 Map(s => s.ReturnDate).Name("Return Date");
                 Map(s => s.Airline).Name("Airline");
                 Map(s => s.ClassName).Name("ClassName");
                 // SearchFrom appears under the "Source" header.
                 Map(s => s.SearchFrom).Name("Source");
                 Map(s => s.BookingStatus).Name("BookingStatus");
                 Map(s => s.Supplier).Name("Supplier");
                 Map(s => s.Device).Name("Device");
                 Map(s => s.Browser).Name("Browser");
                 // Here the header text differs from the property name only in spacing and case.
                 Map(s => s.IPAddress).Name("IP address");
                 Map(s => s.Location).Name("Location");
                 Map(s => s.PaxName).Name("PaxName");
                 Map(s => s.PaxPhone).Name("PaxPhone");
                 Map(s => s.PaymentGatewayName).Name("PaymentGatewayName");
                 Map(s => s.PaymentRreferenceNo).Name("PaymentRreferenceNo");
                 Map(s => s.SessionId).Name("SessionId");
        }
    }
}
