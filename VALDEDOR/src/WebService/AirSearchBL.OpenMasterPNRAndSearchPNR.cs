using System;
using System.Linq;
using MELTAFEN.Data;
using STPSessionHelper;
using TalviNex;
using TalviNex.ItineraryCart;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>
        /// Opens a master PNR: its bookings that are not cancelled (CancelOn unset), oldest first,
        /// go into a new itinerary cart, which is put in session under both cart keys the callers
        /// read (ItineraryCart and m_itineraryCart). A master PNR with no open booking gives an
        /// empty cart.
        /// </summary>
        public static void OpenMasterPNR(long MasterPNRNo)
        {
            using (var db = new STPEntities())
            {
                var bookings = db.BookMaster.Where(b => b.MasterPNRNo == MasterPNRNo && b.CancelOn == null).OrderBy(b => b.BookingId).ToList();
                ItineraryCart cart = new ItineraryCart
                {
                    MasterPNRNo = MasterPNRNo,
                    IssueDate = DateTime.Now,
                    ItineraryItemList = bookings.Select(b => new ItineraryItem
                    {
                        BookingId = b.BookingId,
                        PNRNo = b.PNRNo,
                        BookingType = Enum.TryParse(b.BookingType, true, out En_BookingType type) ? type : default,
                        Supplier = Enum.TryParse(b.Supplier, true, out En_Provider supplier) ? supplier : default,
                        PaymentType = Enum.TryParse(b.PaymentType, true, out En_PaymentType payment) ? payment : default
                    }).ToList()
                };
                SessionHelper.SetObjectAsJson(En_Session.ItineraryCart.ToString(), cart);
                SessionHelper.SetObjectAsJson(En_Session.m_itineraryCart.ToString(), cart);
            }
        }

        /// <summary>
        /// The PNR of the latest booking with a passenger of this last name (case as the
        /// database collation compares); empty when there is none.
        /// </summary>
        public static string SearchPNRFromLastName(string lastName)
        {
            using (var db = new STPEntities())
            {
                return (from p in db.BookPaxDetails
                        join b in db.BookMaster on p.BookingId equals b.BookingId
                        where p.LastName == lastName && b.PNRNo != null && b.PNRNo != ""
                        orderby b.BookingId descending
                        select b.PNRNo).FirstOrDefault() ?? "";
            }
        }

        /// <summary>
        /// The PNR of the latest booking with a passenger of this phone number; empty when there
        /// is none.
        /// </summary>
        public static string SearchPNRFromPhonenumber(string Phonenumber)
        {
            using (var db = new STPEntities())
            {
                return (from p in db.BookPaxDetails
                        join b in db.BookMaster on p.BookingId equals b.BookingId
                        where p.Phone == Phonenumber && b.PNRNo != null && b.PNRNo != ""
                        orderby b.BookingId descending
                        select b.PNRNo).FirstOrDefault() ?? "";
            }
        }
    }
}
