/*
 * Business logic for sub-agencies: it reads agency rows, the English-language agency view and user
 * lists through short-lived Entity Framework contexts, and calls stored procedures for balances
 * and company-name search. Listing methods narrow their results using values from the HTTP session
 * (ClientId, CurrentUser, UserId), the user's comma-separated BranchIds and the user's group type.
 * Add and Edit write an agency inside a database transaction. Add creates one English and one
 * Arabic SubAgency_Lang row, and Edit later expects both to exist. ResizeImage writes an uploaded
 * logo in three sizes and returns the file name that Add and Edit store on the agency.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization;
using TalviNex.Users;
using static TalviNex.LinqExtensions;
using ZentaVik;
using ObbeMex;
using AutoMapper;
using HtmlAgilityPack;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System.Linq.Expressions;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System.Data;
using System.Text;

namespace VALDEDOR.Users
{
    /// <summary>
    /// Stateless holder of static methods. Each method opens and disposes its own context, so any
    /// entity it returns is detached from that context by the time the caller gets it.
    /// </summary>
    public static class SubAgencyBL
    {
        //get balance of sub agency
        public static decimal GetBalance(int SubAgencyId, int walletid = 0)
        {
            // The balance comes from the UspGetBalance procedure on the RENLERIXContext, not from
            // the STPEntities model used by the rest of the class.
            using (var db = new RENLERIXContext())
            {
                // The id type is passed as the enum name text. `.Result` blocks until the
                // procedure finishes, and `First()` needs at least one row back. walletid defaults
                // to 0 when the caller gives none.
                var objresult = db.Procedures.UspGetBalanceAsync(SubAgencyId, En_IdType.SubAgency.ToString(), walletid).Result.First();
                decimal Balance = Convert.ToDecimal(objresult.Balance);
                return Balance;
            }
        }

        /// <summary>
        /// Returns the whole SubAgency row for the id, or null when there is none; SingleOrDefault
        /// throws if the id matches more than one row.
        /// </summary>
        public static SubAgency GetGLAccountNo(int SubAgencyId)
        {
            using (var obvatoEntities = new STPEntities())
            {
                return obvatoEntities.SubAgency.Where(c => c.SubAgencyId == SubAgencyId).SingleOrDefault();
            }
        }


        public static SubAgency FetchByGLAccountNo(string GLAccountNo)
        {
            using (var obvatoEntities = new STPEntities())
            {
                // Matches the GL account number exactly and returns null when there is no match.
                // Two agencies with the same number make SingleOrDefault throw.
                return obvatoEntities.SubAgency.Where(x => x.GLAccountNo == GLAccountNo).SingleOrDefault();

            }
        }

        public static string FetchAlernatePCCBySubAgencyId(int SubAgencyId)
        {
            // Starts as empty so a missing agency or a caught exception still yields "", while a
            // found row passes its AlternatePCC through even when that is null.
            string alernateGDSPcc = "";
            try
            {
                using (var obvatoEntities = new STPEntities())
                {
                    // AsNoTracking because the row is only read for one field.
                    var result = obvatoEntities.SubAgency.Where(x => x.SubAgencyId == SubAgencyId).AsNoTracking().SingleOrDefault();
                    if (result != null)
                    {
                        alernateGDSPcc = result.AlternatePCC;

                    }
                    obvatoEntities.Dispose();

                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the id and swallowed, so callers cannot tell a failure
                // apart from an agency with no alternate PCC.
                Log.Error("Error in FetchAlernatePCCBySubAgencyId() SubAgencyId: " + SubAgencyId + "", ex);
            }
            return alernateGDSPcc;
        }

        public static SubAgency FetchById(int SubAgencyId)
        {
            using (var obvatoEntities = new STPEntities())
            {
                // Loads the agency with its language rows and Branch eagerly, because the context
                // is disposed on return and lazy access afterwards would not work. Edit and
                // ChangeActivationStatus depend on these loaded navigations.
                return obvatoEntities.SubAgency.Include("SubAgency_Lang").Include("Branch").Where(c => c.SubAgencyId == SubAgencyId).SingleOrDefault();
            }
        }
        public static SubAgency FetchByGDSDKNumber(string GDSDKNumber)
        {
            using (var obvatoEntities = new STPEntities())
            {
                // FirstOrDefault, unlike the id lookups, tolerates several agencies sharing one
                // GDS DK number and returns the first. The row is untracked.
                return obvatoEntities.SubAgency.Include("SubAgency_Lang").Include(c => c.Branch).Where(c => c.GDSDKNumber == GDSDKNumber).AsNoTracking().FirstOrDefault();
            }
        }

        public static vw_SubAgency FetchByIdFromView(int SubAgencyId)
        {
            using (var obvatoEntities = new STPEntities())
            {
                // The view holds one row per agency per language; filtering to English leaves at
                // most one row for the id.
                return obvatoEntities.vw_SubAgency.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id && c.SubAgencyId == SubAgencyId).AsNoTracking().SingleOrDefault();
            }
        }

        public static List<vw_Users> FetchSubAgentListBySubAgent(int SubAgencyId)
        {
            using (STPEntities obvatoEntities = new STPEntities())
            {
                // The user type is compared as the enum's name text against the view's
                // UserTypeName column.
                var SubAgent = En_CustomerTypes.SubAgent.ToString();
                return obvatoEntities.vw_Users.Where(c => c.SubAgencyId == SubAgencyId && c.UserTypeName == SubAgent).ToList();
            }
        }

        public static string GetSubAgencyName(int SubAgencyId)
        {
            using (var obvatoEntities = new STPEntities())
            {
                // Reads the name from the language-id-1 row. FirstOrDefault followed by
                // `.AgencyName` requires such a row to exist for the id.
                return obvatoEntities.SubAgency_Lang.Where(c => c.SubAgencyId == SubAgencyId && c.LanguageId == 1).FirstOrDefault().AgencyName;
            }
        }

        public static List<vw_Users> FetchSubAgencyClientListBySubAgency(int SubAgencyId)
        {
            using (STPEntities obvatoEntities = new STPEntities())
            {
                // Same query as FetchSubAgentListBySubAgent, but for the SubAgClient user type.
                var SubAgent = En_CustomerTypes.SubAgClient.ToString();
                return obvatoEntities.vw_Users.Where(c => c.SubAgencyId == SubAgencyId && c.UserTypeName == SubAgent).ToList();
            }
        }

        public static List<vw_SubAgency> FetchSubAgencyList()
        {
            // 0 means "no client selected". The non-GSA branch below treats 0 as "all agencies".
            int ClientId = 0;
            List<vw_SubAgency> MyCorporateResult = new List<vw_SubAgency>();
            using (STPEntities obvatoEntities = new STPEntities())
            {
                // The session stores ClientId as a string, so it is parsed here. An empty but
                // non-null value would make Convert.ToInt32 throw.
                if (HttpContextHelper.Current.Session.GetString(En_Session.ClientId.ToString()) != null)
                {
                    ClientId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.ClientId.ToString()));
                }
                vw_Users CurrentUser = new vw_Users();
                // When a CurrentUser object is in the session, this branch handles the whole
                // request and returns. The ClientId and GSA-admin branches below run only when
                // that key is absent.
                if (HttpContextHelper.Current.Session.GetString("CurrentUser") != null)
                {
                    CurrentUser = SessionHelper.GetObjectFromJson<vw_Users>("CurrentUser");
                    // The user's BranchIds is a comma-separated list of branch ids. FirstOrDefault
                    // followed by `.BranchIds` requires the session user to still exist in the
                    // User table.
                    var userResponse = obvatoEntities.User.Where(x => x.UserId == CurrentUser.UserId).FirstOrDefault().BranchIds;
                    // All English agencies are loaded once and then filtered in memory per branch,
                    // instead of querying once per branch.
                    var vw_SubAgencyRespons = obvatoEntities.vw_SubAgency.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id).ToList();
                    // A null or empty BranchIds falls through to all agencies.
                    if (!string.IsNullOrEmpty(userResponse) && userResponse.Split(",").Count() > 0)
                    {
                        // Example: BranchIds "3,7," splits into "3", "7" and "", the empty piece
                        // is skipped, and the result holds branch 3's agencies followed by branch
                        // 7's. A repeated id such as "3,3" adds branch 3's agencies twice.
                        foreach (var item in userResponse.Split(",").ToList())
                        {
                            if (!string.IsNullOrEmpty(item))
                                MyCorporateResult.AddRange(vw_SubAgencyRespons.Where(x => x.BranchId == Convert.ToInt32(item)));
                        }
                    }
                    else
                        MyCorporateResult.AddRange(vw_SubAgencyRespons);
                    return MyCorporateResult;
                }
                if (!CommonBL.Is_GSAAdmin())
                {
                    // For a non-GSA user, ClientId 0 returns every English agency. Any other value
                    // returns just that agency. Results are sorted by name.
                    return obvatoEntities.vw_SubAgency.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id && (ClientId == 0 || c.SubAgencyId == ClientId)).OrderBy(c => c.AgencyName).AsNoTracking().ToList();

                }
                else
                {
                    // GSA admins see only the agencies whose CreatedBy matches their user name,
                    // compared case-insensitively.
                    vw_Users vw_Users = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.CurrentUser.ToString());
                    return obvatoEntities.vw_SubAgency.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id && c.CreatedBy.ToLower() == vw_Users.UserName.ToLower()).OrderBy(c => c.AgencyName).AsNoTracking().ToList();

                }
            }
        }

        public static string FetchCurrencyCode(int SubagencyId)
        {

            using (var obvatoEntities = new STPEntities())
            {
                // Two queries: Any checks that the agency uses local currency, then the row is
                // fetched again for its currency. A missing agency and a non-local agency both
                // yield string.Empty.
                if (obvatoEntities.SubAgency.Any(m => m.SubAgencyId == SubagencyId && m.IsLocalCurrency == true))
                {
                    return obvatoEntities.SubAgency.Where(m => m.SubAgencyId == SubagencyId && m.IsLocalCurrency == true).SingleOrDefault().CustomerCurrency;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Autocomplete source. Every branch matches `term` as a case-insensitive substring of
        /// AgencyName among English rows. The checks run in a fixed order and the first one that
        /// applies wins; with no session user, or with nothing found from the branch list, the
        /// search covers all agencies.
        /// </summary>
        public static JsonResult FetchSubAgencyListAutocomplete(string term, bool IsHide)
        {
            using (var obvatoEntities = new STPEntities())
            {
                if (HttpContextHelper.Current.Session.GetString(En_Session.ClientId.ToString()) != null)
                {
                    var sessionvalue = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.ClientId.ToString()));
                }
                JsonResult jsonresult = new JsonResult("");

                vw_Users CurrentUser = new vw_Users();
                if (HttpContextHelper.Current.Session.GetString("CurrentUser") != null)
                {
                    CurrentUser = SessionHelper.GetObjectFromJson<vw_Users>("CurrentUser");
                    var userResponse = obvatoEntities.User.Where(x => x.UserId == CurrentUser.UserId).FirstOrDefault().BranchIds;
                    var userGrpResponse = UserGroupBL.FetchUserGroupByUserId(CurrentUser.UserId);
                    var TACUserOnlyViewTheirProfile = userGrpResponse.LimitedRights;
                    // The user's own agency id, used to restrict the two group-type branches below
                    // to that single agency.
                    var UserSubAgencyId = obvatoEntities.User.Where(x => x.UserId == CurrentUser.UserId).FirstOrDefault().SubAgencyId;

                    // TAC users with LimitedRights may only find their own agency. TAC users
                    // without LimitedRights go on to the later checks.
                    if (userGrpResponse.GroupType == "TAC" && userGrpResponse.LimitedRights)
                    {
                        return new JsonResult(obvatoEntities.vw_SubAgency.Where(c => c.AgencyName.ToLower().Contains(term.ToLower())
                        && c.LanguageId == OBVATOStaticData.ST_Language_English_Id && c.SubAgencyId == UserSubAgencyId).OrderBy(c => c.AgencyName).ToList());
                    }

                    // SAC and SAA users are always limited to their own agency, whatever
                    // LimitedRights says.
                    if (userGrpResponse.GroupType == "SAC" || userGrpResponse.GroupType == "SAA")
                    {
                        return new JsonResult(obvatoEntities.vw_SubAgency.Where(c => c.AgencyName.ToLower().Contains(term.ToLower())
                        && c.LanguageId == OBVATOStaticData.ST_Language_English_Id && c.SubAgencyId == UserSubAgencyId).OrderBy(c => c.AgencyName).ToList());
                    }

                    // A missing or empty setting is read as "0". Only the value 1, together with
                    // the caller's IsHide flag, switches the search to the GetCompanyName stored
                    // procedure.
                    if (Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("B2B_HideCorporateSubAgencySelection")) ? "0" : Shared.Value("B2B_HideCorporateSubAgencySelection")) == 1 && IsHide)
                    {
                        return new JsonResult(GetCompanyName(term));
                    }

                    // BranchIds is matched against the numeric BranchId, as in FetchSubAgencyList.
                    if (!string.IsNullOrEmpty(userResponse))
                    {
                        // Each listed branch adds its own matching agencies. An empty combined
                        // result does not return here but falls through to the unrestricted search
                        // below.
                        var MyCorporateResult = new List<vw_SubAgency>();
                        foreach (var item in userResponse.Split(",").ToList())
                        {
                            if (!string.IsNullOrEmpty(item))
                                MyCorporateResult.AddRange(obvatoEntities.vw_SubAgency.Where(c => c.AgencyName.ToLower().Contains(term.ToLower())
                                && c.LanguageId == OBVATOStaticData.ST_Language_English_Id && c.BranchId == Convert.ToInt32(item)).OrderBy(c => c.AgencyName).ToList());
                        }
                        if (MyCorporateResult != null && MyCorporateResult.Count() > 0)
                        {
                            return new JsonResult(MyCorporateResult);
                        }
                    }
                }

                // The fallback: every English agency whose name contains the term.
                return new JsonResult(obvatoEntities.vw_SubAgency.Where(c => c.AgencyName.ToLower().Contains(term.ToLower())
                       && c.LanguageId == OBVATOStaticData.ST_Language_English_Id).OrderBy(c => c.AgencyName).ToList());

            }
        }

        public static List<vw_SubAgency> FetchSubAgencyListForMyProfile()
        {
            using (var obvatoEntities = new STPEntities())
            {
                // Unlike FetchSubAgencyList, this applies no session or branch scoping and returns
                // every English agency sorted by name.
                return obvatoEntities.vw_SubAgency.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id).OrderBy(c => c.AgencyName).ToList();
            }
        }

        public static List<vw_SubAgency> FetchSubAgencyById(int SubAgenyId)
        {
            using (var obvatoEntities = new STPEntities())
            {
                // Returns a list, though with the English filter it holds at most the one matching
                // agency.
                return obvatoEntities.vw_SubAgency.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id && c.SubAgencyId == SubAgenyId).ToList();
            }
        }

        public static List<vw_SubAgency> FetchSubAgencyByIdList(string SubIddList)
        {
            // This context is created without a using block, so it is not disposed when the method
            // returns.
            STPEntities _OBVATOEntities = new STPEntities();
            // Example: "4,9" becomes [4, 9]. A non-numeric piece, or an empty piece from a
            // trailing comma, makes Convert.ToInt32 throw a FormatException.
            List<int> intList = SubIddList.Split(',').ToList().ConvertAll(Convert.ToInt32);
            List<vw_SubAgency> vw = new List<vw_SubAgency>();
            foreach (var item in intList)
            {
                // One query per id, in input order. An id with no English row adds a null entry,
                // so the output always has one element per input id.
                var vw_SubAgencys = _OBVATOEntities.vw_SubAgency.Where(c => c.SubAgencyId == item
                  && c.LanguageId == OBVATOStaticData.ST_Language_English_Id).SingleOrDefault();
                // Duplicate ids in the input produce duplicate entries.
                vw.Add(vw_SubAgencys);
            }
            return vw;
        }

        #region Grids  

        public static JsonResult FetchGridData_SubAgencyAdmin(GridSettings grid)
        {
            try
            {
                using (var obvatoEntities = new STPEntities())
                {
                    var usertypeid = UsersBL.FetchUserTypeIdByName(En_CustomerTypes.SubAgencyAdmin);
                    var SubAgencyAminList = obvatoEntities.vw_SubAgency.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id).ToList();
                    // Built as an IQueryable so the GSA filter and the grid's paging and sorting
                    // are applied before the query is run.
                    IQueryable<vw_SubAgency> testresult = obvatoEntities.vw_SubAgency.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id).AsQueryable();
                    // GSA admins only see agencies they created, the same rule FetchSubAgencyList
                    // applies.
                    if (CommonBL.Is_GSAAdmin())
                    {
                        vw_Users CurrentUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.CurrentUser.ToString());
                        testresult = testresult.Where(q => q.CreatedBy.ToLower() == CurrentUser.UserName.ToLower());
                    }

                    // GridCommonSettings applies the grid settings and supplies through `out` the
                    // total count used for the paging figures below.
                    var gridresult = testresult.GridCommonSettings(grid, out int totalcount);

                    // The page count is rounded up. Example: 45 records with PageSize 20 gives
                    // ceil(2.25) = 3 pages.
                    return new JsonResult(new
                    {
                        total = (int)Math.Ceiling(((double)totalcount / (double)grid.PageSize)),
                        page = grid.PageIndex,
                        records = totalcount,
                        rows = (from host in gridresult
                                select new
                                {
                                    // The projection runs over the rows from GridCommonSettings.
                                    // Mobile repeats Phone, and ParentAgencyName is looked up per
                                    // row through GetSubAgencyName, which opens a separate context
                                    // for each row that has a parent.
                                    host.Email,
                                    host.Country_Dial_Code,
                                    host.Area_Dial_Code,
                                    host.Phone,
                                    Mobile = host.Phone,
                                    host.SubAgencyId,
                                    ParentAgencyName = (host.ParentSubAgencyId == null || host.ParentSubAgencyId == 0) ? "" : GetSubAgencyName(Convert.ToInt32(host.ParentSubAgencyId)),
                                    host.AgencyName,
                                    host.BalancedCredit,
                                    host.GLAccountNo,
                                    host.BookingCode,
                                    host.ConsultantName,
                                    host.BranchName,
                                    host.Logo,
                                    host.IsDisable

                                }).ToArray()
                    }

                   );
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the client receives a JsonResult with a null value
                // instead of grid data.
                Log.Error("Error in FetchGridData_SubAgencyAdmin()", ex);
                var message = ex.Message;
                return new JsonResult(null);
            }

        }
        #endregion

        public static int FetchCurrentSubAgencyAdminId()
        {
            using (var obvatoEntities = new STPEntities())
            {
                var usertypeid = UsersBL.FetchUserTypeIdByName(En_CustomerTypes.SubAgencyAdmin);
                // The session's UserId string is parsed with int.Parse, which throws when the key
                // is absent.
                int UserId = int.Parse(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()).ToString());
                // Requires the session user to exist and to have a SubAgencyId; SingleOrDefault
                // followed by `.SubAgencyId.Value` relies on both.
                return obvatoEntities.User.Where(c => c.UserId == UserId && c.SubAgencyId != null).SingleOrDefault().SubAgencyId.Value;
            }
        }
        public static string FetchCurrentSubAgencyName()
        {
            using (var obvatoEntities = new STPEntities())
            {
                var usertypeid = UsersBL.FetchUserTypeIdByName(En_CustomerTypes.SubAgencyAdmin);
                // The agency comes from the session user through FetchCurrentSubAgencyAdminId, so
                // this shares that method's preconditions and additionally needs an English view
                // row.
                int SubAgencyId = FetchCurrentSubAgencyAdminId();
                return obvatoEntities.vw_SubAgency.Where(c => c.SubAgencyId == SubAgencyId && c.LanguageId == OBVATOStaticData.ST_Language_English_Id).SingleOrDefault().AgencyName;
            }
        }

        public static int GetSubAgencyIdFromBackOfficeId(string BackOfficeId)
        {
            int SubAgencyTD = 0;
            using (var obvatoEntities = new STPEntities())
            {
                // The back-office id is matched against GLAccountNo, so this is FetchByGLAccountNo
                // reduced to the id.
                var SubAgency = obvatoEntities.SubAgency.Where(c => c.GLAccountNo == BackOfficeId).SingleOrDefault();
                // 0 is returned when no agency matches. Several matches make SingleOrDefault
                // throw.
                if (SubAgency != null && SubAgency.SubAgencyId != 0)
                {
                    SubAgencyTD = SubAgency.SubAgencyId;
                }
            }
            return SubAgencyTD;
        }

        /// <summary>
        /// Builds one SubAgency with its two language rows and saves them in a single transaction.
        /// It returns true after commit, or false after a rollback on any exception, with the
        /// exception's message dropped.
        /// </summary>
        public static bool Add(SubAgencyModel objSubAgencyModel, IFormFile Englogo)
        {
            using (var obvatoEntities = new STPEntities())
            using (var dbContextTransaction = obvatoEntities.Database.BeginTransaction())
            {
                UsersModel objSubagencyAdmin = objSubAgencyModel.SubAgencyAdmin;
                CorporateModel objSubAgency = objSubAgencyModel.SubAgency;
                try
                {
                    // Save new SubAgency
                    var objNewSubAgency = new SubAgency();
                    // New agencies start with an empty booking code; Edit is where a code can be
                    // set.
                    objNewSubAgency.BookingCode = string.Empty;

                    // ResizeImage writes the logo files to disk before the insert. A later
                    // rollback does not remove those files.
                    if (Englogo != null) objNewSubAgency.Logo = ResizeImage(Englogo, "Eng-" + Utility.FileUtil.GetUniqueFileName(Englogo.FileName));
                    if (objSubAgencyModel.SubAgency.ActivatedSupplier != null)
                    {
                        // Selected suppliers are stored as one comma-joined string.
                        objNewSubAgency.ActivatedSupplier = string.Join(",", objSubAgencyModel.SubAgency.ActivatedSupplier);

                    }
                    else
                    {
                        objNewSubAgency.ActivatedSupplier = "";
                    }

                    if (objSubAgencyModel.SubAgency.AddNewSupplier != null && objSubAgencyModel.SubAgency.AddNewSupplier.Count() > 0)
                    {
                        // Newly added suppliers are appended after a comma. Example:
                        // ActivatedSupplier ["A","B"] with AddNewSupplier ["C"] stores "A,B,C".
                        objNewSubAgency.ActivatedSupplier = objNewSubAgency.ActivatedSupplier + "," + string.Join(",", objSubAgencyModel.SubAgency.AddNewSupplier);
                    }

                    objNewSubAgency.OnlyPublishfare = objSubAgencyModel.SubAgency.OnlyPublishfare;
                    // Contact and location fields are stored as "" instead of null when the form
                    // leaves them empty.
                    objNewSubAgency.Country_Dial_Code = (objSubAgencyModel.SubAgency.Country_Dial_Code == null ? "" : objSubAgencyModel.SubAgency.Country_Dial_Code);
                    objNewSubAgency.Area_Dial_Code = (objSubAgencyModel.SubAgency.Area_Dial_Code == null ? "" : objSubAgencyModel.SubAgency.Area_Dial_Code);
                    objNewSubAgency.Phone = (objSubAgencyModel.SubAgency.Phone == null ? "" : objSubAgencyModel.SubAgency.Phone);
                    objNewSubAgency.CityCode = (objSubAgencyModel.SubAgency.CityCode == null ? "" : objSubAgencyModel.SubAgency.CityCode);
                    objNewSubAgency.CountryCode = (objSubAgencyModel.SubAgency.CountryCode == null ? "" : objSubAgencyModel.SubAgency.CountryCode);
                    objNewSubAgency.BranchId = objSubAgency.BranchId;
                    objNewSubAgency.AlternatePCC = objSubAgencyModel.SubAgency.AlternatePCC;
                    objNewSubAgency.GLAccountNo = objSubAgency.GLAccountNo;
                    objNewSubAgency.CreditLimit = Convert.ToDecimal(objSubAgency.CreditLimit);
                    // Available credit starts equal to the full credit limit.
                    objNewSubAgency.BalancedCredit = Convert.ToDecimal(objSubAgency.CreditLimit);
                    objNewSubAgency.Email = objSubAgency.Email;
                    objNewSubAgency.QueueNo = objSubAgency.QueueNo;
                    objNewSubAgency.PCC = objSubAgency.PCC;
                    objNewSubAgency.RetrivalPCC = objSubAgency.RetrivalPCC;
                    objNewSubAgency.RestrictExternalPNR = objSubAgency.RestrictExternalPNR;
                    objNewSubAgency.FollowupConsultant = Convert.ToInt32(objSubAgencyModel.SubAgency.FollowupConsultant);
                    objNewSubAgency.GDSDKNumber = objSubAgencyModel.SubAgency.GDSDKNumber;
                    objNewSubAgency.MachineID = objSubAgencyModel.SubAgency.MachineID;
                    objNewSubAgency.CustomerCurrency = objSubAgencyModel.SubAgency.CustomerCurrency;
                    objNewSubAgency.IsLocalCurrency = objSubAgency.IsLocalCurrency;
                    objNewSubAgency.AuthorityOfficeId = objSubAgency.AuthorityOfficeId;
                    objNewSubAgency.SubagencyRegNoExpiryDate = objSubAgency.CompanyRegNoExpiryDate;
                    objNewSubAgency.SubagencyRegNo = objSubAgency.CompanyRegNo;
                    // CreatedBy records the signed-in identity name. GSA admins later filter their
                    // agencies by this value in FetchSubAgencyList and the grid.
                    objNewSubAgency.CreatedBy = HttpContextHelper.Current.User.Identity.Name == null ? "" : HttpContextHelper.Current.User.Identity.Name;
                    objNewSubAgency.CreatedOn = DateTime.Now;
                    objNewSubAgency.Affiliate_ID = objSubAgency.booking_com_Affiliate_ID;
                    objNewSubAgency.SubCustomerID = objSubAgencyModel.SubAgency.SubCustomerID;
                    objNewSubAgency.IPAddress = Utility.GetClientIPAddress();
                    objNewSubAgency.DefaultUsergroup = objSubAgencyModel.SubAgency.DefaultUsergroup;
                    objNewSubAgency.VisaVerificationType = objSubAgencyModel.SubAgency.VisaVerificationType;
                    objNewSubAgency.IsPayLater = objSubAgencyModel.SubAgency.IsPayLater;
                    objNewSubAgency.EnableEmail2FA = objSubAgencyModel.SubAgency.EnableEmail2FA;
                    objNewSubAgency.DisableFlight = objSubAgencyModel.SubAgency.DisableFlight;
                    objNewSubAgency.DisableHotel = objSubAgencyModel.SubAgency.DisableHotel;
                    objNewSubAgency.DisableInsurance = objSubAgencyModel.SubAgency.DisableInsurance;
                    objNewSubAgency.DisableVisa = objSubAgencyModel.SubAgency.DisableVisa;
                    objNewSubAgency.GSTAddress = objSubAgencyModel.SubAgency.GSTAddress;
                    objNewSubAgency.GSTEmailAddress = objSubAgencyModel.SubAgency.GSTEmailAddress;
                    objNewSubAgency.GSTNumber = objSubAgencyModel.SubAgency.GSTNumber;
                    objNewSubAgency.GSTStateCode = objSubAgencyModel.SubAgency.GSTStateCode;
                    objNewSubAgency.GSTCompanyName = objSubAgencyModel.SubAgency.GSTCompanyName;

                    // A GSA admin's new agency becomes a child of the admin's own agency.
                    if (CommonBL.Is_GSAAdmin())
                    {

                        vw_Users CurrentUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.CurrentUser.ToString());
                        objNewSubAgency.ParentSubAgencyId = CurrentUser.SubAgencyId;

                        if (!string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(En_Session.ClientId.ToString())))
                        {
                            // When a client is selected in the session (ClientId > 0), that
                            // agency's currency overrides the form value and local currency is
                            // forced on.
                            if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.ClientId.ToString())) > 0)
                            {
                                // FetchById returns null for an unknown id, and
                                // `subagent.CustomerCurrency` needs it to return a row.
                                var subagent = FetchById(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.ClientId.ToString())));
                                objNewSubAgency.CustomerCurrency = subagent.CustomerCurrency;
                                objNewSubAgency.IsLocalCurrency = true;
                            }
                        }
                    }

                    //SubAgency_Lang
                    var subAgencyLangEng = new SubAgency_Lang();
                    // Only the English row carries the entered name and addresses. checkAgencyName
                    // and GetSubAgencyName read these rows.
                    subAgencyLangEng.AgencyName = objSubAgency.CompanyNameEng;
                    subAgencyLangEng.Address1 = objSubAgencyModel.SubAgency.AddressEng1 == null ? "" : objSubAgencyModel.SubAgency.AddressEng1;
                    subAgencyLangEng.Address2 = objSubAgencyModel.SubAgency.AddressEng2 == null ? "" : objSubAgencyModel.SubAgency.AddressEng2;
                    subAgencyLangEng.LanguageId = OBVATOStaticData.ST_Language_English_Id;
                    subAgencyLangEng.IPAddress = Utility.GetClientIPAddress();

                    objNewSubAgency.SubAgency_Lang.Add(subAgencyLangEng);
                    var subAgencyLangAra = new SubAgency_Lang();
                    // The Arabic row is created blank so that the English and Arabic lookups in
                    // Edit each find exactly one row.
                    subAgencyLangAra.AgencyName = string.Empty;
                    subAgencyLangAra.Address1 = string.Empty;
                    subAgencyLangAra.Address2 = string.Empty;
                    subAgencyLangAra.LanguageId = OBVATOStaticData.ST_Language_Arabic_Id;
                    subAgencyLangAra.IPAddress = Utility.GetClientIPAddress();
                    objNewSubAgency.SubAgency_Lang.Add(subAgencyLangAra);

                    obvatoEntities.SubAgency.Add(objNewSubAgency);
                    // SaveChanges inserts the agency and its language rows and fills in the
                    // generated SubAgencyId that the two-factor procedure below needs.
                    obvatoEntities.SaveChanges();
                    if (objSubAgencyModel.SubAgency.EnableEmail2FA)
                    {
                        // This runs inside the transaction, before Commit, and is waited on so it
                        // finishes before Commit runs.
                        obvatoEntities.Procedures.Sp_TwoFactorDisableBySubAgencyIdAsync(objNewSubAgency.SubAgencyId).GetAwaiter().GetResult();
                    }
                    dbContextTransaction.Commit();
                    return true;

                }
                catch (Exception cc)
                {
                    var message = cc.Message;
                    // Rolls back the insert of the agency and its language rows; nothing else in
                    // the catch block reports the failure.
                    dbContextTransaction.Rollback();
                    return false;

                }
            }
        }

        /// <summary>
        /// Copies the form values onto the existing agency and its English and Arabic rows and
        /// saves them in one transaction. Only DbUpdateException is caught and turned into false;
        /// any other exception leaves the method, and disposing the transaction without a commit
        /// rolls it back.
        /// </summary>
        public static bool Edit(SubAgencyModel objSubAgencyModel, IFormFile Englogo)
        {
            using (var obvatoEntities = new STPEntities())
            using (var dbContextTransaction = obvatoEntities.Database.BeginTransaction())
            {
                try
                {
                    // FetchById loads the agency through its own, already disposed context, with
                    // its language rows and Branch included. The Update calls below attach that
                    // detached graph to this context.
                    var objSubAgency = FetchById(objSubAgencyModel.SubAgency.SubAgencyId);
                    // Both language rows are expected to exist, as Add creates them. With either
                    // missing, the field assignments below would hit a null.
                    var objSubAgencyLangEng = objSubAgency.SubAgency_Lang.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_English_Id).SingleOrDefault();
                    var objSubAgencyLangAra = objSubAgency.SubAgency_Lang.Where(c => c.LanguageId == OBVATOStaticData.ST_Language_Arabic_Id).SingleOrDefault();

                    // Unlike Add, Edit stores the submitted booking code, with "" for null.
                    objSubAgency.BookingCode = objSubAgencyModel.SubAgency.BookingCode == null ? "" : objSubAgencyModel.SubAgency.BookingCode;

                    if (Englogo != null)
                    {
                        // Each path joins ContentRootPath, "wwwroot" and the folder, where only
                        // the folder literal has "/" changed to "\". The Small and Large copies
                        // are found by the stored Logo name.
                        Utility.FileUtil.DeleteFile(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/SubAgencyLogo/Small".Replace("~", "").Replace("/", @"\") + @"\" + objSubAgency.Logo);
                        Utility.FileUtil.DeleteFile(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/SubAgencyLogo/Large".Replace("~", "").Replace("/", @"\") + @"\" + objSubAgency.Logo);
                        // The Medium copy is deleted by the file name taken from the model's
                        // CompanyLogoEng, not from the stored Logo.
                        Utility.FileUtil.DeleteFile(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/SubAgencyLogo/Medium".Replace("~", "").Replace("/", @"\") + @"\" + Path.GetFileName(objSubAgencyModel.SubAgency.CompanyLogoEng));
                        // The new logo gets a fresh unique name, so the new files never overwrite
                        // the ones just deleted.
                        objSubAgency.Logo = ResizeImage(Englogo, "Eng-" + Utility.FileUtil.GetUniqueFileName(Englogo.FileName));
                    }

                    if (objSubAgencyModel.SubAgency.ActivatedSupplier != null)
                    {
                        objSubAgency.ActivatedSupplier = string.Join(",", objSubAgencyModel.SubAgency.ActivatedSupplier);

                    }
                    else
                    {
                        objSubAgency.ActivatedSupplier = "";

                    }

                    if (objSubAgencyModel.SubAgency.AddNewSupplier != null && objSubAgencyModel.SubAgency.AddNewSupplier.Count() > 0)
                    {
                        // The comma is added only when ActivatedSupplier has items. Example: null
                        // selected and ["C"] new gives "C"; ["A"] selected and ["C"] new gives
                        // "A,C".
                        objSubAgency.ActivatedSupplier = objSubAgency.ActivatedSupplier + ((objSubAgencyModel.SubAgency.ActivatedSupplier != null && objSubAgencyModel.SubAgency.ActivatedSupplier.Count() > 0) ? "," : "") + string.Join(",", objSubAgencyModel.SubAgency.AddNewSupplier);
                    }

                    objSubAgency.OnlyPublishfare = objSubAgencyModel.SubAgency.OnlyPublishfare;
                    objSubAgency.Country_Dial_Code = (objSubAgencyModel.SubAgency.Country_Dial_Code == null ? "" : objSubAgencyModel.SubAgency.Country_Dial_Code);
                    objSubAgency.Area_Dial_Code = (objSubAgencyModel.SubAgency.Area_Dial_Code == null ? "" : objSubAgencyModel.SubAgency.Area_Dial_Code);
                    objSubAgency.Phone = (objSubAgencyModel.SubAgency.Phone == null ? "" : objSubAgencyModel.SubAgency.Phone);
                    objSubAgency.CityCode = (objSubAgencyModel.SubAgency.CityCode == null ? "" : objSubAgencyModel.SubAgency.CityCode);
                    objSubAgency.CountryCode = (objSubAgencyModel.SubAgency.CountryCode == null ? "" : objSubAgencyModel.SubAgency.CountryCode);
                    objSubAgency.GLAccountNo = objSubAgencyModel.SubAgency.GLAccountNo;
                    objSubAgency.GLAccountNo_IQD = objSubAgencyModel.SubAgency.GLAccountNo_IQD;
                    objSubAgency.CreditLimit = Convert.ToDecimal(objSubAgencyModel.SubAgency.CreditLimit);
                    objSubAgency.BranchId = objSubAgencyModel.SubAgency.BranchId;
                    // Branch is reloaded only when FetchById found one, so the navigation agrees
                    // with the new BranchId.
                    if (objSubAgency.Branch != null)
                        objSubAgency.Branch = BranchMasterBL.FetchById(Convert.ToInt32(objSubAgencyModel.SubAgency.BranchId));
                    objSubAgency.AlternatePCC = objSubAgencyModel.SubAgency.AlternatePCC;
                    objSubAgency.Email = objSubAgencyModel.SubAgency.Email;
                    objSubAgency.QueueNo = objSubAgencyModel.SubAgency.QueueNo;
                    objSubAgency.PCC = objSubAgencyModel.SubAgency.PCC;
                    objSubAgency.RetrivalPCC = objSubAgencyModel.SubAgency.RetrivalPCC;
                    objSubAgency.RestrictExternalPNR = objSubAgencyModel.SubAgency.RestrictExternalPNR;
                    objSubAgency.IsLocalCurrency = objSubAgencyModel.SubAgency.IsLocalCurrency;
                    // Every edit resets available credit to the full credit limit, discarding the
                    // previous BalancedCredit.
                    objSubAgency.BalancedCredit = Convert.ToDecimal(objSubAgencyModel.SubAgency.CreditLimit);
                    objSubAgency.FollowupConsultant = Convert.ToInt32(objSubAgencyModel.SubAgency.FollowupConsultant);
                    objSubAgency.Affiliate_ID = objSubAgencyModel.SubAgency.booking_com_Affiliate_ID;
                    objSubAgency.GDSDKNumber = objSubAgencyModel.SubAgency.GDSDKNumber;
                    objSubAgency.MachineID = objSubAgencyModel.SubAgency.MachineID;
                    objSubAgency.CustomerCurrency = objSubAgencyModel.SubAgency.CustomerCurrency;
                    objSubAgency.SubCustomerID = objSubAgencyModel.SubAgency.SubCustomerID;
                    objSubAgency.IPAddress = Utility.GetClientIPAddress();
                    objSubAgency.DefaultUsergroup = objSubAgencyModel.SubAgency.DefaultUsergroup;
                    objSubAgency.ModifiedOn = DateTime.Now;
                    objSubAgency.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objSubAgency.VisaVerificationType = objSubAgencyModel.SubAgency.VisaVerificationType;
                    objSubAgency.IsPayLater = objSubAgencyModel.SubAgency.IsPayLater;
                    objSubAgency.EnableEmail2FA = objSubAgencyModel.SubAgency.EnableEmail2FA;
                    objSubAgency.DisableFlight = objSubAgencyModel.SubAgency.DisableFlight;
                    objSubAgency.DisableHotel = objSubAgencyModel.SubAgency.DisableHotel;
                    objSubAgency.DisableInsurance = objSubAgencyModel.SubAgency.DisableInsurance;
                    objSubAgency.DisableVisa = objSubAgencyModel.SubAgency.DisableVisa;
                    objSubAgency.GSTAddress = objSubAgencyModel.SubAgency.GSTAddress;
                    objSubAgency.GSTEmailAddress = objSubAgencyModel.SubAgency.GSTEmailAddress;
                    objSubAgency.GSTNumber = objSubAgencyModel.SubAgency.GSTNumber;
                    objSubAgency.GSTStateCode = objSubAgencyModel.SubAgency.GSTStateCode;
                    objSubAgency.GSTCompanyName = objSubAgencyModel.SubAgency.GSTCompanyName;

                    // Same GSA override as in Add: a selected client's currency replaces the form
                    // value and local currency is forced on. ParentSubAgencyId is left unchanged.
                    if (CommonBL.Is_GSAAdmin())
                    {

                        if (!string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(En_Session.ClientId.ToString())))
                        {
                            if (Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.ClientId.ToString())) > 0)
                            {
                                var subagent = FetchById(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.ClientId.ToString())));
                                objSubAgency.CustomerCurrency = subagent.CustomerCurrency;
                                objSubAgency.IsLocalCurrency = true;
                            }
                        }
                    }
                    objSubAgency.AuthorityOfficeId = objSubAgencyModel.SubAgency.AuthorityOfficeId;

                    // Update marks the agency and its loaded related entities as modified, so
                    // every column is written, not only the changed ones.
                    obvatoEntities.SubAgency.Update(objSubAgency);

                    //SubAgency_Lang
                    objSubAgencyLangEng.AgencyName = objSubAgencyModel.SubAgency.CompanyNameEng;
                    objSubAgencyLangEng.Address1 = objSubAgencyModel.SubAgency.AddressEng1 == null ? "" : objSubAgencyModel.SubAgency.AddressEng1;
                    objSubAgencyLangEng.Address2 = objSubAgencyModel.SubAgency.AddressEng2 == null ? "" : objSubAgencyModel.SubAgency.AddressEng2;
                    objSubAgencyLangEng.LanguageId = OBVATOStaticData.ST_Language_English_Id;
                    objSubAgencyLangEng.IPAddress = Utility.GetClientIPAddress();
                    obvatoEntities.SubAgency_Lang.Update(objSubAgencyLangEng);
                    // The Arabic name falls back to "", while the Arabic addresses are stored as
                    // given, including null.
                    objSubAgencyLangAra.AgencyName = objSubAgencyModel.SubAgency.CompanyNameAra == null ? "" : objSubAgencyModel.SubAgency.CompanyNameAra;
                    objSubAgencyLangAra.Address1 = objSubAgencyModel.SubAgency.AddressAra1;
                    objSubAgencyLangAra.Address2 = objSubAgencyModel.SubAgency.AddressAra2;
                    objSubAgencyLangAra.LanguageId = OBVATOStaticData.ST_Language_Arabic_Id;
                    objSubAgencyLangAra.IPAddress = Utility.GetClientIPAddress();

                    obvatoEntities.SubAgency_Lang.Update(objSubAgencyLangAra);
                    // One SaveChanges writes the agency and both language rows together before the
                    // commit.
                    obvatoEntities.SaveChanges();

                    // The commit happens before the two-factor procedure call, so that call runs
                    // outside the transaction. Its task is waited on before returning.
                    dbContextTransaction.Commit();
                    if (objSubAgencyModel.SubAgency.EnableEmail2FA)
                    {
                        // When EnableEmail2FA is false the procedure is not called.
                        obvatoEntities.Procedures.Sp_TwoFactorDisableBySubAgencyIdAsync(objSubAgency.SubAgencyId).GetAwaiter().GetResult();
                    }
                    return true;
                }
                catch (DbUpdateException)
                {
                    dbContextTransaction.Rollback();
                    return false;
                }

            }
        }

        /// <summary>
        /// Saves the upload as Small, Medium and Large copies of at most 48, 90 and 200 pixels
        /// wide, keeping the aspect ratio. It returns the same file name it was given, which
        /// callers store as the agency's Logo.
        /// </summary>
        public static string ResizeImage(IFormFile file, string fileName)
        {
            // The upload is buffered once so each size can decode a fresh Image from the same
            // bytes.
            MemoryStream stream = new MemoryStream();
            file.CopyTo(stream);
            byte[] imageByte = stream.GetBuffer();

            // This first Image is only used to read the original width and height.
            System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(imageByte), true, true);

            int imageWidth = image.Width;
            int imageHeight = image.Height;
            int imageNewWidth;        // Small Image Size.
            int imageNewHeight;

            // Images narrower than the target keep their own width and are never enlarged.
            imageNewWidth = 48;
            if (imageWidth < 48)
                imageNewWidth = imageWidth;

            // Height scales with the width, using integer division before the Int16 conversion.
            // Example: a 300×150 logo gives 48×24 here, 90×45 for Medium and 200×100 for Large; a
            // 30×60 logo keeps 30×60 for all three.
            imageNewHeight = Convert.ToInt16(imageNewWidth * imageHeight / imageWidth);


            string fileNameSave = fileName;

            // The folder literal alone has "/" changed to "\" before being joined to
            // ContentRootPath and "wwwroot". The same existing name is overwritten.
            string sPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/SubAgencyLogo/Small".Replace("~", "").Replace("/", @"\") + @"\" + fileNameSave;

            using (FileStream fs = System.IO.File.Create(sPath))
            {
                // The raw upload is written first, and then the resized image replaces it at the
                // same path through Save.
                file.CopyTo(fs);
                fs.Flush();
            }
            var img = System.Drawing.Image.FromStream(new MemoryStream(imageByte));
            var img2 = ImageFunctions.ResizeImage(img, imageNewWidth, imageNewHeight);
            img2.Save(sPath);



            // Medium size, same steps as Small with a 90-pixel cap.
            imageNewWidth = 90;      //Medium Image size
            if (imageWidth < 90)
                imageNewWidth = imageWidth;

            imageNewHeight = Convert.ToInt16(imageNewWidth * imageHeight / imageWidth);


            string sPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/SubAgencyLogo/Medium".Replace("~", "").Replace("/", @"\") + @"\" + fileNameSave;

            using (FileStream fs = System.IO.File.Create(sPath1))
            {
                file.CopyTo(fs);
                fs.Flush();
            }
            var img3 = System.Drawing.Image.FromStream(new MemoryStream(imageByte));
            var img4 = ImageFunctions.ResizeImage(img3, imageNewWidth, imageNewHeight);
            img4.Save(sPath1);



            // Large size, same steps with a 200-pixel cap.
            imageNewWidth = 200;  //Large Image Size
            if (imageWidth < 200)
                imageNewWidth = imageWidth;

            imageNewHeight = Convert.ToInt16(imageNewWidth * imageHeight / imageWidth);


            string sPath2 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/SubAgencyLogo/Large".Replace("~", "").Replace("/", @"\") + @"\" + fileNameSave;

            using (FileStream fs = System.IO.File.Create(sPath2))
            {
                file.CopyTo(fs);
                fs.Flush();
            }
            var img5 = System.Drawing.Image.FromStream(new MemoryStream(imageByte));
            var img6 = ImageFunctions.ResizeImage(img5, imageNewWidth, imageNewHeight);
            img6.Save(sPath2);


            return fileNameSave;
        }

        public static SubAgency checkEmail(int SubAgencyId, string Email)
        {
            using (var obvatoEntities = new STPEntities())
            {
                // Looks for any other agency with the same email; the given id is excluded so an
                // agency does not clash with itself. All matches are loaded and the first is
                // returned, or null when the email is unused.
                return obvatoEntities.SubAgency.Where(s => s.SubAgencyId != SubAgencyId && s.Email == Email).ToList().FirstOrDefault();

            }
        }

        /// <summary>
        /// Duplicate-name check. SubAgencyId 0 (the default) searches all agencies, and a positive
        /// id excludes that agency's own rows.
        /// </summary>
        public static SubAgency_Lang checkAgencyName(string CompanyNameEng, int SubAgencyId = 0)
        {
            using (var obvatoEntities = new STPEntities())
            {
                if (SubAgencyId > 0)
                {
                    // The match covers language rows of every language and uses exact equality
                    // with the given name.
                    return obvatoEntities.SubAgency_Lang.Where(c => c.SubAgencyId != SubAgencyId && c.AgencyName == CompanyNameEng).ToList().FirstOrDefault();
                }
                else
                {
                    return obvatoEntities.SubAgency_Lang.Where(c => c.AgencyName == CompanyNameEng).ToList().FirstOrDefault();
                }
            }
        }
        public static List<Usp_GetCompanyNameResult> GetCompanyName(string term)
        {
            // The session's UserId value is passed as the procedure's second argument. A missing
            // key gives Convert.ToInt32(null), which is 0.
            var SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()));
            using (var db = new RENLERIXContext())
            {
                // `.Result` blocks until the procedure's rows are returned.
                var objresult = db.Procedures.Usp_GetCompanyNameAsync(term, SubAgencyId).Result.ToList();
                return objresult;
            }
        }
        public static void ChangeActivationStatus(int SubAgencyId, Boolean Status)
        {
            try
            {
                using (var obvatoEntities = new STPEntities())
                {
                    // The agency is loaded through FetchById's own context and then attached here
                    // with Update, which marks every column modified.
                    SubAgency objSubAgency = FetchById(SubAgencyId);
                    // Status true disables the agency, as it is stored directly in IsDisable.
                    objSubAgency.IsDisable = Status;
                    obvatoEntities.SubAgency.Update(objSubAgency);
                    // Any failure, including an unknown id, is swallowed, so callers get no signal
                    // that the status did not change.
                    obvatoEntities.SaveChanges();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Fetch quotation sharing with client user types 
        /// </summary>
        /// <param name="Userid"></param>
        /// <returns></returns>
        public static string ChekSubAgencyQuotationUserTypes(int Userid)

        {
            // This initial empty string is overwritten by the query below, which yields null when
            // no group is found.
            string grouptype = string.Empty;
            using (STPEntities _OBVATOEntities = new STPEntities())
            {
                // An unknown user gives a null group id here.
                int? UserGroupId = _OBVATOEntities.User.Where(x => x.UserId == Userid).Select(x => x.UserGroupid).FirstOrDefault();
                // Returns the group type text of the user's group, such as the "TAC", "SAC" and
                // "SAA" values compared in FetchSubAgencyListAutocomplete, or null when nothing
                // matches.
                grouptype = _OBVATOEntities.UserGroup.Where(x => x.Usergroupid == UserGroupId).Select(x => x.GroupType).FirstOrDefault();
            }
            return grouptype;
        }

    }



}
