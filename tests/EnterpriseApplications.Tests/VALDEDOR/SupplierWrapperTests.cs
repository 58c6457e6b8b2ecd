using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using TalviNex.VCC;
using VALDEDOR.Insurance;
using VALDEDOR.VCC;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>The card and insurer services the BL calls, each a listener on 127.0.0.1 that its URL setting names.</summary>
    [Collection("ObbeMex")]
    public class SupplierWrapperTests
    {
        /// <summary>Answers one call with Reply; hands back the call's path, ClientSecretId header and body.</summary>
        private static (string Url, Task<(string Path, string Secret, string Body)> Call) Serve(string Reply)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            return ($"http://127.0.0.1:{port}/", Task.Run(async () =>
            {
                HttpListenerContext call = await listener.GetContextAsync();
                string body = new StreamReader(call.Request.InputStream).ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes(Reply);
                call.Response.ContentType = "application/json";
                await call.Response.OutputStream.WriteAsync(reply);
                call.Response.Close();
                listener.Close();
                return (call.Request.Url.AbsolutePath, call.Request.Headers["ClientSecretId"], body);
            }));
        }

        [Fact]
        public async Task VccDeleteSendsTheCardAndItsPurchaseIdAndReadsTheServiceReply()
        {
            var service = Serve("{\"code\":\"200\",\"success\":true,\"message\":\"Card deleted\",\"data\":{\"ResponseId\":\"R9\",\"CardNo\":\"411111\"}}");
            Settings(("VCC_URL", service.Url), ("VCC_ClientSecretID", "S3"));
            NewSession();
            STPSessionHelper.HttpContextHelper.Current.Request.Host = new HostString("portal.test", 8080);

            VccDeleteResponse response = VCCServiceBL.DeleteVCCRequestPost(new VCCRequestMaster { VCCRequestId = 7, CardNo = "411111", PurchaseRequestId = "P-77" });

            var request = await service.Call;
            Assert.Equal("/DeleteVCC", request.Path);
            Assert.Equal("S3", request.Secret);
            Assert.Contains("\"CardNo\":\"411111\"", request.Body);
            Assert.Contains("\"RequestId\":\"P-77\"", request.Body);
            Assert.True(response.success);
            Assert.Equal("R9", response.data.ResponseId);
        }

        [Fact]
        public async Task PolicyPdfIsAskedByPolicyIdAndDecoded()
        {
            var insurer = Serve("{\"Document\":\"JVBERi0xLjQ=\"}");
            Settings(("AXA_URL", insurer.Url));
            NewSession();

            MemoryStream pdf = InsBookingBL.GetPDFStream(42);

            var request = await insurer.Call;
            Assert.Equal("/PolicyDocument", request.Path);
            Assert.Equal("{\"PolicyId\":42}", request.Body);
            Assert.Equal("%PDF-1.4", Encoding.ASCII.GetString(pdf.ToArray()));
        }

        [Fact]
        public async Task AQuotationWithNoInsurerNamedGoesToTheFirstActiveInsurerInTheBookingsOrder()
        {
            var insurer = Serve("[{\"ProductName\":\"Safe\",\"BasePrice\":10}]");
            Settings(("AXA_IsActive", "1"), ("AIG_IsActive", "1"), ("AXA_URL", insurer.Url + "axa"), ("AIG_URL", insurer.Url + "aig"));
            NewSession();

            var quotations = InsSearchBL.GetQuotation(new global::TalviNex.Insurance.Ins_Search_RQ());

            Assert.Equal("/axa/GetQuotation", (await insurer.Call).Path);
            Assert.Equal("Safe", Assert.Single(quotations).ProductName);
        }
    }
}
