/*
 * Calls area controller actions directly on a request built from the started site's services, with
 * a session but no database. Any returned view is then rendered into a buffer so its HTML can be
 * checked. Run sets up the request, route values and session before the action runs, then executes
 * only view results. The static config set at the top of each test decides which branch the action
 * takes, so the tests share a collection.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using TalviNex;
using Xunit;

namespace EnterpriseApplications.Tests.Views
{
    /// <summary>Area actions run on a request of the started site (its services, a session, no database) and the views they return rendered.</summary>
    [Collection("ZentaVik static state")]
    public class AreaActionViewTests : HostedSiteTests
    {
        public AreaActionViewTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        /// <summary>
        /// T must have a parameterless constructor because the controller is created with new. The
        /// optional before callback runs on the session ahead of the action, so session-dependent
        /// branches can be chosen.
        /// </summary>
        private async Task<(IActionResult Result, string Html)> Run<T>(string area, string action, Func<T, IActionResult> call, Action<ISession> before = null) where T : Controller, new()
        {
            using var scope = factory.Services.CreateScope();
            // A scope per call gives each run its own scoped services and a fresh request.
            var http = SessionContext.Start(scope.ServiceProvider);
            // A memory stream replaces the response body so the rendered view can be read back
            // afterwards.
            http.Response.Body = new MemoryStream();
            // The request is given an endpoint, as a routed request would have, before the view is
            // rendered.
            http.SetEndpoint(new Endpoint(null, null, "area action test"));
            before?.Invoke(http.Session);
            // The same area, controller and action values go into both the route data and the
            // action descriptor. View lookup then searches that area's Views/Home folder.
            var values = new Dictionary<string, string> { { "area", area }, { "controller", "Home" }, { "action", action } };
            var routeData = new RouteData();
            foreach (var v in values) routeData.Values[v.Key] = v.Value;
            var context = new ActionContext(http, routeData, new ControllerActionDescriptor { RouteValues = values });
            var controller = new T { ControllerContext = new ControllerContext(context) };
            var result = call(controller);
            // Only views are rendered. A redirect is returned as is, and its Html is then empty.
            if (result is ViewResult)
            {
                await result.ExecuteResultAsync(context);
            }
            // The body is rewound to the start, otherwise the reader would begin at the end and
            // return nothing.
            http.Response.Body.Position = 0;
            return (result, new StreamReader(http.Response.Body).ReadToEnd());
        }

        [Fact]
        public async Task FlightReservationNewShowsTheLorradexViewToAConsultantAndThePlainOneToAVisitorWhenB2CIsOn()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "B2C_IsActive", Val = "1" } };

            var visitor = await Run<global::ZendeFen.Areas.Flight.Controllers.HomeController>("Flight", "ReservationNew", c => c.ReservationNew());
            // A stored user group of type TAC marks the request as a consultant's.
            var consultant = await Run<global::ZendeFen.Areas.Flight.Controllers.HomeController>("Flight", "ReservationNew", c => c.ReservationNew(),
                s => s.SetString(En_Session.UserGroup.ToString(), JsonConvert.SerializeObject(new UserGroup { GroupType = "TAC" })));

            Assert.Equal("Reservation/ReservationNew", ((ViewResult)visitor.Result).ViewName);
            // The consultant is given the lorradex variant of the view, and both variants render
            // the page heading.
            Assert.Equal("Reservation/lorradex/ReservationNew", ((ViewResult)consultant.Result).ViewName);
            Assert.Contains("<h2>ReservationNew</h2>", visitor.Html);
            Assert.Contains("<h2>ReservationNew</h2>", consultant.Html);
        }

        [Fact]
        public async Task FlightReservationNewLogsAVisitorOffWhenB2CIsOff()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config>();

            var visitor = await Run<global::ZendeFen.Areas.Flight.Controllers.HomeController>("Flight", "ReservationNew", c => c.ReservationNew());

            // With no B2C_IsActive setting, a visitor without a user group is redirected to the
            // LogOff action.
            Assert.Equal("LogOff", ((RedirectToActionResult)visitor.Result).ActionName);
        }

        [Fact]
        public async Task MeetGreetSearchOpensOnArrivalsAtDubai()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "B2C_IsActive", Val = "1" } };

            var page = await Run<global::ZendeFen.Areas.MeetGreet.Controllers.HomeController>("MeetGreet", "Index", c => c.Index());

            Assert.Equal("Search/Search", ((ViewResult)page.Result).ViewName);
            Assert.Contains("DXB", page.Html);
            // The rendered search form carries DXB and the IN flight type as its opening values.
            Assert.Contains(En_MeetGreetFlightType.IN.ToString(), page.Html);
        }
    }
}
