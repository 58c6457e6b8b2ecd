using System;
using System.Linq;
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;
using TalviNex.TripPlanner;
using VALDEDOR.ApproveOrder;
using VALDEDOR.TripType;
using VALDEDOR.Users;

namespace ZendeFen.Areas.OrderApprove.Controllers
{
    public partial class OrderApproveController
    {
        /// <summary>
        /// The trip planner of trip request TRId, with its approval history when WithHistory; with
        /// FromSession an id of 0 stands for the trip request last submitted in this session.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.NonAction]
        public TripPlanner GetTripPlanner(long TRId, bool WithHistory, bool FromSession)
        {
            if (TRId == 0 && FromSession)
            {
                TRRequestCart objTRRequestCart = SessionHelper.GetObjectFromJson<TRRequestCart>(En_Session.TRSUBMIT.ToString());
                if (objTRRequestCart != null)
                {
                    TRId = objTRRequestCart.OrderNo;
                }
            }
            TripPlanner objTripPlanner = OrderApproveBL.GetTripPlanner(TRId, WithHistory);
            BookMaster first = OrderApproveBL.FetchListBookingByTRId(TRId).FirstOrDefault();
            if (first != null)
            {
                objTripPlanner.TripType = TripTypeServiceRuleBL.FetchById(Convert.ToInt32(first.TripType)).TripType;
                objTripPlanner.Department = UsersBL.FetchUserDepartmentNameByUserId(first.UserId.GetValueOrDefault());
            }
            return objTripPlanner;
        }
    }
}
