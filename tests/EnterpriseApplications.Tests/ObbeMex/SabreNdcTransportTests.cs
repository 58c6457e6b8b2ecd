using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using TalviNex;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ObbeMex
{
    /// <summary>The Sabre NDC transport against a listener on 127.0.0.1 that SabreNDC_URL names.</summary>
    [Collection("ObbeMex")]
    public class SabreNdcTransportTests
    {
        private static (HttpListener Listener, string Url, Task<(string Path, string Auth, string Body)> Served) Serve(string reply)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            var served = Task.Run(async () =>
            {
                HttpListenerContext call = await listener.GetContextAsync();
                string body = new StreamReader(call.Request.InputStream).ReadToEnd();
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                call.Response.ContentType = "application/json";
                await call.Response.OutputStream.WriteAsync(bytes);
                call.Response.Close();
                return (call.Request.Url.AbsolutePath, call.Request.Headers["Authorization"], body);
            });
            return (listener, $"http://127.0.0.1:{port}", served);
        }

        [Fact]
        public async Task RequestGoesToTheNamedAddressWithTheSessionTokenAndTheReplyComesBack()
        {
            var (listener, url, served) = Serve(@"{""orderViewRS"":{""id"":""O1""}}");
            using (listener)
            {
                Settings(("SabreNDC_URL", url));
                NewSession().SetString(En_Session.ConnectionId.ToString(), "T0KEN");

                string reply = global::ObbeMex.Air.SabreNDC.SabreNDC_Common.PostMethodGetResponse("OrderView", @"{""id"":""O1""}");

                var (path, auth, body) = await served;
                Assert.Equal(("/OrderView", "Bearer T0KEN"), (path, auth));
                Assert.Contains("\"id\": \"O1\"", body);
                Assert.Contains("\"O1\"", reply);
            }
        }
    }
}
