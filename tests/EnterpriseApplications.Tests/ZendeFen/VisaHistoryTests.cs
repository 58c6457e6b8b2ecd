/*
 * Tests the booking area's SaveVisaHistory for passenger 5, whose history row a SQL Server
 * listener serves, with a user placed in the session after it starts. The first test saves a new
 * remark under the status already on record and checks that the add procedure is called. The
 * second posts an agency attachment under .html and .pdf names in a fresh content root and checks
 * that only the .pdf is written. Both set the same three Visa_AssignTo status settings first.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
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
            // The status settings name Approved, Rejected and Posted; the history's current
            // status, Open, matches none of them.
            Settings(("Visa_AssignToTravelAgencyStatus", "Approved"), ("Visa_AssignToSubagencyStatus", "Rejected"), ("Visa_AssignToMonitorStatus", "Posted"));
            // The existing history row: passenger 5, status Open, owner Monitor, with an earlier
            // remark that the new one differs from.
            using var sql = new SqlServerListener(new VisaHistory { VisaHistoryId = 1, PaxID = 5, Visa_Status = "Open", Remark = "Passport received", Owner = "Monitor" }).ForDataLayer();
            var booking = SessionContext.Controller<global::ZendeFen.Areas.Booking.Controllers.HomeController>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Booking");
            // The user goes into the session only after SessionContext.Start has opened it for
            // this request.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.user.ToString(), new vw_Users { UserId = 7, UserName = "ann", GroupType = "SA" });

            // No attachment is passed, so the remark alone decides whether anything is saved.
            JsonResult saved = booking.SaveVisaHistory(new global::TalviNex.Visa.VisaHistoryModel { PaxID = 5, Visa_Status = "Open", Visa_remark = "Photo to be retaken" }, null);

            // Status true together with a call to spAddVisaHistory shows that a changed remark
            // under an unchanged status is still stored.
            Assert.True((bool)JObject.FromObject(saved.Value)["Status"]);
            Assert.Contains(sql.Calls, c => c.Sql.Contains("spAddVisaHistory"));
        }

        [Fact]
        public void AnAgencyAttachmentIsKeptOnlyUnderADocumentExtension()
        {
            Settings(("Visa_AssignToTravelAgencyStatus", "Approved"), ("Visa_AssignToSubagencyStatus", "Rejected"), ("Visa_AssignToMonitorStatus", "Posted"));
            InNewContentRoot(root =>
            {
                using var sql = new SqlServerListener(new VisaHistory { VisaHistoryId = 1, PaxID = 5, Visa_Status = "Open", Remark = "Passport received", Owner = "Monitor" }).ForDataLayer();
                foreach (string name in new[] { "letter.html", "letter.pdf" })
                {
                    // A new controller and session for each upload, so the two names are handled
                    // independently.
                    var booking = SessionContext.Controller<global::ZendeFen.Areas.Booking.Controllers.HomeController>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Booking");
                    // Each new session needs its own signed-in user before the save.
                    STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.user.ToString(), new vw_Users { UserId = 7, UserName = "ann", GroupType = "SA" });

                    // The file's form name matches the agency attachment parameter; only the
                    // extension changes between the two posts.
                    booking.SaveVisaHistory(new global::TalviNex.Visa.VisaHistoryModel { PaxID = 5, Visa_Status = "Open", Visa_remark = "Agency letter" }, new FormFile(new MemoryStream(new byte[] { 1, 2, 3 }), 0, 3, "Visa_AttchmentFromAgency", name));
                }

                // the visa documents' folder is written with Windows separators, so its files lie in the root itself
                Assert.Contains(Directory.GetFiles(root), file => file.EndsWith(".pdf"));
                Assert.DoesNotContain(Directory.GetFiles(root), file => file.EndsWith(".html"));
            });
        }
    }
}
