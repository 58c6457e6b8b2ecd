using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using TalviNex;

namespace ObbeMex.Air.MultireisenFlight
{
    /// <summary>
    /// Multireisen: the void (within the void time), the cancellation charge and the cancellation of a booking. The call goes through AirSupplierJson (setting MultireisenFlight_URL).
    /// </summary>
    public partial class MultireisenFlightCancel
    {
        public static bool VoidTicket(string BookingReferenceID, string TripId)
        {
            return AirSupplierJson.CallFor("MultireisenFlight", "VoidTicket", null, new { BookingReferenceID, TripId });
        }

        /// <summary>
        /// The amount a cancellation returns; -1 when refused, the reason then in the session
        /// (ExceptionResult).
        /// </summary>
        public static decimal GetCancelCancellationCharge(string BookingReferenceID, string TripId)
        {
            string charge = AirSupplierJson.TextFor("MultireisenFlight", "CancellationCharge", null, new { BookingReferenceID, TripId });
            if (charge == null)
            {
                HttpContextHelper.Current.Session.SetString(En_Session.ExceptionResult.ToString(), "The airline gave no cancellation charge for " + BookingReferenceID);
                return -1;
            }
            return System.Convert.ToDecimal(charge, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static bool CancelBooking(string BookingReferenceID, string TripId)
        {
            return AirSupplierJson.CallFor("MultireisenFlight", "CancelBooking", null, new { BookingReferenceID, TripId });
        }
    }
}
