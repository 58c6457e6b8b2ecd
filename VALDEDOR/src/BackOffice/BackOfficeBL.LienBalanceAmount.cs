/*
 * Records a credit hold for a search. It reads the logged-in sub-agency and corporate ids from the
 * session, looks up the current balanced credit of whichever account applies, and inserts a
 * BalanceLienAmount row. That row holds the balance, the held amount and IsBookingSuccess false. A
 * sub-agency id takes precedence over a corporate id.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;

namespace VALDEDOR.BackOffice
{
    public static partial class BackOfficeBL
    {
        /// <summary>
        /// Holds Amount of the logged-in sub-agency's or corporate's credit for the search
        /// (a BalanceLienAmount row with the balance it was taken from), until the booking ends.
        /// </summary>
        public static void LienBalanceAmount(int SearchId, decimal Amount)
        {
            ISession session = HttpContextHelper.Current?.Session;
            // A missing session or an unparsable value leaves the id at 0, which the code below
            // treats as no account of that kind.
            int.TryParse(session?.GetString(En_Session.UserSubAgencyIdSession.ToString()), out int subAgencyId);
            int.TryParse(session?.GetString(En_Session.UserCorporateIdSession.ToString()), out int corporateId);
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            using (var db = new STPEntities())
            {
                // With a sub-agency id of 0, the corporate view is queried instead; if no row
                // matches the id, balance is null.
                decimal? balance = subAgencyId > 0
                    ? db.vw_SubAgency.Where(s => s.SubAgencyId == subAgencyId).Select(s => s.BalancedCredit).FirstOrDefault()
                    : db.vw_Corporate.Where(c => c.CorporateId == corporateId).Select(c => c.BalancedCredit).FirstOrDefault();
                db.BalanceLienAmount.Add(new BalanceLienAmount
                {
                    BalanceAmount = balance,
                    LienAmount = Amount,
                    SubagencyID = subAgencyId > 0 ? subAgencyId : null,
                    CorporateID = subAgencyId <= 0 && corporateId > 0 ? corporateId : null,
                    UserID = user?.UserId,
                    Searchid = SearchId,
                    LienDate = DateTime.Now,
                    IsBookingSuccess = false
                });
                db.SaveChanges();
            }
        }
    }
}
