using System;
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;
using TalviNex.ManualServices;

namespace VALDEDOR.ManualServices
{
    /// <summary>
    /// Manual (back-office entered) service bookings.
    /// </summary>
    public static class ManualServicesBL
    {
        /// <summary>
        /// The manual service booking BookingId as the confirmation pages read it: kept in session
        /// (ManualService_Request) and returned.
        /// </summary>
        public static ManualService GetBooking(int BookingId)
        {
            BookMaster objBookMaster = BookingBL.Fetch_By_BookingId(BookingId);
            ManualService objManualService = new ManualService();
            if (objBookMaster != null)
            {
                objManualService.NewBookingId = objBookMaster.BookingId;
                objManualService.SearchId = objBookMaster.ManualSearchId ?? objBookMaster.SearchId ?? 0;
                if (Enum.TryParse(objBookMaster.PaymentType, out En_PaymentType paymentType))
                {
                    objManualService.PaymentType = paymentType;
                }
            }
            SessionHelper.SetObjectAsJson(En_Session.ManualService_Request.ToString(), objManualService);
            return objManualService;
        }
    }
}
