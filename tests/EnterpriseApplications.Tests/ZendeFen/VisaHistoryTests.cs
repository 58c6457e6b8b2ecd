/*
 * Checks that a visa history entry whose status stays the same but whose remark is new gets saved.
 * A SQL Server listener is seeded with one history row for passenger 5. The controller comes from
 * a started session, and a logged-in user is put in that session. SaveVisaHistory then has to
 * report Status true and call spAddVisaHistory.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using TalviNex;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>A traveller's visa history update (Booking HomeController.SaveVisaHistory), the history at a SQL Server listener, on a request of the started site.</summary>
    [Collection("ZentaVik static state")]
    public class VisaHistoryTests : HostedSiteTests
    {
        public VisaHistoryTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public void ANewRemarkUnderTheSameStatusIsSaved()
        {
            Settings(("Visa_AssignToTravelAgencyStatus", "Approved"), ("Visa_AssignToSubagencyStatus", "Rejected"), ("Visa_AssignToMonitorStatus", "Posted"));
            // The existing row has status Open with a different remark, so the request below
            // changes only the remark.
            using var sql = new SqlServerListener(new VisaHistory { VisaHistoryId = 1, PaxID = 5, Visa_Status = "Open", Remark = "Passport received", Owner = "Monitor" }).ForDataLayer();
            var booking = SessionContext.Controller<global::ZendeFen.Areas.Booking.Controllers.HomeController>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Booking");
            // SaveVisaHistory reads the acting user from the session, so this must be set before
            // the call.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.user.ToString(), new vw_Users { UserId = 7, UserName = "ann", GroupType = "SA" });

            JsonResult saved = booking.SaveVisaHistory(new global::TalviNex.Visa.VisaHistoryModel { PaxID = 5, Visa_Status = "Open", Visa_remark = "Photo to be retaken" }, null);

            // The JSON result's anonymous value is turned into a JObject so its Status member can
            // be read by name.
            Assert.True((bool)JObject.FromObject(saved.Value)["Status"]);
            Assert.Contains(sql.Calls, c => c.Sql.Contains("spAddVisaHistory"));
        }
    }
}
