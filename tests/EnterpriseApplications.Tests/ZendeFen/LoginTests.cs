/*
 * Integration tests for sign-in and what a signed-in user reaches. The first and third tests use
 * the base factory directly. The rest call Site, which seeds one Identity user with view and group
 * rows on a SQL Server listener and derives a host whose two connection strings point at it. Tests
 * change the seeded user and settings after Site, send requests through a cookie-keeping client,
 * and check the responses and the SQL calls the listener recorded (sql.Calls). Dispose drops the
 * derived host and the listener, then points the static configuration accessors back at the base
 * factory's configuration.
 */
using System.Buffers.Binary;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.Users;
using Xunit;
using ZendeFen.Data;
using ZendeFen.Models;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The login page, a wrong method and LogOff on the started site (no database); the logins, and what a signed-in user sees, on a SQL Server listener.</summary>
    [Collection("ZentaVik static state")]
    public class LoginTests : HostedSiteTests, IDisposable
    {
        /// <summary>
        /// Tests that need a database build their own derived host through Site, so the base
        /// factory is left untouched.
        /// </summary>
        public LoginTests(WebApplicationFactory<Program> factory) : base(factory, start: false)
        {
        }

        [Fact]
        public async Task TheLoginPageShowsTheFormThatPostsToTheLogin()
        {
            // The default client follows redirects and keeps cookies; only the login page's status
            // and markup are read here.
            var client = factory.CreateClient();

            var response = await client.GetAsync("/Login?returnUrl=%2FFlight");

            Assert.Equal(200, (int)response.StatusCode);
            string page = await response.Content.ReadAsStringAsync();
            Assert.Contains("<form method=\"post\" action=\"/Login\">", page);
            Assert.Contains("name=\"UserName\"", page);
            Assert.Contains("<input type=\"password\" name=\"Password\" />", page);
            Assert.Contains("name=\"returnUrl\" value=\"/Flight\"", page);
            // A GET on the registration route is expected to be answered 405, so that route only
            // takes the POST used in the next test.
            Assert.Equal(405, (int)(await client.GetAsync("/Login/TravelAgentRegistration")).StatusCode);
        }

        [Fact]
        public async Task AnAgentRegistrationIsSavedWithTheChosenCity()
        {
            var client = Site("SA");

            // A sub-agent request with agency, e-mail, country and city; of these, only the city
            // code is checked afterwards.
            await client.PostAsync("/Login/TravelAgentRegistration", new FormUrlEncodedContent(new Dictionary<string, string> { ["RequestFor"] = "SubAgent", ["AgencyName"] = "Acme Travel", ["Email"] = "acme@example.com", ["CountryCode"] = "AE", ["CityCode"] = "DXB" }));

            // Assert.Single requires exactly one INSERT into B2BRegistration, then returns it so
            // its parameter values can be searched for DXB.
            Assert.Contains("DXB", Assert.Single(sql.Calls, c => c.Sql.Contains("INSERT INTO [B2BRegistration]")).Values.Values);
        }

        [Fact]
        public async Task LogOffSignsOutAndReturnsToTheLoginPage()
        {
            // Redirects are off so that the Location and Set-Cookie of the LogOff response itself
            // can be read.
            var client = factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

            var response = await client.GetAsync("/Home/LogOff");

            Assert.Equal("/Login", response.Headers.Location.OriginalString);
            // An identity cookie set to an empty value right after '=' is the header that clears
            // the sign-in cookie in the browser.
            Assert.Contains(response.Headers.GetValues("Set-Cookie"), c => c.StartsWith(".AspNetCore.Identity.Application=;"));
        }

        [Theory]
        [InlineData("SA", true)]
        [InlineData("TAD", false)]
        public async Task ALoginTakesTheBranchOfItsStoredGroupCode(string group, bool admin)
        {
            // The two theory rows differ only in the group type stored on UserGroup 3: SA is
            // expected to reach the back office, TAD to be refused.
            var client = Site(group);

            // The client keeps the cookie from the sign-in, so the back-office GET runs as the
            // signed-in user whenever the login succeeded.
            var login = await SignIn(client);
            var backOffice = await client.GetAsync("/Admin/Home/Index");

            if (admin)
            {
                Assert.Equal("/", login.Headers.Location.OriginalString);
                Assert.Contains("<h2>Dashboard</h2>", await backOffice.Content.ReadAsStringAsync());
            }
            else
            {
                // A refused login answers with the login page itself, carrying the error text, not
                // a redirect. With no sign-in cookie set, the back office then redirects to
                // /Login.
                Assert.Contains("Invalid username Or password", await login.Content.ReadAsStringAsync());
                Assert.Equal("/Login", backOffice.Headers.Location.OriginalString);
            }
        }

        [Fact]
        public async Task AUserWithTwoFactorOnIsHeldAtTheAuthenticatorAfterThePasswordUntilTheCodeOfTheAppIsGiven()
        {
            // the user's authenticator app holds the key JBSWY3DPEHPK3PXP
            var key = new IdentityUserToken<string> { LoginProvider = "[AspNetUserStore]", Name = "AuthenticatorKey", Value = "JBSWY3DPEHPK3PXP" };
            // The token is passed as an extra seeded row. Its UserId is only filled in on the next
            // line, because the identity's Id is a new Guid made inside Site.
            var client = Site("SA", key);
            (key.UserId, identity.TwoFactorEnabled) = (identity.Id, true);
            // The keys are written into the derived host's own IConfiguration, which switches the
            // two two-factor settings on for this host.
            var appSettings = site.Services.GetRequiredService<IConfiguration>();
            (appSettings["AppSettings:Is2FactorAuthenticator"], appSettings["AppSettings:Is2FactorAuthenticator_User"]) = ("true", "B2B");
            // the app's code now: the key's bytes, HMAC-SHA1 of the 30-second step
            byte[] step = new byte[8];
            // TOTP time step: Unix seconds divided by 30, written as 8 big-endian bytes. For
            // example, 1,700,000,000 seconds gives step 56,666,666.
            BinaryPrimitives.WriteInt64BigEndian(step, DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 30);
            byte[] hash = new HMACSHA1(Encoding.ASCII.GetBytes("Hello!").Concat(new byte[] { 0xDE, 0xAD, 0xBE, 0xEF }).ToArray()).ComputeHash(step);
            // TOTP dynamic truncation. The low four bits of the last hash byte give an offset of 0
            // to 15, and the four bytes there are read big-endian. The top bit is masked off, then
            // the value is taken mod 1,000,000 and padded to six digits. For example, a last byte
            // of 0x5A gives offset 10; a value of 1,234,567,890 gives "567890", and 42 gives
            // "000042".
            string code = ((BinaryPrimitives.ReadInt32BigEndian(hash.AsSpan(hash[^1] & 0xf)) & 0x7fffffff) % 1000000).ToString("D6");

            // After the password step the user is not yet fully signed in. The back-office GET is
            // expected to redirect to /Authentication, and only the posted code yields a redirect
            // to a page that shows the dashboard.
            await SignIn(client);
            var held = await client.GetAsync("/Admin/Home/Index");
            var verified = await client.PostAsync("/Authentication", new FormUrlEncodedContent(new Dictionary<string, string> { ["Code"] = code }));

            // The null-conditional keeps a missing Location from throwing, so the assertion
            // reports the mismatch instead.
            Assert.Equal("/Authentication", held.Headers.Location?.OriginalString);
            // The redirect given after the code is followed with the same client, so it carries
            // the cookie issued by the verification.
            Assert.Contains("<h2>Dashboard</h2>", await (await client.GetAsync(verified.Headers.Location)).Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task AWrongPasswordOfAnUnapprovedUserShowsTheLoginWithTheLockedMessage()
        {
            var client = Site("TAD");
            // IsApproved is set on the seeded identity object after Site has built it, and before
            // any request is sent.
            identity.IsApproved = false;

            // With a wrong password, an unapproved user is expected to see the locked message
            // rather than the invalid-credentials text.
            var login = await client.PostAsync("/Login", Form("ann", "Wrong-1234"));

            Assert.Contains("user is Locked due to invalid attempts", await login.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task ALoginCarriedOnWithoutAPasswordAfterTheSignOnIsOnlyForTheUserWhoSignedOn()
        {
            // The corporate row 5, together with the CorporateId set on the view row next, places
            // the seeded user in a corporate.
            var client = Site("CRT", new Corporate { CorporateId = 5 });
            user.CorporateId = 5;
            Settings(("Currency_Default", "AED"), ("TC_IsActive", "1"), ("BackOffice_EnableMultiSSO", "1"));
            // CarryOn builds the continuation post: a user name, an empty password and
            // SSORedirectType WorkSpace.
            FormUrlEncodedContent CarryOn(string userName) => new FormUrlEncodedContent(new Dictionary<string, string> { ["UserName"] = userName, ["Password"] = "", ["SSORedirectType"] = "WorkSpace" });

            // the password sign-on of a corporate user comes back to the login page for where to go on to
            Assert.Equal("/Login", (await SignIn(client)).Headers.Location.OriginalString);
            // Both continuation posts use the same cookie-keeping client. A different user name is
            // expected to be refused with the login page, while the user who signed on goes on to
            // "/".
            var other = await client.PostAsync("/Login", CarryOn("bob"));
            var same = await client.PostAsync("/Login", CarryOn("ann"));

            Assert.Contains("Invalid username Or password", await other.Content.ReadAsStringAsync());
            Assert.Equal("/", same.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task ThePasswordFormSendsTheSignedOutToLoginAndShowsItsMessages()
        {
            var client = Site("SA");

            // Before sign-in, the password form is expected to redirect to Login with ReturnUrl
            // carrying the encoded form path.
            Assert.Equal("/Login?ReturnUrl=%2FHome%2FProfileChangePassword", (await client.GetAsync("/Home/ProfileChangePassword")).Headers.Location.PathAndQuery);
            await SignIn(client);
            // Empty fields fail model validation. The action is expected to render the form again
            // with 200 and the required-field message instead of redirecting.
            var form = await client.PostAsync("/Home/ProfileChangePassword", new FormUrlEncodedContent(new Dictionary<string, string> { ["OldPassword"] = "", ["NewPassword"] = "" }));

            string page = await form.Content.ReadAsStringAsync();
            Assert.Equal(200, (int)form.StatusCode);
            Assert.Contains("The OldPassword field is required.", page);
            Assert.Contains("name=\"NewPassword\"", page);
        }

        [Fact]
        public async Task APasswordChangePostedWhenOnlyTheSignInCookieIsLeftGoesToLogOff()
        {
            var client = Site("SA");
            var login = await SignIn(client);
            // With HandleCookies off, the client sends only what is put into
            // DefaultRequestHeaders; the signed-in client's cookie jar is not shared with it.
            var cookieOnly = site.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false, HandleCookies = false });
            // Split(';')[0] keeps only the cookie's name=value and drops its attributes. Any other
            // cookie from the sign-in response is left out, so only the sign-in cookie reaches the
            // site.
            cookieOnly.DefaultRequestHeaders.Add("Cookie", login.Headers.GetValues("Set-Cookie").First(c => c.StartsWith(".AspNetCore.Identity.Application=")).Split(';')[0]);

            var form = await cookieOnly.PostAsync("/Home/ProfileChangePassword", new FormUrlEncodedContent(new Dictionary<string, string> { ["OldPassword"] = "Pass-1234", ["NewPassword"] = "Pass-5678" }));

            // With just the identity cookie, the password post is expected to redirect to LogOff
            // instead of being processed.
            Assert.Equal("/Home/LogOff", form.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task TheTravellersPageSignsInAndFillsAUserWithTheDeclaredNamesAndMvcDates()
        {
            var client = Site("SA");

            // /Home/Login answers with JSON-encoded strings: empty fields and a wrong password
            // each give their own false code. The right password gives "true" and also signs the
            // client in, which the FetchSelectedUser post below needs.
            Assert.Equal("\"false_UserNamePasswordRequire\"", await (await client.PostAsync("/Home/Login", Form("", ""))).Content.ReadAsStringAsync());
            Assert.Equal("\"false_WrongUser\"", await (await client.PostAsync("/Home/Login", Form("ann", "wrong"))).Content.ReadAsStringAsync());
            Assert.Equal("\"true\"", await (await client.PostAsync("/Home/Login", Form("ann", "Pass-1234"))).Content.ReadAsStringAsync());
            // UserId 7 is the seeded user, so the fill is expected to carry that user's view row.
            var user = await client.PostAsync("/Flight/Home/FetchSelectedUser", new FormUrlEncodedContent(new Dictionary<string, string> { ["UserId"] = "7" }));

            string fill = await user.Content.ReadAsStringAsync();
            Assert.Contains("\"FirstName\":\"Ann\"", fill);
            // DateParseHandling.None keeps DOB as its raw string. Under the default, Json.NET
            // would parse the "/Date(...)/" form into a DateTime, and the string cast would no
            // longer start with "/Date(".
            Assert.StartsWith("/Date(", (string)JsonConvert.DeserializeObject<JObject>(fill, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None })["DOB"]);
            // an account not signed in for the configured days is deactivated and sent back to the login page
            Settings(("Currency_Default", "AED"), ("PADSS_UserInactivityDays", "30"));
            // The same right password that gave "true" above is now expected to be answered
            // false_WrongUser once the inactivity setting is on.
            Assert.Equal("\"false_WrongUser\"", await (await client.PostAsync("/Home/Login", Form("ann", "Pass-1234"))).Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task TheMeetGreetTravellersPageHasItsSignInBoxAndFillsTheSignedInUser()
        {
            var client = Site("SA");
            Settings(("Currency_Default", "AED"), ("PaymentGateway_Provider", "Telr"), ("B2C_MeetGreetCountDownSecond", "0"), ("Currency_DecimalDigit_Format", "0.00"));

            // The JSON login signs the client in, so the Travellers page below renders for the
            // signed-in user.
            await client.PostAsync("/Home/Login", Form("ann", "Pass-1234"));
            string page = await (await client.GetAsync("/MeetGreet/Home/Travellers")).Content.ReadAsStringAsync();

            Assert.Contains("<input type=\"text\" id=\"TravellersUserName\" /> <input type=\"password\" id=\"TravellersPassword\" />", page);
            Assert.Contains("<div id=\"dvLogInFailure\"", page);
            Assert.Contains("<input type=\"text\" id=\"userId\"", page);
            // The seeded user's id 7 is expected in the page's script that fills the userId input.
            Assert.Contains("$(\"#userId\").val('7');", page);
        }

        [Fact]
        public async Task ACorporateTravellersApprovalGridAsksForItsCorporateAndPagesTheSearchedRows()
        {
            // Besides the corporate rows, twelve procedure result rows are seeded with OrderNo 1
            // to 12. Each multiple of 3 (3, 6, 9, 12) is HotelBooking; the other eight are
            // FlightBooking.
            var client = Site("CRT", new object[] { new Corporate { CorporateId = 5 }, new vw_Corporate { CorporateId = 5, CompanyName = "Acme" } }.Concat(
                Enumerable.Range(1, 12).Select(i => new Usp_ApprovedOrderList_NewResult { OrderNo = i, BookingType = i % 3 == 0 ? "HotelBooking" : "FlightBooking" })).ToArray());
            // The corporate and group type are set on the view row that Site seeded.
            user.CorporateId = 5;
            user.GroupType = "CRT";
            Settings(("Currency_Default", "AED"), ("TC_IsActive", "1"));
            await SignIn(client);
            // The grid filter holds one rule, BookingType equal to HotelBooking. It is escaped so
            // it can travel as a query-string value.
            string filters = Uri.EscapeDataString("{\"groupOp\":\"AND\",\"rules\":[{\"field\":\"BookingType\",\"op\":\"eq\",\"data\":\"HotelBooking\"}]}");

            // Page 1, three rows per page, with search on and sort by OrderNo descending.
            var grid = JObject.Parse(await (await client.GetAsync("/OrderApprove/OrderApprove/OrderApprovalDetail?filterOption=0&_search=true&page=1&rows=3&sidx=OrderNo&sord=desc&filters=" + filters)).Content.ReadAsStringAsync());

            // Worked through: the filter keeps the four hotel rows 3, 6, 9 and 12, so Records is
            // 4. Pages of three give Total = ceil(4/3) = 2, and the first page in descending order
            // is 12, 9, 6.
            Assert.Equal(new long[] { 12, 9, 6 }, grid["Rows"].Select(r => (long)r["OrderNo"]));
            Assert.Equal(2, (int)grid["Total"]);
            Assert.Equal(4, (int)grid["Records"]);
            // The procedure's Corporate parameter is expected to carry the company name of
            // vw_Corporate 5, not the id.
            Assert.Equal("Acme", sql.Calls.Single(c => c.Sql.Contains("[Usp_ApprovedOrderList_New]")).Values["Corporate"]);
        }

        [Fact]
        public async Task AnApproverOpensTheOrderAndApprovesAndRejectsItThroughSpApproveTR()
        {
            // Booking 41 belongs to corporate 5, whose approval process is on; NextApprovalId
            // "#7#" contains the seeded user's id 7. The pax row and trip-type rule supply the
            // order page's details.
            var client = Site("SA", new BookMaster { BookingId = 41, BookingType = "HotelBooking", Hotel_DestinationCode = "DXB", CorporateId = 5, NextApprovalId = "#7#", TripType = 2, BookDate = DateTime.Today, CreatedOn = DateTime.Today },
                new BookPaxDetails { PaxId = 1, BookingId = 41, FirstName = "Bea" }, new TripType_ServiceRule { TripType = "Business" }, new Corporate { CorporateId = 5, IsApprovalProcess = true });
            await SignIn(client);

            string order = await (await client.GetAsync("/OrderApprove/OrderApprove/GetOrderApproveById?bookingId=41")).Content.ReadAsStringAsync();
            // The same form, with IsApproved=1, is posted to both actions. The isApprove values
            // expected below differ (1, then 0), so the action chosen decides approval, not the
            // field.
            var form = new Dictionary<string, string> { ["BookingId"] = "41", ["IsApproved"] = "1", ["OrderApproveDetail.Remarks"] = "ok" };
            var approve = await client.PostAsync("/OrderApprove/OrderApprove/SaveOrderApprove", new FormUrlEncodedContent(form));
            var reject = await client.PostAsync("/OrderApprove/OrderApprove/SaveOrderReject", new FormUrlEncodedContent(form));

            Assert.Contains("41 HotelBooking Business DXB", order);
            Assert.Contains("<form method=\"post\" action=\"/OrderApprove/OrderApprove/SaveOrderApprove\">", order);
            Assert.Contains("formaction=\"/OrderApprove/OrderApprove/SaveOrderReject\"", order);
            Assert.Equal("Success", await approve.Content.ReadAsStringAsync());
            Assert.Equal("Success", await reject.Content.ReadAsStringAsync());
            // Calls are kept in the order they were made: the first sp_ApproveTR call comes from
            // approve, the second from reject.
            var steps = sql.Calls.Where(c => c.Sql.Contains("[sp_ApproveTR]")).Select(c => c.Values).ToList();
            // Assert.Equal on object arrays compares each element with Equals, so the types must
            // match too: the booking id is expected as long 41L, while isApprove and UserId are
            // ints.
            Assert.Equal(new object[] { 41L, 1, 7, "ok" }, new[] { steps[0]["Bookingid"], steps[0]["isApprove"], steps[0]["UserId"], steps[0]["Remark"] });
            Assert.Equal(new object[] { 41L, 0, 7 }, new[] { steps[1]["Bookingid"], steps[1]["isApprove"], steps[1]["UserId"] });
        }

        [Fact]
        public async Task AnApprovalSavesTheTicketNumbersAndThePolicyNumberEntered()
        {
            var client = Site("SA", new BookMaster { BookingId = 41, BookingType = "FlightBooking", BookDate = DateTime.Today, CreatedOn = DateTime.Today }, new BookPaxDetails { PaxId = 1, BookingId = 41, FirstName = "Bea" });
            await SignIn(client);

            // btype selects what is saved. Flight reads a ticket number from the field named
            // PaxId- followed by the pax id (pax 1 here), and Insurance reads Ins_PolicyNumber.
            var flight = await client.PostAsync("/OrderApprove/OrderApprove/SaveOrderApprove", new FormUrlEncodedContent(new Dictionary<string, string> { ["BookingId"] = "41", ["IsApproved"] = "1", ["btype"] = "Flight", ["PaxId-1"] = "176-1234567890" }));
            var insurance = await client.PostAsync("/OrderApprove/OrderApprove/SaveOrderApprove", new FormUrlEncodedContent(new Dictionary<string, string> { ["BookingId"] = "41", ["IsApproved"] = "1", ["btype"] = "Insurance", ["Ins_PolicyNumber"] = "POL-77" }));

            Assert.Equal(("Success", "Success"), (await flight.Content.ReadAsStringAsync(), await insurance.Content.ReadAsStringAsync()));
            // Each update must occur exactly once and carry the value that was entered.
            Assert.Contains("176-1234567890", sql.Calls.Single(c => c.Sql.Contains("UPDATE [BookPaxDetails] SET")).Values.Values);
            Assert.Contains("POL-77", sql.Calls.Single(c => c.Sql.Contains("UPDATE [BookMaster] SET")).Values.Values);
        }

        [Theory]
        [InlineData(5, true)]
        [InlineData(9, false)]
        public async Task ACorporateTravellerTakesAServiceOutOfATripOfTheirOwnCorporateOnly(int bookingCorporate, bool removed)
        {
            // The booking's corporate comes from the theory row. Only 5 matches the CorporateId
            // set on the user on the next line.
            var client = Site("CRT", new Corporate { CorporateId = 5 }, new BookMaster { BookingId = 41, BookingType = "HOTEL", Supplier = "Amadeus", CorporateId = bookingCorporate, OrderNo = 3 });
            user.CorporateId = 5;
            Settings(("Currency_Default", "AED"), ("TC_IsActive", "1"));
            await SignIn(client);

            // The booking id travels in the query string, and the POST has no body.
            var answer = JObject.Parse(await (await client.PostAsync("/OrderApprove/OrderApprove/RemoveServiceFromTripPlanner?BookingId=41", null)).Content.ReadAsStringAsync());

            Assert.Equal(removed, (bool)answer["IsSucceeded"]);
            // A refused removal is expected to leave BookMaster without any UPDATE.
            Assert.Equal(removed, sql.Calls.Any(c => c.Sql.Contains("UPDATE [BookMaster]")));
        }

        [Fact]
        public async Task TheAirTabsFormSavesItsTypedValuesThroughItsOwnActionAndKeepsTheStoredBankDetails()
        {
            // The view row holds the stored bank details; the plain PortalSettings and
            // PortalSettings_Lang rows are the ones the save updates.
            var client = Site("SA", new vw_PortalSettings { CompanyId = 1, LanguageId = 1, PortalSettingsLangId = 1, BankDetails = "IBAN AE07 0331" }, new global::MELTAFEN.Models.PortalSettings { CompanyId = 1 },
                new PortalSettings_Lang { PortalSettingsLangId = 1, LanguageId = 1 });
            await SignIn(client);
            string page = await (await client.GetAsync("/Admin/Settings/PortalSettingAirDetails?LanguageId=1")).Content.ReadAsStringAsync();

            Assert.Contains("<form method=\"post\" action=\"/Admin/Settings/SavePortalSettingsAir\">", page);
            // The regex reads every input that has a name followed by a value. The lookahead skips
            // any tag with "checkbox" before its closing '>'. A tag like <input type="text"
            // name="Air_PNR_QueueNo" value="" /> gives the pair (Air_PNR_QueueNo, "").
            var fields = Regex.Matches(page, "<input (?![^>]*checkbox)[^>]*name=\"(\\w+)\"[^>]*value=\"([^\"]*)\"").Select(m => KeyValuePair.Create(m.Groups[1].Value, m.Groups[2].Value)).ToList();
            // The two fields are replaced with typed values; every other field is posted back as
            // rendered.
            fields.RemoveAll(f => f.Key is "Air_PNR_QueueNo" or "Air_MaxServiceFee");
            fields.AddRange(new[] { KeyValuePair.Create("Air_PNR_QueueNo", "Q55"), KeyValuePair.Create("Air_MaxServiceFee", "12.5") });
            var save = await client.PostAsync("/Admin/Settings/SavePortalSettingsAir", new FormUrlEncodedContent(fields));

            // After saving, the action is expected to redirect back to the settings details on tab
            // 2 of company 1.
            Assert.Equal("/Admin/Settings/PortalSettingsDetails?CompanyId=1&tabid=2", save.Headers.Location.OriginalString);
            var update = sql.Calls.Single(c => c.Sql.Contains("UPDATE [PortalSettings] SET")).Values;
            Assert.Contains("Q55", update.Values);
            // Contains compares with Equals, so the fee parameter must be the decimal 12.5m; a
            // double 12.5 would not match.
            Assert.Contains(12.5m, update.Values);
            // The language-row update is expected to still carry the bank details taken from the
            // stored view row.
            Assert.Contains("IBAN AE07 0331", sql.Calls.Single(c => c.Sql.Contains("UPDATE [PortalSettings_Lang] SET")).Values.Values);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task AMessengerNoticeReachesAUserAfterASignInWithOrWithoutOpeningTheHomePageFirst(bool homeFirst)
        {
            var client = Site("SA");
            // ST_ActiveSessions is static and shared across tests, so it is emptied first to keep
            // earlier tests' sessions out.
            OBVATOStaticData.ST_ActiveSessions = new List<ActiveSession>();
            // The theory row decides whether the home page is opened before signing in. The notice
            // is expected to arrive in both cases.
            if (homeFirst) await client.GetAsync("/");
            await SignIn(client);
            await client.GetAsync("/Admin/Home/Index");
            // A fresh request id lets the final assertion find this test's notice only.
            string request = Guid.NewGuid().ToString();

            // The socket is opened on the test server directly, so it does not carry the
            // HttpClient's cookies.
            var socket = await site.Server.CreateWebSocketClient().ConnectAsync(new Uri("ws://localhost/messenger"), CancellationToken.None);
            // Send appends the 0x1E record separator that ends each SignalR JSON message and sends
            // the text as one frame. It then reads a single frame of up to 64 KiB and returns it
            // decoded; a reply spread over several frames would be cut short.
            async Task<string> Send(string json)
            {
                await socket.SendAsync(Encoding.UTF8.GetBytes(json + "\u001e"), WebSocketMessageType.Text, true, CancellationToken.None);
                var buffer = new byte[65536];
                return Encoding.UTF8.GetString(buffer, 0, (await socket.ReceiveAsync(buffer, CancellationToken.None)).Count);
            }
            // The SignalR handshake must come before any invocation on the connection.
            await Send("{\"protocol\":\"json\",\"version\":1}");
            // Invokes BroadCastMessage with a credit-voucher request notice addressed to user 7
            // and sent by user 1.
            await Send("{\"type\":1,\"invocationId\":\"1\",\"target\":\"BroadCastMessage\",\"arguments\":[{\"NotifyType\":\"CreditVoucher\",\"CreditVoucher_RequestId\":\"" + request
                + "\",\"CreditVoucher_RequestTo\":\"7\",\"CreditVoucher_RequestBy\":\"1\",\"EventName\":\"Request\"},\"CreditVoucher\"]}");

            // The reply to GetAllMessages is expected to contain the request id of the notice just
            // broadcast.
            Assert.Contains(request, await Send("{\"type\":1,\"invocationId\":\"2\",\"target\":\"GetAllMessages\",\"arguments\":[]}"));
        }

        [Fact]
        public async Task WithoutMultiLoginEachSignInKeepsItsSessionAndSendsTheUsersOtherSessionToLoginButARefusedOneLeavesItAlone()
        {
            // The seeded blocked-by-user result is true. Only the client that sends
            // X-Forwarded-For below is refused, while the first client signs in.
            var first = Site("DA", new Usp_IsIpAddress_Blocked_ByUserResult { Result = true });
            Settings(("Currency_Default", "AED"), ("MISC_DonotAllowUsersMultilogin", "1"));
            // The static session list is emptied so that only this test's sign-ins count toward
            // the single-login rule.
            OBVATOStaticData.ST_ActiveSessions = new List<ActiveSession>();
            await first.GetAsync("/Home/Index");
            await SignIn(first);
            Assert.Equal(200, (int)(await first.GetAsync("/Admin/Home/Index")).StatusCode);

            // the right password from an address the rules block is refused, and the signed-in browser stays signed in
            var blocked = site.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            // X-Forwarded-For supplies a client address for this request, separate from the first
            // client.
            blocked.DefaultRequestHeaders.Add("X-Forwarded-For", "10.1.2.3");
            // The refused sign-in is expected to redirect to the outside address instead of to the
            // back office.
            Assert.Equal("http://www.google.co.in/", (await SignIn(blocked)).Headers.Location.OriginalString);
            Assert.Equal(200, (int)(await first.GetAsync("/Admin/Home/Index")).StatusCode);

            var second = site.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            // A second successful sign-in for the same user takes over: it reaches the back
            // office, and the first client is then sent to Login.
            await SignIn(second);
            Assert.Equal(200, (int)(await second.GetAsync("/Admin/Home/Index")).StatusCode);

            Assert.Equal("/Login", (await first.GetAsync("/Admin/Home/Index")).Headers.Location.OriginalString);
            // signing in again there keeps that session and sends the other one to Login
            await SignIn(first);
            Assert.Equal(200, (int)(await first.GetAsync("/Admin/Home/Index")).StatusCode);
            Assert.Equal("/Login", (await second.GetAsync("/Admin/Home/Index")).Headers.Location.OriginalString);
        }

        [Fact]
        public async Task AVisitorFromABlockedAddressIsSentAwayRatherThanOnToTheLoginPage()
        {
            var client = Site("SA", new Usp_IsIpAddress_BlockedResult { Result = true });
            // The address header is set on the client, so every request from it carries the
            // blocked address.
            client.DefaultRequestHeaders.Add("X-Forwarded-For", "10.1.2.3");

            var page = await client.GetAsync("/Flight/Home/Index");

            // The blocked visitor is expected to be redirected to the outside address rather than
            // to the login page.
            Assert.Equal("http://www.google.co.in/", page.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task ACorporateConsultantOnAPageNotServedWithB2COffReachesTheSitesLogOff()
        {
            // A CRC user with corporate rows and a user type 1 named Admin; the department set
            // next links the user to that type id.
            var client = Site("CRC", new Corporate { CorporateId = 5 }, new vw_Corporate { CorporateId = 5 }, new UserTypes { UserTypeId = 1, UserTypeName = "Admin" });
            Settings(("Currency_Default", "AED"), ("Corporate_IsActive", "1"));
            user.Department = 1;
            await SignIn(client);

            var page = await client.GetAsync("/Flight/Home/Index");

            // The page is expected to redirect to LogOff, and following that redirect is expected
            // to lead on to /Login.
            Assert.Equal("/Home/LogOff", page.Headers.Location.OriginalString);
            Assert.Equal("/Login", (await client.GetAsync(page.Headers.Location)).Headers.Location.OriginalString);
        }

        [Fact]
        public async Task APartnersBookFlightWithItsKeyFromAnAllowedAddressBooksTheKiwiFlightOfItsSavedSearchAndAWrongKeyOrAddressIsRefused()
        {
            // The listener stands in for the flight supplier and is disposed when the test ends.
            using var listener = new TestListener();
            // Kiwi offers one flight; its PNR is KW1.
            var kiwi = listener.Answer(4, (c, body) => c.Request.Url.AbsolutePath == "/BookPNR" ? @"{""AirResult"":{""PNRNo"":""KW1""}}" : c.Request.Url.AbsolutePath != "/DealsSearch" ? "{}"
                : @"{""currency"":""AED"",""data"":[{""flyFrom"":""DXB"",""flyTo"":""KHI"",""price"":1100,""route"":[{""airline"":""FZ"",""flight_no"":331,""fare_category"":""M"",""fare_family"":""Lite"",
                    ""flyFrom"":""DXB"",""flyTo"":""KHI"",""local_departure"":""2030-05-01T08:00:00"",""local_arrival"":""2030-05-01T11:00:00"",""return"":0}]}]}");
            // The same day is used for all six departure dates of the saved search.
            var day = new DateTime(2030, 5, 1);
            // The one-way search of one adult the flight search page saved.
            var client = Site("TAD", new SearchDetails { SearchId = 1, OneWay = true, AirFromCity1 = "Dubai (DXB)", AirToCity1 = "Karachi (KHI)", DepartureDate1 = day, DepartureDate2 = day, DepartureDate3 = day,
                DepartureDate4 = day, DepartureDate5 = day, DepartureDate6 = day, Adult = 1, Child = 0, Infant = 0 });
            (user.AuthenticationKey, user.WebService_IpAddress) = ("key-1", "10.0.0.9");
            // The supplier's URL setting is pointed at the listener, so the site's supplier calls
            // reach it.
            Settings(("Currency_Default", "AED"), ("WebService_IsActive", "1"), ("Kiwi_IsActive", "1"), ("Kiwi_Url", listener.Url));
            // One portal settings row with language 1 replaces the empty row that Site set.
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1 } };
            // The booking request names saved search 1, one adult's price, and the segment the
            // listener offers.
            string flight = @"{""FlightItineraries"":{""SearchId"":""1"",""SuppCode"":""Kiwi"",""FlightType"":""OneWay"",""Price"":[{""CurrencyCode"":""AED"",""PaxType"":""ADT"",""PaxQty"":1,""TotalPrice"":1100}],
                ""Result"":[{""Segments"":[{""AirlineCode"":""FZ"",""FlightNumber"":""331"",""Cabin"":""M"",""FareName"":""Lite""}]}]},
                ""Passengers"":[{""Type"":""ADT"",""Title"":""Mrs"",""FirstName"":""Ann"",""SurName"":""Lee"",""Email"":""ann@example.com"",""PhoneCountryCode"":""971"",""PhoneNumber"":""501234567"",
                ""DateOfBirth"":""1990-05-17"",""Gender"":""Female"",""DocumentType"":""Passport"",""DocumentNumber"":""P1234567"",""DocumentIssueCountry"":""AE"",""DocumentNationalityCountry"":""AE"",
                ""DocumentIssueDate"":""2025-01-01"",""DocumentExpireDate"":""2035-01-01""}]}";
            // BookFlight posts the flight JSON with the credentials and key in headers, adding
            // X-Forwarded-For only when an address is given. It returns the answer's StatusCode
            // and the first error message. Errors[0] is read on every path, so each answer checked
            // here is expected to contain one entry, even on success.
            async Task<(int, string)> BookFlight(string key, string address = null)
            {
                var request = new HttpRequestMessage(HttpMethod.Post, "/api/TravelApi/BookFlight") { Content = new StringContent(flight, Encoding.UTF8, "application/json") };
                request.Headers.Add("UserName", "ann");
                request.Headers.Add("Password", "Pass-1234");
                request.Headers.Add("AuthenticationKey", key);
                if (address != null) request.Headers.Add("X-Forwarded-For", address);
                var answer = JObject.Parse(await (await client.SendAsync(request)).Content.ReadAsStringAsync());
                return ((int)answer["StatusCode"], (string)answer["Errors"][0]["ErrorMessage"]);
            }

            // The partner's key passes on to the check of the caller's address, which is not the partner's (113); another key is refused (111).
            Assert.Equal((113, "You are restricted."), await BookFlight("key-1"));
            Assert.Equal((111, "Unauthorized user."), await BookFlight("key-2"));
            // From the partner's address the flight Kiwi offers for the saved search is booked and saved for the partner (UserId 7).
            Assert.Equal((101, ""), await BookFlight("key-1", "10.0.0.9"));
            // Awaiting the listener's task gives the requests it recorded, in order, once the
            // successful booking has made them.
            var seen = await kiwi;
            Assert.Equal(new[] { "/DealsSearch", "/FareQuote", "/IsBookable", "/BookPNR" }, seen.Select(c => c.Path));
            // The first request's body is expected to carry the passenger counts of the saved
            // search.
            Assert.Contains(@"""adults"":1,""children"":0,""infants"":0", seen[0].Body);
            // The boxed int 7 is compared with Equals, so the BookMaster INSERT must carry UserId
            // 7 as an int.
            Assert.Contains(7, Assert.Single(sql.Calls, c => c.Sql.Contains("INSERT INTO [BookMaster]")).Values.Values);
            Assert.Contains("P1234567", Assert.Single(sql.Calls, c => c.Sql.Contains("INSERT INTO [BookPaxDetails]")).Values.Values);
            Assert.Contains("331", Assert.Single(sql.Calls, c => c.Sql.Contains("INSERT INTO [BookingSegment]")).Values.Values);
        }

        /// <summary>
        /// Set by each Site call; it holds the SQL calls that the assertions search.
        /// </summary>
        private SqlServerListener sql;
        /// <summary>
        /// The host derived in Site. Tests use it to make further clients, reach its services, and
        /// open a WebSocket.
        /// </summary>
        private WebApplicationFactory<Program> site;
        /// <summary>
        /// The seeded view row. Tests set its properties after Site returns to shape the user for
        /// the request.
        /// </summary>
        private vw_Users user;
        /// <summary>
        /// The seeded Identity user, whose Id also serves as the view row's UserUniqueId.
        /// </summary>
        private CoreIdentityUser identity;

        /// <summary>The site on a SQL Server listener that holds the user "ann" (password Pass-1234, the view row in user) of the group stored as group, and the rows more; its client keeps the cookies.</summary>
        private HttpClient Site(string group, params object[] more)
        {
            // The currency setting is given first, and tests that need more call Settings again,
            // listing it once more.
            Settings(("Currency_Default", "AED"));
            // The static data is shared across tests, so each Site marks it initialized and resets
            // the portal settings to one empty row.
            OBVATOStaticData.IsInitialized = true;
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings() };
            // NormalizedUserName is the uppercase form that Identity's user lookup by name
            // searches.
            identity = new CoreIdentityUser { Id = Guid.NewGuid().ToString(), UserName = "ann", NormalizedUserName = "ANN", SecurityStamp = "s", IsApproved = true };
            // The hash is made with Identity's own PasswordHasher, so a sign-in with Pass-1234
            // passes the real password check.
            identity.PasswordHash = new PasswordHasher<CoreIdentityUser>().HashPassword(identity, "Pass-1234");
            // The seeded rows are: the identity; User 7 in group 3; group 3 with the given group
            // type; and the view row, kept in the user field and tied to the identity by
            // UserUniqueId. Extra rows follow in order.
            sql = new SqlServerListener(new object[] { identity, new User { UserId = 7, UserGroupid = 3, CreatedOn = DateTime.Today }, new UserGroup { Usergroupid = 3, GroupType = group },
                user = new vw_Users { UserId = 7, UserUniqueId = Guid.Parse(identity.Id), UserName = "ann", CorporateId = 0, FirstName = "Ann", DOB = new DateTime(1990, 5, 17) } }.Concat(more).ToArray());
            // Both connection strings point at the listener, so both data contexts reach it.
            site = factory.WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:OBVATOEntities", sql.ConnectionString).UseSetting("ConnectionStrings:ApplicationServices", sql.ConnectionString));
            // The client is made here, but no request is sent until Site returns, by which time
            // both models have been added.
            var client = site.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            using var scope = site.Services.CreateScope();
            // The Identity store's tables first: the portal's model maps AspNetUsers too.
            sql.Models.Add(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().GetService<IDesignTimeModel>().Model);
            // The portal model follows the Identity model.
            sql.Models.Add(scope.ServiceProvider.GetRequiredService<RENLERIXContext>().GetService<IDesignTimeModel>().Model);
            return client;
        }

        private static FormUrlEncodedContent Form(string userName, string password)
        {
            // A login form with only the two credential fields; an empty string posts an empty
            // field.
            return new FormUrlEncodedContent(new Dictionary<string, string> { ["UserName"] = userName, ["Password"] = password });
        }

        private static Task<HttpResponseMessage> SignIn(HttpClient client)
        {
            // Posts the seeded user's correct password to /Login. The result depends on the group,
            // approval and settings the test has set.
            return client.PostAsync("/Login", Form("ann", "Pass-1234"));
        }

        public void Dispose()
        {
            // The host is disposed before the listener it points at.
            site?.Dispose();
            sql?.Dispose();
            // the program's start pointed the data layer and the settings at the site's own
            STPConfigurationAccessor.Configure(factory.Services.GetRequiredService<IConfiguration>());
            global::ZentaVik.ConfigurationAccessor.Configure(factory.Services.GetRequiredService<IConfiguration>());
        }

        [Fact]
        public async Task APartnersHoldBookingFlightOfTheSegmentKiwiOffersBooksItAtKiwiAndSavesItWithTheTravellersDocumentForThePartner()
        {
            using var kiwi = new TestListener();
            // Only /DealsSearch and /BookPNR get real bodies; every other path is answered with an
            // empty JSON object.
            var calls = kiwi.Answer(4, (c, body) => c.Request.Url.AbsolutePath switch
            {
                "/DealsSearch" => @"{""currency"":""AED"",""data"":[{""flyFrom"":""DXB"",""flyTo"":""KHI"",""price"":300,""route"":[
                    {""airline"":""FZ"",""flight_no"":331,""fare_category"":""M"",""flyFrom"":""DXB"",""flyTo"":""KHI"",""local_departure"":""2030-05-01T08:00:00"",""local_arrival"":""2030-05-01T11:00:00"",""return"":0}]}]}",
                "/BookPNR" => @"{""AirResult"":{""PNRNo"":""KW1""}}",
                _ => "{}",
            });
            // A saved one-way search of one adult, its places as the flight search page saves them.
            var client = Site("TAD", new SearchDetails { SearchId = 4, AirFromCity1 = "Dubai (DXB)", AirToCity1 = "Karachi (KHI)", DepartureDate1 = new DateTime(2030, 5, 1), OneWay = true, Adult = 1, Child = 0, Infant = 0 });
            (user.AuthenticationKey, user.WebService_IpAddress) = ("key-1", "10.0.0.9");
            // Web service and supplier settings are on, with the supplier's URL set to the
            // listener.
            Settings(("Currency_Default", "AED"), ("WebService_IsActive", "1"), ("Kiwi_IsActive", "1"), ("Kiwi_Url", kiwi.Url));
            // One portal settings row with language 1 replaces the empty row that Site set.
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1 } };
            // The hold request names saved search 4 and the segment the listener offers, with the
            // traveller's document.
            var request = new HttpRequestMessage(HttpMethod.Post, "/api/TravelApi/HoldBookingFlight") { Content = new StringContent(@"{""FlightItineraries"":{""SearchId"":""4"",""SuppCode"":""Kiwi"",""FlightType"":""OneWay"",
                ""Price"":[{""CurrencyCode"":""AED"",""PaxType"":""ADT"",""PaxQty"":1,""TotalPrice"":300}],""Result"":[{""Segments"":[{""AirlineCode"":""FZ"",""FlightNumber"":""331"",""Cabin"":""M""}]}]},
                ""Passengers"":[{""Type"":""ADT"",""Title"":""Mr"",""FirstName"":""Ann"",""SurName"":""Lee"",""Email"":""ann@example.com"",""DateOfBirth"":""1990-05-17"",""Gender"":""Female"",""PhoneCountryCode"":""971"",""PhoneNumber"":""501234567"",
                ""DocumentType"":""P"",""DocumentNumber"":""P1234567"",""DocumentIssueCountry"":""AE"",""DocumentNationalityCountry"":""AE"",""DocumentIssueDate"":""2020-01-01"",""DocumentExpireDate"":""2032-01-01""}]}", Encoding.UTF8, "application/json") };
            // The credentials, the partner's key and the partner's own address all go in headers,
            // so the request passes the key and address checks.
            request.Headers.Add("UserName", "ann");
            request.Headers.Add("Password", "Pass-1234");
            request.Headers.Add("AuthenticationKey", "key-1");
            request.Headers.Add("X-Forwarded-For", "10.0.0.9");

            var answer = JObject.Parse(await (await client.SendAsync(request)).Content.ReadAsStringAsync());

            // The tuple compares success and status 101 in one assertion.
            Assert.Equal((true, 101), ((bool)answer["IsSuccess"], (int)answer["StatusCode"]));
            var seen = await calls;
            Assert.Contains(@"""adults"":1", seen[0].Body);
            // The supplier is expected to be called in this fixed order: search, fare quote,
            // bookability, then booking.
            Assert.Equal(new[] { "/DealsSearch", "/FareQuote", "/IsBookable", "/BookPNR" }, seen.Select(c => c.Path));
            // The booking saved for the partner (UserId 7), with the traveller's document and Kiwi's flight.
            Assert.Contains(7, Assert.Single(sql.Calls, c => c.Sql.Contains("INSERT INTO [BookMaster]")).Values.Values);
            Assert.Contains("P1234567", Assert.Single(sql.Calls, c => c.Sql.Contains("INSERT INTO [BookPaxDetails]")).Values.Values);
            Assert.Contains("331", Assert.Single(sql.Calls, c => c.Sql.Contains("INSERT INTO [BookingSegment]")).Values.Values);
        }

        [Theory]
        [InlineData("HoldBookingFlight")]
        [InlineData("BookFlight")]
        public async Task APartnersBookingWhoseSearchIdIsNotANumberIsAnsweredWith104AndTheReason(string action)
        {
            // No saved search is seeded; the SearchId below fails before any search lookup.
            var client = Site("TAD");
            (user.AuthenticationKey, user.WebService_IpAddress) = ("key-1", "10.0.0.9");
            Settings(("Currency_Default", "AED"), ("WebService_IsActive", "1"));
            // SearchId "four" is not a number, and the request carries neither price nor segments.
            var request = new HttpRequestMessage(HttpMethod.Post, "/api/TravelApi/" + action) { Content = new StringContent(@"{""FlightItineraries"":{""SearchId"":""four"",""SuppCode"":""Kiwi"",""FlightType"":""OneWay""},
                ""Passengers"":[{""Type"":""ADT"",""FirstName"":""Ann"",""SurName"":""Lee"",""Email"":""ann@example.com""}]}", Encoding.UTF8, "application/json") };
            request.Headers.Add("UserName", "ann");
            request.Headers.Add("Password", "Pass-1234");
            request.Headers.Add("AuthenticationKey", "key-1");
            // Key and address both match the partner, so the refusal comes from the SearchId and
            // not from the access checks.
            request.Headers.Add("X-Forwarded-For", "10.0.0.9");

            var answer = JObject.Parse(await (await client.SendAsync(request)).Content.ReadAsStringAsync());

            // Both actions are expected to answer with failure and status 104.
            Assert.Equal((false, 104), ((bool)answer["IsSuccess"], (int)answer["StatusCode"]));
            // The first error entry must carry a non-empty reason.
            Assert.False(string.IsNullOrEmpty((string)answer["Errors"][0]["ErrorMessage"]));
        }
    }
}
