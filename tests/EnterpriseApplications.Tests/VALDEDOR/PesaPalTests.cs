using System.Net;
using System.Net.Sockets;
using System.Text;
using MELTAFEN.Models;
using TalviNex;
using VALDEDOR.Payment;
using Xunit;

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
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            using var http = new HttpListener();
            listener.Stop();
            http.Prefixes.Add($"http://127.0.0.1:{port}/");
            http.Start();
            string statusAuthorization = null, statusQuery = null;
            var server = Task.Run(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    var ctx = http.GetContext();
                    string body;
                    if (ctx.Request.Url.AbsolutePath == "/api/Auth/RequestToken")
                    {
                        string request = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        body = request.Contains("\"key-1\"") && request.Contains("\"secret-1\"") ? "{\"token\":\"tok-42\",\"status\":\"200\"}" : "{\"token\":null,\"error\":{\"code\":\"invalid\"}}";
                    }
                    else
                    {
                        statusAuthorization = ctx.Request.Headers["Authorization"];
                        statusQuery = ctx.Request.QueryString["orderTrackingId"];
                        body = "{\"payment_method\":\"Visa\",\"amount\":125.5,\"confirmation_code\":\"CONF9\",\"payment_status_description\":\"" + description + "\",\"status_code\":" + statusCode + ",\"merchant_reference\":\"77_1\",\"currency\":\"KES\",\"status\":\"200\"}";
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            });
            OBVATOStaticData.ObvatoConfig = new List<Config>
            {
                new Config { KeyName = "Pesapal_URL", Val = $"http://127.0.0.1:{port}" },
                new Config { KeyName = "Pesapal_ConsumerKey", Val = "key-1" },
                new Config { KeyName = "Pesapal_ConsumerSecret", Val = "secret-1" },
                new Config { KeyName = "WS_LogPath", Val = Path.Combine(Path.GetTempPath(), "pesapal-test-logs") },
            };
            var callback = new Dictionary<string, string> { { "OrderTrackingId", "trk-1" }, { "OrderMerchantReference", "77_1" } };

            var result = PesaPalBL.GetTransactionStatus_Request(callback);

            Assert.True(server.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal("Bearer tok-42", statusAuthorization);
            Assert.Equal("trk-1", statusQuery);
            Assert.Equal(expected, result[En_Payment_RS.ResponseType.ToString()]);
            Assert.Equal(description, result[En_Payment_RS.ResponseMessage.ToString()]);
            Assert.Equal("125.5", result["PG_Amount"]);
        }
    }
}
