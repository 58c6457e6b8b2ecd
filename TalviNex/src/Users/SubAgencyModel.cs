/*
 * Pairs a sub-agency's corporate record with its admin user, and either may be null.
 */
namespace TalviNex.Users
{
    public class SubAgencyModel
    {
        public CorporateModel? SubAgency { get; set; }
        public UsersModel? SubAgencyAdmin { get; set; }
    }
}
