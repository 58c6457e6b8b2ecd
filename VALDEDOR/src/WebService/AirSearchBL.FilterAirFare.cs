/*
 * Narrows and groups flight search results, taken from the argument or from the session, and
 * returns a new list of AirResult objects built from them. The filter object picks one of two
 * paths. The matrix path either keeps the results named by airline/stop cells or only sorts them.
 * The standard path runs a chain of removals by price, airline, flight number, airport, supplier,
 * stops, layover, refund rules, policy and time windows. Configuration and the session's user type
 * then enable at most one grouping pass, which links each matching later result to an earlier one
 * through a parent-id field, leaving the group head unlinked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalviNex.SabreWebservices;
using System.Xml.Serialization;
using TalviNex;
using STPSessionHelper;
using AutoMapper;
using ObbeMex;
using static ZentaVik.Utility;
using HtmlAgilityPack;
using System.Net.Mail;
using MELTAFEN;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>
        /// Returns a new list and never null; it is empty when neither source yields results. A
        /// non-empty _airResults argument takes precedence over the session copy, and a null or
        /// empty one falls back to the session. The filter object must be non-null, as most paths
        /// read its properties directly.
        /// </summary>
        public static List<AirResult> FilterAirFare(AirSearchFilter objAirSearchFilter, List<AirResult> _airResults = null)
        {
            // Source list: either the argument or the session copy. It stays null if neither
            // supplies one.
            List<AirResult> lstAirResult_Temp = null;
            // Result list, created up front so every early return hands back an empty list rather
            // than null.
            List<AirResult> lstAirResult_Filtered = new List<AirResult>();
            // Proceeds when either source might have data. An empty argument list with a session
            // entry present still reaches the session branch below.
            if (HttpContextHelper.Current.Session.GetString(En_Session.AirFare.ToString()) != null || _airResults != null)
            {
                // A non-empty argument wins even when the session also holds results.
                if (_airResults != null && _airResults.Count > 0)
                {
                    lstAirResult_Temp = _airResults;
                }
                else if (HttpContextHelper.Current.Session.GetString(En_Session.AirFare.ToString()) != null)
                {
                    // Reads the session's AirFare JSON back into result objects through
                    // SessionHelper. This happens only when the argument is null or empty.
                    lstAirResult_Temp = SessionHelper
                    .GetObjectFromJson<List<AirResult>>(En_Session.AirFare.ToString());
                }
                // Reached with a null source when the argument was an empty list and the session
                // entry is absent, or when the session JSON reads back as null.
                if (lstAirResult_Temp == null)
                {
                    // Empty result, not null, when no source list could be obtained.
                    return lstAirResult_Filtered;
                }
                foreach (AirResult objAirResult in lstAirResult_Temp)
                {
                    // Each source item becomes a new AirResult through its copying constructor.
                    // The removals and reorderings below act on this working list, while
                    // lstAirResult_Temp keeps every original entry for the matrix id lookups.
                    lstAirResult_Filtered.Add(new AirResult(objAirResult));
                }

                // Shared flag reused by every filter loop below. Each loop resets it before
                // testing a result, so no value carries between filters.
                bool isairfound = false;
                // Matrix mode skips every standard filter. It either keeps the results named by
                // matrix cells or, with no cell selected, only re-sorts the list.
                if (objAirSearchFilter.IsAirMatrixFilter)
                {
                    // Each cell entry is 'airline_stop', and either part may be empty. Every entry
                    // needs the underscore, because the second part is indexed directly. Ids from
                    // all cells are unioned, so a result matching any cell survives.
                    if (objAirSearchFilter.AirMatrixAirlineWithStop != null)
                    {
                        // Collects matching ids across all cells. Duplicates are allowed and
                        // collapse at the final membership test.
                        var lstAirResultId = new List<int>();
                        string Airline = "";
                        int Stop = 0;
                        // Example traces: '_1' keeps results whose MaxFlightStopBySegment is 1.
                        // 'XY_' keeps single-airline results whose first leg's AirlineCode is XY.
                        // 'Multi_' keeps multi-airline results. 'XY_0' needs single airline XY and
                        // zero stops.
                        foreach (var ssv in objAirSearchFilter.AirMatrixAirlineWithStop)
                        {
                            Airline = ssv.Split('_')[0];
                            // Stop is only updated when the stop part is present, so an empty part
                            // leaves the previous cell's value in place.
                            if (!string.IsNullOrEmpty(ssv.Split('_')[1]))
                            {
                                Stop = Convert.ToInt16(ssv.Split('_')[1]);
                            }

                            // Branches by which parts are filled: stop only, airline only, or
                            // otherwise both. An entry with both parts empty also reaches the last
                            // branch, with Airline empty.
                            if (Airline == "" && ssv.Split('_')[1] != "")
                            {
                                // Ids come from the source list, not the working copies, and are
                                // matched back by AirResultId at the end.
                                lstAirResultId.AddRange(lstAirResult_Temp.Where(s => s.MaxFlightStopBySegment == Stop).Select(l => l.AirResultId).ToList());
                            }
                            else if (Airline != "" && ssv.Split('_')[1] == "")
                            {
                                // 'Multi' is a reserved airline value. It selects results flagged
                                // HasMultipleAirlines instead of matching a code.
                                if (Airline == "Multi")
                                {
                                    lstAirResultId.AddRange(lstAirResult_Temp.Where(s => s.HasMultipleAirlines == true).Select(l => l.AirResultId).ToList());
                                }
                                else
                                {
                                    // Only the first leg's AirlineCode is compared, and only for
                                    // results not flagged as multi-airline.
                                    lstAirResultId.AddRange(lstAirResult_Temp.Where(s => s.HasMultipleAirlines == false && s.AirResultFromTo[0].AirlineCode == Airline).Select(l => l.AirResultId).ToList());
                                }
                            }
                            else
                            {
                                // Both parts present: the airline test and the
                                // MaxFlightStopBySegment test must hold together.
                                if (Airline == "Multi")
                                {
                                    lstAirResultId.AddRange(lstAirResult_Temp.Where(s => s.HasMultipleAirlines == true && s.MaxFlightStopBySegment == Stop).Select(l => l.AirResultId).ToList());
                                }
                                else
                                {
                                    lstAirResultId.AddRange(lstAirResult_Temp.Where(s => s.HasMultipleAirlines == false && s.MaxFlightStopBySegment == Stop && s.AirResultFromTo[0].AirlineCode == Airline).Select(l => l.AirResultId).ToList());
                                }
                            }
                        }

                        // Keeps the working copies whose AirResultId was collected by any cell.
                        // Duplicate ids from overlapping cells are harmless because Contains is a
                        // membership test, and the list keeps its existing order.
                        lstAirResult_Filtered = lstAirResult_Filtered.Where(a => lstAirResultId.Distinct().Contains(a.AirResultId)).ToList();

                    }
                    else
                    {


                        // No cell selected, so the list is only sorted. The sort is chosen by
                        // configuration keys compared with the string '1', and the preference key
                        // wins over the stop key when both are set.
                        if (Shared.Value("MISC_DefaultSortingbyPrefer") == "1")
                        {
                            // LINQ ordering is stable, so OrderByDescending on PreferedNo re-sorts
                            // the whole list while equal PreferedNo values keep the NetPrice
                            // order. For example, two results with PreferedNo 2 at prices 300 and
                            // 250 end up 250 then 300, both ahead of any PreferedNo 1.
                            lstAirResult_Filtered = lstAirResult_Filtered
                                .OrderBy(c => c.NetPrice)
                                .OrderByDescending(c => c.PreferedNo)
                                .ToList();
                        }
                        else if (Shared.Value("MISC_DefaultSortingbyFlightSTOP") == "1")
                        {
                            // Sorts by the first leg's Stops only. FlightStops is not added here,
                            // unlike in the stop filter and the grouping passes below.
                            lstAirResult_Filtered = lstAirResult_Filtered
                            .OrderBy(f => f.AirResultFromTo[0].Stops).ToList();
                        }
                        else
                        {
                            // Default when neither configuration key is '1': ascending NetPrice.
                            lstAirResult_Filtered = lstAirResult_Filtered
                            .OrderBy(c => c.NetPrice).ToList();
                        }

                        // When at least one result is in policy, the list is re-sorted by
                        // ascending Is_OutPolicy, which puts false before true, and then by
                        // NetPrice. This replaces whichever configured sort ran above, except
                        // among equal keys.
                        if (lstAirResult_Filtered.Any(x => x.Is_InPolicy == true))
                        {
                            lstAirResult_Filtered = lstAirResult_Filtered.OrderBy(c => c.Is_OutPolicy).ThenBy(c => c.NetPrice).ToList();
                        }
                    }
                }
                else
                {
                    // The price range applies only when FromPrice is positive, so a ToPrice set
                    // with FromPrice at zero does not filter. Bounds are inclusive on NetPrice
                    // rounded to two places. With a range of 100 to 200, a NetPrice of 200.004
                    // rounds to 200.00 and stays, while 200.006 rounds to 200.01 and is dropped.
                    if (objAirSearchFilter.FromPrice > 0)
                    {
                        lstAirResult_Filtered = lstAirResult_Filtered
                        .Where(i => decimal.Round(i.NetPrice, 2)
                        >= objAirSearchFilter.FromPrice
                        && decimal.Round(i.NetPrice, 2)
                        <= objAirSearchFilter.ToPrice).ToList();


                    }

                    isairfound = false;
                    // Holds the first leg's AirlineCode while one result is being checked.
                    string TempAirlineCode = "";
                    // Single-carrier filter: removes any result that has a segment, in any leg,
                    // whose AirlineCode differs from the first leg's AirlineCode. Legs with null
                    // FlightDetails are skipped, so a result whose legs all have null details is
                    // kept.
                    if (objAirSearchFilter.IsAirlinesManageable)
                    {
                        // Walks backwards so RemoveAt(j) only shifts entries already visited.
                        // Every removal loop below follows the same pattern.
                        for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                        {
                            isairfound = true;
                            // Every leg of the result is scanned until a segment with a different
                            // code is found.
                            for (int i = 0; i < lstAirResult_Filtered[j].AirResultFromTo.Count; i++)
                            {
                                // The reference code is read only from leg 0 and reused for the
                                // later legs of the same result.
                                if (i == 0)
                                {
                                    TempAirlineCode = lstAirResult_Filtered[j].AirResultFromTo[i].AirlineCode;
                                }
                                // A leg whose FlightDetails is null contributes nothing and cannot
                                // cause removal.
                                if (lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails != null)
                                {
                                    if (lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails.Where(f => f.AirlineCode != TempAirlineCode).ToList().Count > 0)
                                    {
                                        isairfound = false;
                                        break;
                                    }
                                }
                            }
                            // isairfound starts true for each result. The first mismatching
                            // segment clears it and also stops the leg scan.
                            if (!isairfound)
                            {
                                lstAirResult_Filtered.RemoveAt(j);
                            }
                        }
                    }

                    isairfound = false;
                    // Airline include filter: a result survives if any segment in any leg matches
                    // any listed entry. Matching uses case-sensitive substring Contains, against
                    // AirlineName first and then AirlineCode. For example, entry 'AB' matches code
                    // 'AB' and also any name containing 'AB'.
                    if (lstAirResult_Filtered.Count > 0 && objAirSearchFilter.AirlineList != null && objAirSearchFilter.AirlineList.Count > 0)
                    {
                        // isairfound is reset for each result and becomes true on the first
                        // matching segment.
                        for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                        {
                            isairfound = false;
                            for (int k = 0; k < objAirSearchFilter.AirlineList.Count; k++)
                            {
                                for (int i = 0; i < lstAirResult_Filtered[j].AirResultFromTo.Count; i++)
                                {
                                    for (int d = 0; d < lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails.Count; d++)
                                    {
                                        // A segment with a name tests the name, then the code. A
                                        // segment without a name falls to the code-only test
                                        // below.
                                        if (!string.IsNullOrEmpty(lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails[d].AirlineName))
                                        {
                                            // This break leaves only the segment loop. The leg
                                            // loop then continues with the flag already true, and
                                            // the entry loop breaks at the check after it.
                                            if (lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails[d].AirlineName.Contains(objAirSearchFilter.AirlineList[k].ToString()))
                                            {
                                                isairfound = true;
                                                break;
                                            }
                                            else if (!string.IsNullOrEmpty(lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails[d].AirlineCode)
                                                && lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails[d].AirlineCode.Contains(objAirSearchFilter
                                                .AirlineList[k].ToString()))
                                            {
                                                isairfound = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // A segment without a name can still match through its
                                            // AirlineCode.
                                            if (!string.IsNullOrEmpty(lstAirResult_Filtered[j]
                                                .AirResultFromTo[i].FlightDetails[d].AirlineCode)
                                                && lstAirResult_Filtered[j]
                                                .AirResultFromTo[i].FlightDetails[d].AirlineCode.Contains(objAirSearchFilter.AirlineList[k].ToString()))
                                            {
                                                isairfound = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Stops trying further entries once one has matched this result.
                                if (isairfound)
                                {
                                    break;
                                }
                            }
                            if (!isairfound)
                            {
                                lstAirResult_Filtered.RemoveAt(j);
                            }
                        }
                    }

                    //added for flight exclude 07-05-2024
                    isairfound = false;
                    // Airline exclude filter: removes a result if any segment's AirlineName
                    // contains any excluded entry. For a segment with an empty name, its
                    // AirlineCode is tested instead. A segment that has a name is never tested by
                    // its code.
                    if (lstAirResult_Filtered.Count > 0 && objAirSearchFilter.ExcludeAirlineList != null && objAirSearchFilter.ExcludeAirlineList.Count > 0)
                    {
                        for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                        {
                            // Starts as 'keep'. The nested breaks below unwind all three loops as
                            // soon as one excluded segment is found.
                            isairfound = true;
                            for (int i = 0; i < lstAirResult_Filtered[j].AirResultFromTo.Count; i++)
                            {
                                for (int d = 0; d < lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails.Count; d++)
                                {
                                    for (int k = 0; k < objAirSearchFilter.ExcludeAirlineList.Count; k++)
                                    {
                                        if (!string.IsNullOrEmpty(lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails[d].AirlineName))
                                        {
                                            if (!string.IsNullOrEmpty(lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails[d].AirlineName) && lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails[d].AirlineName.Contains(objAirSearchFilter.ExcludeAirlineList[k].ToString()))
                                            {
                                                isairfound = false;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // Only nameless segments are checked by code here,
                                            // since the branch above handles named ones.
                                            if (!string.IsNullOrEmpty(lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails[d].AirlineCode) && lstAirResult_Filtered[j]
                                                .AirResultFromTo[i].FlightDetails[d].AirlineCode.Contains(objAirSearchFilter.ExcludeAirlineList[k].ToString()))
                                            {
                                                isairfound = false;
                                                break;
                                            }
                                        }
                                    }
                                    // Carries the exclusion found in the entry loop out through
                                    // the segment and leg loops.
                                    if (!isairfound)
                                    {
                                        break;
                                    }
                                }
                                if (!isairfound)
                                {
                                    break;
                                }
                            }
                            if (!isairfound)
                            {
                                lstAirResult_Filtered.RemoveAt(j);
                            }
                        }
                    }

                    // Flight-number filter: a segment's AirlineCode and FlightNo, trimmed and
                    // upper-cased, are joined by a hyphen and compared with each trimmed,
                    // upper-cased entry. A result survives if any segment equals any entry. For
                    // example, code ' ab ' with number '123 ' forms 'AB-123', which matches the
                    // entry 'ab-123'.
                    if (lstAirResult_Filtered.Count > 0 && objAirSearchFilter != null && objAirSearchFilter.FlightNo != null && objAirSearchFilter.FlightNo.Count > 0)
                    {
                        for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                        {
                            isairfound = false;
                            foreach (var filter in objAirSearchFilter.FlightNo)
                            {
                                foreach (var resultFromTo in lstAirResult_Filtered[j].AirResultFromTo)
                                {
                                    foreach (var flightDetail in resultFromTo.FlightDetails)
                                    {
                                        // Segments missing either the code or the number can never
                                        // match.
                                        if (!string.IsNullOrWhiteSpace(flightDetail.FlightNo) &&
                                            !string.IsNullOrWhiteSpace(flightDetail.AirlineCode) &&
                                            (flightDetail.AirlineCode.Trim().ToUpper() + "-" + flightDetail.FlightNo.Trim().ToUpper()) == filter.Trim().ToUpper())
                                        {
                                            isairfound = true;
                                            break;
                                        }
                                    }
                                    if (isairfound)
                                    {
                                        break;
                                    }
                                }
                                if (isairfound)
                                {
                                    break;
                                }
                            }

                            if (!isairfound)
                            {
                                lstAirResult_Filtered.RemoveAt(j);
                            }
                        }
                    }

                    isairfound = false;
                    // Airport filter: keeps a result if any leg's DepartureLocation or
                    // ArrivalLocation contains any listed entry. Segment-level locations are not
                    // consulted here.
                    if (lstAirResult_Filtered.Count > 0 && objAirSearchFilter.AirportList != null && objAirSearchFilter.AirportList.Count > 0)
                    {
                        for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                        {
                            isairfound = false;
                            for (int k = 0; k < objAirSearchFilter.AirportList.Count; k++)
                            {
                                for (int i = 0; i < lstAirResult_Filtered[j].AirResultFromTo.Count; i++)
                                {
                                    // The test is case-sensitive substring Contains, so a longer
                                    // location string that embeds the entry also matches.
                                    if (lstAirResult_Filtered[j].AirResultFromTo[i].DepartureLocation.Contains(objAirSearchFilter.AirportList[k].ToString()))
                                    {
                                        isairfound = true;
                                        break;
                                    }
                                    else if (lstAirResult_Filtered[j].AirResultFromTo[i].ArrivalLocation.Contains(objAirSearchFilter.AirportList[k].ToString()))
                                    {
                                        isairfound = true;
                                        break;
                                    }

                                }
                                if (isairfound)
                                {
                                    break;
                                }
                            }
                            if (!isairfound)
                            {
                                lstAirResult_Filtered.RemoveAt(j);
                            }
                        }
                    }


                    isairfound = false;
                    // Via-airport filter: keeps a result if any segment's DepartureLocation
                    // contains any listed entry. Every segment is checked, including the first of
                    // each leg, so a leg's own origin also satisfies it.
                    if (lstAirResult_Filtered.Count > 0 && objAirSearchFilter.ViaAirportList != null && objAirSearchFilter.ViaAirportList.Count > 0)
                    {
                        for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                        {
                            isairfound = false;
                            for (int k = 0; k < objAirSearchFilter.ViaAirportList.Count; k++)
                            {
                                for (int i = 0; i < lstAirResult_Filtered[j].AirResultFromTo.Count; i++)
                                {
                                    // This break leaves only the segment loop. The flag stays true
                                    // through the remaining legs, and the entry loop stops at the
                                    // check after it.
                                    for (int x = 0; x < lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails.Count; x++)
                                    {
                                        if (lstAirResult_Filtered[j].AirResultFromTo[i].FlightDetails[x].DepartureLocation.Contains(objAirSearchFilter.ViaAirportList[k].ToString()))
                                        {
                                            isairfound = true;
                                            break;
                                        }
                                    }
                                }
                                if (isairfound)
                                {
                                    break;
                                }
                            }
                            if (!isairfound)
                            {
                                lstAirResult_Filtered.RemoveAt(j);
                            }
                        }
                    }
                    isairfound = false;
                    // Preference filter: keeps results whose PreferedNo equals any entry converted
                    // with Convert.ToInt32, so each entry must convert to an integer.
                    if (lstAirResult_Filtered.Count > 0 && objAirSearchFilter.Prefered != null && objAirSearchFilter.Prefered.Count > 0)
                    {


                        for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                        {
                            isairfound = false;
                            for (int k = 0; k < objAirSearchFilter.Prefered.Count; k++)
                            {
                                if (lstAirResult_Filtered[j].PreferedNo == Convert.ToInt32(objAirSearchFilter.Prefered[k]))
                                {
                                    isairfound = true;
                                    break;
                                }
                                if (isairfound)
                                {
                                    break;
                                }
                            }
                            if (!isairfound)
                            {
                                lstAirResult_Filtered.RemoveAt(j);
                            }
                        }
                    }

                    isairfound = false;
                    // Supplier filter: each entry is either a bare supplier name or a
                    // hyphen-separated 'pcc-supplier-id-url' string. A result survives if it
                    // satisfies any entry.
                    if (lstAirResult_Filtered.Count > 0 && objAirSearchFilter.SuplierList != null && objAirSearchFilter.SuplierList.Count > 0)
                    {
                        for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                        {
                            isairfound = false;
                            for (int k = 0; k < objAirSearchFilter.SuplierList.Count; k++)
                            {
                                // Defaults for a bare name: no PseudoCityCode or URL constraint,
                                // and an expected MultiSupplierId of 0.
                                var Supplier = objAirSearchFilter.SuplierList[k].ToString();
                                var pcc = string.Empty;
                                int id = 0;
                                string obvatoMainURL = string.Empty;
                                // Hyphenated entries need at least four parts, as indices 0 to 3
                                // are read. For 'P1-S1-2-u' the parts give pcc 'P1', supplier
                                // 'S1', id 2 and url 'u'. An empty third part, as in 'P1-S1--u',
                                // gives id 0.
                                if (objAirSearchFilter.SuplierList[k].Contains("-"))
                                {
                                    pcc = objAirSearchFilter.SuplierList[k].Split('-')[0].ToString();
                                    Supplier = objAirSearchFilter.SuplierList[k].Split('-')[1].ToString();
                                    int a;
                                    // Convert.ToInt16 needs numeric text in the third part. The
                                    // value is then stored in id as an int.
                                    if (string.IsNullOrEmpty(objAirSearchFilter.SuplierList[k].Split('-')[2].ToString()))
                                        a = 0;
                                    else
                                        a = Convert.ToInt16(objAirSearchFilter.SuplierList[k].Split('-')[2].ToString());
                                    id = a;
                                    // The fourth part is taken as the expected URL, and any parts
                                    // after a further hyphen are not included in it.
                                    obvatoMainURL = objAirSearchFilter.SuplierList[k].Split('-')[3].ToString();
                                }
                                // All four checks must hold: the same Supplier, a matching
                                // PseudoCityCode when a pcc was given, a matching URL, and an
                                // equal MultiSupplierId.
                                if (lstAirResult_Filtered[j].Supplier == Supplier)
                                {
                                    // An empty pcc, from a bare name or an empty first part,
                                    // accepts any PseudoCityCode.
                                    if (string.IsNullOrEmpty(pcc) || lstAirResult_Filtered[j].PseudoCityCode == pcc)
                                    {
                                        // The URL check passes when either side is empty.
                                        // Otherwise the result's OBVATOMainURL, with all spaces
                                        // removed, is compared with the entry's url as is.
                                        if (string.IsNullOrEmpty(obvatoMainURL) || string.IsNullOrEmpty(lstAirResult_Filtered[j].OBVATOMainURL) || (!string.IsNullOrEmpty(lstAirResult_Filtered[j].OBVATOMainURL)
                                            && lstAirResult_Filtered[j].OBVATOMainURL.Replace(" ", "") == obvatoMainURL))
                                        {
                                            // For a bare supplier name this requires
                                            // MultiSupplierId 0. Results with a non-zero id
                                            // therefore match only hyphenated entries that carry
                                            // that id.
                                            if (lstAirResult_Filtered[j].MultiSupplierId == id)
                                            {
                                                isairfound = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (isairfound)
                                {
                                    break;
                                }
                            }

                            if (!isairfound)
                            {
                                lstAirResult_Filtered.RemoveAt(j);
                            }
                        }
                    }
                    isairfound = false;
                    // Stop filter: keeps a result only when every leg's total stops (Stops plus
                    // FlightStops, as text) appears in StopList. For StopList {'0','1'}, a result
                    // with legs of 0 and 1 stops is kept, while one with legs of 0 and 2 stops is
                    // removed.
                    if (lstAirResult_Filtered.Count > 0 && objAirSearchFilter.StopList != null && objAirSearchFilter.StopList.Count > 0)
                    {
                        var stoplistcnt = new int[objAirSearchFilter.StopList.Count];
                        for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                        {
                            isairfound = false;
                            // The counters are rebuilt for each result, so counts do not
                            // accumulate across results.
                            stoplistcnt = new int[objAirSearchFilter.StopList.Count];
                            for (int k = 0; k < objAirSearchFilter.StopList.Count; k++)
                            {
                                for (int i = 0; i < lstAirResult_Filtered[j].AirResultFromTo.Count; i++)
                                {
                                    // The test is against the whole StopList, not entry k. Every
                                    // counter therefore gets the same value: the number of legs
                                    // whose stop total is listed.
                                    if (objAirSearchFilter.StopList.Contains((lstAirResult_Filtered[j].AirResultFromTo[i].Stops + lstAirResult_Filtered[j].AirResultFromTo[i].FlightStops).ToString()))
                                    {
                                        stoplistcnt[k] += 1;
                                    }
                                }
                            }
                            for (int i = 0; i < objAirSearchFilter.StopList.Count; i++)
                            {
                                // A counter equal to the leg count means all legs matched.
                                if (stoplistcnt[i] == lstAirResult_Filtered[j].AirResultFromTo.Count)
                                {
                                    isairfound = true;
                                }
                            }

                            if (!isairfound)
                            {
                                lstAirResult_Filtered.RemoveAt(j);
                            }
                        }
                    }

                    isairfound = false;
                    // Layover filter: removes a result if, in any leg with more than one segment,
                    // the gap exceeds TimeBeetweenFlights. The gap is the minutes
                    // DateTimeUtil.TimeInMins reports from one segment's arrival to the next
                    // segment's departure. A zero or negative limit disables the filter.
                    if (lstAirResult_Filtered.Count > 0 && objAirSearchFilter.TimeBeetweenFlights > 0)
                    {
                        for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                        {
                            isairfound = true;
                            for (int f = 0; f < lstAirResult_Filtered[j].AirResultFromTo.Count(); f++)
                            {
                                // Legs with zero or one segment have no connection to measure.
                                if (lstAirResult_Filtered[j].AirResultFromTo[f].FlightDetails.Count() > 1)
                                {
                                    for (int s = 0; s < lstAirResult_Filtered[j].AirResultFromTo[f].FlightDetails.Count(); s++)
                                    {
                                        // Only s > 0 compares a pair, so each connection between
                                        // segment s-1 and segment s is checked once.
                                        if (s > 0 && (DateTimeUtil.TimeInMins(lstAirResult_Filtered[j].AirResultFromTo[f].FlightDetails[s - 1].ArrivalDateTime, lstAirResult_Filtered[j].AirResultFromTo[f].FlightDetails[s].DepartureDateTime) > objAirSearchFilter.TimeBeetweenFlights))
                                        {
                                            isairfound = false;
                                            break;
                                        }
                                    }
                                    if (!isairfound)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (!isairfound)
                            {
                                lstAirResult_Filtered.RemoveAt(j);
                            }
                        }
                    }

                    // Refundability is judged only by whether RefundRules has text. Both flags are
                    // applied in sequence, so setting both leaves no results.
                    if (objAirSearchFilter.Refundable)
                    {
                        lstAirResult_Filtered = lstAirResult_Filtered.Where(i => !string.IsNullOrEmpty(i.RefundRules)).ToList();
                    }
                    // Keeps only results whose RefundRules is null or empty.
                    if (objAirSearchFilter.NonRefundable)
                    {
                        lstAirResult_Filtered = lstAirResult_Filtered.Where(i => string.IsNullOrEmpty(i.RefundRules)).ToList();
                    }

                    // Policy filters: in-only keeps results marked in and not out, and out-only
                    // keeps the reverse. Both flags keep results marked either way. With neither
                    // flag set, no policy filtering happens.
                    if (objAirSearchFilter.IsInPolicy == true && objAirSearchFilter.IsOutPolicy == false)
                    {
                        lstAirResult_Filtered = lstAirResult_Filtered
                        .Where(i => i.Is_InPolicy == true && i.Is_OutPolicy == false)
                        .ToList();
                    }
                    if (objAirSearchFilter.IsOutPolicy == true && objAirSearchFilter.IsInPolicy == false)
                    {
                        lstAirResult_Filtered = lstAirResult_Filtered
                        .Where(i => i.Is_OutPolicy == true && i.Is_InPolicy == false)
                        .ToList();
                    }
                    // With both flags set, a result with neither marker is dropped.
                    if (objAirSearchFilter.IsInPolicy == true && objAirSearchFilter.IsOutPolicy == true)
                    {
                        lstAirResult_Filtered = lstAirResult_Filtered
                        .Where(i => i.Is_InPolicy == true || i.Is_OutPolicy == true)
                        .ToList();
                    }

                    isairfound = false;
                    // Time-window filters: each value is a comma-separated list of 'HH:mm-HH:mm'
                    // windows, and a result survives if its time falls inside any window. The
                    // outbound filters read the first leg and the return filters read the last
                    // leg, so for a one-leg result both read the same leg.
                    var OneWayDepartureTimes = new List<string>();
                    if (!string.IsNullOrEmpty(objAirSearchFilter.OneWayDepartureTime))
                    {
                        if (objAirSearchFilter.OneWayDepartureTime.Contains(','))
                        {
                            OneWayDepartureTimes = objAirSearchFilter.OneWayDepartureTime.Split(',').ToList();
                        }
                        else
                        {
                            OneWayDepartureTimes.Add(objAirSearchFilter.OneWayDepartureTime);
                        }
                        if (lstAirResult_Filtered.Count > 0 && OneWayDepartureTimes != null && OneWayDepartureTimes.Count > 0)
                        {
                            for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                            {
                                isairfound = false;
                                for (int i = 0; i < OneWayDepartureTimes.Count; i++)
                                {
                                    // Each window needs a hyphen and a colon-separated hour and
                                    // minute on both sides, or the indexing and Int32.Parse below
                                    // throw. Spaces around each bound are trimmed, so
                                    // '06:00-09:00, 12:00-15:00' parses into two windows. Only
                                    // Hour and Minute are used, so a window whose start is later
                                    // than its end, such as '22:00-02:00', cannot be satisfied.
                                    string[] timeArr = OneWayDepartureTimes[i].Split('-');
                                    string[] firstPart = timeArr[0].Trim(' ').Split(':');
                                    string[] secondPart = timeArr[1].Trim(' ').Split(':');
                                    // The hour and minute together must fall within the bounds.
                                    // The minute is tested only when the hour equals a bound.
                                    // For "06:30-12:15", a 09:45 departure passes, while 06:15
                                    // and 12:30 do not.
                                    if (lstAirResult_Filtered[j].AirResultFromTo.FirstOrDefault().DepartureDateTime.Hour >= Int32.Parse(firstPart[0]))
                                    {
                                        if (lstAirResult_Filtered[j].AirResultFromTo.FirstOrDefault().DepartureDateTime.Hour > Int32.Parse(firstPart[0]) || lstAirResult_Filtered[j].AirResultFromTo.FirstOrDefault().DepartureDateTime.Minute >= Int32.Parse(firstPart[1]))
                                        {
                                            if (lstAirResult_Filtered[j].AirResultFromTo.FirstOrDefault().DepartureDateTime.Hour <= Int32.Parse(secondPart[0]))
                                            {
                                                if (lstAirResult_Filtered[j].AirResultFromTo.FirstOrDefault().DepartureDateTime.Hour < Int32.Parse(secondPart[0]) || lstAirResult_Filtered[j].AirResultFromTo.FirstOrDefault().DepartureDateTime.Minute <= Int32.Parse(secondPart[1]))
                                                {
                                                    isairfound = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (!isairfound)
                                {
                                    lstAirResult_Filtered.RemoveAt(j);
                                }
                            }
                        }
                    }
                    isairfound = false;
                    // Same window test as above, applied to the first leg's ArrivalDateTime.
                    var OneWayArrivalTimes = new List<string>();
                    if (!string.IsNullOrEmpty(objAirSearchFilter.OneWayArrivalTime))
                    {
                        if (objAirSearchFilter.OneWayArrivalTime.Contains(','))
                        {
                            OneWayArrivalTimes = objAirSearchFilter.OneWayArrivalTime.Split(',').ToList();
                        }
                        else
                        {
                            OneWayArrivalTimes.Add(objAirSearchFilter.OneWayArrivalTime);
                        }
                        if (lstAirResult_Filtered.Count > 0 && OneWayArrivalTimes != null && OneWayArrivalTimes.Count > 0)
                        {
                            for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                            {
                                isairfound = false;
                                for (int i = 0; i < OneWayArrivalTimes.Count; i++)
                                {
                                    string[] timeArr = OneWayArrivalTimes[i].Split('-');
                                    string[] firstPart = timeArr[0].Trim(' ').Split(':');
                                    string[] secondPart = timeArr[1].Trim(' ').Split(':');
                                    if (lstAirResult_Filtered[j].AirResultFromTo.FirstOrDefault().ArrivalDateTime.Hour >= Int32.Parse(firstPart[0]))
                                    {
                                        if (lstAirResult_Filtered[j].AirResultFromTo.FirstOrDefault().ArrivalDateTime.Hour > Int32.Parse(firstPart[0]) || lstAirResult_Filtered[j].AirResultFromTo.FirstOrDefault().ArrivalDateTime.Minute >= Int32.Parse(firstPart[1]))
                                        {
                                            if (lstAirResult_Filtered[j].AirResultFromTo.FirstOrDefault().ArrivalDateTime.Hour <= Int32.Parse(secondPart[0]))
                                            {
                                                if (lstAirResult_Filtered[j].AirResultFromTo.FirstOrDefault().ArrivalDateTime.Hour < Int32.Parse(secondPart[0]) || lstAirResult_Filtered[j].AirResultFromTo.FirstOrDefault().ArrivalDateTime.Minute <= Int32.Parse(secondPart[1]))
                                                {
                                                    isairfound = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (!isairfound)
                                {
                                    lstAirResult_Filtered.RemoveAt(j);
                                }
                            }
                        }
                    }
                    isairfound = false;
                    // Same window test on the last leg's DepartureDateTime. For a one-leg result
                    // this is the outbound leg again, so a return window filters its only leg.
                    var ReturnDepartureTimes = new List<string>();
                    if (!string.IsNullOrEmpty(objAirSearchFilter.ReturnDepartureTime))
                    {
                        if (objAirSearchFilter.ReturnDepartureTime.Contains(','))
                        {
                            ReturnDepartureTimes = objAirSearchFilter.ReturnDepartureTime.Split(',').ToList();
                        }
                        else
                        {
                            ReturnDepartureTimes.Add(objAirSearchFilter.ReturnDepartureTime);
                        }
                        if (lstAirResult_Filtered.Count > 0 && ReturnDepartureTimes != null && ReturnDepartureTimes.Count > 0)
                        {
                            for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                            {
                                isairfound = false;
                                for (int i = 0; i < ReturnDepartureTimes.Count; i++)
                                {
                                    string[] timeArr = ReturnDepartureTimes[i].Split('-');
                                    string[] firstPart = timeArr[0].Trim(' ').Split(':');
                                    string[] secondPart = timeArr[1].Trim(' ').Split(':');
                                    // LastOrDefault picks the final leg, which is the second leg
                                    // on a two-leg result.
                                    if (lstAirResult_Filtered[j].AirResultFromTo.LastOrDefault().DepartureDateTime.Hour >= Int32.Parse(firstPart[0]))
                                    {
                                        if (lstAirResult_Filtered[j].AirResultFromTo.LastOrDefault().DepartureDateTime.Hour > Int32.Parse(firstPart[0]) || lstAirResult_Filtered[j].AirResultFromTo.LastOrDefault().DepartureDateTime.Minute >= Int32.Parse(firstPart[1]))
                                        {
                                            if (lstAirResult_Filtered[j].AirResultFromTo.LastOrDefault().DepartureDateTime.Hour <= Int32.Parse(secondPart[0]))
                                            {
                                                if (lstAirResult_Filtered[j].AirResultFromTo.LastOrDefault().DepartureDateTime.Hour < Int32.Parse(secondPart[0]) || lstAirResult_Filtered[j].AirResultFromTo.LastOrDefault().DepartureDateTime.Minute <= Int32.Parse(secondPart[1]))
                                                {
                                                    isairfound = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (!isairfound)
                                {
                                    lstAirResult_Filtered.RemoveAt(j);
                                }
                            }
                        }
                    }
                    isairfound = false;
                    // Same window test on the last leg's ArrivalDateTime.
                    var ReturnArrivalTimes = new List<string>();
                    if (!string.IsNullOrEmpty(objAirSearchFilter.ReturnArrivalTime))
                    {
                        if (objAirSearchFilter.ReturnArrivalTime.Contains(','))
                        {
                            ReturnArrivalTimes = objAirSearchFilter.ReturnArrivalTime.Split(',').ToList();
                        }
                        else
                        {
                            ReturnArrivalTimes.Add(objAirSearchFilter.ReturnArrivalTime);
                        }
                        if (lstAirResult_Filtered.Count > 0 && ReturnArrivalTimes != null && ReturnArrivalTimes.Count > 0)
                        {
                            for (int j = lstAirResult_Filtered.Count - 1; j >= 0; j--)
                            {
                                isairfound = false;
                                for (int i = 0; i < ReturnArrivalTimes.Count; i++)
                                {
                                    string[] timeArr = ReturnArrivalTimes[i].Split('-');
                                    string[] firstPart = timeArr[0].Trim(' ').Split(':');
                                    string[] secondPart = timeArr[1].Trim(' ').Split(':');
                                    if (lstAirResult_Filtered[j].AirResultFromTo.LastOrDefault().ArrivalDateTime.Hour >= Int32.Parse(firstPart[0]))
                                    {
                                        if (lstAirResult_Filtered[j].AirResultFromTo.LastOrDefault().ArrivalDateTime.Hour > Int32.Parse(firstPart[0]) || lstAirResult_Filtered[j].AirResultFromTo.LastOrDefault().ArrivalDateTime.Minute >= Int32.Parse(firstPart[1]))
                                        {
                                            if (lstAirResult_Filtered[j].AirResultFromTo.LastOrDefault().ArrivalDateTime.Hour <= Int32.Parse(secondPart[0]))
                                            {
                                                if (lstAirResult_Filtered[j].AirResultFromTo.LastOrDefault().ArrivalDateTime.Hour < Int32.Parse(secondPart[0]) || lstAirResult_Filtered[j].AirResultFromTo.LastOrDefault().ArrivalDateTime.Minute <= Int32.Parse(secondPart[1]))
                                                {
                                                    isairfound = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (!isairfound)
                                {
                                    lstAirResult_Filtered.RemoveAt(j);
                                }
                            }
                        }
                    }
                }


                // Grouping flags. After the precedence rules below, at most one of them is true.
                bool isRoundTripGroupBy = false;
                bool isPromoteBusinessClass = false;
                bool isFlightGroupResult = false;
                bool isResultGroupByFlightNo = false;

                // A session user type that is not Guest reads the B2B keys, and a missing user
                // type reads the B2C keys. A Guest user type leaves all four flags false, so no
                // grouping pass runs.
                if (HttpContextHelper.Current.Session.GetString(En_Session._UserType.ToString()) != null)
                {
                    // The user object is read from the same session key checked above. Only its
                    // UserTypeName is compared with the Guest name.
                    if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session._UserType.ToString()).UserTypeName != En_CustomerTypes.Guest.ToString())
                    {
                        isRoundTripGroupBy = Shared.GetBoolConfigValue("B2B_RoundTripGroupbyFlightNo");
                        isPromoteBusinessClass = Shared.GetBoolConfigValue("B2B_PromoteBusinessClass");
                        isResultGroupByFlightNo = Shared.GetBoolConfigValue("B2B_ResultGroupByFlightNo");
                        isFlightGroupResult = Shared.GetBoolConfigValue("MISC_B2BIsFlightGroupResult");

                        // B2B precedence runs: round-trip grouping, then grouping by flight
                        // number, then business-class promotion, then flight grouping. Each winner
                        // clears the flags below it.
                        if (isRoundTripGroupBy)
                        {
                            isPromoteBusinessClass = false;
                            isFlightGroupResult = false;
                            isResultGroupByFlightNo = false;
                        }
                        else if (isResultGroupByFlightNo)
                        {
                            isPromoteBusinessClass = false;
                            isFlightGroupResult = false;
                        }
                        else if (isPromoteBusinessClass)
                        {
                            isFlightGroupResult = false;
                        }
                    }
                }
                else
                {
                    // B2C has no round-trip grouping. Its precedence is grouping by flight number,
                    // then business-class promotion, then flight grouping.
                    isPromoteBusinessClass = Shared.GetBoolConfigValue("B2C_PromoteBusinessClass");
                    isFlightGroupResult = Shared.GetBoolConfigValue("MISC_B2CIsFlightGroupResult");
                    isResultGroupByFlightNo = Shared.GetBoolConfigValue("B2C_ResultGroupByFlightNo");

                    if (isResultGroupByFlightNo)
                    {
                        isPromoteBusinessClass = false;
                        isFlightGroupResult = false;
                    }
                    else if (isPromoteBusinessClass)
                    {
                        isFlightGroupResult = false;
                    }
                }

                // All four parent links are cleared first, so the only links in the returned list
                // are those set by the pass below. A null link marks a group head or an ungrouped
                // result.
                foreach (var remv in lstAirResult_Filtered)
                {
                    remv.ParentAirResultId = null;
                    remv.ParentBCAirResultId = null;
                    remv.ParentRoundTripAirResultId = null;
                    remv.ParentAirResultIdByFlightNo = null;
                }


                // Flight grouping: a later result is linked to an earlier one through
                // ParentAirResultId when they share TotalPrice, leg count and Class, and every leg
                // matches. Because both must still be unlinked, a child never heads a group.
                if (isFlightGroupResult)
                {

                    // Sorting by NetPrice first makes the earliest result in price order the head
                    // of each group.
                    lstAirResult_Filtered = lstAirResult_Filtered.OrderBy(c => c.NetPrice).ToList();
                    for (int i = 0; i < lstAirResult_Filtered.Count; i++)
                    {
                        for (int j = i + 1; j < lstAirResult_Filtered.Count; j++)
                        {

                            // Candidates must be unlinked and share TotalPrice, leg count and
                            // Class before any leg is compared.
                            if (lstAirResult_Filtered[j].ParentAirResultId == null && lstAirResult_Filtered[i].ParentAirResultId == null 
                                && lstAirResult_Filtered[i].TotalPrice == lstAirResult_Filtered[j].TotalPrice
                                && lstAirResult_Filtered[i].AirResultFromTo.Count == lstAirResult_Filtered[j].AirResultFromTo.Count
                                && lstAirResult_Filtered[i].Class == lstAirResult_Filtered[j].Class)
                            {

                                // iCount counts the legs that fully matched, and the link is
                                // written only when it reaches the leg count. A leg failing the
                                // stops, airline or segment-count test is skipped without
                                // counting, so that pair is never linked.
                                var iCount = 0;
                                for (int k = 0; k < lstAirResult_Filtered[i].AirResultFromTo.Count; k++)
                                {

                                    int Stop1 = lstAirResult_Filtered[i].AirResultFromTo[k].Stops + lstAirResult_Filtered[i].AirResultFromTo[k].FlightStops;
                                    int Stop2 = lstAirResult_Filtered[j].AirResultFromTo[k].Stops + lstAirResult_Filtered[j].AirResultFromTo[k].FlightStops;
                                    // Leg test: equal Stops plus FlightStops, the same leg
                                    // AirlineCode and the same segment count. Segments are then
                                    // paired by position.
                                    if (Stop1 == Stop2
                                        && lstAirResult_Filtered[i].AirResultFromTo[k].AirlineCode == lstAirResult_Filtered[j].AirResultFromTo[k].AirlineCode
                                        && lstAirResult_Filtered[i].AirResultFromTo[k].FlightDetails.Count == lstAirResult_Filtered[j].AirResultFromTo[k].FlightDetails.Count)
                                    {
                                        for (int l = 0; l < lstAirResult_Filtered[i].AirResultFromTo[k].FlightDetails.Count; l++)
                                        {
                                            FlightDetails objFromFlight = lstAirResult_Filtered[i].AirResultFromTo[k].FlightDetails[l];
                                            FlightDetails objToFlight = lstAirResult_Filtered[j].AirResultFromTo[k].FlightDetails[l];
                                            // Paired segments must share AirlineCode and
                                            // ResBookDesigCode. Flight numbers and times are not
                                            // compared in this pass.
                                            if (objFromFlight.AirlineCode != objToFlight.AirlineCode || objFromFlight.ResBookDesigCode != objToFlight.ResBookDesigCode)
                                            {
                                                // Setting k to the leg count both signals the
                                                // segment mismatch to the check below and ends the
                                                // leg loop, since its condition then fails.
                                                k = lstAirResult_Filtered[i].AirResultFromTo.Count;
                                                break;
                                            }
                                        }
                                        if (k == lstAirResult_Filtered[i].AirResultFromTo.Count)
                                        {
                                            break;
                                        }
                                        // Example: for a two-leg pair, iCount reaches 2 only after
                                        // both legs pass, and only then is j linked to i.
                                        iCount++;
                                        if (lstAirResult_Filtered[i].AirResultFromTo.Count == iCount)
                                        {

                                            lstAirResult_Filtered[j].ParentAirResultId = lstAirResult_Filtered[i].AirResultId;
                                        }

                                    }

                                }

                            }
                        }
                    }
                }
                else if (isPromoteBusinessClass)
                {

                    // Business-class promotion: links a later result k to an earlier result i
                    // through k's ParentBCAirResultId. It applies when a leg of i in economy
                    // matches a leg of k in business on route, times, duration, airline and every
                    // segment's details.
                    for (int i = 0; i < lstAirResult_Filtered.Count; i++)
                    {

                        // Once any result already points at i, nullIdFound turns false and is
                        // never reset for this i, so each i keeps at most one linked result.
                        bool nullIdFound = true;
                        for (int k = i + 1; k < lstAirResult_Filtered.Count; k++)
                        {
                            // The whole list is scanned on each k step, so this pass does work
                            // roughly proportional to the cube of the list size.
                            foreach (var s in lstAirResult_Filtered)
                            {
                                if (s.ParentBCAirResultId == lstAirResult_Filtered[i].AirResultId)
                                {
                                    nullIdFound = false;
                                    break;
                                }
                            }
                            
                            // Both results must still be unlinked, so a result that is already a
                            // child is neither relinked nor used as a head.
                            if (nullIdFound && lstAirResult_Filtered[k].ParentBCAirResultId == null && lstAirResult_Filtered[i].ParentBCAirResultId == null)
                            {

                                // Both results must come from the same provider, and only the two
                                // En_Provider values named here qualify. Pairs from any other
                                // supplier are never linked.
                                if (((lstAirResult_Filtered[i].Supplier == En_Provider.Bookrapid.ToString()
                                                    && lstAirResult_Filtered[k].Supplier == En_Provider.Bookrapid.ToString())
                                                    || (lstAirResult_Filtered[i].Supplier == En_Provider.Sky_Scanner.ToString()
                                                    && lstAirResult_Filtered[k].Supplier == En_Provider.Sky_Scanner.ToString())))
                                {

                                    // Every leg, and within a leg every segment, writes or clears
                                    // k's link. Later comparisons overwrite earlier ones, so the
                                    // final state reflects the last leg and segment examined.
                                    for (int j = 0; j < lstAirResult_Filtered[i].AirResultFromTo.Count; j++)
                                    {

                                        int byytStop1 = lstAirResult_Filtered[i].AirResultFromTo[j].Stops + lstAirResult_Filtered[i].AirResultFromTo[j].FlightStops;
                                        int byytStop2 = lstAirResult_Filtered[k].AirResultFromTo[j].Stops + lstAirResult_Filtered[k].AirResultFromTo[j].FlightStops;
                                        // Class is read from the first segment of each leg and
                                        // compared in lower case. The leg qualifies only when i's
                                        // class is 'economy' and k's is 'business'.
                                        string FromFlightClass = lstAirResult_Filtered[i].AirResultFromTo[j].FlightDetails.FirstOrDefault().FlightClass.ToLower().ToString();
                                        string ToFlightClass = lstAirResult_Filtered[k].AirResultFromTo[j].FlightDetails.FirstOrDefault().FlightClass.ToLower().ToString();

                                        if (byytStop1 == byytStop2
                                            && lstAirResult_Filtered[i].AirResultFromTo[j].AirlineCode == lstAirResult_Filtered[k].AirResultFromTo[j].AirlineCode
                                            && FromFlightClass != ToFlightClass
                                            && FromFlightClass == "Economy".ToLower().ToString()
                                            && ToFlightClass == "Business".ToLower().ToString()
                                            )
                                        {

                                            // Leg-level match: cities, locations, departure and
                                            // arrival times via GetDateTime, Duration and
                                            // AirlineName must all be equal.
                                            if ((lstAirResult_Filtered[i].AirResultFromTo[j].DepartureCity == lstAirResult_Filtered[k].AirResultFromTo[j].DepartureCity)
                                                && (lstAirResult_Filtered[i].AirResultFromTo[j].DepartureLocation == lstAirResult_Filtered[k].AirResultFromTo[j].DepartureLocation)
                                                && (lstAirResult_Filtered[i].AirResultFromTo[j].DepartureDateTime.GetDateTime() == lstAirResult_Filtered[k].AirResultFromTo[j].DepartureDateTime.GetDateTime())
                                                && (lstAirResult_Filtered[i].AirResultFromTo[j].ArrivalCity == lstAirResult_Filtered[k].AirResultFromTo[j].ArrivalCity)
                                                && (lstAirResult_Filtered[i].AirResultFromTo[j].ArrivalLocation == lstAirResult_Filtered[k].AirResultFromTo[j].ArrivalLocation)
                                                && (lstAirResult_Filtered[i].AirResultFromTo[j].ArrivalDateTime.GetDateTime() == lstAirResult_Filtered[k].AirResultFromTo[j].ArrivalDateTime.GetDateTime())
                                                && (lstAirResult_Filtered[i].AirResultFromTo[j].Duration == lstAirResult_Filtered[k].AirResultFromTo[j].Duration)
                                                && (lstAirResult_Filtered[i].AirResultFromTo[j].AirlineName == lstAirResult_Filtered[k].AirResultFromTo[j].AirlineName))
                                            {

                                                // Segments are paired by position, so both legs need
                                                // the same segment count.
                                                if (lstAirResult_Filtered[i].AirResultFromTo[j].FlightDetails.Count == lstAirResult_Filtered[k].AirResultFromTo[j].FlightDetails.Count)
                                                {

                                                    for (int x = 0; x < lstAirResult_Filtered[i].AirResultFromTo[j].FlightDetails.Count; x++)
                                                    {
                                                        FlightDetails FromFlightDTL = lstAirResult_Filtered[i].AirResultFromTo[j].FlightDetails[x];
                                                        FlightDetails ToFlightDTL = lstAirResult_Filtered[k].AirResultFromTo[j].FlightDetails[x];
                                                        if (FromFlightDTL.AirlineCode == ToFlightDTL.AirlineCode) //1st Line Need to Strictly Match
                                                        {
                                                            if ((lstAirResult_Filtered[i].AirResultFromTo[j].FlightDetails[x].DepartureLocation == lstAirResult_Filtered[k].AirResultFromTo[j].FlightDetails[x].DepartureLocation)
                                                            && (lstAirResult_Filtered[i].AirResultFromTo[j].FlightDetails[x].DepartureDateTime.GetDateTime() == lstAirResult_Filtered[k].AirResultFromTo[j].FlightDetails[x].DepartureDateTime.GetDateTime())
                                                            && (lstAirResult_Filtered[i].AirResultFromTo[j].FlightDetails[x].ArrivalLocation == lstAirResult_Filtered[k].AirResultFromTo[j].FlightDetails[x].ArrivalLocation)
                                                            && (lstAirResult_Filtered[i].AirResultFromTo[j].FlightDetails[x].ArrivalDateTime.GetDateTime() == lstAirResult_Filtered[k].AirResultFromTo[j].FlightDetails[x].ArrivalDateTime.GetDateTime())
                                                            && (lstAirResult_Filtered[i].AirResultFromTo[j].FlightDetails[x].AirlineCode == lstAirResult_Filtered[k].AirResultFromTo[j].FlightDetails[x].AirlineCode)
                                                            && (lstAirResult_Filtered[i].AirResultFromTo[j].FlightDetails[x].AirCraft == lstAirResult_Filtered[k].AirResultFromTo[j].FlightDetails[x].AirCraft)
                                                            && (lstAirResult_Filtered[i].AirResultFromTo[j].FlightDetails[x].AirlineName == lstAirResult_Filtered[k].AirResultFromTo[j].FlightDetails[x].AirlineName)
                                                            && (lstAirResult_Filtered[i].AirResultFromTo[j].FlightDetails[x].FlightNo == lstAirResult_Filtered[k].AirResultFromTo[j].FlightDetails[x].FlightNo)
                                                            && (lstAirResult_Filtered[i].AirResultFromTo[j].FlightDetails[x].Duration == lstAirResult_Filtered[k].AirResultFromTo[j].FlightDetails[x].Duration))
                                                            {
                                                                // For a multi-leg k, a match on leg 0 writes the
                                                                // link, and a match on leg 1 keeps it only if leg 0
                                                                // already wrote it. A match on any later leg clears
                                                                // it. A one-leg k is linked on its single leg's
                                                                // match.
                                                                if (lstAirResult_Filtered[k].AirResultFromTo.Count > 1)
                                                                {
                                                                    if (j == 0)
                                                                    {
                                                                        lstAirResult_Filtered[k].ParentBCAirResultId = lstAirResult_Filtered[i].AirResultId;

                                                                    }
                                                                    else if (j == 1)
                                                                    {
                                                                        if (lstAirResult_Filtered[k].ParentBCAirResultId != null)
                                                                            lstAirResult_Filtered[k].ParentBCAirResultId = lstAirResult_Filtered[i].AirResultId;
                                                                        else
                                                                            lstAirResult_Filtered[k].ParentBCAirResultId = null;
                                                                    }
                                                                    else { lstAirResult_Filtered[k].ParentBCAirResultId = null; }
                                                                }
                                                                else
                                                                {

                                                                    lstAirResult_Filtered[k].ParentBCAirResultId = lstAirResult_Filtered[i].AirResultId;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Any segment-level mismatch clears the link, as do
                                                                // the leg-level mismatches further out.
                                                                lstAirResult_Filtered[k].ParentBCAirResultId = null;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            lstAirResult_Filtered[k].ParentBCAirResultId = null;
                                                        }
                                                    }
                                                }
                                                else { lstAirResult_Filtered[k].ParentBCAirResultId = null; }
                                            }
                                            else { lstAirResult_Filtered[k].ParentBCAirResultId = null; }
                                        }
                                        else { lstAirResult_Filtered[k].ParentBCAirResultId = null; }
                                    }
                                }
                            }
                        }
                    }
                }

                // Session search settings. Only FlightType is used here, to gate round-trip
                // grouping.
                AirSearch objAirSearchTemp = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
                if (isRoundTripGroupBy)
                {
                    // Round-trip grouping runs only for round-trip searches. Unlike the other
                    // passes it keeps the list's current order, so the earlier result in that
                    // order becomes the head.
                    if (objAirSearchTemp.FlightType == En_FlightType.RoundTrip.ToString())
                    {
                        for (int iResult = 0; iResult < lstAirResult_Filtered.Count; iResult++)
                        {
                            for (int jResult = iResult + 1; jResult < lstAirResult_Filtered.Count; jResult++)
                            {
                                // Only the first leg of each result is compared, so results whose
                                // later legs differ can still group.
                                if (lstAirResult_Filtered[iResult].AirResultId != lstAirResult_Filtered[jResult].AirResultId && lstAirResult_Filtered[jResult].ParentRoundTripAirResultId == null && lstAirResult_Filtered[iResult].ParentRoundTripAirResultId == null)
                                {
                                    AirResultFromTo fromAirResultFromTo = lstAirResult_Filtered[iResult].AirResultFromTo[0];
                                    AirResultFromTo toAirResultFromTo = lstAirResult_Filtered[jResult].AirResultFromTo[0];
                                    // The single & evaluates both null checks and gives the same
                                    // result as && for these bools.
                                    if (fromAirResultFromTo != null & toAirResultFromTo != null)
                                    {
                                        int fromStop = fromAirResultFromTo.Stops + fromAirResultFromTo.FlightStops;
                                        int toStop = toAirResultFromTo.Stops + toAirResultFromTo.FlightStops;
                                        // The leg's segment list must be non-empty, since
                                        // FlightClass is read from its first entry directly.
                                        string FromFlightClass = fromAirResultFromTo.FlightDetails.FirstOrDefault().FlightClass.ToLower().ToString();
                                        string ToFlightClass = toAirResultFromTo.FlightDetails.FirstOrDefault().FlightClass.ToLower().ToString();
                                        // Pairs need equal total stops, the same first-segment
                                        // class compared in lower case, and the same segment count
                                        // on that leg.
                                        if (fromStop == toStop && FromFlightClass == ToFlightClass && fromAirResultFromTo.FlightDetails.Count == toAirResultFromTo.FlightDetails.Count)
                                        {
                                            // A pair qualifies when every positional FlightNo
                                            // matches. isAnyMatch also requires at least one
                                            // segment, so a leg with no segments never groups. For
                                            // flights 'A1','B2' against 'A1','B2' both flags end
                                            // true; against 'A1','C3', isAllMatch turns false.
                                            bool isAnyMatch = false;
                                            bool isAllMatch = true;
                                            for (int x = 0; x < fromAirResultFromTo.FlightDetails.Count; x++)
                                            {
                                                if (fromAirResultFromTo.FlightDetails[x].FlightNo == toAirResultFromTo.FlightDetails[x].FlightNo)
                                                {
                                                    isAnyMatch = true;
                                                }
                                                else
                                                {
                                                    isAllMatch = false;
                                                }
                                            }
                                            // Links j to i, and the head keeps its null link.
                                            if (isAnyMatch & isAllMatch)
                                            {
                                                lstAirResult_Filtered[jResult].ParentRoundTripAirResultId = lstAirResult_Filtered[iResult].AirResultId;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Grouping by flight number: a later result with the same leg count, whose legs
                // all match on stops, airline, segment count and per-segment details, is linked to
                // the earlier unlinked one through ParentAirResultIdByFlightNo.
                if (isResultGroupByFlightNo)
                {
                    // Sorts by NetPrice first, so the earliest matching result in price order
                    // heads the group, as in flight grouping.
                    lstAirResult_Filtered = lstAirResult_Filtered.OrderBy(c => c.NetPrice).ToList();
                    for (int iResult = 0; iResult < lstAirResult_Filtered.Count; iResult++)
                    {
                        for (int jResult = iResult + 1; jResult < lstAirResult_Filtered.Count; jResult++)
                        {
                            // Candidates must have distinct AirResultIds, both be unlinked, and
                            // have the same leg count.
                            if (lstAirResult_Filtered[iResult].AirResultId != lstAirResult_Filtered[jResult].AirResultId && lstAirResult_Filtered[jResult].ParentAirResultIdByFlightNo == null && lstAirResult_Filtered[iResult].ParentAirResultIdByFlightNo == null && lstAirResult_Filtered[jResult].AirResultFromTo.Count == lstAirResult_Filtered[iResult].AirResultFromTo.Count)
                            {
                                bool flightFound = true;
                                for (int i = 0; i < lstAirResult_Filtered[iResult].AirResultFromTo.Count; i++)
                                {
                                    AirResultFromTo fromStop = lstAirResult_Filtered[iResult].AirResultFromTo[i];
                                    AirResultFromTo toStop = lstAirResult_Filtered[jResult].AirResultFromTo[i];
                                    int Stop1 = fromStop.Stops + fromStop.FlightStops;
                                    int Stop2 = toStop.Stops + toStop.FlightStops;
                                    // The leg test matches the flight-grouping pass: equal total
                                    // stops, the same leg AirlineCode and the same segment count.
                                    if (Stop1 == Stop2 && fromStop.AirlineCode == toStop.AirlineCode && fromStop.FlightDetails.Count == toStop.FlightDetails.Count)
                                    {
                                        for (int d = 0; d < fromStop.FlightDetails.Count; d++)
                                        {
                                            // Flight numbers are compared only when the segment
                                            // AirlineCodes are equal. Segments with different
                                            // codes pass this test and go on to the booking-code
                                            // test.
                                            if (fromStop.FlightDetails[d].AirlineCode == toStop.FlightDetails[d].AirlineCode && fromStop.FlightDetails[d].FlightNo != toStop.FlightDetails[d].FlightNo)
                                            {
                                                flightFound = false;
                                                break;
                                            }
                                            // Booking codes must be equal when both are present. A
                                            // pair where only one side has a code fails, and both
                                            // empty passes.
                                            if (!string.IsNullOrEmpty(fromStop.FlightDetails[d].ResBookDesigCode) && !string.IsNullOrEmpty(toStop.FlightDetails[d].ResBookDesigCode))
                                            {
                                                if (fromStop.FlightDetails[d].ResBookDesigCode != toStop.FlightDetails[d].ResBookDesigCode)
                                                {
                                                    flightFound = false;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                if (!string.IsNullOrEmpty(fromStop.FlightDetails[d].ResBookDesigCode) || !string.IsNullOrEmpty(toStop.FlightDetails[d].ResBookDesigCode))
                                                {
                                                    flightFound = false;
                                                    break;
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // A leg failing the stops, airline or segment-count test
                                        // rejects the pair at once.
                                        flightFound = false;
                                        break;
                                    }
                                }
                                // flightFound stays true only when no leg or segment rejected the
                                // pair.
                                if (flightFound)
                                {

                                    lstAirResult_Filtered[jResult].ParentAirResultIdByFlightNo = lstAirResult_Filtered[iResult].AirResultId;

                                }
                            }


                        }

                    }
                }

                // Returns the filtered, possibly reordered list. Grouped children remain in it,
                // marked only by their parent-id field.
                return lstAirResult_Filtered;
            }
            else
            {
                // Neither the argument nor the session holds results, so the empty list created at
                // the start is returned.
                return lstAirResult_Filtered;
            }
        }


    }
}
