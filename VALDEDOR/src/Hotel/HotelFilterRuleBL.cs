/*
 * Reads and writes hotel filter rules and their rule types, opening a new STPEntities context in
 * each method so no tracked state is shared between calls. FetchGridData joins every rule to its
 * type and returns a paged JSON grid, showing for each row the list column that matches the rule's
 * type. Insert, Update, Delete and the flag toggle change rows, and IsExistHotelFilterRule checks
 * for duplicates before a save. Update and Delete first load the row through
 * FetchHotelFilterRuleById in a separate context, then attach it to their own context before
 * changing it.
 */
using Newtonsoft.Json;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Mvc;
namespace VALDEDOR.Hotel
{
    public class HotelFilterRuleBL
    {

        /// <summary>
        /// Returns the type whose FilterRuleTypeId equals id, or null when none matches;
        /// SingleOrDefault throws if more than one row matches.
        /// </summary>
        public static Hotel_FilterRuleTypes FetchHotelFilterRulesTypesbyId(int id)
        {
            using (STPEntities obj_context = new STPEntities())
            {
                return obj_context.Hotel_FilterRuleTypes.Where(o => o.FilterRuleTypeId == id).SingleOrDefault();
            }
        }

        /// <summary>
        /// The sorted list is materialised with ToList before the context is disposed, so callers
        /// can enumerate it freely.
        /// </summary>
        public static List<Hotel_FilterRuleTypes> FetchHotelFilterRulesTypes()
        {
            using (STPEntities obj_context = new STPEntities())
            {
                return obj_context.Hotel_FilterRuleTypes.OrderBy(o => o.FilterRuleName).ToList();
            }
        }
        /// <summary>
        /// Like the type lookup above, this yields null for an unknown id. Update and Delete depend
        /// on it to load the row they then attach.
        /// </summary>
        public static Hotel_FilterRule FetchHotelFilterRuleById(int FilterRuleId)
        {

            using (STPEntities obj_context = new STPEntities())
            {
                return obj_context.Hotel_FilterRule.Where(o => o.FilterRuleId == FilterRuleId).SingleOrDefault();
            }
        }

