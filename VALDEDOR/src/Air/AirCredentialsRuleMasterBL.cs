/*
 * Stores and reads CredentialsRuleMaster rows, each holding a comma-separated MultiSupplier value,
 * an applied-to type and list, a source and destination, and sale and travel date windows. Each
 * CRUD method opens its own STPEntities context, so no state is kept between calls. FetchGridData
 * filters and pages rules for a grid and returns them as JSON with supplier and client names
 * resolved. getMultiSupplierCredential takes the subagency or corporate id from session, reduces
 * the search to an origin_destination string, asks a stored procedure for matching rules and
 * writes activated and excluded supplier ids onto the AirSearch. LoadSupplierCredential separately
 * gathers each activated supplier with its key/value credential settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using VALDEDOR;
using VALDEDOR.Users;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using VALDEDOR.MultiSupplier;
using Microsoft.EntityFrameworkCore;
using STPSessionHelper;
using System.Data.SqlTypes;
using TalviNex.SabreWebservices;

namespace VALDEDOR.Air
{
    public class AirCredentialsRuleMasterBL
    {
        /// <summary>
        /// Returns null when no rule has this id; SingleOrDefault throws if more than one row
        /// matches.
        /// </summary>
        public static CredentialsRuleMaster FetchCredentialsRuleMasterById(int id)
        {
            using (STPEntities dc = new STPEntities())
            {
                CredentialsRuleMaster routings = (from f in dc.CredentialsRuleMaster

                                                  where f.Id == id
                                                  select f).SingleOrDefault<CredentialsRuleMaster>();

                return routings;

            }
        }
        public static JsonResult FetchGridData(GridSettings grid, string AppliedTo,string CustomerId)
        {

            using (STPEntities dc = new STPEntities())
            {
                // Projects only the columns the grid and its filters need, so later Where calls
                // run against the anonymous type.
                var q = from c in dc.CredentialsRuleMaster
                        select new
                        {
                           Id = c.Id,
                           AppliedTo_Type = c.AppliedTo_Type,
                           MultiSupplier = c.MultiSupplier,
                           IsActive = c.IsActive,
                           Source = c.Source,
                           Destination = c.Destination,
                           SaleDateFrom = c.SaleDateFrom,
                           SaleDateTo = c.SaleDateTo,
                           TravelDateFrom = c.TravelDateFrom,
                           TravelDateTo = c.TravelDateTo,
                           AppliedTo_List = c.AppliedTo_List
                        };

                if (!string.IsNullOrEmpty(AppliedTo))
                {
                    // With an AppliedTo value, rows of that type plus "General" rows are kept; for
                    // example AppliedTo "Agency" keeps Agency and General rules.
                    q = q.Where(d => d.AppliedTo_Type == AppliedTo || d.AppliedTo_Type == "General");
                    if (!string.IsNullOrEmpty(CustomerId))
                    {
                        // When a CustomerId is also given and AppliedTo is Corporate or SubAgency,
                        // this second filter narrows the earlier one to General rules only.
                        if (AppliedTo == "Corporate" || AppliedTo == "SubAgency")
                        {
                            q = q.Where(d => d.AppliedTo_Type == "General");
                        }

                    }
                }

                int rowsCount;
                // rowsCount comes back as the total row count used for paging, while agents holds
                // only the rows handed back by GridCommonSettings.
                var agents = LinqExtensions.GridCommonSettings(q, grid, out rowsCount);


                return new JsonResult(

                                    new
                                    {
                                        pageCount = (int)Math.Ceiling((double)rowsCount / (double)grid.PageSize),
                                        pageIndex = grid.PageIndex,
                                        totalRecordsCount = rowsCount,

                                        users = agents.Select(host => new
                                        {
                                            Id = host.Id,
                                            MultiSupplier = MultiSupplierBL.MultiSupplierMastersString((host.MultiSupplier)),
                                            AppliedTo_Type = host.AppliedTo_Type,
                                            AppliedTo = UsersBL.FetchClientNameForGrid(host.AppliedTo_Type, host.AppliedTo_List),
                                            Source =host.Source,
                                            Destination = host.Destination,
                                            IsActive = host.IsActive,

                                        }).ToArray()
                                    });

               

            }
        }

        public static void Insert(CredentialsRuleMaster obj)
        {
            using (STPEntities dc = new STPEntities())
            {
                // Both stamps use local DateTime.Now, and the caller's object is added as given,
                // so any Id or other values it carries go straight to the context.
                obj.CreatedOn = DateTime.Now;
                obj.ModifiedOn = DateTime.Now;
                dc.CredentialsRuleMaster.Add(obj);
                dc.SaveChanges();
            }
        }
        /// <summary>
        /// Copies only the listed fields onto the stored row, so CreatedOn and any unlisted column
        /// keep their stored values; an unknown Id returns without saving.
        /// </summary>
        public static void Update(CredentialsRuleMaster incoming)
        {
            using (STPEntities dc = new STPEntities())
            {
                var original = (from x in dc.CredentialsRuleMaster

                                where x.Id == incoming.Id
                                select x).SingleOrDefault();

                if (original == null)
                {
                    return;
                }

                dc.CredentialsRuleMaster.Attach(original);

                original.IsActive = incoming.IsActive;
                original.IsExclusive = incoming.IsExclusive;
                original.AppliedTo_List = incoming.AppliedTo_List;
                original.AppliedTo_Type = incoming.AppliedTo_Type;
                original.TravelDateFrom = incoming.TravelDateFrom;
                original.TravelDateTo = incoming.TravelDateTo;
                original.SaleDateFrom = incoming.SaleDateFrom;
                original.SaleDateTo = incoming.SaleDateTo;
                original.Source = incoming.Source;
                original.Destination = incoming.Destination;
                original.MultiSupplier = incoming.MultiSupplier;
                original.CustomerGroupID = incoming.CustomerGroupID;
                original.TripTypeRuleId_List = incoming.TripTypeRuleId_List;
                // ModifiedOn is stamped with DateTime.UtcNow here, as in ChangeActivation.
                original.ModifiedOn = DateTime.UtcNow;
                dc.SaveChanges();
            }
        }
        /// <summary>
        /// Sets only IsActive and ModifiedOn; an unknown id returns without saving.
        /// </summary>
        public static void ChangeActivation(bool status, int id)
        {
            using (STPEntities dc = new STPEntities())
            {

                var original = (from dcs in dc.CredentialsRuleMaster
                                where dcs.Id == id
                                select dcs).SingleOrDefault<CredentialsRuleMaster>();

                if (original == null)
                {
                    return;
                }

                original.IsActive = status;
                original.ModifiedOn = DateTime.UtcNow;
                dc.SaveChanges();


            }
        }
        /// <summary>
        /// Does nothing when no row has this id; FirstOrDefault means duplicate ids never throw
        /// here.
        /// </summary>
        public static void Delete(int id)
        {
            using (STPEntities dc = new STPEntities())
            {
                var original = (from x in dc.CredentialsRuleMaster

                                where x.Id == id
                                select x).FirstOrDefault<CredentialsRuleMaster>();


                if (original != null)
                {
                    dc.CredentialsRuleMaster.Remove(original);
                    dc.SaveChanges();
                }
            }
        }

        
        #region  GetMultiCredentails for Search

        /// <summary>
        /// Takes the search by ref and always sets ActivatedMultiSupplierId on it, even to an empty
        /// list, after any failure inside the try.
        /// </summary>
        public static void getMultiSupplierCredential(ref AirSearch objAirSearch)
        {
            List<string> activatedMultiSUpplierId = new List<string>();
            List<string> excludedMultiSuppliers = new List<string>();
            try
            {
                using (STPEntities dbContext = new STPEntities())
                {
                    string appliedType = "";
                    int appliedId = 0;
                    string location = "";
                    List<string> segments = new List<string>();
                    DateTime? date_of_submission = null;
                    DateTime? departureOn = null;
                    // SubAgencyId is checked first, so it wins when both session ids are present;
                    // with neither, appliedType stays "" and appliedId stays 0. A non-numeric
                    // session value makes Convert.ToInt32 throw, which the outer catch absorbs.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
                    {
                        appliedType = "Subagency";
                        appliedId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()));
                    }
                    else if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null)
                    {
                        appliedType = "Corporate";
                        appliedId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()));
                    }

                    if (objAirSearch != null &&  objAirSearch.FareLocations != null)
                    {
                        // Only the first fare location's DepartureOn is passed on; departureOn
                        // stays null when there are no locations or the first has no date.
                        if (objAirSearch.FareLocations.FirstOrDefault()?.DepartureOn !=null)
                        {
                            departureOn = objAirSearch.FareLocations.FirstOrDefault().DepartureOn;
                        }
                    }

                    date_of_submission = DateTime.Now;
                    foreach (var objSearch in objAirSearch.FareLocations)
                    {
                        // Multi-city segments are built only from locations with both ends set, so
                        // a location missing either end is left out of the joined string.
                        if (objAirSearch.FlightType == En_FlightType.MultiCity.ToString() && objSearch.DepartureLocation != null && objSearch.ArrivalLocation != null)
                        {

                            // Takes the three characters after the first "(", e.g. "Paris (CDG)"
                            // to "London (LHR)" gives "CDG_LHR"; without "(", IndexOf gives -1 and
                            // the first three characters are taken.
                            segments.Add(objSearch.DepartureLocation.Substring(objSearch.DepartureLocation.IndexOf("(") + 1, 3) + "_" + objSearch.ArrivalLocation.Substring(objSearch.ArrivalLocation.IndexOf("(") + 1, 3));
                      }
                    }
                    if (objAirSearch.FlightType == En_FlightType.MultiCity.ToString())
                    {
                        // Multi-city segments are joined with ";", e.g. "CDG_LHR;LHR_JFK".
                        location = String.Join(";", segments);
                    }
                    else if (objAirSearch.FlightType == En_FlightType.MultiCity.ToString())
                    {
                        location = String.Join(";", segments);
                    }
                    else
                    {

                        // Every other flight type uses only the first fare location, in the same
                        // code format as a single segment.
                        location = (objAirSearch.FareLocations[0].DepartureLocation.Substring(objAirSearch.FareLocations[0].DepartureLocation.IndexOf("(") + 1, 3) + "_" + objAirSearch.FareLocations[0].ArrivalLocation.Substring(objAirSearch.FareLocations[0].ArrivalLocation.IndexOf("(") + 1, 3));
                    
                    }
                    // Result blocks until the stored procedure completes, and the rows it returns
                    // are listed in memory.
                    var list = dbContext.Procedures.Usp_GetAppliedMultiCredentialsAsync((appliedType), appliedId, location, objAirSearch.FlightType, date_of_submission, departureOn).Result.ToList();
                    foreach (var item in list)
                    {
                        
                        if(!string.IsNullOrEmpty(item.MultiSupplier))
                        { 
                        // Each rule's MultiSupplier value is split on commas and every "#"
                        // removed, so "#3#,#7#" yields "3" and "7".
                        foreach (var items in item.MultiSupplier.Split(',').ToArray())
                        {

                            // Ids from exclusive rules go into both lists, so an excluded id also
                            // appears among the activated ids.
                            if (item.IsExclusive == true)
                            {
                                excludedMultiSuppliers.Add(items.Replace("#", ""));
                            }
                            activatedMultiSUpplierId.Add(items.Replace("#", ""));

                        }
                       }
                    }
                    dbContext.Dispose();
                }



            }
            catch (Exception)
            {


            }
            objAirSearch.ActivatedMultiSupplierId = activatedMultiSUpplierId;
            // ExcludedMultiSupplierId and IsExcludedMultiSupplier are set only when something was
            // excluded; otherwise whatever the AirSearch already held is left as is.
            if (excludedMultiSuppliers.Count() > 0)
            {
                objAirSearch.ExcludedMultiSupplierId = excludedMultiSuppliers;
                objAirSearch.IsExcludedMultiSupplier = true;
            }

        }

        public static List<MultiSupplierInfo> LoadSupplierCredential()
        {

            try
            {
                // A null BackOfficeId becomes 0 through GetValueOrDefault.
                List<MultiSupplierInfo> multiSuppliers = MultiSupplierBL.ActivatedMultiSupplierMasters().Select(s => new MultiSupplierInfo
                {
                    Id = s.id,
                    OriginalSupplier = s.OriginalSupplier,
                    DisplaySupplierName=s.DisplaySupplierName,
                    BackOfficeId = s.BackOfficeId.GetValueOrDefault(),
                    BackofficeType=s.BackofficeType
                }).ToList();

                foreach (var item in multiSuppliers)
                {
                    var multiSupplierCredentialList = MultiSupplierCredential.MultiSupplierCredentialBL.FetchByMultiSupplierId(item.Id);
                    // Credential rows become a KeyName to KeyValue dictionary; a repeated KeyName
                    // makes ToDictionary throw, which falls to the catch below.
                    item.ConfigSetting = multiSupplierCredentialList.ToDictionary(s => s.KeyName, s => s.KeyValue);
                }


                return multiSuppliers;

            }
            catch (Exception)
            {

            }
            // Reached only after an exception, so callers get an empty list rather than a partly
            // filled one.
            return new List<MultiSupplierInfo>();
        }

        #endregion
    }
}
