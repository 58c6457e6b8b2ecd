/*
 * Three CsvHelper maps cover passenger booking results. Two describe the same
 * spManualTemplateDetailsExport_Result rows in different ways: one uses field-style headers and
 * the other uses document-style headers. The third covers spBookPaxDeatilsExport_Result
 * search-and-booking rows. Whichever map a writer is given decides the columns, their order and
 * their headers.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_spManualTemplateDetailsExport : CsvClassMap<spManualTemplateDetailsExport_Result>
    {
        public CSV_spManualTemplateDetailsExport()
        {
            Map(s => s.BookingId).Name("BookingId");
            Map(s => s.Customer).Name("Customer");
            Map(s => s.BookDate).Name("BookDate");
            Map(s => s.Amount).Name("Amount");
            Map(s => s.PNRNo).Name("PNRNo");
            Map(s => s.SuperPNR).Name("SuperPNR");
            Map(s => s.Title).Name("Title");
            Map(s => s.FirstName).Name("FirstName");
            Map(s => s.LastName).Name("LastName");
            Map(s => s.Gender).Name("Gender");
            Map(s => s.DOB).Name("DOB");
            Map(s => s.DocumentNumber).Name("DocumentNumber");
            Map(s => s.DocumentNationality).Name("DocumentNationality");
            Map(s => s.DocumentCountry).Name("DocumentCountry");
            Map(s => s.DocumentExpireDate).Name("DocumentExpireDate");
            Map(s => s.TicketNo).Name("TicketNo");

        }
    }   
     
    /// <summary>
    /// Uses the same result type as the map above but picks a different subset and order of
    /// properties. It adds DocumentType, CountryofBirth, TravelType and Override, which the first
    /// map leaves out, and drops the booking and ticket columns.
    /// </summary>
    public class CSV_spManualTemplateFlightDetailsExport : CsvClassMap<spManualTemplateDetailsExport_Result>
    {
        public CSV_spManualTemplateFlightDetailsExport()
        {
            Map(s => s.DocumentNumber).Name("Document Number");
            Map(s => s.DocumentNationality).Name("Nationality");
            Map(s => s.DocumentType).Name("Document Type");
            Map(s => s.DocumentCountry).Name("Issuing State");
            // LastName is mapped before FirstName, so the "Family Name" column comes ahead of
            // "Given Names" in the output.
            Map(s => s.LastName).Name("Family Name");
            Map(s => s.FirstName).Name("Given Names");
            Map(s => s.DOB).Name("Date of Birth");
            Map(s => s.Gender).Name("Sex");
            Map(s => s.CountryofBirth).Name("Country of Birth");
            Map(s => s.DocumentExpireDate).Name("Document Expiry Date");
            Map(s => s.TravelType).Name("Travel Type");
            Map(s => s.Override).Name("Override");
             



        }
    }

    public class CSV_spBookPaxDeatilsExport_Result : CsvClassMap<spBookPaxDeatilsExport_Result>
    {
        public CSV_spBookPaxDeatilsExport_Result()
        {
            // SearchDate is written under the short header "Date".
            Map(s => s.SearchDate).Name("Date");
            Map(s => s.SearchId).Name("Search Id");
            Map(s => s.Supplier).Name("Supplier");
            Map(s => s.PNRNo).Name("PNRNo");
            Map(s => s.BookingDetail).Name("Booking Detail");
            Map(s => s.BookingType).Name("Booking Type");
            Map(s => s.PaxDetail).Name("Pax Detail");
            Map(s => s.TravelDate).Name("TravelDate");
            Map(s => s.Amount).Name("Amount");
            // The two contact columns come from the PG_-prefixed properties but are headed plainly
            // "Email Address" and "Contact No".
            Map(s => s.PG_PaxEmailAddress).Name("Email Address");
            Map(s => s.PG_PaxContactNo).Name("Contact No");
            



        }
    }
}
