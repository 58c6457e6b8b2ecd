using TalviNex;
using TalviNex.Hotel;
using ZentaVik;
using ObbeMex.Hotel;
using System;
using System.Reflection;

namespace VALDEDOR.Hotel
{
    public static partial class HotelBookingBL
    {
        #region BlockRooms
        /// <summary>
        /// This method is used for source BlockAllRooms
        /// </summary>
        public static void BlockRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // Generic entry point; blocking for whatever rooms the request carries is left to
            // BlockAllRooms.
            Hotel_BlockRoomWS.BlockAllRooms(objHotel_Search_RQ);
        }

        ///<Summary> 
        ///Method use for Block GTA Room current
        /// </Summary>
        public static void GTA_BlockRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            try
            {
                Hotel_BlockRoomWS.GTA_BlockAllRooms(objHotel_Search_RQ);
            }
            catch (Exception ex)
            {
                // Logs before rethrowing, so this failure is recorded here even if a caller also
                // logs it. This is the only method in the region that catches; every other wrapper
                // lets supplier errors pass through unchanged.
                Log.Error("Error in GTA_BlockRooms", ex);
                // Rethrows a new plain Exception carrying only the formatted message, with ex
                // passed to CustomErrorMessage; callers catching by type see Exception, not the
                // supplier's original exception type.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.ConstructorLevel, System.Reflection.MethodBase.GetCurrentMethod(), ex, ""));
            }
        }

        ///<Summary> 
        ///Method use for Block LOH Room current
        /// </Summary>
        public static void LOH_BlockRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Hotel_BlockRoomWS.LOH_BlockAllRooms(objHotel_Search_RQ);
        }

        ///<Summary> 
        ///Method use for Block GTE Room current
        /// </Summary>
        public static void GTE_BlockRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Hotel_BlockRoomWS.GTE_BlockRoomAll(objHotel_Search_RQ);
        }

        ///<Summary>
        ///ITrip Block Room 
        /// </Summary>
        public static void ITrip_BlockRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Hotel_BlockRoomWS.ITrip_BlockRoomAll(objHotel_Search_RQ);
        }

        /// <summary>
        /// W2M Block Room
        /// </summary>
        public static void W2M_BlockRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Hotel_BlockRoomWS.W2M_BlockRoomAll(objHotel_Search_RQ);
        }

        ///<Summary> 
        ///Method use for Block TBO Room
        /// </Summary>
        public static Hotel_RoomDetail_Result TBO_BlockRooms(Hotel_Search_RQ objHotel_Search_RQ, Hotel_RoomDetail_Result objHotel_RoomDetail_Result)
        {
            // The argument is reassigned only locally; callers must use the returned result,
            // because the caller's own variable is not replaced.
            return (objHotel_RoomDetail_Result = Hotel_BlockRoomWS.TBO_BlockAllRooms(objHotel_Search_RQ, objHotel_RoomDetail_Result));
        }

        ///<Summary> 
        ///Method use for Block HotelBeds Room
        /// </Summary>
        public static void HOtelBeds_BlockRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Hotel_BlockRoomWS.HotelBeds_BlockAllRooms(objHotel_Search_RQ);
        }

        ///<Summary> 
        ///Method use for Block HooJooZat Room
        /// </Summary>
        public static void HoojooZat_BlockRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Hotel_BlockRoomWS.HooJooZat_BlockAllRooms(objHotel_Search_RQ);
        }

        ///<Summary> 
        ///Method use for Block TravelGateX Room current
        /// </Summary>
        public static void TravelGateX_BlockRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Hotel_BlockRoomWS.TravelGateX_BlockAllRooms(objHotel_Search_RQ);
        }

        ///<Summary> 
        ///Method use for Block Multireisen Room current
        /// </Summary>
        public static void Multireisen_BlockRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // Multireisen blocking goes through the supplier's room-selection routine rather than
            // a BlockAll call.
            Hotel_BlockRoomWS.Multireisen_SelectRoom(objHotel_Search_RQ);
        }

        /// <summary>
        /// Pre Book [Need to Run before confirm book]
        /// </summary>
        public static void WTS_BlockRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // Per the summary, the WTS pre-book must run before the booking is confirmed.
            Hotel_BlockRoomWS.WTS_BlockRoomAll(objHotel_Search_RQ);
        }

        ///<Summary> 
        ///Method use for Block ELP Room current
        /// </Summary>
        public static void ELP_BlockRooms(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Hotel_BlockRoomWS.ELP_BlockAllRooms(objHotel_Search_RQ);
        }

        /// <summary>
        /// In Yalago, For Get Latest Prices to confirm book. 
        /// </summary>
        public static void Yalago_UpdateLatestPrices(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // Yalago has no block step here; the latest price comes from the confirm-booking web
            // service instead, and it must run before the booking is confirmed.
            Hotel_ConfirmBookingWS.Yalago_UpdateLatestPrice(objHotel_Search_RQ);
        }

        ///<Summary> 
        ///Method use for Block Sabre Hotel Room current
        /// </Summary>
        public static void Sabre_BlockRoom(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // The false flag is fixed for block calls; the price-check routine's other mode is
            // never reached through this wrapper.
            Hotel_BlockRoomWS.Sabre_HotelPriceCheck(objHotel_Search_RQ, false);
        }

        ///<Summary> 
        ///Method use for Expedia Price Check
        /// </Summary>
        public static void Expedia_PriceCheck(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Hotel_BlockRoomWS.Expedia_PriceCheck(objHotel_Search_RQ);
        }

        ///<Summary> 
        ///Method use for DidaTravel Price Check
        /// </Summary>
        public static void DidaTravel_PriceCheck(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Hotel_BlockRoomWS.DidaTravel_PriceCheck(objHotel_Search_RQ);
        }
        /// <summary>
        /// Price check only, with no room block; results come back through the request object,
        /// since nothing is returned.
        /// </summary>
        public static void RateHawk_PriceCheck(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Hotel_BlockRoomWS.RateHawk_PriceCheck(objHotel_Search_RQ);
        }
        /// <summary>
        /// Prebooking here is the supplier's recheck call.
        /// </summary>
        public static void WithinEarth_PreBooking(Hotel_Search_RQ objHotel_Search_RQ)
        {
            Hotel_BlockRoomWS.WithinEarth_Recheck(objHotel_Search_RQ);
        }
        ///<summary>
        /// GRN ReFetch [To Get Session Id]
        ///</summary>
        public static void GRN_ReFetch(Hotel_Search_RQ objHotel_Search_RQ)
        {
            // Per the summary, refetch is done to obtain a session id, so run it before any later
            // GRN call that relies on that session.
            Hotel_BlockRoomWS.GRN_Refetch(objHotel_Search_RQ);
        }
        #endregion
    }
}
