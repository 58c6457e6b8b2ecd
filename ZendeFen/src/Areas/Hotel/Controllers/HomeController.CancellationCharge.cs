/*
 * Each action serves one hotel supplier's cancellation rules as an HTML fragment. It asks
 * HotelSearchBL for that supplier's cancellation detail for the chosen room and room type. Some
 * actions then re-apply service fees and recalculate agent fees, and others skip those steps. Each
 * successful action stores Room and RoomType in ViewBag and returns one of two partial views,
 * chosen by isatm. Any exception is caught and returned as plain content holding a role-dependent
 * error message, in place of the view.
 */
using VALDEDOR.Hotel;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using ZendeFen.Classes;
using System;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using System.Web;
using ZendeFen.Models;
using ZendeFen.Areas.Admin.Models;
using ZendeFen.Areas.Admin.Controllers;
using System.Collections.Concurrent;

namespace ZendeFen.Areas.Hotel.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Fetches the cancellation detail, then runs the service-fee and agent-fee steps. If the
        /// detail call throws, the fee steps never run and the catch block returns the error text.
        /// </summary>
        public ActionResult GetCancellationCharge_ViaCom(int Room, int RoomTypeList, bool isatm = false)
        {
            try
            {
                HotelSearchBL.GetCancellationDetail_ViaCom(Room, RoomTypeList);                
                HotelServiceRuleBL.ApplyServiceFee2();
                ReCalculateAgentFeeServiceFee();
                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                // With isatm true the LORRADEX variant of the rules partial is rendered; otherwise
                // the default partial is used. Both get Room and RoomType through ViewBag and
                // receive no model.
                if (isatm)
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
                // GetCurrentMethod passes this action's own method to CustomErrorMessage along
                // with the exception and a provider label. ErrorMessageRoleWise then shapes the
                // text, which is sent back as raw content, not as a view.
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.CustomException, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.ViaCom.ToString()), true));
            }
        }

        /// <summary>
        /// Follows the same three steps in the same order as the other fee-applying actions: detail
        /// fetch, ApplyServiceFee2, then ReCalculateAgentFeeServiceFee.
        /// </summary>
        public ActionResult GetCancellationCharge_HooJooZat(int Room, int RoomTypeList, bool isatm = false)
        {
            try
            {
                HotelSearchBL.GetCancellationDetail_HooJooZat(Room, RoomTypeList);
                HotelServiceRuleBL.ApplyServiceFee2();
                ReCalculateAgentFeeServiceFee();
                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                if (isatm)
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
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.CustomException, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.ViaCom.ToString()), true));
            }
        }

        /// <summary>
        /// Has the same shape as the other fee-applying actions, with only the HotelSearchBL detail
        /// call differing.
        /// </summary>
        public ActionResult GetCancellationCharge_Restel(int Room, int RoomTypeList, bool isatm = false)
        {
            try
            {
                HotelSearchBL.GetCancellationDetail_Restel(Room, RoomTypeList);
                HotelServiceRuleBL.ApplyServiceFee2();
                ReCalculateAgentFeeServiceFee();
                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                if (isatm)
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
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.CustomException, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.ViaCom.ToString()), true));
            }
        }

        /// <summary>
        /// Makes only the detail call before rendering; neither fee step runs in this action.
        /// </summary>
        public ActionResult GetCancellationCharge_DWT(int Room, int RoomTypeList, bool isatm = false)
        {
            try
            {
                // When this call throws, the ViewBag values are never set and the catch block
                // below returns the error text instead.
                HotelSearchBL.GetCancellationDetail_DWT(Room, RoomTypeList);
                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                if (isatm)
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
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.CustomException, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.DOTW.ToString()), true));
            }
        }

        /// <summary>
        /// Like the action above, it renders straight after the detail call, with no service-fee or
        /// agent-fee step.
        /// </summary>
        public ActionResult GetCancellationCharge_STPHotel(int Room, int RoomTypeList, bool isatm = false)
        {
            try
            {
                HotelSearchBL.GetCancellationDetail_STPHotel(Room, RoomTypeList);
                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                if (isatm)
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
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.CustomException, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.DOTW.ToString()), true));
            }
        }

        /// <summary>
        /// Takes the extra identifiers this supplier's detail call needs (room type code, package
        /// and room tokens, the price from the response and an offer id) and hands them to
        /// HotelSearchBL unchanged.
        /// </summary>
        public ActionResult GetCancellationCharge_IrixHotel(int Room, int RoomTypeList, int RoomTypeCode, string PackageToken, string RoomToken, Decimal ResponsePrice, string IrixHotel_offerId, bool isatm = false)
        {
            try
            {
                // No fee step follows this call; the rules view renders from the result of the
                // detail lookup alone.
                HotelSearchBL.GetCancellationDetail_IrixHotel(Room, RoomTypeList, RoomTypeCode, PackageToken, RoomToken, ResponsePrice, IrixHotel_offerId);               
                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                if (isatm)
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
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.CustomException, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.IrixHotel.ToString()), true));
            }
        }

        /// <summary>
        /// Uses the full sequence: detail fetch, service fee, then agent-fee recalculation.
        /// </summary>
        public ActionResult GetCancellationCharge_TeamAmerica(int Room, int RoomTypeList, bool isatm = false)
        {
            try
            {
                HotelSearchBL.GetCancellationDetail_TeamAmerica(Room, RoomTypeList);
                HotelServiceRuleBL.ApplyServiceFee2();
                ReCalculateAgentFeeServiceFee();
                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                if (isatm)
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
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.CustomException, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.ViaCom.ToString()), true));
            }
        }

        /// <summary>
        /// Works on the room-detail result kept in session rather than leaving it to HotelSearchBL.
        /// This action passes that object back as the model of the partial view.
        /// </summary>
        public ActionResult GetCancellationCharge_RezLive(int Room, int RoomTypeList, string RoomTypeCode, bool isatm = false)
        {
            try
            {
                UserGroup ug = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.Session_UserRole.ToString());
                // An empty or missing Giata_IsActive setting counts as "0", so the narrowing below
                // is skipped. For example, a value of "1" gives 1 and enables it. A non-numeric
                // value makes Convert.ToInt32 throw, which ends in the catch block.
                int IsGiataIntegration = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Giata_IsActive")) ? "0" : Shared.Value("Giata_IsActive"));
                Hotel_RoomDetail_Result objHotel_RoomDetail_ResultSession = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.Session_Hotel_RoomDetail_Result.ToString());
                // Narrowing happens only with the integration flag on and more than one entry in
                // hotel_RoomDetail_Results. With exactly one entry, or a null list, the session
                // object is used as is.
                if (IsGiataIntegration == 1 && objHotel_RoomDetail_ResultSession.hotel_RoomDetail_Results != null && objHotel_RoomDetail_ResultSession.hotel_RoomDetail_Results.Count > 1)
                {
                    // Only TAC and TAM group types get the narrowed result. Other user groups keep
                    // the full multi-result object.
                    if (ug.GroupType == "TAC" || ug.GroupType == "TAM")
                    {
                        // Picks the first nested result whose HotelDetail.ServiceType equals the
                        // supplier's En_HotelSupplier name. This replaces the outer object with
                        // that entry, or with null if none matches.
                        objHotel_RoomDetail_ResultSession = objHotel_RoomDetail_ResultSession.hotel_RoomDetail_Results.Where(x => x.HotelDetail.ServiceType == En_HotelSupplier.RezLive.ToString()).FirstOrDefault();
                    }
                }
                // Unlike the other actions, the detail call here returns the updated result. That
                // result, not ViewBag alone, feeds the partial view as its model.
                objHotel_RoomDetail_ResultSession = HotelSearchBL.GetCancellationDetail_RezLive(Room, RoomTypeList, RoomTypeCode, objHotel_RoomDetail_ResultSession);               
                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                if (isatm)
                {                   
                    return PartialView("Details/LORRADEX/_CancellationRules", objHotel_RoomDetail_ResultSession);
                }
                else
                {                    
                    return PartialView("Details/_CancellationRules", objHotel_RoomDetail_ResultSession);
                }
            }
            catch (Exception ex)
            {
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.CustomException, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.RezLive.ToString()), true));
            }
        }

        /// <summary>
        /// Makes no HotelSearchBL detail call; only the agent-fee recalculation runs before the
        /// rules partial is rendered.
        /// </summary>
        public ActionResult GetCancellationCharge_TBO(int Room, int RoomTypeList, string PackageID, bool isatm = false)
        {
            try
            {
                // If the recalculation throws, the catch block returns the error text instead of
                // the rules view.
                ReCalculateAgentFeeServiceFee();
                ViewBag.Room = Room;
                ViewBag.RoomType = RoomTypeList;
                if (isatm)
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
                return Content(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.CustomException, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.ViaCom.ToString()), true));
            }
        }
    }
}
