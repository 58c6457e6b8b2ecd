/*
 * Stores, lists and applies travel preference rules kept in the Prefered table, and tags flight
 * and hotel search results with the PreferenceNumber of the first rule that fits them.
 * FetchGridData builds a filtered, paged listing for a grid: it narrows the rows by the caller's
 * arguments or by the session's corporate links, then turns stored customer ids into names. The
 * insert, fetch, update, delete and activation methods each open their own short-lived STPEntities
 * context, so an entity fetched in one call is attached again before another context changes it.
 * The four matchers read rules either from a stored procedure or from the table in ascending
 * Priority and test them in that order. They then write the tagged lists to session, which holds
 * the search results, user details and role values they rely on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.Users;
using System.Text;
using ZentaVik;
using ObbeMex;
using STPSessionHelper;
using Microsoft.AspNetCore.Http;
using HttpContext = STPSessionHelper.HttpContextHelper;
using System.Data.SqlClient;
using VALDEDOR;
using TalviNex;
using TalviNex.SabreWebservices;

namespace VALDEDOR
{
    /// <summary>
    /// Declares no fields. Every method works only from its arguments, the database and the HTTP
    /// session, so the matchers can be called in any order as long as the session already holds the
    /// values they read.
    /// </summary>
    public static class PreferedBL
    {
        /// <summary>
        /// Returns one grid page of rules as JSON. Ordinary sessions narrow the query by AppliedTo
        /// and CustomerId, while CRC sessions keep only rules fully covered by the user's corporate
        /// links. The result is then paged, and each Corporate or SubAgency row's id list is
        /// replaced by a comma list of names before the page count, page index, row count and
        /// selected fields are returned.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string AppliedTo, string CustomerId)
        {
            // Holds the joined names for the current page row only. It is cleared at the top of
            // each pass of the paging loop, so one row's names never carry into the next.
            string strAppliedToList = "";
            // Stays empty unless a session branch below fills it. Only the CRC branch reads it,
            // when it splits the value into single ids.
            string strUserCorprateList = "";
            // Sub-agency administrators take their customer list from the SCH_Id session value. A
            // CRC session below overwrites it with the corporate links.
            if (CommonBL.Is_SubagencyAdmin())
            {
                string role = En_RoleType.SubAgency_Administrator.ToString();
                strUserCorprateList = Convert.ToString(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.SCH_Id.ToString()));
            }
            // A missing SessionType is treated as an empty string, so the ToUpper calls below
            // never see null.
            string type = HttpContextHelper.Current.Session.GetString(En_Session.SessionType.ToString()) == null ? "" : HttpContextHelper.Current.Session.GetString(En_Session.SessionType.ToString()).ToString();
            // The session type is upper-cased before the comparison, so "crc" or "Crc" also
            // selects the corporate queue path, and so does every later test of type.
            if (type.ToUpper() == "CRC")
            {
                string role = En_RoleType.Corporate_Queue.ToString();
                // Corporate queue users get the comma list of corporates linked to their CRC_Id.
                // The CRC_Id session value must parse as an int.
                strUserCorprateList = VALDEDOR.Users.CorporateBL.FetchCorporateUserLinkbyId(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CRC_Id.ToString())));
            }
            // LstData is only a query over this context until something enumerates it. For that
            // reason the filters, the paging call and the JSON building all stay inside this using
            // block.
            using (STPEntities context = new STPEntities())
            {
                // Projects the fifteen columns the grid works with. The later re-projection uses
                // the same member names, types and order, which is what lets its result be
                // assigned back to LstData. The rows rebuilt in the paging loop keep that same
                // shape.
                var LstData = from x in context.Prefered
                          select new
                          {
                              // Adding or removing a member here means changing the re-projection
                              // below and the three row initializers in the paging loop in exactly
                              // the same way.
                              PreferedId = x.PreferedId,
                              PreferedRuleName = x.PreferedRuleName,
                              PreferenceNumber = x.PreferenceNumber,
                              PreferedType = x.PreferedType,
                              Priority = x.Priority,
                              Supplier = x.Supplier,
                              Country = x.Country,
                              City = x.City,
                              HotelChain = x.HotelChain,
                              HotelName = x.HotelName,
                              Airport = x.Airport,
                              Airline = x.Airline,
                              ApplyTo = x.ApplyTo,
                              IsActive = x.IsActive,
                              AppliedTo_List=x.AppliedTo_List,
                          };

                // Only non-CRC sessions are filtered by the AppliedTo and CustomerId arguments;
                // CRC sessions are filtered by their own links further down.
                if (type.ToUpper() != "CRC")
                {
                    // An empty or null AppliedTo lists rules of every ApplyTo value, and
                    // CustomerId is then ignored entirely.
                    if (!string.IsNullOrEmpty(AppliedTo))
                    {
                        // ApplyTo is compared exactly, so the argument must be spelled as stored,
                        // such as "Corporate" or "SubAgency", with matching case.
                        LstData = LstData.Where(d => d.ApplyTo == AppliedTo);

                        if (!string.IsNullOrEmpty(CustomerId))
                        {
                            // For any other ApplyTo value a CustomerId is accepted but has no
                            // effect on the rows returned.
                            if (AppliedTo == "Corporate" || AppliedTo == "SubAgency")
                            {
                                // Customer ids are stored wrapped as "#id#" so that a substring
                                // test matches whole ids only. This filter applies only to
                                // Corporate and SubAgency rules and only when both AppliedTo and
                                // CustomerId are given.
                                LstData = LstData.Where(d => d.AppliedTo_List.Contains("#" + CustomerId + "#"));
                            }
                        }
                    }
                }

                // The "#" markers are stripped for display and lookup. Example: "#3#,#7#" becomes
                // "3,7", which is the form passed to the name lookups below.
                LstData = LstData.Select(x => new
                {
                    PreferedId = x.PreferedId,
                    PreferedRuleName = x.PreferedRuleName,
                    PreferenceNumber = x.PreferenceNumber,
                    PreferedType = x.PreferedType,
                    Priority = x.Priority,
                    Supplier = x.Supplier,
                    Country = x.Country,
                    City = x.City,
                    HotelChain = x.HotelChain,
                    HotelName = x.HotelName,
                    Airport = x.Airport,
                    Airline = x.Airline,
                    ApplyTo = x.ApplyTo,
                    IsActive = x.IsActive,
                    AppliedTo_List = x.AppliedTo_List.Replace("#", ""),
                });

                // Corporate queue users get no ApplyTo or customer filter. Instead a rule is kept
                // only when every comma-separated entry in its AppliedTo_List matches one of the
                // user's linked corporates. Example: "#3#,#7#" gives total 2; with links "3,7,9"
                // both entries match, the count reaches 2 and the rule is kept. With links "3,9"
                // the count stops at 1 and the rule is dropped.
                if (type.ToUpper() == "CRC")
                {
                    // FetchAll reads the whole table in its own context, separate from the query
                    // built above. It keeps the raw "#"-wrapped AppliedTo_List, which the check
                    // below depends on.
                    List<Prefered> LstPrefered = FetchAll();

                    // Collects the ids of rules whose whole customer list is covered by the user's
                    // links. It becomes the filter applied to LstData after the loop.
                    List<int> lstPreferedId = new List<int>();
                    // The session value is a comma-joined id list; an empty value yields one empty
                    // entry, which cannot match "##" in a stored list of real ids.
                    List<string> lstStrUserCorprateList = strUserCorprateList.Split(',').ToList();
                    // Set for each rule before it is read, so it needs no starting value.
                    int totalcustomerlist;
                    // Starts at zero only so the variable is definitely assigned. It is reset for
                    // every rule that has a list, so counts from one rule do not carry into the
                    // next.
                    int customerlist=0;
                    // Walks the whole table rather than the filtered query. ApplyTo therefore
                    // plays no part in which rules a CRC user sees; only the customer list does.
                    for (int i = 0; i < LstPrefered.Count; i++)
                    {
                        // A rule with an empty or null list is never added to lstPreferedId, so
                        // such a rule never appears in a CRC user's grid.
                        if (!string.IsNullOrEmpty(LstPrefered[i].AppliedTo_List))
                        {
                            customerlist = 0;
                            // The total counts the comma-separated entries, so it relies on each
                            // stored entry being a single "#id#" token joined by commas.
                            totalcustomerlist = LstPrefered[i].AppliedTo_List.Split(',').ToList().Count;
                            // Each user link is tested once against the current rule, so the work
                            // grows with the number of rules times the number of links.
                            for (int j = 0; j < lstStrUserCorprateList.Count; j++)
                            {
                                // Matching uses the "#" delimiters, so id 1 does not hit "#12#".
                                // Repeated ids in the user list count again, and Contains on
                                // lstPreferedId tolerates the same id being added twice.
                                if (LstPrefered[i].AppliedTo_List.Contains("#" + lstStrUserCorprateList[j] + "#"))
                                {
                                    // Counts user links found in the rule, not distinct rule
                                    // entries. Duplicated links can therefore push the count past
                                    // the number of entries.
                                    customerlist++;
                                    // The id is added once enough entries have matched; a rule
                                    // with an empty list never reaches here.
                                    if(totalcustomerlist<=customerlist && totalcustomerlist > 0)
                                    {
                                        // With rule "#3#" and links "3,3", the total is 1. The
                                        // first match makes the count 1 and adds the id; the
                                        // second makes it 2 and adds it again.
                                        lstPreferedId.Add(LstPrefered[i].PreferedId);
                                    }
                                }
                            }
                        }
                    }
                    // The local id list is used in Contains inside the query, so only rules that
                    // passed the corporate check reach paging.
                    LstData = LstData.Where(p => lstPreferedId.Contains(p.PreferedId)).AsQueryable();
                }

                // GridCommonSettings returns the requested page and, through hostscnt, the total
                // row count before paging. accounts is an indexable copy of the rows, and its
                // entries are replaced in place by position.
                var account = LinqExtensions.GridCommonSettings(LstData, grid, out var hostscnt);
                var accounts = LinqExtensions.Casting(account.AsQueryable());

                // i1 walks the page in step with account, so accounts[i1] must be the same row as
                // obj. The two sequences have to line up position for position.
                int i1 = 0;
                // Each page row is rebuilt so that AppliedTo_List shows names for Corporate and
                // SubAgency rules. Rows of other types are written back with their id text.
                foreach (var obj in account)
                {
                    strAppliedToList = "";
                    // The ApplyTo test is case-sensitive, so a stored value such as "corporate"
                    // falls through to the last branch and keeps its id list.
                    if (obj.ApplyTo == "Corporate")
                    {
                        // By this point AppliedTo_List is the "#"-free form, such as "3,7", and
                        // that exact text is what the corporate lookup receives.
                        if (!string.IsNullOrEmpty(obj.AppliedTo_List))
                        {
                            // Ids with no matching corporate come back as null and are skipped, so
                            // the joined name list may be shorter than the id list.
                            foreach (vw_Corporate ob in VALDEDOR.Users.CorporateBL.FetchCorprateByIdList(obj.AppliedTo_List).Where(c => c != null))
                            {
                                // The first name starts the list and each later name is appended
                                // after a comma. Two corporates named A and B therefore give
                                // "A,B", with no leading comma.
                                if (strAppliedToList == "")
                                {
                                    strAppliedToList = ob.CompanyName;
                                }
                                else
                                {
                                    strAppliedToList = strAppliedToList + "," + ob.CompanyName;
                                }
                            }
                            // A Corporate row with an empty AppliedTo_List skips this replacement
                            // and keeps its entry unchanged.
                            accounts[i1] = new
                            {
                                PreferedId = obj.PreferedId,
                                PreferedRuleName = obj.PreferedRuleName,
                                PreferenceNumber = obj.PreferenceNumber,
                                PreferedType = obj.PreferedType,
                                Priority = obj.Priority,
                                Supplier = obj.Supplier,
                                Country = obj.Country,
                                City = obj.City,
                                HotelChain = obj.HotelChain,
                                HotelName = obj.HotelName,
                                Airport = obj.Airport,
                                Airline = obj.Airline,
                                ApplyTo = obj.ApplyTo,
                                IsActive = obj.IsActive,
                                AppliedTo_List = strAppliedToList,
                            };
                        }
                    }
                    else if (obj.ApplyTo == "SubAgency")
                    {
                        // Mirrors the Corporate path: the stripped id list goes to the sub-agency
                        // lookup, and agency names replace it in the row.
                        if (!string.IsNullOrEmpty(obj.AppliedTo_List))
                        {
                            // Missing sub-agencies are skipped, the same way as corporates above.
                            foreach (vw_SubAgency ob1 in SubAgencyBL.FetchSubAgencyByIdList(obj.AppliedTo_List).Where(c => c != null))
                            {
                                // Names are joined in the order the lookup yields them, using the
                                // same first-name-without-comma rule as the corporate list.
                                if (strAppliedToList == "")
                                {
                                    strAppliedToList = ob1.AgencyName;
                                }
                                else
                                {
                                    strAppliedToList = strAppliedToList + "," + ob1.AgencyName;
                                }

                            }
                            // Only AppliedTo_List differs from obj. Every other member is copied,
                            // so the row keeps the full shape that the final JSON selection reads
                            // from.
                            accounts[i1] = new
                            {
                                PreferedId = obj.PreferedId,
                                PreferedRuleName = obj.PreferedRuleName,
                                PreferenceNumber = obj.PreferenceNumber,
                                PreferedType = obj.PreferedType,
                                Priority = obj.Priority,
                                Supplier = obj.Supplier,
                                Country = obj.Country,
                                City = obj.City,
                                HotelChain = obj.HotelChain,
                                HotelName = obj.HotelName,
                                Airport = obj.Airport,
                                Airline = obj.Airline,
                                ApplyTo = obj.ApplyTo,
                                IsActive = obj.IsActive,
                                AppliedTo_List = strAppliedToList,
                            };
                        }
                    }
                    else
                    {
                        // Rows whose ApplyTo is neither value are copied with their "#"-stripped
                        // id list, so the grid shows ids such as "3,7" for them rather than names.
                        accounts[i1] = new
                        {
                            PreferedId = obj.PreferedId,
                            PreferedRuleName = obj.PreferedRuleName,
                            PreferenceNumber = obj.PreferenceNumber,
                            PreferedType = obj.PreferedType,
                            Priority = obj.Priority,
                            Supplier = obj.Supplier,
                            Country = obj.Country,
                            City = obj.City,
                            HotelChain = obj.HotelChain,
                            HotelName = obj.HotelName,
                            Airport = obj.Airport,
                            Airline = obj.Airline,
                            ApplyTo = obj.ApplyTo,
                            IsActive = obj.IsActive,
                            AppliedTo_List = obj.AppliedTo_List,
                        };
                    }
                    // Advances once per page row, whatever branch ran, which keeps accounts[i1] on
                    // the same row as obj. A continue added above this line would skip the
                    // increment and shift every later row.
                    i1 = i1 + 1;
                }

                // total is the page count rounded up: 23 rows with a PageSize of 10 give
                // Math.Ceiling(2.3) = 3. Only nine members of each row are sent, so City,
                // HotelChain, HotelName, Airport, Airline and ApplyTo are left out of the
                // response.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)hostscnt / grid.PageSize),
                    pageNumber = grid.PageIndex,
                    totalResults = hostscnt,
                    result = accounts.Select(host => new
                    {
                        host.PreferedId,
                        host.PreferedRuleName,
                        host.PreferenceNumber,
                        host.PreferedType,
                        host.Priority,
                        host.Supplier,
                        host.Country,
                        host.IsActive,
                        host.AppliedTo_List,
                    }).ToArray(),
                });
            }
        }

        /// <summary>
        /// Saves one new rule through a fresh context. The values in obj_Prefered are stored as
        /// given; nothing here checks or fills in defaults.
        /// </summary>
        public static void Insert(Prefered obj_Prefered)
        {
            // Covers both creating the context and saving, so a failure in either reaches the
            // caller as a plain Exception rather than its original type.
            try
            {
                using (STPEntities context = new STPEntities())
                {

                    // Add only marks the entity for insertion; nothing reaches the database until
                    // SaveChanges runs on the next line.
                    context.Prefered.Add(obj_Prefered);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Callers get only the message text; the inner exception and its stack are not
                // attached.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The returned entity outlives the context that loaded it. This is why Update and Delete
        /// attach it to their own context before changing or removing it.
        /// </summary>
        public static Prefered FetchById(int PreferedId)
        {
            using (STPEntities context = new STPEntities())
            {
                // Returns null when no row has the id and throws if more than one does.
                return context.Prefered.Where(c => c.PreferedId == PreferedId).SingleOrDefault();
            }
        }

        /// <summary>
        /// Reads every rule, active or not, with no OrderBy. Callers that need an order or a type
        /// filter apply it themselves, as the CRC path of FetchGridData does by matching ids.
        /// </summary>
        public static List<Prefered> FetchAll()
        {
            using (STPEntities context = new STPEntities())
            {
                return context.Prefered.ToList();
            }
        }

        /// <summary>
        /// The stored procedure picks the candidate rules for the customer type, customer id,
        /// airline, destination and booking type. Callers here always pass an empty airline and
        /// match airlines in memory.
        /// </summary>
        public static List<Usp_GetAppliedPreferedRule_Result> SP_FetchRule(string ApplyToType, int ApplyToId, string AirLine, string Destinationcode, string PreferedType)
        {
            using (STPEntities context = new STPEntities())
            {
                // ToList reads all rows while the context is still open. The arguments go to the
                // procedure unchanged, so an empty airline string is sent as an empty string.
                return context.Usp_GetAppliedPreferedRule(ApplyToType, ApplyToId, AirLine, Destinationcode, PreferedType).ToList();
            }
        }

        /// <summary>
        /// Returns every rule whose PreferedType is the Air booking type. IsActive is not tested,
        /// so inactive rules are included.
        /// </summary>
        public static List<Prefered> FetchByAirRule()
        {
            using (STPEntities context = new STPEntities())
            {
                // The enum name is compared as text, so stored air rules must carry "Air" exactly
                // in PreferedType.
                string PreferedType = En_BookingType.Air.ToString();
                // Rules come back in ascending Priority, and the matchers below take the first
                // rule that fits. This ordering is therefore what decides which preference number
                // wins.
                return context.Prefered.Where(c => c.PreferedType == PreferedType).OrderBy(c => c.Priority).ToList();
            }
        }

        /// <summary>
        /// Works like the air fetch but for the Hotel booking type: ascending Priority, with
        /// inactive rules included.
        /// </summary>
        public static List<Prefered> FetchByHotelRule()
        {
            using (STPEntities context = new STPEntities())
            {
                // Stored hotel rules must carry "Hotel" exactly in PreferedType to be returned.
                string PreferedType = En_BookingType.Hotel.ToString();
                return context.Prefered.Where(c => c.PreferedType == PreferedType).OrderBy(c => c.Priority).ToList();
            }
        }

        /// <summary>
        /// Overwrites a stored rule, found by PreferedId, with the values carried by objPrefered.
        /// </summary>
        public static void Update(Prefered objPrefered)
        {
            // Two contexts are involved: this one, and the one FetchById opens and disposes before
            // returning the entity.
            using (STPEntities context = new STPEntities())
            {
                // The row is loaded through a separate context and then attached here. Every field
                // is copied over, and Update marks the whole entity modified, so a blank field in
                // objPrefered overwrites the stored value.
                Prefered prefered = FetchById(objPrefered.PreferedId);

                // Attaching makes this context track the entity loaded by the other one, so the
                // assignments below change a tracked object.
                context.Prefered.Attach(prefered);
                // Sets the key to the value it already has; the row that changes is the one
                // FetchById found.
                prefered.PreferedId = objPrefered.PreferedId;
                prefered.PreferedRuleName = objPrefered.PreferedRuleName;
                prefered.PreferedType = objPrefered.PreferedType;
                prefered.PreferenceNumber = objPrefered.PreferenceNumber;
                prefered.Priority = objPrefered.Priority;
                prefered.Supplier = objPrefered.Supplier;
                prefered.Country = objPrefered.Country;
                prefered.HotelName = objPrefered.HotelName;
                prefered.ApplyTo = objPrefered.ApplyTo;
                prefered.City = objPrefered.City;
                prefered.HotelChain = objPrefered.HotelChain;
                prefered.Airport = objPrefered.Airport;
                prefered.Airline = objPrefered.Airline;
                prefered.IsActive = objPrefered.IsActive;
                prefered.AppliedTo_List = objPrefered.AppliedTo_List;
                context.Prefered.Update(prefered);
                // Persists the copied values. If any earlier step throws, nothing is saved and the
                // stored row keeps its old values.
                context.SaveChanges();

            }
        }

        /// <summary>
        /// Removes one rule by id, using FetchById to learn whether the row exists before opening a
        /// context of its own.
        /// </summary>
        public static void Delete(int PreferedId)
        {
            // A missing id is a no-op. The entity comes from another context, so it must be
            // attached here before Remove can delete it.
            Prefered objHotelImage = FetchById(PreferedId);
            if (objHotelImage != null)
            {
                using (STPEntities context = new STPEntities())
                {
                    context.Prefered.Attach(objHotelImage);
                    context.Prefered.Remove(objHotelImage);
                    // Only now is the delete sent, and only the row with this PreferedId is
                    // removed.
                    context.SaveChanges();

                }

            }
        }

        /// <summary>
        /// Tags flight results for a customer. The stored procedure picks rules for the arrival
        /// location of the first leg, and the tagged list is then saved in session. Guests and
        /// Auto-type users are skipped unless the B2C switch is on.
        /// </summary>
        public static void CheckAirPreferenceNumber(List<AirResult> lstairresult, string ApplyToType, int ApplyToId)
        {
            // The B2C switch is "1" to enable matching for everyone. Otherwise, a missing or other
            // value means only logged-in users who are not of the Auto customer type are tagged.
            string ss = ObbeMex.Shared.Value("MISC_B2CPrefered");
            // An empty or missing setting counts as "0".
            string b2cs = string.IsNullOrEmpty(ss) ? "0" : ObbeMex.Shared.Value("MISC_B2CPrefered");
            if (b2cs != "1")
            {
                // A present User_Detail value is the only sign of a logged-in user that this gate
                // uses.
                if (HttpContextHelper.Current.Session.GetString(En_Session.User_Detail.ToString()) != null)
                {
                    // The stored JSON is read back into a vw_Users object, and only its
                    // UserTypeName is consulted.
                    vw_Users objuser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.User_Detail.ToString());
                    // The comparison is against the Auto enum name as text and is case-sensitive.
                    if (objuser.UserTypeName == En_CustomerTypes.Auto.ToString())
                    {
                        // Returns before any rule is fetched, leaving both the results and the
                        // session untouched.
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            // Passes "Air" to the procedure as the booking type.
            string bookingtype = En_BookingType.Air.ToString();

            // The destination comes from the first leg of the first result. An empty result list
            // throws here, before the try block.
            string ArrivalLocationCode = lstairresult.FirstOrDefault().AirResultFromTo.FirstOrDefault().ArrivalLocation;

            // The destination comes from one result only, so every result is matched against rules
            // picked for that single destination.
            List<Usp_GetAppliedPreferedRule_Result> sPRule = SP_FetchRule(ApplyToType, ApplyToId, "", ArrivalLocationCode, bookingtype);
            // Rules are tried in the order the procedure returns them. A break leaves only the
            // rule loop for the current leg, so a later leg that matches overwrites the number set
            // by an earlier one. A leg with no match leaves the value as it was.
            try
            {
                // A null or empty rule list skips both the tagging and the session write.
                if (sPRule != null && sPRule.Count() > 0)
                {
                    // Results are visited in list order. For each result, every leg is tried
                    // against the rules in turn.
                    for (int i = 0; i < lstairresult.Count; i++)
                    {
                        for (int k = 0; k < lstairresult[i].AirResultFromTo.Count; k++)
                        {
                            // Worked case: rule R1 has Supplier "X" and Airline "EK", R2 has both
                            // fields empty, and the result's supplier is "x" with leg airline
                            // "QR". R1 passes the supplier test, but QR is not in its airline
                            // list, so it sets nothing. R2 has neither field and tags the leg with
                            // its number.
                            foreach (Usp_GetAppliedPreferedRule_Result res in sPRule)
                            {
                                // Supplier is compared case-insensitively; airline codes must
                                // equal one entry of the comma list exactly.
                                if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier.ToUpper() == lstairresult[i].Supplier.ToUpper())
                                {
                                    // Example: Airline "EK,QR" splits into "EK" and "QR", so a leg
                                    // code "QR" matches. A stored " QR" with a space would not
                                    // match, because the entries are not trimmed.
                                    if (!string.IsNullOrEmpty(res.Airline) && res.Airline.Split(',').Contains(lstairresult[i].AirResultFromTo[k].AirlineCode))
                                    {
                                        // PreferenceNumber.Value throws on a null number, and that
                                        // ends tagging for the remaining results.
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        // Stops at the first fitting rule for this leg, so the
                                        // procedure's row order decides between rules that would
                                        // both fit.
                                        break;
                                    }
                                    else if (string.IsNullOrEmpty(res.Airline))
                                    {
                                        // A rule with a matching supplier and no airline fits
                                        // every leg of that supplier.
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(res.Airline) && res.Airline.Split(',').Contains(lstairresult[i].AirResultFromTo[k].AirlineCode))
                                {
                                    if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier.ToUpper() == lstairresult[i].Supplier.ToUpper())
                                    {
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                    else if (string.IsNullOrEmpty(res.Supplier))
                                    {
                                        // A rule with no supplier fits on airline alone when the
                                        // leg's code is in its list.
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.Airline))
                                {
                                    // A rule with neither a supplier nor an airline fits any leg
                                    // it reaches, so it tags whatever the earlier rules passed
                                    // over.
                                    lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                            }
                        }
                    }

                    // The tagged list goes back to session only when at least one rule was
                    // returned.
                    SessionHelper.SetObjectAsJson(En_Session.lstairresultresult.ToString(), lstairresult);
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Tags the hotel results held in session, using rules the stored procedure picks for the
        /// searched destination. The list is then written back under the same session key.
        /// </summary>
        public static void CheckHotelPreferenceNumber(string ApplyToType, int ApplyToId)
        {
            // Only an exact "1" in the static config enables B2C matching; any other value,
            // including missing, becomes "0".
            string b2cs = ((from c in TalviNex.OBVATOStaticData.ObvatoConfig where c.KeyName == "MISC_B2CPrefered" select c.Val).FirstOrDefault()) != "1" ? "0" : ((from c in TalviNex.OBVATOStaticData.ObvatoConfig where c.KeyName == "MISC_B2CPrefered" select c.Val).FirstOrDefault());
            // The gate follows the same steps as the air version, but the switch comes from
            // TalviNex.OBVATOStaticData.ObvatoConfig rather than from ObbeMex.Shared.Value.
            if (b2cs != "1")
            {
                if (HttpContextHelper.Current.Session.GetString(En_Session.User_Detail.ToString()) != null)
                {
                    vw_Users objuser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.User_Detail.ToString());
                    if (objuser.UserTypeName == En_CustomerTypes.Auto.ToString())
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            // Both the results and the search criteria come from session. If either is absent, the
            // lines below throw outside the try block.
            List<TalviNex.Hotel.Hotel_Search_Result> hotelsearchsession = SessionHelper.GetObjectFromJson<List<TalviNex.Hotel.Hotel_Search_Result>>(En_Session.Hotel_Search_Result_Session.ToString());
            TalviNex.Hotel.Hotel_Search_RQ searchcriteriasession = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ_Session.ToString());
            // Passes "Hotel" to the procedure as the booking type.
            string bookingtype = En_BookingType.Hotel.ToString();
            // Only the first comma part of the destination is used. Example: "DXB, Dubai" gives
            // "DXB".
            string DestinationCode = searchcriteriasession.Destination.Split(',')[0].Trim();

            // The same destination feeds every hotel in the list. A null rule list throws in the
            // foreach inside the try, and the catch then skips the session write.
            List<Usp_GetAppliedPreferedRule_Result> sPRule = SP_FetchRule(ApplyToType, ApplyToId, "", DestinationCode, bookingtype);
            try
            {
                // An empty rule list leaves every hotel untagged, but the list is still written
                // back to session.
                for (int i = 0; i < hotelsearchsession.Count; i++)
                {
                    // Worked case: a rule has Supplier "SUP" and HotelName "Grand". A result with
                    // ServiceType "sup" named "The Grand Resort" passes both tests and takes the
                    // number. One named "City Inn" fails the name test, and the next rule is
                    // tried.
                    foreach (Usp_GetAppliedPreferedRule_Result res in sPRule)
                    {
                        // Supplier is compared with the result's ServiceType, case-insensitively.
                        if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier.ToUpper() == hotelsearchsession[i].ServiceType.ToUpper())
                        {
                            // The rule's hotel name needs only to appear inside the result's name.
                            // Example: "Hilton" matches "Hilton Garden Inn".
                            if (!string.IsNullOrEmpty(res.HotelName) && hotelsearchsession[i].HotelName.ToUpper().Contains(res.HotelName.ToUpper()))
                            {
                                // Supplier and name both fit, so this rule's number is taken and
                                // no later rule is tried for this hotel.
                                hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                break;
                            }
                            else if (string.IsNullOrEmpty(res.HotelName))
                            {
                                // A supplier rule without a hotel name tags every hotel of that
                                // service type, whatever its chain.
                                hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                break;
                            }
                            else if (string.IsNullOrEmpty(res.HotelChain) && string.IsNullOrEmpty(res.HotelName))
                            {
                                hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                break;
                            }
                        }
                        else if (!string.IsNullOrEmpty(res.HotelChain) && !string.IsNullOrEmpty(hotelsearchsession[i].HotelChainCode))
                        {
                            // Each comma entry of the rule's chain list is tested as a substring
                            // of the result's chain code. The breaks below leave only this chain
                            // loop, so later rules are still tried and may overwrite the number.
                            foreach (string ss in res.HotelChain.Split(',').ToList())
                            {
                                // Example: rule chains "HI,MC" against a result code "HIX" match
                                // on "HI", because the test is a substring test. An empty entry,
                                // as from "HI,", is contained in every code.
                                if (hotelsearchsession[i].HotelChainCode.Contains(ss))
                                {
                                    // Within the chain loop, a matching chain still needs the
                                    // rule's name to fit or be empty.
                                    if (!string.IsNullOrEmpty(res.HotelName) && hotelsearchsession[i].HotelName.ToUpper().Contains(res.HotelName.ToUpper()))
                                    {
                                        if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier.ToUpper() == hotelsearchsession[i].ServiceType.ToUpper())
                                        {
                                            hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                        else if (string.IsNullOrEmpty(res.Supplier))
                                        {
                                            hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.HotelName))
                                    {
                                        // A chain rule with no supplier and no name tags any hotel
                                        // whose code contains one of its entries.
                                        hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }

                            }
                        }
                        else if (!string.IsNullOrEmpty(res.HotelName) && hotelsearchsession[i].HotelName.ToUpper().Contains(res.HotelName.ToUpper()))
                        {
                            // In a name-led match the result's name must contain the rule's name,
                            // ignoring case. A rule that also lists a chain sets nothing in this
                            // branch.
                            if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier.ToUpper() == hotelsearchsession[i].ServiceType.ToUpper())
                            {
                                if (string.IsNullOrEmpty(res.HotelChain))
                                {
                                    hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                            }
                            else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.HotelChain))
                            {
                                hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                break;
                            }
                        }

                        else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.HotelChain) && string.IsNullOrEmpty(res.HotelName))
                        {
                            // A rule with no supplier, chain or name fits every hotel, unless an
                            // earlier rule has already broken out for it.
                            hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                            break;
                        }
                    }
                }

                // The tagged hotel list replaces the session copy.
                SessionHelper.SetObjectAsJson(En_Session.Hotel_Search_Result_Session.ToString(), hotelsearchsession);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Tags flight results from the full Air rule table in ascending Priority. It matches
        /// supplier, arrival location, airline and the customer's id in AppliedTo_List. Unlike the
        /// procedure-based matcher, it has no B2C gate and compares text case-sensitively.
        /// </summary>
        public static void CheckPreferenceNumber(List<AirResult> lstairresult, string CustomarId)
        {
            // All Air rules are loaded in ascending Priority straight from the table; IsActive is
            // not checked here.
            List<Prefered> LstPreferedAir = FetchByAirRule();

            // Any exception in the loops, such as a leg with no FlightDetails, lands in the empty
            // catch. The session write is then skipped, and later results keep the values they
            // already had.
            try
            {
                // Each result is tested leg by leg, and the last leg that finds a rule sets the
                // result's number.
                for (int i = 0; i < lstairresult.Count; i++)
                {
                    // FlightDetails.Last() throws when a leg has no segments, which ends tagging
                    // through the catch below.
                    for (int k = 0; k < lstairresult[i].AirResultFromTo.Count; k++)
                    {
                        // Country matching uses the arrival country of the last segment of each
                        // leg, while city and airport match the leg's ArrivalLocation.
                        string DestinationCode = lstairresult[i].AirResultFromTo[k].FlightDetails.Last().ArrivalCountryCode;
                        // The branches test supplier first, then location, then airline, then
                        // customer, each as the leading criterion. A rule fits when every field it
                        // sets matches and the fields it leaves empty are ignored.
                        foreach (Prefered res in LstPreferedAir)
                        {
                            // Supplier comparison here is case-sensitive, unlike the
                            // procedure-based matcher above.
                            if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier == lstairresult[i].Supplier)
                            {
                                // The location test is an OR. A rule with Country "AE" and City
                                // "DXB" fits a leg landing at "AUH" when its last segment's
                                // country code is "AE", since one match is enough.
                                if ((!string.IsNullOrEmpty(res.Country) && res.Country == DestinationCode) || (!string.IsNullOrEmpty(res.City) && res.City.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)) || (!string.IsNullOrEmpty(res.Airport) && res.Airport.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)))
                                {
                                    // With supplier and location matched, a listed airline must
                                    // include the leg's code before the customer list is checked.
                                    if (!string.IsNullOrEmpty(res.Airline) && res.Airline.Split(',').Contains(lstairresult[i].AirResultFromTo[k].AirlineCode))
                                    {
                                        // AppliedTo_List is split on commas and each entry must
                                        // equal "#id#" exactly, as in "#3#,#7#".
                                        if (!string.IsNullOrEmpty(res.AppliedTo_List) && res.AppliedTo_List.Split(',').Contains("#" + CustomarId + "#"))
                                        {
                                            // Example: AppliedTo_List "#3#,#7#" with CustomarId
                                            // "7" looks for the entry "#7#", which is present, so
                                            // the rule fits.
                                            lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                        else if (string.IsNullOrEmpty(res.AppliedTo_List))
                                        {
                                            // A rule with no customer list fits every customer
                                            // once its other set fields match.
                                            lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(res.AppliedTo_List) && string.IsNullOrEmpty(res.Airline))
                                    {
                                        // Supplier and location alone are enough when the rule
                                        // lists neither airlines nor customers.
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(res.Airline) && res.Airline.Split(',').Contains(lstairresult[i].AirResultFromTo[k].AirlineCode))
                                {
                                    // Supplier and airline fit here, and the customer list is
                                    // checked next, with an empty list fitting everyone.
                                    if (!string.IsNullOrEmpty(res.AppliedTo_List) && res.AppliedTo_List.Split(',').Contains("#" + CustomarId + "#"))
                                    {
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                    else if (string.IsNullOrEmpty(res.AppliedTo_List))
                                    {
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(res.AppliedTo_List) && res.AppliedTo_List.Split(',').Contains("#" + CustomarId + "#"))
                                {
                                    // Supplier and customer fit here, without any airline or
                                    // location test.
                                    lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                                else if (string.IsNullOrEmpty(res.Airline) && string.IsNullOrEmpty(res.AppliedTo_List) && string.IsNullOrEmpty(res.Country) && string.IsNullOrEmpty(res.City) && string.IsNullOrEmpty(res.Airport))
                                {
                                    // A rule that lists only a supplier fits every leg of that
                                    // supplier.
                                    lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                            }
                            else if ((!string.IsNullOrEmpty(res.Country) && res.Country == DestinationCode) || (!string.IsNullOrEmpty(res.City) && res.City.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)) || (!string.IsNullOrEmpty(res.Airport) && res.Airport.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)))
                            {
                                // Location leads here, reached when the supplier test did not
                                // hold. The airline and customer checks below narrow it further.
                                if (!string.IsNullOrEmpty(res.Airline) && res.Airline.Split(',').Contains(lstairresult[i].AirResultFromTo[k].AirlineCode))
                                {
                                    if (!string.IsNullOrEmpty(res.AppliedTo_List) && res.AppliedTo_List.Split(',').Contains("#" + CustomarId + "#"))
                                    {
                                        if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier == lstairresult[i].Supplier)
                                        {
                                            lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                        else if (string.IsNullOrEmpty(res.Supplier))
                                        {
                                            // A location-and-airline rule that names this customer
                                            // and no supplier fits here.
                                            lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(res.AppliedTo_List) && string.IsNullOrEmpty(res.Supplier))
                                    {
                                        // Location and airline fit, and the rule lists neither
                                        // customers nor a supplier.
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(res.AppliedTo_List) && res.AppliedTo_List.Split(',').Contains("#" + CustomarId + "#"))
                                {
                                    if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier == lstairresult[i].Supplier)
                                    {
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                    else if (string.IsNullOrEmpty(res.Supplier))
                                    {
                                        // Location and customer fit, and the rule names no
                                        // supplier.
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier == lstairresult[i].Supplier)
                                {
                                    lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                                else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.Airline) && string.IsNullOrEmpty(res.AppliedTo_List))
                                {
                                    // A rule with only location fields fits any leg landing there.
                                    lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                            }
                            else if (!string.IsNullOrEmpty(res.Airline) && res.Airline.Split(',').Contains(lstairresult[i].AirResultFromTo[k].AirlineCode))
                            {
                                // Airline leads here, reached when neither supplier nor location
                                // led. The customer list is checked next.
                                if (!string.IsNullOrEmpty(res.AppliedTo_List) && res.AppliedTo_List.Split(',').Contains("#" + CustomarId + "#"))
                                {
                                    if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier == lstairresult[i].Supplier)
                                    {
                                        // && binds tighter than ||, so this reads as (Country and
                                        // City both match) or Airport matches. Example: a matching
                                        // airport alone satisfies it even when the country
                                        // differs.
                                        if ((!string.IsNullOrEmpty(res.Country) && res.Country == DestinationCode) && (!string.IsNullOrEmpty(res.City) && res.City.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)) || (!string.IsNullOrEmpty(res.Airport) && res.Airport.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)))
                                        {
                                            lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                        else if (string.IsNullOrEmpty(res.Country) && (string.IsNullOrEmpty(res.City) || string.IsNullOrEmpty(res.Airport)))
                                        {
                                            // Example: a rule with no Country and a City but no
                                            // Airport passes this test, because the parentheses
                                            // need only one of City or Airport to be empty.
                                            lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.Country) && (string.IsNullOrEmpty(res.City) || string.IsNullOrEmpty(res.Airport)))
                                    {
                                        // Airline and customer fit, and the rule has no supplier
                                        // and no country.
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier == lstairresult[i].Supplier)
                                {
                                    if ((!string.IsNullOrEmpty(res.Country) && res.Country == DestinationCode) && (!string.IsNullOrEmpty(res.City) && res.City.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)) || (!string.IsNullOrEmpty(res.Airport) && res.Airport.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)))
                                    {
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                    else if (string.IsNullOrEmpty(res.Country) && (string.IsNullOrEmpty(res.City) || string.IsNullOrEmpty(res.Airport)))
                                    {
                                        // Airline and supplier fit, with the same loose
                                        // empty-location test as above.
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if ((!string.IsNullOrEmpty(res.Country) && res.Country == DestinationCode) || (!string.IsNullOrEmpty(res.City) && res.City.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)) || (!string.IsNullOrEmpty(res.Airport) && res.Airport.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)))
                                {
                                    lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                                else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.AppliedTo_List) && string.IsNullOrEmpty(res.Country) && string.IsNullOrEmpty(res.City) && string.IsNullOrEmpty(res.Airport))
                                {
                                    // A rule with only an airline fits any leg flown by that
                                    // airline.
                                    lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                            }
                            else if (!string.IsNullOrEmpty(res.AppliedTo_List) && res.AppliedTo_List.Split(',').Contains("#" + CustomarId + "#"))
                            {
                                // The customer list leads here, reached only when no earlier
                                // branch's leading test held.
                                if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier == lstairresult[i].Supplier)
                                {
                                    if ((!string.IsNullOrEmpty(res.Country) && res.Country == DestinationCode) && (!string.IsNullOrEmpty(res.City) && res.City.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)) || (!string.IsNullOrEmpty(res.Airport) && res.Airport.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)))
                                    {
                                        // On top of customer, supplier and location, a listed
                                        // airline must include the leg's code.
                                        if (!string.IsNullOrEmpty(res.Airline) && res.Airline.Split(',').Contains(lstairresult[i].AirResultFromTo[k].AirlineCode))
                                        {
                                            lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                        else if (string.IsNullOrEmpty(res.Airline))
                                        {
                                            lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.Airline))
                                    {
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if ((!string.IsNullOrEmpty(res.Country) && res.Country == DestinationCode) || (!string.IsNullOrEmpty(res.City) && res.City.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)) || (!string.IsNullOrEmpty(res.Airport) && res.Airport.Split(',').Contains(lstairresult[i].AirResultFromTo[k].ArrivalLocation)))
                                {
                                    if (!string.IsNullOrEmpty(res.Airline) && res.Airline.Split(',').Contains(lstairresult[i].AirResultFromTo[k].AirlineCode))
                                    {
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                    else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.Airline))
                                    {
                                        lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(res.Airline) && res.Airline.Split(',').Contains(lstairresult[i].AirResultFromTo[k].AirlineCode))
                                {
                                    // Customer and airline fit, after the location test above has
                                    // failed.
                                    lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                                else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.Airline) && string.IsNullOrEmpty(res.Country) && string.IsNullOrEmpty(res.City) && string.IsNullOrEmpty(res.Airport))
                                {
                                    // A rule with only a customer list fits every leg for the
                                    // customers it names.
                                    lstairresult[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                            }
                        }
                    }
                }

                // The tagged flight list replaces the session copy.
                SessionHelper.SetObjectAsJson(En_Session.lstairresultresult.ToString(), lstairresult);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Hotel rules are read in ascending Priority and applied to the search results held in
        /// session.
        /// </summary>
        public static void HotelPreferenceNumber(string CustomarId)
        {
            // Loads all Hotel rules in ascending Priority, inactive ones included, so the
            // highest-priority fitting rule wins for each hotel.
            List<Prefered> LstPreferedHotel = FetchByHotelRule();
            // Read before the try, so any exception raised by this read is not caught below.
            List<TalviNex.Hotel.Hotel_Search_Result> hotelsearchsession = SessionHelper.GetObjectFromJson<List<TalviNex.Hotel.Hotel_Search_Result>>(En_Session.Hotel_Search_Result_Session.ToString());

            try
            {
                // Each hotel takes the number of the first rule that fits and then moves on, since
                // the break leaves only the rule loop.
                for (int i = 0; i < hotelsearchsession.Count; i++)
                {
                    foreach (Prefered res in LstPreferedHotel)
                    {
                        // The supplier must equal ServiceType exactly, including case, unlike the
                        // procedure-based hotel matcher.
                        if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier == hotelsearchsession[i].ServiceType)
                        {
                            // Country must equal and the city code must be one of the rule's comma
                            // list; both must be set for this branch.
                            if (!string.IsNullOrEmpty(res.Country) && res.Country == hotelsearchsession[i].HotelCountryCode && !string.IsNullOrEmpty(res.City) && res.City.Split(',').Contains(hotelsearchsession[i].HotelCityCode))
                            {
                                // Here the rule's chain string must contain the result's chain
                                // code, the reverse of the direction used in
                                // CheckHotelPreferenceNumber.
                                if (!string.IsNullOrEmpty(res.HotelChain) && hotelsearchsession[i].HotelChainCode != null && res.HotelChain.Contains(hotelsearchsession[i].HotelChainCode))
                                {
                                    // The rule's hotel name must contain the result's full name,
                                    // case-sensitively.
                                    if (!string.IsNullOrEmpty(res.HotelName) && res.HotelName.Contains(hotelsearchsession[i].HotelName))
                                    {
                                        // Example: AppliedTo_List "#12#" with CustomarId "1" looks
                                        // for "#1#", which is not an entry, so the rule is skipped
                                        // for that customer.
                                        if (!string.IsNullOrEmpty(res.AppliedTo_List) && res.AppliedTo_List.Split(',').Contains("#" + CustomarId + "#"))
                                        {
                                            hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                        else if (string.IsNullOrEmpty(res.AppliedTo_List))
                                        {
                                            hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(res.HotelName) && string.IsNullOrEmpty(res.AppliedTo_List))
                                    {
                                        // Chain and location fit, and the rule names no hotel and
                                        // no customers.
                                        hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if (string.IsNullOrEmpty(res.HotelChain) && string.IsNullOrEmpty(res.HotelName) && string.IsNullOrEmpty(res.AppliedTo_List))
                                {
                                    // Supplier and location are enough when the rule lists no
                                    // chain, name or customers.
                                    hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                            }
                            else if (string.IsNullOrEmpty(res.Country) && string.IsNullOrEmpty(res.City) && string.IsNullOrEmpty(res.HotelChain) && string.IsNullOrEmpty(res.HotelName) && string.IsNullOrEmpty(res.AppliedTo_List))
                            {
                                // A supplier-only rule tags every hotel of that service type.
                                hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                break;
                            }

                        }
                        else if (!string.IsNullOrEmpty(res.Country) && res.Country == hotelsearchsession[i].HotelCountryCode && !string.IsNullOrEmpty(res.City) && res.City.Split(',').Contains(hotelsearchsession[i].HotelCityCode))
                        {
                            // Location leads here, reached when the supplier is empty or differs.
                            // An empty HotelChainCode counts as contained in any non-empty rule
                            // chain text.
                            if (!string.IsNullOrEmpty(res.HotelChain) && hotelsearchsession[i].HotelChainCode != null && res.HotelChain.Contains(hotelsearchsession[i].HotelChainCode))
                            {
                                if (!string.IsNullOrEmpty(res.HotelName) && res.HotelName.Contains(hotelsearchsession[i].HotelName))
                                {
                                    if (!string.IsNullOrEmpty(res.AppliedTo_List) && res.AppliedTo_List.Split(',').Contains("#" + CustomarId + "#"))
                                    {
                                        if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier == hotelsearchsession[i].ServiceType)
                                        {
                                            hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                        else if (string.IsNullOrEmpty(res.Supplier))
                                        {
                                            hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.AppliedTo_List))
                                    {
                                        hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if (string.IsNullOrEmpty(res.HotelName) && string.IsNullOrEmpty(res.AppliedTo_List) && string.IsNullOrEmpty(res.Supplier))
                                {
                                    // Location and chain fit, and the rule names no hotel,
                                    // customers or supplier.
                                    hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                            }
                            else if (string.IsNullOrEmpty(res.HotelChain) && string.IsNullOrEmpty(res.HotelName) && string.IsNullOrEmpty(res.AppliedTo_List) && string.IsNullOrEmpty(res.Supplier))
                            {
                                // A rule with only a country and a city fits every hotel in that
                                // city.
                                hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                break;
                            }
                        }
                        else if (!string.IsNullOrEmpty(res.HotelChain) && hotelsearchsession[i].HotelChainCode != null && res.HotelChain.Contains(hotelsearchsession[i].HotelChainCode))
                        {
                            // Chain leads here, reached when neither supplier nor location led.
                            if (!string.IsNullOrEmpty(res.HotelName) && res.HotelName.Contains(hotelsearchsession[i].HotelName))
                            {
                                if (!string.IsNullOrEmpty(res.AppliedTo_List) && res.AppliedTo_List.Split(',').Contains("#" + CustomarId + "#"))
                                {
                                    if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier == hotelsearchsession[i].ServiceType)
                                    {
                                        if (!string.IsNullOrEmpty(res.Country) && res.Country == hotelsearchsession[i].HotelCountryCode && !string.IsNullOrEmpty(res.City) && res.City.Split(',').Contains(hotelsearchsession[i].HotelCityCode))
                                        {
                                            hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                        else if (string.IsNullOrEmpty(res.Country) && string.IsNullOrEmpty(res.City))
                                        {
                                            hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.Country) && string.IsNullOrEmpty(res.City))
                                    {
                                        hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if (string.IsNullOrEmpty(res.AppliedTo_List) && string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.Country) && string.IsNullOrEmpty(res.City))
                                {
                                    hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                            }
                            else if (string.IsNullOrEmpty(res.HotelName) && string.IsNullOrEmpty(res.AppliedTo_List) && string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.Country) && string.IsNullOrEmpty(res.City))
                            {
                                // A chain-only rule tags any hotel whose chain code appears inside
                                // the rule's chain text.
                                hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                break;
                            }
                        }
                        else if (!string.IsNullOrEmpty(res.HotelName) && hotelsearchsession[i].HotelName.Contains(res.HotelName))
                        {
                            // In this name-led branch the result's name must contain the rule's
                            // name, case-sensitively. Rule "Marina" fits "Marina View Hotel" but
                            // not "marina view hotel".
                            if (!string.IsNullOrEmpty(res.AppliedTo_List) && res.AppliedTo_List.Split(',').Contains("#" + CustomarId + "#"))
                            {
                                if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier == hotelsearchsession[i].ServiceType)
                                {
                                    if (!string.IsNullOrEmpty(res.Country) && res.Country == hotelsearchsession[i].HotelCountryCode && !string.IsNullOrEmpty(res.City) && res.City.Split(',').Contains(hotelsearchsession[i].HotelCityCode))
                                    {
                                        if (!string.IsNullOrEmpty(res.HotelChain) && hotelsearchsession[i].HotelChainCode != null && res.HotelChain.Contains(hotelsearchsession[i].HotelChainCode))
                                        {
                                            hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                        else if (string.IsNullOrEmpty(res.HotelChain))
                                        {
                                            hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(res.Country) && string.IsNullOrEmpty(res.City) && string.IsNullOrEmpty(res.HotelChain))
                                    {
                                        hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.Country) && string.IsNullOrEmpty(res.City) && string.IsNullOrEmpty(res.HotelChain))
                                {
                                    hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                            }
                            else if (string.IsNullOrEmpty(res.AppliedTo_List) && string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.Country) && string.IsNullOrEmpty(res.City) && string.IsNullOrEmpty(res.HotelChain))
                            {
                                // A name-only rule tags any hotel whose name contains it.
                                hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                break;
                            }
                        }

                        else if (!string.IsNullOrEmpty(res.AppliedTo_List) && res.AppliedTo_List.Split(',').Contains("#" + CustomarId + "#"))
                        {
                            // The customer list leads last, reached only when no other field led.
                            if (!string.IsNullOrEmpty(res.Supplier) && res.Supplier == hotelsearchsession[i].ServiceType)
                            {
                                if (!string.IsNullOrEmpty(res.Country) && res.Country == hotelsearchsession[i].HotelCountryCode && !string.IsNullOrEmpty(res.City) && res.City.Split(',').Contains(hotelsearchsession[i].HotelCityCode))
                                {
                                    if (!string.IsNullOrEmpty(res.HotelChain) && hotelsearchsession[i].HotelChainCode != null && res.HotelChain.Contains(hotelsearchsession[i].HotelChainCode))
                                    {
                                        if (!string.IsNullOrEmpty(res.HotelName) && res.HotelName.Contains(hotelsearchsession[i].HotelName))
                                        {
                                            hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                        else if (string.IsNullOrEmpty(res.HotelName))
                                        {
                                            hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                            break;
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(res.HotelChain) && string.IsNullOrEmpty(res.HotelName))
                                    {
                                        hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                        break;
                                    }
                                }
                                else if (string.IsNullOrEmpty(res.Country) && string.IsNullOrEmpty(res.City) && string.IsNullOrEmpty(res.HotelChain) && string.IsNullOrEmpty(res.HotelName))
                                {
                                    hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                    break;
                                }
                            }
                            else if (string.IsNullOrEmpty(res.Supplier) && string.IsNullOrEmpty(res.Country) && string.IsNullOrEmpty(res.City) && string.IsNullOrEmpty(res.HotelChain) && string.IsNullOrEmpty(res.HotelName))
                            {
                                // A rule naming only customers tags every hotel for those
                                // customers.
                                hotelsearchsession[i].PreferedNo = res.PreferenceNumber.Value;
                                break;
                            }
                        }
                    }
                }

                // The whole list replaces the session copy, tagged or not. An exception above
                // skips this write.
                SessionHelper.SetObjectAsJson(En_Session.Hotel_Search_Result_Session.ToString(), hotelsearchsession);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The command runs immediately against the Prefered table, and SaveChanges has nothing
        /// pending from it. A missing id updates no rows.
        /// </summary>
        public static void ChangePreferdActivation(bool Status, int PreferedId)
        {
            using (STPEntities context = new STPEntities())
            {
                // true sets IsActive to 1 and false sets it to 0; the rest of the command text is
                // the same in both branches.
                if (Status)
                {
                    // The id is written into the SQL text in quotes, so id 42 gives "where
                    // PreferedId='42'".
                    context.ExecuteStoreCommand("update dbo.Prefered set IsActive=1 where PreferedId='" + PreferedId + "'");
                }
                else
                {
                    context.ExecuteStoreCommand("update dbo.Prefered set IsActive=0 where PreferedId='" + PreferedId + "'");
                }
                context.SaveChanges();
            }
        }
    }
}
