/*
 * Keeps journal entries in the database: it lists them for a grid, adds, edits, deletes and
 * approves them, and starts payment refunds. Each method opens its own STPEntities context. Edit
 * and Delete load the entry through FetchById, which uses a separate context, and then attach that
 * object to their own context before saving. The grid listing is narrowed by the current user held
 * in session, and approval is written through raw SQL statements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using ZentaVik;
using STPSessionHelper;
using TalviNex;
using MELTAFEN.Data;
using VALDEDOR.MultiWallet;
using VALDEDOR.Users;
using Microsoft.EntityFrameworkCore;
using System.Globalization;

namespace VALDEDOR.Payment
{
    public static class JournalBL
    {

        public static Journal FetchById(Int32 Id)
        {

            using (var db = new STPEntities())
            {
                // SingleOrDefault returns null when no row has this TransId and throws if more
                // than one row does.
                return db.Journal.Where(c => c.TransId == Id).SingleOrDefault();

            }
        }

        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (var db = new STPEntities())
            {

                // Each row gets a parent sub-agency name and a wallet name through other business
                // methods. Currency is blanked for wallet entries: WalletID 3 gives "", while a
                // null or 0 WalletID gives CustomerCurrency.
                var items = db.vw_Journal.Select(host => new
                {
                    TransId = host.TransId,
                    Transdate = host.Transdate,
                    AccountType = host.AccountType,
                    CorporateId = host.CorporateId,
                    SubAgencyId = host.SubAgencyId,
                    ParentSubAgency = host.ParentSubAgencyId != null ? SubAgencyBL.GetSubAgencyName(Convert.ToInt32(host.ParentSubAgencyId)) : "",
                    TransType = host.TransType,
                    TransSubType = host.TransSubType,
                    Amount = host.Amount,
                    Currency = host.WalletID != null && host.WalletID > 0 ? "" : host.CustomerCurrency,
                    PaymentMethod = host.PaymentMethod,
                    DocumentNos = host.DocumentNos,
                    Description = host.Description,
                    CreatedBy = host.CreatedBy,
                    ChequeDate = host.ChequeDate,
                    ChequeNo = host.ChequeNo,
                    CreatedOn = host.CreatedOn,
                    CreatedDate = host.CreatedDate,
                    ModifiedBy = host.ModifiedBy,
                    ModifiedOn = host.ModifiedOn,
                    CreatedIPAddress = host.CreatedIPAddress,
                    ModifiedIPAddress = host.ModifiedIPAddress,
                    CorporateName = host.CorporateName,
                    SubAgencyName = host.SubAgencyName,
                    AccountName = host.AccountName,
                    IsApprove = host.IsApprove,
                    WalletName = MultiWalletBL.GetWalletName(Convert.ToInt32((host.WalletID==null || host.WalletID==0) ? host.WalletID :host.WalletID)) ,

                }).AsQueryable();
                int totalRecords;
                // The current user is read back from the JSON stored in session and decides which
                // rows the grid may show.
                var CurrentUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.CurrentUserDetail.ToString());
                int subagencyid = 0;
                // With no session user, or a UserId of 0, this sub-agency filter is skipped.
                if (CurrentUser != null && CurrentUser.UserId != 0)
                {
                    // Users of group type "SAA" see only journal rows for their own sub-agency.
                    if ((CurrentUser.GroupType == "SAA"))
                    {
                        subagencyid = CurrentUser.SubAgencyId;
                        items = items.Where(x => x.SubAgencyId == subagencyid);
                    }
                }


                // For a GSA admin, only entries whose CreatedBy matches the current user name are
                // kept. The match ignores case, so "Ops1" matches "ops1".
                if (CommonBL.Is_GSAAdmin() == true)
                {
                    items = items.Where(x => x.CreatedBy.ToLower() == CurrentUser.UserName.ToLower());
                }

                // The helper applies the grid settings to the query, returns the rows to send, and
                // passes the full count out through totalRecords.
                var list = LinqExtensions.GridCommonSettings(items, grid, out totalRecords).ToArray();

                // Total is the page count, rounded up. With 45 records and a PageSize of 20, 45 /
                // 20.0 = 2.25, which gives 3.
                return new JsonResult(new
                {
                    Total = (int)Math.Ceiling(totalRecords / (double)grid.PageSize),
                    Page = grid.PageIndex,
                    Records = totalRecords,
                    Rows = list,


                });
            }
        }

        public static List<vw_Journal> FetchData()
        {

            using (var db = new STPEntities())
            {
                return db.vw_Journal.ToList();

            }
        }
        /// <summary>
        /// Finds the gateway receipt whose SearchId equals the given cheque number and refunds
        /// through its PG_UDF1 value. If no receipt matches, an empty dictionary is returned. Any
        /// exception is logged with the cheque number and amount, then rethrown.
        /// </summary>
        public static Dictionary<string, string> RefundPayment(int ChequeNo,decimal amount)
        {
            try 
            {
                var pg = new QpayBL();
                Dictionary<string, string> response = new Dictionary<string, string>();
                using (var db = new STPEntities())
                {
                    var data = db.PG_Receipt.Where(x => x.SearchId == ChequeNo).FirstOrDefault();
                    if (data != null)
                    {
                        response = pg.Refund_Payment(data.PG_UDF1, amount);
                    }
                        
                   
                }
                return response;
            }
            catch (Exception ex) 
            {

                Log.Error($"Error in Refund Payment check# {ChequeNo} and Amount{amount}", ex);
                throw;
            }
        }

        public static void Insert(Journal Journal)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    var trandection = db.Database.BeginTransaction();

                    // The account type is compared by name without regard to case. A SubAgency
                    // entry has its SubAgencyId cleared, and a Corporate entry has its CorporateId
                    // cleared. Any other type keeps both ids.
                    if (Journal.AccountType.ToString().ToLower() == En_ServiceFeeType_Applied_Type.SubAgency.ToString().ToLower())
                    {
                        Journal.SubAgencyId = null;
                    }
                    else if (Journal.AccountType.ToString().ToLower() == En_ServiceFeeType_Applied_Type.Corporate.ToString().ToLower())
                    {
                        Journal.CorporateId = null;
                    }


                    Journal.CreatedOn = DateTime.Now;
                    // CreatedBy is set only when an HTTP context exists. Otherwise it keeps
                    // whatever value the caller supplied.
                    if(HttpContextHelper.Current !=null)
                    {
                        Journal.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    }
                    

                    Journal.CreatedIPAddress = Utility.GetClientIPAddress();
                    DateTime CurrentTime = DateTime.Now;
                    // For every method except "Paymentgateway", the current clock time is added to
                    // Transdate. A Transdate at midnight, saved at 14:05:09, becomes 14:05:09 on
                    // the same day. Any time already on Transdate is added to, not replaced.
                    if (Journal.PaymentMethod != "Paymentgateway")
                    {
                        Journal.Transdate = Journal.Transdate.AddHours(CurrentTime.Hour)
                                                        .AddMinutes(CurrentTime.Minute)
                                                        .AddSeconds(CurrentTime.Second);
                    }
                   
                    // Wallet entries are stored with an empty currency code, matching the blank
                    // Currency the grid shows for them.
                    if (Journal.WalletID != null && Journal.WalletID > 0)
                    {
                        Journal.CurrencyCode = string.Empty;
                    }
                        


                    db.Journal.Add(Journal);
                    // The row is saved before the wallet call, so the new entry already exists
                    // inside the open transaction when the wallet method runs.
                    db.SaveChanges();

                    if (Journal.WalletID != null && Journal.WalletID > 0)
                    {
                        MultiWalletBL.isJournalEntry((int)Journal.WalletID);
                    }

                    // The commit happens only after the wallet call returns. An exception before
                    // this point is logged and rethrown, and the commit is not reached.
                    trandection.Commit();
                }
            }
            catch (Exception ex)
            {

                Log.Error($"Error in Insert Journal", ex);
                throw;
            }
        }

        /// <summary>
        /// Copies the editable fields from the incoming entry onto the stored one. The TransId must
        /// exist, because a null result from FetchById fails on first use. WalletID and the
        /// creation fields are not copied, so they keep their stored values.
        /// </summary>
        public static void Edit(Journal Journal)
        {
            using (var db = new STPEntities())
            {
                Journal oJournal = FetchById(Journal.TransId);
                var trandection = db.Database.BeginTransaction();

                // The id to clear is chosen from the incoming AccountType, before the stored
                // AccountType is overwritten.
                if (Journal.AccountType.ToString().ToLower() == En_ServiceFeeType_Applied_Type.SubAgency.ToString().ToLower())
                {
                    oJournal.SubAgencyId = null;
                }
                else if (Journal.AccountType.ToString().ToLower() == En_ServiceFeeType_Applied_Type.Corporate.ToString().ToLower())
                {
                    oJournal.CorporateId = null;
                }
                oJournal.AccountType = Journal.AccountType;
                oJournal.Transdate = Journal.Transdate;
               

                // Together with the clearing above, a SubAgency entry ends with SubAgencyId null
                // and CorporateId taken from the input. A Corporate entry ends with CorporateId
                // null and SubAgencyId taken from the input. For any other type, only SubAgencyId
                // is copied and the stored CorporateId stays.
                if (oJournal.AccountType.ToLower() == En_ServiceFeeType_Applied_Type.SubAgency.ToString().ToLower())
                {
                    oJournal.CorporateId = Journal.CorporateId;
                }
                else
                {
                    oJournal.SubAgencyId = Journal.SubAgencyId;
                }



                oJournal.TransType = Journal.TransType;
                oJournal.TransSubType = Journal.TransSubType;
                oJournal.Amount = Journal.Amount;
                oJournal.PaymentMethod = Journal.PaymentMethod;
                oJournal.DocumentNos = Journal.DocumentNos;
                oJournal.Description = Journal.Description;
                oJournal.ChequeNo = Journal.ChequeNo;
                oJournal.ChequeDate = Journal.ChequeDate;
                oJournal.ModifiedOn = DateTime.Now;
                oJournal.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                oJournal.ModifiedIPAddress = Utility.GetClientIPAddress();
                // The check uses the stored WalletID, because the incoming WalletID is never
                // copied.
                if (oJournal.WalletID != null && oJournal.WalletID > 0)
                {
                    oJournal.CurrencyCode = string.Empty;
                }
                    

                // oJournal is attached to this context before Update, so the tracked instance is
                // oJournal itself and its values reach the database; changing this pair alters
                // which values are written.
                db.Journal.Attach(oJournal);
                db.Journal.Update(oJournal);
                db.SaveChanges();
                trandection.Commit();
            }
        }
        /// <summary>
        /// Loads the entry, stamps ModifiedOn, ModifiedBy and ModifiedIPAddress on it, and then
        /// removes it. Failures are logged with the TransId and rethrown.
        /// </summary>
        public static void Delete(int TransId)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    Journal oJournal = FetchById(TransId);
                    oJournal.ModifiedOn = DateTime.Now;
                    oJournal.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    oJournal.ModifiedIPAddress = Utility.GetClientIPAddress();
                    db.SaveChanges();
                    db.Journal.Attach(oJournal);
                    db.Journal.Remove(oJournal);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Log.Error($"Error in Delete Transaction Id {TransId}", ex);
                throw;
            }
         
        }

        /// <summary>
        /// A positive SubAgencyId takes priority, and CorporateId is used only when SubAgencyId is
        /// 0 or less. If both are 0 or less, the method returns null. FirstOrDefault has no
        /// ordering, so with several matches any one of them may be returned.
        /// </summary>
        public static Journal FetchBySubAgencyId_CorporateId(int SubAgencyId, int CorporateId)
        {
            using (var db = new STPEntities())
            {
                Journal oJournal = null;
                if (SubAgencyId > 0)
                {
                    return db.Journal.Where(c => c.SubAgencyId == SubAgencyId).FirstOrDefault();
                }
                if (CorporateId > 0)
                {
                    return db.Journal.Where(c => c.CorporateId == CorporateId).FirstOrDefault();
                }
                return oJournal;

            }
        }

        /// <summary>
        /// Sets IsApprove to 1 or 0 and records who made the change, when, and from which IP. Each
        /// field is written by its own UPDATE statement.
        /// </summary>
        public static void ChangeJounralApproveByTransId( bool Status, int TransId)
        {
            // The time, user and IP are captured once before any statement runs, so all four
            // updates write the same values.
            DateTime ModifiedOn = DateTime.Now;
            String ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
            String ModifieIP = Utility.GetClientIPAddress();

            using (var db = new STPEntities())
            {

                // The two branches are the same except for the IsApprove value they write.
                if (Status == true)
                {
                    db.ExecuteStoreCommand("update Journal set IsApprove=1 where TransId='" + TransId.ToString() + "'");
                    db.Database.ExecuteSqlRaw("update Journal set ModifiedIPAddress={0} where TransId={1}", ModifieIP, TransId.ToString());
                    // ModifiedOn is turned into text as dd/MM/yyyy HH:mm:ss and read back by
                    // SQL Server as style 103 (dd/mm/yyyy), whatever the server's culture.
                    db.ExecuteStoreCommand("update Journal set ModifiedOn=CAST(CONVERT(datetime,'" + ModifiedOn.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "', 103) AS DATETIME2) where TransId='" + TransId.ToString() + "'");
                    db.Database.ExecuteSqlRaw("update Journal set ModifiedBy={0} where TransId={1}", ModifiedBy, TransId.ToString());
                }
                else
                {
                    // This mirrors the approval branch, with IsApprove set to 0.
                    db.ExecuteStoreCommand("update Journal set IsApprove=0 where TransId='" + TransId.ToString() + "'");
                    db.Database.ExecuteSqlRaw("update Journal set ModifiedIPAddress={0} where TransId={1}", ModifieIP, TransId.ToString());
                    db.ExecuteStoreCommand("update Journal set ModifiedOn=CAST(CONVERT(datetime,'" + ModifiedOn.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "', 103) AS DATETIME2) where TransId='" + TransId.ToString() + "'");
                    db.Database.ExecuteSqlRaw("update Journal set ModifiedBy={0} where TransId={1}", ModifiedBy, TransId.ToString());
                }
            }
        }
        
    }
}
