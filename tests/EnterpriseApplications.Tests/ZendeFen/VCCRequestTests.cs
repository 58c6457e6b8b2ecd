/*
 * Calls the VCC request controller's create action directly with one attachment whose name and
 * content type claim a PDF while its bytes say otherwise, and checks the JSON refusal. The model
 * is empty, so the file check alone decides the answer.
 */
using System.IO;
using EnterpriseApplications.Tests.ZentaVik;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using TalviNex.VCC;
using Xunit;
using VCCHome = ZendeFen.Areas.VCCRequest.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The VCC request form of the started site checks its attachments before anything is stored.</summary>
    [Collection("ZentaVik static state")]
    public class VCCRequestTests : HostedSiteTests
    {
        public VCCRequestTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public void AnAttachmentWhoseContentIsNotItsTypeIsRefused()
        {
            using var scope = factory.Services.CreateScope();
            // The controller gets a bare DefaultHttpContext with the scope's services and the area
            // name VCCRequest.
            var home = SessionContext.Controller<VCCHome>(new DefaultHttpContext { RequestServices = scope.ServiceProvider }, "VCCRequest");
            var bytes = new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 0 };
            // Headers is set before ContentType in the initializer because FormFile keeps
            // ContentType in its header dictionary, and on a hand-made FormFile that dictionary
            // starts out null.
            IFormFile file = new FormFile(new MemoryStream(bytes), 0, bytes.Length, "UploadAttachments", "invoice.pdf") { Headers = new HeaderDictionary(), ContentType = "application/pdf" };

            var result = (JsonResult)home.CreateVCCRequest(new VCCRequestModel(), new List<IFormFile> { file });

            // Comparing the serialized value fixes the success flag, the message text, and the
            // property names and order of the answer.
            Assert.Equal("{\"success\":false,\"message\":\"File content does not match its extension.\"}", JsonConvert.SerializeObject(result.Value));
        }
    }
}
