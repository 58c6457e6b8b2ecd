/*
 * Drives the Activities area of the started site in three ways: one action called on a controller
 * built over a session, one page saved to disk under a new content root, and two full journeys
 * over HTTP from search to paid booking. In the journeys, the suppliers and the payment gateway
 * all point at one TestListener whose answers switch on the request path, and the portal database
 * is a SqlServerListener seeded by AdministratorsDatabase. SignedIn then logs a client in against
 * those seeded rows. Each journey ends by awaiting the listener's recorded calls, checking their
 * order and bodies, and reading the statements the database listener captured. Setup order
 * matters: the listener comes first so its URL can go into the settings, then the site is built
 * over the database listener, then the client signs in.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;
using TalviNex;
using TalviNex.Activities;
using Xunit;
using ZendeFen.Data;
using ZendeFen.Models;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;
using ActivitiesHome = ZendeFen.Areas.Activities.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>Activities actions on a request of the started site (a session, no database), and its pages driven over HTTP with the suppliers and Telr at a listener and the portal database at a SQL Server listener.</summary>
    [Collection("ZentaVik static state")]
    public class ActivitiesTests : HostedSiteTests
    {
        /// <summary>
        /// The tests overwrite static configuration such as OBVATOStaticData, so the class sits in
        /// a named xUnit collection; xUnit never runs tests of one collection at the same time.
        /// </summary>
        public ActivitiesTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public async Task ReReviewRepricesAtTheResultsSupplierAndKeepsTheOptionsWithTransfersInSequence()
        {
            // Without a handler, the listener gives one fixed answer and returns a task for the
            // request it receives.
            using var listener = new TestListener();
            // The reprice answer lists its options out of order: B (sequence 2) and A (sequence 1)
            // each have one transfer, while C (sequence 0) has none.
            var call = listener.Answer("{\"ServiceId\":5,\"Name\":\"Desert safari\",\"TourOptionServices\":[{\"TourOptionId\":\"B\",\"ExecutionSequence\":2,\"TourOptionTransferServices\":[{\"TransferId\":\"t1\"}]},"
                + "{\"TourOptionId\":\"A\",\"ExecutionSequence\":1,\"TourOptionTransferServices\":[{\"TransferId\":\"t2\"}]},{\"TourOptionId\":\"C\",\"ExecutionSequence\":0,\"TourOptionTransferServices\":[]}]}");
            // ReReview reaches the supplier through this configured URL, so the reprice call lands
            // on the listener.
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Ralvivio_URL", Val = listener.Url } };
            using var scope = factory.Services.CreateScope();
            var home = SessionContext.Controller<ActivitiesHome>(SessionContext.Start(scope.ServiceProvider), "Activities");
            // ReReview looks the id up among the session's search results; both entries name the
            // Ralvivio supplier, so the reprice goes to that supplier's URL.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.ActivitySearchResult.ToString(), new List<ActivityServiceResult>
            {
                new ActivityServiceResult { ServiceId = 5, Name = "Desert safari", Supplier = En_Provider.Ralvivio.ToString() },
                new ActivityServiceResult { ServiceId = 6, Name = "City tour", Supplier = En_Provider.Ralvivio.ToString() },
            });

            // The action returns the word "Success" as a string, not a view.
            Assert.Equal("Success", home.ReReview(5));

            // The listener's task completes only once the reprice request has arrived, so the
            // action's outbound call is checked after it returns.
            var request = await call;
            Assert.Equal("/RePricing", request.Path);
            Assert.Contains("\"ServiceId\":5", request.Body);
            // The repriced activity is written back to the session under the selected-result key,
            // and the test reads it from there.
            var selected = STPSessionHelper.SessionHelper.GetObjectFromJson<ActivityServiceResult>(En_Session.ActivitySelectedResult.ToString());
            Assert.Equal(En_Provider.Ralvivio.ToString(), selected.Supplier);
            // C is dropped because it has no transfers, and A comes before B by ExecutionSequence.
            Assert.Equal(new[] { "A", "B" }, selected.TourOptionServices.Select(t => t.TourOptionId));
        }

        [Fact]
        public void TheConfirmationPageIsSavedForItsPdfWithItsStylesAndWithoutItsScripts()
        {
            // ForDataLayer points the data layer at this listener for the test's duration.
            using var sql = new SqlServerListener().ForDataLayer();
            Settings();
            using var scope = factory.Services.CreateScope();
            var home = SessionContext.Controller<ActivitiesHome>(SessionContext.Start(scope.ServiceProvider), "Activities");
            // The saved file is named from the search id and the booking id joined by an
            // underscore, so the session values 5 and 12 give "5_12.html".
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.ActivitiesSearch.ToString(), new ActivitiesSearch { SearchId = 5 });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.ActivitySelectedResult.ToString(), new ActivityServiceResult { NewBookingId = 12 });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.TravellerDetails.ToString(), new PassengerDetails { FirstName = "Omar", LastName = "Haddad" });
            // The file is written under the content root's wwwroot\PDF folder, which is why the
            // call runs inside a fresh root.
            InNewContentRoot(root =>
            {
                home.ConfirmationToPdf("<html><head><link href=\"/Content/Site/site.css\" rel=\"stylesheet\" /><script src=\"/Scripts/Site/jquery.min.js\"></script></head>"
                    + "<body><div id=\"divPrint\"><p>Desert safari</p></div><script>window.print();</script></body></html>", null);

                string saved = File.ReadAllText(Path.Combine(root, "wwwroot", "PDF", "5_12.html"));
                // The file sits two folders below the site root, so the root-relative stylesheet
                // path becomes "../../Content/...", letting the PDF renderer load it from disk.
                Assert.Contains("<link href=\"../../Content/Site/site.css\"", saved);
                Assert.Contains("<p>Desert safari</p>", saved);
                // Both the script tag in the head and the inline print script in the body must be
                // gone.
                Assert.DoesNotContain("<script", saved);
            });
        }

        [Fact]
        public async Task ThePagesCarryAPickedOptionForTwoAdultsToTheCardPaymentOfItsTotalAndThePaidReturnBooksItWithTheTraveller()
        {
            using var listener = new TestListener();
            string url = listener.Url;
            // Counts the gateway's check requests, so the first payment attempt can be declined
            // and the second one paid.
            int checks = 0;
            // The listener waits for nine calls and answers each by path; any path not listed is
            // taken as the gateway, which is told apart by a "create" in the body.
            var calls = listener.Answer(9, (call, body) => call.Request.Url.AbsolutePath switch
            {
                "/Ralvivio/Search" => "[{\"ServiceId\":5,\"Name\":\"Desert safari\",\"NetPrice\":80.0}]",
                "/mgh/Search" => "[{\"ServiceId\":9,\"Name\":\"Dhow cruise\",\"NetPrice\":60.0}]",
                "/Ralvivio/RePricing" => "{\"ServiceId\":5,\"Name\":\"Desert safari\",\"TravelDate\":\"2027-01-10\",\"TourOptionServices\":[{\"TourOptionId\":\"A\",\"OptionName\":\"Evening\",\"TourOptionTransferServices\":["
                    + "{\"TransferId\":\"t1\",\"TransferName\":\"Without Transfers\",\"AdultPrice\":80.0},{\"TransferId\":\"t2\",\"TransferName\":\"Sharing\",\"AdultPrice\":95.0}]}]}",
                "/Ralvivio/Availability" => JObject.Parse(body)["Activity"].ToString(),
                "/Ralvivio/Book" => "{\"Confirm_BookingCode\":\"RV-77\"}",
                // Telr: the order made, then its check, declined (-2) the first time and paid (3) the next.
                _ => body.Contains("\"create\"") ? $"{{\"method\":\"create\",\"order\":{{\"ref\":\"R1\",\"url\":\"{url}pay?o=R1\"}}}}"
                    : $"{{\"method\":\"check\",\"order\":{{\"ref\":\"R1\",\"status\":{{\"code\":\"{(++checks == 1 ? "-2" : "3")}\"}}}}}}"
            }, "application/json");
            // Both suppliers are active and each has its own path prefix on the one listener, so
            // the recorded paths show which supplier was called.
            Settings(("Ralvivio_IsActive", "1"), ("Ralvivio_URL", url + "Ralvivio"), ("mgh_IsActive", "1"), ("mgh_URL", url + "mgh"), ("Telr_URL", url + "order.json"), ("PaymentGateway_Provider", "telr"), ("Currency_Default", "AED"), ("Currency_DecimalDigit_Format", "0.00"));
            // These static values are set directly, so the site uses them as given; the portal
            // setting selects telr as the payment provider.
            OBVATOStaticData.IsInitialized = true;
            SabreStaticData.SABRE_LOGINDETAILS ??= new WS_Details();
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { PG_Provider = "telr" } };
            using var sql = AdministratorsDatabase();
            // Both connection strings are replaced, so the identity store and the portal entities
            // both read the seeded rows from the listener.
            using var site = factory.WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:OBVATOEntities", sql.ConnectionString).UseSetting("ConnectionStrings:ApplicationServices", sql.ConnectionString));
            var client = await SignedIn(site, sql);
            // Text awaits the response and returns its body, and Post form-encodes the pairs and
            // posts them to an action of the Activities home controller.
            async Task<string> Text(Task<HttpResponseMessage> call) => await (await call).Content.ReadAsStringAsync();
            Task<string> Post(string action, params (string Key, string Value)[] fields) => Text(client.PostAsync("/Activities/Home/" + action, new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value)))));
            // The card payment at Telr's page, and where its return goes.
            async Task<string> Paid()
            {
                // With redirects off, the Location header can be read: the payment service sends
                // the browser to the url from the gateway's create answer.
                Assert.Equal(url + "pay?o=R1", (await client.GetAsync("/PaymentGateway/Service")).Headers.Location.OriginalString);
                // ConfirmationWaiting makes the check call, and its status decides the redirect:
                // -2 goes back to the travellers page and 3 goes on to the confirmation.
                return (await client.GetAsync("/PaymentGateway/ConfirmationWaiting")).Headers.Location.OriginalString;
            }

            // The search page's fields as rendered, two adults typed in; on Success the page goes to the results, and there the Select of the Ralvivio activity.
            string search = await Text(client.GetAsync("/Activities/Home/Index"));
            // The form's action and the script's redirect on "Success" are checked as rendered, so
            // the test follows the same path a browser would.
            Assert.Contains("<form id=\"SearchForm\" method=\"post\" action=\"/Activities/Home/ManageActivities\">", search);
            Assert.Contains("if (answer == 'Success') { location = '/Activities/Home/Result'; }", search);
            var typed = new Dictionary<string, string> { ["ActivitiesLocations[0].DestinationCity"] = "Dubai", ["ActivitiesLocations[0].DestinationCityId"] = "3", ["ActivitiesLocations[0].DepartureOn"] = "2027-01-10", ["PaxType[0].Qty"] = "2" };
            // Only the SearchForm's markup is scanned, cut at its closing tag, so inputs from
            // other forms on the page are not posted.
            string form = search.Substring(search.IndexOf("<form id=\"SearchForm\""));
            // The regex only matches inputs whose name attribute comes before their value
            // attribute; typed values replace the rendered defaults.
            var fields = Regex.Matches(form.Substring(0, form.IndexOf("</form>")), "<input [^>]*name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => typed.GetValueOrDefault(m.Groups[1].Value, m.Groups[2].Value));
            // The test fails if the page stops rendering one of the typed fields, instead of
            // silently posting a search without it.
            Assert.All(typed.Keys, name => Assert.Contains(name, fields.Keys));
            Assert.Equal("Success", await Post("ManageActivities", fields.Select(f => (f.Key, f.Value)).ToArray()));
            var result = await client.GetAsync("/Activities/Home/Result");
            Assert.Equal(200, (int)result.StatusCode);
            string results = await result.Content.ReadAsStringAsync();
            // Results from both suppliers appear: 9 from mgh and 5 from Ralvivio.
            Assert.Contains("<input type=\"hidden\" name=\"Id\" value=\"9\" />", results);
            Assert.Contains("<input type=\"hidden\" name=\"Id\" value=\"5\" />", results);
            Assert.Equal("Success", await Post("ReReview", ("Id", "5")));
            // The details page's option form: the shared transfer, the search's date and two adults; booking before ticking it is refused.
            string details = await Text(client.GetAsync("/Activities/Home/Details"));
            // The adult count of 2 is carried over from the search into the option form.
            Assert.Contains("<input type=\"number\" name=\"ADTCount\" value=\"2\" />", details);
            // BookTour refuses with a message until an option has been added and ticked.
            Assert.Equal("Plesae Select any Tour Option.", await Post("BookTour"));
            var option = new[] { ("_Index", "0"), ("TourOptionId", "A"), ("OptionName", "Evening"), ("TourOptionTransferServicesID", "t2"), ("TourDate", "2027-01-10"), ("ADTCount", "2"), ("CNNCount", "0"), ("INFCount", "0") };
            // The shared transfer's adult price of 95 times 2 adults gives 190.0; the transfer
            // without a pickup (80) is not the one chosen.
            Assert.Equal("Success_190.0", await Post("AddTourOption", option));
            // Ticking keeps the 190.0 total and appends a second amount formatted with the
            // configured "0.00".
            Assert.Equal("Success_190.0_0.00", await Post("IsSelectTour", option.Append(("IsSelect", "true")).ToArray()));
            Assert.Equal("Success", await Post("BookTour"));
            Assert.Contains("<option value=\"MR\">", await Text(client.GetAsync("/Activities/Home/Traveller")));
            var traveller = new[] { ("Title", "MR"), ("FirstName", "Omar"), ("LastName", "Haddad"), ("Gender", "Male"), ("Email", "omar@example.com"), ("Phone_PhoneNumber", "5550"), ("Remark", "Hotel pick-up"), ("PaymentType", "CreditCard") };
            // A card payment answers with JSON naming the gateway service URL instead of booking
            // straight away.
            Assert.Equal("{\"Message\":\"SuccessPaymentGateWayUrl\",\"Url\":\"/PaymentGateway/Service\"}", await Post("TravellersBooking", traveller));
            // Declined: back to the travellers page; posted again and paid: the confirmation page, which posts the payment's answer.
            Assert.Equal("/Activities/Home/Traveller", await Paid());
            // Posting the travellers again makes a new gateway order, which is the third gateway
            // call.
            await Post("TravellersBooking", traveller);
            Assert.Equal("/Activities/Home/Confirmation", await Paid());
            // The confirmation page carries the payment result into its script, which the next
            // post sends back.
            Assert.Contains("PaymentSuccess: 'True', paymentType: 'CreditCard'", await Text(client.GetAsync("/Activities/Home/Confirmation")));
            Assert.Equal("Success", await Post("ConfirmationProcessing", ("PaymentSuccess", "True"), ("paymentType", "CreditCard")));
            // the site's start pointed the data layer at the listener
            STPConfigurationAccessor.Configure(factory.Services.GetRequiredService<IConfiguration>());

            // The recorded calls are awaited only now, with a ten-second limit, because the
            // booking call is made during ConfirmationProcessing.
            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            // Availability comes before payment and Book after it; the four gateway calls are
            // create, the declined check, create again and the paid check.
            Assert.Equal(new[] { "/Ralvivio/Search", "/mgh/Search", "/Ralvivio/RePricing", "/Ralvivio/Availability", "/order.json", "/order.json", "/order.json", "/order.json", "/Ralvivio/Book" }, seen.Select(c => c.Path));
            // seen[6] is the second create, whose amount is the 190 total written with two
            // decimals.
            Assert.Contains("\"cartid\":\"1\",\"test\":0,\"amount\":190.00", seen[6].Body);
            var book = JObject.Parse(seen[8].Body);
            // The traveller's names reach the supplier upper-cased, while the remark is passed as
            // typed.
            Assert.Equal(("OMAR", "HADDAD", "Hotel pick-up"), ((string)book["Passenger"]["FirstName"], (string)book["Passenger"]["LastName"], (string)book["Passenger"]["Remark"]));
            // The JSONPath filter picks the transfer marked IsSelected, which must be the shared
            // one, t2.
            Assert.Equal("t2", (string)book.SelectToken("Activity.TourOptionServices[0].TourOptionTransferServices[?(@.IsSelected == true)].TransferId"));
        }

        [Fact]
        public async Task WithAServiceRuleOfFivePerAdultTwoAdultsAtSixtyArePaidAndBookedAtOneHundredThirtyAndARepriceWithoutADateIsRuledOnTheSearchedDate()
        {
            using var listener = new TestListener();
            string url = listener.Url;
            // Six calls are expected: search, reprice, availability, one create, one check that
            // answers paid at once, and the booking.
            var calls = listener.Answer(6, (call, body) => call.Request.Url.AbsolutePath switch
            {
                "/Ralvivio/Search" => "[{\"ServiceId\":5,\"Name\":\"Desert safari\",\"NetPrice\":60.0}]",
                // the supplier's reprice carries no TravelDate
                "/Ralvivio/RePricing" => "{\"ServiceId\":5,\"Name\":\"Desert safari\",\"TourOptionServices\":[{\"TourOptionId\":\"A\",\"OptionName\":\"Evening\",\"TourOptionTransferServices\":[{\"TransferId\":\"t1\",\"TransferName\":\"Sharing\",\"AdultPrice\":60.0}]}]}",
                "/Ralvivio/Availability" => JObject.Parse(body)["Activity"].ToString(),
                "/Ralvivio/Book" => "{\"Confirm_BookingCode\":\"RV-78\"}",
                _ => body.Contains("\"create\"") ? $"{{\"method\":\"create\",\"order\":{{\"ref\":\"R1\",\"url\":\"{url}pay?o=R1\"}}}}" : "{\"method\":\"check\",\"order\":{\"ref\":\"R1\",\"status\":{\"code\":\"3\"}}}"
            }, "application/json");
            Settings(("Ralvivio_IsActive", "1"), ("Ralvivio_URL", url + "Ralvivio"), ("Telr_URL", url + "order.json"), ("PaymentGateway_Provider", "telr"), ("Currency_Default", "AED"), ("Currency_DecimalDigit_Format", "0.00"));
            OBVATOStaticData.IsInitialized = true;
            SabreStaticData.SABRE_LOGINDETAILS ??= new WS_Details();
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { PG_Provider = "telr" } };
            var day = new DateTime(2027, 1, 10);
            // The applied rule adds a service fee per passenger type, 5 for each adult, which the
            // price must include.
            using var sql = AdministratorsDatabase(new Usp_GetAppliedPackageserviceRuleResult { ApplicableType = En_ServiceFeeType_ApplicableType.PassengerType.ToString(), ADTAmount = 5m, ServiceFeeType = "ServiceFee", ExecutionSequence = 1 });
            using var site = factory.WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:OBVATOEntities", sql.ConnectionString).UseSetting("ConnectionStrings:ApplicationServices", sql.ConnectionString));
            var client = await SignedIn(site, sql);
            async Task<string> Text(Task<HttpResponseMessage> call) => await (await call).Content.ReadAsStringAsync();
            Task<string> Post(string action, params (string Key, string Value)[] fields) => Text(client.PostAsync("/Activities/Home/" + action, new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value)))));

            // Unlike the first journey, the search is posted directly, with all three passenger
            // types and their counts.
            Assert.Equal("Success", await Post("ManageActivities", ("ActivitiesLocations[0].DestinationCity", "Dubai"), ("ActivitiesLocations[0].DestinationCityId", "3"), ("ActivitiesLocations[0].DepartureOn", "2027-01-10"),
                ("PaxType[0].Type", "ADT"), ("PaxType[0].Qty", "2"), ("PaxType[1].Type", "CNN"), ("PaxType[1].Qty", "0"), ("PaxType[2].Type", "INF"), ("PaxType[2].Qty", "0")));
            Assert.Equal("Success", await Post("ReReview", ("Id", "5")));
            Assert.Equal(System.Net.HttpStatusCode.OK, (await client.GetAsync("/Activities/Home/Details")).StatusCode);
            // the details page's rule look-up took the searched date (SQL Server's datetime: days since 1900)
            var ruled = sql.Calls.First(c => c.Sql.Contains("[Usp_GetAppliedPackageserviceRule]")).Values["Traveldate"];
            // SQL Server's datetime keeps the day count in its first four bytes, followed by the
            // time of day, so ToInt32 reads only the day part.
            Assert.Equal(day, new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32((byte[])ruled)));
            var option = new[] { ("_Index", "0"), ("TourOptionId", "A"), ("OptionName", "Evening"), ("TourOptionTransferServicesID", "t1"), ("TourDate", "2027-01-10"), ("ADTCount", "2"), ("CNNCount", "0"), ("INFCount", "0") };
            // 2 adults at 60 give 120, plus 5 per adult as the rule's fee gives 130.0; StartsWith
            // allows whatever the answer appends after the total.
            Assert.StartsWith("Success_130.0", await Post("AddTourOption", option));
            await Post("IsSelectTour", option.Append(("IsSelect", "true")).ToArray());
            Assert.Equal("Success", await Post("BookTour"));
            Assert.Equal("{\"Message\":\"SuccessPaymentGateWayUrl\",\"Url\":\"/PaymentGateway/Service\"}", await Post("TravellersBooking", ("Title", "MR"), ("FirstName", "Omar"), ("LastName", "Haddad"), ("Gender", "Male"),
                ("Email", "omar@example.com"), ("Phone_PhoneNumber", "5550"), ("Remark", "Hotel pick-up"), ("PaymentType", "CreditCard")));
            // The response is not checked, but this request creates the gateway order that the
            // next request checks.
            await client.GetAsync("/PaymentGateway/Service");
            Assert.Equal("/Activities/Home/Confirmation", (await client.GetAsync("/PaymentGateway/ConfirmationWaiting")).Headers.Location.OriginalString);
            Assert.Equal("Success", await Post("ConfirmationProcessing", ("PaymentSuccess", "True"), ("paymentType", "CreditCard")));
            STPConfigurationAccessor.Configure(factory.Services.GetRequiredService<IConfiguration>());

            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            // The gateway is asked for the fee-inclusive total.
            Assert.Contains("\"amount\":130.00", seen.Single(c => c.Body.Contains("\"create\"")).Body);
            var saved = sql.Calls.Single(c => c.Sql.Contains("INSERT INTO [BookMaster]"));
            // The INSERT lists its columns in order, and each parameter is named p plus the
            // column's position, so the position finds each column's value.
            var columns = System.Text.RegularExpressions.Regex.Match(saved.Sql, @"\[BookMaster\] \(([^)]*)\)").Groups[1].Value.Split(", ").ToList();
            // The booking row stores the fee-inclusive 130 both as its net amount and as paid.
            Assert.Equal((130m, 130m), ((decimal)saved.Values["p" + columns.IndexOf("[NetAmount]")], (decimal)saved.Values["p" + columns.IndexOf("[Paid]")]));
        }

        /// <summary>The portal database at a listener with an administrator (SA, "ann") and the saved search, and the rows given.</summary>
        private static SqlServerListener AdministratorsDatabase(params object[] rows)
        {
            // The saved search's departure dates are all set to the journeys' travel day.
            var day = new DateTime(2027, 1, 10);
            // The security stamp and approval flag are filled in, and the password is hashed with
            // the hasher ASP.NET Core Identity uses, so the login can verify it.
            var identity = new CoreIdentityUser { Id = Guid.NewGuid().ToString(), UserName = "ann", NormalizedUserName = "ANN", SecurityStamp = "s", IsApproved = true };
            identity.PasswordHash = new PasswordHasher<CoreIdentityUser>().HashPassword(identity, "Pass-1234");
            // The user row, its group of type SA and the vw_Users row are joined by UserId 7 and
            // the identity's Id, which links the signed-in identity to a portal user.
            return new SqlServerListener(new object[] { identity, new User { UserId = 7, UserGroupid = 3 }, new UserGroup { Usergroupid = 3, GroupType = "SA" }, new vw_Users { UserId = 7, UserUniqueId = Guid.Parse(identity.Id), UserName = "ann" },
                new SearchDetails { SearchId = 1, DepartureDate1 = day, DepartureDate2 = day, DepartureDate3 = day, DepartureDate4 = day, DepartureDate5 = day, DepartureDate6 = day } }.Concat(rows).ToArray());
        }

        /// <summary>A client of the site signed in as that administrator: the area is not open to visitors.</summary>
        private static async Task<HttpClient> SignedIn(WebApplicationFactory<Program> site, SqlServerListener sql)
        {
            // Redirects are not followed, so callers can assert Location headers.
            var client = site.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            var services = site.Services.CreateScope().ServiceProvider;
            // The two contexts' design-time models are handed to the listener before the first
            // request reaches the database.
            sql.Models.Add(services.GetRequiredService<ApplicationDbContext>().GetService<IDesignTimeModel>().Model);
            sql.Models.Add(services.GetRequiredService<RENLERIXContext>().GetService<IDesignTimeModel>().Model);
            // A successful login redirects to the root; any other Location fails the test here
            // rather than later.
            Assert.Equal("/", (await client.PostAsync("/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["UserName"] = "ann", ["Password"] = "Pass-1234" }))).Headers.Location.OriginalString);
            return client;
        }
    }
}
