/*
 * Checks the card and insurer calls the BL makes. Each test points a URL setting at a
 * TestListener, calls the BL, then awaits the recorded request to check its path, headers and
 * body, along with what the BL made of the canned reply.
 */
using System.IO;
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
        [Fact]
        public async Task VccDeleteSendsTheCardAndItsPurchaseIdAndReadsTheServiceReply()
        {
            using var service = new TestListener();
            // The reply signals success and carries a response id the BL must expose.
            var served = service.Answer("{\"code\":\"200\",\"success\":true,\"message\":\"Card deleted\",\"data\":{\"ResponseId\":\"R9\",\"CardNo\":\"411111\"}}", "application/json");
            // The client secret setting must be sent as the ClientSecretId header.
            Settings(("VCC_URL", service.Url), ("VCC_ClientSecretID", "S3"));
            NewSession();
            // NewSession creates the current context, so the request host can only be set after
            // it.
            STPSessionHelper.HttpContextHelper.Current.Request.Host = new HostString("portal.test", 8080);

            // The card's PurchaseRequestId must go out in the body as RequestId.
            VccDeleteResponse response = VCCServiceBL.DeleteVCCRequestPost(new VCCRequestMaster { VCCRequestId = 7, CardNo = "411111", PurchaseRequestId = "P-77" });

            var request = await served;
            Assert.Equal("/DeleteVCC", request.Path);
            Assert.Equal("S3", request.Request.Headers["ClientSecretId"]);
            Assert.Contains("\"CardNo\":\"411111\"", request.Body);
            Assert.Contains("\"RequestId\":\"P-77\"", request.Body);
            Assert.True(response.success);
            Assert.Equal("R9", response.data.ResponseId);
        }

        [Fact]
        public async Task PolicyPdfIsAskedByPolicyIdAndDecoded()
        {
            using var insurer = new TestListener();
            // The reply's Document is base64 text that the BL must decode into the stream.
            var served = insurer.Answer("{\"Document\":\"JVBERi0xLjQ=\"}", "application/json");
            Settings(("AXA_URL", insurer.Url));
            NewSession();

            MemoryStream pdf = InsBookingBL.GetPDFStream(42);

            var request = await served;
            Assert.Equal("/PolicyDocument", request.Path);
            // The body must be exactly the policy id as JSON, with nothing else.
            Assert.Equal("{\"PolicyId\":42}", request.Body);
            // The stream holds the decoded bytes, read here as ASCII.
            Assert.Equal("%PDF-1.4", Encoding.ASCII.GetString(pdf.ToArray()));
        }

        [Fact]
        public async Task AQuotationWithNoInsurerNamedGoesToTheFirstActiveInsurerInTheBookingsOrder()
        {
            using var insurer = new TestListener();
            // One product is served, so a single quotation is expected back.
            var served = insurer.Answer("[{\"ProductName\":\"Safe\",\"BasePrice\":10}]", "application/json");
            // Both insurers are active and share one listener, told apart only by path prefix; the
            // listener answers a single call.
            Settings(("AXA_IsActive", "1"), ("AIG_IsActive", "1"), ("AXA_URL", insurer.Url + "axa"), ("AIG_URL", insurer.Url + "aig"));
            NewSession();

            // An empty search request names no insurer.
            var quotations = InsSearchBL.GetQuotation(new global::TalviNex.Insurance.Ins_Search_RQ());

            // The path shows AXA was asked, being first in the booking order among the active
            // insurers.
            Assert.Equal("/axa/GetQuotation", (await served).Path);
            Assert.Equal("Safe", Assert.Single(quotations).ProductName);
        }
    }
}
