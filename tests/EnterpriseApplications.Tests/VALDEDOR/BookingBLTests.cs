/*
 * Tests stored-booking operations and package editing against rows served by a SqlServerListener
 * on loopback, which also records each SQL statement and its parameter values. Each test seeds
 * static settings, a session or an HTTP user as the step needs, then calls one business method. It
 * checks the returned text or flag, the session the method updated, or the statements it sent.
 * Together the tests cover refusing order access, cancelling and voiding without a session user,
 * the back-office export of an insurance booking, tour confirmation numbering and clearing package
 * links.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using System.Security.Principal;
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;
using TalviNex.PackageBooking;
using VALDEDOR;
using VALDEDOR.BackOffice;
using VALDEDOR.CMS;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>
    /// Steps on stored bookings (opening an order, cancelling, voiding, the back-office export) and
    /// the package editor's saves, against the rows a listener on 127.0.0.1 serves.
    /// </summary>
    [Collection("ZentaVik static state")]
    public class BookingBLTests
    {
        /// <summary>
        /// Either kind of logged-in agency id is expected to be refused for an order it cannot
        /// find.
        /// </summary>
        [Theory]
        [InlineData("LoginSubAgencyId")]
        [InlineData("LoginCorporateId")]
        public void An_order_not_found_for_the_logged_in_agency_is_refused(string loginKey)
        {
            using var sql = new SqlServerListener().ForDataLayer();
            // No rows are served, so booking 77 is not found for agency 3.
            NewSession().SetString(loginKey, "3");

            Assert.Equal("Such PNR doesn't exists or Not accessible for logged in user", BookingBL.Is_LoggedInUser_Authorized_ForOrder(77));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void A_cancellation_or_void_with_no_user_in_session_is_still_saved(bool voidActivity)
        {
            using var sql = new SqlServerListener(new BookMaster { BookingId = 5, PNRNo = "AB12", TotalAmount = 300m },
                new BookPaxDetails { PaxId = 1, BookingId = 5, FirstName = "ANN" }, new BookPaxDetails { PaxId = 2, BookingId = 5, FirstName = "BOB" }).ForDataLayer();
            // A session is started but nothing is put in it; only the request's user principal is
            // set.
            HttpContext context = SessionContext.Start();
            context.User = new ClaimsPrincipal(new GenericIdentity("agent"));

            // true takes the void call, and false takes the cancellation call with its two
            // amounts.
            string result = voidActivity ? BookingBL.CancleActivities(5, 100m) : BookingBL.CancelBookingProcess(5, 100m, 120m);

            Assert.Equal("Success", result);
            // The cancellation is expected to be written as a new booking row.
            Assert.Contains(sql.Calls, c => c.Sql.Contains("INSERT INTO [BookMaster]"));
        }

        [Fact]
        public void A_direct_customer_insurance_booking_is_exported_to_the_B2C_account_at_its_exact_rate()
        {
            Settings(("BackOffice_XMLExport_URL", "http://127.0.0.1/export"));
            NewSession();
            // The portal's B2CCustomer 9 points at corporate 9, whose GL account the export should
            // use.
            using var sql = new SqlServerListener(
                new BookMaster { BookingId = 5, BookingType = En_BookingType.Insurance.ToString(), Currency = "USD", Rate = 3.67m, MainPersonName = "ANN LEE" },
                new BookPaxDetails { PaxId = 1, BookingId = 5, FirstName = "ANN", BaseFare = 100m },
                new vw_PortalSettings { LanguageId = 1, CityLangId = 1, B2CCustomer = 9 },
                new Corporate { CorporateId = 9, GLAccountNo = "GL-B2C" }).ForDataLayer();

            var export = Newtonsoft.Json.Linq.JObject.Parse(EtravelDayaSync.CreateEtravelPushDataRequest(5, "S"));

            Assert.Equal("GL-B2C", (string)export["CorporateCode"]);
            // The booking's rate of 3.67 is expected, unrounded, in the voucher's ExchangeRate.
            Assert.Equal(3.67m, (decimal)export["ListOfMiscVoucherDetails"][0]["ExchangeRate"]);
        }

        [Fact]
        public void A_tour_booking_takes_its_confirmation_number_from_the_counter_row_and_advances_it_in_its_own_transaction()
        {
            Settings(("BackOffice_Provider", ""));
            // The counter row starts at 1000; SearchId 3 matches the package booking below.
            using var sql = new SqlServerListener(new Config { KeyName = "B2C_Pacakge_NoStartFrom", Val = "1000" }, new Config { KeyName = "BackOffice_Provider", Val = "" }, new SearchDetails { SearchId = 3 }).ForDataLayer();
            SessionContext.Start().User = new ClaimsPrincipal(new GenericIdentity("agent"));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings() };
            global::ZentaVik.HostEnvironmentAccessor.Configure(new Microsoft.Extensions.Hosting.Internal.HostingEnvironment { ContentRootPath = Path.Combine(Path.GetTempPath(), "valdedor-tour") + Path.DirectorySeparatorChar });
            SessionHelper.SetObjectAsJson(En_Session.TourPassengerDetail.ToString(), new PassengerDetails { FirstName = "ANN" });
            // One travel line of two travellers, with a net total of 150 and a start date.
            SessionHelper.SetObjectAsJson(En_Session.objPackageBooking.ToString(), new PackageBooking { SearchId = 3, NetTotal = 150m, PackageBookingFromTo = new() { new PackageBookingFromTo { FromDate = "2030-01-05", PaxQty = 2, PriceInfo = new[] { new PriceInfo { PaxQty = 2 } } } } });

            Assert.True(TourServiceBL.InsertTourBooking(true));

            // The session's package now carries the counter's value as its confirmation number.
            Assert.Equal("1000", SessionHelper.GetObjectFromJson<PackageBooking>(En_Session.objPackageBooking.ToString()).PackageBookingFromTo[0].ConfirmationNo);
            // The counter is also written back as 1001, one past the number just used.
            Assert.Contains(sql.Calls, c => c.Sql.Contains("update Config") && c.Values.ContainsValue("1001"));
        }

        [Fact]
        public void A_tour_booking_whose_session_has_expired_is_not_reported_as_ordered()
        {
            // A fresh session with no package booking, and no rows served.
            using var sql = new SqlServerListener().ForDataLayer();
            NewSession();

            Assert.False(TourServiceBL.ConfirmOrdering());
        }

        [Fact]
        public void Saving_a_package_with_every_category_and_amenity_cleared_removes_the_old_links()
        {
            using var sql = new SqlServerListener(new Cms_PackageCategory { PackageId = 4, CategoryId = 2 }, new Cms_PackageAmenities { PackageId = 4, PAMId = 6 }).ForDataLayer();
            // Empty lists mean every category and amenity link was cleared.
            var package = new PackageMetadata { PackageId = 4, lstCategoryid = new List<int>(), lstPackageAmenitiesid = new List<int>() };

            new PackageBAL().AddCategory(package);
            new PackageBAL().AddPackageAmenities(package);

            // Both saves must delete the old links, even though nothing new is added.
            Assert.Contains(sql.Calls, c => c.Sql.Contains("DELETE FROM [Cms_PackageCategory]"));
            Assert.Contains(sql.Calls, c => c.Sql.Contains("DELETE FROM [Cms_PackageAmenities]"));
        }
    }
}
