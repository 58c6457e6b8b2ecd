using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using TalviNex;
using TalviNex.Hotel;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;
using HotelHome = ZendeFen.Areas.Hotel.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The hotel step after payment on a request of the started site (a session, the supplier at a listener, no database).</summary>
    [Collection("ZentaVik static state")]
    public class HotelConfirmationTests : HostedSiteTests
    {
        public HotelConfirmationTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public async Task ConfirmationWaitingBooksTheKeptSearchAtItsSupplierAndShowsTheConfirmation()
        {
            using var listener = new TestListener();
            var call = listener.Answer(@"{""RoomDetail"":[{""Room_BookingDetail"":{""Confirm_BookingReferenceNo"":""VC-881"",""Confirm_Status"":true}}]}", "application/json");
            Settings(("DOTW_IsActive", "0"), ("ViaCom_IsActive", "1"), ("ViaCom_URL", listener.Url));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1, CompanyName = "Agency" } };
            using var scope = factory.Services.CreateScope();
            var http = SessionContext.Start(scope.ServiceProvider);
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.hotelSearch.ToString(), new Hotel_Search_RQ
            {
                SearchId = 77, Destination = "Dubai", CurrentServiceCode = "ViaCom",
                RoomDetail = new List<Room> { new Room { NumberOfAdult = 2, NumberOfChild = 1, ChildList = new List<Child> { new Child { Age = 7 } }, Room_BookingDetail = new Room_BookingDetail { Selected_RoomTypeCode = "DBL" } } }
            });

            // With no database the booking's save (InsertHotelBooking) fails after the supplier's answer and is logged.
            var page = Assert.IsType<ViewResult>(SessionContext.Controller<HotelHome>(http, "Hotel").ConfirmationWaiting());

            var request = await call.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal("/ConfirmBooking", request.Path);
            Assert.Contains("\"Agent_Name\":\"Agency\"", request.Body);
            Assert.Contains("\"Age\":7", request.Body);
            Assert.Equal("Confirmation/LORRADEX/Confirmation", page.ViewName);
            Assert.Equal("VC-881", Assert.IsType<Hotel_Search_RQ>(page.Model).RoomDetail[0].Room_BookingDetail.Confirm_BookingReferenceNo);
        }
    }
}
