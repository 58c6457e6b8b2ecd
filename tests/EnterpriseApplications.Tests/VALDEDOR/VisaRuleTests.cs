/*
 * Tests the visa back-office steps of VisaServiceBL and VisaSaveInVMSBL. They build the
 * visa-status update query from a passenger row and the VMS save request for a booking. They also
 * look up dynamic visa fields and attachment captions, price one adult visa and list the robot
 * grid. Tests that read data seed a SqlServerListener with the rows it should serve. PriceOneAdult
 * prepares the session, config, portal settings and content root before calling
 * ApplyVisaServiceFee.
 */
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Visa;
using VALDEDOR.Visa;
using Xunit;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>
    /// The visa-status update the webhooks and VMS push to the back office, built from a passenger row,
    /// and the visa robots' grid.
    /// </summary>
    [Collection("ZentaVik static state")]
    public class VisaRuleTests
    {
        [Fact]
        public void Visa_details_update_sends_every_key_with_issue_date_year_first_and_entry_date_day_first()
        {
            // The access code comes from the BackOffice_AccessCode config entry and ends the
            // query.
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "BackOffice_AccessCode", Val = "K1" } };
            var pax = new BookPaxDetails
            {
                TicketNo = "VR-77", BookingId = 5, VisaReceiveDate = new DateTime(2026, 1, 2),
                VisaEnteredDate = new DateTime(2026, 1, 3), VisaCurrentFileNo = "F9"
            };

            // Keys with no value on the row are still sent, with empty values. The issue date
            // comes from VisaReceiveDate as yyyy-MM-dd, the entry date from VisaEnteredDate as
            // dd-MM-yyyy, and VisaNumber from VisaCurrentFileNo.
            Assert.Equal("BookingReferenceNo=VR-77&BookingID=5&VisaIssueDate=2026-01-02&Enterdate=03-01-2026&ExitDate=&VisaStatus=&VisaNumber=F9&Application=&ImmegrationRVNo=&AccessCode=K1",
                VisaServiceBL.GetVisaDetailsUpdateRQ(pax));
        }

        [Fact]
        public void A_corporate_booking_without_a_branch_is_sent_at_its_corporates_branch()
        {
            EnterpriseApplications.Tests.ZentaVik.SessionContext.Start();
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            // CommonBL prepares its upload folders under the content root once, when first used.
            global::ZentaVik.HostEnvironmentAccessor.Configure(new Microsoft.Extensions.Hosting.Internal.HostingEnvironment { ContentRootPath = Path.Combine(Path.GetTempPath(), "valdedor-visa") + Path.DirectorySeparatorChar });
            // The booking has no branch of its own, so the branch comes through its corporate 5,
            // whose branch 2 is the one expected by name.
            using var sql = new SqlServerListener(new BookMaster { BookingId = 7, CorporateId = 5 }, new BookPaxDetails { PaxId = 1, BookingId = 7, Type = "ADT" },
                new Corporate { CorporateId = 5, BranchId = 2 }, new BranchMaster { BranchId = 2, BranchName = "Riyadh" }).ForDataLayer();

            Assert.Contains("\"LocationName\": \"Riyadh\"", VisaSaveInVMSBL.SaveVisaDetailsRQ(7));
            // The branch query must be made with branch id 2 among its parameter values.
            Assert.Contains(sql.Calls, c => c.Sql.Contains("FROM [BranchMaster]") && c.Values.ContainsValue(2));
        }

        [Fact]
        public void A_field_without_an_active_row_has_no_attachment_caption()
        {
            using var sql = new SqlServerListener().ForDataLayer();

            // No rows are served, so the caption is null rather than empty text.
            Assert.Null(VisaServiceBL.FetchAttachmentCaption("Passport"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Among_several_rows_of_a_field_one_without_a_destination_serves_any_other(bool cached)
        {
            EnterpriseApplications.Tests.ZentaVik.SessionContext.Start();
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.Visa_Search_RQ.ToString(), new Visa_Search_RQ());
            // Row 1 is limited to one destination country; row 2 has none, so it serves a request
            // for any other destination.
            var rows = new[] { new VisaDynamicFieldMaster { VisaFieldId = 1, FieldName = "Passport", IsActive = true, DestinationCountry = "SA" }, new VisaDynamicFieldMaster { VisaFieldId = 2, FieldName = "Passport", IsActive = true } };
            OBVATOStaticData.ST_VisaDynamicFieldMasters = rows.ToList();
            using var sql = new SqlServerListener(rows).ForDataLayer();

            // Both the cached list and the database lookup are expected to return row 2 for
            // destination AE.
            Assert.Equal(2, (cached ? VisaServiceBL.FetchStaticVisaDynamicFieldMasterDatabyCountry("IN", "AE", "Passport") : VisaServiceBL.FetchVisaDynamicFieldMasterDatabyFieldName("IN", "AE", "Passport")).VisaFieldId);
        }

        [Fact]
        public void An_auto_assigned_visa_type_without_a_supplier_rate_is_priced_at_its_own_cost()
        {
            // No supplier rate row is served, so the base fare falls back to the visa type's adult
            // cost of 100.
            Assert.Equal(100m, PriceOneAdult(new VisaTypeMaster { VisaTypeId = 3, IsAutoassignVisRate = true, AdultCost = 100m }).Pax_BaseFare);
        }

        [Fact]
        public void A_visa_fare_that_rounds_down_ends_at_the_rounded_total()
        {
            // 100.3 rounds to 100: the markup gives up the 0.3.
            Assert.Equal(100m, PriceOneAdult(new VisaTypeMaster { VisaTypeId = 3, IsAutoassignVisRate = false, AdultCost = 100.3m },
                new Config { KeyName = "Currency_RoundOffDecimalDigit_IsActive", Val = "1" }, new Config { KeyName = "Currency_DecimalDigit_Format", Val = "0" }).Pax_TotalAmount);
        }

        static VisaPriceInfo PriceOneAdult(VisaTypeMaster visaType, params Config[] settings)
        {
            EnterpriseApplications.Tests.ZentaVik.SessionContext.Start();
            OBVATOStaticData.ObvatoConfig = settings.ToList();
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1 } };
            global::ZentaVik.HostEnvironmentAccessor.Configure(new Microsoft.Extensions.Hosting.Internal.HostingEnvironment { ContentRootPath = Path.Combine(Path.GetTempPath(), "valdedor-visa") + Path.DirectorySeparatorChar });
            // The listener stays open until the method returns, so ApplyVisaServiceFee runs while
            // the visa type row is being served.
            using var sql = new SqlServerListener(visaType).ForDataLayer();
            var search = new Visa_Search_RQ { VisaTypeId = visaType.VisaTypeId, VisaPriceInfos = new List<VisaPriceInfo> { new VisaPriceInfo { Type = En_PaxType.ADULT, PaxQty = 1 } } };
            // Returns the single adult line after fees.
            return VisaServiceBL.ApplyVisaServiceFee(search, "IN").VisaPriceInfos[0];
        }

        [Fact]
        public void Robot_grid_lists_a_robots_login_name_without_its_password()
        {
            using var sql = new SqlServerListener(new RobotMaster { RId = 1, RobotName = "Bot 1", UserID = "agent1", Password = "Secret9" }).ForDataLayer();

            // The grid result's Value is serialized with Json.NET so that the test can search the
            // text for fields.
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(VisaServiceBL.FetchVisaRobotGridData(new GridSettings { PageIndex = 1, PageSize = 10 }, "", "").Value);

            Assert.Contains("\"UserID\":\"agent1\"", json);
            // The login name is expected in the JSON, and the password text nowhere in it.
            Assert.DoesNotContain("Secret9", json);
        }
    }
}
