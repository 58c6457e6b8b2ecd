/*
 * Drives the hotel, visa, insurance and meet-and-greet pages through the test server as a browser
 * would, posting forms and reading Location headers by hand. Each test builds its site with Site,
 * which seeds a SQL Server listener with rows and points the connection strings at it, and a
 * TestListener that answers the supplier and payment gateway calls and records them. The recorded
 * calls are then checked for path and body, and in one test the listener's captured SQL is checked
 * for the inserted rows. Static settings and portal data are overwritten per test, so this class
 * shares a collection whose tests don't run in parallel.
 */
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
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using TalviNex;
using TalviNex.Classes;
using Xunit;
using ZendeFen.Data;
using ZendeFen.Models;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;
using EnterpriseApplications.Tests.ZentaVik;
using InsuranceHome = ZendeFen.Areas.Insurance.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The hotel, visa, insurance and meet-and-greet booking pages driven over HTTP as a visitor goes through them, with the suppliers and Telr at a listener and the portal database at a SQL Server listener.</summary>
    [Collection("ZentaVik static state")]
    public class HotelAndVisaPagesTests : HostedSiteTests, IDisposable
    {
        /// <summary>
        /// Set by each Site call and disposed in Dispose. It records the SQL each request ran,
        /// which the meet-and-greet test reads back.
        /// </summary>
        private SqlServerListener sql;
        /// <summary>
        /// The factory variant whose connection strings point at sql. Tests create service scopes
        /// from it, and Dispose shuts it down.
        /// </summary>
        private WebApplicationFactory<Program> site;

        public HotelAndVisaPagesTests(WebApplicationFactory<Program> factory) : base(factory, start: false)
        {
        }

        /// <summary>
        /// Runs two full hotel bookings in one session through Telr. After the first booking,
        /// posting the guests again is refused. Twelve supplier and gateway calls are expected, six
        /// per booking, and the refused repost adds none.
        /// </summary>
        [Fact]
        public async Task TheRoomsChooseButtonsAskTheirSupplierAndTheGuestsPagePostsEachGuestWithTitleToTheSavedSearchsPaymentOncePerSearch()
        {
            using var listener = new TestListener();
            string url = listener.Url;
            var calls = listener.Answer(12, (call, body) => Hotel(url, call.Request.Url.AbsolutePath, body), "application/json");
            // Telr_URL points at the listener's order.json, so the gateway's calls land in the
            // same recorded list as the supplier's, in the order they were made.
            var client = Site(("DOTW_IsActive", "0"), ("ViaCom_IsActive", "1"), ("ViaCom_URL", url), ("Telr_URL", url + "order.json"), ("Error_SupplierErrorMessage", "1"));

            // Two searches in one session, each booked; the booked search's guests posted again are refused (the refusal's text shown).
            foreach (var again in new[] { true, false })
            {
                await HotelChosen(client);
                Assert.Equal("{\"SuccessPaymentGateWayUrl\":\"/PaymentGateway/Service\"}", await Guests(client));
                // The gateway redirect is the url from Telr's create-order answer, which is the
                // listener URL plus pay?o=R1.
                Assert.Equal(url + "pay?o=R1", (await client.GetAsync("/PaymentGateway/Service")).Headers.Location.OriginalString);
                // ConfirmationWaiting has the order checked (status 3, paid) and sends the visitor
                // on to the hotel's own waiting page.
                Assert.Equal("/Hotel/Home/ConfirmationWaiting", (await client.GetAsync("/PaymentGateway/ConfirmationWaiting")).Headers.Location.OriginalString);
                Assert.Equal(200, (int)(await client.GetAsync("/Hotel/Home/ConfirmationWaiting")).StatusCode);
                if (again) Assert.Contains("You alerady book hotel.", await Guests(client));
            }

            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            // Each booking makes the same six calls: search, rooms, cancellation policy, Telr
            // create, Telr check, then the supplier's booking confirmation.
            Assert.Equal(new[] { "/Search", "/GetRooms", "/GetCancellationPolicy", "/order.json", "/order.json", "/ConfirmBooking" }, seen.Take(6).Select(c => c.Path));
            Assert.Equal(seen.Take(6).Select(c => c.Path), seen.Skip(6).Select(c => c.Path));
            // the second search saved under its own SearchId
            Assert.Contains("\"cartid\":\"2\"", seen[9].Body);
            // The child of 7 posted by HotelChosen reaches the supplier's search as an age.
            Assert.Contains("\"Age\":7", seen[0].Body);
            // Telr is asked the double room's price, with the saved search (SearchId 1 from the database) as the cart.
            Assert.Contains("\"cartid\":\"1\",\"test\":0,\"amount\":160.00", seen[3].Body);
            // The booking carries the room type chosen with RoomTypeList=1 on the details page.
            Assert.Contains("\"Selected_RoomTypeCode\":\"DBL\"", seen[5].Body);
            // The page titles Mr., Mrs. and Miss reach the supplier in capitals without the dot,
            // as MR, MRS and MISS.
            Assert.Contains("\"FirstName\":\"Omar\",\"SurName\":\"Haddad\",\"Title\":\"MR\"", seen[5].Body);
            Assert.Contains("\"FirstName\":\"Sara\",\"SurName\":\"Haddad\",\"Title\":\"MRS\"", seen[5].Body);
            Assert.Contains("\"FirstName\":\"Lina\",\"SurName\":\"Haddad\",\"Title\":\"MISS\"", seen[5].Body);
        }

        /// <summary>
        /// Pays the same hotel three times through CyberSource. A decline, and an accept signed
        /// with the wrong key, each send the visitor back to the guests page; only the third,
        /// correctly signed accept books. Four calls are expected and none go to Telr, so the last
        /// recorded call is the single booking.
        /// </summary>
        [Fact]
        public async Task ACyberSourcePaymentBooksTheHotelOnlyOnItsSignedAcceptAndEachOtherReturnGoesBackToTheGuestsWithTheFeeOff()
        {
            using var listener = new TestListener();
            var calls = listener.Answer(4, (call, body) => Hotel(listener.Url, call.Request.Url.AbsolutePath, body), "application/json");
            // Site takes the provider name from the part before the colon; the amount asserted
            // below shows the 2 adding a 2% fee.
            var client = Site(("PaymentGateway_Provider", "cybersource:2"), ("CyberSource_SecretKey", "k1"), ("CyberSource_AccessKey", "a1"), ("CyberSource_ProfileId", "p1"), ("CyberSource_Currency", "AED"), ("CyberSource_API", listener.Url + "pay"), ("DOTW_IsActive", "0"), ("ViaCom_IsActive", "1"), ("ViaCom_URL", listener.Url));
            // The portal settings row that Site has just created is switched to apply the payment
            // fee, so this change lasts only for this test.
            OBVATOStaticData.ST_PORTAL_SETTINGS[0].Hotel_Is_PaymentFee_Apply = true;
            await HotelChosen(client);

            // CyberSource's answers, posted back in turn: declined, accepted under another key, accepted; each paid from the guests page again.
            foreach (var (decision, key, back) in new[] { ("DECLINE", "k1", "/Hotel/Home/Guests"), ("ACCEPT", "k2", "/Hotel/Home/Guests"), ("ACCEPT", "k1", null) })
            {
                await Guests(client);
                Assert.Equal("/CyberSource/Payment", (await client.GetAsync("/PaymentGateway/Service")).Headers.Location.OriginalString);
                // The double room's 160 with CyberSource's 2%, once.
                Assert.Contains("name=\"amount\" value=\"163.20\"", await Text(client.GetAsync("/CyberSource/Payment")));
                // Every answer, whatever its decision or signature, is redirected to the waiting
                // page, and that page decides where the visitor goes next.
                Assert.Equal("/Hotel/Home/ConfirmationWaiting", (await client.PostAsync("/CyberSource/Receipt", new FormUrlEncodedContent(CyberSourceAnswer(decision, key)))).Headers.Location.OriginalString);
                // A null Location on the last round means the waiting page answered by itself
                // instead of redirecting back to the guests page.
                Assert.Equal(back, (await client.GetAsync("/Hotel/Home/ConfirmationWaiting")).Headers.Location?.OriginalString);
            }

            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            // Only one booking call is made, after the validly signed accept; the declined and
            // wrongly signed rounds made none.
            Assert.Equal("/ConfirmBooking", seen[3].Path);
            Assert.Contains("\"FirstName\":\"Omar\"", seen[3].Body);
        }

        /// <summary>
        /// With the parent payment gateway mode on, a card payment from the guests page still
        /// answers with the gateway's service URL.
        /// </summary>
        [Fact]
        public async Task AVisitorsCardPaymentUnderTheParentPaymentModeGoesToTheGateway()
        {
            using var listener = new TestListener();
            listener.Answer(4, (call, body) => Hotel(listener.Url, call.Request.Url.AbsolutePath, body), "application/json");
            var client = Site(("DOTW_IsActive", "0"), ("ViaCom_IsActive", "1"), ("ViaCom_URL", listener.Url), ("Telr_URL", listener.Url + "order.json"), ("BackOffice_ParentPaymentGateway", "1"));
            await HotelChosen(client);

            Assert.Equal("{\"SuccessPaymentGateWayUrl\":\"/PaymentGateway/Service\"}", await Guests(client));
        }

        /// <summary>
        /// Runs the search for a visitor and for a signed-in agent on a site closed to visitors. It
        /// renders the search page and one added room, checks the posted field names against them,
        /// and requires both supplier calls to carry the two rooms with their children's ages.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task TheSearchPagesTwoRoomsGoThroughTheResultsToTheChosenHotelsRoomsWithTheChildrenChosenAtTheSupplier(bool agent)
        {
            using var listener = new TestListener();
            var calls = listener.Answer(2, (call, body) => Hotel(listener.Url, call.Request.Url.AbsolutePath, body), "application/json");
            // The agent: a travel consultant (TAC) signed in, on a site not open to visitors (B2C off).
            var identity = new CoreIdentityUser { Id = Guid.NewGuid().ToString(), UserName = "ann", NormalizedUserName = "ANN", SecurityStamp = "s", IsApproved = true };
            identity.PasswordHash = new PasswordHasher<CoreIdentityUser>().HashPassword(identity, "Pass-1234");
            var location = new Usp_Hotel_SearchLocation_ListResult { Location = "Dubai, United Arab Emirates" };
            // For the agent, the listener also holds the identity, its user, a TAC group allowed
            // to book hotels, the user view row and the corporate rows, linked by UserId 7, group
            // 3 and corporate 5.
            var client = Site(agent ? new object[] { location, identity, new User { UserId = 7, UserGroupid = 3, CreatedOn = DateTime.Today }, new UserGroup { Usergroupid = 3, GroupType = "TAC", HotelBook = true },
                new vw_Users { UserId = 7, UserUniqueId = Guid.Parse(identity.Id), UserName = "ann", CorporateId = 5, GroupType = "TAC" }, new Corporate { CorporateId = 5 }, new vw_Corporate { CorporateId = 5, CompanyName = "Acme" } } : new object[] { location },
                ("DOTW_IsActive", "0"), ("ViaCom_IsActive", "1"), ("ViaCom_URL", listener.Url), ("Default_ResidanceCountry", ""), ("Default_NationalityCountry", ""), ("TC_IsActive", "1"), ("Currency_Default", "AED"), ("B2C_IsActive", agent ? "0" : "1"));
            if (agent)
            {
                // A successful sign-in redirects to the home page.
                Assert.Equal("/", (await client.PostAsync("/Login", Form(("UserName", "ann"), ("Password", "Pass-1234")))).Headers.Location.OriginalString);
            }

            string search = await Text(client.GetAsync("/Hotel/Home/Index"));
            Assert.Contains("if (answer == 'Success') { location = '/Hotel/Home/Result'; }", search);
            // Each added room is fetched with the room count plus one, so the first added room is
            // RunNo=1 and its fields are indexed RoomDetail[1].
            Assert.Contains("fetch('/Hotel/Home/AddRooms?RunNo=' + (rooms.children.length + 1))", search);
            // The Destination box offers the location list (city, country, as the booking's save reads it), from Usp_Hotel_SearchLocation_List.
            Assert.Contains("$(\"#Destination\").autocomplete({", search);
            Assert.Contains("url: '/Home/GetLocationList',", search);
            // Typing Dub returns the one location row seeded for this test.
            Assert.Equal("[\"Dubai, United Arab Emirates\"]", await Text(client.PostAsync("/Home/GetLocationList", Form(("term", "Dub")))));
            string room = await Text(client.GetAsync("/Hotel/Home/AddRooms?RunNo=1"));
            Assert.Contains("<select name=\"RoomDetail[1].NumberOfAdult\"> <option>1</option>", room);
            // Each room's four age boxes start disabled; its child count enables as many of them.
            Assert.Contains("<input type=\"text\" name=\"RoomDetail[0].ChildList[3].Age\" disabled />", search);
            Assert.Contains("<input type=\"text\" name=\"RoomDetail[1].ChildList[3].Age\" disabled />", room);
            // With a child count of 2, boxes 0 and 1 are enabled and boxes 2 and 3 stay disabled.
            Assert.Contains("this.querySelectorAll('[name^=\"' + room + 'ChildList[\"]').forEach(function (age, i) { age.disabled = i >= Number(e.target.value); });", search);
            // The fields as the page posts them: room 1 of an adult and a child of 5, the added room of two adults and children of 3 and 11.
            var fields = new[] { ("Destination", "Dubai, United Arab Emirates"), ("CheckInDate", "2027-01-10"), ("CheckOutDate", "2027-01-12"), ("Night", "2"), ("Nationality_DOTWCode", ""), ("CountryOfResidence_DOTWCode", ""),
                ("RoomDetail[0].NumberOfAdult", "1"), ("RoomDetail[0].NumberOfChild", "1"), ("RoomDetail[0].ChildList[0].Age", "5"),
                ("RoomDetail[1].NumberOfAdult", "2"), ("RoomDetail[1].NumberOfChild", "2"), ("RoomDetail[1].ChildList[0].Age", "3"), ("RoomDetail[1].ChildList[1].Age", "11") };
            // Every posted field name must appear on the search page or the added room, so the
            // post matches what the pages can actually send.
            Assert.All(fields, f => Assert.Contains($"name=\"{f.Item1}\"", search + room));
            Assert.Equal("Success", await Text(client.PostAsync("/Hotel/Home/SearchHotels", Form(fields))));

            string results = await Text(client.GetAsync("/Hotel/Home/Result"));
            // The results carry the hotel code and supplier name as hidden fields, and
            // GetHotelDetails posts them next.
            Assert.Contains("<input type=\"hidden\" name=\"HotelCode\" value=\"H1\" /><input type=\"hidden\" name=\"ServiceType\" value=\"ViaCom\" /><input type=\"hidden\" name=\"GiataHotelId\" />", results);
            Assert.Contains("if (answer == 'Success') { location = '/Hotel/Home/Details'; }", results);
            Assert.Equal("Success", await Text(client.PostAsync("/Hotel/Home/GetHotelDetails", Form(("HotelCode", "H1"), ("ServiceType", "ViaCom"), ("GiataHotelId", "")))));
            // This is the double room's rate basis and price from the canned rooms answer.
            Assert.Contains("Double BB 160", await Text(client.GetAsync("/Hotel/Home/Details")));

            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal(new[] { "/Search", "/GetRooms" }, seen.Select(c => c.Path));
            // Both the search call and the rooms call carry the rooms as posted. Each room is
            // flattened to adults, children and ages so the two can be compared.
            Assert.All(seen, c => Assert.Equal(new[] { "1 adults, 1 children: 5", "2 adults, 2 children: 3 11" },
                JObject.Parse(c.Body)["RoomDetail"].Select(r => $"{r["NumberOfAdult"]} adults, {r["NumberOfChild"]} children: {string.Join(" ", r["ChildList"].Select(a => a["Age"]))}")));
        }

        /// <summary>
        /// The insurance search page renders its form. Posting it with the dates typed in makes one
        /// quotation call, and the quotation page then shows the supplier's product.
        /// </summary>
        [Fact]
        public async Task TheInsuranceSearchPageGoesOnToItsSearchsQuotes()
        {
            using var listener = new TestListener();
            var call = listener.Answer(@"[{""ProductName"":""TravelSmart"",""BasePrice"":50.0}]", "application/json");
            var client = Site(("AXA_IsActive", "1"), ("AXA_URL", listener.Url + "axa"));

            var page = await client.GetAsync("/Insurance/Search/Index?ResidenceCountry=AE&DestinationCountry=GB&ADT=1&CHD=1&SEN=0");
            Assert.Equal(200, (int)page.StatusCode);
            string search = await page.Content.ReadAsStringAsync();
            Assert.Contains("<form id=\"SearchForm\" method=\"post\" action=\"/Insurance/Home/Search\">", search);
            Assert.Contains("if (answer == 'Success') { location = '/Insurance/Home/Quotation'; }", search);

            // Typed posts the form's rendered values with only the two dates changed.
            Assert.Equal("Success", await Text(client.PostAsync("/Insurance/Home/Search", Typed(search, ("DepartureDate", "2027-01-10"), ("ReturnDate", "2027-01-20")))));
            // The supplier URL setting is the listener URL plus axa, so the quotation call arrives
            // at /axa/GetQuotation.
            Assert.Equal("/axa/GetQuotation", (await call.WaitAsync(TimeSpan.FromSeconds(10))).Path);
            var quotes = await client.GetAsync("/Insurance/Home/Quotation");
            Assert.Equal(200, (int)quotes.StatusCode);
            Assert.Contains("<input type=\"hidden\" name=\"selectedProduct\" value=\"TravelSmart\" />", await quotes.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task ANewInsuranceSearchIsCheckedBeforeItsQuotes()
        {
            using var listener = new TestListener();
            var call = listener.Answer(@"[{""ProductName"":""TravelSmart"",""BasePrice"":50.0}]", "application/json");
            var client = Site(("AXA_IsActive", "1"), ("AXA_URL", listener.Url + "axa"));
            // Setting the portal's country to AE makes a trip to AE an inbound trip, which the one
            // senior on this search then trips.
            OBVATOStaticData.ST_PORTAL_SETTINGS[0].CountryCode = "AE";

            // AXA takes no senior on a trip into the portal's own country.
            string search = await Text(client.GetAsync("/Insurance/Search/Index?ResidenceCountry=GB&DestinationCountry=AE&ADT=1&CHD=0&SEN=1"));
            Assert.Equal("Ins.Error.InboundSenior", await Text(client.PostAsync("/Insurance/Home/Search", Typed(search, ("DepartureDate", "2027-01-10"), ("ReturnDate", "2027-01-20")))));
            // The listener has seen no call, so the refusal happened before any quotation request.
            Assert.False(call.IsCompleted);
        }

        [Fact]
        public void TheTakafulPolicyOfABookingIsMadeUnderItsSearchAndBookingIds()
        {
            using var listener = new TestListener();
            listener.Answer("<html><body><p>Policy</p></body></html>", "text/html");
            // The listener is given as the optional storage URL with its trailing slash trimmed,
            // and it answers any request with a small HTML page.
            Site(("AWSS3_OptionalUrl", listener.Url.TrimEnd('/')));
            using var scope = site.Services.CreateScope();
            // The controller is built directly on a started session instead of being reached
            // through a request.
            var home = SessionContext.Controller<InsuranceHome>(SessionContext.Start(scope.ServiceProvider), "Insurance");
            InNewContentRoot(root =>
            {
                // The booking's mail asks for it as "<SearchId>_<NewBookingId>".
                Assert.True(home.IxdalinGenratePolicy_Pdf("5_12"));
                Assert.True(File.Exists(Path.Combine(root, "wwwroot", "InsurancePDF", "5_12.pdf")));
            });
        }

        /// <summary>
        /// Books a meet-and-greet service as a visitor and as a signed-in agent, each with its own
        /// spelling of the origin. The flow is search, product, travellers, Telr payment, then the
        /// supplier's booking, after which the listener's SQL is read for the inserted rows.
        /// </summary>
        [Theory]
        [InlineData(false, "London, LHR")]
        [InlineData(true, "London (LHR)")]
        public async Task AMeetGreetSearchIsSavedAsThePaymentsCartAndItsTravellersAreBookedAtTheSupplierAndSavedWithTheSignedInAgent(bool agent, string origin)
        {
            using var listener = new TestListener();
            string url = listener.Url;
            // Four calls are expected: the search, Telr create, Telr check and the booking
            // confirmation.
            var calls = listener.Answer(4, (call, body) => call.Request.Url.AbsolutePath switch
            {
                "/Search" => @"[{""ProductCode"":""A1"",""ProductName"":""Arrival VIP"",""TotalBasePrice"":40.0}]",
                "/ConfirmBooking" => @"{""BookingReferenceId"":""MG7"",""ConfirmStatus"":true}",
                _ => Telr(url, body, "3")
            }, "application/json");
            // The agent: a travel consultant (TAC) signed in.
            var identity = new CoreIdentityUser { Id = Guid.NewGuid().ToString(), UserName = "ann", NormalizedUserName = "ANN", SecurityStamp = "s", IsApproved = true };
            identity.PasswordHash = new PasswordHasher<CoreIdentityUser>().HashPassword(identity, "Pass-1234");
            var client = Site(agent ? new object[] { identity, new User { UserId = 7, UserGroupid = 3, CreatedOn = DateTime.Today }, new UserGroup { Usergroupid = 3, GroupType = "TAC" },
                new vw_Users { UserId = 7, UserUniqueId = Guid.Parse(identity.Id), UserName = "ann", CorporateId = 5, GroupType = "TAC" }, new Corporate { CorporateId = 5 }, new vw_Corporate { CorporateId = 5, CompanyName = "Acme" } } : new object[0],
                ("MeetGreet_IsActive", "1"), ("MeetGreet_URL", url), ("Telr_URL", url + "order.json"), ("TC_IsActive", "1"), ("Currency_Default", "AED"));
            if (agent)
            {
                Assert.Equal("/", (await client.PostAsync("/Login", Form(("UserName", "ann"), ("Password", "Pass-1234")))).Headers.Location.OriginalString);
            }

            string search = await Text(client.GetAsync("/MeetGreet/Home/Index"));
            Assert.Contains("<form id=\"SearchForm\" method=\"post\" action=\"/MeetGreet/Home/Search\">", search);
            Assert.Contains("if (answer == 'Success') { location = '/MeetGreet/Home/Result'; }", search);
            Assert.Equal("Success", await Text(client.PostAsync("/MeetGreet/Home/Search", Typed(search, ("Origin", origin), ("FlightNumber", "EK2"),
                ("TravelDate", "2027-01-10"), ("NumberOfAdult", "2"), ("NumberOfChildren", "0"), ("NumberOfInfant", "0")))));
            var result = await client.GetAsync("/MeetGreet/Home/Result");
            Assert.Equal(200, (int)result.StatusCode);
            Assert.Contains("<input type=\"hidden\" name=\"ProductCode\" value=\"A1\" />", await result.Content.ReadAsStringAsync());
            Assert.Equal("/MeetGreet/Home/Travellers", (await client.PostAsync("/MeetGreet/Home/SelectProduct", Form(("ProductCode", "A1")))).Headers.Location.OriginalString);
            // The travellers post answers with text that contains the gateway's service path.
            Assert.Contains("/PaymentGateway/Service", await Text(client.PostAsync("/MeetGreet/Home/Travellers", Form(("PassengerDetails[0].Title", "Mr"), ("PassengerDetails[0].FirstName", "Omar"),
                ("PassengerDetails[0].SurName", "Ali"), ("PassengerDetails[1].Title", "Mrs"), ("PassengerDetails[1].FirstName", "Sara"), ("PassengerDetails[1].SurName", "Ali"),
                ("Email", "omar@example.com"), ("Phone_PhoneNumber", "5550"), ("PaymentType", "CreditCard")))));
            await client.GetAsync("/PaymentGateway/Service");
            Assert.Equal("/MeetGreet/Home/ConfirmationWaiting", (await client.GetAsync("/PaymentGateway/ConfirmationWaiting")).Headers.Location.OriginalString);
            Assert.Equal(200, (int)(await client.GetAsync("/MeetGreet/Home/ConfirmationWaiting")).StatusCode);

            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            // The saved search (SearchId 1 from the database) is Telr's cart.
            Assert.Contains("\"cartid\":\"1\"", seen[1].Body);
            Assert.Equal("/ConfirmBooking", seen[3].Path);
            Assert.Contains("\"FirstName\":\"Omar\"", seen[3].Body);
            Assert.Contains("\"FirstName\":\"Sara\"", seen[3].Body);
            object Inserted(string table, string column)
            {
                // Exactly one INSERT into the table must have run; a second one would fail
                // Assert.Single.
                var call = Assert.Single(sql.Calls, c => c.Sql.Contains($"INSERT INTO [{table}]"));
                var insert = Regex.Match(call.Sql, $@"\[{table}\] \(([^)]*)\).*?VALUES \(([^)]*)\)", RegexOptions.Singleline);
                // Matches columns to values by position. For example, with
                // ([MeetGreet_BookingRefrenceNo], [UserId]) and VALUES (@p0, @p1), UserId is at
                // index 1, giving @p1, which is looked up as p1 in the call's values.
                return call.Values[insert.Groups[2].Value.Split(", ")[insert.Groups[1].Value.Split(", ").ToList().IndexOf($"[{column}]")].TrimStart('@')];
            }
            // The booking saved, by the signed-in agent (UserId 7); a visitor's by no user. Both travellers saved with its id (1).
            Assert.Equal(((object)"MG7", agent ? 7 : (int?)null), (Inserted("BookMaster", "MeetGreet_BookingRefrenceNo"), Inserted("BookMaster", "UserId") as int?));
            Assert.Equal(new object[] { 1, 1 }, new[] { Inserted("BookPaxDetails", "BookingId"), Inserted("BookTROtherPaxDetails", "BookingId") });
            // The agent's group (UserGroup) takes the trip-planner branch, which looks the new booking up by its id.
            Assert.Equal(agent, sql.Calls.Any(c => c.Sql.Contains("FROM [BookMaster]") && c.Sql.Contains("[BookingId] = @") && c.Values.Values.Contains(1)));
        }

        /// <summary>
        /// Pays a two-adult visa with Telr status 3. The return goes to the visa waiting page, the
        /// order amount is twice the seeded adult cost, and the waiting page's post books the visa.
        /// </summary>
        [Fact]
        public async Task TheVisaTravellersPostStartsTheCardPaymentOfTheVisasTotalAndThePaidVisaIsBooked()
        {
            (var client, var calls, string back) = await VisaPaidAt("3");

            Assert.Equal("/Visa/Home/ConfirmationWaiting", back);
            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            // Two adults at the visa type's adult cost of 100, the saved search as the cart.
            Assert.Contains("\"cartid\":\"1\",\"test\":0,\"amount\":200.00", seen[0].Body);
            // The waiting page names ConfirmationProcessing, which is the action posted to next.
            Assert.Contains("ConfirmationProcessing", await Text(client.GetAsync(back)));
            // The waiting page's post books the visa (VisaServiceBL.InsertBooking) on the database.
            Assert.Equal("Success", await Text(client.PostAsync("/Visa/Home/ConfirmationProcessing", Form(("PaymentSuccess", "True"), ("paymentType", "CreditCard")))));
        }

        [Fact]
        public async Task ADeclinedVisaPaymentShowsTheTravellersPageAgain()
        {
            (var client, _, string back) = await VisaPaidAt("-2");

            // A Telr status of -2 sends the return back to the travellers page.
            Assert.Equal("/Visa/Home/Travellers", back);
            string page = await Text(client.GetAsync(back));
            // The second traveller's entered first name is shown again, in capitals.
            Assert.Contains("name=\"PassengerDetails[1].FirstName\" value=\"OMAR\"", page);
        }

        /// <summary>The visa search page, its search of two adults, the travellers page and post by card, Telr's payment page and its return with the status code given; where the return goes.</summary>
        private async Task<(HttpClient, Task<List<(string Path, string Body, System.Net.HttpListenerRequest Request)>>, string)> VisaPaidAt(string status)
        {
            // The listener isn't in a using block. It is disposed at the end, after Telr's check
            // has been answered, and the recorded calls stay with the caller.
            var listener = new TestListener();
            string url = listener.Url;
            // Two calls are expected: the order's creation and its check, which answers with the
            // status given.
            var calls = listener.Answer(2, (call, body) => Telr(url, body, status), "application/json");
            var client = Site(("Telr_URL", url + "order.json"), ("MISC_OriginExternalUrl", "/"));

            // Visa type 3 is the one seeded by Site, and two adults are searched.
            string search = await Text(client.GetAsync("/Visa/Search/Index?Destination=AE&VisaType=3&ArrivalDate=2027-01-10&ADT=2&CHD=0"));
            Assert.Contains("<form id=\"SearchForm\" method=\"post\" action=\"/Visa/Home/Search\">", search);
            Assert.Contains("if (answer == 'Success') { location = '/Visa/Home/Travellers'; }", search);

            Assert.Equal("Success", await Text(client.PostAsync("/Visa/Home/Search", Form(("Destination", "AE"), ("VisaTypeId", "3"), ("VisaDepartureDate", "2027-01-10"), ("NumberOfAdult", "2"), ("NumberOfChild", "0"),
                ("ResidenceCountry", "AE"), ("CountryOfNationality", "IN"), ("Visa_CouponCode", "")))));
            string page = await Text(client.GetAsync("/Visa/Home/Travellers"));
            // Two adults give two traveller rows, indexes 0 and 1.
            Assert.Contains("name=\"PassengerDetails[1].DateOfBirth\"", page);
            Assert.DoesNotContain("PassengerDetails[2]", page);
            // Builds the travellers post as multipart form data. Only the first traveller's birth
            // date differs between the two posts.
            MultipartFormDataContent Travellers(string firstBirthDate)
            {
                var travellers = new MultipartFormDataContent();
                foreach (var (key, value) in new[] { ("PassengerDetails[0].Type", "ADT"), ("PassengerDetails[0].Title", "MRS"), ("PassengerDetails[0].FirstName", "Sara"), ("PassengerDetails[0].SurName", "Ali"),
                    ("PassengerDetails[0].DateOfBirth", firstBirthDate), ("PassengerDetails[0].PassportNumber", "P1"), ("PassengerDetails[1].Type", "ADT"), ("PassengerDetails[1].Title", "MR"),
                    ("PassengerDetails[1].FirstName", "Omar"), ("PassengerDetails[1].SurName", "Ali"), ("PassengerDetails[1].DateOfBirth", "1988-01-01"), ("PassengerDetails[1].PassportNumber", "P2"),
                    ("Email", "sara@example.com"), ("Phone_PhoneNumber", "5550"), ("PaymentType", "CreditCard") })
                {
                    travellers.Add(new StringContent(value), key);
                }
                return travellers;
            }
            // The kept search's visa type has children up to 12: a first adult of 6 at departure is refused.
            Assert.EndsWith("__0\"", await Text(client.PostAsync("/Visa/Home/Travellers", Travellers("2020-06-01"))));
            // With a 1990 birth date both adults pass the age check, and the answer names the
            // gateway's service URL.
            Assert.Equal("{\"msg\":\"SuccessPaymentGateWayUrl\",\"UrlRedirect\":\"/PaymentGateway/Service\"}", await Text(client.PostAsync("/Visa/Home/Travellers", Travellers("1990-01-01"))));
            Assert.Equal(url + "pay?o=R1", (await client.GetAsync("/PaymentGateway/Service")).Headers.Location.OriginalString);
            // ConfirmationWaiting runs the Telr check; the caller asserts on where it redirects.
            string back = (await client.GetAsync("/PaymentGateway/ConfirmationWaiting")).Headers.Location.OriginalString;
            listener.Dispose();
            return (client, calls, back);
        }

        /// <summary>Telr's answer: the order made, then its check with the status code given (3 paid).</summary>
        private static string Telr(string url, string body, string status)
        {
            // Request bodies containing "create" get the create answer, and every other body gets
            // the check answer. Both use order ref R1, and the create answer's url is where
            // /PaymentGateway/Service redirects.
            return body.Contains("\"create\"") ? $"{{\"method\":\"create\",\"order\":{{\"ref\":\"R1\",\"url\":\"{url}pay?o=R1\"}}}}" : $"{{\"method\":\"check\",\"order\":{{\"ref\":\"R1\",\"status\":{{\"code\":\"{status}\"}}}}}}";
        }

        /// <summary>CyberSource's answer as it posts it back to Receipt: the decision and amount, signed (HMAC-SHA256 of its signed_field_names) under the key given.</summary>
        internal static Dictionary<string, string> CyberSourceAnswer(string decision, string key)
        {
            // The signed string is built before the signature is added, so it covers only these
            // three fields and not the signature itself.
            var answer = new Dictionary<string, string> { ["decision"] = decision, ["req_amount"] = "163.20", ["signed_field_names"] = "decision,req_amount,signed_field_names" };
            // The fields become name=value pairs joined by commas, e.g.
            // decision=ACCEPT,req_amount=163.20,signed_field_names=decision,req_amount,signed_field_names.
            // This is hashed with the key's UTF-8 bytes and Base64-encoded, so a different key
            // gives a signature the receipt rejects.
            answer["signature"] = Convert.ToBase64String(HMACSHA256.HashData(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(string.Join(",", answer.Select(f => f.Key + "=" + f.Value)))));
            return answer;
        }

        /// <summary>The hotel supplier (ViaCom): one hotel, its single and double rooms, the double's cancellation charge and its booking; Telr for any other call.</summary>
        private static string Hotel(string url, string path, string body)
        {
            // The double room at 160 is what the details page shows and what Telr charges. The
            // single at 90 matches the search's PriceFrom.
            return path switch
            {
                "/Search" => @"[{""HotelCode"":""H1"",""HotelName"":""Palm"",""PriceFrom"":90.0}]",
                "/GetRooms" => @"{""HotelDetail"":{""HotelCode"":""H1"",""HotelName"":""Palm""},""RoomList"":[{""RoomTypeList"":[
                    {""RoomTypeCode"":""SGL"",""RoomTypeName"":""Single"",""RateBasisList"":[{""RateBasisName"":""BB"",""Price"":90.0,""NetPrice"":90.0}]},
                    {""RoomTypeCode"":""DBL"",""RoomTypeName"":""Double"",""RateBasisList"":[{""RateBasisName"":""BB"",""Price"":160.0,""NetPrice"":160.0}]}]}]}",
                "/GetCancellationPolicy" => @"{""RateBasisList"":[{""CancellationRule_List"":[{""Charge"":50.0}]}]}",
                "/ConfirmBooking" => @"{""RoomDetail"":[{""Room_BookingDetail"":{""Confirm_BookingReferenceNo"":""VC-881"",""Confirm_Status"":true}}]}",
                _ => Telr(url, body, "3")
            };
        }

        /// <summary>The search page's fields (a destination of city and country, as the booking's save reads it; two adults and a child of 7), then the hotel's rooms at its supplier and the double room chosen; the guests page has a row per guest.</summary>
        private static async Task HotelChosen(HttpClient client)
        {
            // Two adults and one child in one room means the guests page below has three rows,
            // indexes 0 to 2.
            Assert.Equal("Success", await Text(client.PostAsync("/Hotel/Home/SearchHotels", Form(("Destination", "Dubai, United Arab Emirates"), ("CheckInDate", "2027-01-10"), ("CheckOutDate", "2027-01-12"), ("Night", "2"),
                ("RoomDetail[0].NumberOfAdult", "2"), ("RoomDetail[0].NumberOfChild", "1"), ("RoomDetail[0].ChildList[0].Age", "7")))));
            Assert.Equal("Success", await Text(client.PostAsync("/Hotel/Home/GetHotelDetails", Form(("HotelCode", "H1"), ("ServiceType", "ViaCom"), ("GiataHotelId", "")))));
            string details = await Text(client.GetAsync("/Hotel/Home/Details"));
            // The details page's Choose buttons are GET forms, whose Room and RoomTypeList values
            // pick the room type.
            Assert.Contains("<form method=\"get\" action=\"/Hotel/Home/GetCancellationCharge_ViaCom\"", details);
            // The Choose button of the double room (Room 0, RoomTypeList 1).
            Assert.Equal(200, (int)(await client.GetAsync("/Hotel/Home/GetCancellationCharge_ViaCom?Room=0&RoomTypeList=1")).StatusCode);
            string guests = await Text(client.GetAsync("/Hotel/Home/Guests"));
            Assert.Contains("name=\"PassengerDetails[2].TitleName\"", guests);
            Assert.DoesNotContain("PassengerDetails[3]", guests);
        }

        /// <summary>The guests page's post of its three guests, paid by card; its answer.</summary>
        private static async Task<string> Guests(HttpClient client)
        {
            // All three guests go in room 0, the single room searched. The card payment type is
            // what leads to the gateway's service URL in the answer.
            return await Text(client.PostAsync("/Hotel/Home/GuestBooking", Form(
                ("PassengerDetails[0].PassengerRoomId", "0"), ("PassengerDetails[0].TitleName", "Mr."), ("PassengerDetails[0].FirstName", "Omar"), ("PassengerDetails[0].SurName", "Haddad"),
                ("PassengerDetails[1].PassengerRoomId", "0"), ("PassengerDetails[1].TitleName", "Mrs."), ("PassengerDetails[1].FirstName", "Sara"), ("PassengerDetails[1].SurName", "Haddad"),
                ("PassengerDetails[2].PassengerRoomId", "0"), ("PassengerDetails[2].TitleName", "Miss"), ("PassengerDetails[2].FirstName", "Lina"), ("PassengerDetails[2].SurName", "Haddad"),
                ("Email", "omar@example.com"), ("CountyISd_Code", "971"), ("Phone_PhoneNumber", "5550"), ("PaymentType", "CreditCard"))));
        }

        private static async Task<string> Text(Task<HttpResponseMessage> call)
        {
            // Awaits the request and then reads its body as text. The status code isn't checked
            // here.
            return await (await call).Content.ReadAsStringAsync();
        }

        /// <summary>The site on a SQL Server listener holding rows, with the static data marked loaded, the settings given and the portal's gateway (PaymentGateway_Provider, Telr unless given); its client keeps the session cookie.</summary>
        private HttpClient Site(params (string Key, string)[] settings)
        {
            return Site(new object[0], settings);
        }

        /// <summary>The site as above, its SQL Server listener holding the rows given too.</summary>
        private HttpClient Site(object[] rows, params (string Key, string)[] settings)
        {
            // Defaults are added only for keys not given. For example, passing
            // PaymentGateway_Provider as cybersource:2 drops the telr default, while B2C_IsActive,
            // Telr_StoreId and the decimal format still apply.
            Settings(settings.Concat(new[] { ("B2C_IsActive", "1"), ("PaymentGateway_Provider", "telr"), ("Telr_StoreId", "1"), ("Currency_DecimalDigit_Format", "0.00") }.Where(d => settings.All(s => s.Key != d.Item1))).ToArray());
            OBVATOStaticData.IsInitialized = true;
            // The null-coalescing assignment keeps login details already set by an earlier test
            // and fills them only when they are null.
            SabreStaticData.SABRE_LOGINDETAILS ??= new WS_Details();
            // A fresh settings list is created on each call, so changes a test makes to it don't
            // carry over. PG_Provider takes the provider setting up to its first colon:
            // cybersource:2 gives cybersource, and telr stays telr.
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1, CompanyName = "Agency", PG_Provider = global::ObbeMex.Shared.Value("PaymentGateway_Provider").Split(':')[0] } };
            var day = new DateTime(2027, 1, 10);
            // These rows are seeded for every test: the WLK role and user type, visa type 3 with
            // adult cost 100 and children up to 12, and search 1. The test's own rows are added
            // after them.
            sql = new SqlServerListener(new object[] { new IdentityRole { Id = "r1", Name = "WLK", NormalizedName = "WLK" }, new UserTypes { UserTypeId = 5, UserTypeName = "WLK" }, new VisaTypeMaster { VisaTypeId = 3, Visa_Child_Upper_Age = 12, Active = true, IsAutoassignVisRate = false, Supplier = "", AdultCost = 100m },
                new SearchDetails { SearchId = 1, DepartureDate1 = day, DepartureDate2 = day, DepartureDate3 = day, DepartureDate4 = day, DepartureDate5 = day, DepartureDate6 = day } }.Concat(rows).ToArray());
            // Both connection strings point at the listener, so every query the site makes is
            // answered and recorded there.
            site = factory.WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:OBVATOEntities", sql.ConnectionString).UseSetting("ConnectionStrings:ApplicationServices", sql.ConnectionString));
            // Redirects aren't followed, so tests read each Location header. The factory's client
            // keeps cookies, so the session carries across calls.
            var client = site.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            using var scope = site.Services.CreateScope();
            // The listener gets both contexts' design-time models, read from a scope after
            // CreateClient has started the site.
            sql.Models.Add(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().GetService<IDesignTimeModel>().Model);
            sql.Models.Add(scope.ServiceProvider.GetRequiredService<RENLERIXContext>().GetService<IDesignTimeModel>().Model);
            return client;
        }

        private static FormUrlEncodedContent Form(params (string Key, string Value)[] fields)
        {
            // Keys may repeat and keep their order in the post.
            return new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value)));
        }

        /// <summary>What the page's search form posts (its text and hidden inputs as rendered, no box ticked) with the values typed into the fields given, each of which the form has.</summary>
        private static FormUrlEncodedContent Typed(string page, params (string Key, string Value)[] typed)
        {
            // Only the SearchForm's inputs count: the text is cut from its opening tag to the
            // first </form> after it.
            string form = page.Substring(page.IndexOf("<form id=\"SearchForm\""));
            // The regex skips checkbox inputs and needs name before value inside the tag. A
            // repeated name would throw in ToDictionary, and values are HTML-decoded as a browser
            // would send them.
            var fields = Regex.Matches(form.Substring(0, form.IndexOf("</form>")), "<input (?![^>]*checkbox)[^>]*name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            foreach (var (key, value) in typed)
            {
                // A typed key the form lacks fails with the key as the message, so a renamed field
                // shows up here.
                Assert.True(fields.ContainsKey(key), key);
                fields[key] = value;
            }
            return Form(fields.Select(f => (f.Key, f.Value)).ToArray());
        }

        public void Dispose()
        {
            // Both fields are null when a test never called Site.
            site?.Dispose();
            sql?.Dispose();
            // the program's start pointed the data layer at the listener
            STPConfigurationAccessor.Configure(factory.Services.GetRequiredService<IConfiguration>());
        }
    }
}
