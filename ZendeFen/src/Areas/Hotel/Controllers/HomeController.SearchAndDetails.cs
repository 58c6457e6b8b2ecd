using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using MELTAFEN.Data;
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.Users;
using VALDEDOR;
using VALDEDOR.Hotel;
using VALDEDOR.Users;
using ZendeFen.Classes;
using ZendeFen.Models;
using ZentaVik;
using PassengerDetailsRequest = TalviNex.Hotel.PassengerDetailsRequest;

namespace ZendeFen.Areas.Hotel.Controllers
{
    /// <summary>
    /// The search and detail steps the other pieces and the partner APIs call (PolicyMessage, then
    /// SearchHotels, then GetHotelDetails), the guest account made at booking, the traveller
    /// details written onto the stored search, and InitializeController for a controller built by
    /// hand.
    /// </summary>
    public partial class HomeController : BaseController
    {
        /// <summary>Where the search request is read back by the later steps.</summary>
        private static readonly En_Session[] HotelSearchKeys = { En_Session.hotelSearch, En_Session.Session_HotelSearch_RQ, En_Session.SearchParams, En_Session.RQforHotelSearch, En_Session.Session_HotelSrchReq, En_Session.TMRQKey };

        /// <summary>Where the hotel list is read back by the result, filter and API steps.</summary>
        private static readonly En_Session[] HotelResultKeys = { En_Session.Session_Hotel_Search_Result, En_Session.SessionHotelResult, En_Session.lstHotelSearchResult, En_Session.HotelResult_Search };

        public void InitializeController(HttpContext context)
        {
            ControllerContext.HttpContext = context;
        }

        /// <summary>
        /// Stores the search (it gets its SearchId) and returns the travel-policy message for the
        /// signed-in user; empty for a guest.
        /// </summary>
        public string PolicyMessage(Hotel_Search_RQ objHotel_Search_RQ)
        {
            CommonSearchDetailsBL.InsertHotelSearchDetails(objHotel_Search_RQ);
            vw_Users objUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.ActiveUserDetail.ToString());
            return objUser == null ? "" : CommonFilterRuleBL.GetPolicyRuleMsg(objUser.UserId, objHotel_Search_RQ.SearchId, "Hotel");
        }

