using System.Threading.Tasks;
using TalviNex.Hotel;
using VALDEDOR.Hotel;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>Hotel booking steps: blocking the chosen room at the supplier GTA_URL names (a listener on 127.0.0.1), and the cheapest price under a result filter.</summary>
    [Collection("ObbeMex")]
    public class HotelBookingTests
    {
        [Fact]
        public async Task BlockRoomsSendsTheRoomsAndWritesTheSupplierAnswerOntoThem()
        {
            using var listener = new TestListener();
            var served = listener.Answer("{\"RoomDetail\":[{\"NumberOfAdult\":2,\"Room_BookingDetail\":{\"Selected_RoomTypeCode\":\"DBL\",\"Selected_RateBasis_Price\":412.5,\"CurrentStatus\":\"Blocked\"}}]}", "application/json");
            Settings(("GTA_URL", listener.Url));
            var request = new Hotel_Search_RQ { SearchId = 31, CurrentServiceCode = "GTA", RoomDetail = new() { new Room { NumberOfAdult = 2, Room_BookingDetail = new Room_BookingDetail { Selected_RoomTypeCode = "DBL" } } } };

            HotelBookingBL.GTA_BlockRooms(request);

            var call = await served;
            Assert.Equal("/BlockRooms", call.Path);
            Assert.Contains("\"SearchId\":31", call.Body);
            Assert.Contains("\"Selected_RoomTypeCode\":\"DBL\"", call.Body);
            Room room = Assert.Single(request.RoomDetail);
            Assert.Equal(412.5m, room.Room_BookingDetail.Selected_RateBasis_Price);
            Assert.Equal("Blocked", room.Room_BookingDetail.CurrentStatus);
        }

        [Fact]
        public void FilterMinPriceIsTheCheapestMatchingHotelRoundedToWholeUnits()
        {
            var hotels = new List<Hotel_Search_Result>
            {
                new Hotel_Search_Result { HotelName = "A", Refundable = true, PriceFrom = 180.6m },
                new Hotel_Search_Result { HotelName = "B", Refundable = false, PriceFrom = 95m },
                new Hotel_Search_Result { HotelName = "C", Refundable = true, PriceFrom = 240m },
            };

            Assert.Equal(181, HotelCommonBL.HotelFilterWiseMinPrice(hotels, "refundable"));
            Assert.Equal(95, HotelCommonBL.HotelFilterWiseMinPrice(hotels, "nonrefundable"));
            Assert.Equal(0, HotelCommonBL.HotelFilterWiseMinPrice(hotels, "inpolicy-unknown"));
        }
    }
}
