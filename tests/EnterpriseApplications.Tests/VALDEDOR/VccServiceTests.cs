using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using TalviNex.VCC;
using VALDEDOR.VCC;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>Cancelling a virtual card through the card service that VCC_URL names (a listener on 127.0.0.1).</summary>
    [Collection("ObbeMex")]
    public class VccServiceTests
    {
        [Fact]
        public async Task DeleteSendsTheCardAndItsPurchaseIdAndReadsTheServiceReply()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Task<(string Path, string Secret, string Body)> served = Task.Run(async () =>
            {
                HttpListenerContext call = await listener.GetContextAsync();
                string body = new StreamReader(call.Request.InputStream).ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes("{\"code\":\"200\",\"success\":true,\"message\":\"Card deleted\",\"data\":{\"ResponseId\":\"R9\",\"CardNo\":\"411111\"}}");
                call.Response.ContentType = "application/json";
                await call.Response.OutputStream.WriteAsync(reply);
                call.Response.Close();
                return (call.Request.Url.AbsolutePath, call.Request.Headers["ClientSecretId"], body);
            });
            Settings(("VCC_URL", $"http://127.0.0.1:{port}/"), ("VCC_ClientSecretID", "S3"));
            NewSession();
            STPSessionHelper.HttpContextHelper.Current.Request.Host = new HostString("portal.test", 8080);

            VccDeleteResponse response = VCCServiceBL.DeleteVCCRequestPost(new VCCRequestMaster { VCCRequestId = 7, CardNo = "411111", PurchaseRequestId = "P-77" });

            var request = await served;
            Assert.Equal("/DeleteVCC", request.Path);
            Assert.Equal("S3", request.Secret);
            Assert.Contains("\"CardNo\":\"411111\"", request.Body);
            Assert.Contains("\"RequestId\":\"P-77\"", request.Body);
            Assert.True(response.success);
            Assert.Equal("R9", response.data.ResponseId);
        }
    }
}
