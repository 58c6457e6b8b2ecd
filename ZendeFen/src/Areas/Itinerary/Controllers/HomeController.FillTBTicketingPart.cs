using System;
using MELTAFEN.Models;
using VALDEDOR;

namespace ZendeFen.Areas.Itinerary.Controllers
{
    public partial class HomeController
    {
        /// <summary>
        /// The price rows of one booking for the trip basket's price table, one per passenger, in the
        /// table's columns: passenger/service, confirmation (ticket) number, fare, tax, extra (service
        /// fee), VAT % and VAT amount when the VAT module is on, and total.
        /// </summary>
        private string FillTBTicketingPart(int BookingId)
        {
            bool blnStrPriceVATModule = PortalSettingsBL.PortalSettings_User("").VATModule.GetValueOrDefault();
            string DecimalFormat = ObbeMex.Shared.Value("Currency_DecimalDigit_Format");
            if (string.IsNullOrEmpty(DecimalFormat)) DecimalFormat = "0.00";
            BookMaster objBookMaster = BookingBL.Fetch_By_BookingId(BookingId);
            string strRows = "";
            foreach (BookPaxDetails pax in BookingBL.FetchBooking_PaxDetails(BookingId))
            {
                strRows += "<tr><td align=\"left\">" + pax.FullName + " (" + pax.Type + ") " + objBookMaster?.BookingType + "</td>"
                    + "<td align=\"left\">" + (string.IsNullOrEmpty(pax.TicketNo) ? objBookMaster?.PNRNo : pax.TicketNo) + "</td>"
                    + "<td align=\"right\">" + pax.BaseFare.GetValueOrDefault().ToString(DecimalFormat) + "</td>"
                    + "<td align=\"right\">" + pax.Tax.GetValueOrDefault().ToString(DecimalFormat) + "</td>"
                    + "<td align=\"right\">" + pax.ServiceFee.GetValueOrDefault().ToString(DecimalFormat) + "</td>";
                if (blnStrPriceVATModule)
                {
                    strRows += "<td align=\"right\">" + pax.VATRate.GetValueOrDefault().ToString(DecimalFormat) + "</td>"
                        + "<td align=\"right\">" + pax.VATAmount.GetValueOrDefault().ToString(DecimalFormat) + "</td>";
                }
                strRows += "<td align=\"right\">" + pax.Total.GetValueOrDefault().ToString(DecimalFormat) + "</td></tr>";
            }
            return strRows;
        }
    }
}
