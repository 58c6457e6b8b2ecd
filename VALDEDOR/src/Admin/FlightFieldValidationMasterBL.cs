/*
 * Manages flight field validation rules: each rule row, keyed by RuleId, has child rows linking it
 * to airline codes and to field master entries. The grid fetch loads rules and all child rows into
 * memory, joins them to airline and country lookups to build display text, and then pages the
 * result. Delete removes a rule's child rows before the rule itself. Save writes the rule first so
 * a new RuleId exists before the child rows copy it, all inside one transaction. CheckIfRuleExists
 * lets a caller detect a rule with the same criteria and airline set before saving, and every
 * method opens and disposes its own context.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.Air;
using MELTAFEN.Data;
using TalviNex;
using TalviNex.AdminModel;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Admin
{
    public static class FlightFieldValidationMasterBL
    {
        /// <summary>
        /// Fetches the grid data.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <returns></returns>
        public static JsonResult FetchGridData(GridSettings grid)
        {
            // Each airline becomes its code plus a display name of the form "Name - Code", so an
            // airline named X with code AB shows as "X - AB"; the grid join below matches rule
            // airline codes against this list.
            var airlineList = AirlinesBL.FetchAirlinesList()
                        .Select(x => new { x.AirlineCode, AirlineName = $"{x.AirlineName} - {x.AirlineCode}" })
                        .ToList();

            // Country names are taken from the English list; a rule whose country code has no
            // match shows an empty string in the grid.
            var countryList = CommonBL.Fetch_Country(OBVATOStaticData.ST_Language_English_Id);

            using (var db = new MELTAFEN.Data.STPEntities())
            {
                // The whole rule table is loaded, newest RuleId first, before grid settings are
                // applied in memory.
                var rules = db.FlightFieldValidationRule
                     .OrderByDescending(x => x.RuleId)
                     .ToList();


                // All child and field master rows are loaded unfiltered so the per-rule joins
                // below run in memory; the cost grows with the size of these tables.
                var ruleFields = db.FlightFieldValidationRuleField.ToList();
                var ruleAirlines = db.FlightFieldValidationRuleAirline.ToList();
                var fieldMaster = db.FlightFieldMaster.ToList();



                // For each rule, Fields joins its field rows to the field master and lists
                // distinct names separated by ", ". For example, field ids 3 and 5 named A and B
                // give "A, B". Airlines works the same way against airlineList, so a code missing
                // from that list is dropped by the inner join, and a rule with no children gets an
                // empty string.
                var pagedResult = rules.Select(x => new
                {
                    x.RuleId,
                    x.Supplier,
                    Country = countryList.FirstOrDefault(c => c.CountryCode == x.Country)?.CountryName ?? "",
                    x.TransType,
                    x.FlightType,
                    x.PaxType,
                    Fields = string.Join(", ", ruleFields
                        .Where(f => f.RuleId == x.RuleId)
                        .Join(fieldMaster,
                              rf => rf.FieldId,
                              fm => fm.FieldId,
                              (rf, fm) => fm.FieldName)
                        .Distinct()),
                    Airlines = string.Join(", ", ruleAirlines
                                      .Where(a => a.RuleId == x.RuleId)
                                      .Join(airlineList,      // inner seq
                                            ra => ra.Airline,  // outer key
                                            al => al.AirlineCode, // inner key
                                            (ra, al) => al.AirlineName) // projection
                                      .Distinct()),
                    x.IsMandatory,
                    x.IsActive,
                    x.CreatedBy,
                    x.CreatedOn,
                    x.ModifiedBy,
                    x.ModifiedOn
                })
                .AsQueryable()
                .GridCommonSettings(grid, out int totalRecords);

                // PageTotal rounds up, so 45 records with a page size of 20 give 3 pages.
                return new JsonResult(new
                {
                    PageTotal = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                    Page = grid.PageIndex,
                    RecordCount = totalRecords,
                    AllData = pagedResult.ToArray(),
                });
            }
        }

        /// <summary>
        /// Fetches the rule by identifier.
        /// </summary>
        /// <param name="ruleId">The rule identifier.</param>
        /// <returns></returns>
        public static MELTAFEN.Models.FlightFieldValidationRule FetchRuleById(int ruleId)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                // Returns null when no rule has this id.
                var rule = db.FlightFieldValidationRule
                             .FirstOrDefault(x => x.RuleId == ruleId);

                if (rule != null)
                {
                    // Both child collections are loaded explicitly while the context is still
                    // open, so the caller can read them after the context is disposed on return.
                    db.Entry(rule).Collection(x => x.FlightFieldValidationRuleField).Load();
                    db.Entry(rule).Collection(x => x.FlightFieldValidationRuleAirline).Load();
                }

                return rule;
            }
        }

        /// <summary>
        /// Fetches the flight field master list.
        /// </summary>
        /// <returns></returns>
        public static List<MELTAFEN.Models.FlightFieldMaster> FetchFlightFieldMasterList()
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                // Only field master rows whose IsActive is true are returned.
                return db.FlightFieldMaster
                         .Where(x => x.IsActive == true)
                         .ToList();
            }
        }

        /// <summary>
        /// Deletes the specified rule identifier.
        /// </summary>
        /// <param name="ruleId">The rule identifier.</param>
        public static void Delete(int ruleId)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                var rule = db.FlightFieldValidationRule.FirstOrDefault(x => x.RuleId == ruleId);
                // An unknown id is a silent no-op.
                if (rule == null) return;

                // Child field and airline rows are removed before the rule row, so no child row is
                // left pointing at a missing rule.
                var ruleFields = db.FlightFieldValidationRuleField.Where(x => x.RuleId == ruleId).ToList();
                if (ruleFields.Any())
                    db.FlightFieldValidationRuleField.RemoveRange(ruleFields);

                // Step 2: Remove Airlines
                var ruleAirlines = db.FlightFieldValidationRuleAirline.Where(x => x.RuleId == ruleId).ToList();
                if (ruleAirlines.Any())
                    db.FlightFieldValidationRuleAirline.RemoveRange(ruleAirlines);

                // Step 3: Remove Rule
                db.FlightFieldValidationRule.Remove(rule);

                // A single SaveChanges sends all of the removals together.
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Changes the activation status.
        /// </summary>
        /// <param name="status">if set to <c>true</c> [status].</param>
        /// <param name="Id">The identifier.</param>
        public static void ChangeActivationStatus(bool status, int Id)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                // An unknown id leaves nothing changed and raises no error.
                var rule = db.FlightFieldValidationRule.FirstOrDefault(x => x.RuleId == Id);

                if (rule != null)
                {
                    rule.IsActive = status;
                    // Only the status and the modified audit fields change: local time, the
                    // current user's name and the client IP address.
                    rule.ModifiedOn = DateTime.Now;
                    rule.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    rule.ModifiedIPAddress = Utility.GetClientIPAddress();
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Checks if rule exists.
        /// </summary>
        /// <param name="supplier">The supplier.</param>
        /// <param name="country">The country.</param>
        /// <param name="transType">Type of the trans.</param>
        /// <param name="flightType">Type of the flight.</param>
        /// <param name="paxType">Type of the pax.</param>
        /// <param name="airlines">The airlines.</param>
        /// <param name="ruleId">The rule identifier.</param>
        /// <returns></returns>
        public static bool CheckIfRuleExists(string supplier, string country, string transType,
    string flightType, string paxType, List<string> airlines, int ruleId)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                // Prepare normalized airline set
                var incomingAirlines = (airlines ?? new List<string>())
                                       .Where(a => !string.IsNullOrEmpty(a))
                                       .Distinct()
                                       .OrderBy(a => a)
                                       .ToList();

                // Query candidate rules
                var rulesFromDb = db.FlightFieldValidationRule
                                   .Where(x =>
                                       x.Supplier == supplier &&
                                       x.Country == country &&
                                       x.TransType == transType &&
                                       x.FlightType == flightType &&
                                       x.PaxType == paxType &&
                                       x.RuleId != ruleId)
                                   .ToList();

                foreach (var rule in rulesFromDb)
                {
                    // Stored airlines are sorted but not de-duplicated or filtered, so they must
                    // equal the normalised incoming list element for element.
                    var ruleAirlinesFromDb = db.FlightFieldValidationRuleAirline
                                               .Where(a => a.RuleId == rule.RuleId)
                                               .Select(a => a.Airline)
                                               .OrderBy(a => a)
                                               .ToList();

                    // With incoming AA, BA, a rule storing AA and BA is a duplicate, but a rule
                    // storing only AA is not. An empty incoming list matches a rule that has no
                    // airlines.
                    if (ruleAirlinesFromDb.SequenceEqual(incomingAirlines))
                        return true; // Duplicate rule found
                }

                // No candidate has the same airline set.
                return false;
            }
        }
        

        /// <summary>
        /// Saves the rule.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <exception cref="System.Exception">Rule not found.</exception>
        public static void SaveRule(FlightFieldValidationMasterModel model)
        {
            // Both SaveChanges calls run inside this transaction; if anything throws before
            // Commit, disposing the uncommitted transaction rolls the work back.
            using (var db = new MELTAFEN.Data.STPEntities())
            using (var transaction = db.Database.BeginTransaction())
            {
                MELTAFEN.Models.FlightFieldValidationRule rule;

                // A RuleId of 0 marks a new rule; any other value must already exist.
                if (model.RuleId == 0)
                {
                    // Add mode
                    rule = new MELTAFEN.Models.FlightFieldValidationRule();
                    db.FlightFieldValidationRule.Add(rule);
                }
                else
                {
                    // Edit mode
                    rule = db.FlightFieldValidationRule.FirstOrDefault(x => x.RuleId == model.RuleId);
                    // Throwing here leaves the transaction uncommitted, so nothing is saved.
                    if (rule == null) throw new Exception("Rule not found.");

                    // Remove old child records
                    db.FlightFieldValidationRuleField
                      .RemoveRange(db.FlightFieldValidationRuleField.Where(x => x.RuleId == model.RuleId));

                    // In edit mode the child rows are replaced wholesale rather than compared, so
                    // a model with null Airlines or FieldIds leaves the rule with none of that
                    // kind.
                    db.FlightFieldValidationRuleAirline
                      .RemoveRange(db.FlightFieldValidationRuleAirline.Where(x => x.RuleId == model.RuleId));
                }

                // Update master fields
                rule.Supplier = model.Supplier;
                rule.Country = model.Country;
                rule.TransType = model.TransType;
                rule.FlightType = model.FlightType;
                rule.PaxType = model.PaxType;
                rule.IsActive = model.IsActive;
                // The rule stores the inverse of IsOptional as IsMandatory, while each field row
                // below stores IsOptional itself.
                rule.IsMandatory = !model.IsOptional;

                // Saving the master first lets EF assign the new RuleId in add mode. The child
                // rows below copy rule.RuleId, which would still be zero without this save. In
                // edit mode, this same save also removes the old child rows; all of it is
                // committed together at the end.
                db.SaveChanges(); // save master first

                // Save Airlines
                if (model.Airlines != null)
                {
                    // Airline codes are added as given, with no de-duplication or empty-string
                    // filtering, unlike the normalisation in CheckIfRuleExists.
                    foreach (var airline in model.Airlines)
                    {
                        db.FlightFieldValidationRuleAirline.Add(new MELTAFEN.Models.FlightFieldValidationRuleAirline
                        {
                            RuleId = rule.RuleId,
                            Airline = airline
                        });
                    }
                }

                // Save Fields
                if (model.FieldIds != null)
                {
                    // Each field id becomes one child row carrying the rule's optional flag.
                    foreach (var fieldId in model.FieldIds)
                    {
                        db.FlightFieldValidationRuleField.Add(new MELTAFEN.Models.FlightFieldValidationRuleField
                        {
                            RuleId = rule.RuleId,
                            FieldId = fieldId,
                            IsOptional=model.IsOptional
                        });
                    }
                }

                db.SaveChanges(); // save all child records

                // Commit makes the master row and its child rows visible together.
                transaction.Commit();
            }
        }


        /// <summary>
        /// Gets the optional flight fields.
        /// </summary>
        /// <param name="supplier">The supplier.</param>
        /// <param name="airline">The airline.</param>
        /// <param name="transType">Type of the trans.</param>
        /// <param name="flightType">Type of the flight.</param>
        /// <param name="countryCode">The country code.</param>
        /// <returns></returns>
        public static List<OptionalFieldModel> GetOptionalFlightFields(string supplier, string airline, string transType, string flightType, string countryCode)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                // The stored procedure's asynchronous call is waited on synchronously, and its
                // rows are mapped to only a field id and name.
                var result = db.Procedures.usp_GetOptionalFlightFieldsAsync(supplier, airline, transType, flightType, countryCode).Result.ToList();

                return result.Select(x => new OptionalFieldModel
                {
                    FieldId = x.FieldId,
                    FieldName = x.FieldName,
                }).ToList();
            }
        }

    }
}
