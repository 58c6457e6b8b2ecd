    /*
     * Describes how CsvHelper turns each Sp_GetCBRReport_Result row into a CSV line, choosing
     * which properties become columns and what header text each one gets. The map only describes
     * the layout and has no effect until a CSV writer is configured with it.
     */
    using CsvHelper.Configuration;
    using MELTAFEN.Models;

    namespace ZendeFen.Classes.Export
    {
        public class CSV_CBRReport : CsvClassMap<Sp_GetCBRReport_Result>
        {
            public CSV_CBRReport()
            {
                Map(s => s.SAPTripID).Name("SAP Trip ID");
                Map(s => s.UserName).Name("UserName");
                Map(s => s.BookingDate).Name("BookingDate");
                // TravelRequestDate is written under the header "Entry Date", so a reader that
                // matches columns by header must look for that text rather than the property name.
                Map(s => s.TravelRequestDate).Name("Entry Date");
                Map(s => s.EmployeeNo).Name("EmployeeNo");
                Map(s => s.RequestedSegment).Name("Requested Segment");
                Map(s => s.DeptDate).Name("DeptDate");
                Map(s => s.ReturnDate).Name("ReturnDate");
                Map(s => s.TicketNo).Name("Ticket No");
                Map(s => s.PNRNo).Name("PNR");
                Map(s => s.Status).Name("Status");
                Map(s => s.Bookedby).Name("Bookedby");
                Map(s => s.SuperPnrNo).Name("SuperPNRNo");
                Map(s => s.Airline).Name("Airline");
                Map(s => s.FlightClass).Name("Class");
                Map(s => s.FlightNo).Name("FlightNo");
                Map(s => s.Segment).Name("Segment");
                Map(s => s.DeptDateTime).Name("DeptDateTime");
                Map(s => s.ArrivalDatetime).Name("ArrivalDatetime");
                Map(s => s.Price).Name("Price");
            }
            
        }
    }
