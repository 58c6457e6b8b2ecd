/*
 * Looks up hotel names through a stored procedure, suggests room type names for autocomplete from
 * the room details held in session, loads one Giata hotel record, computes great-circle distances,
 * and sends upcoming hotel bookings that lack an HCN number on to HotelBookingBL one at a time.
 * The three database methods each open and dispose their own STPEntities context. The others work
 * only on their arguments or the session.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using typeHtml = System.Web;
using Microsoft.AspNetCore.Mvc;
using ZentaVik;
using Microsoft.AspNetCore.Http;
namespace VALDEDOR.Hotel
{
    public partial class HotelCommonBL
    {
        public static List<usp_FetchHotelNameResult> FetchHotelNameFromCity(string city,string term,string supplier)
        {
            List<usp_FetchHotelNameResult> itemList = new List<usp_FetchHotelNameResult>();
            using (var db = new STPEntities())
            {
                try
                {
                    // The supplier code "TBOHotel" is passed to the procedure as "TBOV2". Every
                    // other supplier value is passed through unchanged.
                    if (supplier == "TBOHotel")
                    {
                        itemList = db.Procedures.usp_FetchHotelNameAsync(city,term,"TBOV2").Result.ToList();
                    }
                    else
                    {
                        itemList = db.Procedures.usp_FetchHotelNameAsync(city, term, supplier).Result.ToList();
                    }
                    
                }
                catch (Exception e)
                {
                    // A failed procedure call returns null, while a search with no matches returns
                    // an empty list, so callers must handle both.
                    itemList = null;
                }
                return itemList;
            }
        }
        public static JsonResult FetchRoomNameList(string searchtext)
        {
            List<string> RoomNameList = new List<string>();
            string NoMatchFound = Resources.GetResourceString("Common.AutoComplete.NoMatchFound");


            // Only the first entry of RoomList is searched, as the filter below shows.
            var objRoomType = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelRoomDetail.ToString());

            try
            {
                // The match is a case-insensitive substring test, and names that are null are
                // skipped. For example, "del" matches "Deluxe King", and two "Deluxe King" rows
                // collapse into one through Distinct.
                List<string> filteredResult = objRoomType.RoomList[0].RoomTypeList.Where(
                     c => (c.RoomTypeName != null && c.RoomTypeName.ToLower().Contains(searchtext.ToLower()))
                ).Select(C => C.RoomTypeName).Distinct().ToList();

                if (filteredResult.Count() == 0)
                {
                    RoomNameList.Add(NoMatchFound);
                }
                else
                {
                    // When there are matches, the typed text is put first, giving ["del", "Deluxe
                    // King"]. Because the list then holds at least one item, the ternary below
                    // falls back to the single NoMatchFound entry only when nothing matched.
                    filteredResult.Insert(0, searchtext);
                }

                return new JsonResult((filteredResult.ToList().Count == 0) ? RoomNameList.ToList() : filteredResult.ToList());
            }
            catch (Exception e)
            {
                // Any exception, such as one caused by missing room detail in session, gives the
                // caller a null JsonResult.
                return null;
            }
        }      
        public static usp_FetchGiataHotelByGiataHotelIdResult FetchGiataHotelByGiataHotelId(string GiataHotelId) {

            usp_FetchGiataHotelByGiataHotelIdResult item = new usp_FetchGiataHotelByGiataHotelIdResult();
            Int32 languageid = CommonBL.GetLanguageId();
            using (var db = new STPEntities())
            {
                // FirstOrDefault replaces the pre-built item, so the method returns null when no
                // row has this id.
                item = db.Procedures.usp_FetchGiataHotelByGiataHotelIdAsync(GiataHotelId).Result.ToList().FirstOrDefault();               
            }
            return item;
        }
        /// <summary>
        /// Haversine formula on a sphere of radius 6371 km. For example, from (0,0) to (0,1): dLon
        /// = 0.017453 rad, a ≈ 7.615e-5, c ≈ 0.017453, which gives about 111.19 km.
        /// </summary>
        public static double GetDistanceInKm(double lat1, double lon1, double lat2, double lon2)
        {
            const int EarthRadius = 6371; // Radius in kilometers

            double dLat = ToRadians(lat2 - lat1);
            double dLon = ToRadians(lon2 - lon1);

            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) *
                       Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            return EarthRadius * c;
        }
        private static double ToRadians(double deg)
        {
            return deg * (Math.PI / 180.0);
        }

        /// <summary>  
        /// Fetch Bookings with null HCN_No from BookMaster
        /// </summary> 
        public static void FetchBookingsforHCNNo()
        {
            try
            {
                List<BookMaster> lstBooking = new List<BookMaster>();
                using (var db = new STPEntities())
                {
                    // Selects hotel bookings with a null or empty HCN_No from the three listed
                    // suppliers, with a travel date of today or later and a non-empty
                    // BookingDetail.
                    lstBooking = db.BookMaster.Where(a => a.BookingType == "Hotel" && (a.HCN_No==null || a.HCN_No=="") &&

                                                         (a.Supplier == TalviNex.OBVATOStaticData.HotelRack.ToString() || a.Supplier == TalviNex.OBVATOStaticData.TBOCode.ToString() || a.Supplier == TalviNex.OBVATOStaticData.Ibyta.ToString())
                                                         && a.TravelDate >= DateTime.Today && !string.IsNullOrEmpty(a.BookingDetail)).ToList();
                    if (lstBooking.Count > 0)
                    {
                        foreach (BookMaster item in lstBooking)
                        {

                            VALDEDOR.Hotel.HotelBookingBL.HCN_NobyHotelSupplier(db.BookMaster.Where(a => a.BookingId == item.BookingId).FirstOrDefault().BookingId);
                        }
                    }                    
                }                
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so a failure on one booking stops the
                // bookings after it in the loop.
                Log.Error("Error in FetchBookingsforHCNNo", ex);
                throw;
            }
        }
    }
}
