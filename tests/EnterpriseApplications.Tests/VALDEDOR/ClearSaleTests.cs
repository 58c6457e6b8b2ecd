using TalviNex.SabreWebservices;
using VALDEDOR.Payment;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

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
            using var http = new TestListener();
            var authorizations = new List<string>();
            var server = http.Answer(3, (ctx, login) =>
            {
                string body = "{\"Token\":{\"Value\":\"" + (login.Contains("\"client-1\"") ? "tok-7" : "") + "\"}}";
                if (ctx.Request.Url.AbsolutePath == "/api/reservation")
                {
                    authorizations.Add(ctx.Request.Headers["Authorization"]);
                    body = "{}";
                    ctx.Response.StatusCode = authorizations.Count == 1 ? 200 : 400;
                }
                return body;
            });
            Settings(("ClearSale_URL", $"http://127.0.0.1:{http.Port}"), ("ClearSale_ClientId", "client-1"));

            var token = ClearSaleBL.login();
            ClearSaleBL.SendReservation(token.TokenValue, new clearpay());

            Assert.Throws<InvalidOperationException>(() => ClearSaleBL.SendReservation(token.TokenValue, new clearpay()));
            Assert.True(server.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(new[] { "Bearer tok-7", "Bearer tok-7" }, authorizations);
        }
    }
}
