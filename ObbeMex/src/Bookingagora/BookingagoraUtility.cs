using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Bookingagora
{
    /// <summary>Bookingagora credentials for a call on an existing booking.</summary>
    public class BookingagoraUtility
    {
        /// <summary>
        /// Puts the Bookingagora_* settings of the booking's supplier account (MultiSupplierId)
        /// into session (LoginBookingagora), with the booking's PCC, where BookingagoraSession and
        /// BookingagoraVoid read them.
        /// </summary>
        public static void GetBookingagoraCredentialsForVoidTicket(string PCC, int MultiSupplierId)
        {
            BookingagoraCredentials credentials = new BookingagoraCredentials
            {
                Bookingagora_ChannelCode = Shared.Value("Bookingagora_ChannelCode", MultiSupplierId),
                Bookingagora_ChannelPassword = Shared.Value("Bookingagora_ChannelPassword", MultiSupplierId),
                Bookingagora_CurrencyCode = Shared.Value("Bookingagora_CurrencyCode", MultiSupplierId),
                Bookingagora_LoginURL = Shared.Value("Bookingagora_LoginURL", MultiSupplierId),
                Bookingagora_NotificationEmail = Shared.Value("Bookingagora_NotificationEmail", MultiSupplierId),
                Bookingagora_CityCode = Shared.Value("Bookingagora_CityCode", MultiSupplierId),
                Bookingagora_PCC = string.IsNullOrEmpty(PCC) ? Shared.Value("Bookingagora_PCC", MultiSupplierId) : PCC,
                Bookingagora_MultiSupplierID = MultiSupplierId
            };
            SessionHelper.SetObjectAsJson(En_Session.LoginBookingagora.ToString(), credentials);
        }
    }
}
