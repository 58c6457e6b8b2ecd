/*
 * Keeps hotel service-fee rules in Hotel_ServiceRule and turns them into prices. The fetch,
 * insert, update, toggle and delete methods each open their own short-lived STPEntities context,
 * and FetchGridData returns one page of rules as grid JSON. The pricing methods read the search
 * request, login detail and agency or sub-agency id from session, then walk a rule list in order.
 * Each rule is filtered by audience, booking window and, in most methods, location, supplier and
 * amount slab. The rules that pass are folded into markup, gross-fee, discount and additional-fee
 * totals. Coupon-bound discounts are checked through IsValidCouponCode, and ApplyServiceFee2 is
 * the only pricing method that writes its results back to session.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.Model;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace VALDEDOR.Hotel
{
    /// <summary>
    /// Holds no state of its own: the field region is empty and every member is static. Each
    /// database method opens and disposes its own STPEntities context. An entity handed back by
    /// FetchById is therefore no longer tracked by the context that loaded it, so Update and Delete
    /// attach it to a fresh context before saving. The pricing methods expect the search request
    /// and login details to be in session for the current request.
    /// </summary>
    public class HotelServiceRuleBL
    {

        #region "Field Declaration"

        #endregion


        #region  "Method Declarations"
        /// <summary>
        /// Active rules in ExecutionSequence order. The pricing methods depend on this order.
        /// Returns null on any database error, and callers check for null before looping.
        /// </summary>
        public static List<Hotel_ServiceRule> FetchAllActive()
        {

            try
            {
                using (var db = new STPEntities())
                {
                    // Filtering and sorting run in the database, and ToList runs the query before
                    // the using block disposes the context. Returning the bare query would fail
                    // later, when it is enumerated against a disposed context. Rules with the same
                    // ExecutionSequence have no tie-breaker here, so their relative order is
                    // whatever the database returns. That order feeds the WithMarkup and Net bases
                    // in the pricing methods.
                    return db.Hotel_ServiceRule.Where(c => c.IsActive).OrderBy(c => c.ExecutionSequence).ToList();
                }
            }
            catch (Exception ex)
            {

                // The caught exception is dropped. A null return means the query failed, while an
                // empty list means there are no active rules. The pricing methods skip the rule
                // walk in both cases, and HotelCancelVoidServiceFee then adds nothing.
                return null;
            }
        }

        /// <summary>
        /// Returns null when no rule has this id. It throws if more than one matches.
        /// </summary>
        public static Hotel_ServiceRule FetchById(int RuleId)
        {
            using (var db = new STPEntities())
            {
                // The returned entity outlives its disposed context, which is why Update and
                // Delete attach it to their own context before saving.
                return db.Hotel_ServiceRule.Where(x => x.ServiceRuleId == RuleId).SingleOrDefault();
            }
        }

        /// <summary>
        /// Reads one Hotel_ServiceRuleTypes row by ServiceRuleTypeId. It follows the same
        /// SingleOrDefault contract as FetchById: null for no match, an exception for duplicates.
        /// </summary>
        public static Hotel_ServiceRuleTypes FetchHotelServiceRulesTypeById(int RuleTypeId)
        {
            using (var db = new STPEntities())
            {
                return db.Hotel_ServiceRuleTypes.Where(x => x.ServiceRuleTypeId == RuleTypeId).SingleOrDefault();
            }
        }

        /// <summary>
        /// Despite its name, this returns rule types, not rules: every Hotel_ServiceRuleTypes row,
        /// with no filter and no ordering. Its body matches FetchAllServiceRuleType, so both
        /// methods give the same rows.
        /// </summary>
        public static List<Hotel_ServiceRuleTypes> FetchAllServiceRule()
        {
            using (var db = new STPEntities())
            {
                return db.Hotel_ServiceRuleTypes.ToList();
            }
        }

        /// <summary>
        /// Same query as FetchAllServiceRule. With no OrderBy, callers get the rows in database
        /// order.
        /// </summary>
        public static List<Hotel_ServiceRuleTypes> FetchAllServiceRuleType()
        {
            using (var db = new STPEntities())
            {
                return db.Hotel_ServiceRuleTypes.ToList();
            }
        }

        /// <summary>
        /// Builds the admin grid page as jqGrid-style JSON. Filtering and paging run in the
        /// database. City, country and chain names are then resolved only for the rows on the
        /// current page.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string AppliedTo, string CustomerId)
        {
            using (var db = new STPEntities())
            {
                // Each enum member name doubles as the ServiceRuleName key. The string is built
                // before the query so that the lambda compares a plain captured string. The five
                // ids read here are used only to pick the RuleTo column for each rule type in the
                // projection below.
                string strHotelChain = En_Hotel_ServiceRuleTypes.HotelChains.ToString();
                // Each of the five rule type names must exist exactly once in
                // Hotel_ServiceRuleTypes, because the id is read straight off SingleOrDefault.
                var HotelTypeid = db.Hotel_ServiceRuleTypes.Where(c => c.ServiceRuleName == strHotelChain).SingleOrDefault().ServiceRuleTypeId;
                string strCountry = En_Hotel_ServiceRuleTypes.Country.ToString();
                var CountryTypeid = db.Hotel_ServiceRuleTypes.Where(c => c.ServiceRuleName == strCountry).SingleOrDefault().ServiceRuleTypeId;
                string strCity = En_Hotel_ServiceRuleTypes.City.ToString();
                var CityTypeid = db.Hotel_ServiceRuleTypes.Where(c => c.ServiceRuleName == strCity).SingleOrDefault().ServiceRuleTypeId;
                string strCategory = En_Hotel_ServiceRuleTypes.Category.ToString();
                var CategoryTypeid = db.Hotel_ServiceRuleTypes.Where(c => c.ServiceRuleName == strCategory).SingleOrDefault().ServiceRuleTypeId;
                string strAll = En_Hotel_ServiceRuleTypes.All.ToString();
                var AllTypeid = db.Hotel_ServiceRuleTypes.Where(c => c.ServiceRuleName == strAll).SingleOrDefault().ServiceRuleTypeId;

                // The inner join drops any rule whose ServiceRuleTypeId has no row in
                // Hotel_ServiceRuleTypes. Null Amount, Percentage and ExecutionSequence become 0
                // here and are turned back into null at the end. RuleTo holds the raw stored list
                // for the chain, country, city and category types, the text "All" for the All
                // type, and null for any other type.
                var query = from Servicerule in db.Hotel_ServiceRule
                            join Serviceruletype in db.Hotel_ServiceRuleTypes on Servicerule.ServiceRuleTypeId equals Serviceruletype.ServiceRuleTypeId
                            select new
                            {
                                Servicerule.ServiceRuleId,
                                Serviceruletype.ServiceRuleName,
                                Servicerule.SFType,
                                Amount = Servicerule.Amount == null ? Convert.ToDecimal(0) : Servicerule.Amount,
                                Percentage = Servicerule.Percentage == null ? Convert.ToDecimal(0) : Servicerule.Percentage,
                                Servicerule.IsActive,
                                Servicerule.IsRetain,
                                Servicerule.ApplyOn,
                                ExecutionSequence = Servicerule.ExecutionSequence == null ? Convert.ToInt32(0) : Servicerule.ExecutionSequence,
                                Servicerule.AppliedTo_Type,
                                Servicerule.AppliedTo_List,
                                RuleTo = (Servicerule.ServiceRuleTypeId == HotelTypeid
                                            ? Servicerule.HotelChainCodeList
                                            : Servicerule.ServiceRuleTypeId == CountryTypeid
                                                ? Servicerule.CountryCode
                                                : Servicerule.ServiceRuleTypeId == CityTypeid
                                                    ? Servicerule.CityCodeList
                                                    : Servicerule.ServiceRuleTypeId == AllTypeid
                                                        ? "All"
                                                        : Servicerule.ServiceRuleTypeId == CategoryTypeid ? Servicerule.CategoryList : null),
                                Servicerule.CreatedBy,
                                Servicerule.CreatedOn,
                                Servicerule.ModifiedBy,
                                Servicerule.ModifiedOn,
                                Servicerule.CreatedIPAddress,
                                Servicerule.ModifiedIPAddress,
                                Servicerule.CustomerGroupID,
                                Servicerule.Remarks
                            };
                // With no AppliedTo, every rule is listed, whether General or not. CustomerId only
                // matters together with AppliedTo "Customer Group", "Corporate" or "SubAgency".
                // For any other AppliedTo it is ignored.
                if (!string.IsNullOrEmpty(AppliedTo))
                {
                    // "General" rules are always listed alongside the chosen AppliedTo type. For
                    // customer groups the type is compared ignoring case. For Corporate and
                    // SubAgency, an id in "#id#" form or a null list matches.
                    if (!string.IsNullOrEmpty(CustomerId) && AppliedTo == "Customer Group")
                    {
                        // This branch is entered only when AppliedTo is exactly "Customer Group".
                        // The lower-casing therefore matters for the stored AppliedTo_Type side. A
                        // group rule is listed only when its CustomerGroupID equals CustomerId.
                        // With CustomerId "12", a rule for group 12 shows and a rule for group 7
                        // does not.
                        query = query.Where(s => (((s.AppliedTo_Type.ToLower() == AppliedTo.ToLower() /* Customer Group */) && s.CustomerGroupID == Convert.ToInt32(CustomerId)) || s.AppliedTo_Type == "General"));
                    }
                    else if (!string.IsNullOrEmpty(CustomerId) && (AppliedTo == "Corporate" || AppliedTo == "SubAgency"))
                    {
                        // Example: CustomerId "5" matches a list containing "#5#" but not one
                        // holding only "#15#", because the markers are part of the search text.
                        // This branch does not test AppliedTo_Type for non-General rules. Any rule
                        // whose list contains the marker, or whose list is null, is listed
                        // whatever its type.
                        query = query.Where(d => ((d.AppliedTo_List.Contains("#" + CustomerId + "#") || d.AppliedTo_List == null) || d.AppliedTo_Type == "General"));
                    }
                    else
                    {
                        // Reached when AppliedTo is set but CustomerId is empty, or when AppliedTo
                        // names any other type. Only rules whose AppliedTo_Type equals AppliedTo,
                        // plus General rules, are listed.
                        query = query.Where(d => (d.AppliedTo_Type == AppliedTo) || d.AppliedTo_Type == "General");
                    }
                }

                int numRows;

                // GridCommonSettings applies the grid's sort and paging and returns the total row
                // count through numRows.
                var rs = query.GridCommonSettings(grid, out numRows);
                // Holds the display text for the row being rebuilt. It is cleared at the top of
                // each pass, so names from one row never carry into the next.
                string strRuleTo = "";
                // rs holds only the rows of the current page, so the lookups below run once per
                // displayed row. Each pass replaces rs[i] with a copy whose RuleTo holds readable
                // names instead of stored codes.
                for (int i = 0; i < rs.Length; i++)
                {
                    var rslt = rs[i];
                    strRuleTo = "";
                    // These branches compare ServiceRuleName with literal strings, not with the
                    // enum-derived strings used in the query. Rows of any other type, such as
                    // Category or All, fall through to the last branch and keep the RuleTo they
                    // already had.
                    if (rslt.ServiceRuleName == "City")
                    {
                        // The rule is read again for each row to get the raw code list behind the
                        // display names.
                        var lstCity = HotelCommonBL.GetSelectedCityList(db.Hotel_ServiceRule.Where(c => c.ServiceRuleId == rslt.ServiceRuleId).SingleOrDefault().CityCodeList);
                        // A null list from GetSelectedCityList leaves this row's RuleTo empty.
                        if (lstCity != null)
                        {
                            foreach (var city in lstCity)
                            {
                                // Names are joined with a comma and no space, so two cities named
                                // Alpha and Beta give "Alpha,Beta". The first name gets no leading
                                // comma because strRuleTo is still empty at that point.
                                if (strRuleTo == "")
                                {
                                    strRuleTo = city.CityName;
                                }
                                else
                                {
                                    strRuleTo = strRuleTo + "," + city.CityName;
                                }
                            }
                        }
                    }
                    else if (rslt.ServiceRuleName == "Country")
                    {
                        // Country names are joined in the same comma-separated way as city names.
                        // The rule's stored CountryCode value is the lookup input.
                        foreach (var country in HotelCommonBL.GetSelectedHotelCountryList(db.Hotel_ServiceRule.Where(c => c.ServiceRuleId == rslt.ServiceRuleId).SingleOrDefault().CountryCode))
                        {
                            if (strRuleTo == "")
                            {
                                strRuleTo = country.CountryName;
                            }
                            else
                            {
                                strRuleTo = strRuleTo + "," + country.CountryName;
                            }
                        }
                    }
                    else if (rslt.ServiceRuleName == "HotelChains")
                    {
                        // An empty or null chain list gives an empty RuleTo for this row.
                        string chainCodes = db.Hotel_ServiceRule.Where(c => c.ServiceRuleId == rslt.ServiceRuleId).SingleOrDefault().HotelChainCodeList;
                        if (!string.IsNullOrEmpty(chainCodes))
                        {
                            // Chain codes are stored comma-separated. Every entry must parse as an
                            // int, or int.Parse throws.
                            foreach (var chain in HotelCommonBL.FetchChainsByIds(chainCodes.Split(',').Select(int.Parse).ToList()))
                            {
                                if (strRuleTo == "")
                                {
                                    strRuleTo = chain.ChainName;
                                }
                                else
                                {
                                    strRuleTo = strRuleTo + "," + chain.ChainName;
                                }
                            }
                        }
                        else
                        {
                            strRuleTo = "";
                        }
                    }
                    else
                    {
                        // Rows of other types keep the RuleTo from the query: the category list
                        // for Category, "All" for All, and null for any type the query did not
                        // cover.
                        strRuleTo = rslt.RuleTo;
                    }
                    // A new object of the same anonymous type can go back into the array because
                    // the property names, order and types are identical.
                    rs[i] = new
                    {
                        rslt.ServiceRuleId,
                        rslt.ServiceRuleName,
                        rslt.SFType,
                        rslt.Amount,
                        rslt.Percentage,
                        rslt.IsActive,
                        rslt.IsRetain,
                        rslt.ApplyOn,
                        rslt.ExecutionSequence,
                        rslt.AppliedTo_Type,
                        rslt.AppliedTo_List,
                        RuleTo = strRuleTo,
                        rslt.CreatedBy,
                        rslt.CreatedOn,
                        rslt.ModifiedBy,
                        rslt.ModifiedOn,
                        rslt.CreatedIPAddress,
                        rslt.ModifiedIPAddress,
                        rslt.CustomerGroupID,
                        rslt.Remarks
                    };
                }

                // Turns the zeros placed by the query back into null, so the grid shows blanks.
                // After this step a stored 0 and a stored null look the same. Amount 0 goes 0 then
                // null, and Amount null goes 0 then null. AppliedTo_List is not copied into the
                // output rows.
                var queryResult = from rslt in rs
                                  select new
                                  {
                                      rslt.ServiceRuleId,
                                      rslt.ServiceRuleName,
                                      rslt.SFType,
                                      Amount = rslt.Amount == 0 ? null : rslt.Amount,
                                      Percentage = rslt.Percentage == 0 ? null : rslt.Percentage,
                                      rslt.IsActive,
                                      rslt.RuleTo,
                                      rslt.IsRetain,
                                      rslt.ApplyOn,
                                      ExecutionSequence = rslt.ExecutionSequence == 0 ? null : rslt.ExecutionSequence,
                                      rslt.AppliedTo_Type,
                                      rslt.CreatedBy,
                                      rslt.CreatedOn,
                                      rslt.ModifiedBy,
                                      rslt.ModifiedOn,
                                      rslt.CreatedIPAddress,
                                      rslt.ModifiedIPAddress,
                                      rslt.Remarks,
                                      rslt.CustomerGroupID
                                  };

                var rst = queryResult.ToArray();

                // total is the page count, rounded up: 45 matching rows at PageSize 20 give 45 /
                // 20 = 2.25, which becomes 3. records is the unpaged row count, and page echoes
                // the requested index.
                var jsonData = new
                {
                    total = (int)Math.Ceiling((double)numRows / grid.PageSize),
                    page = grid.PageIndex,
                    records = numRows,
                    rows = rst.ToArray()
                };

                return new JsonResult(jsonData);

            }
        }
        /// <summary>
        /// Adds up the fixed Amount of every active VoidServiceFee rule that fits the logged-in
        /// user. Percentages are not used. General rules always count. Any exception makes the
        /// result 0.
        /// </summary>
        public static decimal HotelCancelVoidServiceFee()
        {
            // Running sum of the fixed void fees. It is also reset to 0 in the catch, so a failure
            // part-way through discards amounts already added and the caller sees 0.
            decimal Hotel_ServiceFee = 0;
            try
            {
                // HotelPriceFor stays empty and HotelPriceForId stays 0 when neither session key
                // is set. The Customer Group branch then adds nothing, because it only acts for
                // Customer or SubAgency.
                string HotelPriceFor = "";
                Int32 HotelPriceForId = 0;
                if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()) != null)
                {
                    HotelPriceFor = En_ServiceFeeType_Applied_Type.Customer.ToString();
                    // A non-numeric id makes Convert.ToInt32 throw, and the catch then turns the
                    // whole fee into 0.
                    HotelPriceForId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()));
                }
                // The sub-agency check comes second, so when both session keys are set the
                // sub-agency wins. The pricing methods give the agency priority instead.
                if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                {
                    HotelPriceFor = En_ServiceFeeType_Applied_Type.SubAgency.ToString();
                    HotelPriceForId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()));
                }
                // Order does not matter here, since the amounts are only summed. A null list from
                // a failed fetch leaves the fee at 0.
                List<Hotel_ServiceRule> lstHotel_ServiceRule = HotelServiceRuleBL.FetchAllActive();
                if (lstHotel_ServiceRule != null)
                {
                    foreach (var item in lstHotel_ServiceRule)
                    {
                        // Only rules whose SFType is exactly "VoidServiceFee" and that carry a
                        // fixed Amount count, so a percentage-only rule adds nothing. Example:
                        // active General void rules of 5 and 3 give 8, plus any matching customer
                        // or group rules.
                        if (item.SFType == "VoidServiceFee" && item.Amount != null)
                        {
                            if (item.AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString())
                            {
                                Hotel_ServiceFee = Hotel_ServiceFee + item.Amount.Value;
                            }
                            else if (item.AppliedTo_Type == HotelPriceFor)
                            {
                                // Here the id is matched in AppliedTo_List with "#" markers, and a null
                                // list applies to every customer or sub-agency.
                                if (item.AppliedTo_List == null || item.AppliedTo_List.Contains("#" + HotelPriceForId.ToString() + "#"))
                                {
                                    Hotel_ServiceFee = Hotel_ServiceFee + item.Amount.Value;
                                }
                            }
                            else if (item.AppliedTo_Type == "Customer Group")
                            {
                                // Convert.ToInt32 turns a null CustomerGroupID into 0, so a group
                                // rule with no group id looks up id 0. When the lookup returns
                                // null, the rule is passed over.
                                var res = CorporateAgencyGroupBL.FetchById(Convert.ToInt32(item.CustomerGroupID));
                                if (res == null)
                                {
                                    continue;
                                }
                                if (HotelPriceFor == En_ServiceFeeType_Applied_Type.Customer.ToString())
                                {
                                    // For void fees, a customer group with an empty Corporate or
                                    // SubAgency list applies to everyone of that kind. The pricing
                                    // methods treat an empty list as excluding everyone.
                                    if (string.IsNullOrEmpty(res.Corporate) || res.Corporate.Contains("#" + HotelPriceForId.ToString() + "#"))
                                    {
                                        Hotel_ServiceFee = Hotel_ServiceFee + item.Amount.Value;
                                    }
                                }
                                else if (HotelPriceFor == En_ServiceFeeType_Applied_Type.SubAgency.ToString())
                                {
                                    // Sub-agencies are checked against the group's SubAgency list
                                    // in the same way, and an empty list again counts for every
                                    // sub-agency.
                                    if (string.IsNullOrEmpty(res.SubAgency) || res.SubAgency.Contains("#" + HotelPriceForId.ToString() + "#"))
                                    {
                                        Hotel_ServiceFee = Hotel_ServiceFee + item.Amount.Value;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Hotel_ServiceFee = 0;
            }
            return Hotel_ServiceFee;
        }
        /// <summary>
        /// Sets IsActive and stamps who changed it, when and from which IP. An unknown id does
        /// nothing.
        /// </summary>
        public static void ChangeServiceRuleActivation(bool Status, int ServiceRuleId)
        {
            // The timestamp, user name and client IP are captured before the context opens. They
            // come from HttpContextHelper.Current and Utility, so this method needs a current
            // request with an identity.
            DateTime datetime = DateTime.Now;
            string uname = HttpContextHelper.Current.User.Identity.Name;
            string ip = Utility.GetClientIPAddress();
            using (var db = new STPEntities())
            {
                // The entity is loaded by this same context, so change tracking sees the property
                // changes below. A duplicate id makes SingleOrDefault throw before anything is
                // written.
                var query = (from sr in db.Hotel_ServiceRule
                             where sr.ServiceRuleId == ServiceRuleId
                             select sr).SingleOrDefault();
                if (query != null)
                {
                    query.IsActive = Status;
                    query.ModifiedBy = uname;
                    query.ModifiedOn = datetime;
                    query.ModifiedIPAddress = ip;

                    // Because this context tracks the entity, SaveChanges writes only the changed
                    // columns: IsActive and the three Modified fields.
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Sets IsRetain, which decides whether a rule's amount stays in the running totals for
        /// later rules of the same type.
        /// </summary>
        public static void ChangeServiceRuleIsRetainSatus(bool Status, int ServiceRuleId)
        {
            DateTime datetime = DateTime.Now;
            string uname = HttpContextHelper.Current.User.Identity.Name;
            string ip = Utility.GetClientIPAddress();
            using (var db = new STPEntities())
            {
                // Same load, change and save steps as ChangeServiceRuleActivation, but for
                // IsRetain. An unknown id leaves the database untouched.
                var query = (from sr in db.Hotel_ServiceRule
                             where sr.ServiceRuleId == ServiceRuleId
                             select sr).SingleOrDefault();
                if (query != null)
                {
                    query.IsRetain = Status;
                    query.ModifiedBy = uname;
                    query.ModifiedOn = datetime;
                    query.ModifiedIPAddress = ip;

                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Adds the rule exactly as the caller built it. Unlike Update and the two flag setters, no
        /// audit fields are stamped here, so CreatedBy, CreatedOn and CreatedIPAddress are stored
        /// only if the caller set them.
        /// </summary>
        public static void Insert(Hotel_ServiceRule objHotel_ServiceRule)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    db.Hotel_ServiceRule.Add(objHotel_ServiceRule);
                    db.SaveChanges();
                }
            }
            catch (Exception err)
            {
                // The rethrown exception carries only the original message. The original exception
                // type, stack trace and inner exception are not passed on, so a caller catching a
                // specific database exception type will not see it.
                throw new Exception(err.Message);
            }
        }
        /// <summary>
        /// Copies every editable field onto the stored rule and stamps the modifier. CreatedBy and
        /// CreatedOn are kept. The rule is loaded by another context and attached here so that only
        /// this context saves it.
        /// </summary>
        public static void Update(Hotel_ServiceRule objServiceRule)
        {
            using (var db = new STPEntities())
            {
                Hotel_ServiceRule Hotel_ServiceRule = FetchById(objServiceRule.ServiceRuleId);
                // If the id is unknown, FetchById returns null and Attach throws. A missing rule
                // therefore fails the update instead of being skipped.
                db.Hotel_ServiceRule.Attach(Hotel_ServiceRule);

                Hotel_ServiceRule.ServiceRuleTypeId = objServiceRule.ServiceRuleTypeId;
                Hotel_ServiceRule.IsActive = objServiceRule.IsActive;
                Hotel_ServiceRule.CountryCode = objServiceRule.CountryCode;
                Hotel_ServiceRule.CityCodeList = objServiceRule.CityCodeList;
                Hotel_ServiceRule.HotelChainCodeList = objServiceRule.HotelChainCodeList;
                Hotel_ServiceRule.Amount = objServiceRule.Amount;
                Hotel_ServiceRule.CategoryList = objServiceRule.CategoryList;
                Hotel_ServiceRule.Percentage = objServiceRule.Percentage;
                Hotel_ServiceRule.AppliedTo_Type = objServiceRule.AppliedTo_Type;
                Hotel_ServiceRule.AppliedTo_List = objServiceRule.AppliedTo_List;
                Hotel_ServiceRule.SFType = objServiceRule.SFType;
                Hotel_ServiceRule.TripTypeRuleId_List = objServiceRule.TripTypeRuleId_List;
                Hotel_ServiceRule.ApplyOn = objServiceRule.ApplyOn;
                Hotel_ServiceRule.IsRetain = objServiceRule.IsRetain;
                Hotel_ServiceRule.ExecutionSequence = objServiceRule.ExecutionSequence;
                Hotel_ServiceRule.ZoneId = objServiceRule.ZoneId;
                Hotel_ServiceRule.Supplier = objServiceRule.Supplier;
                Hotel_ServiceRule.FromAmount = objServiceRule.FromAmount;
                Hotel_ServiceRule.ToAmount = objServiceRule.ToAmount;
                Hotel_ServiceRule.SlabApplyOn = objServiceRule.SlabApplyOn;
                Hotel_ServiceRule.CouponCode = objServiceRule.CouponCode;
                Hotel_ServiceRule.BookFromDays = objServiceRule.BookFromDays;
                Hotel_ServiceRule.BookToDays = objServiceRule.BookToDays;
                Hotel_ServiceRule.Remarks = objServiceRule.Remarks;
                Hotel_ServiceRule.CustomerGroupID = objServiceRule.CustomerGroupID;
                Hotel_ServiceRule.ModifiedOn = DateTime.Now;
                Hotel_ServiceRule.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                Hotel_ServiceRule.ModifiedIPAddress = Utility.GetClientIPAddress();

                // Update marks every property as modified, so the whole row is written, including
                // CreatedBy and CreatedOn with the values just loaded.
                db.Hotel_ServiceRule.Update(Hotel_ServiceRule);
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Stamps the modifier fields, then removes the rule. An unknown id does nothing.
        /// </summary>
        public static void Delete(int FilterRuleId)
        {
            // The rule is loaded through FetchById first, so an unknown id returns before this
            // method opens any context.
            var Hotel_ServiceRule = HotelServiceRuleBL.FetchById(FilterRuleId);
            if (Hotel_ServiceRule != null)
            {
                using (var db = new STPEntities())
                {
                    Hotel_ServiceRule.ModifiedOn = DateTime.Now;
                    Hotel_ServiceRule.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    Hotel_ServiceRule.ModifiedIPAddress = Utility.GetClientIPAddress();
                    db.SaveChanges();

                    db.Hotel_ServiceRule.Attach(Hotel_ServiceRule);
                    // Attaching the entity loaded elsewhere and then removing it marks the row as
                    // deleted in this context. The SaveChanges that follows issues the delete.
                    db.Hotel_ServiceRule.Remove(Hotel_ServiceRule);
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Works out the fee for one search result by running every rule in the given list, in list
        /// order, and writing the fee parts back onto the result. The list order matters because
        /// "WithMarkup" and "Net" bases, and the "WithMarkup" and "Net" slab checks, read the
        /// totals built up by the rules before them. FetchAllActive returns rules sorted by
        /// ExecutionSequence for this reason. The return value is markup plus gross service fee
        /// minus auto discount. Additional fees are stored on the result but never added to the
        /// returned total.
        /// </summary>
        public static decimal GetServiceFeeVersion4(Hotel_Search_Result objHotel_Search_Result, List<Hotel_ServiceRule> lstHotel_ServiceRule)
        {
            var round = ObbeMex.Shared.Value<int>("Currency_RoundOffDecimalDigit_IsActive", "0");
            // The search request supplies the check-in date for daycount, the trip type for the
            // agency trip-type filter, and the coupon code tried by the last discount branch.
            Hotel_Search_RQ Hotel_Search_RQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.SearchParams.ToString());
            var Currency_DecimalDigit = String.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString()) ? "" : ObbeMex.Shared.Value("Currency_DecimalDigit_Format");
            UserGroup objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.LoginDetail.ToString());
            int daycount = 0;
            // Whole days from now until check-in, cut toward zero. The search request must be in
            // session here, because CheckInDate is read without a null check.
            daycount = (Hotel_Search_RQ.CheckInDate - DateTime.Now).Days;
            // For each fee type, the Ser_ value holds the retained total plus the latest matching
            // rule's amount, and these values end up on the result. The USD_ value holds only the
            // retained part that the next rule of the same type builds on. Total_USD_ServiceFee is
            // recomputed from the Ser_ values after each applied rule.
            decimal USD_InputVAT = 0, Ser_InputVAT = 0, Ser_AgencyTax = 0, Ser_SupplierVAT = 0; decimal Ser_GrossServiceFee = 0, Ser_Markup = 0, Ser_AutoDiscount = 0, Ser_AdditionalFee = 0;
            decimal USD_GrossServiceFee = 0, USD_Markup = 0, USD_AutoDiscount = 0, USD_AdditionalFee = 0; decimal USD_SupplierVAT = 0, USD_AgencyTax = 0; decimal Total_USD_ServiceFee = 0;

            // Guests with no login, and "WLK" group users, get no fee at all on Sabre and Booking
            // results. The method returns before any rule is read.
            if ((objUserGroup == null) || (objUserGroup.GroupType.ToUpper() == "WLK"))
            {
                // For any other provider, these users go through the rule walk like everyone else.
                if (objHotel_Search_Result.ServiceType == OBVATOStaticData.SABRECode || objHotel_Search_Result.ServiceType == OBVATOStaticData.Booking)
                {
                    return 0;
                }
            }

            VATDetail VATDetail = SessionHelper.GetObjectFromJson<VATDetail>(En_Session.CompanyVatDetail.ToString());
            {
                // extaxact admin commission to avoide Mine service to be ingored in  Markup Calculation
                var Markup_Admin_Commission = Convert.ToInt32(String.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_CommissionEffectinSF")) ? "0" : ObbeMex.Shared.Value("MISC_CommissionEffectinSF"));

                // A null or empty list skips the walk, returns 0 and leaves the result's fee
                // fields as they were.
                if (lstHotel_ServiceRule != null && lstHotel_ServiceRule.Count > 0)
                {
                    Ser_GrossServiceFee = 0;
                    Ser_Markup = 0;
                    Ser_AutoDiscount = 0;
                    Ser_AdditionalFee = 0;
                    Ser_InputVAT = 0;
                    Ser_AgencyTax = 0;
                    Ser_SupplierVAT = 0;
                    USD_SupplierVAT = 0;
                    USD_InputVAT = 0;
                    USD_GrossServiceFee = 0;
                    USD_Markup = 0;
                    USD_AutoDiscount = 0;
                    USD_AdditionalFee = 0;
                    USD_AgencyTax = 0;
                    Total_USD_ServiceFee = 0;

                    // Each pass either leaves the rule with continue or adds its amount to one fee
                    // type, then rewrites all fee fields on the result. Later rules see the totals
                    // left by earlier ones.
                    for (int i = 0; i < lstHotel_ServiceRule.Count; i++)
                    {
                        bool ApplyForOrginalMarkup;

                        // When the hotel has service fees disabled for resale, every rule is
                        // passed over and the fields on the result are left unchanged.
                        if (!objHotel_Search_Result.Is_DisableSFinResellHotel)
                        {
                            // The agency session key is checked before the sub-agency key. When
                            // both are set, only agency-type rules (Customer, General, Customer
                            // Group) are considered.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()) != null)
                            {
                                // On the agency path only Customer, General and Customer Group
                                // rules can apply. SubAgency and B2C rules are passed over here.
                                if (lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.Customer.ToString() || lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString() ||
                                    lstHotel_ServiceRule[i].AppliedTo_Type == "Customer Group")
                                {
                                    if (lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.Customer.ToString())
                                    {
                                        if (lstHotel_ServiceRule[i].AppliedTo_List != null)
                                        {
                                            // Customer lists are stored as "#id#" entries, so the
                                            // markers keep id 1 from matching inside 12. A null
                                            // list applies the rule to every customer.
                                            if (!Convert.ToString(lstHotel_ServiceRule[i].AppliedTo_List).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()).ToString() + "#"))
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                    else if (lstHotel_ServiceRule[i].AppliedTo_Type == "Customer Group")
                                    {
                                        // A Customer Group rule with no group id, or whose group
                                        // can't be found, passes this check and applies to every
                                        // logged-in agency. A group with an empty Corporate list
                                        // excludes every agency.
                                        if (lstHotel_ServiceRule[i].CustomerGroupID != null)
                                        {
                                            // The group is looked up for every Customer Group rule
                                            // on every call. This class keeps nothing between
                                            // calls.
                                            var corgroup = CorporateAgencyGroupBL.FetchById(Convert.ToInt32(lstHotel_ServiceRule[i].CustomerGroupID));
                                            if (corgroup != null)
                                            {
                                                if (string.IsNullOrEmpty(corgroup.Corporate))
                                                {
                                                    continue;
                                                }
                                                // The group's Corporate list uses the same "#id#"
                                                // entries. Agency 7 matches "#7#" and is not matched
                                                // by "#17#".
                                                if (!Convert.ToString(corgroup.Corporate).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()).ToString() + "#"))
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                    // Trip-type filtering applies only on the agency path. A null
                                    // TripTypeRuleId_List means every trip type.
                                    if (Hotel_Search_RQ != null && lstHotel_ServiceRule[i].TripTypeRuleId_List != null)
                                    {
                                        // Example: TripTypeId 2 passes when the list contains
                                        // "#2#", and the rule is passed over when the list holds
                                        // only "#12#".
                                        if (!(lstHotel_ServiceRule[i].TripTypeRuleId_List.Contains("#" + Hotel_Search_RQ.TripTypeId.ToString() + "#")))
                                        {
                                            continue;
                                        }
                                    }
                                }
                                else
                                {
                                    // For agencies, any AppliedTo_Type other than the three
                                    // accepted ones is passed over.
                                    continue;
                                }
                            }
                            else if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                            {
                                // The sub-agency path is used only when no agency id is in
                                // session. It mirrors the agency path, checks groups against their
                                // SubAgency list, and has no trip-type filter.
                                if (lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.SubAgency.ToString() || lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString()
                                    || lstHotel_ServiceRule[i].AppliedTo_Type == "Customer Group")
                                {
                                    if (lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.SubAgency.ToString())
                                    {
                                        if (lstHotel_ServiceRule[i].AppliedTo_List != null)
                                        {
                                            if (!Convert.ToString(lstHotel_ServiceRule[i].AppliedTo_List).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()).ToString() + "#"))
                                            {
                                                continue;
                                            }
                                        }
                                    } 
                                    else if (lstHotel_ServiceRule[i].AppliedTo_Type == "Customer Group")
                                    {
                                    if (lstHotel_ServiceRule[i].CustomerGroupID != null)
                                    {
                                        // These are the same group checks as on the agency path,
                                        // but read from the group's SubAgency list.
                                        var corgroup = CorporateAgencyGroupBL.FetchById(Convert.ToInt32(lstHotel_ServiceRule[i].CustomerGroupID));
                                        if (corgroup != null)
                                        { 
                                            if (string.IsNullOrEmpty(corgroup.SubAgency))
                                            {
                                                continue;
                                            }
                                            if (!Convert.ToString(corgroup.SubAgency).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()).ToString() + "#"))
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                }
                                }
                                else
                                {
                                    // Customer, B2C and any other rule types are passed over for
                                    // sub-agencies.
                                    continue;
                                }
                            }
                            else
                            {
                                //if the customer is not logged so we dont need to count Service Rule for Customer or CorporateGroup or SubAgencyGroup
                                if (lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString() && string.IsNullOrEmpty(lstHotel_ServiceRule[i].AppliedTo_List))
                                {

                                }
                                else if (lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.B2C.ToString() && string.IsNullOrEmpty(lstHotel_ServiceRule[i].AppliedTo_List))
                                {

                                }
                                else
                                {
                                    // With neither session key set, only General and B2C rules
                                    // with an empty AppliedTo_List get past this point. The two
                                    // empty blocks above are the accepting cases, and every other
                                    // rule is passed over.
                                    continue;
                                }
                            }
                            // Only the first non-empty location filter is tested, in this order:
                            // category, then hotel chain, then city (only when a country is also
                            // set), then country. A rule with a category list never has its chain,
                            // city or country lists looked at. The Contains tests match plain
                            // substrings inside the stored lists.
                            if (!string.IsNullOrEmpty(lstHotel_ServiceRule[i].CategoryList))
                            {
                                // HotelCategory is turned into text and searched for in
                                // CategoryList. For category 4, the text "4" is looked for.
                                if (!lstHotel_ServiceRule[i].CategoryList.Contains(objHotel_Search_Result.HotelCategory.ToString()))
                                {
                                    continue;
                                }
                            }
                            else if (!string.IsNullOrEmpty(lstHotel_ServiceRule[i].HotelChainCodeList))
                            {
                                // A hotel chain matches when either its own chain code or its
                                // Sabre chain code equals the hotel's chain code.
                                if (!HotelCommonBL.FetchChainsByIds(lstHotel_ServiceRule[i].HotelChainCodeList)
                                    .Where(c => c.ChainCode == objHotel_Search_Result.HotelChainCode || c.SabreChainCode == objHotel_Search_Result.HotelChainCode).Any())
                                {
                                    continue;
                                }
                            }
                            else if (!String.IsNullOrEmpty(lstHotel_ServiceRule[i].CityCodeList) && !String.IsNullOrEmpty(lstHotel_ServiceRule[i].CountryCode))
                            {
                                // A city list is tested only when the rule also has a country. A
                                // rule with a city list and no country falls past both branches
                                // and gets no location test at all.
                                if (!(lstHotel_ServiceRule[i].CityCodeList.Contains(objHotel_Search_Result.HotelcityId.ToString())))
                                {
                                    continue;
                                }
                            }
                            else if (!String.IsNullOrEmpty(lstHotel_ServiceRule[i].CountryCode))
                            {
                                // Reached only when no city-and-country pair was set. A rule with
                                // both lists is therefore decided by its city list alone.
                                if (!(lstHotel_ServiceRule[i].CountryCode.Contains(objHotel_Search_Result.HotelcountryId.ToString())))
                                {
                                    continue;
                                }
                            }

                            // A null Supplier applies to every provider. Otherwise the rule must
                            // name the result's ServiceType exactly.
                            if (lstHotel_ServiceRule[i].Supplier != null && lstHotel_ServiceRule[i].Supplier != objHotel_Search_Result.ServiceType)
                            {
                                continue;
                            }
                            // The booking window is exclusive at both ends, and is checked only
                            // when both limits are set. daycount comes from TimeSpan.Days, which
                            // truncates. A check-in 29 hours away therefore counts as 1 day. With
                            // BookFromDays 0 and BookToDays 30, only 1 to 29 days qualify.
                            if (lstHotel_ServiceRule[i].BookFromDays != null && lstHotel_ServiceRule[i].BookToDays != null)
                            {
                                if (!((daycount > lstHotel_ServiceRule[i].BookFromDays) && daycount < lstHotel_ServiceRule[i].BookToDays))
                                {
                                    continue;
                                }
                            }

                            /* Customer Commission effect to SF */
                            ApplyForOrginalMarkup = true; // True means Effecting SF to Admin MarkUp
                            // With the commission setting at 1, markup rules are skipped for Sabre
                            // results, so markup for them stays 0. The other fee types still
                            // apply.
                            if (Markup_Admin_Commission == 1 && objHotel_Search_Result.ServiceType == OBVATOStaticData.SABRECode)
                            { ApplyForOrginalMarkup = false; } // False means Not Effecting SF to Admin MarkUp and Effecting To Comission Field
                            /* Customer Commission effect to SF */

                            bool ApplyForRetain = lstHotel_ServiceRule[i].IsRetain ?? false;
                            // ApplyOn chooses the base for a percentage rule. SlabApplyOn chooses,
                            // on its own, the base that the amount slab is compared with.
                            string SFEffectOn = lstHotel_ServiceRule[i].ApplyOn;
                            string SFEffectSlabOn = lstHotel_ServiceRule[i].SlabApplyOn;
                            // If the rule has neither Amount nor Percentage, Amount keeps this
                            // starting value, the result's PriceFrom.
                            decimal Amount = objHotel_Search_Result.PriceFrom;
                            decimal NetFareAfterSF = 0;
                            // The slab base is chosen on its own from SlabApplyOn, separately from
                            // the ApplyOn base used for percentages. For an unknown value it stays
                            // 0, and any non-zero FromAmount then excludes the rule.
                            if (SFEffectSlabOn == "Cost" || SFEffectSlabOn == "BaseFare")
                            {
                                NetFareAfterSF = objHotel_Search_Result.PriceFrom;
                            }
                            else if (SFEffectSlabOn == "WithMarkup")
                            {
                                NetFareAfterSF = objHotel_Search_Result.PriceFrom + Ser_Markup;
                            }
                            else if (SFEffectSlabOn == "Net")
                            {
                                NetFareAfterSF = objHotel_Search_Result.PriceFrom + Total_USD_ServiceFee;
                            }
                            // A null SlabApplyOn turns the slab check off, even when FromAmount or
                            // ToAmount is set.
                            if (SFEffectSlabOn != null)
                            {
                                // A null or zero bound means that side of the slab is open. Both
                                // bounds are inclusive: the rule is skipped only when FromAmount
                                // is above the base or ToAmount is below it. Example: From 100, To
                                // 500. A base of 100 or 500 still applies, and 99.99 is skipped.
                                if ((lstHotel_ServiceRule[i].FromAmount != null && lstHotel_ServiceRule[i].FromAmount != 0) || (lstHotel_ServiceRule[i].ToAmount != null && lstHotel_ServiceRule[i].ToAmount != 0))
                                {
                                    if ((lstHotel_ServiceRule[i].FromAmount != null && lstHotel_ServiceRule[i].FromAmount != 0) && lstHotel_ServiceRule[i].FromAmount > NetFareAfterSF)
                                    {
                                        continue;
                                    }
                                    if ((lstHotel_ServiceRule[i].ToAmount != null && lstHotel_ServiceRule[i].ToAmount != 0) && lstHotel_ServiceRule[i].ToAmount < NetFareAfterSF)
                                    {
                                        continue;
                                    }
                                }
                            }


                            // A fixed Amount takes precedence. Percentage is used only when Amount
                            // is null.
                            if (lstHotel_ServiceRule[i].Amount != null)
                            {
                                Amount = Convert.ToDecimal(lstHotel_ServiceRule[i].Amount);
                            }
                            else
                            {
                                if (lstHotel_ServiceRule[i].Percentage != null)
                                {
                                    if (SFEffectOn == "Cost" || SFEffectOn == "BaseFare")
                                    {
                                        Amount = objHotel_Search_Result.PriceFrom;
                                    }
                                    else if (SFEffectOn == "WithMarkup")
                                    {
                                        Amount = objHotel_Search_Result.PriceFrom + Ser_Markup;
                                    }
                                    else if (SFEffectOn == "Net")
                                    {
                                        Amount = objHotel_Search_Result.PriceFrom + Total_USD_ServiceFee;
                                    }
                                    // Percentages are whole numbers. Example: price 200, earlier
                                    // markup 20, ApplyOn "WithMarkup", Percentage 5 gives (200 +
                                    // 20) * 5 / 100 = 11. If ApplyOn matches none of the known
                                    // values, the base stays at the price set above.
                                    Amount = (Amount * Convert.ToDecimal(lstHotel_ServiceRule[i].Percentage)) / 100;
                                }
                            }
                            if (lstHotel_ServiceRule[i].SFType == "GrossServiceFee")
                            {
                                // Each Ser_ value is the retained running total plus only the
                                // current rule's amount. A rule with IsRetain false counts only
                                // until the next matching rule of the same SFType replaces it.
                                // Example: markup rule A of 10, not retained, then markup rule B
                                // of 5, retained. After A, Ser_Markup is 10 and USD_Markup is 0.
                                // After B, Ser_Markup is 0 + 5 = 5 and USD_Markup is 5. A's 10 is
                                // gone.
                                Ser_GrossServiceFee = (USD_GrossServiceFee + Amount);
                                if (ApplyForRetain == true)
                                {
                                    USD_GrossServiceFee = USD_GrossServiceFee + Amount;
                                }
                            }
                            else if ((lstHotel_ServiceRule[i].SFType == "MarkupFee") && (ApplyForOrginalMarkup == true))
                            {
                                // A MarkupFee rule blocked by the commission setting matches none
                                // of these branches, so it adds nothing. The fee fields below are
                                // still rewritten with the current totals.
                                Ser_Markup = (USD_Markup + Amount);
                                if (ApplyForRetain == true)
                                {
                                    USD_Markup = USD_Markup + Amount;
                                }
                            }
                            else if (lstHotel_ServiceRule[i].SFType == "AutoDiscount")
                            {
                                // A discount rule with no coupon code always applies. A
                                // coupon-bound discount applies only when a coupon code is present
                                // and IsValidCouponCode accepts it. The coupon already on the
                                // result is tried before the one in the search request.
                                if (string.IsNullOrEmpty(lstHotel_ServiceRule[i].CouponCode))
                                {
                                    Ser_AutoDiscount = (USD_AutoDiscount + Amount);
                                    if (ApplyForRetain == true)
                                    {
                                        USD_AutoDiscount = USD_AutoDiscount + Amount;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(lstHotel_ServiceRule[i].CouponCode) && !string.IsNullOrEmpty(objHotel_Search_Result.CouponCode))
                                {
                                    // When the result already carries a coupon, this branch is the
                                    // one taken. The request's coupon in the next branch is then
                                    // not tried, even if this check fails.
                                    if (IsValidCouponCode(objHotel_Search_Result.CouponCode, lstHotel_ServiceRule[i].CouponCode))
                                    {
                                        Ser_AutoDiscount = (USD_AutoDiscount + Amount);
                                        if (ApplyForRetain == true)
                                        {
                                            USD_AutoDiscount = USD_AutoDiscount + Amount;
                                        }
                                        // CouponAmount takes the whole running discount, including
                                        // discounts from earlier rules that had no coupon.
                                        objHotel_Search_Result.CouponAmount = Ser_AutoDiscount;
                                    }
                                }
                                else if ((!string.IsNullOrEmpty(lstHotel_ServiceRule[i].CouponCode)) && (!string.IsNullOrEmpty(Hotel_Search_RQ.Hotel_CouponCode)))
                                {
                                    // Reached only when the result has no coupon of its own.
                                    if (IsValidCouponCode(Hotel_Search_RQ.Hotel_CouponCode, lstHotel_ServiceRule[i].CouponCode))
                                    {
                                        Ser_AutoDiscount = (USD_AutoDiscount + Amount);
                                        if (ApplyForRetain == true)
                                        {
                                            USD_AutoDiscount = USD_AutoDiscount + Amount;
                                        }
                                        objHotel_Search_Result.CouponAmount = Ser_AutoDiscount;
                                        objHotel_Search_Result.isCouponCodeapplied = true;
                                        // The request's coupon is copied onto the result so later
                                        // pricing steps find it already applied.
                                        objHotel_Search_Result.CouponCode = Hotel_Search_RQ.Hotel_CouponCode;
                                    }
                                }
                            }
                            else if (lstHotel_ServiceRule[i].SFType == "AdditionalFee")
                            {
                                // Additional fees follow the same retain pattern, but their total
                                // goes only to the result's AdditionalFee field.
                                Ser_AdditionalFee = (USD_AdditionalFee + Amount);
                                if (ApplyForRetain == true)
                                {
                                    USD_AdditionalFee = USD_AdditionalFee + Amount;
                                }
                            }
                            // The total is recomputed after every matching rule, so a later "Net"
                            // based percentage or slab sees the fee from all earlier rules.
                            // AdditionalFee is left out here, so it never reaches the returned
                            // total.
                            Total_USD_ServiceFee = Ser_Markup + Ser_GrossServiceFee - Ser_AutoDiscount;
                            // The fee parts are written after each matching rule, so they end up
                            // holding the values from the last matching rule.
                            objHotel_Search_Result.GrossServiceFee = Ser_GrossServiceFee;
                            // OrginalGrossServiceFee is given the same value as GrossServiceFee.
                            objHotel_Search_Result.OrginalGrossServiceFee = Ser_GrossServiceFee;
                            objHotel_Search_Result.MarkupFee = Ser_Markup;
                            objHotel_Search_Result.AdditionalFee = Ser_AdditionalFee;
                            objHotel_Search_Result.AutoDiscount = Ser_AutoDiscount;
                        }
                    }
                }
            }
            // Returns the total after the last applied rule, or 0 when no rule applied. With the
            // resale flag set, the loop applies nothing and the result is 0.
            return Convert.ToDecimal(Total_USD_ServiceFee);
        }

        /// <summary>
        /// Same rule walk as the search-result overload, but for a room-detail result and priced
        /// from HotelDetail.OrignalPrice. This overload has no slab check, and MarkupFee rules are
        /// not skipped for Sabre by the commission setting.
        /// </summary>
        public static decimal GetServiceFeeVersion4(Hotel_RoomDetail_Result objHotel_RoomDetail_Result, List<Hotel_ServiceRule> lstHotel_ServiceRule)
        {
            // The search request is read the same way as in the other overload. Its check-in date
            // gives daycount, and its trip type and coupon feed the filters.
            Hotel_Search_RQ Hotel_Search_RQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.SearchParams.ToString());
            var Currency_DecimalDigit = String.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString()) ? "" : ObbeMex.Shared.Value("Currency_DecimalDigit_Format");
            UserGroup objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.LoginDetail.ToString());
            int daycount = 0;
            daycount = (Hotel_Search_RQ.CheckInDate - DateTime.Now).Days;
            decimal USD_InputVAT = 0, Ser_InputVAT = 0, Ser_AgencyTax = 0, Ser_SupplierVAT = 0; decimal Ser_GrossServiceFee = 0, Ser_Markup = 0, Ser_AutoDiscount = 0, Ser_AdditionalFee = 0;
            decimal USD_GrossServiceFee = 0, USD_Markup = 0, USD_AutoDiscount = 0, USD_AdditionalFee = 0; decimal USD_SupplierVAT = 0, USD_AgencyTax = 0; decimal Total_USD_ServiceFee = 0;

            // Same early zero for guests and "WLK" users, keyed on the HotelDetail's ServiceType.
            if ((objUserGroup == null) || (objUserGroup.GroupType.ToUpper() == "WLK"))
            {
                if (objHotel_RoomDetail_Result.HotelDetail.ServiceType == OBVATOStaticData.SABRECode || objHotel_RoomDetail_Result.HotelDetail.ServiceType == OBVATOStaticData.Booking)
                {
                    return 0;
                }
            }

            Ser_GrossServiceFee = 0;
            Ser_Markup = 0;
            Ser_AutoDiscount = 0;
            Ser_AdditionalFee = 0;
            // A null or empty list returns 0 and leaves HotelDetail's fee fields as they were.
            if (lstHotel_ServiceRule != null && lstHotel_ServiceRule.Count > 0)
            {
                for (int i = 0; i < lstHotel_ServiceRule.Count; i++)
                {
                    // With Is_DisableSFinResellHotel set, every rule is passed over, nothing on
                    // HotelDetail changes, and the return is 0.
                    if (!objHotel_RoomDetail_Result.HotelDetail.Is_DisableSFinResellHotel)
                    {
                        if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()) != null)
                        {
                            // The agency path makes the same Customer, group and trip-type checks
                            // as the search-result overload, and the group lookup reads the
                            // Corporate list.
                            if (lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.Customer.ToString() || lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString() ||
                                lstHotel_ServiceRule[i].AppliedTo_Type == "Customer Group")
                            {
                                if (lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.Customer.ToString())
                                {
                                    if (lstHotel_ServiceRule[i].AppliedTo_List != null)
                                    {
                                        // Here the agency id is matched with the same "#"
                                        // markers used in the search-result overload.
                                        if (!Convert.ToString(lstHotel_ServiceRule[i].AppliedTo_List).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()).ToString() + "#"))
                                        {
                                            continue;
                                        }
                                    }
                                }
                                else if (lstHotel_ServiceRule[i].AppliedTo_Type == "Customer Group")
                                {
                                    if (lstHotel_ServiceRule[i].CustomerGroupID != null)
                                    {
                                        var corgroup = CorporateAgencyGroupBL.FetchById(Convert.ToInt32(lstHotel_ServiceRule[i].CustomerGroupID));
                                        if (corgroup != null)
                                        {
                                            if (string.IsNullOrEmpty(corgroup.Corporate))
                                            {
                                                continue;
                                            }
                                            if (!Convert.ToString(corgroup.Corporate).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()).ToString() + "#"))
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                }
                                if (Hotel_Search_RQ != null && lstHotel_ServiceRule[i].TripTypeRuleId_List != null)
                                {
                                    if (!(lstHotel_ServiceRule[i].TripTypeRuleId_List.Contains("#" + Hotel_Search_RQ.TripTypeId.ToString() + "#")))
                                    {
                                        continue;
                                    }
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                        {
                            // The sub-agency path accepts SubAgency, General and Customer Group
                            // rules, matches groups against their SubAgency list, and has no
                            // trip-type check.
                            if (lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.SubAgency.ToString() || lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString() ||
                                lstHotel_ServiceRule[i].AppliedTo_Type == "Customer Group")
                            {
                                if (lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.SubAgency.ToString())
                                {
                                    if (lstHotel_ServiceRule[i].AppliedTo_List != null)
                                    {
                                        if (!Convert.ToString(lstHotel_ServiceRule[i].AppliedTo_List).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()).ToString() + "#"))
                                        {
                                            continue;
                                        }
                                    }
                                }
                                else if (lstHotel_ServiceRule[i].AppliedTo_Type == "Customer Group")
                                {
                                    if (lstHotel_ServiceRule[i].CustomerGroupID != null)
                                    {
                                        var corgroup = CorporateAgencyGroupBL.FetchById(Convert.ToInt32(lstHotel_ServiceRule[i].CustomerGroupID));
                                        if (corgroup != null)
                                        {
                                            if (string.IsNullOrEmpty(corgroup.SubAgency))
                                            {
                                                continue;
                                            }
                                            if (!Convert.ToString(corgroup.SubAgency).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()).ToString() + "#"))
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            //if the customer is not logged so we dont need to count Service Rule for Customer or CorporateGroup or SubAgencyGroup
                            if (lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString() && string.IsNullOrEmpty(lstHotel_ServiceRule[i].AppliedTo_List))
                            {

                            }
                            else if (lstHotel_ServiceRule[i].AppliedTo_Type == En_ServiceFeeType_Applied_Type.B2C.ToString() && string.IsNullOrEmpty(lstHotel_ServiceRule[i].AppliedTo_List))
                            {

                            }
                            else
                            {
                                // Guests reach the filters below only with General or B2C rules
                                // whose AppliedTo_List is empty.
                                continue;
                            }
                        }

                        // The location filters keep the first-non-empty order of the search-result
                        // overload, read from HotelDetail: category, chain, city only together
                        // with a country, then country.
                        if (!string.IsNullOrEmpty(lstHotel_ServiceRule[i].CategoryList))
                        {
                            if (!lstHotel_ServiceRule[i].CategoryList.Contains(objHotel_RoomDetail_Result.HotelDetail.HotelCategory.ToString()))
                            {
                                continue;
                            }
                        }
                        else if (!string.IsNullOrEmpty(lstHotel_ServiceRule[i].HotelChainCodeList))
                        {
                            if (!HotelCommonBL.FetchChainsByIds(lstHotel_ServiceRule[i].HotelChainCodeList)
                                .Where(c => c.ChainCode == objHotel_RoomDetail_Result.HotelDetail.HotelChainCode || c.SabreChainCode == objHotel_RoomDetail_Result.HotelDetail.HotelChainCode).Any())
                            {
                                continue;
                            }
                        }
                        else if (!String.IsNullOrEmpty(lstHotel_ServiceRule[i].CityCodeList) && !String.IsNullOrEmpty(lstHotel_ServiceRule[i].CountryCode))
                        {
                            if (!(lstHotel_ServiceRule[i].CityCodeList.Contains(objHotel_RoomDetail_Result.HotelDetail.HotelcityId.ToString())))
                            {
                                continue;
                            }
                        }
                        else if (!String.IsNullOrEmpty(lstHotel_ServiceRule[i].CountryCode))
                        {
                            if (!(lstHotel_ServiceRule[i].CountryCode.Contains(objHotel_RoomDetail_Result.HotelDetail.HotelcountryId.ToString())))
                            {
                                continue;
                            }
                        }

                        if (lstHotel_ServiceRule[i].Supplier != null && lstHotel_ServiceRule[i].Supplier != objHotel_RoomDetail_Result.HotelDetail.ServiceType)
                        {
                            continue;
                        }
                        // Same exclusive booking window, using the truncated day count.
                        if (lstHotel_ServiceRule[i].BookFromDays != null && lstHotel_ServiceRule[i].BookToDays != null)
                        {
                            if (!((daycount > lstHotel_ServiceRule[i].BookFromDays) && daycount < lstHotel_ServiceRule[i].BookToDays))
                            {
                                continue;
                            }
                        }
                        if ((lstHotel_ServiceRule != null) && (lstHotel_ServiceRule.Count > 0))
                        {
                            bool ApplyForRetain = lstHotel_ServiceRule[i].IsRetain ?? false;
                            string SFEffectOn = lstHotel_ServiceRule[i].ApplyOn;
                            // If a rule gives neither Amount nor Percentage, Amount keeps this
                            // starting value.
                            decimal Amount = objHotel_RoomDetail_Result.HotelDetail.OrignalPrice;
                            // A fixed Amount wins over Percentage here too.
                            if (lstHotel_ServiceRule[i].Amount != null)
                            {
                                Amount = Convert.ToDecimal(lstHotel_ServiceRule[i].Amount);
                            }
                            else
                            {
                                if (lstHotel_ServiceRule[i].Percentage != null)
                                {
                                    if (SFEffectOn == "Cost" || SFEffectOn == "BaseFare")
                                    {
                                        Amount = objHotel_RoomDetail_Result.HotelDetail.OrignalPrice;
                                    }
                                    else if (SFEffectOn == "WithMarkup")
                                    {
                                        // Ser_Markup is the markup total so far in this walk.
                                        // Example: OrignalPrice 300 and a 10 percent WithMarkup
                                        // rule give 30 before any markup rule, and (300 + 20) * 10
                                        // / 100 = 32 after a markup rule of 20.
                                        Amount = objHotel_RoomDetail_Result.HotelDetail.OrignalPrice + Ser_Markup;
                                    }
                                    else if (SFEffectOn == "Net")
                                    {
                                        Amount = objHotel_RoomDetail_Result.HotelDetail.OrignalPrice + Total_USD_ServiceFee;
                                    }
                                    Amount = (Amount * Convert.ToDecimal(lstHotel_ServiceRule[i].Percentage)) / 100;
                                }
                            }
                            // Same running-total rule as above: a non-retained amount counts only
                            // until the next matching rule of the same type replaces it.
                            if (lstHotel_ServiceRule[i].SFType == "GrossServiceFee")
                            {
                                Ser_GrossServiceFee = (USD_GrossServiceFee + Amount);
                                if (ApplyForRetain == true)
                                {
                                    USD_GrossServiceFee = USD_GrossServiceFee + Amount;
                                }
                            }
                            else if (lstHotel_ServiceRule[i].SFType == "MarkupFee")
                            {
                                // This overload applies MarkupFee rules for every provider,
                                // because the commission setting is not read here.
                                Ser_Markup = (USD_Markup + Amount);
                                if (ApplyForRetain == true)
                                {
                                    USD_Markup = USD_Markup + Amount;
                                }
                            }
                            else if (lstHotel_ServiceRule[i].SFType == "AutoDiscount")
                            {
                                if (string.IsNullOrEmpty(lstHotel_ServiceRule[i].CouponCode))
                                {
                                    Ser_AutoDiscount = (USD_AutoDiscount + Amount);
                                    if (ApplyForRetain == true)
                                    {
                                        USD_AutoDiscount = USD_AutoDiscount + Amount;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(lstHotel_ServiceRule[i].CouponCode) && !string.IsNullOrEmpty(objHotel_RoomDetail_Result.HotelDetail.CouponCode))
                                {
                                    if (IsValidCouponCode(objHotel_RoomDetail_Result.HotelDetail.CouponCode,lstHotel_ServiceRule[i].CouponCode))
                                    {
                                        Ser_AutoDiscount = (USD_AutoDiscount + Amount);
                                        if (ApplyForRetain == true)
                                        {
                                            USD_AutoDiscount = USD_AutoDiscount + Amount;
                                        }
                                        // CouponAmount takes the running discount total, including
                                        // earlier discounts that had no coupon.
                                        objHotel_RoomDetail_Result.HotelDetail.CouponAmount = Ser_AutoDiscount;
                                    }
                                }
                                else if ((!string.IsNullOrEmpty(lstHotel_ServiceRule[i].CouponCode)) && (!string.IsNullOrEmpty(Hotel_Search_RQ.Hotel_CouponCode)))
                                {
                                    if (IsValidCouponCode(Hotel_Search_RQ.Hotel_CouponCode, lstHotel_ServiceRule[i].CouponCode))
                                    {
                                        Ser_AutoDiscount = (USD_AutoDiscount + Amount);
                                        if (ApplyForRetain == true)
                                        {
                                            USD_AutoDiscount = USD_AutoDiscount + Amount;
                                        }
                                        objHotel_RoomDetail_Result.HotelDetail.CouponAmount = Ser_AutoDiscount;
                                        objHotel_RoomDetail_Result.HotelDetail.isCouponCodeapplied = true;
                                        objHotel_RoomDetail_Result.HotelDetail.CouponCode = Hotel_Search_RQ.Hotel_CouponCode;
                                    }
                                }
                            }
                            else if (lstHotel_ServiceRule[i].SFType == "AdditionalFee")
                            {
                                Ser_AdditionalFee = (USD_AdditionalFee + Amount);
                                if (ApplyForRetain == true)
                                {
                                    USD_AdditionalFee = USD_AdditionalFee + Amount;
                                }
                            }
                            // Markup plus gross fee minus discount. AdditionalFee is stored
                            // separately and is not part of this total.
                            Total_USD_ServiceFee = Ser_Markup + Ser_GrossServiceFee - Ser_AutoDiscount;
                            // Four fee fields are written after each applied rule.
                            // OrginalGrossServiceFee is not set by this overload.
                            objHotel_RoomDetail_Result.HotelDetail.GrossServiceFee = Ser_GrossServiceFee;
                            objHotel_RoomDetail_Result.HotelDetail.MarkupFee = Ser_Markup;
                            objHotel_RoomDetail_Result.HotelDetail.AdditionalFee = Ser_AdditionalFee;
                            objHotel_RoomDetail_Result.HotelDetail.AutoDiscount = Ser_AutoDiscount;
                        }
                    }
                }
            }                      
            return Convert.ToDecimal(Total_USD_ServiceFee);
        }

        /// <summary>
        /// Prices only the rate the user selected in each room, then applies VAT, the minimum
        /// selling price and output VAT to that rate. RoomList[i] is paired by index with
        /// RoomDetail[i] of the search request, so the request must have at least as many room
        /// entries as the result. The return value is the fee of the last room that has a matching
        /// rate.
        /// </summary>
        public static decimal GetServiceFeeWithCouponCode(Hotel_RoomDetail_Result objHotel_RoomDetail_Result, List<Hotel_ServiceRule> lstHotel_ServiceRule)
        {
            Hotel_Search_RQ objHotel_Search_RQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.SearchParams.ToString());
            // The portal settings supply VAT_Supplier, which gates both the input-VAT step before
            // the rule walk and the output-VAT step after it.
            vw_PortalSettings portal = PortalSettingsBL.PortalSettings_User("");
            var Currency_DecimalDigit = String.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString()) ? "" : ObbeMex.Shared.Value("Currency_DecimalDigit_Format");
            UserGroup objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.LoginDetail.ToString());

            int daycount = 0;
            daycount = (objHotel_Search_RQ.CheckInDate - DateTime.Now).Days;

            decimal Ser_InputVAT = 0, Ser_AgencyTax = 0, Ser_SupplierVAT = 0; decimal Ser_GrossServiceFee = 0, Ser_Markup = 0, Ser_AutoDiscount = 0, Ser_AdditionalFee = 0;
            decimal Agency_AgencyTax = 0, USD_GrossServiceFee = 0, USD_Markup = 0, USD_AutoDiscount = 0, USD_AdditionalFee = 0; decimal USD_SupplierVAT = 0, USD_AgencyTax = 0; decimal Total_USD_ServiceFee = 0;
            decimal Price_ExcludingVAT = 0, Rate_InputVAT_Amount = 0;

            // Same early zero as the other pricing methods for guests and "WLK" users on Sabre and
            // Booking hotels. No rate on the result is changed in that case.
            if ((objUserGroup == null) || (objUserGroup.GroupType.ToUpper() == "WLK"))
            {
                if (objHotel_RoomDetail_Result.HotelDetail.ServiceType == OBVATOStaticData.SABRECode || objHotel_RoomDetail_Result.HotelDetail.ServiceType == OBVATOStaticData.Booking)
                {
                    return 0;
                }
            }

            // A fresh VATDetail is used when the session holds none.
            VATDetail VATDetail = new VATDetail();
            if (SessionHelper.GetObjectFromJson<VATDetail>(En_Session.CompanyVatDetail.ToString()) != null)
            { VATDetail = SessionHelper.GetObjectFromJson<VATDetail>(En_Session.CompanyVatDetail.ToString()); }

            // extaxact admin commission to avoide Mine service to be ingored in  Markup Calculation
            var Markup_Admin_Commission = Convert.ToInt32(String.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_CommissionEffectinSF")) ? "0" : ObbeMex.Shared.Value("MISC_CommissionEffectinSF"));

            for (int i = 0; i < objHotel_RoomDetail_Result.RoomList.Count; i++)            //Room List
            {
                // Most providers match the selected code against RoomTypeCode. Multiresien and TBO
                // overwrite that match with their own code fields. The provider names are compared
                // without regard to case.
                var room = (from RoomTypeList in objHotel_RoomDetail_Result.RoomList[i].RoomTypeList where RoomTypeList.RoomTypeCode == objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Selected_RoomTypeCode select RoomTypeList).FirstOrDefault();
                if (objHotel_RoomDetail_Result.HotelDetail.ServiceType.ToString().ToLower() == En_Provider.Multiresien.ToString().ToLower())
                {
                    room = (from RoomTypeList in objHotel_RoomDetail_Result.RoomList[i].RoomTypeList where RoomTypeList.Multiresien_RoomTypeCode == objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Selected_RoomTypeCode select RoomTypeList).FirstOrDefault();
                }
                if (objHotel_RoomDetail_Result.HotelDetail.ServiceType.ToString().ToLower() == En_Provider.TBO.ToString().ToLower())
                {
                    room = (from RoomTypeList in objHotel_RoomDetail_Result.RoomList[i].RoomTypeList where RoomTypeList.TBO_RoomTypeCode == objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Selected_RoomTypeCode select RoomTypeList).FirstOrDefault();
                }

                ////Room Type Rate Filter
                if (objHotel_RoomDetail_Result.RoomList[i].RoomTypeList != null && room != null)
                {
                    // Only the rate whose RateBasisId matches the user's selection is priced.
                    // Other rates of the room type keep their existing values.
                    var Rate = (from RateBasisList in room.RateBasisList where RateBasisList.RateBasisId == objHotel_Search_RQ.RoomDetail[i].Room_BookingDetail.Selected_RateBasisId select RateBasisList).FirstOrDefault();
                    if (Rate != null)
                    {
                        //VATFields Update and Calculation Start
                        if (VATDetail.IsVatActive)
                        {
                            // A null VAT_Supplier becomes empty, which skips the VAT step for
                            // every room.
                            string VATApplicableProviders = portal.VAT_Supplier ?? "";
                            // VAT is removed from the supplier price only when the VAT supplier
                            // setting names this provider and the user's selected suppliers
                            // include the whole setting string.
                            if (!string.IsNullOrEmpty(VATApplicableProviders) && VATApplicableProviders.Contains(objHotel_RoomDetail_Result.HotelDetail.ServiceType) && objHotel_Search_RQ.SelectedSupplier != null && objHotel_Search_RQ.SelectedSupplier.Contains(portal.VAT_Supplier))
                            {
                                //Based on exclusive of Vat- As Per Sabre Team suggestion
                                Price_ExcludingVAT = Rate.PriceOrigin / (1 + (VATDetail.VatRate/100));
                                Rate_InputVAT_Amount = Rate.PriceOrigin - Price_ExcludingVAT;
                                // Rate.Price is rebuilt from PriceOrigin rather than from its
                                // current value. With the same PriceOrigin and VatRate, running
                                // this step again gives the same price.
                                Rate.Price = Price_ExcludingVAT;
                            }
                        }
                        //VATFields Update and Calculation End

                        //Service Fee Calculation Start
                        if ((lstHotel_ServiceRule != null) && (lstHotel_ServiceRule.Count > 0))
                        {
                            // All totals are reset for each room's rate, so fees never carry over
                            // from one room to the next.
                            Ser_GrossServiceFee = 0; Ser_Markup = 0; Ser_AutoDiscount = 0; Ser_AdditionalFee = 0; Ser_InputVAT = 0; Ser_AgencyTax = 0; Ser_SupplierVAT = 0;
                            USD_SupplierVAT = 0; Agency_AgencyTax = 0; USD_GrossServiceFee = 0; USD_Markup = 0; USD_AutoDiscount = 0; USD_AdditionalFee = 0; USD_AgencyTax = 0; Total_USD_ServiceFee = 0;
                            // Runs the whole rule list once for this rate. The totals were reset
                            // just above.
                            for (int j = 0; j < lstHotel_ServiceRule.Count; j++)
                            {
                                //Agency Applicable Fee Start
                                if (!objHotel_RoomDetail_Result.HotelDetail.Is_DisableSFinResellHotel)
                                {
                                    if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()) != null)
                                    {
                                        // This method leaves out Customer Group rules on both the
                                        // agency path and the sub-agency path. The anonymous path
                                        // accepts any General or B2C rule, whether or not it has
                                        // an AppliedTo_List.
                                        if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.Customer.ToString() || lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString())
                                        {
                                            if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.Customer.ToString())
                                            {
                                                if (lstHotel_ServiceRule[j].AppliedTo_List != null)
                                                {
                                                    if (!Convert.ToString(lstHotel_ServiceRule[j].AppliedTo_List).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()).ToString() + "#"))
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }
                                            // The trip-type filter applies only on the agency
                                            // path, as in the other methods.
                                            if (objHotel_Search_RQ != null && lstHotel_ServiceRule[j].TripTypeRuleId_List != null)
                                            {
                                                if (!(lstHotel_ServiceRule[j].TripTypeRuleId_List.Contains("#" + objHotel_Search_RQ.TripTypeId.ToString() + "#")))
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    else if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                                    {
                                        if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.SubAgency.ToString() || lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString())
                                        {
                                            if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.SubAgency.ToString())
                                            {
                                                if (lstHotel_ServiceRule[j].AppliedTo_List != null)
                                                {
                                                    if (!Convert.ToString(lstHotel_ServiceRule[j].AppliedTo_List).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()).ToString() + "#"))
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        //if the customer is not logged so we dont need to count Service Rule for Customer or CorporateGroup or SubAgencyGroup
                                        if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString())
                                        {

                                        }
                                        else if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.B2C.ToString())
                                        {

                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(lstHotel_ServiceRule[j].CategoryList))
                                    {
                                        if (!lstHotel_ServiceRule[j].CategoryList.Contains(objHotel_RoomDetail_Result.HotelDetail.HotelCategory.ToString()))
                                        {
                                            continue;
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(lstHotel_ServiceRule[j].HotelChainCodeList))
                                    {
                                        if (!HotelCommonBL.FetchChainsByIds(lstHotel_ServiceRule[j].HotelChainCodeList)
                                            .Where(c => c.ChainCode == objHotel_RoomDetail_Result.HotelDetail.HotelChainCode || c.SabreChainCode == objHotel_RoomDetail_Result.HotelDetail.HotelChainCode).Any())
                                        {
                                            continue;
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(lstHotel_ServiceRule[j].CityCodeList))
                                    {
                                        // Unlike the Version4 methods, a city list is tested here
                                        // even without a country, and the country list is tested
                                        // only when no city list is set.
                                        if (!(lstHotel_ServiceRule[j].CityCodeList.Contains(objHotel_RoomDetail_Result.HotelDetail.HotelcityId.ToString())))
                                        {
                                            continue;
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(lstHotel_ServiceRule[j].CountryCode) && (string.IsNullOrEmpty(lstHotel_ServiceRule[j].CityCodeList)))
                                    {
                                        if (!(lstHotel_ServiceRule[j].CountryCode.Contains(objHotel_RoomDetail_Result.HotelDetail.HotelcountryId.ToString())))
                                        {
                                            continue;
                                        }
                                    }

                                    if (lstHotel_ServiceRule[j].Supplier != null && lstHotel_ServiceRule[j].Supplier != objHotel_RoomDetail_Result.HotelDetail.ServiceType)
                                    {
                                        continue;
                                    }
                                    if (lstHotel_ServiceRule[j].BookFromDays != null && lstHotel_ServiceRule[j].BookToDays != null)
                                    {
                                        if (!((daycount > lstHotel_ServiceRule[j].BookFromDays) && daycount < lstHotel_ServiceRule[j].BookToDays))
                                        {
                                            continue;
                                        }
                                    }
                                    //Agency Applicable Fee End
                                    if (lstHotel_ServiceRule != null && lstHotel_ServiceRule.Count > 0)
                                    {
                                        bool ApplyForRetain = lstHotel_ServiceRule[j].IsRetain ?? false;
                                        string SFEffectOn = lstHotel_ServiceRule[j].ApplyOn;
                                        // The base is Rate.Price, which is already net of VAT when
                                        // VAT was backed out above.
                                        decimal Amount = Rate.Price;

                                        ///* Customer Commission effect to SF */
                                        bool ApplyForOrginalMarkup = true;
                                        // With the commission setting at 1, MarkupFee rules on
                                        // Sabre hotels add nothing here. The other fee types still
                                        // apply.
                                        if (Markup_Admin_Commission == 1 && objHotel_RoomDetail_Result.HotelDetail.ServiceType == OBVATOStaticData.SABRECode)
                                        { ApplyForOrginalMarkup = false; }
                                        ///* Customer Commission effect to SF */
                                        string SFEffectSlabOn = lstHotel_ServiceRule[j].SlabApplyOn;
                                        decimal NetFareAfterSF = 0;
                                        if (SFEffectSlabOn == "Cost" || SFEffectSlabOn == "BaseFare")
                                        {
                                            NetFareAfterSF = Rate.Price;
                                        }
                                        else if (SFEffectSlabOn == "WithMarkup")
                                        {
                                            NetFareAfterSF = Rate.Price + Ser_Markup;
                                        }
                                        else if (SFEffectSlabOn == "Net")
                                        {
                                            NetFareAfterSF = Rate.Price + Total_USD_ServiceFee;
                                        }
                                        if (SFEffectSlabOn != null)
                                        {
                                            if ((lstHotel_ServiceRule[j].FromAmount != null && lstHotel_ServiceRule[j].FromAmount != 0) || (lstHotel_ServiceRule[j].ToAmount != null && lstHotel_ServiceRule[j].ToAmount != 0))
                                            {
                                                // Example: FromAmount 200 and ToAmount 0 on a Cost
                                                // slab, with Rate.Price 150. Since 200 is above 150,
                                                // the rule is passed over. The zero ToAmount leaves
                                                // the upper side open.
                                                if ((lstHotel_ServiceRule[j].FromAmount != null && lstHotel_ServiceRule[j].FromAmount != 0) && lstHotel_ServiceRule[j].FromAmount > NetFareAfterSF)
                                                {
                                                    continue;
                                                }
                                                if ((lstHotel_ServiceRule[j].ToAmount != null && lstHotel_ServiceRule[j].ToAmount != 0) && lstHotel_ServiceRule[j].ToAmount < NetFareAfterSF)
                                                {
                                                    continue;
                                                }
                                            }
                                        }


                                        if (lstHotel_ServiceRule[j].Amount != null)
                                        {
                                            Amount = Convert.ToDecimal(lstHotel_ServiceRule[j].Amount);
                                        }
                                        else
                                        {
                                            if (lstHotel_ServiceRule[j].Percentage != null)
                                            {
                                                if (SFEffectOn == "Cost" || SFEffectOn == "BaseFare")
                                                {
                                                    Amount = Rate.Price;
                                                }
                                                else if (SFEffectOn == "WithMarkup")
                                                {
                                                    Amount = Rate.Price + Ser_Markup;
                                                }
                                                else if (SFEffectOn == "Net")
                                                {
                                                    Amount = Rate.Price + Total_USD_ServiceFee;
                                                }
                                                // Example: Rate.Price 100, an earlier gross fee of 5
                                                // with no markup or discount so far, and a 10
                                                // percent Net rule give (100 + 5) * 10 / 100 = 10.5.
                                                Amount = (Amount * Convert.ToDecimal(lstHotel_ServiceRule[j].Percentage)) / 100;
                                            }
                                        }
                                        if (lstHotel_ServiceRule[j].SFType == "GrossServiceFee")
                                        {
                                            Ser_GrossServiceFee = (USD_GrossServiceFee + Amount);
                                            if (ApplyForRetain == true)
                                            {
                                                USD_GrossServiceFee = USD_GrossServiceFee + Amount;
                                            }
                                        }
                                        else if ((lstHotel_ServiceRule[j].SFType == "MarkupFee") && (ApplyForOrginalMarkup == true))
                                        {
                                            Ser_Markup = (USD_Markup + Amount);
                                            if (ApplyForRetain == true)
                                            {
                                                USD_Markup = USD_Markup + Amount;
                                            }
                                        }
                                        else if (lstHotel_ServiceRule[j].SFType == "AdditionalFee")
                                        {
                                            Ser_AdditionalFee = (USD_AdditionalFee + Amount);
                                            if (ApplyForRetain == true)
                                            {
                                                USD_AdditionalFee = USD_AdditionalFee + Amount;
                                            }
                                        }
                                        else if (lstHotel_ServiceRule[j].SFType == "AutoDiscount")
                                        {
                                            if (string.IsNullOrEmpty(lstHotel_ServiceRule[j].CouponCode))
                                            {
                                                Ser_AutoDiscount = (USD_AutoDiscount + Amount);
                                                if (ApplyForRetain == true)
                                                {
                                                    USD_AutoDiscount = USD_AutoDiscount + Amount;
                                                }
                                            }
                                            else if (!string.IsNullOrEmpty(lstHotel_ServiceRule[j].CouponCode) && !string.IsNullOrEmpty(objHotel_RoomDetail_Result.HotelDetail.CouponCode))
                                            {
                                                if (IsValidCouponCode(objHotel_RoomDetail_Result.HotelDetail.CouponCode,lstHotel_ServiceRule[j].CouponCode))
                                                {
                                                    Ser_AutoDiscount = (USD_AutoDiscount + Amount);
                                                    if (ApplyForRetain == true)
                                                    {
                                                        USD_AutoDiscount = USD_AutoDiscount + Amount;
                                                    }
                                                }
                                            }
                                            else if(!string.IsNullOrEmpty(lstHotel_ServiceRule[j].CouponCode) && !string.IsNullOrEmpty(objHotel_Search_RQ.Hotel_CouponCode) && IsValidCouponCode(objHotel_Search_RQ.Hotel_CouponCode,lstHotel_ServiceRule[j].CouponCode))
                                            {
                                                Ser_AutoDiscount = (USD_AutoDiscount + Amount);
                                                if (ApplyForRetain == true)
                                                {
                                                    USD_AutoDiscount = USD_AutoDiscount + Amount;
                                                }

                                                // Only the request-coupon branch marks the coupon as
                                                // applied. This method never sets CouponAmount.
                                                objHotel_RoomDetail_Result.HotelDetail.isCouponCodeapplied = true;
                                                objHotel_RoomDetail_Result.HotelDetail.CouponCode = objHotel_Search_RQ.Hotel_CouponCode;
                                            }
                                        }
                                        Total_USD_ServiceFee = Ser_Markup + Ser_GrossServiceFee - Ser_AutoDiscount;
                                    }
                                }
                            }
                        }
                        //Service Fee Calculation End

                        decimal diffamount = 0;
                        // ServiceFee and NetPrice are set before the minimum-price check, so the
                        // check compares the floor with the price including the fee.
                        Rate.ServiceFee = Total_USD_ServiceFee;
                        Rate.NetPrice = Rate.Price + Rate.ServiceFee;
                        // A MinimumSellingPrice of 0 means no floor. The floor is enforced only
                        // for guests and "WLK" users. The gap is booked as extra markup so the fee
                        // parts still add up. Example: floor 150, net 130. The gap is 20, markup
                        // rises by 20, ServiceFee rises by 20, and NetPrice becomes 150.
                        if (Rate.MinimumSellingPrice != 0)
                        {
                            // Logged-in users in any other group keep the computed net price, even
                            // when it is below MinimumSellingPrice.
                            if ((objUserGroup == null) || (objUserGroup.GroupType.ToUpper() == "WLK"))
                            {
                                if (Rate.MinimumSellingPrice > Rate.NetPrice)
                                {
                                    diffamount = Rate.MinimumSellingPrice - Rate.NetPrice;
                                    if (diffamount > 0)
                                    {
                                        Rate.NetPrice = Rate.MinimumSellingPrice;
                                        Ser_Markup = Ser_Markup + diffamount;
                                        Total_USD_ServiceFee = Total_USD_ServiceFee + diffamount;
                                        Rate.ServiceFee = Total_USD_ServiceFee;
                                    }
                                }
                            }
                        }
                        Rate.GrossServiceFee = Ser_GrossServiceFee;
                        Rate.OriginalGrossServiceFee = Ser_GrossServiceFee;
                        // MarkupFee includes any minimum-price gap added above.
                        Rate.MarkupFee = Ser_Markup;
                        Rate.AdditionalFee = Ser_AdditionalFee;
                        Rate.AutoDiscount = Ser_AutoDiscount;

                        // Output VAT is charged on the net price, which includes the fee. Example:
                        // net 120 at 15 gives VATAmount 18 and NetPrice 138. Input VAT keeps the
                        // value from the last room where VAT was backed out.
                        if (VATDetail.IsVatActive && !string.IsNullOrEmpty(portal.VAT_Supplier) && objHotel_Search_RQ.SelectedSupplier != null && portal.VAT_Supplier.Contains(objHotel_RoomDetail_Result.HotelDetail.ServiceType) && objHotel_Search_RQ.SelectedSupplier.Contains(portal.VAT_Supplier))
                        {
                            Rate.InputVAT = Rate_InputVAT_Amount;
                            Rate.VATCode = VATDetail.VatCode;
                            Rate.VATRate = VATDetail.VatRate;
                            // VATAmount is added after the floor, so the minimum selling price is
                            // compared with the price before output VAT.
                            Rate.VATAmount = (Rate.NetPrice * VATDetail.VatRate) / 100;
                            Rate.NetPrice = Rate.NetPrice + Rate.VATAmount;
                        }
                    }                    
                }
            }
            // Example: two rooms priced at fees 12 and 8 return 8, not 20. The value includes any
            // minimum-price gap added for that room.
            return Convert.ToDecimal(Total_USD_ServiceFee);
        }

        /// <summary>
        /// Reprices every rate of every room type in the room-detail result held in session, then
        /// stores the result and the search request back in session. Rules come from
        /// FetchAllActive, so they run in ExecutionSequence order.
        /// </summary>
        public static void ApplyServiceFee2()
        {
            // The search request is changed in place when the selected rate's booking detail is
            // updated below. It is then passed to KeepChosenRooms.
            Hotel_Search_RQ objHotel_Search_RQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.SearchParams.ToString());
            // The room detail is read from session twice, giving two separate objects. Rates are
            // written on the first object, and only that object is saved back. Coupon fields are
            // set on the first one as well.
            Hotel_RoomDetail_Result objHotel_RoomDetail_Result = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelRoomDetail.ToString());
            // A null or empty list skips the rule walk, but each rate still goes through the
            // booking-detail, rounding, floor and VAT steps.
            List<Hotel_ServiceRule> lstHotel_ServiceRule = HotelServiceRuleBL.FetchAllActive();
            // Rounding runs below only when this setting is 1.
            int round = ObbeMex.Shared.Value<int>("Currency_RoundOffDecimalDigit_IsActive", "0");
            UserGroup objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.LoginDetail.ToString());
            // The discount branches read coupon codes from this second copy, which this method
            // does not change.
            Hotel_RoomDetail_Result objSession_RoomDetail_Result = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelRoomDetail.ToString());
            vw_PortalSettings portal = PortalSettingsBL.PortalSettings_User("");
            int daycount = 0;
            daycount = (objHotel_Search_RQ.CheckInDate - DateTime.Now).Days;
            decimal Ser_GrossServiceFee = 0, Ser_Markup = 0, Ser_AutoDiscount = 0, Ser_AdditionalFee = 0;
            decimal USD_GrossServiceFee = 0, USD_Markup = 0, USD_AutoDiscount = 0, USD_AdditionalFee = 0; decimal Total_USD_ServiceFee = 0;
            decimal Price_ExcludingVAT = 0, Rate_InputVAT_Amount = 0;

            if ((objUserGroup == null) || (objUserGroup.GroupType.ToUpper() == "WLK"))
            {
                // Guests and "WLK" users get no repricing on Sabre and Booking hotels. The session
                // is not written in that case.
                if (objHotel_RoomDetail_Result.HotelDetail.ServiceType == OBVATOStaticData.SABRECode || objHotel_RoomDetail_Result.HotelDetail.ServiceType == OBVATOStaticData.Booking)
                {
                    return;
                }
            }

            VATDetail VATDetail = new VATDetail();
            // The presence check here is on the raw session string. When it is present, the value
            // is then deserialized.
            if (HttpContextHelper.Current.Session.GetString(En_Session.CompanyVatDetail.ToString()) != null)
            { VATDetail = SessionHelper.GetObjectFromJson<VATDetail>(En_Session.CompanyVatDetail.ToString()); }

            // extaxact admin commission to avoide Mine service to be ingored in  Markup Calculation
            var Markup_Admin_Commission = Convert.ToInt32(String.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_CommissionEffectinSF")) ? "0" : ObbeMex.Shared.Value("MISC_CommissionEffectinSF"));

            // Every rate of every room type is priced, not only the selected one.
            for (int x = 0; x < objHotel_RoomDetail_Result.RoomList.Count; x++)
            {
                if (objHotel_RoomDetail_Result.RoomList[x].RoomTypeList == null)
                {
                    continue;
                }
                for (int y = 0; y < objHotel_RoomDetail_Result.RoomList[x].RoomTypeList.Count; y++)
                {
                    var RoomType = objHotel_RoomDetail_Result.RoomList[x].RoomTypeList[y];
                    // Each room type needs a RateBasisList, since Count is read from it directly.
                    for (int z = 0; z < RoomType.RateBasisList.Count; z++)
                    {
                        var Rate = RoomType.RateBasisList[z];

                        //VATFields Update and Calculation Start
                        if (VATDetail.IsVatActive && objHotel_Search_RQ.SelectedSupplier != null && !string.IsNullOrEmpty(portal.VAT_Supplier))
                        {
                            // VAT is backed out when any supplier in the comma-separated VAT
                            // setting appears exactly in the user's comma-separated selected
                            // suppliers.
                            if (portal.VAT_Supplier.Split(',').Any(supplier => objHotel_Search_RQ.SelectedSupplier.Split(',').Contains(supplier)))
                            {
                                // Example: VAT_Supplier "A,B" and SelectedSupplier "B,C" share
                                // "B", so VAT is backed out. Price is rebuilt from PriceOrigin, so
                                // calling this method again does not back VAT out twice.
                                Price_ExcludingVAT = Rate.PriceOrigin / (1 + (VATDetail.VatRate / 100));
                                // Rate_InputVAT_Amount is not reset per rate. A rate that skips
                                // the VAT step keeps the value from the previous rate.
                                Rate_InputVAT_Amount = Rate.PriceOrigin - Price_ExcludingVAT;
                                Rate.Price = Price_ExcludingVAT;
                            }
                        }
                        //VATFields Update and Calculation End

                        //Service Fee Calculation Start
                        if ((lstHotel_ServiceRule != null) && (lstHotel_ServiceRule.Count > 0))
                        {
                            // The fee totals restart for every rate, so nothing carries from one
                            // rate to the next through them.
                            Ser_GrossServiceFee = 0; Ser_Markup = 0; Ser_AutoDiscount = 0; Ser_AdditionalFee = 0;
                            USD_GrossServiceFee = 0; USD_Markup = 0; USD_AutoDiscount = 0; USD_AdditionalFee = 0; Total_USD_ServiceFee = 0;
                            for (int j = 0; j < lstHotel_ServiceRule.Count; j++)
                            {
                                // Hotels with service fees disabled for resale get no rules. Their
                                // rates still go through the rounding, the minimum price and VAT
                                // below.
                                if (objHotel_RoomDetail_Result.HotelDetail.Is_DisableSFinResellHotel)
                                {
                                    continue;
                                }
                                //Agency Applicable Fee Start
                                if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()) != null)
                                {
                                    // The agency path accepts Customer, General and Customer Group
                                    // rules, checks groups against their Corporate list, and
                                    // applies the trip-type check.
                                    if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.Customer.ToString() || lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString() ||
                                        lstHotel_ServiceRule[j].AppliedTo_Type == "Customer Group")
                                    {
                                        if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.Customer.ToString())
                                        {
                                            if (lstHotel_ServiceRule[j].AppliedTo_List != null)
                                            {
                                                if (!Convert.ToString(lstHotel_ServiceRule[j].AppliedTo_List).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()).ToString() + "#"))
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                        else if (lstHotel_ServiceRule[j].AppliedTo_Type == "Customer Group")
                                        {
                                            if (lstHotel_ServiceRule[j].CustomerGroupID != null)
                                            {
                                                var corgroup = CorporateAgencyGroupBL.FetchById(Convert.ToInt32(lstHotel_ServiceRule[j].CustomerGroupID));
                                                if (corgroup != null)
                                                {
                                                    if (string.IsNullOrEmpty(corgroup.Corporate))
                                                    {
                                                        continue;
                                                    }
                                                    if (!Convert.ToString(corgroup.Corporate).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()).ToString() + "#"))
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                        if (objHotel_Search_RQ != null && lstHotel_ServiceRule[j].TripTypeRuleId_List != null)
                                        {
                                            if (!(lstHotel_ServiceRule[j].TripTypeRuleId_List.Contains("#" + objHotel_Search_RQ.TripTypeId.ToString() + "#")))
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                                {
                                    if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.SubAgency.ToString() || lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString() ||
                                        lstHotel_ServiceRule[j].AppliedTo_Type == "Customer Group")
                                    {
                                        if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.SubAgency.ToString())
                                        {
                                            if (lstHotel_ServiceRule[j].AppliedTo_List != null)
                                            {
                                                if (!Convert.ToString(lstHotel_ServiceRule[j].AppliedTo_List).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()).ToString() + "#"))
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                        else if (lstHotel_ServiceRule[j].AppliedTo_Type == "Customer Group")
                                        {
                                            if (lstHotel_ServiceRule[j].CustomerGroupID != null)
                                            {
                                                var corgroup = CorporateAgencyGroupBL.FetchById(Convert.ToInt32(lstHotel_ServiceRule[j].CustomerGroupID));
                                                if (corgroup != null)
                                                {
                                                    if (string.IsNullOrEmpty(corgroup.SubAgency))
                                                    {
                                                        continue;
                                                    }
                                                    if (!Convert.ToString(corgroup.SubAgency).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()).ToString() + "#"))
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    //if the customer is not logged so only General and B2C rules are counted
                                    if (lstHotel_ServiceRule[j].AppliedTo_Type != En_ServiceFeeType_Applied_Type.B2C.ToString() && lstHotel_ServiceRule[j].AppliedTo_Type != En_ServiceFeeType_Applied_Type.General.ToString())
                                    {
                                        // Unlike the Version4 methods, an AppliedTo_List on a
                                        // General or B2C rule does not exclude that rule for
                                        // guests here.
                                        continue;
                                    }
                                }

                                // The location order matches GetServiceFeeWithCouponCode:
                                // category, chain, city, then country only when no city list is
                                // set.
                                if (!string.IsNullOrEmpty(lstHotel_ServiceRule[j].CategoryList))
                                {
                                    if (!lstHotel_ServiceRule[j].CategoryList.Contains(objHotel_RoomDetail_Result.HotelDetail.HotelCategory.ToString()))
                                    {
                                        continue;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(lstHotel_ServiceRule[j].HotelChainCodeList))
                                {
                                    if (!HotelCommonBL.FetchChainsByIds(lstHotel_ServiceRule[j].HotelChainCodeList)
                                        .Where(c => c.ChainCode == objHotel_RoomDetail_Result.HotelDetail.HotelChainCode || c.SabreChainCode == objHotel_RoomDetail_Result.HotelDetail.HotelChainCode).Any())
                                    {
                                        continue;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(lstHotel_ServiceRule[j].CityCodeList))
                                {
                                    if (!(lstHotel_ServiceRule[j].CityCodeList.Contains(objHotel_RoomDetail_Result.HotelDetail.HotelcityId.ToString())))
                                    {
                                        continue;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(lstHotel_ServiceRule[j].CountryCode) && (string.IsNullOrEmpty(lstHotel_ServiceRule[j].CityCodeList)))
                                {
                                    if (!(lstHotel_ServiceRule[j].CountryCode.Contains(objHotel_RoomDetail_Result.HotelDetail.HotelcountryId.ToString())))
                                    {
                                        continue;
                                    }
                                }

                                if (lstHotel_ServiceRule[j].Supplier != null && lstHotel_ServiceRule[j].Supplier != objHotel_RoomDetail_Result.HotelDetail.ServiceType)
                                {
                                    continue;
                                }
                                if (lstHotel_ServiceRule[j].BookFromDays != null && lstHotel_ServiceRule[j].BookToDays != null)
                                {
                                    if (!((daycount > lstHotel_ServiceRule[j].BookFromDays) && daycount < lstHotel_ServiceRule[j].BookToDays))
                                    {
                                        continue;
                                    }
                                }
                                //Agency Applicable Fee End

                                /* Customer Commission effect to SF */
                                bool ApplyForOrginalMarkup = true;
                                if (Markup_Admin_Commission == 1 && objHotel_RoomDetail_Result.HotelDetail.ServiceType == OBVATOStaticData.SABRECode)
                                { ApplyForOrginalMarkup = false; }
                                /* Customer Commission effect to SF */

                                bool ApplyForRetain = lstHotel_ServiceRule[j].IsRetain ?? false;
                                string SFEffectOn = lstHotel_ServiceRule[j].ApplyOn;
                                string SFEffectSlabOn = lstHotel_ServiceRule[j].SlabApplyOn;
                                // Rate.Price here already reflects the VAT step above when that
                                // step ran for this rate.
                                decimal Amount = Rate.Price;
                                decimal NetFareAfterSF = 0;
                                if (SFEffectSlabOn == "Cost" || SFEffectSlabOn == "BaseFare")
                                {
                                    NetFareAfterSF = Rate.Price;
                                }
                                else if (SFEffectSlabOn == "WithMarkup")
                                {
                                    NetFareAfterSF = Rate.Price + Ser_Markup;
                                }
                                else if (SFEffectSlabOn == "Net")
                                {
                                    NetFareAfterSF = Rate.Price + Total_USD_ServiceFee;
                                }
                                if (SFEffectSlabOn != null)
                                {
                                    if ((lstHotel_ServiceRule[j].FromAmount != null && lstHotel_ServiceRule[j].FromAmount != 0) || (lstHotel_ServiceRule[j].ToAmount != null && lstHotel_ServiceRule[j].ToAmount != 0))
                                    {
                                        if ((lstHotel_ServiceRule[j].FromAmount != null && lstHotel_ServiceRule[j].FromAmount != 0) && lstHotel_ServiceRule[j].FromAmount > NetFareAfterSF)
                                        {
                                            continue;
                                        }
                                        if ((lstHotel_ServiceRule[j].ToAmount != null && lstHotel_ServiceRule[j].ToAmount != 0) && lstHotel_ServiceRule[j].ToAmount < NetFareAfterSF)
                                        {
                                            continue;
                                        }
                                    }
                                }

                                if (lstHotel_ServiceRule[j].Amount != null)
                                {
                                    Amount = Convert.ToDecimal(lstHotel_ServiceRule[j].Amount);
                                }
                                else
                                {
                                    if (lstHotel_ServiceRule[j].Percentage != null)
                                    {
                                        if (SFEffectOn == "Cost" || SFEffectOn == "BaseFare")
                                        {
                                            Amount = Rate.Price;
                                        }
                                        else if (SFEffectOn == "WithMarkup")
                                        {
                                            Amount = Rate.Price + Ser_Markup;
                                        }
                                        else if (SFEffectOn == "Net")
                                        {
                                            Amount = Rate.Price + Total_USD_ServiceFee;
                                        }
                                        // Example: Rate.Price 80 and an earlier markup rule of 8,
                                        // then a 5 percent WithMarkup rule, give (80 + 8) * 5 /
                                        // 100 = 4.4.
                                        Amount = (Amount * Convert.ToDecimal(lstHotel_ServiceRule[j].Percentage)) / 100;
                                    }
                                }
                                if (lstHotel_ServiceRule[j].SFType == "GrossServiceFee")
                                {
                                    Ser_GrossServiceFee = (USD_GrossServiceFee + Amount);
                                    if (ApplyForRetain == true)
                                    {
                                        USD_GrossServiceFee = USD_GrossServiceFee + Amount;
                                    }
                                }
                                else if ((lstHotel_ServiceRule[j].SFType == "MarkupFee") && (ApplyForOrginalMarkup == true))
                                {
                                    Ser_Markup = (USD_Markup + Amount);
                                    if (ApplyForRetain == true)
                                    {
                                        USD_Markup = USD_Markup + Amount;
                                    }
                                }
                                else if (lstHotel_ServiceRule[j].SFType == "AdditionalFee")
                                {
                                    Ser_AdditionalFee = (USD_AdditionalFee + Amount);
                                    if (ApplyForRetain == true)
                                    {
                                        USD_AdditionalFee = USD_AdditionalFee + Amount;
                                    }
                                }
                                else if (lstHotel_ServiceRule[j].SFType == "AutoDiscount")
                                {
                                    if (string.IsNullOrEmpty(lstHotel_ServiceRule[j].CouponCode))
                                    {
                                        Ser_AutoDiscount = (USD_AutoDiscount + Amount);
                                        if (ApplyForRetain == true)
                                        {
                                            USD_AutoDiscount = USD_AutoDiscount + Amount;
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(lstHotel_ServiceRule[j].CouponCode) && !string.IsNullOrEmpty(objSession_RoomDetail_Result.HotelDetail.CouponCode))
                                    {
                                        if (IsValidCouponCode(objSession_RoomDetail_Result.HotelDetail.CouponCode, lstHotel_ServiceRule[j].CouponCode))
                                        {
                                            Ser_AutoDiscount = (USD_AutoDiscount + Amount);
                                            if (ApplyForRetain == true)
                                            {
                                                USD_AutoDiscount = USD_AutoDiscount + Amount;
                                            }
                                            objHotel_RoomDetail_Result.HotelDetail.CouponAmount = Ser_AutoDiscount;
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(lstHotel_ServiceRule[j].CouponCode) && !string.IsNullOrEmpty(objHotel_Search_RQ.Hotel_CouponCode) && IsValidCouponCode(objHotel_Search_RQ.Hotel_CouponCode, lstHotel_ServiceRule[j].CouponCode))
                                    {
                                        Ser_AutoDiscount = (USD_AutoDiscount + Amount);
                                        if (ApplyForRetain == true)
                                        {
                                            USD_AutoDiscount = USD_AutoDiscount + Amount;
                                        }
                                        objHotel_RoomDetail_Result.HotelDetail.CouponAmount = Ser_AutoDiscount;
                                        objHotel_RoomDetail_Result.HotelDetail.isCouponCodeapplied = true;
                                        objHotel_RoomDetail_Result.HotelDetail.CouponCode = objHotel_Search_RQ.Hotel_CouponCode;
                                    }
                                }
                                Total_USD_ServiceFee = Ser_Markup + Ser_GrossServiceFee - Ser_AutoDiscount;
                            }
                        }
                        //Service Fee Calculation End

                        decimal diffamount = 0;
                        // ServiceFee and NetPrice first reflect the rule walk alone. Rounding
                        // below may raise or lower both, and the floor may raise them.
                        Rate.ServiceFee = Total_USD_ServiceFee;
                        Rate.NetPrice = Rate.Price + Rate.ServiceFee;
                        // A null BookingDetail means no selection is saved for this room.
                        var BookingDetail = objHotel_Search_RQ.RoomDetail[x].Room_BookingDetail;
                        // Only the selected rate of the room type the user selected updates the
                        // booking detail. Its saved net price is taken before rounding, the
                        // minimum price and VAT. RoomDetail must have an entry for each room index x.
                        if (BookingDetail != null && BookingDetail.Selected_RoomTypeCode == RoomType.RoomTypeCode && BookingDetail.Selected_RateBasisId == Rate.RateBasisId)
                        {
                            // Selected_RateBasis_OrginalPrice takes Rate.Price, which is the
                            // VAT-reduced price when VAT was backed out.
                            BookingDetail.Selected_RateBasis_OrginalPrice = Rate.Price;
                            BookingDetail.Selected_RateBasis_ServiceFee = Rate.ServiceFee;
                            BookingDetail.Selected_RateBasis_NetPrice = Rate.NetPrice;
                        }
                        // The signed rounding gap is added to markup, so the net price becomes the
                        // rounded value even when it rounds down. It is applied before the minimum-price
                        // floor. Any failure in rounding leaves the unrounded price as it was.
                        if (round == 1)
                        {
                            try
                            {
                                // If RoundOffTotalByDecimalPlace turns 103.456 into 103.46, the
                                // difference 0.004 goes into markup and the net price becomes
                                // 103.46. A downward rounding gives a negative difference and
                                // lowers the markup.
                                decimal roundDifference = CommonBL.RoundOffTotalByDecimalPlace(Rate.NetPrice) - Rate.NetPrice;
                                Ser_Markup = Ser_Markup + roundDifference;
                                Total_USD_ServiceFee = Ser_Markup + Ser_GrossServiceFee - Ser_AutoDiscount;
                                Rate.ServiceFee = Total_USD_ServiceFee;
                                Rate.NetPrice = Rate.Price + Rate.ServiceFee;
                            }
                            catch
                            {
                            }
                        }
                        // Same floor as in GetServiceFeeWithCouponCode: for guests and "WLK"
                        // users, any shortfall below MinimumSellingPrice is added to markup.
                        if (Rate.MinimumSellingPrice != 0)
                        {
                            // The floor check sees the rounded net price, so rounding can open or
                            // close a gap.
                            if ((objUserGroup == null) || (objUserGroup.GroupType.ToUpper() == "WLK"))
                            {
                                if (Rate.MinimumSellingPrice > Rate.NetPrice)
                                {
                                    diffamount = Rate.MinimumSellingPrice - Rate.NetPrice;
                                    if (diffamount > 0)
                                    {
                                        Rate.NetPrice = Rate.MinimumSellingPrice;
                                        Ser_Markup = Ser_Markup + diffamount;
                                        Total_USD_ServiceFee = Total_USD_ServiceFee + diffamount;
                                        Rate.ServiceFee = Total_USD_ServiceFee;
                                    }
                                }
                            }
                        }
                        // These are written after rounding and the floor, so MarkupFee includes
                        // both adjustments.
                        Rate.GrossServiceFee = Ser_GrossServiceFee;
                        Rate.OriginalGrossServiceFee = Ser_GrossServiceFee;
                        Rate.MarkupFee = Ser_Markup;
                        Rate.AdditionalFee = Ser_AdditionalFee;
                        Rate.AutoDiscount = Ser_AutoDiscount;

                        // Output VAT is added when the hotel's provider is listed in the VAT
                        // supplier setting. It is computed on the price after rounding and the
                        // floor.
                        string VATApplicableSupplier = portal.VAT_Supplier;
                        // The output-VAT test looks only at the hotel's ServiceType. Unlike the
                        // input-VAT step, it does not look at the user's selected suppliers.
                        if (VATDetail.IsVatActive && !string.IsNullOrEmpty(VATApplicableSupplier))
                        {
                            // Each value in the setting is compared exactly with the comma-split
                            // ServiceType.
                            if (VATApplicableSupplier.Split(',').Any(supplier => objHotel_RoomDetail_Result.HotelDetail.ServiceType.Split(',').Contains(supplier)))
                            {
                                Rate.InputVAT = Rate_InputVAT_Amount;
                                Rate.VATCode = VATDetail.VatCode;
                                Rate.VATRate = VATDetail.VatRate;
                                // Example: NetPrice 200 at VatRate 5 gives VATAmount 10 and
                                // NetPrice 210.
                                Rate.VATAmount = (Rate.NetPrice * VATDetail.VatRate) / 100;
                                Rate.NetPrice = Rate.NetPrice + Rate.VATAmount;
                            }
                        }
                    }
                }
            }
            // Both objects go back to session. The VAT-adjusted Rate.Price and the booking-detail
            // fields set above are what the booking steps read later: the search's totals follow
            // its chosen rooms (KeepChosenRooms).
            SessionHelper.SetObjectAsJson(En_Session.HotelRoomDetail.ToString(), objHotel_RoomDetail_Result);
            HotelSearchBL.KeepChosenRooms(objHotel_Search_RQ);
        }

        /// <summary>
        /// Fee for a resale hotel deal, priced from the deal's Amount. Category, chain, city,
        /// country and supplier filters are not applied here. Coupon-bound discounts never apply,
        /// and a MarkupFee rule always counts regardless of the commission setting.
        /// </summary>
        public static decimal ApplyServiceOnResellHotelDeals(Sp_FetchResellHotel_Result hoteldata)
        {
            // Loads the active rules itself. A null list from a failed fetch returns 0.
            List<Hotel_ServiceRule> lstHotel_ServiceRule = HotelServiceRuleBL.FetchAllActive();
            // The search request is used only for the trip-type check. This method has no early
            // zero for guests or "WLK" users.
            Hotel_Search_RQ Hotel_Search_RQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.SearchParams.ToString());
            var Currency_DecimalDigit = String.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString()) ? "" : ObbeMex.Shared.Value("Currency_DecimalDigit_Format");
            UserGroup objUserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.LoginDetail.ToString());
            int daycount = 0;
            // The check-in date comes from the deal, not from the search request.
            daycount = (hoteldata.ChekinDate - DateTime.Now).Days;
            decimal Ser_InputVAT = 0, Ser_AgencyTax = 0, Ser_SupplierVAT = 0; decimal Ser_GrossServiceFee = 0, Ser_Markup = 0, Ser_AutoDiscount = 0, Ser_AdditionalFee = 0;
            decimal USD_GrossServiceFee = 0, USD_Markup = 0, USD_AutoDiscount = 0, USD_AdditionalFee = 0; decimal USD_SupplierVAT = 0, USD_AgencyTax = 0; decimal Total_USD_ServiceFee = 0;
            VATDetail VATDetail = SessionHelper.GetObjectFromJson<VATDetail>(En_Session.CompanyVatDetail.ToString());
            // extaxact admin commission to avoide Mine service to be ingored in  Markup Calculation
            var Markup_Admin_Commission = Convert.ToInt32(String.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_CommissionEffectinSF")) ? "0" : ObbeMex.Shared.Value("MISC_CommissionEffectinSF"));
            //Service Fee Calculation Start
            if ((lstHotel_ServiceRule != null) && (lstHotel_ServiceRule.Count > 0))
            {
                // The totals start at zero once per call, since one call prices a single deal.
                Ser_GrossServiceFee = 0; Ser_Markup = 0; Ser_AutoDiscount = 0; Ser_AdditionalFee = 0; Ser_InputVAT = 0; Ser_AgencyTax = 0; Ser_SupplierVAT = 0;
                USD_SupplierVAT = 0; Ser_AgencyTax = 0; USD_GrossServiceFee = 0; USD_Markup = 0; USD_AutoDiscount = 0; USD_AdditionalFee = 0; USD_AgencyTax = 0; Total_USD_ServiceFee = 0;
                for (int j = 0; j < lstHotel_ServiceRule.Count; j++)
                {
                    //Agency Applicable Fee Start
                    if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()) != null)
                    {
                        // The audience checks match GetServiceFeeVersion4. The agency path has
                        // group and trip-type checks, the sub-agency path has no trip-type check,
                        // and guests get only General or B2C rules with an empty list.
                        if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.Customer.ToString() || lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString() ||
                            lstHotel_ServiceRule[j].AppliedTo_Type == "Customer Group")
                        {
                            if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.Customer.ToString())
                            {
                                if (lstHotel_ServiceRule[j].AppliedTo_List != null)
                                {
                                    if (!Convert.ToString(lstHotel_ServiceRule[j].AppliedTo_List).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()).ToString() + "#"))
                                    {
                                        continue;
                                    }
                                }
                            }
                            else if (lstHotel_ServiceRule[j].AppliedTo_Type == "Customer Group")
                            {
                                if (lstHotel_ServiceRule[j].CustomerGroupID != null)
                                {
                                    var corgroup = CorporateAgencyGroupBL.FetchById(Convert.ToInt32(lstHotel_ServiceRule[j].CustomerGroupID));
                                    if (corgroup != null)
                                    {
                                        if (string.IsNullOrEmpty(corgroup.Corporate))
                                        {
                                            continue;
                                        }
                                        if (!Convert.ToString(corgroup.Corporate).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()).ToString() + "#"))
                                        {
                                            continue;
                                        }
                                    }
                                }
                            }
                            if (Hotel_Search_RQ != null && lstHotel_ServiceRule[j].TripTypeRuleId_List != null)
                            {
                                if (!(lstHotel_ServiceRule[j].TripTypeRuleId_List.Contains("#" + Hotel_Search_RQ.TripTypeId.ToString() + "#")))
                                {
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                    {
                        if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.SubAgency.ToString() || lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString() ||
                            lstHotel_ServiceRule[j].AppliedTo_Type == "Customer Group")
                        {
                            if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.SubAgency.ToString())
                            {
                                if (lstHotel_ServiceRule[j].AppliedTo_List != null)
                                {
                                    if (!Convert.ToString(lstHotel_ServiceRule[j].AppliedTo_List).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()).ToString() + "#"))
                                    {
                                        continue;
                                    }
                                }
                            }
                            else if (lstHotel_ServiceRule[j].AppliedTo_Type == "Customer Group")
                            {
                                if (lstHotel_ServiceRule[j].CustomerGroupID != null)
                                {
                                    var corgroup = CorporateAgencyGroupBL.FetchById(Convert.ToInt32(lstHotel_ServiceRule[j].CustomerGroupID));
                                    if (corgroup != null)
                                    {
                                        if (string.IsNullOrEmpty(corgroup.SubAgency))
                                        {
                                            continue;
                                        }
                                        if (!Convert.ToString(corgroup.SubAgency).Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()).ToString() + "#"))
                                        {
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        //if the customer is not logged so we dont need to count Service Rule for Customer or CorporateGroup or SubAgencyGroup
                        if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.General.ToString() && string.IsNullOrEmpty(lstHotel_ServiceRule[j].AppliedTo_List))
                        {

                        }
                        else if (lstHotel_ServiceRule[j].AppliedTo_Type == En_ServiceFeeType_Applied_Type.B2C.ToString() && string.IsNullOrEmpty(lstHotel_ServiceRule[j].AppliedTo_List))
                        {

                        }
                        else
                        {
                            continue;
                        }
                    }
                    //Agency Applicable Fee End
                    if (lstHotel_ServiceRule[j].BookFromDays != null && lstHotel_ServiceRule[j].BookToDays != null)
                    {
                        // The window uses the deal's check-in and is exclusive at both ends.
                        if (!((daycount > lstHotel_ServiceRule[j].BookFromDays) && daycount < lstHotel_ServiceRule[j].BookToDays))
                        {
                            continue;
                        }
                    }
                    if (lstHotel_ServiceRule != null && lstHotel_ServiceRule.Count > 0)
                    {
                        bool ApplyForRetain = lstHotel_ServiceRule[j].IsRetain ?? false;
                        string SFEffectOn = lstHotel_ServiceRule[j].ApplyOn;
                        // Amount starts at the deal's Amount and stays there if the rule has
                        // neither Amount nor Percentage.
                        decimal Amount = Convert.ToDecimal(hoteldata.Amount);

                        string SFEffectSlabOn = lstHotel_ServiceRule[j].SlabApplyOn;
                        decimal NetFareAfterSF = 0;
                        if (SFEffectSlabOn == "Cost" || SFEffectSlabOn == "BaseFare")
                        {
                            NetFareAfterSF = Convert.ToDecimal(hoteldata.Amount);
                        }
                        else if (SFEffectSlabOn == "WithMarkup")
                        {
                            NetFareAfterSF = Convert.ToDecimal(hoteldata.Amount) + Ser_Markup;
                        }
                        else if (SFEffectSlabOn == "Net")
                        {
                            NetFareAfterSF = Convert.ToDecimal(hoteldata.Amount) + Total_USD_ServiceFee;
                        }
                        if (SFEffectSlabOn != null)
                        {
                            if ((lstHotel_ServiceRule[j].FromAmount != null && lstHotel_ServiceRule[j].FromAmount != 0) || (lstHotel_ServiceRule[j].ToAmount != null && lstHotel_ServiceRule[j].ToAmount != 0))
                            {
                                if ((lstHotel_ServiceRule[j].FromAmount != null && lstHotel_ServiceRule[j].FromAmount != 0) && lstHotel_ServiceRule[j].FromAmount > NetFareAfterSF)
                                {
                                    continue;
                                }
                                if ((lstHotel_ServiceRule[j].ToAmount != null && lstHotel_ServiceRule[j].ToAmount != 0) && lstHotel_ServiceRule[j].ToAmount < NetFareAfterSF)
                                {
                                    continue;
                                }
                            }
                        }

                        if (lstHotel_ServiceRule[j].Amount != null)
                        {
                            Amount = Convert.ToDecimal(lstHotel_ServiceRule[j].Amount);
                        }
                        else
                        {
                            if (lstHotel_ServiceRule[j].Percentage != null)
                            {
                                if (SFEffectOn == "Cost" || SFEffectOn == "BaseFare")
                                {
                                    Amount = Convert.ToDecimal(hoteldata.Amount);
                                }
                                else if (SFEffectOn == "WithMarkup")
                                {
                                    // Example: deal Amount 500 after a markup of 25, with a 2
                                    // percent WithMarkup rule, gives 525 * 2 / 100 = 10.5.
                                    Amount = Convert.ToDecimal(hoteldata.Amount) + Ser_Markup;
                                }
                                else if (SFEffectOn == "Net")
                                {
                                    Amount = Convert.ToDecimal(hoteldata.Amount) + Total_USD_ServiceFee;
                                }
                                Amount = (Amount * Convert.ToDecimal(lstHotel_ServiceRule[j].Percentage)) / 100;
                            }
                        }
                        if (lstHotel_ServiceRule[j].SFType == "GrossServiceFee")
                        {
                            Ser_GrossServiceFee = (USD_GrossServiceFee + Amount);
                            if (ApplyForRetain == true)
                            {
                                USD_GrossServiceFee = USD_GrossServiceFee + Amount;
                            }
                        }
                        else if (lstHotel_ServiceRule[j].SFType == "MarkupFee")
                        {
                            Ser_Markup = (USD_Markup + Amount);
                            if (ApplyForRetain == true)
                            {
                                USD_Markup = USD_Markup + Amount;
                            }
                        }
                        else if (lstHotel_ServiceRule[j].SFType == "AutoDiscount")
                        {
                            // Only coupon-free discounts have a branch here. A coupon-bound
                            // discount rule adds nothing, though the total below is still
                            // recomputed.
                            if (string.IsNullOrEmpty(lstHotel_ServiceRule[j].CouponCode))
                            {
                                Ser_AutoDiscount = (USD_AutoDiscount + Amount);
                                if (ApplyForRetain == true)
                                {
                                    USD_AutoDiscount = USD_AutoDiscount + Amount;
                                }
                            }
                        }
                        else if (lstHotel_ServiceRule[j].SFType == "AdditionalFee")
                        {
                            Ser_AdditionalFee = (USD_AdditionalFee + Amount);
                            if (ApplyForRetain == true)
                            {
                                USD_AdditionalFee = USD_AdditionalFee + Amount;
                            }
                        }
                        // Same total as the other methods: markup plus gross fee minus discount,
                        // with AdditionalFee left out.
                        Total_USD_ServiceFee = Ser_Markup + Ser_GrossServiceFee - Ser_AutoDiscount;
                    }
                }
            }
            //Service Fee Calculation End
            return Convert.ToDecimal(Total_USD_ServiceFee);
        }

        /// <summary>
        /// Checks that a coupon exists and is active, and that an active service rule lists it.
        /// Rule coupon lists hold "#id#" entries. Every active rule whose list contains the
        /// coupon's id is looked at, and at least one of those lists must also contain
        /// hotelservice_couponcode as a substring. An empty or null coupon returns false without
        /// touching the database.
        /// </summary>
        public static bool IsValidCouponCode(string CouponCode, string hotelservice_couponcode)
        {
            // Starts false and becomes true only when every check below passes.
            bool result = false;
            if (!string.IsNullOrEmpty(CouponCode))
            {
                string _CouponCode = CouponCode;

                using (var db = new STPEntities())
                {
                    // Only an active coupon with exactly this name counts. If several share the
                    // name, the first one returned is used.
                    var CouponCodeMaster = db.CouponCodeMaster.Where(x => x.CouponCodeName == _CouponCode && x.Active == true).FirstOrDefault();
                    int CouponCodeId = CouponCodeMaster != null ? CouponCodeMaster.CouponCodeId : 0;
                    // An unknown coupon gives id 0, so the search looks for "#0#". The result is
                    // still false, because CouponCodeMaster is null.
                    string CouponId = "#" + CouponCodeId + "#";

                    // Reads into memory the CouponCode text of every active rule whose coupon list
                    // contains the id marker.
                    var serviceRuleCouponCodes = db.Hotel_ServiceRule.Where(x => x.CouponCode.Contains(CouponId) && x.IsActive == true).Select(x => x.CouponCode).ToList();
                    if (serviceRuleCouponCodes.Count > 0 && CouponCodeMaster != null)
                    {
                        // hotelservice_couponcode is searched for as text inside the rule lists.
                        // The pricing methods pass the rule's own CouponCode here, so the check
                        // passes when that active rule's list also holds this coupon's id marker.
                        // Example: coupon id 7 and a rule whose CouponCode is "#7#" pass when
                        // "#7#" is passed in.
                        if (serviceRuleCouponCodes.Any(serviceRuleCouponCode => !string.IsNullOrEmpty(serviceRuleCouponCode) && serviceRuleCouponCode.Contains(CouponId) && serviceRuleCouponCode.Contains(hotelservice_couponcode)))
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
