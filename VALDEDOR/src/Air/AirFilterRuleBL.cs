/*
 * Static data access for air filter rules and their rule types. Each method opens and disposes its
 * own STPEntities context, so entities handed between methods (as in Update and Delete) come back
 * detached and are attached to the new context before saving. Reads come either from a stored
 * procedure or from LINQ over the Air_FilterRule and Air_FilterRuleTypes tables. The grid method
 * and the duplicate check both map a rule's FilterRuleTypeId to an En_Air_FilterRuleTypes name,
 * using that name to decide which column carries the rule's target codes.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using TalviNex;
using MELTAFEN.Data;
using MELTAFEN.Models;

using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;


namespace VALDEDOR.Air
{
    public static class AirFilterRuleBL
    {

        #region FILTER RULE
        /// <summary>
        /// Runs the stored procedure synchronously by blocking on Result. Any failure, including an
        /// AggregateException from the task, is swallowed and null is returned, so callers must
        /// tell null (error) apart from an empty list (no rules).
        /// </summary>
        public static List<GetFilteredAirlineRulesResult> FetchAirFilterRules(string ApplyToType, int ApplyToId)
        {
            List<GetFilteredAirlineRulesResult> ObjAirFilterRule = new List<GetFilteredAirlineRulesResult>();

            try
            {
                using (STPEntities ObjEntites = new STPEntities())
                {
                    ObjAirFilterRule = ObjEntites.Procedures
            .GetFilteredAirlineRulesAsync(
            ApplyToType, ApplyToId)
            .Result;

                }
            }
            catch
            {
                ObjAirFilterRule = null;
            }

            return ObjAirFilterRule;
        }
        /// <summary>
        /// Returns null when no row has this id and throws if more than one does. The context is
        /// disposed before returning, so the entity comes back detached.
        /// </summary>
        public static Air_FilterRule FetchAirFilterRuleById(int FilterRuleId)
        {
            using (STPEntities ObjEntites = new STPEntities())
            {
                return ObjEntites.Air_FilterRule.Where(f => f.FilterRuleId == FilterRuleId).SingleOrDefault();
            }
        }

        /// <summary>
        /// Before querying rules, looks up the id of each of the seven rule-type rows by name; if
        /// any of those rows is missing, SingleOrDefault yields null and reading FilterRuleTypeId
        /// throws.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities ObjEntities = new STPEntities())
            {

                var strAirlines = En_Air_FilterRuleTypes.Airlines.ToString();
                var AirlineTypeid = ObjEntities.Air_FilterRuleTypes.Where(c => c.FilterRuleName == strAirlines).SingleOrDefault().FilterRuleTypeId;


                var strAirport = En_Air_FilterRuleTypes.Airports.ToString();
                var AirportTypeid = ObjEntities.Air_FilterRuleTypes.Where(c => c.FilterRuleName == strAirport).SingleOrDefault().FilterRuleTypeId;

                var strCountry = En_Air_FilterRuleTypes.Country.ToString();
                var CountryTypeid = ObjEntities.Air_FilterRuleTypes.Where(c => c.FilterRuleName == strCountry).SingleOrDefault().FilterRuleTypeId;

                var strCity = En_Air_FilterRuleTypes.Cities.ToString();
                var CityTypeid = ObjEntities.Air_FilterRuleTypes.Where(c => c.FilterRuleName == strCity).SingleOrDefault().FilterRuleTypeId;

                var strMandatoryAirport = En_Air_FilterRuleTypes.MandateAirports.ToString();
                var MandatoryAirportTypeid = ObjEntities.Air_FilterRuleTypes.Where(c => c.FilterRuleName == strMandatoryAirport).SingleOrDefault().FilterRuleTypeId;

                var strMandatoryCity = En_Air_FilterRuleTypes.MandateCities.ToString();
                var MandatoryCityTypeid = ObjEntities.Air_FilterRuleTypes.Where(c => c.FilterRuleName == strMandatoryCity).SingleOrDefault().FilterRuleTypeId;

                var strMandatoryFromCity = En_Air_FilterRuleTypes.MandateFromCities.ToString();
                var MandatoryFromCityTypeid = ObjEntities.Air_FilterRuleTypes.Where(c => c.FilterRuleName == strMandatoryFromCity).SingleOrDefault().FilterRuleTypeId;

                // Inner join, so a rule whose FilterRuleTypeId has no matching type row is left
                // out of the grid. RuleTo chooses a list column by comparing the rule's type id
                // with the ids looked up above, and is null for any other type. GridCommonSettings
                // applies the grid's paging and sorting and reports the unpaged row count in
                // total.
                var items = ObjEntities.Air_FilterRule.Join(ObjEntities.Air_FilterRuleTypes,
                Filterrule => Filterrule.FilterRuleTypeId,
                Filterruletype => Filterruletype.FilterRuleTypeId,
                (Filterrule, Filterruletype) => new
                {
                    FilterRuleId = Filterrule.FilterRuleId,
                    FilterRuleName = Filterruletype.FilterRuleName,
                    IsInclude = Filterrule.IsRuleInclude,
                    IsActive = Filterrule.IsActive,
                    Remark = Filterrule.Remark,
                    RuleTo = Filterrule.FilterRuleTypeId == AirlineTypeid ? Filterrule.AirlineList :
                             Filterrule.FilterRuleTypeId == CountryTypeid ? Filterrule.CountryList :
                             Filterrule.FilterRuleTypeId == CityTypeid ? Filterrule.CountryList :
                             Filterrule.FilterRuleTypeId == AirportTypeid ? Filterrule.CountryList :
                             Filterrule.FilterRuleTypeId == MandatoryAirportTypeid ? Filterrule.CountryList :
                             Filterrule.FilterRuleTypeId == MandatoryCityTypeid ? Filterrule.CountryList :
                             Filterrule.FilterRuleTypeId == MandatoryFromCityTypeid ? Filterrule.CountryList : null
                }).GridCommonSettings(grid, out int total);

                // The result has the shape a jqGrid-style client expects: total is a page count,
                // records is a row count. For example 45 rules with PageSize 20 give total =
                // ceil(2.25) = 3.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)total / grid.PageSize),
                    pageIndex = grid.PageIndex,
                    records = total,
                    rows = items.Select(host => new
                    {
                        FilterRuleId = host.FilterRuleId,
                        FilterRuleName = host.FilterRuleName,
                        IsInclude = host.IsInclude,
                        IsActive = host.IsActive,
                        RuleTo = host.RuleTo,
                        Remark = host.Remark
                    }).ToArray()
                });
            }
        }
        /// <summary>
        /// Reports whether saving this rule would clash with another rule of the same type. A
        /// FilterRuleId above zero means an existing rule is being edited, so that row is left out
        /// of the search; zero or less means a new rule. Throws if RuleTypeId matches no type row.
        /// </summary>
        public static bool IsExistAirFilterRule(int FilterRuleId, int RuleTypeId, string RuleCode)
        {
            using (STPEntities ObjEntities = new STPEntities())
            {
                IQueryable<Air_FilterRule> EntityQuery = ObjEntities.Air_FilterRule.Select(o => o);
                string strfilter = FetchAirFilterRulesTypesbyId(RuleTypeId).FilterRuleName;

                // Country rules: any other rule of this type counts as a clash whatever RuleCode
                // is, so at most one country rule can exist.
                if (strfilter == En_Air_FilterRuleTypes.Country.ToString())
                {
                    if (FilterRuleId > 0)
                    {
                        EntityQuery = ObjEntities.Air_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId && o.FilterRuleId != FilterRuleId);
                    }
                    else
                    {
                        EntityQuery = ObjEntities.Air_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId);
                    }

                    if (EntityQuery.Count() > 0)
                    { return true; }
                    else
                    { return false; }
                }
                else if (strfilter == En_Air_FilterRuleTypes.Cities.ToString() ||
                    strfilter == En_Air_FilterRuleTypes.Airports.ToString() ||
                    strfilter == En_Air_FilterRuleTypes.MandateAirports.ToString() ||
                    strfilter == En_Air_FilterRuleTypes.MandateCities.ToString() ||
                    strfilter == En_Air_FilterRuleTypes.MandateFromCities.ToString()
                    )
                {
                    if (FilterRuleId > 0)
                    {
                        EntityQuery = ObjEntities.Air_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId && o.CountryList == RuleCode && o.FilterRuleId != FilterRuleId);
                    }
                    else
                    {
                        EntityQuery = ObjEntities.Air_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId && o.CountryList == RuleCode);
                    }

                    if (EntityQuery.Count() > 0)
                    { return true; }
                    else
                    { return false; }
                }
                else if (strfilter == En_Air_FilterRuleTypes.Airlines.ToString())
                {
                    if (FilterRuleId > 0)
                    {
                        EntityQuery = ObjEntities.Air_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId && o.FilterRuleId != FilterRuleId && o.Supplier == RuleCode);
                    }
                    else
                    {
                        EntityQuery = ObjEntities.Air_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId && o.Supplier == RuleCode);
                    }
                    if (EntityQuery.Count() > 0)
                    { return true; }
                    else
                    { return false; }
                }





                // Reached only for a type name outside the listed ones, and such rules are never
                // reported as duplicates.
                return false;
            }
        }
        /// <summary>
        /// Adds the rule as a new row; whatever values the caller set on the entity are saved as
        /// they stand.
        /// </summary>
        public static void Insert(Air_FilterRule objAirFilterRule)
        {
            using (STPEntities ObjEntities = new STPEntities())
            {
                ObjEntities.Air_FilterRule.Add(objAirFilterRule);
                ObjEntities.SaveChanges();
            }
        }
        /// <summary>
        /// Loads the current row through FetchAirFilterRuleById, which uses its own context, then
        /// attaches it here and copies the editable fields over. Columns not copied below keep
        /// their stored values. If no row has the given id, Attach receives null and the update
        /// fails.
        /// </summary>
        public static void Update(Air_FilterRule objAirFilterRule)
        {
            using (STPEntities ObjEntities = new STPEntities())
            {
                Air_FilterRule ObjFilterRule = FetchAirFilterRuleById(objAirFilterRule.FilterRuleId);
                ObjEntities.Air_FilterRule.Attach(ObjFilterRule);
                ObjFilterRule.FilterRuleTypeId = objAirFilterRule.FilterRuleTypeId;
                ObjFilterRule.IsActive = objAirFilterRule.IsActive;
                ObjFilterRule.IsRuleInclude = objAirFilterRule.IsRuleInclude;
                ObjFilterRule.CountryList = objAirFilterRule.CountryList;
                ObjFilterRule.CityList = objAirFilterRule.CityList;
                ObjFilterRule.MandatoryCityList = objAirFilterRule.MandatoryCityList;
                ObjFilterRule.MandatoryFromCityList = objAirFilterRule.MandatoryFromCityList;
                ObjFilterRule.AirportList = objAirFilterRule.AirportList;
                ObjFilterRule.MandatoryAirportList = objAirFilterRule.MandatoryAirportList;
                ObjFilterRule.AirlineList = objAirFilterRule.AirlineList;
                ObjFilterRule.Supplier = objAirFilterRule.Supplier;
                ObjFilterRule.CustomerGroupID = objAirFilterRule.CustomerGroupID;
                ObjFilterRule.AppliedTo_Type = objAirFilterRule.AppliedTo_Type;
                ObjFilterRule.Remark = objAirFilterRule.Remark;
                ObjEntities.Air_FilterRule.Update(ObjFilterRule);
                ObjEntities.SaveChanges();
            }
        }
        /// <summary>
        /// Flips one flag with a raw SQL update. Status true with Active or Include sets IsActive
        /// or IsRuleInclude to 1; Status false with Active or Exclude sets it to 0. Other pairs,
        /// such as true with Exclude or false with Include, send no SQL. SaveChanges runs either
        /// way but has no tracked entity changes from this method.
        /// </summary>
        public static void ChangeAirFilterRuleActivation_Includeaction(En_Air_FilterRuleStatus OperationStatus, bool Status, int FilterRuleId)
        {
            using (STPEntities ObjEntities = new STPEntities())
            {
                if (Status)
                {
                    if (OperationStatus == En_Air_FilterRuleStatus.Active)
                    {
                        ObjEntities.ExecuteStoreCommand("update Air_FilterRule set IsActive=1 where FilterRuleId='" + FilterRuleId.ToString() + "'");
                    }
                    else if (OperationStatus == En_Air_FilterRuleStatus.Include)
                    {
                        ObjEntities.ExecuteStoreCommand("update Air_FilterRule set IsRuleInclude=1 where FilterRuleId='" + FilterRuleId.ToString() + "'");
                    }
                }
                else
                {
                    if (OperationStatus == En_Air_FilterRuleStatus.Active)
                    {
                        ObjEntities.ExecuteStoreCommand("update Air_FilterRule set IsActive=0 where FilterRuleId='" + FilterRuleId.ToString() + "'");
                    }
                    else if (OperationStatus == En_Air_FilterRuleStatus.Exclude)
                    {
                        ObjEntities.ExecuteStoreCommand("update Air_FilterRule set IsRuleInclude=0 where FilterRuleId='" + FilterRuleId.ToString() + "'");
                    }
                }
                ObjEntities.SaveChanges();
            }
        }



        /// <summary>
        /// Does nothing when the id matches no row. Otherwise the row loaded in
        /// FetchAirFilterRuleById's context is attached to a fresh context so it can be removed and
        /// deleted.
        /// </summary>
        public static void Delete(int FilterRuleId)
        {

            Air_FilterRule ObjFilterRule = FetchAirFilterRuleById(FilterRuleId);
            if (ObjFilterRule != null)
            {
                using (STPEntities ObjEntities = new STPEntities())
                {
                    ObjEntities.Air_FilterRule.Attach(ObjFilterRule);
                    ObjEntities.Air_FilterRule.Remove(ObjFilterRule);
                    ObjEntities.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns null when no type has this name and throws when more than one does.
        /// </summary>
        public static Air_FilterRuleTypes FetchAirFilterRulesTypesbyName(string RuleTypeName)
        {
            using (STPEntities ObjEntities = new STPEntities())
            {
                return ObjEntities.Air_FilterRuleTypes.Where(c => c.FilterRuleName == RuleTypeName).SingleOrDefault();
            }
        }

        /// <summary>
        /// IsExistAirFilterRule depends on this: a null result there leads to a
        /// NullReferenceException.
        /// </summary>
        public static Air_FilterRuleTypes FetchAirFilterRulesTypesbyId(int id)
        {
            using (STPEntities ObjEntities = new STPEntities())
            {
                return ObjEntities.Air_FilterRuleTypes.Where(c => c.FilterRuleTypeId == id).SingleOrDefault();
            }
        }

        /// <summary>
        /// Returns every rule type sorted by FilterRuleName, as a list built before the context is
        /// disposed.
        /// </summary>
        public static List<Air_FilterRuleTypes> FetchAirFilterRulesTypes()
        {
            using (STPEntities ObjEntities = new STPEntities())
            {
                return ObjEntities.Air_FilterRuleTypes.OrderBy(c => c.FilterRuleName).ToList();
            }
        }
        #endregion
    }

}
