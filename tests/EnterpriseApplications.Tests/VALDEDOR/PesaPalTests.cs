/*
 * Checks the PesaPal status request. The listener answers two calls: a token request, which
 * succeeds only when the configured key and secret appear in its body, and a status request. The
 * status call must carry the token as a bearer header and the tracking id as a query value. The
 * handler captures those values into locals, and the test compares them, and the mapped response,
 * once both calls have been served.
 */
using TalviNex;
using VALDEDOR.Payment;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>
    /// The PesaPal return: the payment controller hands the callback's values to
    /// PesaPalBL.GetTransactionStatus_Request, which asks the gateway (here a listener on
    /// 127.0.0.1) for the order's status with a bearer token.
    /// </summary>
    [Collection("ZentaVik static state")]
    public class PesaPalTests
    {
        [Theory]
        [InlineData("1", "Completed", "Success")]
        [InlineData("2", "Failed", "Failure")]
        public void Callback_status_is_asked_with_the_token_and_read_into_the_response(string statusCode, string description, string expected)
        {
            using var http = new TestListener();
            // Set by the listener's handler when the status call arrives, and read after the wait
            // below.
            string statusAuthorization = null, statusQuery = null;
            // The listener is told to expect two requests; the handler gets the request context
            // and its body text.
            var server = http.Answer(2, (ctx, request) =>
            {
                if (ctx.Request.Url.AbsolutePath == "/api/Auth/RequestToken")
                {
                    // A token is issued only when the body holds both configured values as JSON
                    // strings; otherwise the reply has a null token and an error.
                    return request.Contains("\"key-1\"") && request.Contains("\"secret-1\"") ? "{\"token\":\"tok-42\",\"status\":\"200\"}" : "{\"token\":null,\"error\":{\"code\":\"invalid\"}}";
                }
                // Any path other than the token path is treated as the status call.
                statusAuthorization = ctx.Request.Headers["Authorization"];
                statusQuery = ctx.Request.QueryString["orderTrackingId"];
                // status_code is spliced in as a bare number, and the description as a string.
                return "{\"payment_method\":\"Visa\",\"amount\":125.5,\"confirmation_code\":\"CONF9\",\"payment_status_description\":\"" + description + "\",\"status_code\":" + statusCode + ",\"merchant_reference\":\"77_1\",\"currency\":\"KES\",\"status\":\"200\"}";
            }, "application/json");
            // The URL is built from the port with no trailing slash, matching the path the token
            // branch checks.
            Settings(("Pesapal_URL", $"http://127.0.0.1:{http.Port}"), ("Pesapal_ConsumerKey", "key-1"), ("Pesapal_ConsumerSecret", "secret-1"),
                ("WS_LogPath", Path.Combine(Path.GetTempPath(), "pesapal-test-logs")));
            var callback = new Dictionary<string, string> { { "OrderTrackingId", "trk-1" }, { "OrderMerchantReference", "77_1" } };

            var result = PesaPalBL.GetTransactionStatus_Request(callback);

            // Waits up to ten seconds for both calls; a false result means the second call never
            // came.
            Assert.True(server.Wait(TimeSpan.FromSeconds(10)));
            // The token from the first reply must come back prefixed with "Bearer ".
            Assert.Equal("Bearer tok-42", statusAuthorization);
            Assert.Equal("trk-1", statusQuery);
            // Status 1 ("Completed") maps to "Success", and 2 ("Failed") maps to "Failure"; the
            // description passes through as the message.
            Assert.Equal(expected, result[En_Payment_RS.ResponseType.ToString()]);
            Assert.Equal(description, result[En_Payment_RS.ResponseMessage.ToString()]);
            // The gateway amount is kept as the text "125.5".
            Assert.Equal("125.5", result["PG_Amount"]);
        }
    }
}