        /// <summary>
        /// Stores the search (unless PolicyMessage did), runs it at the active suppliers and keeps
        /// the request and the hotels in session; "Success" when hotels were found, else the reason.
        /// </summary>
        public string SearchHotels(Hotel_Search_RQ objHotel_Search_RQ)
        {
            try
            {
                if (objHotel_Search_RQ.SearchId == 0) // PolicyMessage may have stored it already
                {
                    CommonSearchDetailsBL.InsertHotelSearchDetails(objHotel_Search_RQ);
                }
                foreach (En_Session key in HotelSearchKeys)
                {
                    SessionHelper.SetObjectAsJson(key.ToString(), objHotel_Search_RQ);
                }
                List<Hotel_Search_Result> lstHotel_Search_Result = HotelSearchBL.SearchHotels(objHotel_Search_RQ);
                foreach (En_Session key in HotelResultKeys)
                {
                    SessionHelper.SetObjectAsJson(key.ToString(), lstHotel_Search_Result);
                }
                return lstHotel_Search_Result.Count > 0 ? "Success" : Resources.GetErrorResourceString("No hotels found.", true);
            }
            catch (Exception ex)
            {
                return ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.HotelSearch, System.Reflection.MethodBase.GetCurrentMethod(), ex), true);
            }
        }

        /// <summary>
        /// Loads the rooms of the chosen hotel from its supplier (with every supplier offering the
        /// same Giata hotel, when a Giata id is given) into session for the details page and for
        /// the card payment of GuestBooking (RoomDetail), marked with the supplier they came from
        /// (Currentsupplier), whose room call the details page's Choose buttons ask.
        /// </summary>
        public string GetHotelDetails(string HotelCode, string ServiceType, string GiataHotelId)
        {
            Hotel_Search_RQ objHotel_Search_RQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Session_HotelSearch_RQ.ToString());
            objHotel_Search_RQ.Selected_HotelCode = HotelCode;
            objHotel_Search_RQ.CurrentServiceCode = ServiceType;
            List<Hotel_Search_Result> lstGiata = null;
            if (!string.IsNullOrEmpty(GiataHotelId))
            {
                lstGiata = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.Results_Hotel.ToString()).Where(h => Convert.ToString(h.GiataHotelId) == GiataHotelId).ToList();
            }
            foreach (En_Session key in HotelSearchKeys)
            {
                SessionHelper.SetObjectAsJson(key.ToString(), objHotel_Search_RQ);
            }
            HotelSearchBL.GetHotelDetails(objHotel_Search_RQ, lstGiata);
            Hotel_RoomDetail_Result objHotel_RoomDetail_Result = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.Rooms_Hotel.ToString());
            if (objHotel_RoomDetail_Result != null)
            {
                objHotel_RoomDetail_Result.Currentsupplier = ServiceType;
            }
            SessionHelper.SetObjectAsJson(En_Session.HotelRoomDetail.ToString(), objHotel_RoomDetail_Result);
            SessionHelper.SetObjectAsJson(En_Session.RoomDetail.ToString(), objHotel_RoomDetail_Result);
            return "Success";
        }

        /// <summary>
        /// A guest who books without an account gets one: a walk-in (WLK) user under the booking's
        /// e-mail, with the first guest's name and the contact number, unless that e-mail is taken.
        /// </summary>
        public void CreateUserAndRegister()
        {
            PassengerDetailsRequest objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.guestBookingModel.ToString());
            if (UsersBL.FetchUserByEmail(objPassengerDetailsRequest.Email, 0))
            {
                return;
            }
            UsersModel objUsersModel = new UsersModel();
            objUsersModel.UserName = objPassengerDetailsRequest.Email;
            objUsersModel.Email = objPassengerDetailsRequest.Email;
            objUsersModel.DisplayName = objPassengerDetailsRequest.Email;
            objUsersModel.FirstName = objPassengerDetailsRequest.PassengerDetails[0].FirstName;
            objUsersModel.LastName = objPassengerDetailsRequest.PassengerDetails[0].SurName;
            objUsersModel.Mobile = objPassengerDetailsRequest.Phone_PhoneNumber;
            objUsersModel.Country_Dial_Code = objPassengerDetailsRequest.CountyISd_Code;
            objUsersModel.UserTypeId = UsersBL.FetchUserTypeIdByName(En_CustomerTypes.WLK);
            var walkinGroup = UserGroupBL.FetchGroupByGroupType("WLK").FirstOrDefault();
            if (walkinGroup != null)
            {
                objUsersModel.UserGroupId = walkinGroup.Usergroupid;
            }

            UserManager<CoreIdentityUser> userManager = HttpContext.RequestServices.GetRequiredService<UserManager<CoreIdentityUser>>();
            CoreIdentityUser user = new CoreIdentityUser { UserName = objUsersModel.UserName, Email = objUsersModel.Email, IsApproved = true, PasswordQuestion = "", PasswordAnswer = "" };
            IdentityResult result = userManager.CreateAsync(user).Result;
            if (!result.Succeeded)
            {
                throw new Exception(string.Join(" ", result.Errors.Select(e => e.Description)));
            }
            userManager.AddToRoleAsync(user, En_CustomerTypes.WLK.ToString()).Wait();
            UsersBL.Add(objUsersModel, En_CustomerTypes.WLK, user.Id);
        }

        /// <summary>
        /// Writes the stay, hotel, supplier, guests and contact onto the stored search of the
        /// booking in session; nothing when there is no stored search.
        /// </summary>
        public void addTravellerSearchDetails(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            Hotel_Search_RQ objHotel_Search_RQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelSearch.ToString());
            if (objHotel_Search_RQ == null || objHotel_Search_RQ.SearchId <= 0)
            {
                return;
            }
            using (STPEntities db = new STPEntities())
            {
                SearchDetails obj = db.SearchDetails.Where(c => c.SearchId == objHotel_Search_RQ.SearchId).FirstOrDefault();
                if (obj != null)
                {
                    obj.TravelDate = objHotel_Search_RQ.CheckInDate;
                    obj.BookingDetail = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelRoomDetail.ToString())?.HotelDetail?.HotelName;
                    obj.Supplier = objHotel_Search_RQ.CurrentServiceCode;
                    int PaxCount = objPassengerDetailsRequest.PassengerDetails.Count;
                    obj.PaxDetail = objPassengerDetailsRequest.PassengerDetails[0].FirstName + " " + objPassengerDetailsRequest.PassengerDetails[0].SurName + (PaxCount > 1 ? " +" + (PaxCount - 1).ToString() : "");
                    if (!String.IsNullOrEmpty(objPassengerDetailsRequest.Email))
                    {
                        obj.PG_PaxEmailAddress = objPassengerDetailsRequest.Email;
                    }
                    if (!String.IsNullOrEmpty(objPassengerDetailsRequest.Phone_PhoneNumber))
                    {
                        obj.PG_PaxContactNo = objPassengerDetailsRequest.Phone_PhoneNumber;
                    }
                    obj.Amount = objHotel_Search_RQ.Selected_NetTotal;
                    db.SearchDetails.Update(obj);
                    db.SaveChanges();
                }
            }
        }
    }
}
