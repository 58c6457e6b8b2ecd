/*
 * Manages cost centre records in CostMaster: a paged grid listing, lookups by id, insert, update,
 * delete, an activation toggle and term-based search lists. Every method opens its own STPEntities
 * context. Delete and Update first load the row through FetchById, which uses a separate context,
 * then attach it to their own. The grid listing is limited to the session language and, for CRC
 * corporate users, to the corporates linked to that user.
 */
#nullable disable
#region "Namespace"

using System;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using STPSessionHelper;
using TalviNex;
using ZentaVik;
using Microsoft.Extensions.Primitives;

#endregion

namespace VALDEDOR.CostCenter
{
    #region "CostCentre BL"

    public class CostCentreBL
    {


        public static JsonResult FetchGridDatanew(GridSettings grid)
        {
            int _langId = CommonBL.GetLanguageId();
            using (STPEntities context = new STPEntities())
            {
                // Inner join: a cost centre whose corporate has no row in the current language
                // does not appear in the grid.
                var lstCost = context.CostMaster.Join(context.vw_Corporate,
                                        cost => cost.CorporateID,
                                        corpo => corpo.CorporateId,
                                        (cost, corpo) => new { cost, corpo }).Where(h => h.corpo.LanguageId == _langId)
                .Select(host => new
                {                    
                    CostCentreID = host.cost.Id,
                    CorporateID = host.corpo.CorporateId,
                    host.corpo.CompanyName,
                    host.cost.CostCentre,
                    host.cost.IsActive
                });

                // A missing session value is treated as an empty string. Because of ToUpper, "crc"
                // matches as well.
                if ((HttpContextHelper.Current.Session.GetString(En_Session.CorporateType.ToString()) == null ? "" : HttpContextHelper.Current.Session.GetString(En_Session.CorporateType.ToString()).ToString()).ToUpper() == "CRC")
                {
                    int UserId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateUserId.ToString()));
                    // The corporate ids linked to the session's corporate user are loaded into
                    // memory, and the query is then limited to cost centres of those corporates.
                    List<int> lstCorp = context.Corporate_User_Link.Where(u => u.UserId == UserId).Select(c => c.CorporateId).ToList();
                    lstCost = lstCost.AsQueryable().Where(c => lstCorp.Contains((int)c.CorporateID));
                }

                int count;
                // The grid helper receives the composed query and the grid settings, returns the
                // rows to show and puts the total row count in count.
                var thisIsTheResult = TalviNex.LinqExtensions.GridCommonSettings(lstCost, grid, out count);
                // TotalPages rounds up: 45 rows with PageSize 10 gives 4.5, so 5 pages.
                // CorporateID is left out of each returned item.
                return new JsonResult(new { TotalPages = (int)Math.Ceiling((double)count / grid.PageSize), CurrentPage = grid.PageIndex, Items = count, Users = thisIsTheResult.Select(host => new { CostCentreID = host.CostCentreID, CompanyName = host.CompanyName, CostCentre = host.CostCentre, IsActive = host.IsActive }).ToArray() });
            }
        }

        public static CostMaster FetchById(int ID)
        {
            using (STPEntities context = new STPEntities())
            {
                // SingleOrDefault returns null when no row has this Id and throws if more than one
                // does.
                return context.CostMaster.Where(c => c.Id == ID).SingleOrDefault();
            }
        }

        public static void Delete(int ID)
        {
            // The row comes from another context, so it must be attached before Remove can delete
            // it. Nothing happens when the Id is not found.
            CostMaster objSR = FetchById(ID);
            if (objSR != null)
            {
                using (STPEntities context = new STPEntities())
                {
                    context.CostMaster.Attach(objSR);
                    context.CostMaster.Remove(objSR);
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Status true sets IsActive to 1, false sets it to 0; the Id is the CostMaster row id.
        /// </summary>
        public static void ChangeCostActivation(bool Status, int ServiceRuleId)
        {
            using (STPEntities context = new STPEntities())
            {
                if (Status)
                {
                    context.ExecuteStoreCommand("update CostMaster set IsActive=1 where Id='" + ServiceRuleId.ToString() + "'");
                }
                else
                {
                    context.ExecuteStoreCommand("update CostMaster set IsActive=0 where Id='" + ServiceRuleId.ToString() + "'");
                }
                context.SaveChanges();
            }
        }

        public static void Insert(CostMaster objCostMaster)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    context.CostMaster.Add(objCostMaster);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                // Only the message is carried over; the original exception type and inner details
                // are not.
                throw new Exception(ex.Message);
            }
        }

        public static void Update(CostMaster objServiceRule)
        {
            using (STPEntities context = new STPEntities())
            {
                // The Id must exist: the loaded row is attached, and only CorporateID, CostCentre
                // and IsActive are copied from the argument.
                CostMaster objSR = FetchById(objServiceRule.Id);
                context.CostMaster.Attach(objSR);
                objSR.CorporateID = objServiceRule.CorporateID;
                objSR.CostCentre = objServiceRule.CostCentre;
                objSR.IsActive = objServiceRule.IsActive;
                context.CostMaster.Update(objSR);
                context.SaveChanges();
            }                              
        }

        public static JsonResult FetchCostCentreName(string term, int corpId)
        {
            using (STPEntities context = new STPEntities())
            {
                int conid = Convert.ToInt32(corpId);

                // Active cost centres of the corporate whose name contains term, each formatted as
                // name, dash, id; for example a centre "Sales" with Id 12 becomes "Sales-12".
                var query = context.CostMaster.Where(cost => cost.CostCentre.Contains(term) && cost.CorporateID == corpId && cost.IsActive == true).Select(cost => cost.CostCentre + "-" + Convert.ToString((double)cost.Id).Replace(" ", "").Trim()).ToList();
                return new JsonResult(query);
            }
        }

        public static JsonResult FetchCostCentreNameonly(string term, int corpId)
        {
            using (STPEntities context = new STPEntities())
            {
                int conid = Convert.ToInt32(corpId);

                // Same filter as FetchCostCentreName, but returns the bare names without ids.
                var query = context.CostMaster.Where(cost => cost.CostCentre.Contains(term) && cost.CorporateID == corpId && cost.IsActive == true).Select(cost => cost.CostCentre ).ToList();
                return new JsonResult(query);
            }
        }
        public static JsonResult FetchCostCentreList(string term, int corpId)
        {
            using (STPEntities context = new STPEntities())
            {
                int conid = Convert.ToInt32(corpId);

                // Same filter again, returning the full CostMaster entities.
                var query = context.CostMaster.Where(c => c.CostCentre.Contains(term) && c.CorporateID == corpId && c.IsActive == true).ToList();
                return new JsonResult(query);
            }
        }

        /// <summary>
        /// Returns "" for id 0 or on any exception, and null when no row has that id.
        /// </summary>
        public static string GetCostCenterById_Name(int CostId)
        {
            try
            {
                if (CostId != 0)
                {
                    using (STPEntities context = new STPEntities())
                    {
                        string data = context.CostMaster.Where(c => c.Id == CostId).Select(c => c.CostCentre).FirstOrDefault();
                        return data;
                    }
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns null for id 0, for an unknown id, or when the query throws.
        /// </summary>
        public static CostMaster GetCostCenterById(int CostId)
        {
            try
            {
                if (CostId != 0)
                {
                    using (STPEntities context = new STPEntities())
                    {
                        var data = context.CostMaster.Where(c => c.Id == CostId).FirstOrDefault();
                        return data;
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

       


    }

    #endregion
}
