/*
 * Most actions here ask HotelSearchBL for one supplier's cancellation details for a chosen room,
 * store the room and room-type indexes in ViewBag, and render the cancellation-rules partial,
 * using the LORRADEX variant when isatm is true. The HotelRack and Ibyta actions first load the
 * cached hotel result and the user group from session. When the Giata_IsActive setting is 1 and
 * there is more than one nested result, they narrow the data to the Yatra entry for TAC or TAM
 * groups, and they pass the business layer's returned object to the view as its model. Each action
 * catches any exception and returns role-dependent error text as plain content.
 * ReCalculateAgentFeeServiceFee parses an "amount" session string into a number and a type marker,
 * applies it through HotelAgentFeeBL, and overwrites the HotelList session entry that these
 * actions read.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using VALDEDOR.Hotel;
using STPSessionHelper;
using MELTAFEN.Models;
using TalviNex.Hotel;
using ZentaVik;
using ObbeMex;
using ZendeFen.Classes;
using System;
using System.Linq;
using Microsoft.CSharp.RuntimeBinder;
using TalviNex;
using VALDEDOR;

namespace ZendeFen.Areas.Hotel.Controllers
{
    public partial class HomeController : BaseController
    {
        public ActionResult GetCancellationCharge_Hotelaat(int Room, int RoomTypeList, int RoomTypeCode, string PackageToken, string RoomToken, decimal ResponsePrice, string Hotelaat_offerId, bool isatm = false)
        {
            try
            {
                // The business call's return value is not kept, so the partial below is rendered
                // with no model.
                HotelSearchBL.GetCancellationDetail_Hotelaat(Room, RoomTypeList, RoomTypeCode, PackageToken, RoomToken, ResponsePrice, Hotelaat_offerId);
                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                // The flag only picks the view folder: LORRADEX when true, the default Details
                // folder otherwise.
                if (isatm == true)
                {
                    return PartialView("Details/LORRADEX/_CancellationRules");
                }
                else
                {
                    return PartialView("Details/_CancellationRules");
                }

            }
            catch (Exception ex)
            {
                // The error text is built from the exception, the current method and the provider
                // name, then passed through ErrorMessageRoleWise with true.
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.BAL, System.Reflection.MethodInfo.GetCurrentMethod(), ex, En_Provider.Hotelaat.ToString()), true));
            }
        }
        /// <summary>
        /// This follows the Hotelaat flow but sends only the room and room-type indexes to the
        /// business layer.
        /// </summary>
        public ActionResult GetCancellationCharge_Tripathon(int Room, int RoomTypeList, bool isatm = false)
        {
            try
            {
                HotelSearchBL.GetCancellationDetail_Tripathon(Room, RoomTypeList);
                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                if (isatm == true)
                {
                    return PartialView("Details/LORRADEX/_CancellationRules");
                }
                else
                {
                    return PartialView("Details/_CancellationRules");
                }

            }
            catch (Exception ex)
            {
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.BAL, System.Reflection.MethodInfo.GetCurrentMethod(), ex, En_Provider.Tripathon.ToString()), true));
            }
        }
        public ActionResult GetCancellationCharge_HotelRack(int Room, int RoomTypeList, string PackageID, string RoomToken, string rooomtypecode, bool isatm = false)
        {
            try
            {
                UserGroup GroupType = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.GroupType.ToString());


                // A missing or empty setting counts as 0. A non-numeric value makes
                // Convert.ToInt32 throw, which lands in the catch block.
                int Feeder_Albergo_IBS_JAC_YTB = Convert.ToInt32(String.IsNullOrEmpty(ObbeMex.Shared.Value("Giata_IsActive")) ? "0" : ObbeMex.Shared.Value("Giata_IsActive"));

                Hotel_RoomDetail_Result request = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelList.ToString());

                // Narrowing happens only when there are at least two nested results. With zero or
                // one, or a null list, the whole cached object is passed on unchanged.
                if (Feeder_Albergo_IBS_JAC_YTB == 1 && request.hotel_RoomDetail_Results != null && request.hotel_RoomDetail_Results.Count > 1)
                {
                    if (GroupType.GroupType == "TAC" || GroupType.GroupType == "TAM")
                    {
                        // If no nested entry has the Yatra service type, FirstOrDefault sets
                        // request to null, and null is what the next call receives.
                        request = request.hotel_RoomDetail_Results.Where(c => c.HotelDetail.ServiceType == TalviNex.En_HotelSupplier.Yatra.ToString()).FirstOrDefault();
                    }
                }

                // The returned object replaces request and becomes the partial view's model.
                request = HotelSearchBL.GetCancellationDetail_HotelRack(Room, RoomTypeList, PackageID, RoomToken, rooomtypecode, request);
                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                if (isatm == true)
                {
                    return PartialView("Details/LORRADEX/_CancellationRules", request);
                }
                else
                {
                    return PartialView("Details/_CancellationRules", request);
                }
            }
            catch (Exception ex)
            {
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.BAL, System.Reflection.MethodInfo.GetCurrentMethod(), ex, En_Provider.HotelRack.ToString()), true));
            }
        }
        public ActionResult GetCancellationCharge_Sbravetec(string hotelCode, string response, bool isatm = false)
        {
            try
            {
                // This action sets no ViewBag values and gives the view only what the business
                // layer produces from the hotel code and response.
                HotelSearchBL.GetCancellationDetail_Sbravetec(hotelCode, response);
                if (isatm == true)
                {
                    return PartialView("Details/LORRADEX/_CancellationRules");
                }
                else
                {
                    return PartialView("Details/_CancellationRules");
                }

            }
            catch (Exception ex)
            {
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.BAL, System.Reflection.MethodInfo.GetCurrentMethod(), ex, En_Provider.Tripathon.ToString()), true));
            }
        }
        public ActionResult GetCancellationCharge_Lemonde(int Room, int RoomTypeList, string PackageId, bool isatm = false)
        {
            try
            {
                HotelSearchBL.GetCancellationDetail_Lemonde(Room, RoomTypeList, PackageId);
                Hotel_RoomDetail_Result hotelRoomDetail = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelList.ToString());
                // Room is used as an index into RoomList, so an out-of-range value throws and is
                // caught below. The first room type whose PackageID matches is taken.
                RoomType Roomtype = hotelRoomDetail.RoomList[Room].RoomTypeList.Where(s => s.PackageID == PackageId).FirstOrDefault();
                if (Roomtype != null)
                {
                    // RoomTypeList is overwritten with the matched room type's code, so
                    // ViewBag.RoomType shows that code. If nothing matches, the incoming value is
                    // kept.
                    RoomTypeList = Convert.ToInt32(Roomtype.RoomTypeCode.ToString());
                }

                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                if (isatm == true)
                {
                    return PartialView("Details/LORRADEX/_CancellationRules");
                }
                else
                {
                    return PartialView("Details/_CancellationRules");
                }

            }
            catch (Exception ex)
            {
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.BAL, System.Reflection.MethodInfo.GetCurrentMethod(), ex, En_Provider.LemondeHotel.ToString()), true));
            }
        }
        public ActionResult GetCancellationCharge_Ibyta(int Room, int RoomTypeList, string PackageID, string RoomToken, string rooomtypecode, bool isatm = false)
        {
            try
            {
                UserGroup GroupType = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.GroupType.ToString());

                // This reads the same Giata_IsActive switch as HotelRack, with the same default of
                // 0 when the setting is empty.
                int Feeder_Albergo_IBS_JAC_YTB = Convert.ToInt32(String.IsNullOrEmpty(ObbeMex.Shared.Value("Giata_IsActive")) ? "0" : ObbeMex.Shared.Value("Giata_IsActive"));

                Hotel_RoomDetail_Result request = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelList.ToString());

                if (Feeder_Albergo_IBS_JAC_YTB == 1 && request.hotel_RoomDetail_Results != null && request.hotel_RoomDetail_Results.Count > 1)
                {
                    if (GroupType.GroupType == "TAC" || GroupType.GroupType == "TAM")
                    {
                        request = request.hotel_RoomDetail_Results.Where(c => c.HotelDetail.ServiceType == TalviNex.En_HotelSupplier.Yatra.ToString()).FirstOrDefault();
                    }
                }

                // This is the same narrowing and model flow as HotelRack, but the cancellation
                // data comes from the Ibyta business call.
                request = HotelSearchBL.GetCancellationDetail_Ibyta(Room, RoomTypeList, PackageID, RoomToken, rooomtypecode, request);
                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                if (isatm == true)
                {
                    return PartialView("Details/LORRADEX/_CancellationRules", request);
                }
                else
                {
                    return PartialView("Details/_CancellationRules", request);
                }
            }
            catch (Exception ex)
            {
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.BAL, System.Reflection.MethodInfo.GetCurrentMethod(), ex, En_Provider.Ibyta.ToString()), true));
            }
        }

        public void ReCalculateAgentFeeServiceFee()
        {
            // The method does nothing when "amount" is absent or empty, so the session hotel list
            // stays unchanged.
            if (HttpContextHelper.Current.Session.GetString("amount") != null && !string.IsNullOrEmpty(Convert.ToString(HttpContextHelper.Current.Session.GetString("amount"))))
            {
                string amount = "";
                amount = Convert.ToString(HttpContextHelper.Current.Session.GetString("amount"));
                // The type defaults to "+", which covers a plain positive number such as "10".
                string Type = "+";
                string AddType = "";
                string PercentType = "";
                string number = amount;
                char[] chars = number.ToCharArray();
                // A whitespace-only amount becomes "0". The character array was already taken from
                // the raw text, though, so the loop still scans the original characters.
                if (amount.Trim() == "")
                {
                    number = "0";
                }
                // Every marker is removed from number wherever it appears, and the marker is
                // recorded. For example, "-10%" yields number "10", AddType "-" and PercentType
                // "%". "5f" yields number "5" and Type "f", because the match ignores case but
                // keeps the original character.
                for (int i = 0; i < chars.Length; i++)
                {
                    if (chars[i].ToString() == "-")
                    {
                        number = number.Replace("-", "");
                        AddType = chars[i].ToString();
                    }
                    if (chars[i].ToString() == "%")
                    {
                        number = number.Replace("%", "");
                        PercentType = chars[i].ToString();
                    }
                    if (chars[i].ToString().ToUpper() == "F")
                    {
                        number = number.Replace(chars[i].ToString(), "");
                        Type = chars[i].ToString();
                    }
                }
                // A minus or percent marker overrides an F marker. For example, "-5F" ends with
                // Type "-" and number "5", and "-10%" ends with Type "-%".
                if (AddType != "" && PercentType != "")
                {
                    Type = AddType + PercentType;
                }
                else if (AddType != "")
                {
                    Type = AddType;
                }
                else if (PercentType != "")
                {
                    Type = PercentType;
                }
                // An amount made only of markers, such as "%", leaves an empty string, which is
                // treated as zero.
                if (number == "")
                {
                    number = "0";
                }

                // Any other character left in number makes Convert.ToDecimal throw. This method
                // has no catch, so the exception reaches the caller.
                Hotel_RoomDetail_Result request = VALDEDOR.Hotel.HotelAgentFeeBL.AddAgentfeeInDetailslist(Convert.ToDecimal(number), Type);
                // The recalculated result replaces the HotelList session entry that the
                // cancellation actions above read.
                SessionHelper.SetObjectAsJson(En_Session.HotelList.ToString(), request);
            }
        }

    }
}
