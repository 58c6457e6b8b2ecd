/*
 * Lays out the booking export for spGetBookings_Result rows. Each Map call adds one column, in
 * call order, and the header is the text given to Name.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
  public class CSV_DSR_Flight_GetBookingsByGroup : CsvClassMap<spGetBookings_Result>
  {
    public CSV_DSR_Flight_GetBookingsByGroup()
    {
      // There is no Name call here, so the header falls back to the property name and this column
      // is headed "TicketType".
      Map(s => s.TicketType);
      Map(s => s.DocumentNumber).Name("DocumentNumber");
       Map(s => s.BookingType).Name("Booking Type");
      // MasterPNRNo is exported under the header "Super PNR". Readers keyed on headers see that
      // text, not the property name.
      Map(s => s.MasterPNRNo).Name("Super PNR");
        Map(s => s.PaxDetail).Name("Pax Detail");
        Map(s => s.PassportNumber).Name("PassportNumber");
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
        // Provider appears in the file as "PaymentGateway", so renaming the property leaves the
        // header unchanged.
        Map(s => s.Provider).Name("PaymentGateway");
        Map(s => s.PG_ReceiptNo).Name("Payment Receipt NO");
        Map(s => s.Pseudo_citycode).Name("Pseudo City Code");

    }
  }

}