        public static JsonResult FetchGridData(GridSettings grid)
        {
            int totalRecords;
            using (STPEntities obj_context = new STPEntities())
            {
                // The type ids are resolved by name from the enum values, so the query below can
                // pick a list column per row without hard-coded ids.
                string strCity = En_Hotel_FilterRuleTypes.City.ToString();
                int CityTypeid = obj_context.Hotel_FilterRuleTypes.Where(c => c.FilterRuleName == strCity).FirstOrDefault().FilterRuleTypeId;
                string strCountry = En_Hotel_FilterRuleTypes.Country.ToString();
                int CountryTypeid = obj_context.Hotel_FilterRuleTypes.Where(c => c.FilterRuleName == strCountry).FirstOrDefault().FilterRuleTypeId;
                string strMandatoryCity = En_Hotel_FilterRuleTypes.MandatoryCity.ToString();
                int MandatoryCityTypeid = obj_context.Hotel_FilterRuleTypes.Where(c => c.FilterRuleName == strMandatoryCity).FirstOrDefault().FilterRuleTypeId;
                string strHotelChain = En_HotelAttributes.HotelChain.ToString();
                int HotelChainid = obj_context.Hotel_FilterRuleTypes.Where(c => c.FilterRuleName == strHotelChain).FirstOrDefault().FilterRuleTypeId;
                // RuleTo shows the list column that belongs to the rule's type. A rule whose type
                // id equals CityTypeid shows CityList, and one of HotelChainid shows
                // HotelChainList. Any other type, such as Airport, gets null. GridCommonSettings
                // receives the grid settings and reports totalRecords, and the later Select
                // reshapes the materialised rows in memory.
                var dt = (from Filterrule in obj_context.Hotel_FilterRule
                          join Filterruletype in obj_context.Hotel_FilterRuleTypes on Filterrule.FilterRuleTypeId equals Filterruletype.FilterRuleTypeId
                          select new { Filterrule.FilterRuleId, Filterruletype.FilterRuleName, IsInclude = Filterrule.IsRuleInclude, Filterrule.IsActive, RuleTo = (Filterrule.FilterRuleTypeId == CountryTypeid ? Filterrule.CountryList : ((Filterrule.FilterRuleTypeId == CityTypeid ? Filterrule.CityList : (Filterrule.FilterRuleTypeId == MandatoryCityTypeid ? Filterrule.MandatoryCityList : (Filterrule.FilterRuleTypeId == HotelChainid ? Filterrule.HotelChainList : null))))) }).GridCommonSettings(grid, out totalRecords).ToArray()
                          .Select(host => new
                          {
                              host.FilterRuleId,
                              host.FilterRuleName,
                              host.IsInclude,
                              host.IsActive,
                              host.RuleTo

                          });

                // total is the page count, rounded up. For example, 45 records with PageSize 20
                // gives 45 / 20 = 2.25, which becomes 3 pages.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = dt.ToArray()
                });
            }
        }
        /// <summary>
        /// Only four combinations issue an update: Activation or Include when Status is true, and
        /// Activation or Exclude when Status is false. Any other pairing, such as Include with
        /// Status false, leaves the row unchanged.
        /// </summary>
        public static void ChangeAirFilterRuleActivation_Includeaction(En_Hotel_FilterRuleStatus OperationStatus, bool Status, int FilterRuleId)
        {
            using (STPEntities obj_context = new STPEntities())
            {
                if (Status == true)
                {
                    if (OperationStatus == En_Hotel_FilterRuleStatus.Activation)
                    {
                        obj_context.ExecuteStoreCommand("update Hotel_FilterRule set IsActive=1 where FilterRuleId='" + FilterRuleId + "'");
                    }
                    else if (OperationStatus == En_Hotel_FilterRuleStatus.Include)
                    {
                        obj_context.ExecuteStoreCommand("update Hotel_FilterRule set IsRuleInclude=1 where FilterRuleId='" + FilterRuleId + "'");
                    }
                }
                else
                {
                    if (OperationStatus == En_Hotel_FilterRuleStatus.Activation)
                    {
                        obj_context.ExecuteStoreCommand("update Hotel_FilterRule set IsActive=0 where FilterRuleId='" + FilterRuleId + "'");
                    }
                    else if (OperationStatus == En_Hotel_FilterRuleStatus.Exclude)
                    {
                        obj_context.ExecuteStoreCommand("update Hotel_FilterRule set IsRuleInclude=0 where FilterRuleId='" + FilterRuleId + "'");
                    }
                }
                // SaveChanges runs after the statement. Nothing is tracked for the update itself,
                // since it is passed as text to ExecuteStoreCommand.
                obj_context.SaveChanges();
            }
        }
        public static void Insert(Hotel_FilterRule objAirFilterRule)
        {
            using (STPEntities obj_context = new STPEntities())
            {
                // The entity is added as passed in. Its fields are not checked here, so callers
                // are expected to run IsExistHotelFilterRule first.
                obj_context.Hotel_FilterRule.Add(objAirFilterRule);
                obj_context.SaveChanges();
            }
        }
        /// <summary>
        /// Copies the editable fields onto the stored row and saves them.
        /// </summary>
        public static void Update(Hotel_FilterRule objFilterRule)
        {
            using (STPEntities obj_context = new STPEntities())
            {
                // The row is loaded in another context, so it must be attached here before its
                // field changes can be tracked and saved.
                Hotel_FilterRule objupdatefilter = FetchHotelFilterRuleById(objFilterRule.FilterRuleId);
                obj_context.Hotel_FilterRule.Attach(objupdatefilter);
                // AirportList and MandatoryAirportList are copied as well, even though the grid
                // never shows them in RuleTo.
                objupdatefilter.FilterRuleTypeId = objFilterRule.FilterRuleTypeId;
                objupdatefilter.IsActive = objFilterRule.IsActive;
                objupdatefilter.IsRuleInclude = objFilterRule.IsRuleInclude;
                objupdatefilter.CountryList = objFilterRule.CountryList;
                objupdatefilter.CityList = objFilterRule.CityList;
                objupdatefilter.MandatoryCityList = objFilterRule.MandatoryCityList;
                objupdatefilter.AirportList = objFilterRule.AirportList;
                objupdatefilter.MandatoryAirportList = objFilterRule.MandatoryAirportList;
                objupdatefilter.HotelChainList = objFilterRule.HotelChainList;
                // The entity is marked as updated, so all of its columns are written when
                // SaveChanges runs.
                obj_context.Hotel_FilterRule.Update(objupdatefilter);
                obj_context.SaveChanges();
            }
        }
        public static void Delete(int FilterRuleId)
        {
            // The row is loaded before a context is opened. When no rule has this id, nothing is
            // attached and nothing is deleted.
            Hotel_FilterRule objfilterdelete = FetchHotelFilterRuleById(FilterRuleId);
            if (objfilterdelete != null)
            {
                using (STPEntities obj_context = new STPEntities())
                {
                    obj_context.Hotel_FilterRule.Attach(objfilterdelete);
                    obj_context.Hotel_FilterRule.Remove(objfilterdelete);
                    obj_context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns true when a conflicting rule already exists. FilterRuleId greater than zero
        /// means an existing rule is being edited, so that rule itself is left out of the check.
        /// </summary>
        public static bool IsExistHotelFilterRule(int FilterRuleId, int RuleTypeId, string RuleCode)
        {

            using (STPEntities obj_context = new STPEntities())
            {
                IQueryable<Hotel_FilterRule> query = obj_context.Hotel_FilterRule.Select(o => o);
                // The type's name decides which duplicate rule applies.
                string RuleName = FetchHotelFilterRulesTypesbyId(RuleTypeId).FilterRuleName;

                if (RuleName == En_Hotel_FilterRuleTypes.Country.ToString())
                {
                    if (FilterRuleId > 0)
                    {
                        // For Country, any other rule of the same type counts as a duplicate, and
                        // RuleCode is ignored. So only one Country rule can exist.
                        query = obj_context.Hotel_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId && o.FilterRuleId != FilterRuleId);
                    }
                    else
                    {
                        query = obj_context.Hotel_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId);
                    }
                    if (query.Count() > 0)
                        return true;
                    else
                        return false;
                }
                else if (RuleName == En_Hotel_FilterRuleTypes.City.ToString() || RuleName == En_Hotel_FilterRuleTypes.Airport.ToString() || RuleName == En_Hotel_FilterRuleTypes.MandatoryAirport.ToString() || RuleName == En_Hotel_FilterRuleTypes.MandatoryCity.ToString())
                {
                    if (FilterRuleId > 0)
                    {
                        // For City, Airport, MandatoryAirport and MandatoryCity, a duplicate is a
                        // rule of the same type whose CountryList equals RuleCode exactly. For
                        // example, a second City rule with the same RuleCode would return true.
                        query = obj_context.Hotel_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId && o.CountryList == RuleCode && o.FilterRuleId != FilterRuleId);
                    }
                    else
                    {
                        query = obj_context.Hotel_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId && o.CountryList == RuleCode);
                    }
                    if (query.Count() > 0)
                        return true;
                    else
                        return false;
                }
                else
                {
                    // Rule types outside the named cases, HotelChain among them, are never
                    // reported as duplicates.
                    return false;
                }

            }

        }
    }
}
