/*
 * Saves a confirmed hotel booking and sends a notification, and detects whether the booking code
 * in the session's search request is already stored. ConfirmOrdering depends on
 * InsertHotelBooking(true) succeeding before notifying. Is_Duplicate_Process checks only the first
 * room's Confirm_BookingCode against BookPaxDetails. Both methods log exceptions and return false.
 */
using Newtonsoft.Json;
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;
using Formatting = Newtonsoft.Json.Formatting;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json.Converters;
using System.Net.NetworkInformation;

namespace VALDEDOR.Hotel
{
    public static partial class HotelBookingBL
    {
        #region Book Hotel  Service Request



        public static bool ConfirmOrdering()
        {
            try
            {
                if (!InsertHotelBooking(true))
                {
                    return false;
                }

                // The notification is sent only after InsertHotelBooking reports the booking saved;
                // if saving fails, no message goes out and false is returned.
                WhatsappBL.WhatsappNotify(En_STP_Module.Hotels.ToString());
                return true;
            }

            catch (Exception ex)
            {
                Log.Error("Error in ConfirmOrdering", ex);
                // Any exception, whether from saving or from notifying, is logged and reported as
                // an unconfirmed order.
                return false;
            }
        }
        #endregion

        public static bool Is_Duplicate_Process()
        {
            try
            {
                // The search request is read back from session JSON.
                Hotel_Search_RQ objHotel_Search = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString());

                // Only the first room's code is checked, and an empty code always counts as not
                // duplicate.
                if(!string.IsNullOrEmpty(objHotel_Search.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode))
                {
                    using (var objEntity = new STPEntities())

                        if(objEntity.BookPaxDetails.Where(w => w.Hotel_BookingCode == objHotel_Search.RoomDetail[0].Room_BookingDetail.Confirm_BookingCode).Count() > 0)
                          return true;
                }

                return false;

            }
            catch (Exception Ex)
            {
                Log.Error("Error in Is_Duplicate_Process", Ex);
                // A missing session object or empty RoomDetail throws here and is treated as not
                // duplicate.
                return false;
            }
        }
    }
}
