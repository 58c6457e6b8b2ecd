/*
 * Provides read, write and grid-query operations for approval levels, each opening its own
 * short-lived STPEntities context and disposing it before returning. Reads and writes go through
 * the ApprovalLevel set, while the grid reads the Vw_ApprovalLevel view and narrows it by the
 * session's role and the user's linked corporates. Edit and Delete first load the row through
 * FetchById in a separate context, then attach that detached entity to a new context before
 * saving. The three Change methods set one flag column through raw store commands rather than
 * tracked entities. Most methods log failures with ZentaVik.Log and rethrow, so callers still see
 * the exception.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex.AdminModel;
using System.Linq.Expressions;
using TalviNex;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;
using static System.Formats.Asn1.AsnWriter;

namespace VALDEDOR.LavelApproval
{
    /// <summary>
    /// Every member is static and keeps no state between calls, so each call sees the database as
    /// it is at that moment.
    /// </summary>
    public static class ApprovalLavelBL
    {
        public static List<ApprovalLevel> FetchAll()
        {
            try
            {
                using (var context = new STPEntities())
                {
                    // The context is disposed as soon as the list is built, so the returned
                    // entities are no longer tracked by any context.
                    return context.ApprovalLevel.ToList();
                }

            }
            catch (Exception ex)
            {
                // Logs the error and rethrows it; rethrowing with a bare throw keeps the original
                // stack trace.
                ZentaVik.Log.Error(" Error in AFetchAll LavelApproval ApprovalLavelBL", ex);
                throw;
            }
        }
        public static ApprovalLevel FetchById(int LavelId)
        {

            try
            {
                using (var context = new STPEntities())
                {
                    // SingleOrDefault returns null when no row has this LevelId and throws when
                    // more than one does; that exception is logged below and rethrown.
                    return context.ApprovalLevel.Where(l => l.LevelId == LavelId).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($" Error in FetchById LavelId{LavelId} LavelApproval ApprovalLavelBL", ex);
                throw;
            }
        }
        public static List<ApprovalLevel> FetchByCorprateId(int CorprateId)
        {
            try
            {
                using (var context = new STPEntities())
                {
                    // Rows are ordered by ApprovalLevelName, so callers get an alphabetical list
                    // for that corporate, or an empty list when it has none.
                    return context.ApprovalLevel.Where(l => l.CorporateId == CorprateId).OrderBy(a => a.ApprovalLevelName).ToList();

                }

            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($" Error in FetchByCorprateId CorprateId{CorprateId} LavelApproval ApprovalLavelBL", ex);
                throw;
            }
        }
        public static List<ApprovalLevel> FetchByMainAgency()
        {
            try
            {
                using (var context = new STPEntities())
                {
                   // This runs the same unfiltered query as FetchAll and returns every
                   // ApprovalLevel row.
                   return context.ApprovalLevel.ToList();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($" Error in FetchByMainAgency LavelApproval ApprovalLavelBL", ex);
                throw;
            }
        }
        public static JsonResult FetchGridData(GridSettings grid)
        {
        
            using (var context = new STPEntities())
            {
                // The query is only composed here; nothing runs against the database until
                // GridCommonSettings or the projection below enumerates it.
                var objTemp = context.Vw_ApprovalLevel.OrderBy(c=>c.ApprovalLevelName).AsQueryable();
         
                // A missing session role becomes an empty string, and ToUpper makes the CRC check
                // case-insensitive.
                var role = (HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.RoleName.ToString()) ?? "").ToString().ToUpper();
                if (role == "CRC")
                {
                    // Convert.ToInt32 turns a null session value into 0, so a missing AID looks up
                    // corporate links for user 0.
                    var UserId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.AID.ToString()));
                    var lstCorp = context.Corporate_User_Link.Where(u => u.UserId == UserId).Select(c => c.CorporateId).ToList();
                    // When the user has no linked corporates, no filter is added and the grid
                    // shows every level.
                    if (lstCorp.Count > 0)
                    {
                        objTemp = objTemp.Where(c => lstCorp.Contains(c.CorporateId.Value));
                    }


                }
                // The count comes back through the out parameter, and objTemp1 is the query after
                // the grid settings are applied.
                var objTemp1 = objTemp.GridCommonSettings(grid, out var count);

                // Total is the page count, rounded up. For example, 45 records with PageSize 10
                // gives ceil(4.5) = 5 pages.
                return new JsonResult(new
                {
                    Total = (int)Math.Ceiling((double)count / grid.PageSize), grid.PageIndex, Records = count,
                    Rows =
                    from host in objTemp1
                    select new
                    {


                        // Only these seven view columns are sent to the grid.
                        host.LevelId,
                        host.LevelNo,
                        host.ApprovalLevelName,
                        host.Corporate,
                        host.AllowLPO,
                        host.AllowHigherApproval,
                        host.AllowSamelevelApproval
                    },
                });

            }
        }
        /// <summary>
        /// Builds a new entity from the model field by field and inserts it with one SaveChanges
        /// call. LevelId is not copied, so the database supplies it.
        /// </summary>
        public static void Add(TalviNex.AdminModel.Level obj,List<string> lstRuleId)
        {
            try
            {
               using (var context=new STPEntities())
                {
                    ApprovalLevel objApprovalLavel = new ApprovalLevel();
                    objApprovalLavel.LevelNo = obj.LevelNo;
                    objApprovalLavel.ApprovalLevelName = obj.ApprovalLevelName;
                    objApprovalLavel.AllowLPO = obj.AllowLPO;
                    objApprovalLavel.AllowHigherApproval = obj.AllowHigherApproval;
                    objApprovalLavel.AllowSamelevelApproval = obj.AllowSamelevelApproval;
                    // A main-agency level is always stored with CorporateId 0, whatever corporate
                    // the model carries.
                    objApprovalLavel.CorporateId = obj.IsMainAgency ? 0 : obj.CorporateId;
                    objApprovalLavel.IsMainAgency = obj.IsMainAgency;

                    objApprovalLavel.AllowDirectIssue = obj.AllowDirectIssue;
                    // These short casts are unchecked under default compiler settings. A value
                    // outside the short range wraps instead of failing, so 40000 would be stored
                    // as -25536.
                    objApprovalLavel.MinPref_strictfilter = (short)obj.MinPref_strictfilter;
                    objApprovalLavel.CutoffPref_strictfilter = (short)obj.CutoffPref_strictfilter;
                    objApprovalLavel.MinPref_inpolicy = (short)obj.MinPref_inpolicy;
                    objApprovalLavel.CutoffPref_inpolicy = (short)obj.CutoffPref_inpolicy;
                    objApprovalLavel.MinPref_DirectIssue = (short)obj.MinPref_DirectIssue;
                    objApprovalLavel.CutoffPref_DirectIssue = (short)obj.CutoffPref_DirectIssue;
                    objApprovalLavel.MinPref_LPOApproval = (short)obj.MinPref_LPOApproval;
                    objApprovalLavel.CutoffPref_LPOApproval = (short)obj.CutoffPref_LPOApproval;
                    context.ApprovalLevel.Add(objApprovalLavel);
                    context.SaveChanges();
                }

            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error(" Error in Add LavelApproval ApprovalLavelBL", ex);
                throw;
            }
        }
        public static void Edit(TalviNex.AdminModel.Level objApprovalLavel, List<string> lstRuleId)
        {

            try
            {
                using (var context = new STPEntities())
                {
                     // FetchById loads the row in its own context that is already disposed, so the
                     // entity must be attached to this context before its changes can be saved.
                     var objApprovalLavelUpdate =FetchById(objApprovalLavel.LevelId);
                        context.ApprovalLevel.Attach(objApprovalLavelUpdate);
                        
                        objApprovalLavelUpdate.ApprovalLevelName = objApprovalLavel.ApprovalLevelName;
                        objApprovalLavelUpdate.AllowLPO = objApprovalLavel.AllowLPO;

                        objApprovalLavelUpdate.AllowHigherApproval = objApprovalLavel.AllowHigherApproval;
                        objApprovalLavelUpdate.AllowSamelevelApproval = objApprovalLavel.AllowSamelevelApproval;
                        // Uses the same main-agency rule as Add: CorporateId becomes 0 when
                        // IsMainAgency is set.
                        objApprovalLavelUpdate.CorporateId = objApprovalLavel.IsMainAgency ? 0 : objApprovalLavel.CorporateId;
                        objApprovalLavelUpdate.IsMainAgency =objApprovalLavel.IsMainAgency;
                        objApprovalLavelUpdate.LevelNo =objApprovalLavel.LevelNo;


                        objApprovalLavelUpdate.AllowDirectIssue = objApprovalLavel.AllowDirectIssue;
                        objApprovalLavelUpdate.MinPref_strictfilter = (short)objApprovalLavel.MinPref_strictfilter;
                        objApprovalLavelUpdate.CutoffPref_strictfilter = (short)objApprovalLavel.CutoffPref_strictfilter;
                        objApprovalLavelUpdate.MinPref_inpolicy = (short)objApprovalLavel.MinPref_inpolicy;
                        objApprovalLavelUpdate.CutoffPref_inpolicy = (short)objApprovalLavel.CutoffPref_inpolicy;
                        objApprovalLavelUpdate.MinPref_DirectIssue = (short)objApprovalLavel.MinPref_DirectIssue;
                        objApprovalLavelUpdate.CutoffPref_DirectIssue = (short)objApprovalLavel.CutoffPref_DirectIssue;
                        objApprovalLavelUpdate.MinPref_LPOApproval = (short)objApprovalLavel.MinPref_LPOApproval;
                        objApprovalLavelUpdate.CutoffPref_LPOApproval = (short)objApprovalLavel.CutoffPref_LPOApproval;

                        // A null list leaves the stored ApprovalRuleIds unchanged. An empty list
                        // stores an empty string, and ["3","7"] is stored as "3,7".
                        if(lstRuleId != null) {
                            objApprovalLavelUpdate.ApprovalRuleIds = String.Join(",", lstRuleId);

                        }
                        // Update marks the whole attached entity as modified, so SaveChanges
                        // writes every mapped column, not only the ones assigned above.
                        context.ApprovalLevel.Update(objApprovalLavelUpdate);
                        context.SaveChanges();
                }
              

            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error(" Error in Edit LavelApproval ApprovalLavelBL", ex);
                throw;
            }
        }
        public static void Delete(int LavelId)
        {
             // The lookup runs in its own context and outside any try block. An error here or in
             // the delete is neither logged nor caught.
             var objApprovalLavelDelete = FetchById(LavelId);
            // A LevelId with no row makes the method return without doing anything.
            if (objApprovalLavelDelete!=null)
                using (var context =new STPEntities())
                {
                    // The entity is attached first because Remove needs it tracked by this
                    // context, which then issues the delete on SaveChanges.
                    context.ApprovalLevel.Attach(objApprovalLavelDelete);
                    context.ApprovalLevel.Remove(objApprovalLavelDelete);
                    context.SaveChanges();
                }
        }
        public static void ChangeLPOSatus(bool Status, int LevelId)
        {
            using (var context = new STPEntities()) {
                    // True writes 1 and false writes 0 to AllowLPO for the given LevelId. The
                    // command runs immediately, apart from change tracking.
                    if (Status)
                    {
                        context.ExecuteStoreCommand("update ApprovalLevel set AllowLPO=1 where LevelId='" + LevelId.ToString() + "'");
                    }
                    else
                    {
                        context.ExecuteStoreCommand("update ApprovalLevel set AllowLPO=0 where LevelId='" + LevelId.ToString() + "'");
                    }
                // SaveChanges follows the store command, but this method does not stage any
                // tracked change for it to write.
                context.SaveChanges();
            }
           
        }
        /// <summary>
        /// Works like ChangeLPOSatus, but on the AllowHigherApproval column.
        /// </summary>
        public static void ChangeHigherStatus(bool Status, int LevelId)
        {
            using (var context = new STPEntities())
                {
                if (Status)
                {
                    // The id is written into the SQL text as a quoted literal, so the database
                    // compares LevelId against a string value.
                    context.ExecuteStoreCommand("update ApprovalLevel set AllowHigherApproval=1 where LevelId='" + LevelId.ToString() + "'");
                }
                else
                {
                    context.ExecuteStoreCommand("update ApprovalLevel set AllowHigherApproval=0 where LevelId='" + LevelId.ToString() + "'");
                }
                context.SaveChanges();
            }
                
        }
        /// <summary>
        /// Works like ChangeLPOSatus, but on AllowSamelevelApproval. True stores 1 and false stores
        /// 0.
        /// </summary>
        public static void ChangeSameLevelStatus(bool Status, int LevelId)
        {
            using (var context = new STPEntities())
                {
                if (Status)
                {
                    context.ExecuteStoreCommand("update ApprovalLevel set AllowSamelevelApproval=1 where LevelId='" + LevelId.ToString() + "'");
                }
                else
                {
                    context.ExecuteStoreCommand("update ApprovalLevel set AllowSamelevelApproval=0 where LevelId='" + LevelId.ToString() + "'");
                }

                // As in the other flag methods, this call comes after the store command and stages
                // no tracked change of its own.
                context.SaveChanges();

            }
        }
         

    }
}
