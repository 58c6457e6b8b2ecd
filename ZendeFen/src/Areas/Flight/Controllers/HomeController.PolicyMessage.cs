using STPSessionHelper;
using TalviNex;
using MELTAFEN.Models;
using VALDEDOR;
using TalviNex.SabreWebservices;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController
    {
        /// <summary>
        /// Stores the search (it gets its SearchId, so Search does not store it again) and returns
        /// the travel-policy message for the signed-in user; empty for a guest.
        /// </summary>
        public string PolicyMessage(AirSearch objAirSearch)
        {
            CommonSearchDetailsBL.InsertAirSearchDetails(objAirSearch);
            vw_Users objUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.ActiveUserDetail.ToString());
            return objUser == null ? "" : CommonFilterRuleBL.GetPolicyRuleMsg(objUser.UserId, objAirSearch.SearchId, "Flight");
        }
    }
}
