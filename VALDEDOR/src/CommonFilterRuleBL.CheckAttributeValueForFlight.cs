/*
 * Decides whether one stored travel-policy rule holds for one priced flight itinerary, by reading
 * the rule's attribute, operation and '#'-marked value and choosing a branch by attribute name.
 * List rules for fare class, airline and aircraft first turn the stored ids into codes through a
 * database lookup. They then test segments with All or Any over the first leg, the legs after it,
 * or every leg. Stop, fare, flight-time, elapsed-time, departure-window and overnight rules
 * compare numbers or clock times taken from the itinerary. The saving rules compare the price with
 * the cheapest fare from the search criteria. Their group-wise form first rebuilds a cheaper
 * subset from the session result list using a second rule found in the session checklist. Any
 * exception inside the single try block makes the method return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using MELTAFEN.Data;
using TalviNex;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR
{
    public static partial class CommonFilterRuleBL
    {
        /// <summary>
        /// Tests one travel-policy rule against one priced itinerary and returns true when the
        /// itinerary satisfies it. The search criteria, the corporate checklist and the result list
        /// all come from session JSON, so this must run inside a request that has a session with
        /// those keys filled in.
        /// </summary>
        public static bool CheckAttributeValueForFlight(this usp_GetTravelPolicyCheckList_ByCorporate_Result objPolicyResult, AirResult airResult)
        {
            // Starts as false, so an attribute or operation that matches no branch below counts as
            // a failed rule.
            bool isCorrect = false;
            // Everything from the session reads to the final comparison runs inside this try. A
            // missing session key, a malformed rule value, a failed database lookup or an empty
            // sequence therefore all end as a false result, and the caller never sees an
            // exception.
            try
            {
                // Supplies FlightType for the inbound rules and minprice for the saving rules.
                // This read happens before any branch, so a session without it fails every rule
                // that dereferences it.
                var objAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.STPSearchCriteria.ToString());
                // The attribute selects the branch below, through exact matches against
                // En_CommonAttributes names and case-sensitive substring tests. A null Attribute
                // throws at the first Contains call, so the rule is false.
                string attribute = objPolicyResult.Attribute;
                // The list branches overwrite this local copy with looked-up codes. The saving
                // branches parse objPolicyResult.AttributeValue again instead of using this
                // variable.
                string attributeValue = objPolicyResult.AttributeValue;
                // Operations are matched as exact text. '=', 'EqualTo' and 'In' share one equality
                // test throughout, and an operation that no branch recognises leaves isCorrect at
                // false.
                string operation = objPolicyResult.Operation;
                bool success = Convert.ToBoolean(objPolicyResult.IsSuccess);
                bool IsChecked = Convert.ToBoolean(objPolicyResult.IsChecked);
                // The full corporate checklist, read here only so the group-wise saving rules can
                // find the rule that defines their group.
                var objAirPolicyResults = SessionHelper.GetObjectFromJson<List<usp_GetTravelPolicyCheckList_ByCorporate_Result>>(En_Session.STPAirPolicyCheckList.ToString());

                #region Air

                #region Air Fare Class
                // Branches are tried in order, so any attribute containing 'Class' lands here
                // before the exact-name tests for stops, fares and times. An attribute that
                // contains 'Class' but equals none of the six class names below leaves the result
                // false.
                if (attribute.Contains("Class"))
                {
                    // Each list branch opens its own context for the lookup and disposes it when
                    // the using block ends. No database state carries over between calls.
                    using (STPEntities _objDbContext = new STPEntities())
                    {
                        // Attribute values are stored as '#'-marked id lists, such as "#3,#5".
                        // After stripping '#', each id must parse as an int. Any other text
                        // throws, and the catch turns that into false.
                        var AttVal = attributeValue.Replace("#", "").Split(',').Select(int.Parse).ToArray();

                        // From here on attributeValue holds class names rather than ids, and every
                        // comparison in this branch reads the names.
                        attributeValue = "";
                        // Turns the ids into class names for language 1 only and joins them with
                        // commas. The checks below then use string.Contains on this joined text,
                        // so a flight class matches whenever it appears anywhere inside it,
                        // including inside a longer name.
                        attributeValue = string.Join(",", _objDbContext.CommonLists.AsNoTracking().Where(x => x.LanguageId == 1 && x.Type == "AirFareClass" && AttVal.Contains(x.DropdownId)).Select(y => y.Name).ToList());
                        // "All..."-style attributes require every segment to match. "Any..."
                        // attributes need only one matching segment.
                        if (attribute == En_CommonAttributes.FlightClass.ToString())
                        {
                            // For example, ids that resolve to 'Y,M' make a result pass only when
                            // every segment on every leg has class Y or M. One segment in another
                            // class fails the whole rule.
                            if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // All() over a result with no legs or no segments gives true.
                                isCorrect = airResult.AirResultFromTo.All(x => x.FlightDetails.All(y => attributeValue.Contains(y.FlightClass)));

                            }
                            else if (operation == "NotIn")
                            {
                                // NotIn under All needs every segment on every leg to be outside
                                // the listed classes. A single listed class anywhere fails the
                                // rule.
                                isCorrect = airResult.AirResultFromTo.All(x => x.FlightDetails.All(y => !attributeValue.Contains(y.FlightClass)));
                            }
                        }
                        else if (attribute == En_CommonAttributes.AnyFlightClass.ToString())
                        {
                            // AnyFlightClass with an equality operation passes as soon as one
                            // segment on any leg has a listed class, whatever the other segments
                            // carry.
                            if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // Any() over a result with no legs gives false, which is the
                                // opposite of the All() branches.
                                isCorrect = airResult.AirResultFromTo.Any(x => x.FlightDetails.Any(y => attributeValue.Contains(y.FlightClass)));

                            }
                            else if (operation == "NotIn")
                            {
                                // NotIn under Any needs only one unlisted segment. An itinerary
                                // that mixes a listed and an unlisted class therefore passes both
                                // the In and the NotIn form of this rule.
                                isCorrect = airResult.AirResultFromTo.Any(x => x.FlightDetails.Any(y => !attributeValue.Contains(y.FlightClass)));
                            }
                        }
                        else if (attribute == En_CommonAttributes.InboundClass.ToString())
                        {
                            // A one-way search has no inbound leg, so every inbound rule passes
                            // without being checked.
                            if (objAirSearch.FlightType == En_FlightType.OneWay.ToString())
                            {
                                // This true is set before the operation or the legs are looked at,
                                // so one-way searches pass every inbound class rule.
                                isCorrect = true;
                            }
                            else if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // The first leg is the outbound one. Skip(1) treats every later
                                // leg as inbound, so a multi-leg trip checks all of them.
                                isCorrect = airResult.AirResultFromTo.Skip(1).All(x => x.FlightDetails.All(y => attributeValue.Contains(y.FlightClass)));

                            }
                            else if (operation == "NotIn")
                            {
                                // On a round trip with one return leg, Skip(1) leaves just that
                                // leg, and every segment in it must be outside the list. If the
                                // search is not one-way but only one leg is present, Skip(1) is
                                // empty and All gives true.
                                isCorrect = airResult.AirResultFromTo.Skip(1).All(x => x.FlightDetails.All(y => !attributeValue.Contains(y.FlightClass)));
                            }
                        }
                        else if (attribute == En_CommonAttributes.AnyInboundClass.ToString())
                        {
                            // This is the same one-way shortcut as InboundClass. FlightType is
                            // compared as the text of the enum name.
                            if (objAirSearch.FlightType == En_FlightType.OneWay.ToString())
                            {
                                isCorrect = true;
                            }
                            else if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // This passes when any segment on any leg after the first has a
                                // listed class. If the search is not one-way but only one leg is
                                // present, Skip(1) is empty and Any gives false, the opposite of
                                // the All form above.
                                isCorrect = airResult.AirResultFromTo.Skip(1).Any(x => x.FlightDetails.Any(y => attributeValue.Contains(y.FlightClass)));

                            }
                            else if (operation == "NotIn")
                            {
                                // One return segment outside the listed classes is enough to pass.
                                isCorrect = airResult.AirResultFromTo.Skip(1).Any(x => x.FlightDetails.Any(y => !attributeValue.Contains(y.FlightClass)));
                            }
                        }

                        else if (attribute == En_CommonAttributes.OutBoundClass.ToString())
                        {
                            // Only the segments of the first leg are checked. Later legs are
                            // ignored whatever their class.
                            if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // FirstOrDefault returns null when the result has no legs. Reading
                                // FlightDetails from it then throws, and the catch reports false.
                                isCorrect = airResult.AirResultFromTo.FirstOrDefault().FlightDetails.All(y => attributeValue.Contains(y.FlightClass));

                            }
                            else if (operation == "NotIn")
                            {
                                // Every segment of the first leg must avoid the listed classes.
                                // Later legs may use them freely.
                                isCorrect = airResult.AirResultFromTo.FirstOrDefault().FlightDetails.All(y => !attributeValue.Contains(y.FlightClass));
                            }
                        }
                        else if (attribute == En_CommonAttributes.AnyOutBoundClass.ToString())
                        {
                            if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // This passes when at least one segment of the first leg has a
                                // listed class. If the first leg has no segments, Any gives false,
                                // while the All form above gives true.
                                isCorrect = airResult.AirResultFromTo.FirstOrDefault().FlightDetails.Any(y => attributeValue.Contains(y.FlightClass));

                            }
                            else if (operation == "NotIn")
                            {
                                // One segment of the first leg outside the list is enough to pass.
                                isCorrect = airResult.AirResultFromTo.FirstOrDefault().FlightDetails.Any(y => !attributeValue.Contains(y.FlightClass));
                            }
                        }
                    }
                }
                #endregion

                #region Stops
                else if (attribute == En_CommonAttributes.Stops.ToString())
                {
                    // Convert.ToInt16 throws for values outside -32768..32767 or for non-numeric
                    // text, and the rule then fails through the catch.
                    int AttVal = Convert.ToInt16(attributeValue.Replace("#", ""));
                    // For a value such as '#1', AttVal is 1 and each leg's Stops is compared with
                    // it.
                    if (operation == "=" || operation == "EqualTo" || operation == "In")
                    {
                        // The stop count must satisfy the rule on every leg. For "=2", a trip with
                        // legs of 2 and 1 stops fails.
                        isCorrect = airResult.AirResultFromTo.All(x => x.Stops == AttVal);
                    }
                    // This chain starts with a plain if rather than else if, so it is evaluated
                    // after the equality test. The equality operations match none of its
                    // conditions, so the result set above stands. The lowercase 'notequal' test
                    // accepts 'NotEqualTo' in any letter case, which the fare and time branches do
                    // not.
                    if (operation == "!=" || operation.ToLower().Contains("notequal") || operation == "NotIn")
                    {
                        isCorrect = airResult.AirResultFromTo.All(x => !(x.Stops == AttVal));
                    }
                    else if (operation == "GreaterThan")
                    {
                        // With '#0', every leg must have at least one stop for GreaterThan to
                        // pass. One nonstop leg fails the itinerary.
                        isCorrect = airResult.AirResultFromTo.All(x => x.Stops > AttVal);
                    }
                    else if (operation == "GreaterOrEqualTo")
                    {
                        isCorrect = airResult.AirResultFromTo.All(x => x.Stops >= AttVal);
                    }
                    else if (operation == "LessThan")
                    {
                        // With '#1', LessThan needs every leg to be nonstop.
                        isCorrect = airResult.AirResultFromTo.All(x => x.Stops < AttVal);
                    }
                    else if (operation == "LessThanOrEqualTo")
                    {
                        // With '#1', legs with 0 and 1 stops pass. A leg with 2 stops fails the
                        // whole itinerary.
                        isCorrect = airResult.AirResultFromTo.All(x => x.Stops <= AttVal);
                    }
                }
                #endregion

                #region Airlines                
                else if (attribute.Contains("Airline"))
                {
                    // Same id-to-code lookup as for classes, with the same substring matching
                    // against the joined airline codes.
                    using (STPEntities _objDbContext = new STPEntities())
                    {
                        // The value is a '#'-marked list of airline ids, parsed to ints as in the
                        // class branch. A non-numeric id throws and the rule fails.
                        var AttVal = attributeValue.Replace("#", "").Split(',').Select(int.Parse).ToArray();
                        attributeValue = "";
                        // Ids are turned into airline codes for language 1 and joined with commas.
                        // An id with no matching row just drops out of the joined text.
                        attributeValue = string.Join(",", _objDbContext.Air_Airlines.AsNoTracking().Where(x => x.LanguageId == 1 && AttVal.Contains(x.AirlineId)).Select(y => y.AirlineCode).ToList());

                        // AllAirlines needs every segment on every leg to carry a listed code, or,
                        // for NotIn, none of them to carry one.
                        if (attribute == En_CommonAttributes.AllAirlines.ToString())
                        {
                            if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // An itinerary whose leg list is empty passes here, because All
                                // over an empty list is true.
                                isCorrect = airResult.AirResultFromTo.All(x => x.FlightDetails.All(y => attributeValue.Contains(y.AirlineCode)));

                            }
                            else if (operation == "NotIn")
                            {
                                isCorrect = airResult.AirResultFromTo.All(x => x.FlightDetails.All(y => !attributeValue.Contains(y.AirlineCode)));
                            }
                        }
                        else if (attribute == En_CommonAttributes.AnyAirline.ToString())
                        {
                            if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // This passes as soon as one segment anywhere carries a listed
                                // airline code.
                                isCorrect = airResult.AirResultFromTo.Any(x => x.FlightDetails.Any(y => attributeValue.Contains(y.AirlineCode)));

                            }
                            else if (operation == "NotIn")
                            {
                                // Because each form needs only one matching segment, an itinerary
                                // with both listed and unlisted airlines passes both In and NotIn.
                                isCorrect = airResult.AirResultFromTo.Any(x => x.FlightDetails.Any(y => !attributeValue.Contains(y.AirlineCode)));
                            }
                        }
                        else if (attribute == En_CommonAttributes.InboundAirline.ToString())
                        {
                            if (objAirSearch.FlightType == En_FlightType.OneWay.ToString())
                            {
                                // As with the class rules, a one-way search passes before the
                                // operation is read.
                                isCorrect = true;
                            }
                            else if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // Every segment on every leg after the first must carry a listed
                                // code. With only one leg present, Skip(1) is empty and the rule
                                // passes.
                                isCorrect = airResult.AirResultFromTo.Skip(1).All(x => x.FlightDetails.All(y => attributeValue.Contains(y.AirlineCode)));

                            }
                            else if (operation == "NotIn")
                            {
                                // No segment after the first leg may carry a listed code.
                                isCorrect = airResult.AirResultFromTo.Skip(1).All(x => x.FlightDetails.All(y => !attributeValue.Contains(y.AirlineCode)));
                            }
                        }
                        else if (attribute == En_CommonAttributes.AnyInboundAirline.ToString())
                        {
                            if (objAirSearch.FlightType == En_FlightType.OneWay.ToString())
                            {
                                isCorrect = true;
                            }
                            else if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // If the search is not one-way but only one leg is present,
                                // Skip(1) is empty and this Any gives false.
                                isCorrect = airResult.AirResultFromTo.Skip(1).Any(x => x.FlightDetails.Any(y => attributeValue.Contains(y.AirlineCode)));

                            }
                            else if (operation == "NotIn")
                            {
                                // One return segment with an unlisted code is enough to pass.
                                isCorrect = airResult.AirResultFromTo.Skip(1).Any(x => x.FlightDetails.Any(y => !attributeValue.Contains(y.AirlineCode)));
                            }
                        }

                        else if (attribute == En_CommonAttributes.OutBoundAirline.ToString())
                        {
                            if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // Only the first leg's segments count, and every one of them must
                                // carry a listed code.
                                isCorrect = airResult.AirResultFromTo.FirstOrDefault().FlightDetails.All(y => attributeValue.Contains(y.AirlineCode));

                            }
                            else if (operation == "NotIn")
                            {
                                // Every segment of the first leg must avoid the listed codes.
                                // Later legs are not checked.
                                isCorrect = airResult.AirResultFromTo.FirstOrDefault().FlightDetails.All(y => !attributeValue.Contains(y.AirlineCode));
                            }
                        }
                        else if (attribute == En_CommonAttributes.AnyOutBoundAirline.ToString())
                        {
                            if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // This passes if any segment of the first leg carries a listed
                                // code.
                                isCorrect = airResult.AirResultFromTo.FirstOrDefault().FlightDetails.Any(y => attributeValue.Contains(y.AirlineCode));
                            }
                            else if (operation == "NotIn")
                            {
                                // This passes if any segment of the first leg carries a code
                                // outside the list.
                                isCorrect = airResult.AirResultFromTo.FirstOrDefault().FlightDetails.Any(y => !attributeValue.Contains(y.AirlineCode));
                            }
                        }
                    }

                }
                #endregion

                #region Aircrafts
                else if (attribute.Contains("Aircraft"))
                {
                    // The aircraft table is filtered by id only, with no language filter, unlike
                    // classes and airlines.
                    using (STPEntities _objDbContext = new STPEntities())
                    {
                        // Aircraft ids are parsed the same way as class and airline ids. A
                        // non-numeric entry throws and the rule is false.
                        var AttVal = attributeValue.Replace("#", "").Split(',').Select(int.Parse).ToArray();
                        attributeValue = "";
                        // The codes are joined with commas and later matched with string.Contains
                        // against each segment's AirCraftCode.
                        attributeValue = string.Join(",", _objDbContext.Air_Aircraft.AsNoTracking().Where(x => AttVal.Contains(x.AircraftId)).Select(y => y.AircraftCode).ToList());

                        // Here AnyAircrafts uses All() and AllAircraft uses Any(). The names do
                        // not match the quantifier each one applies.
                        if (attribute == En_CommonAttributes.AnyAircrafts.ToString())
                        {
                            if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // Every segment on every leg must have a listed aircraft code.
                                isCorrect = airResult.AirResultFromTo.All(x => x.FlightDetails.All(y => attributeValue.Contains(y.AirCraftCode)));
                            }
                            else if (operation == "NotIn")
                            {
                                // No segment anywhere may use a listed aircraft code.
                                isCorrect = airResult.AirResultFromTo.All(x => x.FlightDetails.All(y => !attributeValue.Contains(y.AirCraftCode)));
                            }
                        }
                        else if (attribute == En_CommonAttributes.AllAircraft.ToString())
                        {
                            if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // One segment anywhere with a listed aircraft code is enough.
                                isCorrect = airResult.AirResultFromTo.Any(x => x.FlightDetails.Any(y => attributeValue.Contains(y.AirCraftCode)));

                            }
                            else if (operation == "NotIn")
                            {

                                // One segment anywhere with an unlisted aircraft code is enough,
                                // so a mixed fleet passes both this and the In form.
                                isCorrect = airResult.AirResultFromTo.Any(x => x.FlightDetails.Any(y => !attributeValue.Contains(y.AirCraftCode)));

                            }
                        }
                        else if (attribute == En_CommonAttributes.InboundAircraft.ToString())
                        {
                            if (objAirSearch.FlightType == En_FlightType.OneWay.ToString())
                            {
                                // A one-way search passes this rule before the operation is looked
                                // at.
                                isCorrect = true;
                            }
                            else if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // Every segment on every leg after the first must use a listed
                                // aircraft.
                                isCorrect = airResult.AirResultFromTo.Skip(1).All(x => x.FlightDetails.All(y => attributeValue.Contains(y.AirCraftCode)));

                            }
                            else if (operation == "NotIn")
                            {
                                // No segment after the first leg may use a listed aircraft.
                                isCorrect = airResult.AirResultFromTo.Skip(1).All(x => x.FlightDetails.All(y => !attributeValue.Contains(y.AirCraftCode)));
                            }
                        }
                        else if (attribute == En_CommonAttributes.AnyInboundAircraft.ToString())
                        {
                            if (objAirSearch.FlightType == En_FlightType.OneWay.ToString())
                            {
                                // This is the same one-way shortcut as InboundAircraft.
                                isCorrect = true;
                            }
                            else if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // If the search is not one-way but only one leg is present,
                                // Skip(1) is empty and this Any gives false.
                                isCorrect = airResult.AirResultFromTo.Skip(1).Any(x => x.FlightDetails.Any(y => attributeValue.Contains(y.AirCraftCode)));

                            }
                            else if (operation == "NotIn")
                            {
                                isCorrect = airResult.AirResultFromTo.Skip(1).Any(x => x.FlightDetails.Any(y => !attributeValue.Contains(y.AirCraftCode)));
                            }
                        }
                        else if (attribute == En_CommonAttributes.OutBoundAircraft.ToString())
                        {
                            if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // Only the first leg is checked, and all its segments must use
                                // listed aircraft.
                                isCorrect = airResult.AirResultFromTo.FirstOrDefault().FlightDetails.All(y => attributeValue.Contains(y.AirCraftCode));

                            }
                            else if (operation == "NotIn")
                            {
                                // Every segment of the first leg must avoid the listed aircraft.
                                isCorrect = airResult.AirResultFromTo.FirstOrDefault().FlightDetails.All(y => !attributeValue.Contains(y.AirCraftCode));
                            }
                        }
                        else if (attribute == En_CommonAttributes.AnyOutBoundAircraft.ToString())
                        {
                            if (operation == "=" || operation == "EqualTo" || operation == "In")
                            {
                                // One segment of the first leg with a listed aircraft is enough.
                                isCorrect = airResult.AirResultFromTo.FirstOrDefault().FlightDetails.Any(y => attributeValue.Contains(y.AirCraftCode));
                            }
                            else if (operation == "NotIn")
                            {
                                // One segment of the first leg with an unlisted aircraft is
                                // enough.
                                isCorrect = airResult.AirResultFromTo.FirstOrDefault().FlightDetails.Any(y => !attributeValue.Contains(y.AirCraftCode));
                            }
                        }
                    }
                }
                #endregion

                #region Fare Equal or Less Than
                else if (attribute == En_CommonAttributes.FareEqualOrLessThan.ToString())
                {
                    // The value is compared directly against the itinerary NetPrice. Because it is
                    // a decimal, "=" means an exact match to the last digit.
                    decimal _minimumFare = Convert.ToDecimal(attributeValue.Replace("#", ""));

                    // For '#500', _minimumFare is 500. A NetPrice of 500.00 satisfies '=', while
                    // 499.99 satisfies only the not-equal, LessThan and LessThanOrEqualTo forms.
                    if (operation == "=" || operation == "EqualTo" || operation == "In")
                    {
                        isCorrect = airResult.NetPrice == _minimumFare;
                    }
                    // As in the stops branch, this chain starts a new if, so the equality result
                    // above is kept because '=' matches none of these conditions. Only the exact
                    // texts '!=', 'NotEqualTo' and 'NotIn' select not-equal here.
                    if (operation == "!=" || operation == "NotEqualTo" || operation == "NotIn")
                    {


                        isCorrect = airResult.NetPrice != _minimumFare;
                    }
                    else if (operation == "GreaterThan")
                    {
                        // GreaterThan passes only for a NetPrice strictly above the value, so 500
                        // against '#500' fails.
                        isCorrect = airResult.NetPrice > _minimumFare;
                    }
                    else if (operation == "GreaterOrEqualTo")
                    {
                        isCorrect = airResult.NetPrice >= _minimumFare;
                    }
                    else if (operation == "LessThan")
                    {
                        isCorrect = airResult.NetPrice < _minimumFare;
                    }
                    else if (operation == "LessThanOrEqualTo")
                    {
                        // With '#500', a NetPrice of 480 passes and 520 fails.
                        isCorrect = airResult.NetPrice <= _minimumFare;
                    }
                }
                #endregion

                #region FL time
                else if (attribute == En_CommonAttributes.FlightTime.ToString() || attribute == En_CommonAttributes.OutBoundFlightTime.ToString() || attribute == En_CommonAttributes.InboundFlightTime.ToString())
                {
                    // Rule values are in minutes, the same unit as TimeInMins.
                    int AttVal = Convert.ToInt16(attributeValue.Replace("#", ""));
                    // FL_time is set by exactly one of the three branches below, because the outer
                    // condition only lets those three names in.
                    int FL_time = 0;
                    if (attribute == En_CommonAttributes.FlightTime.ToString())
                    {
                        // Overall flight time is the longest single leg, not a total. With legs of
                        // 180 and 240 minutes it is 240.
                        FL_time = Convert.ToInt16(airResult.AirResultFromTo.Max(x => x.TimeInMins));
                    }
                    else if (attribute == En_CommonAttributes.OutBoundFlightTime.ToString())
                    {
                        // The outbound check uses the first leg only. With no legs this throws and
                        // the rule is reported as false.
                        FL_time = Convert.ToInt16(airResult.AirResultFromTo.FirstOrDefault().TimeInMins);
                    }
                    else if (attribute == En_CommonAttributes.InboundFlightTime.ToString())
                    {
                        // Inbound time is the sum of every leg after the first. With return legs
                        // of 120 and 90 it is 210. For a one-way trip it is 0.
                        FL_time = Convert.ToInt16(airResult.AirResultFromTo.Skip(1).Sum(x => x.TimeInMins));
                    }

                    // For '#240' with legs of 180 and 240 minutes, the FlightTime value is 240 and
                    // '=' passes.
                    if (operation == "=" || operation == "EqualTo" || operation == "In")
                    {
                        isCorrect = FL_time == AttVal;
                    }
                    // This is a fresh if chain again, so an equality operation keeps the result
                    // from above.
                    if (operation == "!=" || operation == "NotEqualTo" || operation == "NotIn")
                    {
                        isCorrect = FL_time != AttVal;
                    }
                    else if (operation == "GreaterThan")
                    {
                        // With '#240', a longest leg of 241 passes GreaterThan and one of 240 does
                        // not.
                        isCorrect = FL_time > AttVal;
                    }
                    else if (operation == "GreaterOrEqualTo")
                    {
                        isCorrect = FL_time >= AttVal;
                    }
                    else if (operation == "LessThan")
                    {
                        // With '#240', LessThan needs the computed time to be at most 239 minutes.
                        // For FlightTime that time is the longest leg.
                        isCorrect = FL_time < AttVal;
                    }
                    else if (operation == "LessThanOrEqualTo")
                    {
                        // For InboundFlightTime on a one-way itinerary the computed time is 0, so
                        // LessThanOrEqualTo passes for any value of 0 or more.
                        isCorrect = FL_time <= AttVal;
                    }
                }
                #endregion

                #region Elapsed Time
                else if (attribute == En_CommonAttributes.ElapsedTime.ToString() || attribute == En_CommonAttributes.OutBoundElapsedTime.ToString() || attribute == En_CommonAttributes.InboundElapsedTime.ToString())
                {
                    // Elapsed-time values are parsed as whole numbers through Int16, so '#90.5' or
                    // a value above 32767 throws and the rule fails.
                    int AttVal = Convert.ToInt16(attributeValue.Replace("#", ""));
                    // FL_time is set by exactly one of the three branches below, because the outer
                    // condition only lets those three names in.
                    int FL_time = 0;
                    if (attribute == En_CommonAttributes.ElapsedTime.ToString())
                    {
                        // Elapsed time adds up every segment on every leg. Segments of 90, 120 and
                        // 60 give 270. Totals above 32767 throw in ToInt16.
                        FL_time = Convert.ToInt16(airResult.AirResultFromTo.Sum(x => x.FlightDetails.Sum(y => y.ElapsedTime)));
                    }
                    else if (attribute == En_CommonAttributes.OutBoundElapsedTime.ToString())
                    {
                        // Only the segments of the first leg are summed here.
                        FL_time = Convert.ToInt16(airResult.AirResultFromTo.FirstOrDefault().FlightDetails.Sum(y => y.ElapsedTime));
                    }
                    else if (attribute == En_CommonAttributes.InboundElapsedTime.ToString())
                    {
                        // This sums every segment on the legs after the first. A one-way itinerary
                        // gives 0, so a LessThan rule with a positive value passes.
                        FL_time = Convert.ToInt16(airResult.AirResultFromTo.Skip(1).Sum(x => x.FlightDetails.Sum(y => y.ElapsedTime)));
                    }

                    // For '#270' with segments of 90, 120 and 60 minutes, ElapsedTime gives 270
                    // and '=' passes.
                    if (operation == "=" || operation == "EqualTo" || operation == "In")
                    {
                        isCorrect = FL_time == AttVal;
                    }
                    // As in the flight-time branch, this new if chain leaves an equality result
                    // unchanged.
                    if (operation == "!=" || operation == "NotEqualTo" || operation == "NotIn")
                    {
                        isCorrect = FL_time != AttVal;
                    }
                    else if (operation == "GreaterThan")
                    {
                        // With '#270', a total of 271 passes GreaterThan and 270 does not.
                        isCorrect = FL_time > AttVal;
                    }
                    else if (operation == "GreaterOrEqualTo")
                    {
                        isCorrect = FL_time >= AttVal;
                    }
                    else if (operation == "LessThan")
                    {
                        // With '#300', a total of 270 passes LessThan.
                        isCorrect = FL_time < AttVal;
                    }
                    else if (operation == "LessThanOrEqualTo")
                    {
                        isCorrect = FL_time <= AttVal;
                    }
                }
                #endregion

                #region Depart Between
                else if (attribute == En_CommonAttributes.DepartBetweenTime.ToString() || attribute == En_CommonAttributes.OutBoundDepartBetweenTime.ToString())
                {
                    // A value such as "#9to17" becomes "9-17" and is split into "9" and "17".
                    // Anything other than exactly one separator leaves times[1] missing, which
                    // throws.
                    string[] times = attributeValue.Replace("#", "").Replace("to", "-").Split('-');

                    // A bare hour gets ":00" appended, so "9" parses as 09:00. A value that
                    // already has minutes is left unchanged.
                    var strFromTime = times[0].ToString() + (times[0].ToString().Contains(":") ? "" : ":00");
                    // The end of the window follows the same rule: '17' becomes '17:00', and
                    // '17:30' stays as it is.
                    var strToTime = times[1].ToString() + (times[1].ToString().Contains(":") ? "" : ":00");

                    // TimeSpan.Parse reads '9:00' as nine hours. Text that is not a time, such as
                    // '9am', throws and the rule is false.
                    TimeSpan _fromTime = TimeSpan.Parse(strFromTime);
                    TimeSpan _toTime = TimeSpan.Parse(strToTime);

                    // Every leg overwrites isCorrect, so the outcome is decided by the last leg in
                    // the list. The window is inclusive at both ends and does not wrap past
                    // midnight.
                    foreach (var onward in airResult.AirResultFromTo)
                    {

                        // The outbound variant tests ArrivalTime, while the general variant tests
                        // DepartureDateTime.
                        if (attribute == En_CommonAttributes.OutBoundDepartBetweenTime.ToString())
                        {
                            // Although this variant is named for the outbound leg, it runs for
                            // every leg in the loop and compares each leg's ArrivalTime with the
                            // window.
                            isCorrect = onward.ArrivalTime.TimeOfDay >= _fromTime && onward.ArrivalTime.TimeOfDay <= _toTime;

                        }
                        else if (attribute == En_CommonAttributes.DepartBetweenTime.ToString())
                        {
                            // For '#9to17', a last leg departing at 08:59 fails and one departing
                            // at exactly 17:00 passes.
                            isCorrect = onward.DepartureDateTime.TimeOfDay >= _fromTime && onward.DepartureDateTime.TimeOfDay <= _toTime;
                        }
                    }
                }
                #endregion

                #region Over Night
                else if (attribute == En_CommonAttributes.OverNight.ToString() || attribute == En_CommonAttributes.OverNightAnyOnAnyOutBound.ToString() || attribute == En_CommonAttributes.OverNightAnyOnRecommondedOutbound.ToString())
                {
                    // The stored value parses as a boolean, for example "#true".
                    var _desiredValue = Convert.ToBoolean(attributeValue.Replace("#", ""));

                    // The night window comes from shared settings, read on every call as text and
                    // parsed below.
                    string _fromTime = ObbeMex.Shared.Value("TravelPolicy_OverNightFromTime").ToString();
                    string _toTime = ObbeMex.Shared.Value("TravelPolicy_OverNightToTime").ToString();

                    // When the shared settings are empty, the night window defaults to 22:00 to
                    // 06:00. Because that window crosses midnight, the checks below use OR rather
                    // than AND.
                    if (string.IsNullOrEmpty(_fromTime)) { _fromTime = "22:00:00"; }
                    if (string.IsNullOrEmpty(_toTime)) { _toTime = "06:00:00"; }

                    // A setting that is not empty must parse as a TimeSpan, such as '23:00:00'.
                    // Otherwise this throws and the rule is false.
                    TimeSpan _flightFromTime = TimeSpan.Parse(_fromTime);
                    TimeSpan _flightToTime = TimeSpan.Parse(_toTime);

                    // This holds the legs to examine. Which legs go in depends on the attribute,
                    // and an empty list leaves isCorrect at false.
                    List<TalviNex.SabreWebservices.AirResultFromTo> _checkOnwardJourney = new List<TalviNex.SabreWebservices.AirResultFromTo>();

                    // OverNight examines every leg. AnyOnAnyOutBound examines only the first leg.
                    if (attribute == En_CommonAttributes.OverNight.ToString())
                    {
                        // The result's own list is used directly. Nothing below changes it.
                        _checkOnwardJourney = airResult.AirResultFromTo;
                    }
                    else if (attribute == En_CommonAttributes.OverNightAnyOnAnyOutBound.ToString())
                    {
                        // Only the first leg is added, so later legs never affect this variant.
                        _checkOnwardJourney.Add((airResult.AirResultFromTo).FirstOrDefault());
                    }
                    else if (attribute == En_CommonAttributes.OverNightAnyOnRecommondedOutbound.ToString())
                    {
                        // A copy of the legs, so RemoveAt(0) leaves airResult as it is. An empty
                        // list throws here.
                        _checkOnwardJourney = airResult.AirResultFromTo.ToList();
                        // RemoveAt(0) drops the first leg, so only later legs are examined. An
                        // itinerary with only one leg leaves the list empty and the rule false.
                        _checkOnwardJourney.RemoveAt(0);
                    }

                    // As with the departure window, each leg overwrites isCorrect, so the last leg
                    // examined decides the result.
                    foreach (var onward in _checkOnwardJourney)
                    {
                        // A departure at or after the start of the window, or at or before its
                        // end, counts. With 22:00 to 06:00, 23:30 and 05:15 both qualify.
                        isCorrect = onward.DepartureDateTime.TimeOfDay >= _flightFromTime || onward.DepartureDateTime.TimeOfDay <= _flightToTime;
                        // The arrival test runs only when the departure did not fall inside the
                        // window.
                        if (!isCorrect)
                        {
                            // An arrival inside the night window also counts, for example arriving
                            // at 01:00 after a 20:00 departure.
                            isCorrect = onward.ArrivalDateTime.TimeOfDay >= _flightFromTime || onward.ArrivalDateTime.TimeOfDay <= _flightToTime;
                        }
                        // This last test is reached only when neither the departure nor the
                        // arrival fell inside the window.
                        if (!isCorrect)
                        {
                            // This covers a same-day leg whose departure and arrival enclose both
                            // ends of the window.
                            isCorrect = (_flightFromTime >= onward.DepartureDateTime.TimeOfDay && _flightFromTime <= onward.ArrivalDateTime.TimeOfDay) && (_flightToTime <= onward.ArrivalDateTime.TimeOfDay && _flightToTime >= onward.DepartureDateTime.TimeOfDay);

                        }
                    }

                }
                #endregion

                #region (Air) Percentage Saving /Fare Saving
                else if (attribute == En_CommonAttributes.PercentageSaving.ToString() || attribute == En_CommonAttributes.FareSaving.ToString())
                {
                    // FareSaving compares the amount above the cheapest fare. A NetPrice of 550
                    // against a minprice of 500 gives 50.
                    decimal attval = Convert.ToDecimal(objPolicyResult.AttributeValue.Replace("#", ""));
                    // minprice is read from the search criteria loaded from the session at the top
                    // of the method. If that object were null, this line would throw and the rule
                    // would be false.
                    decimal minFl = objAirSearch.minprice;
                    // A NetPrice below minprice gives a negative amount, which fails GreaterThan
                    // checks against a positive value.
                    decimal avgFl = (airResult.NetPrice - minFl);
                    if (attribute == En_CommonAttributes.PercentageSaving.ToString())
                    {
                        // The percentage form also strips '%'. Using the figures above, (550 -
                        // 500) / 500 * 100 = 10. A minprice of 0 throws DivideByZeroException and
                        // the rule fails.
                        attval = Convert.ToDecimal(objPolicyResult.AttributeValue.Replace("#", "").Replace("%", ""));
                        // Division is done in decimal, so 50 / 500 * 100 gives exactly 10.
                        avgFl = (avgFl / minFl) * 100;
                    }
                    // Unlike the fare and time branches, this is a single if/else if chain, so
                    // exactly one operation test runs.
                    if (operation == "=" || operation == "EqualTo" || operation == "In")
                    {
                        // Equality is exact to the last decimal digit, so a percentage such as 20
                        // / 600 * 100 does not equal '#3.33'.
                        isCorrect = avgFl == attval;
                    }
                    else if (operation == "!=" || operation == "NotEqualTo" || operation == "NotIn")
                    {
                        isCorrect = avgFl != attval;
                    }
                    else if (operation == "GreaterThan")
                    {
                        // With '#10', a computed 10 fails GreaterThan and passes GreaterOrEqualTo.
                        isCorrect = avgFl > attval;
                    }
                    else if (operation == "GreaterOrEqualTo")
                    {
                        isCorrect = avgFl >= attval;
                    }
                    else if (operation == "LessThan")
                    {
                        // A result priced exactly at minprice gives 0, which passes LessThan for
                        // any positive value.
                        isCorrect = avgFl < attval;
                    }
                    else if (operation == "LessThanOrEqualTo")
                    {
                        isCorrect = avgFl <= attval;
                    }
                }
                #endregion

                #region (Group) Percentage Saving And Fare Saving
                else if (attribute == En_CommonAttributes.GroupWisePercentageSaving.ToString() || attribute == En_CommonAttributes.GroupWiseFareSaving.ToString())
                {
                    // The group saving rules measure the saving against the cheapest result that
                    // also matches the group rule, rather than against the cheapest fare overall.
                    using (STPEntities _objDbContext = new STPEntities())
                    {
                        // The saving value is parsed before any group filtering. A non-numeric
                        // value throws and the rule fails.
                        decimal attval = Convert.ToDecimal(objPolicyResult.AttributeValue.Replace("#", ""));
                        // minFl starts as the overall cheapest fare. It is replaced by the group
                        // minimum only when one of the class, airline, flight-time or elapsed-time
                        // group filters runs.
                        decimal minFl = objAirSearch.minprice;
                        // amount is this itinerary's NetPrice, compared later with minFl.
                        decimal amount = airResult.NetPrice;
                        // The group rule is looked up in the session checklist. If it is not
                        // found, _result is null, the next line throws, and the rule is reported
                        // as false.
                        var _result = objAirPolicyResults.Where(x => x.StId == GroupStId).FirstOrDefault();
                        // The group rule supplies its own attribute, value and operation, which
                        // drive the filtering below. The current rule's operation is used only in
                        // the final comparison.
                        string _groupName = _result.Attribute;
                        string _groupValueName = _result.AttributeValue;
                        string _groupOperation = _result.Operation;
                        // The candidate fares come from the full search result list stored in the
                        // session.
                        var objAirItems = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.STPAirItems.ToString());
                        // This starts empty, so a recognised group type whose exact name matches
                        // no inner branch leaves it empty, and the Min call that follows throws.
                        var objFilteredAirList = new List<AirResult>();
                        // The group rule name is matched case-insensitively here, unlike the exact
                        // matches used inside each branch.
                        if (_groupName.ToLower().Contains("class"))
                        {
                            // The group value is decoded the same way as in the single-result
                            // class branch, from '#'-marked ids to class names for language 1.
                            var AttVal = _groupValueName.Replace("#", "").Split(',').Select(int.Parse).ToArray();
                            // This query runs without AsNoTracking, unlike the single-result
                            // lookups. The context is disposed at the end of the using block
                            // either way.
                            _groupValueName = string.Join(",", _objDbContext.CommonLists.Where(x => x.LanguageId == 1 && x.Type == "AirFareClass" && AttVal.Contains(x.DropdownId)).Select(y => y.Name).ToList());
                            // These six names mirror the single-result class branches, with the
                            // same All and Any shapes over the first leg, every leg or the later
                            // legs.
                            if (_groupName == En_CommonAttributes.OutBoundClass.ToString())
                            {
                                objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().FlightDetails.All(y => _groupValueName.Contains(y.FlightClass))).ToList();
                            }

                            else if (_groupName == En_CommonAttributes.FlightClass.ToString())
                            {
                                // This keeps results whose every segment on every leg has a listed
                                // class.
                                objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.FlightDetails.All(z => _groupValueName.Contains(z.FlightClass)))).ToList();
                            }

                            else if (_groupName == En_CommonAttributes.InboundClass.ToString())
                            {
                                // Results with only one leg are kept, because Skip(1) leaves
                                // nothing for All to reject.
                                objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.FlightDetails.All(z => _groupValueName.Contains(z.FlightClass)))).ToList();
                            }

                            else if (_groupName == En_CommonAttributes.AnyOutBoundClass.ToString())
                            {
                                // This keeps results with at least one listed class on the first
                                // leg.
                                objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().FlightDetails.Any(y => _groupValueName.Contains(y.FlightClass))).ToList();
                            }
                            else if (_groupName == En_CommonAttributes.AnyFlightClass.ToString())
                            {
                                objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Any(y => y.FlightDetails.Any(z => _groupValueName.Contains(z.FlightClass)))).ToList();
                            }
                            else if (_groupName == En_CommonAttributes.AnyInboundClass.ToString())
                            {
                                // A result with only one leg is dropped here, because Any over the
                                // empty Skip(1) gives false.
                                objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).Any(y => y.FlightDetails.Any(z => _groupValueName.Contains(z.FlightClass)))).ToList();
                            }
                            // Min() on an empty filtered list throws InvalidOperationException, so
                            // a group that no result matches makes the rule false.
                            minFl = objFilteredAirList.Min(x => x.NetPrice);
                        }
                        #region Airlines In & Out
                        else if (_groupName.ToLower().Contains("airline"))
                        {
                            // Airline group values become airline codes for language 1, as in the
                            // single-result airline branch.
                            var AttVal = _groupValueName.Replace("#", "").Split(',').Select(int.Parse).ToArray();
                            _groupValueName = string.Join(",", _objDbContext.Air_Airlines.Where(x => x.LanguageId == 1 && AttVal.Contains(x.AirlineId)).Select(y => y.AirlineCode).ToList());

                            // An airline group name that equals none of the six below leaves the
                            // filtered list empty, so the rule becomes false at Min.
                            if (_groupName == En_CommonAttributes.OutBoundAirline.ToString())
                            {
                                objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().FlightDetails.All(y => _groupValueName.Contains(y.AirlineCode))).ToList();
                            }
                            else if (_groupName == En_CommonAttributes.AllAirlines.ToString())
                            {
                                // This keeps results whose every segment carries a listed airline
                                // code.
                                objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.FlightDetails.All(z => _groupValueName.Contains(z.AirlineCode)))).ToList();
                            }

                            else if (_groupName == En_CommonAttributes.InboundAirline.ToString())
                            {
                                // Results with only one leg are kept, because Skip(1) is empty.
                                objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.FlightDetails.All(z => _groupValueName.Contains(z.AirlineCode)))).ToList();
                            }

                            else if (_groupName == En_CommonAttributes.AnyOutBoundAirline.ToString())
                            {
                                objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().FlightDetails.Any(y => _groupValueName.Contains(y.AirlineCode))).ToList();
                            }

                            else if (_groupName == En_CommonAttributes.AnyAirline.ToString())
                            {
                                // This keeps results with at least one segment carrying a listed
                                // code anywhere.
                                objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Any(y => y.FlightDetails.Any(z => _groupValueName.Contains(z.AirlineCode)))).ToList();
                            }

                            else if (_groupName == En_CommonAttributes.AnyInboundAirline.ToString())
                            {
                                objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).Any(y => y.FlightDetails.Any(z => _groupValueName.Contains(z.AirlineCode)))).ToList();
                            }
                            // The group minimum replaces minprice. For group fares of 600, 620 and
                            // 700 it is 600.
                            minFl = objFilteredAirList.Min(x => x.NetPrice);
                        }
                        #endregion

                        #region Travel/Flight Time
                        else if (_groupName == En_CommonAttributes.FlightTime.ToString() || _groupName == En_CommonAttributes.OutBoundFlightTime.ToString() || _groupName == En_CommonAttributes.InboundFlightTime.ToString())
                        {
                            // The group value is in minutes, the same unit as TimeInMins.
                            int AttVal = Convert.ToInt16(_groupValueName.Replace("#", ""));
                            // The group's own operation picks the comparison, and '=', 'EqualTo'
                            // and 'In' share one branch as elsewhere.
                            if (_groupOperation == "=" || _groupOperation == "EqualTo" || _groupOperation == "In")
                            {
                                if (_groupName == En_CommonAttributes.FlightTime.ToString())
                                {
                                    // For group filtering every leg must satisfy the time
                                    // condition on its own. This differs from the single-result
                                    // check, which uses the longest leg.
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.TimeInMins == AttVal)).ToList();
                                }
                                else if (_groupName == En_CommonAttributes.OutBoundFlightTime.ToString())
                                {
                                    // Only the first leg's TimeInMins is compared for the outbound
                                    // group.
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().TimeInMins == AttVal).ToList();
                                }
                                else if (_groupName == En_CommonAttributes.InboundFlightTime.ToString())
                                {
                                    // Every leg after the first must match. A result with one leg
                                    // is kept because Skip(1) is empty.
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.TimeInMins == AttVal)).ToList();
                                }
                            }
                            else if (_groupOperation == "!=" || _groupOperation == "NotEqualTo" || _groupOperation == "NotIn")
                            {

                                if (_groupName == En_CommonAttributes.FlightTime.ToString())
                                {
                                    // With '#180', a result with legs of 180 and 200 minutes is
                                    // dropped because one of its legs equals 180.
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.TimeInMins != AttVal)).ToList();
                                }
                                else if (_groupName == En_CommonAttributes.OutBoundFlightTime.ToString())
                                {
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().TimeInMins != AttVal).ToList();
                                }
                                else if (_groupName == En_CommonAttributes.InboundFlightTime.ToString())
                                {
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.TimeInMins != AttVal)).ToList();
                                }
                            }
                            else if (_groupOperation == "GreaterThan")
                            {

                                if (_groupName == En_CommonAttributes.FlightTime.ToString())
                                {
                                    // With '#180', legs of 200 and 190 keep the result, while a
                                    // leg of 180 drops it.
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.TimeInMins > AttVal)).ToList();
                                }
                                else if (_groupName == En_CommonAttributes.OutBoundFlightTime.ToString())
                                {
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().TimeInMins > AttVal).ToList();
                                }
                                else if (_groupName == En_CommonAttributes.InboundFlightTime.ToString())
                                {
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.TimeInMins > AttVal)).ToList();
                                }
                            }
                            else if (_groupOperation == "GreaterOrEqualTo")
                            {

                                if (_groupName == En_CommonAttributes.FlightTime.ToString())
                                {
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.TimeInMins >= AttVal)).ToList();
                                }
                                else if (_groupName == En_CommonAttributes.OutBoundFlightTime.ToString())
                                {
                                    // Only the first leg must reach the value. Later legs may be
                                    // shorter.
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().TimeInMins >= AttVal).ToList();
                                }
                                else if (_groupName == En_CommonAttributes.InboundFlightTime.ToString())
                                {
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.TimeInMins >= AttVal)).ToList();
                                }

                            }
                            else if (_groupOperation == "LessThan")
                            {

                                if (_groupName == En_CommonAttributes.FlightTime.ToString())
                                {
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.TimeInMins < AttVal)).ToList();
                                }
                                else if (_groupName == En_CommonAttributes.OutBoundFlightTime.ToString())
                                {
                                    // With '#240', a first leg of 239 minutes keeps the result
                                    // whatever the later legs take.
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().TimeInMins < AttVal).ToList();
                                }
                                else if (_groupName == En_CommonAttributes.InboundFlightTime.ToString())
                                {
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.TimeInMins < AttVal)).ToList();
                                }
                            }
                            else if (_groupOperation == "LessThanOrEqualTo")
                            {

                                if (_groupName == En_CommonAttributes.FlightTime.ToString())
                                {
                                    // With '#240', legs of 180 and 240 keep the result, and a leg
                                    // of 241 drops it.
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.TimeInMins <= AttVal)).ToList();
                                }
                                else if (_groupName == En_CommonAttributes.OutBoundFlightTime.ToString())
                                {
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().TimeInMins <= AttVal).ToList();
                                }
                                else if (_groupName == En_CommonAttributes.InboundFlightTime.ToString())
                                {
                                    objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.TimeInMins <= AttVal)).ToList();
                                }
                            }
                            // This runs after one of the flight-time filters, and its group
                            // minimum replaces minprice.
                            minFl = objFilteredAirList.Min(x => x.NetPrice);
                        }
                        #endregion

                        #region Elapsed Time
                        else
                        {
                            // Only the elapsed-time names reach the filters below. Any other
                            // group name leaves minFl at the overall minprice.
                            if (_groupName == En_CommonAttributes.ElapsedTime.ToString() || _groupName == En_CommonAttributes.OutBoundElapsedTime.ToString() || _groupName == En_CommonAttributes.InboundElapsedTime.ToString())
                            {
                                // The group elapsed value is parsed through Int16, as in the
                                // single-result branch.
                                int AttVal = Convert.ToInt16(_groupValueName.Replace("#", ""));

                                if (_groupOperation == "=" || _groupOperation == "EqualTo" || _groupOperation == "In")
                                {
                                    if (_groupName == En_CommonAttributes.ElapsedTime.ToString())
                                    {
                                        // Here each segment must individually satisfy the
                                        // condition, rather than the summed total used in the
                                        // single-result check.
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.FlightDetails.All(z => z.ElapsedTime == AttVal))).ToList();
                                    }
                                    else if (_groupName == En_CommonAttributes.OutBoundElapsedTime.ToString())
                                    {
                                        // Every segment of the first leg must have exactly this
                                        // elapsed time.
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().FlightDetails.All(z => z.ElapsedTime == AttVal)).ToList();
                                    }
                                    else if (_groupName == En_CommonAttributes.InboundElapsedTime.ToString())
                                    {
                                        // The legs after the first are checked segment by segment.
                                        // Results with one leg are kept because Skip(1) is empty.
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.FlightDetails.All(z => z.ElapsedTime == AttVal))).ToList();
                                    }
                                }
                                else if (_groupOperation == "!=" || _groupOperation == "NotEqualTo" || _groupOperation == "NotIn")
                                {
                                    if (_groupName == En_CommonAttributes.ElapsedTime.ToString())
                                    {
                                        // With '#90', a result with any 90-minute segment is
                                        // dropped.
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.FlightDetails.All(z => z.ElapsedTime != AttVal))).ToList();
                                    }
                                    else if (_groupName == En_CommonAttributes.OutBoundElapsedTime.ToString())
                                    {
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().FlightDetails.All(z => z.ElapsedTime != AttVal)).ToList();
                                    }
                                    else if (_groupName == En_CommonAttributes.InboundElapsedTime.ToString())
                                    {
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.FlightDetails.All(z => z.ElapsedTime != AttVal))).ToList();
                                    }
                                }
                                else if (_groupOperation == "GreaterThan")
                                {
                                    if (_groupName == En_CommonAttributes.ElapsedTime.ToString())
                                    {
                                        // With '#90', segments of 120 and 95 keep the result,
                                        // while a 90-minute segment drops it.
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.FlightDetails.All(z => z.ElapsedTime > AttVal))).ToList();
                                    }
                                    else if (_groupName == En_CommonAttributes.OutBoundElapsedTime.ToString())
                                    {
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().FlightDetails.All(z => z.ElapsedTime > AttVal)).ToList();
                                    }
                                    else if (_groupName == En_CommonAttributes.InboundElapsedTime.ToString())
                                    {
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.FlightDetails.All(z => z.ElapsedTime > AttVal))).ToList();
                                    }
                                }
                                else if (_groupOperation == "GreaterOrEqualTo")
                                {

                                    if (_groupName == En_CommonAttributes.ElapsedTime.ToString())
                                    {
                                        // With '#90', segments of 90 and 120 keep the result.
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.FlightDetails.All(z => z.ElapsedTime >= AttVal))).ToList();
                                    }
                                    else if (_groupName == En_CommonAttributes.OutBoundElapsedTime.ToString())
                                    {
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().FlightDetails.All(z => z.ElapsedTime >= AttVal)).ToList();
                                    }
                                    else if (_groupName == En_CommonAttributes.InboundElapsedTime.ToString())
                                    {
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.FlightDetails.All(z => z.ElapsedTime >= AttVal))).ToList();
                                    }
                                }
                                else if (_groupOperation == "LessThan")
                                {

                                    if (_groupName == En_CommonAttributes.ElapsedTime.ToString())
                                    {
                                        // With '#120', segments of 90 and 60 keep the result, even
                                        // though their total of 150 is above the value.
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.FlightDetails.All(z => z.ElapsedTime < AttVal))).ToList();
                                    }
                                    else if (_groupName == En_CommonAttributes.OutBoundElapsedTime.ToString())
                                    {
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().FlightDetails.All(z => z.ElapsedTime < AttVal)).ToList();
                                    }
                                    else if (_groupName == En_CommonAttributes.InboundElapsedTime.ToString())
                                    {
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.FlightDetails.All(z => z.ElapsedTime < AttVal))).ToList();
                                    }
                                }
                                else if (_groupOperation == "LessThanOrEqualTo")
                                {
                                    if (_groupName == En_CommonAttributes.ElapsedTime.ToString())
                                    {
                                        // With '#120', a result is kept only when no segment takes
                                        // more than 120 minutes.
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.All(y => y.FlightDetails.All(z => z.ElapsedTime <= AttVal))).ToList();
                                    }
                                    else if (_groupName == En_CommonAttributes.OutBoundElapsedTime.ToString())
                                    {
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.FirstOrDefault().FlightDetails.All(z => z.ElapsedTime <= AttVal)).ToList();
                                    }
                                    else if (_groupName == En_CommonAttributes.InboundElapsedTime.ToString())
                                    {
                                        objFilteredAirList = objAirItems.Where(x => x.AirResultFromTo.Skip(1).All(y => y.FlightDetails.All(z => z.ElapsedTime <= AttVal))).ToList();
                                    }
                                }
                                // Min() throws when no result matches the group, and the rule then
                                // fails.
                                minFl = objFilteredAirList.Min(x => x.NetPrice);
                            }
                        }
                        #endregion
                        // This is the saving against the cheapest fare in the group. A price of
                        // 620 against a group minimum of 600 gives 20, or about 3.33 as a
                        // percentage.
                        decimal difPrice = amount - minFl;
                        // The percentage form divides the difference by the group minimum, or by
                        // minprice when no group filter ran.
                        if (attribute == En_CommonAttributes.GroupWisePercentageSaving.ToString())
                        {
                            attval = Convert.ToDecimal(objPolicyResult.AttributeValue.Replace("#", "").Replace("%", ""));
                            // A group minimum of 0 throws here and the rule fails.
                            difPrice = (difPrice / minFl) * 100;
                        }
                        // This is a single if/else if chain, as in the plain saving branch. The
                        // current rule's operation is used here, not the group's.
                        if (operation == "=" || operation == "EqualTo" || operation == "In")
                        {
                            // For '#20' with a price of 620 and a group minimum of 600, the amount
                            // form passes '='.
                            isCorrect = difPrice == attval;
                        }
                        else if (operation == "!=" || operation == "NotEqualTo" || operation == "NotIn")
                        {
                            isCorrect = difPrice != attval;
                        }
                        else if (operation == "GreaterThan")
                        {
                            // A result cheaper than the group minimum can only be one outside the
                            // group. Its difference is negative and fails GreaterThan against any
                            // positive value.
                            isCorrect = difPrice > attval;
                        }
                        else if (operation == "GreaterOrEqualTo")
                        {
                            isCorrect = difPrice >= attval;
                        }
                        else if (operation == "LessThan")
                        {
                            // With '#5' in the percentage form, 620 against 600 gives about 3.33
                            // and passes LessThan.
                            isCorrect = difPrice < attval;
                        }
                        else if (operation == "LessThanOrEqualTo")
                        {
                            // A result priced at the group minimum gives 0, which passes
                            // LessThanOrEqualTo for any value of 0 or more.
                            isCorrect = difPrice <= attval;
                        }
                    }
                }
                #endregion

                #endregion

            }
            catch (Exception)
            {
                // Any parse, lookup or empty-sequence failure above is reported as a rule that
                // does not comply.
                isCorrect = false;
            }
            // The value returned is the branch's result, or false when no branch or operation
            // matched, or false after any exception.
            return isCorrect;
        }
    }
}
