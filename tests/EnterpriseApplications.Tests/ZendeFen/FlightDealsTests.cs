/*
 * Runs the flight deals search on a controller bound to a session of the started site, with the
 * data layer pointed at a listener that returns one round-trip deal row. The test checks how the
 * search turns the row's day offsets into dates. AddDays 10 gives a departure 10 days from today,
 * and AddDaysDepa 7 gives a return seven days after that. Both are written dd-MM-yy.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using TalviNex;
using TalviNex.FlightDeals;
using TalviNex.SabreWebservices;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The flight deals page's search (FlightDeals HomeController.Search), the deals at a SQL Server listener, on a request of the started site.</summary>
    [Collection("ZentaVik static state")]
    public class FlightDealsTests : HostedSiteTests
    {
        public FlightDealsTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public void ADealOfDayOffsetsShowsItsDepartureAndReturnDates()
        {
            Settings(("Default_SourceCity", "DXB"), ("Currency_Default", "AED"));
            DateTime departure = DateTime.Now.AddDays(10);
            using var sql = new SqlServerListener(new Sp_FlightDealsResult { Title = "London", ServiceType = "Flight", Origin = "DXB", Destination = "LHR", FlightType = En_FlightType.RoundTrip.ToString(), IsActive = true, AddDays = 10, AddDaysDepa = 7 }).ForDataLayer();
            var deals = SessionContext.Controller<global::ZendeFen.Areas.FlightDeals.Controllers.HomeController>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "FlightDeals");

            // SelectedMonth is "month,year" of the expected departure, so the deal falls inside
            // the searched month from its origin DXB.
            var list = (PartialViewResult)deals.Search(new AirSearch
            {
                SelectedMonth = departure.Month + "," + departure.Year,
                FareLocations = new List<FareLocation> { new FareLocation { DepartureLocation = "DXB" } },
            });

            FlightDealsResult deal = Assert.Single((List<FlightDealsResult>)list.Model);
            Assert.Equal((departure.ToString("dd-MM-yy"), departure.AddDays(7).ToString("dd-MM-yy")), (deal.DepartureDate, deal.ReturnDate));
        }
    }
}
