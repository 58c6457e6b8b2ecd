/*
 * Tests the user, agency and profile business steps, each against a SqlServerListener that is
 * seeded with the rows it should serve and wired into the data layer, and whose recorded calls the
 * tests inspect. Each test first starts a fresh session through SessionContext.Start. It then
 * stores what the step reads, such as the signed-in principal or the current user. The xUnit
 * collection keeps these tests from running in parallel with others that share the same
 * process-wide state.
 */
using System.Security.Claims;
using System.Security.Principal;
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using TalviNex;
using TalviNex.Users;
using VALDEDOR.Users;
using Xunit;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>
    /// The user and agency steps of the admin pages (editing a user, the approver and agency lists),
    /// against the rows a listener on 127.0.0.1 serves.
    /// </summary>
    [Collection("ZentaVik static state")]
    public class UsersBLTests
    {
        [Fact]
        public void Editing_a_stored_user_saves_it()
        {
            using var sql = new SqlServerListener(new User { UserId = 5, FirstName = "ANN", LastName = "LEE", Email = "ann@example.com" }).ForDataLayer();
            // Edit runs with a signed-in principal in the request, and the seeded row has the same
            // id, so the edit meets a stored user.
            SessionContext.Start().User = new ClaimsPrincipal(new GenericIdentity("admin"));

            UsersBL.Edit(new UsersModel { UserId = 5, FirstName = "ANN", LastName = "KING", Email = "ann@example.com" }, En_CustomerTypes.Traveler);

            Assert.Contains(sql.Calls, c => c.Sql.Contains("UPDATE [User]"));
        }

        [Fact]
        public void A_user_with_no_approval_level_gets_an_empty_approver_list()
        {
            using var sql = new SqlServerListener().ForDataLayer();
            SessionContext.Start();

            // No rows are seeded, so the approver lookup for level 5 finds nothing, and the test
            // expects an empty list, not null.
            Assert.Empty((IEnumerable<string>)UsersBL.FetchUserByLevel(5).Value);
        }

        [Fact]
        public void A_user_with_no_branches_sees_every_agency()
        {
            using var sql = new SqlServerListener(new User { UserId = 5, BranchIds = "" },
                new vw_SubAgency { SubAgencyId = 3, AgencyName = "Blue Travel", LanguageId = OBVATOStaticData.ST_Language_English_Id }).ForDataLayer();
            SessionContext.Start();
            // The stored user's BranchIds is empty, so no branch filter applies and the one seeded
            // agency comes back.
            SessionHelper.SetObjectAsJson("CurrentUser", new vw_Users { UserId = 5 });

            Assert.Equal("Blue Travel", Assert.Single(SubAgencyBL.FetchSubAgencyList()).AgencyName);
        }

        [Fact]
        public void A_CRT_users_profile_search_reaches_the_family_members_the_user_hosts()
        {
            using var sql = new SqlServerListener().ForDataLayer();
            SessionContext.Start();
            SessionHelper.SetObjectAsJson(En_Session.Session_User.ToString(), new vw_Users { UserId = 5, GroupType = "CRT", UserName = "ann" });

            global::VALDEDOR.ProfileBL.FetchProfileBySearchKey("lee");

            var search = Assert.Single(sql.Calls, c => c.Sql.Contains("FROM [User]"));
            // Only the text after WHERE is searched, so the family-member column must take part in
            // the filter and not only in the selected columns.
            Assert.Contains("[FamilyMemberid]", search.Sql.Substring(search.Sql.IndexOf("WHERE")));
        }

        [Fact]
        public void A_back_office_profile_carries_a_name_and_an_address_with_an_apostrophe_and_an_ampersand_as_text()
        {
            using var sql = new SqlServerListener().ForDataLayer();
            SessionContext.Start();

            // XDocument.Parse throws on a bare ampersand, so a successful parse shows that the
            // request text escapes it.
            var profile = System.Xml.Linq.XDocument.Parse(global::VALDEDOR.ProfileBL.GetRQ(new User { UserId = 5, FirstName = "Ann", LastName = "O'Neil", Address1 = "Smith & Co, 4 High Street" }, "", false)).Root;

            // The name is expected upper-cased as first name then last name, and the address keeps
            // its apostrophe and ampersand as text.
            Assert.Equal(("ANN O'NEIL", "Smith & Co, 4 High Street"), ((string)profile.Element("PassengerName"), (string)profile.Element("PassengerAddress")));
        }
    }
}
