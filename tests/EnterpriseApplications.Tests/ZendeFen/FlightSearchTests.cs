using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using TalviNex.SabreWebservices;
using Xunit;
using FlightHome = ZendeFen.Areas.Flight.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The flight search the site page and the partner APIs call (no database reached).</summary>
    public class FlightSearchTests
    {
        [Fact]
        public void SearchWithoutLegsSendsThePageBackToTheSearchForm()
        {
            var home = new FlightHome();
            home.InitializeController(new DefaultHttpContext());

            // The search page's script goes back to /Flight/Home/Index on this reply; the APIs
            // treat anything but "success" as a failed search.
            Assert.Equal("Error_RedirectToSearch", home.Search(new AirSearch { FareLocations = new List<FareLocation>() }));
        }
    }
}
