using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ObbeMex.Air.SelvoroAPISO
{
    /// <summary>Booking-side APISO calls.</summary>
    public class ApisoServices
    {
        /// <summary>
        /// Tells APISO that the booking paid with the virtual card PublicToken was voided, so the
        /// amount is taken off the merchant's total (the EXCEPTION command at Apiso_RequestUrl,
        /// signed like the VCN status call with the booking's search id). Returns the reply.
        /// </summary>
        public static string ExceptionOnVoid(int SearchId, DateTime BookingDate, decimal Amount, string PublicToken, string Currency)
        {
            string pwsId = SearchId.ToString();
            DateTime now = DateTime.UtcNow;
            string wrqc = (DateTime.Parse(now.ToString("yyyy-MM-dd HH:mm") + ":00") - DateTime.Parse("01 Jan 2015 00:00:00")).TotalSeconds.ToString() + pwsId;
            Dictionary<string, object> header = new Dictionary<string, object>
            {
                { "APP_ID", Shared.Value("Apiso_Appid") },
                { "CHANNEL_ID", Shared.Value("Apiso_ChannelId") },
                { "PWS_ID", pwsId },
                { "KEY_ID", Shared.Value("Apiso_KeyID") },
                { "UTC_DATETIME", now.ToString("yyyy-MM-dd HH:mm:00") },
                { "WRQC", ZentaVik.Encryptions.Apiso_EncryptAES(Shared.Value("Apiso_KeyValue"), wrqc) }
            };
            var request = new
            {
                Command = "EXCEPTION",
                Parameters = new
                {
                    PublicToken,
                    Amount = Amount.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    CurrencyCode = Currency,
                    TransactionDate = BookingDate.ToString("yyyy-MM-dd HH:mm:ss"),
                    Reason = "VOID"
                }
            };
            return RequestHandler.GetResponse(JsonConvert.SerializeObject(request), Shared.Value("Apiso_RequestUrl"), "ExceptionOnVoid", header);
        }
    }
}
