/*
 * Serves the order-approval area. IndexNew builds the filter list and picks which user's orders
 * the page shows. GetOrderApproveById and GetOrderApproveHistory render partial views for one
 * booking. The other actions return user lists as JSON, reload the grid partial, or redirect
 * within the site. Most actions read the signed-in user from the UserSession entry in session and
 * fall back to user id 0 when it is absent.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZendeFen.Classes;
using ZendeFen.Models;
using System;
using System.Collections.Generic;
using VALDEDOR.TripType;
using System.Collections.Generic;
using System.Linq;
using System;
using VALDEDOR.ApproveOrder;
using VALDEDOR.Users;
using ZendeFen.Classes;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Http;
using ZendeFen.Areas.OrderApprove.Controllers;

namespace ZendeFen.Areas.OrderApprove.Controllers
{
    [Area("OrderApprove")]
    public partial class OrderApproveController : BaseController
    {
        private readonly UserManager<CoreIdentityUser> userManager;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly SignInManager<CoreIdentityUser> signInManager;

        public OrderApproveController(UserManager<CoreIdentityUser> userManager,
                                                        IHttpContextAccessor httpContextAccessor,
                                                        SignInManager<CoreIdentityUser> signInManager)
        {
            this.userManager = userManager;
            this.httpContextAccessor = httpContextAccessor;
            this.signInManager = signInManager;
        }
        /// <summary>
        /// Replaces the controller context's HttpContext with the given one, so actions called on a
        /// controller built by hand see that request.
        /// </summary>
        public void InitializeController(HttpContext context)
        {
            this.ControllerContext.HttpContext = context;
        }
        
        public ActionResult IndexNew(OrderApprovePageViewModel objOAPageVM) 
        {
             // Filter choices for the view's dropdown, keyed 0 to 3, with "Default" under key 0.
             Dictionary<int, string> FilterList = new Dictionary<int, string>();
                    FilterList.Add(0, "Default");
                   FilterList.Add(1, "All");
                     FilterList.Add(2, "Active");
                     FilterList.Add(3, "Past");
                         
        ViewBag.FilterOption = FilterList;

            // When a session user exists, its id becomes the default UserId for the page.
            if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString()) != null)
            {
                var objUserDt = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                if (objUserDt != null)
                {
                    objOAPageVM.UserId = objUserDt.UserId;
                }
            }
           
            // An ApprovedUser of the form text-id overrides the session user. For example,
            // "Name-42" splits to "42", so UserId becomes 42. Only the second hyphen-separated
            // segment is used, and a non-numeric segment makes Convert.ToInt32 throw.
            if (!string.IsNullOrEmpty(objOAPageVM.ApprovedUser))
            {
                if (objOAPageVM.ApprovedUser.Contains("-"))
                {
                    string SelectedUserById = "";
                    SelectedUserById = objOAPageVM.ApprovedUser.Split('-')[1];
                    objOAPageVM.UserId = Convert.ToInt32(SelectedUserById);
                }
            }
            // The role is looked up for the final UserId, so it belongs to the selected user
            // whenever ApprovedUser supplied one.
            ViewBag.Role = CommonBL.GetUserRoleById(objOAPageVM.UserId);
            return RenderView("Home", "Index_New",objOAPageVM);
        }

        public ActionResult ReloadGrid()
        {
            return PartialView("~/Areas/OrderApprove/Views/OrderApprove/_OrderApproveGrid.cshtml");
        }


        /// <summary>
        /// With no session user, 0 is passed to FetchUserByLevel.
        /// </summary>
        public JsonResult GetUserByLowLevel()
        {
            int UserId = 0;
            vw_Users objUserDt = SessionHelper.GetObjectFromJson<vw_Users>(TalviNex.En_Session.UserSession.ToString());
            if (objUserDt != null)
            {
                UserId = objUserDt.UserId;
            }
            return  UsersBL.FetchUserByLevel(UserId);
        }
        /// <summary>
        /// The lookup is filtered by CorporateId and the autocomplete term.
        /// </summary>
        public JsonResult GetUserList(int CorporateId, string? term)
        {
            int UserId = 0;
            vw_Users objUserDt = SessionHelper.GetObjectFromJson<vw_Users>(TalviNex.En_Session.UserSession.ToString());
            if (objUserDt != null)
            {
                UserId = objUserDt.UserId;
            }
            return UsersBL.FetchUserByLevelForTripPlanner(CorporateId,term);
        }

        /// <summary>
        /// Builds the detail view for one booking from several parts: the booking master, its
        /// passengers, the trip type name, a destination chosen by booking type, visibility flags
        /// that depend on the viewer's role, and the booking reason text. Any exception inside,
        /// such as a missing booking or no session user, returns null instead of a view.
        /// </summary>
        public ActionResult GetOrderApproveById(int bookingId)
        {
            try
            {

                string TripPartialView = "";
                int UserId = 0;
                vw_Users objUserDt = SessionHelper.GetObjectFromJson<vw_Users>(TalviNex.En_Session.UserSession.ToString());

                if (objUserDt != null)
                {
                    UserId = objUserDt.UserId;
                }
                OrderApproveDetailViewModel objorderApprvDetailvm = new OrderApproveDetailViewModel();
                objorderApprvDetailvm.BookMasterDetail = BookingBL.Fetch_By_BookingId(bookingId);
                objorderApprvDetailvm.BookPaxDetails = BookingBL.FetchBooking_PaxDetails(bookingId);
                if (objorderApprvDetailvm.BookMasterDetail != null)
                {
                    // NextApprovalId holds user ids wrapped in '#', for example "#12#15#".
                    // Searching for "#1#" therefore does not match inside 12 or 15. IsUsed is set
                    // to true only when the current user is not in that list.
                    var NextUserIds = objorderApprvDetailvm.BookMasterDetail.NextApprovalId ?? "";
                    if (!NextUserIds.Contains("#" + UserId + "#"))
                    {

                        ViewBag.IsUsed = true;
                    }
                }
                objorderApprvDetailvm.TripTypeName = TripTypeServiceRuleBL.FetchById(objorderApprvDetailvm.BookMasterDetail.TripType.GetValueOrDefault()).TripType;
                // Destination comes from a different field for each booking type: the arrival code
                // for flights, the hotel destination code, Ins_Destination for vehicles, and the
                // service city for services. Any other type leaves Destination unset.
                if (objorderApprvDetailvm.BookMasterDetail.BookingType == En_BookingType.FlightBooking.ToString())
                {
                    objorderApprvDetailvm.Destination = objorderApprvDetailvm.BookMasterDetail.AirArrivalCode;
                    
                }
                else if (objorderApprvDetailvm.BookMasterDetail.BookingType == En_BookingType.HotelBooking.ToString())
                {
                    objorderApprvDetailvm.Destination = objorderApprvDetailvm.BookMasterDetail.Hotel_DestinationCode;
                    
                }
                else if (objorderApprvDetailvm.BookMasterDetail.BookingType == En_BookingType.VehicleBooking.ToString())
                {
                    objorderApprvDetailvm.Destination = objorderApprvDetailvm.BookMasterDetail.Ins_Destination;
                    
                }
                else if (objorderApprvDetailvm.BookMasterDetail.BookingType == En_BookingType.ServicesBooking.ToString())
                {
                    objorderApprvDetailvm.Destination = objorderApprvDetailvm.BookMasterDetail.ServiceCityName;
                   
                }
                // Corporate support and corporate admin users get the flight/hotel table and never
                // the LPO section. Every other user gets LPO visibility from CommonFilterRuleBL,
                // based on their id, the booking and its type.
                if(objUserDt.UserTypeName == En_RoleType.CorporateSupport.ToString() || objUserDt.UserTypeName == En_RoleType.CorporateAdmin.ToString())
                {
                    ViewBag.FlightHotelTable = true;
                    ViewBag.IsLPOVisible = false;
                }
                else
                {
                   
                    ViewBag.FlightHotelTable = false;
                   bool IsLPOVisible = CommonFilterRuleBL.IsLPOAllow(objUserDt.UserId, bookingId, objorderApprvDetailvm.BookMasterDetail.BookingType);
                    if (IsLPOVisible)
                    {
                        ViewBag.IsLPOVisible = true;
                    }
                    else
                    {
                        ViewBag.IsLPOVisible = false;
                    }
                }
              
                ViewBag.IsPasswordVisible = false; 
       
                var objReasonforBooking = new ReasonforBooking();
                // A missing Reasonidforbooking becomes 0 through GetValueOrDefault. When no reason
                // is found, the view receives an empty string.
                objReasonforBooking = CommonBL.FetchReasonForBookingById(objorderApprvDetailvm.BookMasterDetail.Reasonidforbooking.GetValueOrDefault());
                if (objReasonforBooking != null)
                {
                    ViewBag.Reasonidforbooking = objReasonforBooking.Reason;
                }
                else
                {
                    ViewBag.Reasonidforbooking = "";
                }

                TripPartialView = "~/Areas/OrderApprove/Views/OrderApprove/Home/LORRADEX/_OrderApprove.cshtml";
                return PartialView(TripPartialView, objorderApprvDetailvm);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// History is fetched for the session user (0 if none) and the booking, then handed to the
        /// partial through ViewBag. Any exception returns null.
        /// </summary>
        public ActionResult GetOrderApproveHistory(int bookingId)
        {
            try
            {
                int UserId = 0;
                if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString()) != null)
                {
                    vw_Users objUserDt = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                    if (objUserDt != null)
                    {
                        UserId = objUserDt.UserId;
                    }
                }
                List<vw_OrderApproveHistory> objOrderHistory = OrderApproveBL.GetOrderApproveHistory(UserId, bookingId);
                ViewBag.OrderHistory = objOrderHistory;
                string HistoryPartial = "";
                HistoryPartial = "~/Areas/OrderApprove/Views/OrderApprove/Home/LORRADEX/_OrderApproveHistory.cshtml";
                return PartialView(HistoryPartial);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The url is made app-relative by prefixing "~/". For example, "Orders/Index" becomes
        /// "~/Orders/Index" and is redirected to. Url.IsLocalUrl turns away any target that would
        /// leave the site, answering 400.
        /// </summary>
        public ActionResult OrderApp(string url)
        {
            string target = "~/" + url;
            if (!Url.IsLocalUrl(target))
            {
                return BadRequest();
            }
            return this.Redirect(target);
        }

    }
}
