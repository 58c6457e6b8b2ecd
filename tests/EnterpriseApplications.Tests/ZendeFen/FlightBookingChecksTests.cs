/*
 * Calls the Flight area's credit-request check directly, on a controller built with no request,
 * session or database, and reads its JSON answer. An empty booking id must come back as success
 * false with its message, before any lookup.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The booking checks of Flight HomeController.FlightBook (credit, fix and stall requests).</summary>
    public class FlightBookingChecksTests
    {
        [Fact]
        public void ACreditRequestCheckWithoutABookingIdIsRefusedBeforeAnyQuery()
        {
            var controller = new global::ZendeFen.Areas.Flight.Controllers.HomeController();

            var result = Assert.IsType<JsonResult>(controller.FlightCreditRequestExists(""));

            JObject answer = JObject.FromObject(result.Value);
            Assert.False((bool)answer["success"]);
            Assert.Equal("Book id is null", (string)answer["message"]);
        }
    }
}
