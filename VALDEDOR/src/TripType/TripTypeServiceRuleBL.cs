/*
 * Reads and maintains trip type service rule rows through short-lived STPEntities contexts, and
 * every method opens and disposes its own. The read methods filter rules by active flag, id,
 * applied-to type, corporate link or approval process, returning lists that are materialised
 * before the context closes. Two grid methods page a query through GridCommonSettings and wrap the
 * page in a JsonResult with page counts. The newer grid method also narrows rows by the session's
 * role and user id, so it needs a live HTTP session. Update and Delete first load the row with
 * FetchById in a separate context, then attach it to a fresh one before saving.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using VALDEDOR.Users;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VALDEDOR.TripType
{
    public class TripTypeServiceRuleBL
    {
        /// <summary>
        /// Keeps only rows whose IsActive equals true, so a false (or null) flag is left out;
        /// ToList runs the query before the context is disposed.
        /// </summary>
        public static List<MELTAFEN.Models.TripType_ServiceRule> FetchAllActive()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.TripType_ServiceRule.Where(c => c.IsActive == true).ToList();
            }
        }

        public static TripType_ServiceRule FetchById(int RuleId)
        {
            using (STPEntities db = new STPEntities())
            {
                // FirstOrDefault returns null when no rule has this id, and Update and Delete
                // depend on that result.
                return db.TripType_ServiceRule.Where(c => c.TripTypeRuleId == RuleId).FirstOrDefault();
            }

        }

        #region Service rule lists
        //Description: Get ServiceRULE List
        public static List<TripType_ServiceRule> FetchSelectedTripTypeList(string strTripTypeList)
        {
            // An empty id list is what sends a null or empty input to the General branch below.
            List<int> TagIds = new List<int>();
            if (!string.IsNullOrEmpty(strTripTypeList))
            {

                // Strips the # markers so that, for example, "#3#,#7#" becomes "3,7" and parses to
                // [3, 7]; any part that is not an integer, such as the empty item in "3,,7", makes
                // int.Parse throw FormatException.
                strTripTypeList = strTripTypeList.Replace("#", "");
                TagIds = strTripTypeList.Split(',').Select(int.Parse).ToList();
            }
            using (STPEntities db = new STPEntities())
            {


                if (TagIds.Count > 0)
                {
                    // With ids given, only those rules are returned, whatever their applied-to
                    // type or active flag.
                    return db.TripType_ServiceRule.Where(c => TagIds.Contains(c.TripTypeRuleId)).ToList();
                }
                else
                {
                    return db.TripType_ServiceRule.Where(c => c.AppliedTo_Type == "General").ToList();
                }
            }
        }

        public static List<TripType_ServiceRule> FetchCorporateTripTypeList(string CorporateId)
        {

            using (STPEntities db = new STPEntities())
            {

                // The enum member name is taken as text to compare with the stored AppliedTo_Type
                // string.
                string sCorporate = En_ServiceFeeType_Applied_Type.Corporate.ToString();
                // The corporate id is matched as text inside the stored AppliedTo_List rather than
                // compared as a number, and General rules are always added to the result.
                return db.TripType_ServiceRule.Where(c => (c.AppliedTo_Type == sCorporate && c.AppliedTo_List.Contains(CorporateId)) || c.AppliedTo_Type == "General").ToList();


            }
        }
        public static List<TripType_ServiceRule> FetchSubAgencyTripTypeList(string SubagencyId)
        {

            using (STPEntities db = new STPEntities())
            {

                string sSubAgency = En_ServiceFeeType_Applied_Type.SubAgency.ToString();
                // The sub-agency id is matched the same way as in the corporate version, by text
                // inside AppliedTo_List, and General rules are included here too.
                return db.TripType_ServiceRule.Where(c => (c.AppliedTo_Type == sSubAgency && c.AppliedTo_List.Contains(SubagencyId)) || c.AppliedTo_Type == "General").ToList();


            }
        }
        #endregion

        public static List<TripType_ServiceRule> FetchTripTypeList()
        {
            using (STPEntities db = new STPEntities())
            {
                string sGeneral = En_ServiceFeeType_Applied_Type.General.ToString();
                // AsNoTracking returns rows that this context does not track, because the context
                // is disposed straight after the list is built.
                return db.TripType_ServiceRule.Where(c => c.AppliedTo_Type == sGeneral).AsNoTracking().ToList();
            }
        }
        #region Load trip type list by CorporateId

        public static List<TripType_ServiceRule> FetchTripTypeListByCorporate(int CorporateId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.TripType_ServiceRule.Where(c => c.CorporateId == CorporateId && c.IsActive == true).OrderBy(o => o.TripType).ToList();
            }
        }

        #endregion

        #region Load trip type list by CorporateId, only those with an approval process

        public static List<TripType_ServiceRule> FetchTripTypeListByCorporateOnlyApprovalProcess(int CorporateId)
        {
            using (STPEntities db = new STPEntities())
            {
                // Only rules that have an approval process set are kept, in addition to the
                // corporate and active filters.
                return db.TripType_ServiceRule.Where(c => c.CorporateId == CorporateId && c.ApprovalProcessId != null && c.IsActive == true).OrderBy(o => o.TripType).ToList();
            }
        }

        #endregion

        public static JsonResult FetchGridDataOld(GridSettings grid)
        {
            using (STPEntities db = new STPEntities())
            {
                string Agencyname = "";



                // The # markers are removed inside the projection, so the id list handed to the
                // name lookups below is plain comma-separated text.
                var data = db.TripType_ServiceRule.Select(Servicerule => new
                {
                    Servicerule.TripTypeRuleId,
                    Servicerule.TripType,
                    Servicerule.IsActive,
                    Servicerule.AppliedTo_Type,
                    AppliedTo_List = Servicerule.AppliedTo_List.Replace("#", "")

                });
                int totalRecords;
                var applicationEntryGrid = data.GridCommonSettings(grid, out totalRecords);
                // dataQuery is a copy of the paged rows, so its slots can be overwritten while
                // applicationEntryGrid is enumerated below; cntr keeps the two aligned by
                // position.
                var dataQuery = applicationEntryGrid.ToList();
                int cntr = 0;
                foreach (var hdata in applicationEntryGrid)
                {
                    // Reset for each row; rows that are neither Corporate nor SubAgency end up
                    // with an empty AppliedTo_List.
                    Agencyname = "";
                    if (hdata.AppliedTo_Type == "Corporate")
                    {
                        // Replaces the id list with the matching company names joined by commas,
                        // for example ids "3,7" become "A,B".
                        foreach (vw_Corporate objCorporate in CorporateBL.FetchCorprateByIdList(hdata.AppliedTo_List))
                        {
                            if (Agencyname == "")
                            {
                                Agencyname = objCorporate.CompanyName;
                            }
                            else
                            {
                                Agencyname = Agencyname + "," + objCorporate.CompanyName;
                            }
                        }

                        // The new anonymous object has the same property names, types and order as
                        // the projection, so C# gives it the same type and it can be stored in
                        // dataQuery.
                        dataQuery[cntr] = new { hdata.TripTypeRuleId, hdata.TripType, hdata.IsActive, hdata.AppliedTo_Type, AppliedTo_List = Agencyname };
                    }
                    else if (hdata.AppliedTo_Type == "SubAgency")
                    {


                        foreach (vw_SubAgency objSubAgency in SubAgencyBL.FetchSubAgencyByIdList(hdata.AppliedTo_List))
                        {
                            if (Agencyname == "")
                            {
                                Agencyname = objSubAgency.AgencyName;
                            }
                            else
                            {
                                Agencyname = Agencyname + "," + objSubAgency.AgencyName;
                            }
                        }
                        dataQuery[cntr] = new { hdata.TripTypeRuleId, hdata.TripType, hdata.IsActive, hdata.AppliedTo_Type, AppliedTo_List = Agencyname };
                    }
                    else
                        dataQuery[cntr] = new { hdata.TripTypeRuleId, hdata.TripType, hdata.IsActive, hdata.AppliedTo_Type, AppliedTo_List = Agencyname };

                    cntr++;
                }
                var jsonData = new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    PageIndex = grid.PageIndex,
                    TotalRecords = totalRecords,
                    NewData = dataQuery.Select(host => new
                    {
                        host.TripTypeRuleId,
                        host.TripType,
                        host.IsActive,
                        host.AppliedTo_Type,
                        host.AppliedTo_List
                    }).ToArray()
                };

                return new JsonResult(jsonData);
            }
        }

        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities db = new STPEntities())
            {
                var data = db.vw_TripType.Select(Servicerule => new
                {
                    Servicerule.TripTypeRuleId,
                    Servicerule.TripType,
                    Servicerule.IsActive,
                    Servicerule.AllowLPO,
                    Servicerule.AllowDirectIssue,
                    Servicerule.CorporateId,
                    Servicerule.CorporateName,
                    Servicerule.ReportingToName
                });

                // A missing role is treated as an empty string, and the comparison is
                // case-insensitive through ToUpper, so "crc" also matches.
                if (((HttpContextHelper.Current.Session.GetString(En_Session.UserRole.ToString())) == null ? "" : HttpContextHelper.Current.Session.GetString(En_Session.UserRole.ToString()).ToString()).ToUpper() == "CRC")
                {
                    // Convert.ToInt32 turns a missing user id into 0.
                    int UserId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()));
                    List<int> lstCorp = db.Corporate_User_Link.Where(u => u.UserId == UserId).Select(c => c.CorporateId).ToList();
                    // For this role, only rules whose corporate is linked to the current user in
                    // Corporate_User_Link remain visible.
                    data = data.Where(c => lstCorp.Contains((int)c.CorporateId)).AsQueryable();

                }

                int totalRecords;
                // totalRecords comes back through the out parameter and is used for the page
                // count, while applicationEntryGrid holds the rows that are returned.
                var applicationEntryGrid = data.GridCommonSettings(grid, out totalRecords);

                var jsonData = new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    PageIndex = grid.PageIndex,
                    TotalRecords = totalRecords,
                    NewData = applicationEntryGrid.Select(host => new
                    {
                        host.TripTypeRuleId,
                        host.TripType,
                        host.IsActive,
                        host.AllowDirectIssue,
                        host.AllowLPO,
                        host.CorporateName,
                        host.ReportingToName
                    }).ToArray()
                };

                return new JsonResult(jsonData);
            }
        }

        public static void ChangeServiceRuleActivation(bool Status, int ServiceRuleId)
        {

            using (STPEntities db = new STPEntities())
            {
                // true sets IsActive to 1 and false sets it to 0 for the single rule id.
                if (Status)
                {
                    db.ExecuteStoreCommand("update TripType_ServiceRule set IsActive=1 where TripTypeRuleId='" + ServiceRuleId.ToString() + "'");
                }
                else
                {
                    db.ExecuteStoreCommand("update TripType_ServiceRule set IsActive=0 where TripTypeRuleId='" + ServiceRuleId.ToString() + "'");
                }
                // This method adds no tracked entities, so SaveChanges here commits nothing of its
                // own; the update is done by the store command.
                db.SaveChanges();
            }
        }

        public static void Insert(TripType_ServiceRule objTripType_ServiceRule)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    db.TripType_ServiceRule.Add(objTripType_ServiceRule);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                // Callers receive a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }

        public static void Update(TripType_ServiceRule objServiceRule)
        {
            using (STPEntities db = new STPEntities())
            {
                // FetchById loads the row in its own context, which is already disposed, so the
                // row arrives untracked and has to be attached here; if the id is unknown, the
                // null makes Attach throw.
                TripType_ServiceRule objUpdateedServiceRule = FetchById(objServiceRule.TripTypeRuleId);
                db.TripType_ServiceRule.Attach(objUpdateedServiceRule);
                // Only these seven fields are copied from the input, so fields such as
                // AppliedTo_Type and AppliedTo_List keep their stored values.
                objUpdateedServiceRule.IsActive = objServiceRule.IsActive;
                objUpdateedServiceRule.TripType = objServiceRule.TripType;
                objUpdateedServiceRule.AllowDirectIssue = objServiceRule.AllowDirectIssue;
                objUpdateedServiceRule.AllowLPO = objServiceRule.AllowLPO;
                objUpdateedServiceRule.CorporateId = objServiceRule.CorporateId;
                objUpdateedServiceRule.ReportingTo = objServiceRule.ReportingTo;
                objUpdateedServiceRule.ApprovalProcessId = objServiceRule.ApprovalProcessId;
                // Update marks the attached entity as modified, so SaveChanges writes its
                // properties back to the row.
                db.TripType_ServiceRule.Update(objUpdateedServiceRule);
                db.SaveChanges();
            }
        }

        public static void Delete(int FilterRuleId)
        {
            TripType_ServiceRule objServiceRule = FetchById(FilterRuleId);
            // An unknown id is ignored without error.
            if (objServiceRule != null)
            {

                using (STPEntities db = new STPEntities())
                {
                    // The row was loaded in another context, so it is attached to this one before
                    // Remove can mark it for deletion.
                    db.TripType_ServiceRule.Attach(objServiceRule);
                    db.TripType_ServiceRule.Remove(objServiceRule);
                    db.SaveChanges();
                }
            }
        }

    }
}
