using System.Linq;
using MELTAFEN.Data;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        /// <summary>
        /// Marks the passenger's visa mail as sent (BookPaxDetails.IsVisaattchment_EmailSend), so
        /// the mailing runs skip the passenger; "Success", or the error text when it fails.
        /// </summary>
        public static string UpdateVisaEmailSend(int PaxId)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    var pax = db.BookPaxDetails.Where(p => p.PaxId == PaxId).First();
                    pax.IsVisaattchment_EmailSend = true;
                    db.SaveChanges();
                    return "Success";
                }
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Whether the tickets of this (TravelPort) PNR are issued: a booking of the PNR marked
        /// Air_IsTicketIssued. The itinerary shows the voucher footer only for such PNRs.
        /// </summary>
        public static bool IsTPPNRIssuable(string PNRNo)
        {
            using (var db = new STPEntities())
            {
                return db.BookMaster.Any(b => b.PNRNo == PNRNo && b.Air_IsTicketIssued == true);
            }
        }
    }
}
