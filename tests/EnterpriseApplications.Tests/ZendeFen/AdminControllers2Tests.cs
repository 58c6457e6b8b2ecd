/*
 * Calls back-office Admin controllers directly on a request of the started site and checks what
 * they do through the statements a SqlServerListener records, through their results, or through
 * files written under a new content root. Admin builds each controller after clearing the static
 * config list. Inserted finds a column's value in the single INSERT on a table by matching its
 * position in the column list to the parameter name p plus that position. Most tests seed the
 * listener with the rows the action reads, call one action, and then assert on one captured
 * statement or on the returned file's lines.
 */
using System.Text.RegularExpressions;
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using TalviNex;
using TalviNex.AdminModel;
using TalviNex.AdminModel.Report;
using TalviNex.PackageBooking;
using Xunit;
using ZendeFen.Areas.Admin.Controllers;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>Back-office saves and exports (insurance rules, pages, proxy users, package stock and groups, forms that fail validation, bookings, visa document type and service fee reports), the data layer at a listener.</summary>
    [Collection("ZentaVik static state")]
    public class AdminControllers2Tests : HostedSiteTests
    {
        /// <summary>
        /// The class shares the ZentaVik static state collection because Admin overwrites
        /// OBVATOStaticData.ObvatoConfig.
        /// </summary>
        public AdminControllers2Tests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        /// <summary>A controller of the back office on a request of the started site.</summary>
        private T Admin<T>() where T : Controller, new()
        {
            // The config list is set to empty before every controller, so settings left by another
            // test do not carry over.
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            return SessionContext.Controller<T>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Admin");
        }

        /// <summary>The value saved in the column by the one INSERT into the table.</summary>
        private static object Inserted(SqlServerListener sql, string table, string column)
        {
            // Assert.Single fails the test if the action made no INSERT into the table, or more
            // than one.
            var call = Assert.Single(sql.Calls, c => c.Sql.Contains($"INSERT INTO [{table}]"));
            // For a column list such as "[A], [B]", column B is at position 1 and so is read from
            // parameter p1.
            var columns = Regex.Match(call.Sql, $@"\[{table}\] \(([^)]*)\)").Groups[1].Value.Split(", ").ToList();
            return call.Values["p" + columns.IndexOf($"[{column}]")];
        }

        [Fact]
        public void AnInsuranceRuleKeepsTheTickedSubAgencies()
        {
            using var sql = new SqlServerListener().ForDataLayer();

            Assert.Equal("true", Admin<InsMngController>().SaveFilterRule(new InsMngFilterRule { ServiceType = "Insurance", ApplyType = "ServiceFee", ApplyTo = "SubAgent" }, null, new List<string> { "5", "12" }, null));

            // Each ticked id is wrapped in # marks and the ids are joined by commas.
            Assert.Equal("#5#,#12#", Inserted(sql, "INS_MNG_ServiceRule", "ApplyToId"));
        }

        [Fact]
        public void ANewPageBesideTour1IsGivenAKeyNoOtherPageHas()
        {
            using var sql = new SqlServerListener(new Cms_Pages { PageId = 2, KeyName = "tour-1", PageName = "Tours", LanguageId = 1 }).ForDataLayer();

            // A stored page already uses the key "tour-1", so the new page's key "tour" becomes
            // "tour-2".
            Admin<PagesController>().ManagePages(new Cms_Pages { KeyName = "tour", PageName = "About", LanguageId = 1 });

            Assert.Equal("tour-2", Inserted(sql, "Cms_Pages", "KeyName"));
        }

        [Fact]
        public void AProxyUserOfAHyphenatedNameIsSavedWithBothUsersIds()
        {
            using var sql = new SqlServerListener().ForDataLayer();
            var model = new ProxyUserMasterModel { UserId = "Mary-Ann Lee-12", ProxyUserId = "John Smith-7", FromDate = new DateTime(2027, 1, 1), ToDate = new DateTime(2027, 1, 31), IsActive = true };

            Assert.IsType<RedirectToActionResult>(Admin<ProxyUserController>().SaveProxyUser(model));

            // The id is taken after the last hyphen, so hyphens inside the names do not split
            // them: the result is 12 and 7.
            Assert.Equal((12, 7), ((int)Inserted(sql, "ProxyUserMaster", "UserId"), (int)Inserted(sql, "ProxyUserMaster", "ProxyUserId")));
        }

        [Fact]
        public void AStockEntryOfAnIdAbove32767OpensForEditing()
        {
            // 40000 is above 32767, the largest short value, so the id only round-trips if it is
            // read as an int.
            using var sql = new SqlServerListener(new Cms_Package_InOutMaster { Id = 40000, ApplyOn = "Group", Type = "In", Quantity = 5, IsActive = true }).ForDataLayer();

            var form = Assert.IsType<PartialViewResult>(Admin<PackageStockMasterController>().ManagePackageStock(40000));

            Assert.Equal(40000, ((PackageInOut)form.Model).Id);
        }

        [Fact]
        public void TheBookingsExportWithoutDatesRunsWithTheChosenBookingType()
        {
            using var sql = new SqlServerListener().ForDataLayer();

            var reports = Admin<ReportsController>();
            // the report page's export link, its date fields left empty
            reports.Request.QueryString = new QueryString("?BookingType=HOTEL&BookFromDate=&BookToDate=");

            // The action gets the booking type from the model while the query string carries empty
            // dates.
            Assert.IsType<FileContentResult>(reports.Bookings_Export(null, new RPT_BookingDetail { BookingType = "HOTEL" }));

            // The stored procedure is called once, with the booking type as its parameter.
            Assert.Equal("HOTEL", Assert.Single(sql.Calls, c => c.Sql.Contains("[Usp_GetBookingDetails]")).Values["BookingType"]);
        }

        [Fact]
        public void TheVisitorAnalysisExportHeadsTheBookingStatusAsSuch()
        {
            using var sql = new SqlServerListener(new sp_VisitorAnalysisResult { SearchId = 7, BookingStatus = "Confirmed", SearchFrom = "Web" }).ForDataLayer();

            var file = Assert.IsType<FileContentResult>(Admin<ReportsController>().ExportAllVisitorAnalysisToCSV("2026-01-01", "2026-01-31"));

            string[] lines = System.Text.Encoding.UTF8.GetString(file.FileContents).Split("\r\n");
            // The BookingStatus column is found by its header name, and the first data row must
            // hold "Confirmed" in that column.
            Assert.Equal("Confirmed", lines[1].Split(',')[Array.IndexOf(lines[0].Split(','), "BookingStatus")]);
        }

        [Fact]
        public void APackageGroupWithoutANameAndAnInvalidBackOfficeFormAreNotReportedSaved()
        {
            // A group without a name returns an empty string instead of a success answer.
            Assert.Equal("", Admin<PackageGroupMasterController>().SavePackageGroup(new Cms_PackageGroup { PackageType = "1" }));

            var backOffice = Admin<PackageBackOfficeController>();
            backOffice.ModelState.AddModelError("Cost", "The value 'ten' is not valid for Cost.");
            // A model error added before the call makes the save return "Invalid data".
            Assert.Equal("Invalid data", backOffice.SavePackageBackOfficeMaster(new PackageBackOfficeMaster()));
        }

        [Fact]
        public void TheCustomizedImagesDownloadZipsTheImagesFolder()
        {
            var settings = Admin<SettingsController>();
            InNewContentRoot(root =>
            {
                // the folders as the controller names them, with Windows separators
                Directory.CreateDirectory(root + "wwwroot" + @"\Content\Site");
                // The image file goes in a folder named the way the controller names it, so the
                // zip finds something to pack.
                Directory.CreateDirectory(root + "wwwroot" + @"\Content\Site\imagescustomize");
                File.WriteAllText(root + "wwwroot" + @"\Content\Site\imagescustomize" + Path.DirectorySeparatorChar + "logo.png", "png");

                Assert.IsType<FileContentResult>(settings.DownloadImageCustomizeZip("imagescustomize.zip"));
            });
        }

        [Fact]
        public void APobedaImportWithAnEmptyDateKeepsTheStoredRoutes()
        {
            using var sql = new SqlServerListener().ForDataLayer();
            var settings = Admin<SettingsController>();
            // The second data row has an empty BeginDate.
            byte[] csv = System.Text.Encoding.UTF8.GetBytes("BeginDate,EndDate,DepartureDOW,DepartureStation,ArrivalStation,FlightNumber\n2026-01-01,2026-03-31,1234567,VKO,LED,DP101\n,2026-03-31,1234567,VKO,AER,DP102\n");
            var file = new FormFile(new MemoryStream(csv), 0, csv.Length, "file", "pobeda.csv");
            // The file is also placed in the request's form, alongside being passed as the
            // argument.
            settings.Request.Form = new FormCollection(new Dictionary<string, Microsoft.Extensions.Primitives.StringValues>(), new FormFileCollection { file });
            InNewContentRoot(root =>
            {
                settings.ImportSupplierLocation_Pobeda(file);

                // The stored routes survive because the supplier's delete procedure is never
                // called.
                Assert.DoesNotContain(sql.Calls, c => c.Sql.Contains("Sp_DeleteSupplierData_Pobeda"));
            });
        }

        [Fact]
        public void FormsThatFailValidationComeBackWithTheirLists()
        {
            using var sql = new SqlServerListener().ForDataLayer();
            var udid = Admin<UDIDMasterController>();
            udid.ModelState.AddModelError("UDIDValue", "The UDIDValue field is required.");
            var terms = Admin<TermsAndCondition>();
            terms.ModelState.AddModelError("TermsContent", "The TermsContent field is required.");
            var link = Admin<VisaActionController>();
            link.ModelState.AddModelError("TargetVisaType", "The TargetVisaType field is required.");
            var group = Admin<VisaGroupTypeController>();
            group.ModelState.AddModelError("GroupName", "The GroupName field is required.");

            // Each form comes back as a view with the lists its dropdowns need filled in ViewData.
            Assert.NotNull(Assert.IsType<ViewResult>(udid.SaveUDIDMaster(new UDIDMasterModel())).ViewData["Corporate"]);
            Assert.NotNull(Assert.IsType<ViewResult>(terms.ManaageTermsAndCondition(new TermsAndConditionModel())).ViewData["VisaTypelst"]);
            var linkForm = Assert.IsType<ViewResult>(link.SaveVisaAction(new VisaActionModel()));
            Assert.NotNull(linkForm.ViewData["VisaTypeList"]);
            Assert.NotNull(linkForm.ViewData["TargetVisaType"]);
            Assert.NotNull(Assert.IsType<ViewResult>(group.SaveVisaGroupType(new VisaGroupTypeModel())).ViewData["AvailableCountryList"]);
        }

        [Fact]
        public void AServiceCategoryFormThatFailsValidationOrNamesAStoredCategoryComesBackWithTheSupplierList()
        {
            using var sql = new SqlServerListener(new ServiceCategoryMaster { ServiceCategoryId = 1, ServiceCategory = "Lounge", ServiceType = "MeetGreet", Country = "AE", City = "Dubai" }).ForDataLayer();
            var model = new ServiceCategoryModel { ServiceCategory = "Lounge", ServiceType = "MeetGreet", Country = "AE", City = "Dubai" };
            var invalid = Admin<ServiceCategoryController>();
            invalid.ModelState.AddModelError("VATRate", "The value 'five' is not valid for VATRate.");

            // The first call fails validation through a model error; the second names the category
            // already stored, and both must still fill the supplier list.
            Assert.NotNull(Assert.IsType<ViewResult>(invalid.ManaageServiceCategory(model)).ViewData["VisaSupplierlist"]);
            Assert.NotNull(Assert.IsType<ViewResult>(Admin<ServiceCategoryController>().ManaageServiceCategory(model)).ViewData["VisaSupplierlist"]);
        }

        [Fact]
        public void ATopDestinationEditKeepsTheSearchUrlItIsGiven()
        {
            using var sql = new SqlServerListener(new TopDestinations { SrNo = 3, DestinationFor = "Deals", ServiceType = "Hotel", Destination = "DXB" }).ForDataLayer();

            var destination = new TopDestinations { SrNo = 3, DestinationFor = "Deals", ServiceType = "Hotel", Destination = "Dubai (DXB)", SearchUrl = "Hotel/Search?city=DXB&ADT=2" };

            Assert.Equal("success", Assert.IsType<JsonResult>(Admin<SettingsController>().ManageTopDestination(destination, null)).Value);

            // The UPDATE must carry the posted search URL as one of its values.
            Assert.Contains(sql.Calls, c => c.Sql.Contains("UPDATE [TopDestinations]") && c.Values.ContainsValue("Hotel/Search?city=DXB&ADT=2"));
        }

        [Fact]
        public void TheServiceFeeReportIsWrittenWithAHeaderAndOneLinePerRow()
        {
            using var sql = new SqlServerListener(
                new sp_GetAllServiceFeeReportForVisaResult { CompanyName = "Alpha", Country = "AE", Cost = 10 },
                new sp_GetAllServiceFeeReportForVisaResult { CompanyName = "Beta", Country = "AE", Cost = 20 }).ForDataLayer();
            InNewContentRoot(root =>
            {
                // The async report is run to completion synchronously, so the file exists before
                // it is read.
                Admin<VisaServiceFeeController>().GenerateServiceFeeReportAsync("AE").GetAwaiter().GetResult();

                // The report is the only file in the ServiceFeeReport folder under
                // wwwroot\Uploads.
                string[] lines = File.ReadAllLines(Assert.Single(Directory.GetFiles(Path.Combine(root, "wwwroot", "Uploads", "ServiceFeeReport"))));
                // One header line plus one line per seeded row gives 3.
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("CompanyGroup,", lines[0]);
                Assert.Contains("Alpha", lines[1]);
                Assert.Contains("Beta", lines[2]);
            });
        }

        [Fact]
        public void TheDocumentTypeReportDownloadHasAHeaderAndOneLinePerRow()
        {
            var run = Guid.NewGuid();
            using var sql = new SqlServerListener(
                new DocumentTypeReportLog { ID = 1, GUID = run, Status = "Completed" },
                new DocumentTypeMappingResult { GUID = run, DocumentName = "Passport", Status = "Mapped" },
                new DocumentTypeMappingResult { GUID = run, DocumentName = "Photo", Status = "Mapped" }).ForDataLayer();

            var file = Assert.IsType<FileContentResult>(Admin<VisaDocumentTypeController>().DownloadLastCompletedDocumentTypeReport());

            // The trailing line break is trimmed before splitting, so no empty last line is
            // counted.
            string[] lines = new StreamReader(new MemoryStream(file.FileContents)).ReadToEnd().TrimEnd().Split("\r\n");
            // The first column holds the header and then each mapped document's name, in seeded
            // order.
            Assert.Equal(new[] { "Document Name", "Passport", "Photo" }, lines.Select(l => l.Split(',')[0]));
        }

        [Fact]
        public void PortalSettingsPostedWithoutALanguageKeepTheEnglishRowsLanguage()
        {
            using var sql = new SqlServerListener(new global::MELTAFEN.Models.PortalSettings { CompanyId = 1 }, new PortalSettings_Lang { PortalSettingsLangId = 1, LanguageId = 1 }).ForDataLayer();

            // The post carries language 0, while the stored language row has language 1.
            Admin<SettingsController>().SavePortalSettings(new global::TalviNex.AdminModel.PortalSettings { CompanyId = 1, LanguageId = 0, PortalSettingsLangId = 1, CompanyName = "Acme" }, null, null, null, null);

            var update = Assert.Single(sql.Calls, c => c.Sql.Contains("UPDATE [PortalSettings_Lang] SET"));
            // The regex finds which parameter the SET clause assigns to LanguageId, and that
            // parameter must still hold 1.
            Assert.Equal(1, update.Values[Regex.Match(update.Sql, @"\[LanguageId\] = @(\w+)").Groups[1].Value]);
        }

        [Fact]
        public void PortalSettingsWithARejectedB2BLogoLeaveTheCompanyRowAsItWas()
        {
            using var sql = new SqlServerListener(new global::MELTAFEN.Models.PortalSettings { CompanyId = 1 }, new PortalSettings_Lang { PortalSettingsLangId = 1, LanguageId = 1 }).ForDataLayer();
            // The logo is a one-byte text/plain file.
            var logo = new FormFile(new MemoryStream(new byte[] { 1 }), 0, 1, "B2BLogo", "logo.txt") { Headers = new HeaderDictionary(), ContentType = "text/plain" };

            Admin<SettingsController>().SavePortalSettings(new global::TalviNex.AdminModel.PortalSettings { CompanyId = 1, LanguageId = 1, PortalSettingsLangId = 1, OrganizationStructure = "Flat" }, null, logo, null, null);

            // With the logo rejected, no UPDATE is made on the company's PortalSettings row.
            Assert.DoesNotContain(sql.Calls, c => c.Sql.Contains("UPDATE [PortalSettings]"));
        }
    }
}
