/*
 * Holds the data-access logic for expense categories, trips, expense policies and policy rules,
 * each method opening its own short-lived STPEntities context. The grid methods build a
 * projection, narrow it where needed, hand it to GridCommonSettings for paging, and wrap the page
 * in a JsonResult with page count, page index, record count and rows. The upsert methods treat an
 * ID of 0 as a new record and otherwise copy selected fields onto the stored entity, returning
 * false when the ID is not found or an exception is caught. CheckExpensePolicy loads the active
 * policies for an expense's category and date, and tests their rules through EvaluateRule and
 * GetFieldValue to decide whether the expense is allowed.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using VALDEDOR.Users;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using System.Data;

namespace VALDEDOR
{
    public class ExpenseCategoryBL

    {
        public static JsonResult? GetGridData(GridSettings grid)
        {
            using (var ctx = new STPEntities())
            {
                // The projection stays deferred, so the role filter below and the paging in
                // GridCommonSettings are applied on top of it before any rows are read.
                var expenseCategories = ctx.ExpenseCategories

               .Select(expense => new
               {
                   expense.ExpenseCategoryID,
                   expense.CategoryName,
                   expense.CorporateID,
                   CorporateName = CorporateBL.GetCorporateName(expense.CorporateID),
                   expense.CreatedBy,
                   expense.IsActive,
                   expense.CreatedAt
               });

                // A missing role becomes an empty string, so users without a role in session get
                // the unfiltered list.
                var data = HttpContextHelper.Current.Session.GetString(En_Session.Role.ToString()) ?? "";
                // ToUpper makes the role check case-insensitive, so "crc" and "Crc" also get the
                // corporate filter.
                if (data.ToUpper() == "CRC")
                {
                    // The user ID is read from session as a string and converted; a missing value
                    // converts to 0 rather than throwing.
                    int userId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()));
                    var corporateList = CorporateBL.FetchCorporateListByUserId(userId).Select(c => c.CorporateId).ToList();
                    // Keeps only categories whose CorporateID is among the corporates returned for
                    // this user; an empty corporate list leaves no rows.
                    expenseCategories = expenseCategories.AsQueryable().Where(c => corporateList.Contains(c.CorporateID));
                }

                // GridCommonSettings returns the page to show and reports through total the count
                // that is sent below as records.
                var query = expenseCategories.GridCommonSettings(grid, out int total);

                // The page count is rounded up, so 45 records with a PageSize of 20 give total =
                // 3.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling(total / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = total,
                    rows = query.Select(exp => new
                    {
                        exp.ExpenseCategoryID,
                        exp.CategoryName,
                        exp.CorporateID,
                        exp.CorporateName,
                        exp.CreatedBy,
                        exp.IsActive,
                        CreatedAt = exp.CreatedAt.HasValue ? exp.CreatedAt.Value.ToString("yyyy-MM-dd") : ""
                    }).ToArray()
                });
            }
        }

        /// <summary>
        /// Saves a category: an ExpenseCategoryID of 0 inserts it, any other ID updates the stored
        /// row. Returns false when that ID is missing or any exception is thrown, including a null
        /// category or a missing session user.
        /// </summary>
        public static async Task<bool> UpdateExpenseCategoryAsync([FromBody] ExpenseCategories? category)
        {
            try
            {
                var _user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.Users.ToString());

                using (var ctx = new STPEntities())
                {
                    if (category.ExpenseCategoryID == 0)
                    {
                        // Creator and creation time are set only on insert; the update branch
                        // leaves both as stored.
                        category.CreatedBy = _user.UserId;
                        category.CreatedAt = DateTime.Now;
                        ctx.ExpenseCategories.Add(category);
                        ctx.SaveChanges();
                    }
                    else
                    {
                        // Only CategoryName, CorporateID and IsActive are copied onto the stored
                        // row; other incoming values are ignored.
                        var existingCategory = await ctx.ExpenseCategories.FindAsync(category.ExpenseCategoryID);

                        if (existingCategory == null)
                            return false;

                        existingCategory.CategoryName = category.CategoryName;
                        existingCategory.CorporateID = category.CorporateID;
                        existingCategory.IsActive = category.IsActive;

                        await ctx.SaveChangesAsync();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Flips IsActive on the category with the given ID and returns false if no row matches or
        /// the save throws.
        /// </summary>
        public static async Task<bool> ChangeActivationStatus(int id)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    var category = ctx.ExpenseCategories.FirstOrDefault(x => x.ExpenseCategoryID == id);
                    if (category == null)
                        return false;

                    // Lifted negation turns true into false and false into true, while a null
                    // IsActive stays null.
                    category.IsActive = !category.IsActive ?? null;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike the upsert methods this has no try block, so a failing save, for example one
        /// blocked by rows that reference the category, reaches the caller as an exception.
        /// </summary>
        public static async Task<bool> DeleteExpense(int id)
        {
            using (STPEntities ctx = new STPEntities())
            {
                var data = await ctx.ExpenseCategories.FindAsync(id);

                if (data == null)
                    return false;

                ctx.ExpenseCategories.Remove(data);
                await ctx.SaveChangesAsync();
                return true;
            }
        }

        /// <summary>
        /// Returns null when no trip has this ID.
        /// </summary>
        public static Trips GetTripById(int TripId)
        {
            using (var ctx = new STPEntities())
            {
                return ctx.Trips.Where(t => TripId == t.TripID).FirstOrDefault();

            }
        }

        /// <summary>
        /// An ID of 0 adds the trip exactly as received; otherwise the listed fields are copied
        /// onto the stored trip and any field not listed keeps its stored value.
        /// </summary>
        public static async Task<bool> UpdateTrip([FromBody] Trips trip)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    if (trip.TripID == 0)
                    {
                        ctx.Trips.Add(trip);
                        await ctx.SaveChangesAsync();
                    }
                    else
                    {
                        var validatetrip = await ctx.Trips.FindAsync(trip.TripID);

                        if (validatetrip == null)
                            return false;

                        validatetrip.Department = trip.Department;
                        validatetrip.TripType = trip.TripType;
                        validatetrip.Destination = trip.Destination;
                        validatetrip.TripDescription = trip.TripDescription;
                        validatetrip.StartDate = trip.StartDate;
                        validatetrip.EndDate = trip.EndDate;
                        validatetrip.CostCenter = trip.CostCenter;
                        validatetrip.SupplierName = trip.SupplierName;
                        validatetrip.TripStatus = trip.TripStatus;
                        validatetrip.TotalExpense = trip.TotalExpense;
                        validatetrip.IsActive = trip.IsActive;

                        await ctx.SaveChangesAsync();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites only TripStatus; the string is stored as given without checking it against
        /// any set of statuses.
        /// </summary>
        public static async Task<bool> UpdateTripStatusByTripId(int tripId, string newStatus)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    var trip = await ctx.Trips.FindAsync(tripId);

                    if (trip == null)
                        return false;

                    trip.TripStatus = newStatus;

                    await ctx.SaveChangesAsync();

                    return true;
                }
            }
            catch (Exception ex)
            {

                return false;
            }
        }

        /// <summary>
        /// Returns null when no policy has this ID; GetExpenseCategoryById and
        /// GetExpensePolicyRuleById below follow the same pattern for their own tables.
        /// </summary>
        public static ExpensePolicies GetExpensePolicyById(int ExpensePolicyId)
        {
            using (var ctx = new STPEntities())
            {
                return ctx.ExpensePolicies.Where(t => ExpensePolicyId == t.PolicyID).FirstOrDefault();

            }
        }

        public static ExpenseCategories GetExpenseCategoryById(int ExpenseCateId)
        {
            using (var ctx = new STPEntities())
            {
                return ctx.ExpenseCategories.Where(t => ExpenseCateId == t.ExpenseCategoryID).FirstOrDefault();

            }
        }
        public static ExpensePolicyRules GetExpensePolicyRuleById(int RuleId)
        {
            using (var ctx = new STPEntities())
            {
                return ctx.ExpensePolicyRules.Where(t => RuleId == t.RuleID).FirstOrDefault();

            }
        }
        /// <summary>
        /// New policies with a null IsActive are saved as active; on update IsActive is copied as
        /// sent, so a null there clears it.
        /// </summary>
        public static async Task<bool> UpdateExpensePolicyAsync([FromBody] ExpensePolicies policy)
        {
            try
            {
                var _user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.Users.ToString());

                using (var ctx = new STPEntities())
                {
                    // A PolicyID of 0 marks a new policy; any other value must match a stored row
                    // or the method returns false.
                    if (policy.PolicyID == 0)
                    {
                        policy.IsActive = policy.IsActive ?? true;
                        ctx.ExpensePolicies.Add(policy);
                        await ctx.SaveChangesAsync();
                    }
                    else
                    {
                        // Updates copy name, category, country, validity dates and active flag;
                        // nothing else on the stored policy changes.
                        var existingPolicy = await ctx.ExpensePolicies.FindAsync(policy.PolicyID);

                        if (existingPolicy == null)
                            return false;

                        existingPolicy.PolicyName = policy.PolicyName;
                        existingPolicy.ExpenseCategoryID = policy.ExpenseCategoryID;
                        existingPolicy.Country = policy.Country;
                        existingPolicy.ValidFrom = policy.ValidFrom;
                        existingPolicy.ValidTo = policy.ValidTo;
                        existingPolicy.IsActive = policy.IsActive;

                        await ctx.SaveChangesAsync();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public static JsonResult? GetExpensesPolicyGridDataByCategoryId(GridSettings grid, int expenseCatID)
        {
            using (var ctx = new STPEntities())
            {
                // The inner join drops any policy whose Country string matches no CountryId with
                // LanguageId 1, so such policies never appear in this grid.
                var expensesPolicies = (from expense in ctx.ExpensePolicies
                                        join country in ctx.Country
                                        on expense.Country equals country.CountryId.ToString()
                                        where expense.ExpenseCategoryID == expenseCatID && country.LanguageId == 1
                                        select new
                                        {
                                            expense.PolicyID,
                                            expense.ExpenseCategoryID,
                                            expense.Country,             //Value Stored in database is Country ID
                                            expense.ValidFrom,
                                            expense.ValidTo,
                                            expense.PolicyName,
                                            expense.IsActive,
                                            country.CountryName,
                                            country.CountryCode
                                        }).GridCommonSettings(grid, out int total);




                // The same paging arithmetic as GetGridData: 7 records with a PageSize of 5 give
                // total = 2.
                return new JsonResult(new

                {
                    total = (int)Math.Ceiling(total / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = total,
                    rows = expensesPolicies.Select(expense => new
                    {
                        expense.PolicyID,
                        expense.ExpenseCategoryID,
                        expense.Country,
                        expense.ValidFrom,
                        expense.ValidTo,
                        expense.PolicyName,
                        expense.IsActive,
                        expense.CountryName,
                        expense.CountryCode

                    }).ToArray()
                });

            }
        }
        /// <summary>
        /// Toggles IsActive on a policy the same way ChangeActivationStatus does for a category,
        /// with null staying null.
        /// </summary>
        public static async Task<bool> ChangeActivationStatusExpensePolicy(int id)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    var category = ctx.ExpensePolicies.FirstOrDefault(x => x.PolicyID == id);
                    if (category == null)
                        return false;

                    category.IsActive = !category.IsActive ?? null;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Like DeleteExpense, exceptions from the save are not caught here.
        /// </summary>
        public static async Task<bool> DeleteExpensePolicy(int id)
        {
            using (STPEntities ctx = new STPEntities())
            {
                var data = await ctx.ExpensePolicies.FindAsync(id);

                if (data == null)
                    return false;

                ctx.ExpensePolicies.Remove(data);
                await ctx.SaveChangesAsync();
                return true;
            }
        }

        /// <summary>
        /// Saves a policy rule: RuleID 0 inserts, any other ID updates the stored rule or returns
        /// false when it is missing.
        /// </summary>
        public static async Task<bool> ManageExpensePolicyRuleDetails(ExpensePolicyRules rule)
        {
            try
            {
                using (var ctx = new STPEntities())
                {
                    if (rule.RuleID == 0)
                    {
                        // A new entity is built from the incoming fields, so the caller's object
                        // is never tracked and its RuleID is not filled in by the save.
                        ctx.ExpensePolicyRules.Add(new ExpensePolicyRules
                        {
                            PolicyID = rule.PolicyID,
                            FieldName = rule.FieldName,
                            Operator = rule.Operator,
                            Value = rule.Value,
                            LogicGroup = rule.LogicGroup,
                            Connector = rule.Connector,
                        });
                        await ctx.SaveChangesAsync();
                    }
                    else
                    {
                        var existingPolicy = await ctx.ExpensePolicyRules.FindAsync(rule.RuleID);

                        if (existingPolicy == null)
                            return false;

                        // All editable fields, including PolicyID, are overwritten, so an update
                        // can move a rule to a different policy.
                        existingPolicy.PolicyID = rule.PolicyID;
                        existingPolicy.FieldName = rule.FieldName;
                        existingPolicy.Operator = rule.Operator;
                        existingPolicy.Value = rule.Value; 
                        existingPolicy.LogicGroup = rule.LogicGroup; 
                        existingPolicy.Connector = rule.Connector;


                        await ctx.SaveChangesAsync();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Removes one rule and returns false when the ID is not found; exceptions from the save
        /// are not caught.
        /// </summary>
        public static async Task<bool> DeleteExpensePolicyRule(int id)
        {
            using (STPEntities ctx = new STPEntities())
            {
                var data = await ctx.ExpensePolicyRules.FindAsync(id);

                if (data == null)
                    return false;

                ctx.ExpensePolicyRules.Remove(data);
                await ctx.SaveChangesAsync();
                return true;
            }
        }


        /// <summary>
        /// Maps a rule's FieldName to a value on the expense. Names are matched case-sensitively,
        /// and any other name gives null, which EvaluateRule treats as a failed rule.
        /// </summary>
        public static object GetFieldValue(string field, Expenses expense, Trips? trip)
        {
            return field switch
            {
                "Amount" => expense.Amount,
                "ExpenseDate" => expense.ExpenseDate,
                "PaymentMethod" => expense.PaymentMethod,
                "Currency" => expense.Currency,
                
                _ => null
            };
        }

        /// <summary>
        /// Tests one rule against an expense and returns false for unknown fields, unknown
        /// operators and any conversion error. For example, Amount 250 with op "between" and value
        /// "100,500" gives 100 &lt;= 250 &lt;= 500, so true.
        /// </summary>
        public static bool EvaluateRule(string fieldName, string op, string value, Expenses expense, Trips? trips)
        {
            var fieldValue = GetFieldValue(fieldName, expense, trips);
            // A null field value, from an unknown name or an empty expense property, fails the
            // rule before any comparison.
            if (fieldValue == null) return false;

            try
            {
                switch (op)
                {
                    // "<" and ">" convert both sides to decimal; a value that cannot convert
                    // throws and the catch below returns false.
                    case "<":
                        return Convert.ToDecimal(fieldValue) < Convert.ToDecimal(value);
                    case ">":
                        return Convert.ToDecimal(fieldValue) > Convert.ToDecimal(value);
                    // For Amount, "==" compares as doubles; for every other field the break leads
                    // to the case-insensitive string comparison after the switch.
                    case "==":
                        if (fieldName.Equals("Amount", StringComparison.OrdinalIgnoreCase))
                            return Convert.ToDouble(fieldValue) == Convert.ToDouble(value);
                        break;
                    case "contains":
                        // A case-insensitive substring test on the field's string form, so
                        // PaymentMethod "Credit Card" contains "card".
                        return fieldValue.ToString().Contains(value.ToString(), StringComparison.OrdinalIgnoreCase);
                    case "between":
                        // The value must be two numbers separated by a comma; a value with no
                        // comma makes parts[1] throw and the rule returns false.
                        var parts = value.Split(',');
                        if (fieldName.Equals("Amount", StringComparison.OrdinalIgnoreCase))
                        {
                            return Convert.ToDouble(fieldValue) >= Convert.ToDouble(parts[0]) && Convert.ToDouble(fieldValue) <= Convert.ToDouble(parts[1]);
                        }
                        // "between" is honoured only for Amount; on any other field it always
                        // fails.
                        return false;
                    default:
                        return false;
                }
                // Fallback string comparison
                return fieldValue?.ToString().Equals(value?.ToString(), StringComparison.OrdinalIgnoreCase) ?? false;
            }
            catch
            {
                // Every exception in parsing or comparing becomes a failed rule rather than an
                // error for the caller.
                return false;
            }
        }


        /// <summary>
        /// Decides whether an expense is allowed and returns a message naming the policy that
        /// matched. It allows by default when no active policy is in force, and denies when
        /// policies exist but none of them passes.
        /// </summary>
        public static (bool IsAllowed, string Message) CheckExpensePolicy(Expenses expense, Trips? trip)
        {
            using (var ctx = new STPEntities())
            {
                // Policies must match the expense's category and be active, and ValidFrom and
                // ValidTo are inclusive; a policy with IsActive null is not selected.
                var policies = ctx.ExpensePolicies
                                  .Where(p => p.ExpenseCategoryID == expense.ExpenseCategoryID &&
                                              expense.ExpenseDate >= p.ValidFrom &&
                                              expense.ExpenseDate <= p.ValidTo &&
                                              p.IsActive == true)
                                  .ToList();

                if (!policies.Any())
                    return (true, "No matching policy found, allowed by default.");

                foreach (var policy in policies)
                {
                    // Rules are ordered by LogicGroup and then RuleID, so within a group the
                    // connectors are applied in RuleID order.
                    var rules = ctx.ExpensePolicyRules
                                    .Where(r => r.PolicyID == policy.PolicyID)
                                    .OrderBy(r => r.LogicGroup)
                                    .ThenBy(r => r.RuleID)
                                    .ToList();

                    // A policy with no rules is skipped rather than passed, so if every matching
                    // policy is empty the expense is denied.
                    if (!rules.Any()) continue;

                    // Grouped logic: OR between LogicGroups, rule connectors within each group
                    var groupedRules = rules.GroupBy(r => r.LogicGroup);

                    // A policy passes when any one of its groups evaluates to true.
                    bool policyPasses = false;
                    foreach (var group in groupedRules)
                    {
                        var groupRules = group.ToList();

                        // The first rule of a group sets the starting result, and its Connector is
                        // never read.
                        bool groupResult = EvaluateRule(groupRules[0].FieldName, groupRules[0].Operator, groupRules[0].Value, expense, trip);

                        for (int i = 1; i < groupRules.Count; i++)
                        {
                            var rule = groupRules[i];
                            bool ruleResult = EvaluateRule(rule.FieldName, rule.Operator, rule.Value, expense, trip);
                            // Connectors are applied strictly left to right with no precedence:
                            // true AND false OR true gives (true & false) | true = true. A
                            // connector other than "AND" or "OR" leaves the running result
                            // unchanged.
                            if (rule.Connector == "AND")
                                groupResult &= ruleResult;
                            else if (rule.Connector == "OR")
                                groupResult |= ruleResult;
                        }

                        // The first passing group settles the policy, so later groups are not
                        // evaluated.
                        if (groupResult)
                        {
                            policyPasses = true;
                            break; // OR group satisfied
                        }
                    }

                    if (policyPasses)
                    {
                        // Policies are checked in the order the query returned them, and the first
                        // one that passes names itself in the message.
                        return (true, $"Expense matches policy: {policy.PolicyName}");
                    }
                }

                // Reached only when policies were found but every one was skipped or failed its
                // rules.
                return (false, "Expense does not match any active policy.");
            }
        }




    }
}
