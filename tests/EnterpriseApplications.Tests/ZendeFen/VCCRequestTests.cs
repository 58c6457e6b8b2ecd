using System.IO;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using TalviNex.VCC;
using Xunit;
using VCCHome = ZendeFen.Areas.VCCRequest.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The VCC request form of the started site checks its attachments before anything is stored.</summary>
    [Collection("ZentaVik static state")]
    public class VCCRequestTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public VCCRequestTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
            factory.CreateClient();
        }

        [Fact]
        public void AnAttachmentWhoseContentIsNotItsTypeIsRefused()
        {
            using var scope = factory.Services.CreateScope();
            var http = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            var values = new RouteData();
            values.Values["area"] = "VCCRequest";
            var home = new VCCHome { ControllerContext = new ControllerContext(new ActionContext(http, values, new ControllerActionDescriptor())) };
            var bytes = new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 0 };
            IFormFile file = new FormFile(new MemoryStream(bytes), 0, bytes.Length, "UploadAttachments", "invoice.pdf") { Headers = new HeaderDictionary(), ContentType = "application/pdf" };

            var result = (JsonResult)home.CreateVCCRequest(new VCCRequestModel(), new List<IFormFile> { file });

            Assert.Equal("{\"success\":false,\"message\":\"File content does not match its extension.\"}", JsonConvert.SerializeObject(result.Value));
        }
    }
}
