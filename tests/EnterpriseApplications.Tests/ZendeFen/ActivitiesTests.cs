using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using TalviNex;
using TalviNex.Activities;
using Xunit;
using ActivitiesHome = ZendeFen.Areas.Activities.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>Activities actions on a request of the started site (a session, no database).</summary>
    [Collection("ZentaVik static state")]
    public class ActivitiesTests : HostedSiteTests
    {
        public ActivitiesTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public async Task ReReviewRepricesAtTheResultsSupplierAndKeepsTheOptionsWithTransfersInSequence()
        {
            using var listener = new TestListener();
            var call = listener.Answer("{\"ServiceId\":5,\"Name\":\"Desert safari\",\"TourOptionServices\":[{\"TourOptionId\":\"B\",\"ExecutionSequence\":2,\"TourOptionTransferServices\":[{\"TransferId\":\"t1\"}]},"
                + "{\"TourOptionId\":\"A\",\"ExecutionSequence\":1,\"TourOptionTransferServices\":[{\"TransferId\":\"t2\"}]},{\"TourOptionId\":\"C\",\"ExecutionSequence\":0,\"TourOptionTransferServices\":[]}]}");
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Ralvivio_URL", Val = listener.Url } };
            using var scope = factory.Services.CreateScope();
            var home = SessionContext.Controller<ActivitiesHome>(SessionContext.Start(scope.ServiceProvider), "Activities");
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.ActivitySearchResult.ToString(), new List<ActivityServiceResult>
            {
                new ActivityServiceResult { ServiceId = 5, Name = "Desert safari", Supplier = En_Provider.Ralvivio.ToString() },
                new ActivityServiceResult { ServiceId = 6, Name = "City tour", Supplier = En_Provider.Ralvivio.ToString() },
            });

            Assert.Equal("Success", home.ReReview(5));

            var request = await call;
            Assert.Equal("/RePricing", request.Path);
            Assert.Contains("\"ServiceId\":5", request.Body);
            var selected = STPSessionHelper.SessionHelper.GetObjectFromJson<ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
            Assert.Equal(En_Provider.Ralvivio.ToString(), selected.Supplier);
            Assert.Equal(new[] { "A", "B" }, selected.TourOptionServices.Select(t => t.TourOptionId));
        }
    }
}
