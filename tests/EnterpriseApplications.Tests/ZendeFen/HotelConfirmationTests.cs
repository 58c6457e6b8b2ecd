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
        public async Task TheRoomChosenOnTheDetailsPageIsPaidAtTelrAtItsPriceAndBookedWithTheGuestsAtItsSupplier()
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
                _ => body.Contains("\"create\"") ? $"{{\"method\":\"create\",\"order\":{{\"ref\":\"R1\",\"url\":\"{url}pay?o=R1\"}}}}" : @"{""method"":""check"",""order"":{""ref"":""R1"",""status"":{""code"":""3""}}}"
            }, "application/json");
            Settings(("DOTW_IsActive", "0"), ("ViaCom_IsActive", "1"), ("ViaCom_URL", url), ("Telr_URL", url + "order.json"), ("Telr_StoreId", "1"), ("Currency_DecimalDigit_Format", "0.00"));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1, CompanyName = "Agency" } };
            SabreStaticData.SABRE_LOGINDETAILS ??= new WS_Details();
            using var scope = factory.Services.CreateScope();
            var http = SessionContext.Start(scope.ServiceProvider);
            (http.Request.Scheme, http.Request.Host, http.Request.Path) = ("http", new HostString("localhost"), "/PaymentGateway/Service");
            var home = SessionContext.Controller<HotelHome>(http, "Hotel");
            // The search page's fields (Search/Index.cshtml) as MVC binds them for SearchHotels.
            var search = new Hotel_Search_RQ();
            await home.TryUpdateModelAsync(search, "", new FormValueProvider(BindingSource.Form, new FormCollection(new Dictionary<string, StringValues>
                { ["Destination"] = "Dubai", ["RoomDetail[0].NumberOfAdult"] = "2", ["RoomDetail[0].NumberOfChild"] = "1", ["RoomDetail[0].ChildList[0].Age"] = "7" }), CultureInfo.InvariantCulture));

            Assert.Equal("Success", home.SearchHotels(search));
            // The rooms come from the supplier; their amenities are read from the database next, after which GetHotelDetails keeps them for the details page.
            Assert.ThrowsAny<System.Data.Common.DbException>(() => home.GetHotelDetails("H1", "ViaCom", ""));
            var rooms = GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.Rooms_Hotel.ToString());
            SetObjectAsJson(En_Session.HotelRoomDetail.ToString(), rooms);
            SetObjectAsJson(En_Session.RoomDetail.ToString(), rooms);
            // The details page's room call for the double room (no service fee rules without the database).
            Assert.IsType<PartialViewResult>(home.GetCancellationCharge_ViaCom(0, 1));
            // The guests form (Guests/Guests.cshtml) posted to GuestBooking: the guests are kept, then the guest's account is looked up in the database.
            var guestsForm = new FormCollection(new Dictionary<string, StringValues> { ["PassengerDetails[0].FirstName"] = "Sara", ["PassengerDetails[0].SurName"] = "Ali",
                ["PassengerDetails[1].FirstName"] = "Omar", ["PassengerDetails[1].SurName"] = "Haddad", ["Email"] = "sara@example.com", ["PaymentType"] = "CreditCard" });
            var guests = new PassengerDetailsRequest();
            await home.TryUpdateModelAsync(guests, "", new FormValueProvider(BindingSource.Form, guestsForm, CultureInfo.InvariantCulture));
            Assert.ThrowsAny<System.Data.Common.DbException>(() => home.GuestBooking(guests, guestsForm, null));
            // The card payment GuestBooking then hands to the gateway: the kept search's total (HomeController.cs, paramlist["nettotal"]).
            var payment = home.GetPaymentParameters();
            (payment["paymentgatewayname"], payment["nettotal"], payment["redirecturl"], payment["cartid"]) = ("telr", GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelSearch.ToString()).Selected_NetTotal, "/PaymentGateway/ConfirmationWaiting", "0");
            SetObjectAsJson("pg_parameters", payment);
            SetObjectAsJson("currentpaymentgateway", new PaymentGateway { PaymentGatewayName = "telr" });

            Assert.Equal(url + "pay?o=R1", Assert.IsType<RedirectResult>(SessionContext.Controller<PaymentGatewayController>(http, null).Service()).Url);
            var back = Assert.IsType<RedirectToActionResult>(SessionContext.Controller<PaymentGatewayController>(http, null).ConfirmationWaiting());
            Assert.Equal(("ConfirmationWaiting", "Hotel"), (back.ActionName, (string)back.RouteValues["area"]));
            // With no database the booking's save (InsertHotelBooking) fails after the supplier's answer and is logged.
            var page = Assert.IsType<ViewResult>(SessionContext.Controller<HotelHome>(http, "Hotel").ConfirmationWaiting());

            var seen = await calls.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal(new[] { "/Search", "/GetRooms", "/GetCancellationPolicy", "/order.json", "/order.json", "/ConfirmBooking" }, seen.Select(c => c.Path));
            Assert.Contains("\"Age\":7", seen[0].Body);
            Assert.Contains("\"amount\":160.00", seen[3].Body);
            Assert.Contains("\"Selected_RoomTypeCode\":\"DBL\"", seen[5].Body);
            Assert.Contains("\"Agent_Name\":\"Agency\"", seen[5].Body);
            Assert.Contains("\"FirstName\":\"Sara\"", seen[5].Body);
            Assert.Contains("\"FirstName\":\"Omar\"", seen[5].Body);
            Assert.Equal("Confirmation/LORRADEX/Confirmation", page.ViewName);
            Assert.Equal("VC-881", Assert.IsType<Hotel_Search_RQ>(page.Model).RoomDetail[0].Room_BookingDetail.Confirm_BookingReferenceNo);
        }
    }
}
