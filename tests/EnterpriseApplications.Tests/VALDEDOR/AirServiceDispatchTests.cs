using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>The air engine's ticketing step (Book_Ticket's AirServiceWS.BookTicket) reaching the booking's supplier adapter.</summary>
    [Collection("ZentaVik static state")]
    public class AirServiceDispatchTests
    {
        [Fact]
        public async Task Ticketing_a_TravelPortNDC_booking_adds_its_payment_at_the_supplier()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Task<(string Path, string Body)> served = Task.Run(async () =>
            {
                HttpListenerContext call = await listener.GetContextAsync();
                string body = new StreamReader(call.Request.InputStream).ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes("{\"PaymentResponse\":{\"Payment\":[{\"id\":\"P1\"}]}}");
                call.Response.ContentType = "application/json";
                await call.Response.OutputStream.WriteAsync(reply);
                call.Response.Close();
                return (call.Request.Url.AbsolutePath, body);
            });
            Settings(("TravelPortNDC_BaseURL", $"http://127.0.0.1:{port}/"), ("TravelPortNDC_Currency", "AED"));
            NewSession();
            var booked = new AirResult { Supplier = En_Provider.TravelPortNDC.ToString(), OrderID = "ORD42", TotalPrice = 1250m };
            SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), booked);

            bool ticketed = global::ObbeMex.AirServiceWS.BookTicket();

            var (path, body) = await served;
            Assert.True(ticketed);
            Assert.Equal("/payment/reservationworkbench/ORD42/payments", path);
            Assert.Contains("\"value\":1250", body);
        }
    }
}
