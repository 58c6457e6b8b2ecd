using System.Net;
using System.Net.Sockets;
using System.Text;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using VALDEDOR.Payment;
using Xunit;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>
    /// The ClearSale check of ClearSale/Payment: a token for the configured credentials, then the
    /// reservation sent with it (ClearSale here is a listener on 127.0.0.1); a refused reservation
    /// is thrown, which the controller records as the check's failure.
    /// </summary>
    [Collection("ZentaVik static state")]
    public class ClearSaleTests
    {
        [Fact]
        public void Reservation_goes_with_the_login_token_and_a_refusal_is_thrown()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using var http = new HttpListener();
            http.Prefixes.Add($"http://127.0.0.1:{port}/");
            http.Start();
            var authorizations = new List<string>();
            var server = Task.Run(() =>
            {
                for (int i = 0; i < 3; i++)
                {
                    var ctx = http.GetContext();
                    string login = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    string body = "{\"Token\":{\"Value\":\"" + (login.Contains("\"client-1\"") ? "tok-7" : "") + "\"}}";
                    if (ctx.Request.Url.AbsolutePath == "/api/reservation")
                    {
                        authorizations.Add(ctx.Request.Headers["Authorization"]);
                        body = "{}";
                        ctx.Response.StatusCode = authorizations.Count == 1 ? 200 : 400;
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            });
            OBVATOStaticData.ObvatoConfig = new List<Config>
            {
                new Config { KeyName = "ClearSale_URL", Val = $"http://127.0.0.1:{port}" },
                new Config { KeyName = "ClearSale_ClientId", Val = "client-1" },
            };

            var token = ClearSaleBL.login();
            ClearSaleBL.SendReservation(token.TokenValue, new clearpay());

            Assert.Throws<InvalidOperationException>(() => ClearSaleBL.SendReservation(token.TokenValue, new clearpay()));
            Assert.True(server.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(new[] { "Bearer tok-7", "Bearer tok-7" }, authorizations);
        }
    }
}
