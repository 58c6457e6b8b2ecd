using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using TalviNex;
using TalviNex.Activities;
using Xunit;
using ActivitiesHome = ZendeFen.Areas.Activities.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>Activities actions on a request of the started site (a session, no database).</summary>
    [Collection("ZentaVik static state")]
    public class ActivitiesTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public ActivitiesTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
            factory.CreateClient();
        }

        [Fact]
        public async Task ReReviewRepricesAtTheResultsSupplierAndKeepsTheOptionsWithTransfersInSequence()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            var call = Task.Run(async () =>
            {
                HttpListenerContext c = await listener.GetContextAsync();
                string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes("{\"ServiceId\":5,\"Name\":\"Desert safari\",\"TourOptionServices\":[{\"TourOptionId\":\"B\",\"ExecutionSequence\":2,\"TourOptionTransferServices\":[{\"TransferId\":\"t1\"}]},"
                    + "{\"TourOptionId\":\"A\",\"ExecutionSequence\":1,\"TourOptionTransferServices\":[{\"TransferId\":\"t2\"}]},{\"TourOptionId\":\"C\",\"ExecutionSequence\":0,\"TourOptionTransferServices\":[]}]}");
                await c.Response.OutputStream.WriteAsync(reply);
                c.Response.Close();
                return (c.Request.Url.AbsolutePath, body);
            });
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Ralvivio_URL", Val = $"http://127.0.0.1:{port}/" } };
            using var scope = factory.Services.CreateScope();
            var http = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            http.Session = new DistributedSession(new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions())), "test", TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);
            STPSessionHelper.HttpContextHelper.Configure(new HttpContextAccessor { HttpContext = http });
            var values = new RouteData();
            values.Values["area"] = "Activities";
            var home = new ActivitiesHome { ControllerContext = new ControllerContext(new ActionContext(http, values, new ControllerActionDescriptor())) };
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.ActivitySearchResult.ToString(), new List<ActivityServiceResult>
            {
                new ActivityServiceResult { ServiceId = 5, Name = "Desert safari", Supplier = En_Provider.Ralvivio.ToString() },
                new ActivityServiceResult { ServiceId = 6, Name = "City tour", Supplier = En_Provider.Ralvivio.ToString() },
            });

            Assert.Equal("Success", home.ReReview(5));

            var request = await call;
            Assert.Equal("/RePricing", request.AbsolutePath);
            Assert.Contains("\"ServiceId\":5", request.body);
            var selected = STPSessionHelper.SessionHelper.GetObjectFromJson<ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
            Assert.Equal(En_Provider.Ralvivio.ToString(), selected.Supplier);
            Assert.Equal(new[] { "A", "B" }, selected.TourOptionServices.Select(t => t.TourOptionId));
        }
    }
}
