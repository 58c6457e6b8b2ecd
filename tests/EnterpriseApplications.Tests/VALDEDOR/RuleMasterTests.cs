using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.Extensions.Hosting.Internal;
using TalviNex;
using TalviNex.Insurance;
using TalviNex.MeetGreet;
using Xunit;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>The fee a consultant sets on the insurance and meet-and-greet search kept in session.</summary>
    [Collection("ZentaVik static state")]
    public class RuleMasterTests
    {
        private static void StartRequest(string groupType)
        {
            SessionContext.Start();
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings>();
            // CommonBL prepares its upload folders under the content root once, when first used.
            global::ZentaVik.HostEnvironmentAccessor.Configure(new HostingEnvironment { ContentRootPath = Path.Combine(Path.GetTempPath(), "valdedor-rulemaster") + Path.DirectorySeparatorChar });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), new UserGroup { GroupType = groupType });
        }

        [Fact]
        public void A_lowercase_fixed_price_sets_the_consultants_agency_fee_and_drops_the_manual_discount()
        {
            StartRequest(En_UserGroupType.TAC.ToString());
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), new Ins_Search_RQ { NumberOfAdult = 1, SelectedProduct = new Ins_Selected_Product { OrignalPrice = 550m, ManualDiscount = 5m } });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.MEET_GREET_RESULT.ToString(), new List<MeetGreet_Search_Result> { new MeetGreet_Search_Result { OriginalTotalBasePrise = 120m, ManualDiscount = 3m } });

            Ins_Selected_Product insurance = global::VALDEDOR.Insurance.SubAgentFeeBL.AgentFeeInTravellers(600m, "f").SelectedProduct;
            MeetGreet_Search_Result meetGreet = global::VALDEDOR.MeetGreet.SubAgentFeeBL.AgentFeeInResult(150m, "f")[0];

            Assert.Equal((50m, 0m, 600m), (insurance.AgencyFee, insurance.ManualDiscount, insurance.Price));
            Assert.Equal((30m, 0m, 150m), (meetGreet.AgencyFee, meetGreet.ManualDiscount, meetGreet.TotalBasePrice));
        }
    }
}
