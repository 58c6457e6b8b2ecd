using System.Globalization;
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Primitives;
using TalviNex;
using TalviNex.Classes;
using TalviNex.Hotel;
using Xunit;
using ZendeFen.Controllers;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;
using static STPSessionHelper.SessionHelper;
using HotelHome = ZendeFen.Areas.Hotel.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The hotel steps on a request of the started site, from the search to the step after payment (one session, supplier and gateway at a listener, no database).</summary>
    [Collection("ZentaVik static state")]
    public class HotelConfirmationTests : HostedSiteTests
    {
        public HotelConfirmationTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public async Task ASearchPaidAtTelrIsBookedAtItsSupplierByConfirmationWaitingAndShowsTheConfirmation()
        {
            using var listener = new TestListener();
            string url = listener.Url;
            var calls = listener.Answer(5, (call, body) => call.Request.Url.AbsolutePath switch
            {
                "/Search" => @"[{""HotelCode"":""H1"",""HotelName"":""Palm"",""PriceFrom"":90.0}]",
                "/GetRooms" => @"{""HotelDetail"":{""HotelCode"":""H1"",""HotelName"":""Palm""},""RoomList"":[]}",
                "/ConfirmBooking" => @"{""RoomDetail"":[{""Room_BookingDetail"":{""Confirm_BookingReferenceNo"":""VC-881"",""Confirm_Status"":true}}]}",
                _ => body.Contains("\"create\"") ? $"{{\"method\":\"create\",\"order\":{{\"ref\":\"R1\",\"url\":\"{url}pay?o=R1\"}}}}" : @"{""method"":""check"",""order"":{""ref"":""R1"",""status"":{""code"":""3""}}}"
            }, "application/json");
            Settings(("DOTW_IsActive", "0"), ("ViaCom_IsActive", "1"), ("ViaCom_URL", url), ("Telr_URL", url + "order.json"), ("Telr_StoreId", "1"), ("Currency_DecimalDigit_Format", "0.00"));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1, CompanyName = "Agency" } };
            using var scope = factory.Services.CreateScope();
            var http = SessionContext.Start(scope.ServiceProvider);
            (http.Request.Scheme, http.Request.Host, http.Request.Path) = ("http", new HostString("localhost"), "/PaymentGateway/Service");
            var home = SessionContext.Controller<HotelHome>(http, "Hotel");
            // The search page's fields (Search/Index.cshtml) as MVC binds them for SearchHotels.
            var search = new Hotel_Search_RQ();
            await home.TryUpdateModelAsync(search, "", new FormValueProvider(BindingSource.Form, new FormCollection(new Dictionary<string, StringValues>
                { ["Destination"] = "Dubai", ["RoomDetail[0].NumberOfAdult"] = "2", ["RoomDetail[0].NumberOfChild"] = "1", ["RoomDetail[0].ChildList[0].Age"] = "7" }), CultureInfo.InvariantCulture));

            Assert.Equal("Success", home.SearchHotels(search));
            // The rooms come from the supplier; their amenities are read from the database next.
            Assert.ThrowsAny<System.Data.Common.DbException>(() => home.GetHotelDetails("H1", "ViaCom", ""));
            // The room chosen and the card payment GuestBooking hands to the gateway (its account and search-record steps need the database).
            Hotel_Search_RQ kept = GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelSearch.ToString());
            kept.RoomDetail[0].Room_BookingDetail = new Room_BookingDetail { Selected_RoomTypeCode = "DBL" };
            SetObjectAsJson(En_Session.hotelSearch.ToString(), kept);
            var payment = home.GetPaymentParameters();
            (payment["paymentgatewayname"], payment["nettotal"], payment["redirecturl"], payment["cartid"]) = ("telr", 180m, "/PaymentGateway/ConfirmationWaiting", "0");
            SetObjectAsJson("pg_parameters", payment);
            SetObjectAsJson("currentpaymentgateway", new PaymentGateway { PaymentGatewayName = "telr" });

            Assert.Equal(url + "pay?o=R1", Assert.IsType<RedirectResult>(SessionContext.Controller<PaymentGatewayController>(http, null).Service()).Url);
            var back = Assert.IsType<RedirectToActionResult>(SessionContext.Controller<PaymentGatewayController>(http, null).ConfirmationWaiting());
            Assert.Equal(("ConfirmationWaiting", "Hotel"), (back.ActionName, (string)back.RouteValues["area"]));
            // With no database the booking's save (InsertHotelBooking) fails after the supplier's answer and is logged.
            var page = Assert.IsType<ViewResult>(SessionContext.Controller<HotelHome>(http, "Hotel").ConfirmationWaiting());

            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal(new[] { "/Search", "/GetRooms", "/order.json", "/order.json", "/ConfirmBooking" }, seen.Select(c => c.Path));
            Assert.Contains("\"Age\":7", seen[0].Body);
            Assert.Contains("\"Agent_Name\":\"Agency\"", seen[4].Body);
            Assert.Contains("\"CurrentServiceCode\":\"ViaCom\"", seen[4].Body);
            Assert.Equal("Confirmation/LORRADEX/Confirmation", page.ViewName);
            Assert.Equal("VC-881", Assert.IsType<Hotel_Search_RQ>(page.Model).RoomDetail[0].Room_BookingDetail.Confirm_BookingReferenceNo);
        }
    }
}
