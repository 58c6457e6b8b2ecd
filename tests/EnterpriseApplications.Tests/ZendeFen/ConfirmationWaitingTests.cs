/*
 * Tests the steps around payment for insurance, visa, meet-and-greet, hotel and flight bookings.
 * One test drives a whole insurance booking over HTTP: the portal database is a SqlServerListener,
 * and the insurers and payment gateway share one TestListener. The other tests build controllers
 * by hand on a started site's session and fill the session with what earlier steps would have
 * stored. They then call Travellers, the payment controller's Service and ConfirmationWaiting, and
 * the area's ConfirmationWaiting in the order a browser would. Settings, OBVATOStaticData and
 * SabreStaticData are overwritten per test, hence the shared collection.
 */
using System.Globalization;
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Routing;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Primitives;
using System.Text.Json;
using System.Text.RegularExpressions;
using TalviNex;
using TalviNex.Insurance;
using Xunit;
using ZendeFen.Controllers;
using ZendeFen.Data;
using ZendeFen.Models;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;
using InsuranceHome = ZendeFen.Areas.Insurance.Controllers.HomeController;
using SessionHelper = STPSessionHelper.SessionHelper;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The insurance booking from its search page through its quotes, payment and save (over HTTP, the portal database at a SQL Server listener), and the insurance, visa and meet-and-greet bookings from the payment return (ConfirmationWaiting) on a request of the started site (a session, no database).</summary>
    [Collection("ZentaVik static state")]
    public class ConfirmationWaitingTests : HostedSiteTests
    {
        public ConfirmationWaitingTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        /// <summary>
        /// Builds a controller whose route values name the given area, the Home controller and the
        /// given action. Its response body is a MemoryStream and its request is to
        /// /PaymentGateway/Service on localhost. Passing an existing http context keeps that
        /// context's session, which is how several controllers in one test share state. Without
        /// one, a fresh session from a new scope is used.
        /// </summary>
        private T Controller<T>(string area, out ActionContext action, HttpContext http = null, string actionName = "ConfirmationWaiting") where T : Controller, new()
        {
            http ??= SessionContext.Start(factory.Services.CreateScope().ServiceProvider);
            // Rendered views write into this stream; the visa test rewinds it to read the HTML.
            http.Response.Body = new MemoryStream();
            (http.Request.Scheme, http.Request.Host, http.Request.Path) = ("http", new HostString("localhost"), "/PaymentGateway/Service");
            // The route data and the action descriptor carry the same values, so view lookup and
            // generated URLs resolve within the given area.
            var values = new Dictionary<string, string> { { "area", area }, { "controller", "Home" }, { "action", actionName } };
            var route = new RouteData();
            foreach (var v in values) route.Values[v.Key] = v.Value;
            action = new ActionContext(http, route, new ControllerActionDescriptor { RouteValues = values });
            return new T { ControllerContext = new ControllerContext(action) };
        }

        /// <summary>
        /// What a travellers page posts (insurance Travellers.cshtml, with birth dates; meet and greet _TravellersPaxDetails,
        /// without): a row per traveller, e-mail, phone and a card payment, no gateway field; bound as MVC binds it.
        /// </summary>
        private static async Task<(TModel Model, FormCollection Form)> TravellersForm<TModel>(Controller home, bool birthDates, params string[] firstNames) where TModel : class, new()
        {
            // Field names follow MVC's indexed form PassengerDetails[i].Field, so binding with an
            // empty prefix fills a list with one entry per first name. Every traveller gets the
            // title Mr and the surname Lee.
            var fields = new Dictionary<string, StringValues> { ["Email"] = "a@example.com", ["Phone_PhoneNumber"] = "5550100", ["PaymentType"] = "CreditCard" };
            for (int i = 0; i < firstNames.Length; i++)
            {
                (fields[$"PassengerDetails[{i}].Title"], fields[$"PassengerDetails[{i}].FirstName"], fields[$"PassengerDetails[{i}].SurName"]) = ("Mr", firstNames[i], "Lee");
                if (birthDates) fields[$"PassengerDetails[{i}].DateOfBirth"] = "1990-01-01";
            }
            var form = new FormCollection(fields);
            var model = new TModel();
            // The invariant culture makes "1990-01-01" bind as a date on any machine. The bool
            // result is ignored, so a field that fails to bind leaves its property at the default.
            await home.TryUpdateModelAsync(model, "", new FormValueProvider(BindingSource.Form, form, CultureInfo.InvariantCulture));
            return (model, form);
        }

        [Theory]
        // AXA, the first active insurer, quotes and issues.
        [InlineData("AXA,AIG", false)]
        // GIG's own branch chooses its quote, and its policy is issued in steps.
        [InlineData("GIG", false)]
        // A travel consultant (TAC) signed in: the booking is saved with the agent's UserId and takes the group's branch.
        [InlineData("AIG", true)]
        public async Task AQuoteChosenOnTheQuotationPageIsPaidAtTelrAndItsPolicyIssuedAtTheQuotingInsurerAndBookedForBothTravellers(string insurers, bool agent)
        {
            // Each case is defined by two parameters. insurers is the comma-separated list of
            // active insurers, and its first entry must quote and issue. agent signs a travel
            // consultant in before the search.
            using var listener = new TestListener();
            string url = listener.Url, insurer = insurers.Split(',')[0];
            // One listener answers for every insurer and the gateway. Insurer calls are told apart
            // by path, since each insurer's URL is the listener plus its name. Gateway calls are
            // told apart by whether the body creates an order or checks one. The count is the
            // number of calls the flow must make: seven when the first insurer is the one that
            // issues in steps, four otherwise.
            var calls = listener.Answer(insurer == "GIG" ? 7 : 4, (call, body) => call.Request.Url.AbsolutePath.EndsWith("/GetQuotation")
                    ? @"[{""ProductName"":""TravelSmart"",""BasePrice"":50,""OriginalBasePrice"":50,""Duration"":""10""},{""ProductName"":""Schengen"",""BasePrice"":30,""OriginalBasePrice"":30,""Duration"":""10""}]"
                : call.Request.Url.AbsolutePath.EndsWith("/GetQuotes") ? @"{""Quote_Id"":""Q1""}"
                : call.Request.Url.AbsolutePath != "/order.json" ? "{}"
                : body.Contains("\"create\"") ? $"{{\"method\":\"create\",\"order\":{{\"ref\":\"R1\",\"url\":\"{url}pay?o=R1\"}}}}"
                : @"{""method"":""check"",""order"":{""ref"":""R1"",""status"":{""code"":""3""}}}", "application/json");
            // Each listed insurer gets _IsActive set to 1 and a URL under the listener. The
            // remaining pairs switch on the B2C and TC channels, set the currency and decimal
            // format, and point the gateway at the listener's order.json.
            Settings(insurers.Split(',').SelectMany(i => new[] { (i + "_IsActive", "1"), (i + "_URL", url + i) }).Concat(new[] { ("B2C_IsActive", "1"), ("TC_IsActive", "1"), ("Currency_Default", "USD"), ("PaymentGateway_Provider", "telr"),
                ("Telr_URL", url + "order.json"), ("Telr_StoreId", "1"), ("Currency_DecimalDigit_Format", "0.00") }).ToArray());
            (OBVATOStaticData.IsInitialized, SabreStaticData.SABRE_LOGINDETAILS) = (true, SabreStaticData.SABRE_LOGINDETAILS ?? new WS_Details());
            // PG_Provider picks the gateway, because the travellers post names none.
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new() { LanguageId = 1, CityLangId = 1, PG_Provider = "telr" } };
            // The portal database: a travel consultant who may book insurance (the listener answers the walk-in group's rights with it too) and the saved search.
            var identity = new CoreIdentityUser { Id = Guid.NewGuid().ToString(), UserName = "ann", NormalizedUserName = "ANN", SecurityStamp = "s", IsApproved = true };
            // Hashed with Identity's own PasswordHasher, so the login post below can verify
            // "Pass-1234" against it.
            identity.PasswordHash = new PasswordHasher<CoreIdentityUser>().HashPassword(identity, "Pass-1234");
            // Every departure date of saved search 1 matches the departure date typed into the
            // search form below.
            var day = new DateTime(2027, 1, 10);
            using var sql = new SqlServerListener(identity, new User { UserId = 7, UserGroupid = 3, CreatedOn = DateTime.Today },
                new UserGroup { Usergroupid = 3, GroupType = "TAC", InsuranceBook = true }, new vw_Users { UserId = 7, UserUniqueId = Guid.Parse(identity.Id), UserName = "ann", CorporateId = 5, GroupType = "TAC" },
                new Corporate { CorporateId = 5 }, new vw_Corporate { CorporateId = 5, CompanyName = "Acme" },
                new IdentityRole { Id = "r1", Name = "WLK", NormalizedName = "WLK" }, new UserTypes { UserTypeId = 5, UserTypeName = "WLK" },
                new SearchDetails { SearchId = 1, DepartureDate1 = day, DepartureDate2 = day, DepartureDate3 = day, DepartureDate4 = day, DepartureDate5 = day, DepartureDate6 = day });
            // Both connection strings point at the same listener, so portal data and the identity
            // store come from one set of rows and its Calls record every statement.
            using var site = factory.WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:OBVATOEntities", sql.ConnectionString).UseSetting("ConnectionStrings:ApplicationServices", sql.ConnectionString));
            var client = site.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            using (var scope = site.Services.CreateScope())
            {
                // Both contexts' design-time models are handed to the listener before the first
                // request is sent.
                sql.Models.Add(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().GetService<IDesignTimeModel>().Model);
                sql.Models.Add(scope.ServiceProvider.GetRequiredService<RENLERIXContext>().GetService<IDesignTimeModel>().Model);
            }
            // Post returns the body as text, so each step's answer, whether "Success", a price or
            // a redirect path, can be compared directly.
            async Task<string> Post(string action, IEnumerable<KeyValuePair<string, string>> fields) => await (await client.PostAsync(action, new FormUrlEncodedContent(fields))).Content.ReadAsStringAsync();
            if (agent)
            {
                // A successful login answers a redirect to "/". It is read from Location because
                // auto-redirect is off.
                Assert.Equal("/", (await client.PostAsync("/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["UserName"] = "ann", ["Password"] = "Pass-1234" }))).Headers.Location.OriginalString);
            }

            // The search page's fields with the dates typed in, then the first quote's Select (its product and base price).
            string search = await client.GetStringAsync("/Insurance/Search/Index?ResidenceCountry=AE&DestinationCountry=GB&ADT=2&CHD=0&SEN=0");
            // Copies every named, valued input except checkboxes, as a browser would submit them.
            // The pattern expects name before value inside a tag, so an input written value-first
            // would be missed.
            var fields = Regex.Matches(search, "<input (?![^>]*checkbox)[^>]*name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            (fields["DepartureDate"], fields["ReturnDate"]) = ("2027-01-10", "2027-01-20");
            Assert.Equal("Success", await Post("/Insurance/Home/Search", fields));
            string quotes = await client.GetStringAsync("/Insurance/Home/Quotation");
            // Only the inputs of the first form are taken, which belongs to the first product in
            // the supplier's reply: TravelSmart at 50.
            var select = Regex.Matches(quotes.Substring(0, quotes.IndexOf("</form>")), "name=\"(\\w+)\" value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            Assert.Equal("TravelSmart", select["selectedProduct"]);
            // GetPrice answers the chosen base price in the two-decimal format set above.
            Assert.Equal("50.00", await Post("/Insurance/Home/GetPrice", select));
            // The travellers page's own fields, which name no gateway: the portal's PG_Provider takes the payment.
            string page = await client.GetStringAsync("/Insurance/Home/Travellers");
            var travellers = new Dictionary<string, string> { ["Email"] = "a@example.com", ["Phone_PhoneNumber"] = "5550100", ["PaymentType"] = "CreditCard" };
            foreach (var (name, i) in new[] { ("Ann", 0), ("Bob", 1) })
            {
                (travellers[$"PassengerDetails[{i}].Title"], travellers[$"PassengerDetails[{i}].FirstName"], travellers[$"PassengerDetails[{i}].SurName"], travellers[$"PassengerDetails[{i}].DateOfBirth"]) = ("Mr", name, "Lee", "1990-01-01");
            }
            // Every field the post sends must appear on the rendered page, so the test fails if
            // the page drops one the post relies on.
            Assert.All(travellers.Keys, name => Assert.Contains($"name=\"{name}\"", page));
            // The chain runs as follows. The travellers post answers text containing
            // /PaymentGateway/Service. Service redirects to the payment URL from the gateway's
            // create reply. The gateway's return redirects to the area's waiting page, which must
            // then answer 200.
            Assert.Contains("/PaymentGateway/Service", await Post("/Insurance/Home/Travellers", travellers));
            Assert.Equal(url + "pay?o=R1", (await client.GetAsync("/PaymentGateway/Service")).Headers.Location.OriginalString);
            Assert.Equal("/Insurance/Home/ConfirmationWaiting", (await client.GetAsync("/PaymentGateway/ConfirmationWaiting")).Headers.Location.OriginalString);
            Assert.Equal(200, (int)(await client.GetAsync("/Insurance/Home/ConfirmationWaiting")).StatusCode);
            // Requests through the custom host left STPConfigurationAccessor pointing at that
            // host's configuration, so it is pointed back at the shared factory's for later tests.
            STPConfigurationAccessor.Configure(factory.Services.GetRequiredService<IConfiguration>());

            // The ten-second bound makes a missing call fail the test instead of waiting forever.
            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            // The quotation is the first call, so the second is the order create, asked for the
            // 50.00 price with no fee added.
            Assert.Contains("\"amount\":50.00", seen[1].Body);
            var issued = seen.Single(c => c.Path == (insurer == "GIG" ? "/GIG/Policy" : $"/{insurer}/IssuePolicy"));
            // The travellers typed "Ann" and "Bob"; the issue request carries them in upper case.
            Assert.Contains("\"FirstName\":\"ANN\"", issued.Body);
            Assert.Contains("\"FirstName\":\"BOB\"", issued.Body);
            // The booking saved with its insurer, the signed-in agent (if any) and both travellers.
            var saved = sql.Calls.Single(c => c.Sql.Contains("INSERT INTO [BookMaster]"));
            // Splits the INSERT's column list so each column's parameter name can be looked up as
            // "p" plus its position.
            var columns = Regex.Match(saved.Sql, @"\[BookMaster\] \(([^)]*)\)").Groups[1].Value.Split(", ").ToList();
            // A booking made without an agent has no UserId. The as int? cast turns a missing,
            // null or DBNull value into null.
            Assert.Equal((insurer, agent ? 7 : null), (saved.Values["p" + columns.IndexOf("[Supplier]")], saved.Values["p" + columns.IndexOf("[UserId]")] as int?));
            Assert.Contains(sql.Calls, c => c.Sql.Contains("INSERT INTO [BookPaxDetails]") && c.Values.Values.Contains("ANN"));
            // The first traveller goes to BookPaxDetails and the second to BookTROtherPaxDetails.
            Assert.Contains(sql.Calls, c => c.Sql.Contains("INSERT INTO [BookTROtherPaxDetails]") && c.Values.Values.Contains("BOB"));
            // The agent's group (UserGroup) takes the trip-planner push, which looks the new booking (the listener's first, 1) up by its id.
            if (agent) Assert.Equal(1, sql.Calls.Single(c => c.Sql.Contains("FROM [BookMaster]")).Values["bookingId"]);
        }

        [Fact]
        public async Task AVisasSuccessfulReturnWaitsOnThePageThatBooksIt()
        {
            Settings();
            var home = Controller<global::ZendeFen.Areas.Visa.Controllers.HomeController>("Visa", out var action);
            SessionHelper.SetObjectAsJson(En_Session.Visa_Search_RQ.ToString(), new global::TalviNex.Visa.Visa_Search_RQ { SearchId = 5 });
            SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), new global::TalviNex.Visa.PassengerDetailsRequest { PaymentType = En_PaymentType.CreditCard });
            // PaymentSuccess in TempData is what the waiting page writes into its post; the
            // assertion below expects it as 'True'.
            home.TempData["PaymentSuccess"] = true;

            // The result is executed rather than inspected, so the page's script can be read from
            // the rendered HTML.
            await home.ConfirmationWaiting().ExecuteResultAsync(action);
            action.HttpContext.Response.Body.Position = 0;
            string html = new StreamReader(action.HttpContext.Response.Body).ReadToEnd();

            Assert.Contains("$.post(\"/Visa/Home/ConfirmationProcessing\", { PaymentSuccess: 'True', paymentType: 'CreditCard' }", html);
            Assert.Contains("window.location = \"/Visa/Home/Confirmation\"", html);
            // The page's post books the visa (VisaServiceBL.InsertBooking) up to SQL Server, which is not here.
            Assert.StartsWith("A network-related", home.ConfirmationProcessing("True", "CreditCard"));
        }

        [Theory]
        [InlineData("AIG", 8 * 366, "SuccessPaymentGateWayUrl")]
        [InlineData("AIG", 30, "Ins.Error.MinYoungerAge")]
        // GIG's minimum (3) is in years.
        [InlineData("GIG", 8 * 366, "SuccessPaymentGateWayUrl")]
        [InlineData("GIG", 366, "Ins.Error.GIGChildAge")]
        // With both active, GIG's minimum is the one in force.
        [InlineData("AIG,GIG", 8 * 366, "SuccessPaymentGateWayUrl")]
        [InlineData("AIG,GIG", 30, "Ins.Error.GIGChildAge")]
        [InlineData("AIG,GIG", 366, "Ins.Error.GIGChildAge")]
        public async Task AChildIsHeldToTheActiveInsurersMinimumAIGsInDaysAndGIGsInYears(string insurers, int daysOld, string answer)
        {
            // Only the named insurers are active, and the gateway is set so a passing case answers
            // the gateway URL key.
            Settings(insurers.Split(',').Select(i => (i + "_IsActive", "1")).Append(("PaymentGateway_Provider", "telr")).ToArray());
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<global::MELTAFEN.Models.vw_PortalSettings> { new() { LanguageId = 1, CityLangId = 1, PG_Provider = "telr" } };
            // The refusal's text is read from the database: a listener that holds none, so the text is its name.
            using var sql = new SqlServerListener();
            using var site = factory.WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:OBVATOEntities", sql.ConnectionString));
            // Built as the Travellers action on a session from the host whose database is the
            // empty listener.
            var home = Controller<InsuranceHome>("Insurance", out _, SessionContext.Start(site.Services.CreateScope().ServiceProvider), "Travellers");
            // One adult and one child, priced 60. The second traveller's birth date is overwritten
            // below with the tested age.
            SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), new Ins_Search_RQ { NumberOfAdult = 1, NumberOfChildren = 1, SelectedProduct = new() { NetPrice = 60m } });
            var (travellers, form) = await TravellersForm<PassengerDetailsRequest>(home, true, "Ann", "Tim");
            // Worked ages: 8 × 366 = 2928 days is over eight years and passes every case. 30 days
            // fails under either insurer. 366 days, just over one year, fails wherever the
            // three-year minimum applies.
            travellers.PassengerDetails[1].DateOfBirth = DateTime.Today.AddDays(-daysOld);

            var result = Assert.IsType<JsonResult>(home.Travellers(travellers, form));
            // the site's start pointed the data layer at the listener
            STPConfigurationAccessor.Configure(factory.Services.GetRequiredService<IConfiguration>());
            // The JSON value is serialized and searched for the answer as a quoted string, whether
            // that is the gateway URL key or a refusal's name.
            Assert.Contains($"\"{answer}\"", JsonSerializer.Serialize(result.Value));
        }

        [Fact]
        public void AFlightsCyberSourceReturnGoesToItsWaitingPageWithThePaidAnswer()
        {
            // The secret "k1" also signs the answer built below, so the receipt's signature check
            // passes.
            Settings(("CyberSource_SecretKey", "k1"));
            var cyberSource = Controller<CyberSourceController>("", out var action, actionName: "Receipt");
            // Where the hand-off sends a flight's return, and CyberSource's signed ACCEPT posted there.
            cyberSource.TempData["CyberSourceRedirect"] = "/Flight/Home/ReservationWaiting";
            // The signed ACCEPT fields are copied into the request's form, where Receipt reads
            // them.
            action.HttpContext.Request.Form = new FormCollection(HotelAndVisaPagesTests.CyberSourceAnswer("ACCEPT", "k1").ToDictionary(f => f.Key, f => new StringValues(f.Value)));

            // Receipt turns the kept redirect into an action and an area rather than returning the
            // raw URL.
            var waiting = Assert.IsType<RedirectToActionResult>(cyberSource.Receipt());
            Assert.Equal(("ReservationWaiting", "Flight"), (waiting.ActionName, (string)waiting.RouteValues["area"]));
            // What the waiting page posts to ReservationProcessing (@TempData["PaymentSuccess"]).
            Assert.Equal("True", Convert.ToString(cyberSource.TempData["PaymentSuccess"]));
        }

        [Fact]
        public async Task AChosenMeetGreetOfferIsPaidAtItsTotalWithTheGatewaysFeeAndConfirmedAtTheSupplier()
        {
            using var supplier = new TestListener();
            // One listener answers for the supplier and the gateway. /ConfirmBooking gets the
            // supplier's confirmation, a body that creates an order gets the order with its
            // payment URL, and any other call gets the check answer. The three expected calls are
            // create, check and confirm.
            var calls = supplier.Answer(3, (call, body) => call.Request.Url.AbsolutePath == "/ConfirmBooking" ? "{\"BookingReferenceId\":\"MG7\",\"ConfirmStatus\":true}"
                : body.Contains("\"create\"") ? $"{{\"method\":\"create\",\"order\":{{\"ref\":\"R1\",\"url\":\"{supplier.Url}pay?o=R1\"}}}}"
                : @"{""method"":""check"",""order"":{""ref"":""R1"",""status"":{""code"":""3""}}}", "application/json");
            // "telr:2" gives the gateway a 2% fee, which applies here because the portal settings
            // turn on the meet-and-greet payment fee.
            Settings(("MeetGreet_URL", supplier.Url), ("PaymentGateway_Provider", "telr:2"), ("Telr_URL", supplier.Url + "order.json"), ("Telr_StoreId", "1"), ("Currency_DecimalDigit_Format", "0.00"));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<global::MELTAFEN.Models.vw_PortalSettings> { new() { LanguageId = 1, CityLangId = 1, MNG_Is_PaymentFee_Apply = true, PG_Provider = "telr" } };
            SabreStaticData.SABRE_LOGINDETAILS ??= new global::MELTAFEN.Models.WS_Details();
            var home = Controller<global::ZendeFen.Areas.MeetGreet.Controllers.HomeController>("MeetGreet", out var action);
            SessionHelper.SetObjectAsJson(En_Session.MeetGreet_Search_RQ.ToString(), new global::TalviNex.MeetGreet.MeetGreet_Search_RQ { SearchId = 7, Origin = "London, LHR" });
            // Two offers are stored and only A1 is chosen. Its TotalBasePrice of 44 is the
            // original 40 plus the service fee of 4.
            SessionHelper.SetObjectAsJson(En_Session.MeetGreet_Search_Result.ToString(), new List<global::TalviNex.MeetGreet.MeetGreet_Search_Result>
            {
                new() { ProductCode = "A1", ProductName = "Arrival VIP", OriginalTotalBasePrise = 40m, TotalBasePrice = 44m, ServiceFee = 4m },
                new() { ProductCode = "B2", ProductName = "Departure", TotalBasePrice = 30m }
            });

            Assert.Equal("Travellers", Assert.IsType<RedirectToActionResult>(home.SelectProduct("A1")).ActionName);
            var (travellers, form) = await TravellersForm<global::TalviNex.MeetGreet.PassengerDetailsRequest>(home, false, "Ann");
            home.Travellers(travellers, form);
            // The gateway parameters hold the total of 44 before the gateway fee. Service adds the
            // fee when it asks the gateway: 44 × 1.02 = 44.88.
            Assert.Equal(44m, Convert.ToDecimal(SessionHelper.GetObjectFromJson<Dictionary<string, object>>("pg_parameters")["nettotal"]));
            // Service redirects to the gateway. A second payment controller on the same context
            // handles the return and sends it to the area's waiting page.
            Assert.IsType<RedirectResult>(SessionContext.Controller<PaymentGatewayController>(action.HttpContext, null).Service());
            var back = Assert.IsType<RedirectToActionResult>(SessionContext.Controller<PaymentGatewayController>(action.HttpContext, null).ConfirmationWaiting());
            Assert.Equal(("ConfirmationWaiting", "MeetGreet"), (back.ActionName, (string)back.RouteValues["area"]));

            // The waiting page confirms at the supplier, and a ViewResult means the booking went
            // through.
            Assert.IsType<ViewResult>(home.ConfirmationWaiting());

            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            // Telr is asked for the price and its 2% fee; the booking carries the fee once.
            Assert.Contains("\"amount\":44.88", seen[0].Body);
            Assert.Equal("/ConfirmBooking", seen[2].Path);
            Assert.Contains("\"ProductCode\":\"A1\"", seen[2].Body);
            // Selected_NetTotal of 44.88 shows the fee was added once. B2 never appears because
            // only the chosen offer is sent.
            Assert.Contains("\"Selected_NetTotal\":44.88", seen[2].Body);
            Assert.DoesNotContain("\"B2\"", seen[2].Body);
        }

        [Fact]
        public async Task AConfirmationWaitingWithoutAPaidAnswerGoesBackToTheTravellersPageAndOnlyANonCardBookingIsBooked()
        {
            using var supplier = new TestListener();
            // A single "{}" reply for a single call: issuing the insurance policy is the only
            // supplier call expected.
            var call = supplier.Answer("{}", "application/json");
            // Every supplier URL points at this listener. If an area wrongly called its supplier,
            // that call would be the one captured and the path check at the end would fail.
            Settings(("AXA_URL", supplier.Url + "axa"), ("MeetGreet_URL", supplier.Url), ("ViaCom_URL", supplier.Url));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<global::MELTAFEN.Models.vw_PortalSettings> { new() { LanguageId = 1, CityLangId = 1 } };
            SabreStaticData.SABRE_LOGINDETAILS ??= new global::MELTAFEN.Models.WS_Details();
            var insurance = Controller<InsuranceHome>("Insurance", out var action);
            var http = action.HttpContext;
            // The session holds card bookings for insurance, meet-and-greet and hotel, with no
            // payment answer anywhere.
            SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), new Ins_Search_RQ { Supplier = "AXA", NumberOfAdult = 1, SelectedProduct = new() { NetPrice = 60m } });
            SessionHelper.SetObjectAsJson(En_Session.PassengerDetailRequest.ToString(), new PassengerDetailsRequest { PaymentType = En_PaymentType.CreditCard, PassengerDetails = new() { new() { FirstName = "Ann" } } });
            SessionHelper.SetObjectAsJson(En_Session.ObjectMeetGreet_Search_RQ.ToString(), new global::TalviNex.MeetGreet.MeetGreet_Search_RQ { SearchId = 7 });
            SessionHelper.SetObjectAsJson(En_Session.MeetGreet_PassengerDetailsRequest.ToString(), new global::TalviNex.MeetGreet.PassengerDetailsRequest { PaymentType = En_PaymentType.CreditCard });
            SessionHelper.SetObjectAsJson(En_Session.hotelSearch.ToString(), new global::TalviNex.Hotel.Hotel_Search_RQ { CurrentServiceCode = "ViaCom" });
            SessionHelper.SetObjectAsJson(En_Session.guestBookingModel.ToString(), new global::TalviNex.Hotel.PassengerDetailsRequest { PaymentType = En_PaymentType.CreditCard });

            // Opened with no payment made: each card booking goes back to its travellers (guests) page.
            Assert.Equal("Travellers", Assert.IsType<RedirectToActionResult>(insurance.ConfirmationWaiting()).ActionName);
            Assert.Equal("Travellers", Assert.IsType<RedirectToActionResult>(Controller<global::ZendeFen.Areas.MeetGreet.Controllers.HomeController>("MeetGreet", out _, http).ConfirmationWaiting()).ActionName);
            Assert.Equal("Guests", Assert.IsType<RedirectToActionResult>(Controller<global::ZendeFen.Areas.Hotel.Controllers.HomeController>("Hotel", out _, http).ConfirmationWaiting()).ActionName);
            // A booking paid otherwise is issued at its insurer: the first call any supplier gets.
            SessionHelper.SetObjectAsJson(En_Session.PassengerDetailRequest.ToString(), new PassengerDetailsRequest { PaymentType = En_PaymentType.PayAtAgency, PassengerDetails = new() { new() { FirstName = "Ann" } } });
            // PayAtAgency needs no gateway answer, so the page issues the policy straight away.
            Assert.IsType<ViewResult>(Controller<InsuranceHome>("Insurance", out _, http).ConfirmationWaiting());

            Assert.Equal("/axa/IssuePolicy", (await call.WaitAsync(TimeSpan.FromSeconds(10))).Path);
        }

        [Fact]
        public async Task ADeclinedPaymentTakesTheGatewaysFeeBackOffSoTheRetryIsAskedThePriceAndTheFeeOnce()
        {
            using var gateway = new TestListener();
            // Four calls in order: the first checkout, the retry's checkout, the meet-and-greet
            // order create and its check. A body with INITIATE_CHECKOUT gets a session and the
            // success indicator "OK1", and the check answer is declined.
            var calls = gateway.Answer(4, (call, body) => body.Contains("INITIATE_CHECKOUT") ? @"{""session"":{""id"":""S1""},""successIndicator"":""OK1""}"
                : body.Contains("\"create\"") ? $"{{\"method\":\"create\",\"order\":{{\"ref\":\"R1\",\"url\":\"{gateway.Url}pay?o=R1\"}}}}"
                : @"{""method"":""check"",""order"":{""ref"":""R1"",""status"":{""code"":""-2"",""text"":""Declined""}}}", "application/json");
            // Both gateways take a 2% fee. The portal setting picks the first one, and the test
            // switches to the second later.
            Settings(("PaymentGateway_Provider", "mpgs:2,telr:2"), ("MPGS_URL", gateway.Url.TrimEnd('/')), ("MPGS_MerchantId", "M1"), ("Telr_URL", gateway.Url + "order.json"), ("Telr_StoreId", "1"), ("Currency_DecimalDigit_Format", "0.00"));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<global::MELTAFEN.Models.vw_PortalSettings> { new() { LanguageId = 1, CityLangId = 1, PG_Provider = "mpgs", Ins_Is_PaymentFee_Apply = true, MNG_Is_PaymentFee_Apply = true } };
            SabreStaticData.SABRE_LOGINDETAILS ??= new global::MELTAFEN.Models.WS_Details();
            var home = Controller<InsuranceHome>("Insurance", out var action);
            var http = action.HttpContext;
            SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), new Ins_Search_RQ { NumberOfAdult = 1, SelectedProduct = new() { NetPrice = 160m } });
            var (travellers, form) = await TravellersForm<PassengerDetailsRequest>(home, true, "Ann");

            // A 160 policy at MPGS (2%), declined: the checkout's successIndicator does not come back.
            home.Travellers(travellers, form);
            // Service renders the gateway's checkout view after opening a checkout for 160 × 1.02
            // = 163.2.
            Assert.Equal("MPGS", Assert.IsType<ViewResult>(SessionContext.Controller<PaymentGatewayController>(http, null).Service()).ViewName);
            // A resultIndicator other than "OK1" is a decline. The query string is cleared
            // afterwards so later calls are not read as returns.
            http.Request.QueryString = new QueryString("?resultIndicator=NO");
            Assert.Equal("Travellers", Assert.IsType<RedirectToActionResult>(SessionContext.Controller<PaymentGatewayController>(http, null).ConfirmationWaiting()).ActionName);
            http.Request.QueryString = QueryString.Empty;
            // After the decline the stored price is back at 160, so the retry below adds the fee
            // to the base price once more.
            Assert.Equal(160m, SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString()).SelectedProduct.NetPrice);
            // The retry from the travellers page.
            home.Travellers(travellers, form);
            SessionContext.Controller<PaymentGatewayController>(http, null).Service();
            // A meet and greet declined at Telr: the fee comes off the booking it went onto.
            OBVATOStaticData.ST_PORTAL_SETTINGS[0].PG_Provider = "telr";
            // The request is stored under MeetGreet_Search_RQ with a total of 44 before fee. The
            // totals checked below are read from ObjectMeetGreet_Search_RQ, where the travellers
            // step and Service leave it.
            SessionHelper.SetObjectAsJson(En_Session.MeetGreet_Search_RQ.ToString(), new global::TalviNex.MeetGreet.MeetGreet_Search_RQ { SearchId = 7, Selected_NetTotal = 44m });
            var meetGreet = Controller<global::ZendeFen.Areas.MeetGreet.Controllers.HomeController>("MeetGreet", out _, http);
            var (pax, paxForm) = await TravellersForm<global::TalviNex.MeetGreet.PassengerDetailsRequest>(meetGreet, false, "Ann");
            meetGreet.Travellers(pax, paxForm);
            SessionContext.Controller<PaymentGatewayController>(http, null).Service();
            // After Service the kept total carries the 2% fee: 44 × 1.02 = 44.88.
            Assert.Equal(44.88m, SessionHelper.GetObjectFromJson<global::TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.ObjectMeetGreet_Search_RQ.ToString()).Selected_NetTotal);
            // The declined check sends the return back to Travellers.
            Assert.Equal("Travellers", Assert.IsType<RedirectToActionResult>(SessionContext.Controller<PaymentGatewayController>(http, null).ConfirmationWaiting()).ActionName);

            // The decline takes the fee off again, leaving 44.
            Assert.Equal(44m, SessionHelper.GetObjectFromJson<global::TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.ObjectMeetGreet_Search_RQ.ToString()).Selected_NetTotal);
            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            // Both checkouts ask 163.2. Had the declined attempt's fee stayed on, the retry would
            // have asked 160 × 1.02 × 1.02 ≈ 166.46.
            Assert.Contains("\"amount\":163.2", seen[0].Body);
            Assert.Contains("\"amount\":163.2", seen[1].Body);
        }
    }
}
