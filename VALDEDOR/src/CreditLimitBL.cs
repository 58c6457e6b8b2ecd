/*
 * Sets the back-office credit limit and sync date on exactly one customer row, found by GL account
 * number. Sub-agencies are searched first and corporates only when no sub-agency matches. The
 * caller's access code must equal the stored "BackOffice_AccessCode" config value before any
 * customer query runs. Every outcome comes back as a status string instead of an exception:
 * success, duplicate, not found, access mismatch, or a caught exception's message.
 */
using System;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;
using TalviNex;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR
{
    public static class CreditLimitBL
    {
        /// <summary>
        /// Callers must compare the returned text to tell success from failure, because the catch
        /// below turns any exception into its message.
        /// </summary>
        public static string UpdateCreditLimit(string AccessCode, string CustomerId, decimal BOCreditLimit, DateTime SyncDate)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    int count = 0;
                    Config objConfig = ConfigSettingBL.FetchByKeyName("BackOffice_AccessCode");
                    // Ordinal, case-sensitive comparison; on a mismatch neither table is queried.
                    if (AccessCode == objConfig.Val)
                    {

                        // The single-column projection only narrows the select; the count is the
                        // number of sub-agency rows with this GL account.
                        count = (from ss in db.SubAgency
                                 where
                                 ss.GLAccountNo == CustomerId
                                 select new
                                 {
                                     ss.SubAgencyId
                                 }).Count();
                        // A count of 1 updates; 2 or more returns the duplicate message; 0 falls
                        // through to the Corporate table.
                        if (count > 0 && count < 2)
                        {

                            // The sync date is sent as a date-only parameter, so the database
                            // receives it without any text parsing.
                            db.Database.ExecuteSqlRaw("Update SubAgency set BOCreditLimit={0},syncdate={1}  where GLAccountNo={2} ", BOCreditLimit, SyncDate.Date, CustomerId);

                        }
                        else if (count > 1)
                        {
                            return "Customerid dublicate in  database";
                        }
                        else
                        {
                            // Reached only when no sub-agency matched, so a GL number present in
                            // both tables only ever updates the sub-agency.
                            count = (from ss in db.Corporate
                                     where
                                     ss.GLAccountNo == CustomerId
                                     select new
                                     {
                                         ss.CorporateId
                                     }).Count();
                            if (count > 0 && count < 2)
                            {
                                // The WHERE clause matches every row with this GL account, so it
                                // is the count check above that limits the update to one row.
                                db.Database.ExecuteSqlRaw("Update Corporate set BOCreditLimit={0},syncdate={1}  where GLAccountNo={2} ", BOCreditLimit, SyncDate.Date, CustomerId);
                            }
                            else if (count > 1)
                            {
                                return "Customerid dublicate in  database";
                            }
                            else
                            {
                                return "Customerid Not Found in database";
                            }


                        }

                    }
                    else
                    {
                        return "Access Code Not Match. Please send Proper Access code.";

                    }



                }
            }
            catch (Exception ex)
            {
                // Any database or config failure is returned as plain text and is not logged here.
                return ex.Message;
            }
            // Reached only after one of the two updates has run.
            return "Credit Limit Sent SuccessFully";
        }
    }
}
