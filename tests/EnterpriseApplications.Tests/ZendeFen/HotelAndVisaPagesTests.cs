using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using TalviNex;
using TalviNex.Classes;
using Xunit;
using ZendeFen.Data;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The hotel and visa booking pages driven over HTTP as a visitor goes through them, with the suppliers and Telr at a listener and the portal database at a SQL Server listener.</summary>
    [Collection("ZentaVik static state")]
    public class HotelAndVisaPagesTests : HostedSiteTests, IDisposable
    {
        private SqlServerListener sql;
        private WebApplicationFactory<Program> site;

        public HotelAndVisaPagesTests(WebApplicationFactory<Program> factory) : base(factory, start: false)
        {
        }

        [Fact]
        public async Task TheRoomsChooseButtonsAskTheirSupplierAndTheGuestsPagePostsEachGuestWithTitleToTheSavedSearchsPayment()
        {
            using var listener = new TestListener();
            string url = listener.Url;
            var calls = listener.Answer(6, (call, body) => call.Request.Url.AbsolutePath switch
            {
                "/Search" => @"[{""HotelCode"":""H1"",""HotelName"":""Palm"",""PriceFrom"":90.0}]",
                "/GetRooms" => @"{""HotelDetail"":{""HotelCode"":""H1"",""HotelName"":""Palm""},""RoomList"":[{""RoomTypeList"":[
                    {""RoomTypeCode"":""SGL"",""RoomTypeName"":""Single"",""RateBasisList"":[{""RateBasisName"":""BB"",""Price"":90.0,""NetPrice"":90.0}]},
                    {""RoomTypeCode"":""DBL"",""RoomTypeName"":""Double"",""RateBasisList"":[{""RateBasisName"":""BB"",""Price"":160.0,""NetPrice"":160.0}]}]}]}",
                "/GetCancellationPolicy" => @"{""RateBasisList"":[{""CancellationRule_List"":[{""Charge"":50.0}]}]}",
                "/ConfirmBooking" => @"{""RoomDetail"":[{""Room_BookingDetail"":{""Confirm_BookingReferenceNo"":""VC-881"",""Confirm_Status"":true}}]}",
                _ => Telr(url, body, "3")
            }, "application/json");
            var client = Site(("DOTW_IsActive", "0"), ("ViaCom_IsActive", "1"), ("ViaCom_URL", url), ("Telr_URL", url + "order.json"));

            // The search page's fields, then the hotel's rooms at its supplier.
            Assert.Equal("Success", await Text(client.PostAsync("/Hotel/Home/SearchHotels", Form(("Destination", "Dubai"), ("CheckInDate", "2027-01-10"), ("CheckOutDate", "2027-01-12"), ("Night", "2"),
                ("RoomDetail[0].NumberOfAdult", "2"), ("RoomDetail[0].NumberOfChild", "1"), ("RoomDetail[0].ChildList[0].Age", "7")))));
            Assert.Equal("Success", await Text(client.PostAsync("/Hotel/Home/GetHotelDetails", Form(("HotelCode", "H1"), ("ServiceType", "ViaCom"), ("GiataHotelId", "")))));
            string details = await Text(client.GetAsync("/Hotel/Home/Details"));
            Assert.Contains("<form method=\"get\" action=\"/Hotel/Home/GetCancellationCharge_ViaCom\"", details);
            // The Choose button of the double room (Room 0, RoomTypeList 1).
            Assert.Equal(200, (int)(await client.GetAsync("/Hotel/Home/GetCancellationCharge_ViaCom?Room=0&RoomTypeList=1")).StatusCode);
            string guests = await Text(client.GetAsync("/Hotel/Home/Guests"));
            Assert.Contains("name=\"PassengerDetails[2].TitleName\"", guests);
            Assert.DoesNotContain("PassengerDetails[3]", guests);
            var booking = await Text(client.PostAsync("/Hotel/Home/GuestBooking", Form(
                ("PassengerDetails[0].PassengerRoomId", "0"), ("PassengerDetails[0].TitleName", "Mr."), ("PassengerDetails[0].FirstName", "Omar"), ("PassengerDetails[0].SurName", "Haddad"),
                ("PassengerDetails[1].PassengerRoomId", "0"), ("PassengerDetails[1].TitleName", "Mrs."), ("PassengerDetails[1].FirstName", "Sara"), ("PassengerDetails[1].SurName", "Haddad"),
                ("PassengerDetails[2].PassengerRoomId", "0"), ("PassengerDetails[2].TitleName", "Miss"), ("PassengerDetails[2].FirstName", "Lina"), ("PassengerDetails[2].SurName", "Haddad"),
                ("Email", "omar@example.com"), ("CountyISd_Code", "971"), ("Phone_PhoneNumber", "5550"), ("PaymentType", "CreditCard"))));
            Assert.Equal("{\"SuccessPaymentGateWayUrl\":\"/PaymentGateway/Service\"}", booking);
            Assert.Equal(url + "pay?o=R1", (await client.GetAsync("/PaymentGateway/Service")).Headers.Location.OriginalString);
            Assert.Equal("/Hotel/Home/ConfirmationWaiting", (await client.GetAsync("/PaymentGateway/ConfirmationWaiting")).Headers.Location.OriginalString);
            Assert.Equal(200, (int)(await client.GetAsync("/Hotel/Home/ConfirmationWaiting")).StatusCode);

            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal(new[] { "/Search", "/GetRooms", "/GetCancellationPolicy", "/order.json", "/order.json", "/ConfirmBooking" }, seen.Select(c => c.Path));
            Assert.Contains("\"Age\":7", seen[0].Body);
            // Telr is asked the double room's price, with the saved search (SearchId 1 from the database) as the cart.
            Assert.Contains("\"cartid\":\"1\",\"test\":0,\"amount\":160.00", seen[3].Body);
            Assert.Contains("\"Selected_RoomTypeCode\":\"DBL\"", seen[5].Body);
            Assert.Contains("\"FirstName\":\"Omar\",\"SurName\":\"Haddad\",\"Title\":\"MR\"", seen[5].Body);
            Assert.Contains("\"FirstName\":\"Sara\",\"SurName\":\"Haddad\",\"Title\":\"MRS\"", seen[5].Body);
            Assert.Contains("\"FirstName\":\"Lina\",\"SurName\":\"Haddad\",\"Title\":\"MISS\"", seen[5].Body);
        }

        [Fact]
        public async Task TheVisaTravellersPostStartsTheCardPaymentOfTheVisasTotalAndThePaidVisaIsBooked()
        {
            (var client, var calls, string back) = await VisaPaidAt("3");

            Assert.Equal("/Visa/Home/ConfirmationWaiting", back);
            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            // Two adults at the visa type's adult cost of 100, the saved search as the cart.
            Assert.Contains("\"cartid\":\"1\",\"test\":0,\"amount\":200.00", seen[0].Body);
            Assert.Contains("ConfirmationProcessing", await Text(client.GetAsync(back)));
            // The waiting page's post books the visa (VisaServiceBL.InsertBooking) on the database.
            Assert.Equal("Success", await Text(client.PostAsync("/Visa/Home/ConfirmationProcessing", Form(("PaymentSuccess", "True"), ("paymentType", "CreditCard")))));
        }

        [Fact]
        public async Task ADeclinedVisaPaymentShowsTheTravellersPageAgain()
        {
            (var client, _, string back) = await VisaPaidAt("-2");

            Assert.Equal("/Visa/Home/Travellers", back);
            string page = await Text(client.GetAsync(back));
            Assert.Contains("name=\"PassengerDetails[1].FirstName\" value=\"OMAR\"", page);
        }

        /// <summary>The visa search page, its search of two adults, the travellers page and post by card, Telr's payment page and its return with the status code given; where the return goes.</summary>
        private async Task<(HttpClient, Task<List<(string Path, string Body, System.Net.HttpListenerRequest Request)>>, string)> VisaPaidAt(string status)
        {
            var listener = new TestListener();
            string url = listener.Url;
            var calls = listener.Answer(2, (call, body) => Telr(url, body, status), "application/json");
            var client = Site(("Telr_URL", url + "order.json"), ("MISC_OriginExternalUrl", "/"));

            string search = await Text(client.GetAsync("/Visa/Search/Index?Destination=AE&VisaType=3&ArrivalDate=2027-01-10&ADT=2&CHD=0"));
            Assert.Contains("<form id=\"SearchForm\" method=\"post\" action=\"/Visa/Home/Search\">", search);
            Assert.Contains("if (answer == 'Success') { location = '/Visa/Home/Travellers'; }", search);

            Assert.Equal("Success", await Text(client.PostAsync("/Visa/Home/Search", Form(("Destination", "AE"), ("VisaTypeId", "3"), ("VisaDepartureDate", "2027-01-10"), ("NumberOfAdult", "2"), ("NumberOfChild", "0"),
                ("ResidenceCountry", "AE"), ("CountryOfNationality", "IN"), ("Visa_CouponCode", "")))));
            string page = await Text(client.GetAsync("/Visa/Home/Travellers"));
            Assert.Contains("name=\"PassengerDetails[1].DateOfBirth\"", page);
            Assert.DoesNotContain("PassengerDetails[2]", page);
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
            Assert.Equal("{\"msg\":\"SuccessPaymentGateWayUrl\",\"UrlRedirect\":\"/PaymentGateway/Service\"}", await Text(client.PostAsync("/Visa/Home/Travellers", Travellers("1990-01-01"))));
            Assert.Equal(url + "pay?o=R1", (await client.GetAsync("/PaymentGateway/Service")).Headers.Location.OriginalString);
            string back = (await client.GetAsync("/PaymentGateway/ConfirmationWaiting")).Headers.Location.OriginalString;
            listener.Dispose();
            return (client, calls, back);
        }

        /// <summary>Telr's answer: the order made, then its check with the status code given (3 paid).</summary>
        private static string Telr(string url, string body, string status)
        {
            return body.Contains("\"create\"") ? $"{{\"method\":\"create\",\"order\":{{\"ref\":\"R1\",\"url\":\"{url}pay?o=R1\"}}}}" : $"{{\"method\":\"check\",\"order\":{{\"ref\":\"R1\",\"status\":{{\"code\":\"{status}\"}}}}}}";
        }

        private static async Task<string> Text(Task<HttpResponseMessage> call)
        {
            return await (await call).Content.ReadAsStringAsync();
        }

        /// <summary>The site on a SQL Server listener holding rows, with the static data marked loaded, the settings given and Telr as the portal's gateway; its client keeps the session cookie.</summary>
        private HttpClient Site(params (string, string)[] settings)
        {
            Settings(settings.Concat(new[] { ("B2C_IsActive", "1"), ("PaymentGateway_Provider", "telr"), ("Telr_StoreId", "1"), ("Currency_DecimalDigit_Format", "0.00") }).ToArray());
            OBVATOStaticData.IsInitialized = true;
            SabreStaticData.SABRE_LOGINDETAILS ??= new WS_Details();
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1, CompanyName = "Agency", PG_Provider = "telr" } };
            var day = new DateTime(2027, 1, 10);
            sql = new SqlServerListener(new IdentityRole { Id = "r1", Name = "WLK", NormalizedName = "WLK" }, new UserTypes { UserTypeId = 5, UserTypeName = "WLK" }, new VisaTypeMaster { VisaTypeId = 3, Visa_Child_Upper_Age = 12, Active = true, IsAutoassignVisRate = false, Supplier = "", AdultCost = 100m },
                new SearchDetails { SearchId = 1, DepartureDate1 = day, DepartureDate2 = day, DepartureDate3 = day, DepartureDate4 = day, DepartureDate5 = day, DepartureDate6 = day });
            site = factory.WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:OBVATOEntities", sql.ConnectionString).UseSetting("ConnectionStrings:ApplicationServices", sql.ConnectionString));
            var client = site.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            using var scope = site.Services.CreateScope();
            sql.Models.Add(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().GetService<IDesignTimeModel>().Model);
            sql.Models.Add(scope.ServiceProvider.GetRequiredService<RENLERIXContext>().GetService<IDesignTimeModel>().Model);
            return client;
        }

        private static FormUrlEncodedContent Form(params (string Key, string Value)[] fields)
        {
            return new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value)));
        }

        public void Dispose()
        {
            site?.Dispose();
            sql?.Dispose();
            // the program's start pointed the data layer at the listener
            STPConfigurationAccessor.Configure(factory.Services.GetRequiredService<IConfiguration>());
        }
    }
}
