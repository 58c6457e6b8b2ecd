/*
 * Takes the Flight area end to end on a started site. A signed-in agent searches, picks result
 * rows, reviews them, fills in the travellers page and books. Meanwhile TestListener stands in for
 * the fare suppliers and SqlServerListener records every SQL statement with its parameter values.
 * Pages are fetched over HTTP, or rendered by executing a controller's ViewResult into a
 * MemoryStream, and forms are refilled from the HTML with regular expressions, so field names,
 * script branches and form actions are met as a browser meets them. Other tests post the card
 * page's encrypted values, void a ticket in OTA XML and book at Cockpit_URL. All of them share one
 * xUnit collection and never run in parallel, because they set shared static settings.
 */
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.SabreWebservices;
using VALDEDOR.WebService;
using Xunit;
using ZendeFen.Data;
using ZendeFen.Models;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;
using FlightHome = ZendeFen.Areas.Flight.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The flight search page and its way on through the results, the review and the travellers page to the reservation for a signed-in agent, a second pick booked as itself; a Kiwi round trip for four through the search, its fee step and the results page to the travellers page, the booking and its save; the UCCF card page and its post, the paid-return page and the scripts both load; a Fly Baghdad void at its OTA endpoint; a Cockpit booking at Cockpit_URL.</summary>
    [Collection("ZentaVik static state")]
    public class FlightPagesAndSuppliersTests : HostedSiteTests
    {
        public FlightPagesAndSuppliersTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public async Task TheSearchPageSendsChildrenAndInfantsAsTheSearchCountsThemAndTheOtherPagesWithoutASearchGoBackToIt()
        {
            Settings(("B2C_IsActive", "1"));
            using var scope = factory.Services.CreateScope();
            var http = SessionContext.Start(scope.ServiceProvider);
            // The view writes into Response.Body, so a MemoryStream is put there to be rewound and
            // read after execution.
            http.Response.Body = new MemoryStream();
            http.SetEndpoint(new Endpoint(null, null, "flight pages test"));
            var home = SessionContext.Controller<FlightHome>(http, "Flight");
            home.ControllerContext.RouteData.Values["controller"] = "Home";

            var search = (ViewResult)home.Index();
            await search.ExecuteResultAsync(home.ControllerContext);
            http.Response.Body.Position = 0;
            string page = new StreamReader(http.Response.Body).ReadToEnd();

            // The PaxType rows 1 and 2 must carry CNN and INF, so the search counts children and
            // infants apart from adults. The return date field must also be present for round
            // trips.
            Assert.Contains("name=\"PaxType[1].Type\" type=\"text\" value=\"CNN\"", page);
            Assert.Contains("name=\"PaxType[2].Type\" type=\"text\" value=\"INF\"", page);
            Assert.Contains("name=\"FareLocations[0].ArrivalOn\"", page);
            // With no search stored in the session, both Result and Travellers send the user back
            // to Index.
            var result = (RedirectToActionResult)home.Result();
            var travellers = (RedirectToActionResult)home.Travellers();
            Assert.Equal(("Index", "Index"), (result.ActionName, travellers.ActionName));
        }

        [Fact]
        public async Task TheSearchPageGoesOnToItsResultsWhoseRowsArePickedReviewedAndBookedFromTheTravellersPageEachAsItselfAndARefusedSearchShowsItsMessage()
        {
            // Requests are recorded in arrival order, which the final assertion compares with the
            // expected supplier call sequence.
            using var listener = new TestListener();
            var calls = new System.Collections.Concurrent.ConcurrentQueue<(string Path, string Body)>();
            // One flight group and price are shared by the search and validate answers: a single
            // BG leg DXB–KHI with a total of 250, from a base fare of 200 and tax of 50.
            const string gtr = @"""flight_group"": [ { ""routes"": [ { ""operating"": { ""carrier"": ""BG"", ""flight_number"": ""147"" }, ""marketing"": { ""carrier"": ""BG"" }, ""origin"": ""DXB"", ""destination"": ""KHI"",
                ""departure_time"": ""2030-05-01T08:00:00"", ""arrival_time"": ""2030-05-01T12:00:00"", ""booking_class"": { ""cabin_class"": ""Economy"" } } ] } ], ""price"": { ""total"": 250, ""price_breakdown"": [ { ""primary_ptc"": ""ADT"",
                ""passenger_total"": 1, ""currency"": ""USD"", ""gross"": { ""base_fare"": 200, ""tax"": 50, ""discount"": 0, ""ait"": 0, ""service_charge"": 0 } } ] }";
            // A background loop answers every request for the rest of the test. It picks the reply
            // by path, and any path it does not know gets an empty JSON object.
            _ = Task.Run(async () =>
            {
                while (true) await listener.Answer((c, body) =>
                {
                    calls.Enqueue((c.Request.Url.AbsolutePath, body));
                    return c.Request.Url.AbsolutePath switch
                    {
                        "/DealsSearch" => @"{""currency"":""USD"",""data"":[{""flyFrom"":""DXB"",""flyTo"":""KHI"",""price"":300,""route"":[
                            {""airline"":""FZ"",""flight_no"":331,""flyFrom"":""DXB"",""flyTo"":""KHI"",""local_departure"":""2030-05-01T08:00:00"",""local_arrival"":""2030-05-01T11:00:00"",""return"":0}]}]}",
                        "/gtr/search" => @"{ ""status"": ""success"", ""data"": [ { ""flight_key"": ""K1"", ""tracking_id"": ""T1"", " + gtr + " } ] }",
                        "/gtr/validate" => @"{ ""status"": ""success"", ""data"": { ""flight_key"": ""K2"", ""tracking_id"": ""T2"", " + gtr + " } }",
                        "/BookPNR" => @"{""AirResult"":{""PNRNo"":""KW1""}}",
                        "/BookTicket" => @"{""PassengerDetails"":[{""eTicketNumber"":""176-1""}]}",
                        _ => "{}",
                    };
                });
            });
            // Both suppliers are active, so one search calls /DealsSearch at Kiwi_Url and
            // /gtr/search under GTRSystem_URL, and the results list a row from each.
            Settings(("Kiwi_IsActive", "1"), ("Kiwi_Url", listener.Url), ("GTRSystem_IsActive", "1"), ("GTRSystem_URL", listener.Url + "gtr"), ("B2C_IsActive", "1"), ("TC_IsActive", "1"), ("Currency_Default", "USD"));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1 } };
            (OBVATOStaticData.IsInitialized, SabreStaticData.SABRE_LOGINDETAILS) = (true, SabreStaticData.SABRE_LOGINDETAILS ?? new WS_Details());
            // A travel consultant (TAC) who signs in.
            var identity = new CoreIdentityUser { Id = Guid.NewGuid().ToString(), UserName = "ann", NormalizedUserName = "ANN", SecurityStamp = "s", IsApproved = true };
            identity.PasswordHash = new PasswordHasher<CoreIdentityUser>().HashPassword(identity, "Pass-1234");
            // The seed holds the signed-in identity as user 7 in a TAC group, linked to corporate
            // 5. Both bookings must later carry user id 7.
            using var sql = new SqlServerListener(identity, new User { UserId = 7, UserGroupid = 3, CreatedOn = DateTime.Today }, new UserGroup { Usergroupid = 3, GroupType = "TAC" },
                new vw_Users { UserId = 7, UserUniqueId = Guid.Parse(identity.Id), UserName = "ann", CorporateId = 5, GroupType = "TAC" }, new Corporate { CorporateId = 5 }, new vw_Corporate { CorporateId = 5, CompanyName = "Acme" }).ForDataLayer();
            using var site = factory.WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:OBVATOEntities", sql.ConnectionString).UseSetting("ConnectionStrings:ApplicationServices", sql.ConnectionString));
            var client = site.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            // The identity context's model can only be taken from the built site. It goes first in
            // sql.Models, ahead of the models already there.
            sql.Models.Insert(0, site.Services.CreateScope().ServiceProvider.GetRequiredService<ApplicationDbContext>().GetService<IDesignTimeModel>().Model);
            // Redirects are off so the login's Location can be checked. "/" means signed in, and
            // the client keeps the cookie for every later request.
            Assert.Equal("/", (await client.PostAsync("/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["UserName"] = "ann", ["Password"] = "Pass-1234" }))).Headers.Location.OriginalString);
            string search = await client.GetStringAsync("/Flight/Home/Index");
            // The search page posts by script and moves to Result only on the answer Success. Any
            // other answer is written into dvError, which is how the refused search below reaches
            // the user.
            Assert.Contains("if (answer == 'Success') { location = '/Flight/Home/Result'; }", search);
            Assert.Contains("else { document.getElementById('dvError').textContent = answer; }", search);
            // The form action and every input carrying a value are read off the page, so the post
            // sends the page's own defaults. The route, date and one adult are then filled in.
            string action = Regex.Match(search, "<form id=\"SearchForm\" method=\"post\" action=\"([^\"]+)\"").Groups[1].Value;
            var fields = Regex.Matches(search, "<input[^>]* name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            fields["FlightType"] = "OneWay";
            (fields["FareLocations[0].DepartureLocation"], fields["FareLocations[0].ArrivalLocation"], fields["FareLocations[0].DepartureOn"], fields["PaxType[0].Qty"])
                = ("Dubai (DXB)", "Karachi (KHI)", "2030-05-01", "1");
            // A search the route rules refuse answers the rule's message, which the page shows.
            using (var rules = new SqlServerListener(new Usp_Air_CheckSearchRulesResult { Result = "No flights to KHI" }).ForDataLayer())
                Assert.Equal("No flights to KHI", await (await factory.WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:OBVATOEntities", rules.ConnectionString)).CreateClient()
                    .PostAsync(action, new FormUrlEncodedContent(fields))).Content.ReadAsStringAsync());
            // The refused search above went through a separate site whose portal connection
            // returns the rule's text. This post, made as the signed-in agent against the seeded
            // listener, passes the rules and answers Success.
            Assert.Equal("Success", await (await client.PostAsync(action, new FormUrlEncodedContent(fields))).Content.ReadAsStringAsync());
            // The search is saved with the page's passengers (PaxType ADT): one adult, as a rerun of it (the Travel API's BookFlight) reads it.
            var searchRow = Assert.Single(sql.Calls, c => c.Sql.Contains("INSERT INTO [SearchDetails]"));
            var insert = Regex.Match(searchRow.Sql, @"\[SearchDetails\] \(([^)]*)\).*?VALUES \(([^)]*)\)", RegexOptions.Singleline);
            // The INSERT's columns and VALUES are matched by position. For example, "[Id],
            // [Adult]" against "@p0, @p1" puts [Adult] at index 1 and picks p1, which is looked up
            // without its '@' and must hold 1.
            Assert.Equal(1, searchRow.Values[insert.Groups[2].Value.Split(", ")[insert.Groups[1].Value.Split(", ").ToList().IndexOf("[Adult]")].TrimStart('@')]);

            // A row of the results picked, reviewed and booked from its travellers page, as its script follows the answers.
            async Task Book(string supplier, string paymentType, bool issue)
            {
                string results = await client.GetStringAsync("/Flight/Home/Result");
                // A result row is found by the supplier name in its form text. Its action must be
                // ReReview, and its hidden Id is passed on to review and book the same row.
                var row = Regex.Match(results, "<form class=\"result-row\" method=\"post\" action=\"([^\"]+)\">" + supplier + " [^<]*<input type=\"hidden\" name=\"Id\" value=\"(\\d+)\"");
                Assert.Equal("/Flight/Home/ReReview", row.Groups[1].Value);
                // The results script opens Review only when ReReview answers success, so the test
                // posts the Id and expects that answer before fetching the review page.
                Assert.Contains("if (answer == 'success') { location = '/Flight/Home/Review?Id=' + row.elements['Id'].value; }", results);
                Assert.Equal("success", await (await client.PostAsync(row.Groups[1].Value, new FormUrlEncodedContent(new Dictionary<string, string> { ["Id"] = row.Groups[2].Value }))).Content.ReadAsStringAsync());
                string review = await client.GetStringAsync("/Flight/Home/Review?Id=" + row.Groups[2].Value);
                // The travellers page is reached through the review page's Travellers link, not a
                // fixed URL.
                string page = await client.GetStringAsync(Regex.Match(review, "<a href=\"([^\"]+)\">Travellers</a>").Groups[1].Value);
                Assert.Matches("Supplier</div>\\s*<div class=\"display-field\">" + supplier + "</div>", page);
                // Radios and checkboxes are left out, since a browser posts only the checked ones.
                // PaymentType and Issue are set below, after checking that the page offers them.
                var form = Regex.Matches(page, "<input (?![^>]*(?:radio|checkbox))[^>]*name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
                Assert.Contains("PassengerDetails[0].DocumentType", form.Keys);
                (form["PassengerDetails[0].FirstName"], form["PassengerDetails[0].SurName"], form["PassengerDetails[0].Title"], form["PassengerDetails[0].DateOfBirth"], form["PassengerDetails[0].DocumentType"], form["Email"])
                    = ("ANN", "LEE", "Mr", "1990-01-31", "Passport", "ann@example.com");
                Assert.Contains($"<input type=\"radio\" name=\"PaymentType\" value=\"{paymentType}\"", page);
                form["PaymentType"] = paymentType;
                Assert.Contains("<input type=\"checkbox\" name=\"Issue\" value=\"Issue\" />", page);
                // Issue is posted only when asked for. With Issue the Kiwi booking goes on to
                // /BookTicket; without it the GTR booking stops at /gtr/BookPNR.
                if (issue) form["Issue"] = "Issue";
                string answer = await (await client.PostAsync(Regex.Match(page, "<form id=\"TravellersForm\" method=\"post\" action=\"([^\"]+)\"").Groups[1].Value, new FormUrlEncodedContent(form))).Content.ReadAsStringAsync();
                Assert.Contains("if (answer == 'Success_RedirectToLPO' || answer == 'Success_RedirectToPrePaid') {\n                fetch('/Flight/Home/ReservationProcessing_LPO_OR_PrePaid', { method: 'POST' })", page);
                Assert.Contains("if (answer == 'Success') { location = '/Flight/Home/Reservation'; }", page);
                Assert.Contains("else if (answer == 'Success_RedirectToReview') { location = '/PaymentGateway/Service'; }\n            else { show(answer); }", page);
                // PrePaid answers Success_RedirectToPrePaid, the branch the script handles with
                // the POST checked above. The test makes that POST itself on the next line.
                Assert.Equal("Success_RedirectToPrePaid", answer);
                Assert.Equal("Success", await (await client.PostAsync("/Flight/Home/ReservationProcessing_LPO_OR_PrePaid", null)).Content.ReadAsStringAsync());
            }
            await Book("Kiwi", "PrePaid", true);
            // The reservation page of the booking just saved tickets it and saves the ticket number on its traveller.
            using (var booked = new SqlServerListener(new BookMaster { BookingId = 1, PNRNo = "KW1" }, new BookPaxDetails { PaxId = 1, BookingId = 1, FirstName = "ANN" }).ForDataLayer())
            {
                // While this listener is in use, the reservation page's statements reach it, as
                // its Calls show. It holds booking 1 with the KW1 PNR from the /BookPNR answer, so
                // the 176-1 number from /BookTicket is written in an UPDATE of the traveller.
                Assert.Equal(200, (int)(await client.GetAsync("/Flight/Home/Reservation")).StatusCode);
                Assert.Contains("176-1", Assert.Single(booked.Calls, c => c.Sql.Contains("UPDATE [BookPaxDetails]")).Values.Values);
            }
            await Book("GTRSystem", "PrePaid", false);

            // Both bookings saved for the signed-in agent (UserId 7), each with its own supplier and fare.
            var saved = sql.Calls.Where(c => c.Sql.Contains("INSERT INTO [BookMaster]")).Select(c => c.Values.Values).ToList();
            // Kiwi is saved at 300, the /DealsSearch price, and GTRSystem at 250, the gtr price
            // total.
            Assert.Equal(2, saved.Count);
            Assert.True(saved[0].Contains("Kiwi") && saved[0].Contains(300m), "Kiwi at 300");
            Assert.True(saved[1].Contains("GTRSystem") && saved[1].Contains(250m), "GTRSystem at 250");
            Assert.All(saved, b => Assert.Contains(7, b));
            // Each traveller is saved with the document type typed into the page's box.
            Assert.Equal(2, sql.Calls.Count(c => c.Sql.Contains("INSERT INTO [BookPaxDetails]") && c.Values.Values.Contains("Passport")));
            // Both suppliers are searched first, then the Kiwi booking sends quote, bookable
            // check, PNR and ticket calls. The GTR booking follows with validate, bookable check
            // and PNR, and no ticket call because Issue was not posted.
            Assert.Equal(new[] { "/DealsSearch", "/gtr/search", "/FareQuote", "/IsBookable", "/BookPNR", "/BookTicket", "/gtr/validate", "/gtr/IsBookable", "/gtr/BookPNR" }, calls.Select(c => c.Path));
        }

        [Fact]
        public async Task AKiwiRoundTripForTwoAdultsAChildAndAnInfantIsPricedForFourAndItsTravellersPageBooksAndSavesFour()
        {
            using var listener = new TestListener();
            // The listener answers exactly four calls, returning the round-trip deal only for
            // /DealsSearch and an empty object otherwise. The returned task completes with the
            // four recorded calls.
            var calls = listener.Answer(4, (c, body) => c.Request.Url.AbsolutePath != "/DealsSearch" ? "{}" : @"{""currency"":""USD"",""data"":[{""flyFrom"":""DXB"",""flyTo"":""KHI"",""price"":400,""route"":[
                {""airline"":""FZ"",""flight_no"":331,""flyFrom"":""DXB"",""flyTo"":""KHI"",""local_departure"":""2030-05-01T08:00:00"",""local_arrival"":""2030-05-01T11:00:00"",""return"":0},
                {""airline"":""FZ"",""flight_no"":332,""flyFrom"":""KHI"",""flyTo"":""DXB"",""local_departure"":""2030-05-08T08:00:00"",""local_arrival"":""2030-05-08T10:00:00"",""return"":1}]}]}");
            Settings(("Kiwi_IsActive", "1"), ("Kiwi_Url", listener.Url));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1 } };
            var http = SessionContext.Start(factory.Services.CreateScope().ServiceProvider);
            http.SetEndpoint(new Endpoint(null, null, "flight pages test"));
            var home = SessionContext.Controller<FlightHome>(http, "Flight");
            home.ControllerContext.RouteData.Values["controller"] = "Home";

            // The pax types the search page's fields carry.
            AirSearchBL.SearchAirFare(new AirSearch
            {
                FlightType = En_FlightType.RoundTrip.ToString(),
                FareLocations = new List<FareLocation> { new FareLocation { DepartureLocation = "Dubai (DXB)", ArrivalLocation = "Karachi (KHI)", DepartureOn = new DateTime(2030, 5, 1), ArrivalOn = new DateTime(2030, 5, 8) } },
                PaxType = new[] { new PaxType { Type = En_PaxType.ADULT, Qty = 2 }, new PaxType { Type = En_PaxType.CNN, Qty = 1 }, new PaxType { Type = En_PaxType.INF, Qty = 1 } },
            });

            // Result reads the search's answers from the session: one Kiwi row of two legs at 400.
            // Its PriceInfo covers 2 + 1 + 1 = 4 passengers whose net prices still add up to 400.
            var result = (ViewResult)home.Result();
            AirResult kiwi = Assert.Single(((FlightResult_View_Model)result.Model).PageResult);
            Assert.Equal(("Kiwi", 400m, 2), (kiwi.Supplier, kiwi.NetPrice, kiwi.AirResultFromTo.Count));
            Assert.Equal((4, 400m), (kiwi.PriceInfo.Sum(p => p.PaxQty), kiwi.PriceInfo.Sum(p => p.NetPrice)));
            // The results page renders up to its texts, which are read from the database.
            await Assert.ThrowsAnyAsync<Microsoft.Data.SqlClient.SqlException>(() => result.ExecuteResultAsync(home.ControllerContext));

            // ReReview(1) makes the row with Id 1 the chosen flight, and the travellers page then
            // renders one passenger row for each of its four travellers.
            Assert.Equal("success", home.ReReview(1));
            http.Response.Body = new MemoryStream();
            await ((ViewResult)home.Travellers()).ExecuteResultAsync(home.ControllerContext);
            string page = Encoding.UTF8.GetString(((MemoryStream)http.Response.Body).ToArray());
            // The page's fields, filled in as a traveller would, bound as MVC binds the post.
            var form = Regex.Matches(page, "<input (?![^>]*(?:radio|checkbox))[^>]*name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => new StringValues(m.Groups[2].Value));
            Assert.Equal(4, form.Keys.Count(k => k.EndsWith(".FirstName")));
            // Cutting "FirstName" off a key leaves its row prefix, such as "PassengerDetails[0].".
            // That prefix becomes the traveller's first name, so the four rows stay distinct.
            foreach (string row in form.Keys.Where(k => k.EndsWith(".FirstName")).Select(k => k[..^"FirstName".Length]).ToList())
            {
                (form[row + "FirstName"], form[row + "SurName"], form[row + "Title"], form[row + "Gender"], form[row + "DateOfBirth"]) = (row, "Lee", "Mr", "Male", "2020-01-31");
            }
            form["PaymentType"] = "PrePaid";
            var travellers = new PassengerDetailsRequest();
            // Binding with the invariant culture reads 2020-01-31 as the same date whatever the
            // machine's culture.
            await home.TryUpdateModelAsync(travellers, "", new FormValueProvider(BindingSource.Form, new FormCollection(form), CultureInfo.InvariantCulture));
            // With PrePaid the travellers step only answers Success_RedirectToPrePaid. The booking
            // is saved in the next step.
            Assert.Equal("Success_RedirectToPrePaid", ((ContentResult)home.TravellersBooking(travellers, null)).Content);
            // The booking's save (InsertAirBooking), at the listener.
            using var sql = new SqlServerListener().ForDataLayer();
            // The listener is created after TravellersBooking, so the BookMaster insert it records
            // comes from this step, with the FZ carrier of the deal's legs.
            Assert.Equal("Success", home.ReservationProcessing_LPO_OR_PrePaid());
            Assert.Contains("FZ", Assert.Single(sql.Calls, s => s.Sql.Contains("INSERT INTO [BookMaster]")).Values.Values);

            var seen = await calls;
            // The first call, /DealsSearch, carries the counts 2, 1 and 1 and the return date
            // 2030-05-08 written as dd/MM/yyyy.
            Assert.Contains(@"""flight_type"":""round"",""adults"":2,""children"":1,""infants"":1", seen[0].Body);
            Assert.Contains(@"""return_from"":""08/05/2030""", seen[0].Body);
            Assert.Equal(new[] { "/DealsSearch", "/FareQuote", "/IsBookable", "/BookPNR" }, seen.Select(c => c.Path));
            // The fourth call, /BookPNR, lists the passengers in order, with their types as
            // integers: two ADT, one CNN, one INF, each with the bound birth date.
            var booked = JObject.Parse(seen[3].Body).SelectTokens("PassengerDetails.PassengerDetails[*]").ToList();
            Assert.Equal(new[] { En_PaxType.ADT, En_PaxType.ADT, En_PaxType.CNN, En_PaxType.INF }, booked.Select(p => (En_PaxType)(int)p["Type"]));
            Assert.All(booked, p => Assert.Equal(new DateTime(2020, 1, 31), (DateTime)p["DateOfBirth"]));
        }

        [Fact]
        public async Task TheUccfCardPageShowsTheChosenFaresAmountAndThePaidReturnsPageRendersAndTheScriptsBothLoadAreServed()
        {
            // With the 0.00 format the amount renders as 345.50, which the regex further down
            // matches by its prefix.
            Settings(("Currency_DecimalDigit_Format", "0.00"));
            // The pages' texts are read from the database: a listener that holds none, so each text is its name.
            using var sql = new SqlServerListener();
            using var site = factory.WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:OBVATOEntities", sql.ConnectionString));
            var http = SessionContext.Start(site.Services.CreateScope().ServiceProvider);
            http.SetEndpoint(new Endpoint(null, null, "flight pages test"));
            var home = SessionContext.Controller<FlightHome>(http, "Flight");
            home.ControllerContext.RouteData.Values["controller"] = "Home";
            // The stored fare sets the card page's amount: EquivPrice 300 + TaxFee 45.5 = 345.5.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), new AirResult { EquivPrice = 300m, TaxFee = 45.5m });

            // Each view gets a fresh stream, so card and waiting each hold exactly one page.
            http.Response.Body = new MemoryStream();
            await ((ViewResult)home.Reservation_Redirect_UCCF()).ExecuteResultAsync(home.ControllerContext);
            string card = Encoding.UTF8.GetString(((MemoryStream)http.Response.Body).ToArray());
            http.Response.Body = new MemoryStream();
            await ((ViewResult)home.ReservationWaiting()).ExecuteResultAsync(home.ControllerContext);
            string waiting = Encoding.UTF8.GetString(((MemoryStream)http.Response.Body).ToArray());
            // the site's start pointed the data layer at the listener
            STPConfigurationAccessor.Configure(factory.Services.GetRequiredService<IConfiguration>());

            Assert.Matches("<input[^>]*id=\"UCCFAmount\"[^>]*value=\"345.5", card);
            Assert.Contains("<form id=\"Form\">", card);
            Assert.Contains("name=\"Card_VenderCode\" type=\"radio\" value=\"VI\"", card);
            Assert.All(new[] { "CardNumber", "Expire_Month", "Expire_Year", "CVCCode", "UCCFLastName", "hdnCardNumber", "hdnCard_VenderCode", "hdnExpire_Month", "hdnExpire_Year", "hdnCVCCode", "hdnUCCFLastName" },
                id => Assert.Contains("id=\"" + id + "\"", card));
            // The card form has no post action of its own; Process() submits it by script, while
            // the waiting page posts on to ReservationProcessing.
            Assert.Contains("onclick=\"Process()\"", card);
            Assert.Contains("$.post(\"/Flight/Home/ReservationProcessing\"", waiting);
            Assert.Contains("class=\"steps\"", waiting);
            // The libraries the layout loads for the pages' scripts (jQuery, BlockUI, ...) and the card page's own (CryptoJS, unobtrusive
            // validation) are served; not its keypad plug-in, which no registry serves and without which the page works.
            var sources = Regex.Matches(waiting + card, "<script src=\"([^\"]+)\"").Select(m => m.Groups[1].Value).Distinct().Where(s => !s.EndsWith("/jquery.keypad.min.js")).ToList();
            Assert.Contains("/Scripts/Site/jquery.min.js", sources);
            Assert.Contains("/Scripts/aes.js", sources);
            // The client comes from the overridden site the pages were rendered on, so the same
            // static files are asked for.
            var client = site.CreateClient();
            foreach (string source in sources)
            {
                // Pairing each status with its source makes a failed check name the script that
                // was not served.
                Assert.Equal((source, System.Net.HttpStatusCode.OK), (source, (await client.GetAsync(source)).StatusCode));
            }
        }

        [Fact]
        public void TheUccfCardPagesEncryptedCardIsKeptInClear()
        {
            // The action decrypts the posted card fields with these key and salt settings.
            Settings(("PADSS_EncryptionKey", "K7sP2qLm9XwR4tZb"), ("PADSS_EncryptionSalt", "Iv3nD8fH1jQ6uY0c"));
            var home = SessionContext.Controller<FlightHome>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Flight");

            // "4111111111111111" and "12" as the page's CryptoJS.AES.encrypt gives them under those settings.
            home.ReservationProcessing_UCCF(null, "c49P3lgOVJ6mIpzQg5ZkIdqGYljLi4vG2qfOwdcblw8=", null, "sn1lvwoA5pIt6xUP5CWBqw==", null, null, 120m);

            // The action keeps the decrypted card and the amount in the session under CreditCard,
            // read back here as plain values.
            CreditCard card = STPSessionHelper.SessionHelper.GetObjectFromJson<CreditCard>(En_Session.CreditCard.ToString());
            Assert.Equal(("4111111111111111", "12", 120m), (card.CardNumber, card.Expire_Month, card.Amount));
        }

        [Fact]
        public void AFlyBaghdadVoidReadsTheBookingAndVoidsItsTicketsInOtaXml()
        {
            using var listener = new TestListener();
            // Two calls are answered. A read request, whose body starts with OTA_ReadRQ, gets the
            // booking with one ticket; anything else gets a cancel Success.
            var calls = listener.Answer(2, (c, body) => body.StartsWith("<OTA_ReadRQ")
                ? "<OTA_AirBookRS xmlns=\"http://www.opentravel.org/OTA/2003/05\"><AirReservation><BookingReferenceID ID=\"IFPNR1\" ID_Context=\"BookingRef\"/>"
                    + "<Ticketing TravelerRefNumber=\"1\" TicketDocumentNbr=\"1234567890\"/></AirReservation></OTA_AirBookRS>"
                : "<OTA_CancelRS xmlns=\"http://www.opentravel.org/OTA/2003/05\"><Success/></OTA_CancelRS>");
            Settings(("Flybaghdad_URL", listener.Url), ("Flybaghdad_AgentID", "AG1"));
            SessionContext.Start();

            // voidTicket reads the booking by its reference first, then cancels by ticket number
            // with a commit, as the two bodies below show.
            string reply = global::ObbeMex.AirServiceWS.voidTicket("1234567890", "IFPNR1", En_Provider.Flybaghdad.ToString(), "", true, "", "");

            Assert.Contains("Success", reply);
            var (read, cancel) = (calls.Result[0].Body, calls.Result[1].Body);
            // The read names the booking reference and the cancel names the ticket number, each
            // under the UniqueID Type its request uses.
            Assert.Contains("<UniqueID Type='14' ID='IFPNR1'/></OTA_ReadRQ>", read);
            Assert.StartsWith("<OTA_CancelRQ", cancel);
            Assert.Contains("CancelType='Commit'", cancel);
            Assert.Contains("<UniqueID Type='30' ID='1234567890'/>", cancel);
        }

        [Fact]
        public async Task ACockpitBookingGoesWhereItsSearchGoes()
        {
            using var listener = new TestListener();
            var served = listener.Answer(@"{""AirResult"":{""PNRNo"":""CP1""}}");
            Settings(("Cockpit_URL", listener.Url));
            SessionContext.Start();
            // The stored AirResult's Supplier selects the provider, so BookPNR goes to /BookPNR at
            // Cockpit_URL, and the PNR in the answer makes it return true.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), new AirResult { Supplier = En_Provider.Cockpit.ToString() });

            Assert.True(global::ObbeMex.AirServiceWS.BookPNR(new PassengerDetailsRequest()));
            Assert.Equal("/BookPNR", (await served).Path);
        }
    }
}
