/*
 * Reads and maintains insurance service-rule rows, and looks up hotel filter-rule types, through
 * the STPEntities context. Each static method opens its own short-lived context, so calls share no
 * state, and an entity returned by one method is detached when another receives it. Update and
 * Delete start from the single-row lookup and reattach that entity to a fresh context before
 * saving. Every change path stamps the modified time, the current user name and the client IP
 * alongside the data change. FetchGridData turns stored-procedure rows into paged JSON for a grid,
 * and IsExistHotelFilterRule checks hotel filter rules for duplicates by rule type.
 */
namespace VALDEDOR.Insurance
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Collections.Generic;
    using TalviNex;
    using MELTAFEN;
    using ZentaVik;
    using STPSessionHelper;
    using MELTAFEN.Data;
    using MELTAFEN.Models;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.EntityFrameworkCore;
    using System.Net.Mail;
    using Microsoft.Extensions.Configuration;

    public class InsMngServiceRuleBL
    {
         
        /// <summary>
        /// Returns only rows whose IsActive equals true, materialized with ToList so the list stays
        /// usable after the context is disposed.
        /// </summary>
        public static List<INS_MNG_ServiceRule> FetchAllActive()
        {
            using (STPEntities _db = new STPEntities())
            {
                return _db.INS_MNG_ServiceRule.Where(c => c.IsActive == true).ToList();

            }
        }

        /// <summary>
        /// SingleOrDefault yields null when no type has this id and throws if more than one row
        /// matches.
        /// </summary>
        public static Hotel_FilterRuleTypes FetchHotelFilterRulesTypesbyId(int id)
        {
            using (STPEntities _db = new STPEntities())
            {
                return _db.Hotel_FilterRuleTypes.Where(c => c.FilterRuleTypeId == id).SingleOrDefault();

            }
        }
        
        /// <summary>
        /// Returns every rule type sorted by FilterRuleName, fully loaded before the context
        /// closes.
        /// </summary>
        public static List<Hotel_FilterRuleTypes> FetchHotelFilterRulesTypes()
        {
            using (STPEntities _db = new STPEntities())
            {
                return _db.Hotel_FilterRuleTypes.OrderBy(c => c.FilterRuleName).ToList();

            }
        }

        /// <summary>
        /// Opens its own context, so the returned rule is not tracked by any context the caller
        /// holds; Update and Delete rely on attaching it afterwards. Returns null when no rule has
        /// the id.
        /// </summary>
        public static INS_MNG_ServiceRule FetchInsMngFilterRuleById(int FilterRuleId)
        {
            using (STPEntities _db = new STPEntities())
            {
                return _db.INS_MNG_ServiceRule.Where(f => f.FilterRuleId == FilterRuleId).SingleOrDefault();
            }
        }

        /// <summary>
        /// The three filters are passed straight to the stored procedure with a null fourth
        /// argument. Any exception makes the method return null rather than a JsonResult, so
        /// callers must allow for a null result.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string ServiceName, string AppliedTo,string CustomerId)
        {
            try
            {
                int totalRecords = 0;
                var BL = new STPEntities();
                // GridCommonSettings applies the grid settings to the projected rows and reports
                // the total row count through totalRecords, which the page count below depends on.
                var query = BL.spGetINS_MNG_ServiceRule(ServiceName, AppliedTo, CustomerId, null).AsQueryable().Select(Filterrule => new
                {
                    Filterrule.FilterRuleId,
                    Filterrule.ServiceType,
                    Filterrule.Provider,
                    Filterrule.SFType,
                    Filterrule.ApplyWay,
                    Filterrule.ApplyTo,
                    Filterrule.Amount,
                    Filterrule.Percentage,
                    Filterrule.ApplyOn,
                    Filterrule.IsRetain,
                    Filterrule.ExecutionSequence,
                    Filterrule.IsActive,
                    Filterrule.CreatedBy,
                    Filterrule.CreatedOn,
                    Filterrule.ModifiedBy,
                    Filterrule.ModifiedOn,
                    Filterrule.CreatedIPAddress,
                    Filterrule.ModifiedIPAddress,
                    Filterrule.Remarks,
                    Filterrule.CustomerGroupID,
                }).GridCommonSettings(grid, out totalRecords);

                // Division is done in double so a partial last page rounds up, for example 45
                // records with PageSize 20 gives 2.25, then 3 pages.
                var totalPages = (int)Math.Ceiling(totalRecords / (double)grid.PageSize);
                               
                // Pages, Page, Records and Rows are the keys the grid reads; Page echoes the
                // requested index rather than recomputing it.
                return new JsonResult(new
                {
                    Pages = totalPages,
                    Page = grid.PageIndex,
                    Records = totalRecords,
                    Rows = (from host in query.ToArray()
                            select new
                            {
                                // Rows are materialized with ToArray so the payload no longer
                                // depends on the query once serialized.
                                host.FilterRuleId,
                                    host.ServiceType,
                                    host.Provider,
                                    host.SFType,
                                    host.ApplyWay,
                                    host.ApplyTo,
                                    host.Amount,
                                    host.Percentage,
                                    host.ApplyOn,
                                    host.IsRetain,
                                    host.ExecutionSequence,
                                    host.IsActive,
                                    host.CreatedBy,
                                    host.CreatedOn,
                                    host.ModifiedBy,
                                    host.ModifiedOn,
                                    host.CreatedIPAddress,
                                    host.ModifiedIPAddress,
                                    host.Remarks,
                                    host.CustomerGroupID,
                            }).ToArray()
                });
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Only the INS_MNG operation status changes anything; for any other status no command runs
        /// and SaveChanges has nothing to write. Status true sets IsActive to 1, false sets it to
        /// 0, and both branches stamp the same audit columns.
        /// </summary>
        public static void ChangeInsMngFilterRuleActivation_Includeaction(En_Hotel_FilterRuleStatus OperationStatus, bool Status, int FilterRuleId)
        {
            // Time, user and IP are captured once before the updates so all audit columns written
            // for this call carry the same values.
            DateTime CurrentDate = DateTime.Now;
            String UserName = HttpContextHelper.Current.User.Identity.Name;
            // The client IP may be null; the updates below fall back to an empty string for it and
            // for the user name.
            String ModifiedIPAddredd = Utility.GetClientIPAddress();
            using (STPEntities _db = new STPEntities())
            {
                if (Status)
                {
                    if (OperationStatus == En_Hotel_FilterRuleStatus.INS_MNG)
                    {
                        // The flag change runs first, then each audit column is set by its own
                        // parameterized statement against the same FilterRuleId.
                        _db.ExecuteStoreCommand("update INS_MNG_ServiceRule set IsActive=1 where FilterRuleId='" + FilterRuleId + "'");
                        _db.Database.ExecuteSqlRaw("update INS_MNG_ServiceRule set ModifiedIPAddress={0} where FilterRuleId={1}", 
                            ModifiedIPAddredd ?? string.Empty, FilterRuleId);
                        // The timestamp is passed as a typed parameter, so no text date format is
                        // involved.
                        _db.Database.ExecuteSqlRaw("update INS_MNG_ServiceRule set ModifiedOn={0} where FilterRuleId={1}", CurrentDate, FilterRuleId);
                        _db.Database.ExecuteSqlRaw("update INS_MNG_ServiceRule set ModifiedBy={0} where FilterRuleId={1}", UserName ?? string.Empty, FilterRuleId);
                    }
                }
                else
                {
                    if (OperationStatus == En_Hotel_FilterRuleStatus.INS_MNG)
                    {
                        _db.ExecuteStoreCommand("update INS_MNG_ServiceRule set IsActive=0 where FilterRuleId='" + FilterRuleId + "'");
                        _db.Database.ExecuteSqlRaw("update INS_MNG_ServiceRule set ModifiedIPAddress={0} where FilterRuleId={1}", 
                            ModifiedIPAddredd ?? string.Empty, FilterRuleId);
                        _db.Database.ExecuteSqlRaw("update INS_MNG_ServiceRule set ModifiedOn={0} where FilterRuleId={1}", CurrentDate, FilterRuleId);
                        _db.Database.ExecuteSqlRaw("update INS_MNG_ServiceRule set ModifiedBy={0} where FilterRuleId={1}", UserName ?? string.Empty, FilterRuleId);
                    }
                }

                // ExecuteSqlRaw runs its statement immediately, outside the change tracker, so
                // this SaveChanges has no tracked edits from the statements above to commit.
                _db.SaveChanges();
            }
        }

        /// <summary>
        /// Same pattern as the activation method but for IsRetain and without an operation-status
        /// check: true writes 1, false writes 0, then the three audit columns are stamped.
        /// </summary>
        public static void ChangeServiceRuleIsRetainSatus(bool Status, int FilterRuleId)
        {
            DateTime CurrentDate = DateTime.Now;
            String UserName = HttpContextHelper.Current.User.Identity.Name;
            String ModifiedIPAddredd = Utility.GetClientIPAddress();
            using (STPEntities _db = new STPEntities())
            {
                if (Status)
                {
                    // Setting the flag and stamping the audit columns are separate statements, so
                    // a failure partway can leave the flag changed without the audit values.
                    _db.ExecuteStoreCommand("update INS_MNG_ServiceRule set IsRetain=1 where FilterRuleId='" + FilterRuleId + "'");
                    _db.Database.ExecuteSqlRaw("update INS_MNG_ServiceRule set ModifiedIPAddress={0} where FilterRuleId={1}", 
                        ModifiedIPAddredd ?? string.Empty, FilterRuleId);
                    _db.Database.ExecuteSqlRaw("update INS_MNG_ServiceRule set ModifiedOn={0} where FilterRuleId={1}", CurrentDate, FilterRuleId);
                    _db.Database.ExecuteSqlRaw("update INS_MNG_ServiceRule set ModifiedBy={0} where FilterRuleId={1}", UserName ?? string.Empty, FilterRuleId);
                }
                else
                {
                    _db.ExecuteStoreCommand("update INS_MNG_ServiceRule set IsRetain=0 where FilterRuleId='" + FilterRuleId + "'");
                    _db.Database.ExecuteSqlRaw("update INS_MNG_ServiceRule set ModifiedIPAddress={0} where FilterRuleId={1}", 
                        ModifiedIPAddredd ?? string.Empty, FilterRuleId);
                    _db.Database.ExecuteSqlRaw("update INS_MNG_ServiceRule set ModifiedOn={0} where FilterRuleId={1}", CurrentDate, FilterRuleId);
                    _db.Database.ExecuteSqlRaw("update INS_MNG_ServiceRule set ModifiedBy={0} where FilterRuleId={1}", UserName ?? string.Empty, FilterRuleId);
                }

                _db.SaveChanges();
            }
        }

        /// <summary>
        /// The entity is saved exactly as supplied, so the caller must fill the created and
        /// modified audit fields itself.
        /// </summary>
        public static void Insert(INS_MNG_ServiceRule objAirFilterRule)
        {
            using (STPEntities _db = new STPEntities())
            {
                _db.INS_MNG_ServiceRule.Add(objAirFilterRule);
                _db.SaveChanges();
            }
        }

        /// <summary>
        /// The rule must already exist: the lookup returns null for an unknown FilterRuleId and
        /// attaching null throws. Fields listed below are copied from the argument, while the
        /// modified audit values are always replaced with the current time, user and IP.
        /// </summary>
        public static void Update(INS_MNG_ServiceRule objFilterRule)
        {
            using (STPEntities _db = new STPEntities())
            {
                // The lookup uses its own context, so the entity arrives detached and must be
                // attached to this one before its changes can be saved.
                INS_MNG_ServiceRule _itemToAdd = FetchInsMngFilterRuleById(objFilterRule.FilterRuleId);

                _db.INS_MNG_ServiceRule.Attach(_itemToAdd);

                _itemToAdd.IsActive = objFilterRule.IsActive;
                _itemToAdd.ServiceType = objFilterRule.ServiceType;
                _itemToAdd.Provider = objFilterRule.Provider;
                _itemToAdd.ApplyType = objFilterRule.ApplyType;
                _itemToAdd.SFType = objFilterRule.SFType;
                _itemToAdd.ApplyWay = objFilterRule.ApplyWay;
                _itemToAdd.ApplyTo = objFilterRule.ApplyTo;
                _itemToAdd.ApplyToId = objFilterRule.ApplyToId;
                _itemToAdd.Amount = objFilterRule.Amount;
                _itemToAdd.TripTypeRuleId_List = objFilterRule.TripTypeRuleId_List;
                _itemToAdd.ApplyOn = objFilterRule.ApplyOn;
                _itemToAdd.IsRetain = objFilterRule.IsRetain;
                _itemToAdd.ExecutionSequence = objFilterRule.ExecutionSequence;
                _itemToAdd.CouponCode = objFilterRule.CouponCode;
                _itemToAdd.Remarks = objFilterRule.Remarks;
                _itemToAdd.Product_Name = objFilterRule.Product_Name;
                _itemToAdd.CustomerGroupID = objFilterRule.CustomerGroupID;

                _itemToAdd.ModifiedOn = DateTime.Now;
                _itemToAdd.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                _itemToAdd.ModifiedIPAddress = Utility.GetClientIPAddress();              

                // Update marks every property as modified, so the whole row is written back,
                // including fields not copied above.
                _db.INS_MNG_ServiceRule.Update(_itemToAdd);
                _db.SaveChanges();
            }
        }

        /// <summary>
        /// An unknown id is ignored silently; only an existing rule is stamped and removed.
        /// </summary>
        public static void Delete(int FilterRuleId)
        {
            INS_MNG_ServiceRule _itemToDelete = FetchInsMngFilterRuleById(FilterRuleId);

            if (_itemToDelete != null)
            {
                using (STPEntities _db = new STPEntities())
                {
                    _itemToDelete.ModifiedOn = DateTime.Now;
                    _itemToDelete.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    _itemToDelete.ModifiedIPAddress = Utility.GetClientIPAddress();              
                    _db.SaveChanges();                    
                    // The entity came from another context, so it is attached here before Remove
                    // can mark it for deletion.
                    _db.INS_MNG_ServiceRule.Attach(_itemToDelete);
                    _db.INS_MNG_ServiceRule.Remove(_itemToDelete);
                    _db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns true when another hotel filter rule would clash with the given one. A
        /// FilterRuleId above 0 means an existing rule is being edited, so that rule is excluded
        /// from the match. RuleTypeId must name an existing type, because its name is read from the
        /// lookup result with no null check.
        /// </summary>
        public static Boolean IsExistHotelFilterRule(int FilterRuleId, int RuleTypeId, string RuleCode)
        {
            using (STPEntities _db = new STPEntities())
            {
                var exp = _db.Hotel_FilterRule.Select(o => o);

                string RuleName = FetchHotelFilterRulesTypesbyId(RuleTypeId).FilterRuleName;

                // The stored type name is compared with the enum member name, for example
                // ROOM_WISE, so the two must be spelled identically.
                if (RuleName == En_Hotel_FilterRuleTypes.ROOM_WISE.ToString())
                {
                    if (FilterRuleId > 0)
                    {
                        // For room-wise rules any other rule of the same type counts as a clash,
                        // whatever its code.
                        exp = _db.Hotel_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId && o.FilterRuleId != FilterRuleId);
                    }
                    else
                    {
                        exp = _db.Hotel_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId);
                    }

                    if (exp.Count() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (RuleName == En_Hotel_FilterRuleTypes.CITY_WISE.ToString() || RuleName == En_Hotel_FilterRuleTypes.COUNTRY_WISE.ToString()
                    || RuleName == En_Hotel_FilterRuleTypes.HOTEL_WISE.ToString() || RuleName == En_Hotel_FilterRuleTypes.AGENT_WISE.ToString())
                {
                    if (FilterRuleId > 0)
                    {
                        // For the city, country, hotel and agent types a clash needs the same type
                        // and a CountryList equal to RuleCode; editing rule 7 of a city type with
                        // code X returns true only if a rule other than 7 has that type and
                        // CountryList X.
                        exp = _db.Hotel_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId && o.CountryList == RuleCode && o.FilterRuleId != FilterRuleId);
                    }
                    else
                    {
                        exp = _db.Hotel_FilterRule.Where(o => o.FilterRuleTypeId == RuleTypeId && o.CountryList == RuleCode);
                    }

                    if (exp.Count() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                // Any rule type name outside the five handled above never counts as a duplicate.
                return false;
            }
        }



    }
}
