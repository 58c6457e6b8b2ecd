/*
 * Static methods read and write visa-type master rows, each database call opening its own
 * STPEntities context in a using block and disposing it before returning. The lookups used by
 * booking screens start from FetchActiveVisa or FetchActiveIsInternalFalseVisa, which choose rows
 * by the current session's user group, corporate ID or sub-agency ID. They then narrow by
 * destination country, nationality, duration and supplier kind, and return JsonResult lists with a
 * description in the requested language. When configured, each description ends with " - currency
 * price", and FetchPriceToVisaType later parses that trailing price back out of the text. Insert
 * and Update stamp audit fields from the current HTTP user and client IP before saving.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Visa;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;

namespace VALDEDOR.Visa
{
    /// <summary>
    /// Holds no fields, so a call's result depends only on its arguments, the database,
    /// configuration values read through Shared and the current HTTP session.
    /// </summary>
    public static class VisaTypeMasterBL
    {
        /// <summary>
        /// Null filter arguments become 0 through GetValueOrDefault, and an empty supplier type is
        /// passed to the stored procedure as null so that filter is not applied.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, int? NationalityGroupID = 0, int? pVisaGroupType = 0, string pSupplierType = null)
        {
            using (var context = new STPEntities())
            {
                int total;
                // Result blocks until the procedure finishes; the rows are wrapped as IQueryable
                // so GridCommonSettings can apply the grid's paging settings, and the count it
                // sets in total is used below as the full record count.
                var list = context
                                                        .Procedures.sp_GetVisaTypeDetailsAsync(NationalityGroupID.GetValueOrDefault(), pVisaGroupType.GetValueOrDefault(), string.IsNullOrEmpty(pSupplierType) ? null : pSupplierType).Result
                    .AsQueryable().GridCommonSettings(grid, out total);

                // The page count rounds up, e.g. 45 records with PageSize 20 gives 45/20 = 2.25,
                // so total is 3. Each row's cell array is positional, so its twelve values must
                // stay in the same order as the grid's columns.
                var packages = new
                {
                    total = (int)Math.Ceiling(((double)total / (double)grid.PageSize)),
                    page = grid.PageIndex,
                    records = total,
                    rows = list
                                 .Select(host => new
                                 {
                                     id = host.VisaTypeId,
                                     cell = new object[] { host.VisaTypeId,
                                          host.VisaType,
                                          host.VisaCode,
                                          host.MaxDays,
                                          host.AdultCost,
                                          host.ChildCost,
                                          host.Visa_Child_Upper_Age,
                                          host.Active,
                                          host.IsInternalType,
                                          host.Duration,
                                          host.EntryType,
                                          host.VisaGroupTypeName
                                     }
                                 })
                    .ToArray()
                };

                return new JsonResult(packages);
            }
        }

        /// <summary>
        /// SingleOrDefault returns null when no row has the ID and throws if more than one does.
        /// The entity comes back after its context is disposed, so Update and Delete must attach it
        /// to a new context before saving.
        /// </summary>
        public static VisaTypeMaster FetchById(int VisaTypeId)
        {
            using (var context = new STPEntities())
            {
                return context.VisaTypeMaster
                       .Where(c => c.VisaTypeId == VisaTypeId)
                       .SingleOrDefault();
            }
        }

        /// <summary>
        /// Loads every row, active or not, with no session filtering.
        /// </summary>
        public static List<VisaTypeMaster> FetchAll()
        {
            using (var context = new STPEntities())
            {
                return context.VisaTypeMaster
               .ToList();
            }
        }
        /// <summary>
        /// Returns null when no row has the code; if several rows share it, the one returned is
        /// whichever the unordered query yields first.
        /// </summary>
        public static VisaTypeMaster FetchVisaTypeMasterbyWSVisaCode(string WSVisaCode)
        {
            using (var context = new STPEntities())
            {
                return context.VisaTypeMaster
               .Where(v => v.WSVisaCode == WSVisaCode).FirstOrDefault();
            }
        }
        /// <summary>
        /// Audit fields are set before the context opens, so an HTTP context with a current user
        /// must exist or the call fails before anything is saved.
        /// </summary>
        public static void Insert(VisaTypeMaster obj_VisaTypeMaster)
        {
            try
            {
                obj_VisaTypeMaster.CreatedOn = DateTime.Now;
                obj_VisaTypeMaster.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                obj_VisaTypeMaster.CreatedIPAddress = Utility.GetClientIPAddress();
                using (var context = new STPEntities())
                {

                    context.VisaTypeMaster.Add(obj_VisaTypeMaster);
                    context.SaveChanges();

                }
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception carrying only the original message; the
                // original exception type and stack trace are not attached to it.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Loads the stored row, copies the editable fields from the incoming object onto it and
        /// saves it, so the incoming object itself is never attached. An ID with no row makes
        /// FetchById return null, and Attach then throws.
        /// </summary>
        public static void Update(MELTAFEN.Models.VisaTypeMaster objVisaTypeMaster)
        {
            using (var context = new STPEntities())
            {
                MELTAFEN.Models.VisaTypeMaster objVisaType = FetchById(objVisaTypeMaster.VisaTypeId);

                // The row was loaded by FetchById in a different context, so it must be attached
                // here before this context can track and save it.
                context.VisaTypeMaster.Attach(objVisaType);

                // Columns not assigned below, such as VisaCode and the Created audit fields, keep
                // the values read from the database, so an edit screen cannot change them through
                // this method.
                objVisaType.VisaTypeId = objVisaTypeMaster.VisaTypeId;
                objVisaType.VisaType = objVisaTypeMaster.VisaType;
                objVisaType.Description = objVisaTypeMaster.Description;
                objVisaType.Nationality = objVisaTypeMaster.Nationality;
                objVisaType.Description_Arabic = objVisaTypeMaster.Description_Arabic;
                objVisaType.Description_Chinese = objVisaTypeMaster.Description_Chinese;
                objVisaType.Country = objVisaTypeMaster.Country;
                objVisaType.MaxDays = objVisaTypeMaster.MaxDays;
                objVisaType.MaxValidityDays = objVisaTypeMaster.MaxValidityDays;
                objVisaType.AdultCost = objVisaTypeMaster.AdultCost;
                objVisaType.ChildCost = objVisaTypeMaster.ChildCost;
                objVisaType.Visa_Child_Upper_Age = objVisaTypeMaster.Visa_Child_Upper_Age;
                objVisaType.Corporate = objVisaTypeMaster.Corporate;
                objVisaType.Subagency = objVisaTypeMaster.Subagency;
                objVisaType.IsVisible_B2C = objVisaTypeMaster.IsVisible_B2C;
                objVisaType.Active = objVisaTypeMaster.Active;
                objVisaType.Purpose = objVisaTypeMaster.Purpose;
                objVisaType.Duration = objVisaTypeMaster.Duration;
                objVisaType.EntryType = objVisaTypeMaster.EntryType;
                objVisaType.WSVisaCode = objVisaTypeMaster.WSVisaCode;
                objVisaType.OutVATUrgentFee = objVisaTypeMaster.OutVATUrgentFee;
                objVisaType.UrgentFee = objVisaTypeMaster.UrgentFee;
                objVisaType.OutVATFee = objVisaTypeMaster.OutVATFee;
                objVisaType.VisaFee = objVisaTypeMaster.VisaFee;
                objVisaType.VisaFeeId = objVisaTypeMaster.VisaFeeId;
                objVisaType.Supplier = objVisaTypeMaster.Supplier;

                // The Modified audit fields describe this save: local server time, the signed-in
                // user's name and the client IP.
                objVisaType.ModifiedOn = DateTime.Now;
                objVisaType.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                objVisaType.ModifiedIPAddress = Utility.GetClientIPAddress();
                objVisaType.VisaGroupType = objVisaTypeMaster.VisaGroupType;
                objVisaType.IsInternalType = objVisaTypeMaster.IsInternalType;
                objVisaType.IsGuarantorChangeRestricted = objVisaTypeMaster.IsGuarantorChangeRestricted;
                objVisaType.InsuranceAmt = objVisaTypeMaster.InsuranceAmt;
                objVisaType.InsurancePlanCode = objVisaTypeMaster.InsurancePlanCode;
                objVisaType.IsA2AVisaType = objVisaTypeMaster.IsA2AVisaType;
                objVisaType.IsAutoassignVisRate = objVisaTypeMaster.IsAutoassignVisRate;
                objVisaType.MaxDiscountAmount = objVisaTypeMaster.MaxDiscountAmount;
                objVisaType.IsFamilyGroupVisa = objVisaTypeMaster.IsFamilyGroupVisa;
                // An empty or missing selection stores null; FetchActiveIsInternalFalseVisa with a
                // destination rejects any visa type whose NationalityGroup is null or empty.
                if (objVisaTypeMaster.NationalityGroup != null && objVisaTypeMaster.NationalityGroup.Count() > 0)
                {
                    objVisaType.NationalityGroup = String.Join(",", objVisaTypeMaster.NationalityGroup);
                }
                else
                {
                    objVisaType.NationalityGroup = null;
                }

                // Update marks every property as modified, so all columns are written, including
                // the ones that were not copied and still hold their stored values.
                context.VisaTypeMaster.Update(objVisaType);
                context.SaveChanges();
            }
        }
        /// deletes the records from Data base for the respective key
        public static void Delete(int VisaTypeId)
        {
            // An ID with no row is ignored without error. The entity was loaded in FetchById's own
            // context, so it must be attached to this context before Remove can delete it.
            VisaTypeMaster objVisaType = FetchById(VisaTypeId);
            if (objVisaType != null)
            {
                objVisaType.ModifiedOn = DateTime.Now;
                objVisaType.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                objVisaType.ModifiedIPAddress = Utility.GetClientIPAddress();
                using (var context = new STPEntities())
                {
                    context.VisaTypeMaster.Attach(objVisaType);
                    context.VisaTypeMaster.Remove(objVisaType);
                    context.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Sets Active with a direct SQL statement instead of loading the entity, so the Modified
        /// audit fields are not touched and an ID with no row updates nothing without raising an
        /// error.
        /// </summary>
        public static void ChangeVisaTypeActivationStatus(bool Status, int VisaTypeId)
        {

            using (var context = new STPEntities())
            {
                // The true and false branches differ only in the value written to Active, 1 or 0.
                if (Status == true)
                {
                    context.ExecuteStoreCommand("update dbo.VisaTypeMaster set Active=1 where VisaTypeId='" + VisaTypeId + "'");
                }
                else
                {
                    context.ExecuteStoreCommand("update dbo.VisaTypeMaster set Active=0 where VisaTypeId='" + VisaTypeId + "'");
                }

                context.SaveChanges();
            }
        }
        /// <summary>
        /// To fetch active agency visa details
        /// </summary>
        /// <returns></returns>
        public static List<VisaTypeMaster> FetchActiveVisa()
        {
            // Branches are checked in order: no user group or group type WLK gives active,
            // B2C-visible rows; otherwise a corporate ID in session, then a sub-agency ID in
            // session, then group types DA and SA. Any other group type returns an empty list.
            var listVisa = new List<VisaTypeMaster>();
            var objAgent = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.CurrentUserGroup.ToString());
            try
            {
                using (var context = new STPEntities())
                {
                    // Because a null objAgent is always handled here, the final else branch can
                    // read objAgent.GroupType without a null check.
                    if (objAgent == null
                        || objAgent.GroupType.ToUpper() == "WLK")
                    {
                        listVisa = context.VisaTypeMaster
                                           .Where(c => c.Active == true && c.IsVisible_B2C == true).ToList();

                    }

                    else if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateID.ToString()) != null)
                    {
                        string CorporateId = HttpContextHelper.Current.Session.GetString(En_Session.CorporateID.ToString()).ToString();
                        // Corporate is matched by plain substring containment of the session ID,
                        // and rows with no Corporate value are open to every corporate.
                        listVisa = context.VisaTypeMaster
                                           .Where(c => c.Active == true
                                               && (c.Corporate.Contains(CorporateId) || (string.IsNullOrEmpty(c.Corporate))))
                                           .ToList();
                    }
                    else if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyID.ToString()) != null)
                    {
                        string SubagencyId = HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyID.ToString()).ToString();
                        // Wrapping the ID in '#' makes the match exact within the stored list,
                        // e.g. stored "#5#12#" contains "#12#" for ID 12 but not "#2#" for ID 2;
                        // an empty Subagency opens the row to every sub-agency.
                        SubagencyId = "#" + SubagencyId + "#";
                        listVisa = context.VisaTypeMaster
                                           .Where(c => c.Active == true
                                               && (c.Subagency.Contains(SubagencyId) || (string.IsNullOrEmpty(c.Subagency))))
                                           .ToList();
                    }
                    else
                    {
                        if (objAgent.GroupType == "DA" || objAgent.GroupType == "SA")
                        {
                            listVisa = context.VisaTypeMaster.Where(c => c.Active == true).ToList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown with throw, which keeps the original stack
                // trace.
                Log.Error("Error in FetchActive() VisaTypeMasterBAL", ex);
                throw;
            }
            return listVisa;
        }
        /// <summary>
        /// Uses the same session branching as FetchActiveVisa but also drops internal types. The
        /// B2C and DA/SA branches require IsInternalType to be false, which excludes rows where it
        /// is null, while the corporate and sub-agency branches accept null as well.
        /// </summary>
        public static List<VisaTypeMaster> FetchActiveIsInternalFalseVisa()
        {
            var listVisa = new List<VisaTypeMaster>();
            var objAgent = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.CurrentUserGroup.ToString());
            try
            {
                using (var context = new STPEntities())
                {
                    if (objAgent == null
                        || objAgent.GroupType.ToUpper() == "WLK")
                    {
                        listVisa = context.VisaTypeMaster
                                           .Where(c => c.Active == true && c.IsVisible_B2C == true && c.IsInternalType == false).ToList();

                    }

                    else if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateID.ToString()) != null)
                    {
                        string CorporateId = HttpContextHelper.Current.Session.GetString(En_Session.CorporateID.ToString()).ToString();
                        listVisa = context.VisaTypeMaster
                                           .Where(c => c.Active == true
                                               && (c.Corporate.Contains(CorporateId) || (string.IsNullOrEmpty(c.Corporate)))
                                                && (c.IsInternalType == null || c.IsInternalType == false))
                                           .ToList();
                    }
                    else if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyID.ToString()) != null)
                    {
                        string SubagencyId = HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyID.ToString()).ToString();
                        SubagencyId = "#" + SubagencyId + "#";
                        listVisa = context.VisaTypeMaster
                                           .Where(c => c.Active == true
                                               && (c.Subagency.Contains(SubagencyId) || (string.IsNullOrEmpty(c.Subagency)))
                                                 && (c.IsInternalType == null || c.IsInternalType == false))
                                           .ToList();
                    }
                    else
                    {
                        if (objAgent.GroupType == "DA" || objAgent.GroupType == "SA")
                        {
                            listVisa = context.VisaTypeMaster.Where(c => c.Active == true && c.IsInternalType == false).ToList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs and rethrows with the original stack trace, as FetchActiveVisa does.
                Log.Error("Error in FetchActive() VisaTypeMasterBAL", ex);
                throw;
            }
            return listVisa;
        }
        /// <summary>
        /// Builds a country dropdown from the distinct Country codes of the session's active visa
        /// types, looking each code up in the language taken from CommonBL.
        /// </summary>
        public static List<SelectListItem> FetchActiveVisaCountry()
        {
            var list = new List<SelectListItem>();
            var CountryList = new List<string>();
            try
            {
                int LanguageId = CommonBL.GetLanguageId();
                var countrys = new List<Country>();


                foreach (var item in FetchActiveVisa().Select(x => x.Country).Distinct().ToList())
                {
                    // One country lookup runs per distinct code, so a long list of destinations
                    // means as many calls.
                    countrys.Add(CountryMasterBL.CountryByCountryCode2Digit_En(item, LanguageId));
                }
                list = countrys.Select(x => new SelectListItem() { Value = x.CountryCode, Text = x.CountryName }).Distinct().ToList();
            }
            catch (Exception Ex)
            {
                // Any exception, including one raised when a lookup returns null and its
                // CountryCode is read, is logged and swallowed; list is only assigned after all
                // lookups succeed, so the caller then receives an empty list.
                Log.Error("Error in FetchActiveVisaCountry() VisaTypeMasterBAL", Ex);
            }
            return list;
        }
        /// <summary>
        /// Same as the overload above, except that the caller chooses the language instead of
        /// CommonBL.
        /// </summary>
        public static List<SelectListItem> FetchActiveVisaCountry(int LanguageId)
        {
            var list = new List<SelectListItem>();
            var CountryList = new List<string>();
            try
            {
                var countrys = new List<Country>();


                foreach (var item in FetchActiveVisa().Select(x => x.Country).Distinct().ToList())
                {
                    countrys.Add(CountryMasterBL.CountryByCountryCode2Digit_En(item, LanguageId));
                }
                list = countrys.Select(x => new SelectListItem() { Value = x.CountryCode, Text = x.CountryName }).Distinct().ToList();
            }
            catch (Exception Ex)
            {
                Log.Error("Error in FetchActiveVisaCountry() LanguageId: " + LanguageId + " VisaTypeMasterBAL", Ex);
            }
            return list;
        }
        /// <summary>
        /// Returns the session's active visa types for one destination country and nationality,
        /// described in the requested language and optionally followed by an adult price.
        /// </summary>
        public static JsonResult FetchVisaType(string destination, string NationalityCode, int LanguageId)
        {
            List<VisaTypeMaster> VisaTypeList = new List<VisaTypeMaster>();
            bool IsVisiblity = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Zaldarel_VisaIsActive")) ? "0" : Shared.Value("Zaldarel_VisaIsActive").ToString()) > 0;
            // The currency label comes from the Currency_Default setting, or from the static
            // default when that setting is empty.
            string Currencytype = string.IsNullOrEmpty(Shared.Value("Currency_Default")) ? OBVATOStaticData.Currency_Default : Shared.Value("Currency_Default");
            string CountryCode = destination;


            using (var context = new STPEntities())
            {



                var VisaList = FetchActiveVisa();

                // A null Nationality opens the row to every nationality; otherwise the code must
                // appear between '#' markers, e.g. "#AA#BB#" matches nationality BB but not B.
                VisaList = VisaList.Where(c => c.Country == CountryCode
                              && (c.Nationality == null || (c.Nationality != null && c.Nationality.Contains("#" + NationalityCode + "#")))).ToList();
                if (VisaList != null)
                {
                    // Language 1 uses Description, 2 uses Description_Arabic, and any other ID
                    // uses Description_Chinese. The projected objects carry only description,
                    // child age limit, maximum days and ID.
                    if (LanguageId == 1)
                    {
                        VisaTypeList = VisaList.Select(x => new VisaTypeMaster() { Description = x.Description, Visa_Child_Upper_Age = x.Visa_Child_Upper_Age, MaxDays = x.MaxDays, VisaTypeId = x.VisaTypeId }).ToList();
                    }
                    if (LanguageId == 2)
                    {
                        VisaTypeList = VisaList.Select(x => new VisaTypeMaster() { Description = x.Description_Arabic, Visa_Child_Upper_Age = x.Visa_Child_Upper_Age, MaxDays = x.MaxDays, VisaTypeId = x.VisaTypeId }).ToList();
                    }
                    if (LanguageId != 1 && LanguageId != 2)
                    {
                        VisaTypeList = VisaList.Select(x => new VisaTypeMaster() { Description = x.Description_Chinese, Visa_Child_Upper_Age = x.Visa_Child_Upper_Age, MaxDays = x.MaxDays, VisaTypeId = x.VisaTypeId }).ToList();
                    }
                }
                // Each listed visa type is priced for a single adult through ApplyVisaServiceFee.
                // If the result has no ADT entry, FirstOrDefault yields null and reading
                // Pax_TotalAmount throws. The text becomes e.g. "Tourist - CUR 350.5", and
                // FetchPriceToVisaType parses the amount back from this format.
                if (Shared.Value<int>("Visa_DisplayPriceInVisaType", "0") == 1)
                {
                    foreach (var item in VisaTypeList)
                    {
                        Visa_Search_RQ objsearch = new Visa_Search_RQ();
                        VisaPriceInfo obj = new VisaPriceInfo();
                        obj.PaxQty = 1;
                        obj.Type = En_PaxType.ADT;

                        List<VisaPriceInfo> ObjListvisainfo = new List<VisaPriceInfo>();
                        ObjListvisainfo.Add(obj);

                        objsearch.VisaPriceInfos = ObjListvisainfo;
                        objsearch.VisaTypeId = item.VisaTypeId;


                        if (LanguageId == 1)
                        {
                            item.Description = item.Description + " - " + Currencytype + " " + Math.Round(VisaServiceBL.ApplyVisaServiceFee(objsearch, NationalityCode, 0, 0, "").VisaPriceInfos.Where(x => x.Type == En_PaxType.ADT).FirstOrDefault().Pax_TotalAmount, 2).ToString();
                        }
                        if (LanguageId == 2)
                        {
                            item.Description = item.Description + " - " + Currencytype + " " + Math.Round(VisaServiceBL.ApplyVisaServiceFee(objsearch, NationalityCode, 0, 0, "").VisaPriceInfos.Where(x => x.Type == En_PaxType.ADT).FirstOrDefault().Pax_TotalAmount, 2).ToString();
                        }
                        if (LanguageId != 1 && LanguageId != 2)
                        {
                            item.Description = item.Description + " - " + Currencytype + " " + Math.Round(VisaServiceBL.ApplyVisaServiceFee(objsearch, NationalityCode, 0, 0, "").VisaPriceInfos.Where(x => x.Type == En_PaxType.ADT).FirstOrDefault().Pax_TotalAmount, 2).ToString();
                        }

                    }
                }

                // The JsonResult serialises the projected objects, so clients see only the fields
                // that were set above; the rest keep their defaults.
                return new JsonResult(VisaTypeList.Distinct().ToList());
            }
        }

        /// <summary>
        /// Like FetchVisaType, but it starts from the non-internal list, matches nationality
        /// through nationality groups, can also filter by duration and supplier kind, and returns
        /// supplier details for each visa type.
        /// </summary>
        public static JsonResult FetchActiveIsInternalFalseVisa(string destination, string NationalityCode, int LanguageId, string VisaDuration, string VisaSupplirType)
        {

            List<VisaTypeMaster> VisaTypeList = new List<VisaTypeMaster>();
            bool IsVisiblity = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Zaldarel_VisaIsActive")) ? "0" : Shared.Value("Zaldarel_VisaIsActive").ToString()) > 0;
            string Currencytype = string.IsNullOrEmpty(Shared.Value("Currency_Default")) ? OBVATOStaticData.Currency_Default : Shared.Value("Currency_Default");
            string CountryCode = destination;


            using (var context = new STPEntities())
            {



                var VisaList = FetchActiveIsInternalFalseVisa();
                // All nationality groups are loaded once up front, so the per-visa filter below
                // does not query the database for each row.
                var NationalityGroups = NationalityGroupBL.FetchAll();
                // The two filters below are identical except that this one also requires Duration
                // to equal VisaDuration exactly; an empty VisaDuration skips only that check.
                if (!string.IsNullOrEmpty(VisaDuration))
                {
                    VisaList = VisaList.Where(v =>
                    {
                        // 1. Country 일치
                        if (v.Country != CountryCode)
                            return false;

                        // 2. Duration 일치
                        if (v.Duration != VisaDuration)
                            return false;

                        // 3. NationalityGroup 기준 비교
                        if (string.IsNullOrEmpty(v.NationalityGroup))
                            return false;

                        // Group IDs are compared as strings, so the stored list must be
                        // comma-separated with no spaces; "3, 7" would give " 7", which matches no
                        // GroupID.
                        var nationalityIds = v.NationalityGroup.Split(',').ToList();
                        var nationalityList = NationalityGroups
                            .Where(g => nationalityIds.Contains(g.GroupID.ToString()))
                            .Select(g => g.Nationality)
                            .ToList();

                        // Nationality tokens are wrapped in '$' and trimmed before comparison,
                        // e.g. visa groups "3,7" where group 7's Nationality is "$AA$, $BB$" match
                        // input BB, because " $BB$" trims to "$BB$".
                        var inputNationality = "$" + NationalityCode + "$";

                        return nationalityList.Any(an => an.Split(',').Any(code => code.Trim() == inputNationality));
                    }).ToList();
                }
                else
                {
                    VisaList = VisaList.Where(v =>
                    {
                        // 1. Country 일치
                        if (v.Country != CountryCode)
                            return false;


                        // 3. NationalityGroup 기준 비교
                        if (string.IsNullOrEmpty(v.NationalityGroup))
                            return false;

                        var nationalityIds = v.NationalityGroup.Split(',').ToList();
                        var nationalityList = NationalityGroups
                            .Where(g => nationalityIds.Contains(g.GroupID.ToString()))
                            .Select(g => g.Nationality)
                            .ToList();

                        var inputNationality = "$" + NationalityCode + "$";

                        return nationalityList.Any(an => an.Split(',').Any(code => code.Trim() == inputNationality));
                    }).ToList();
                }
                // "InHouse" keeps rows with a non-blank Supplier that are not auto-assigned;
                // "OutSource" keeps exactly the other rows. Any other non-empty value leaves the
                // list unchanged.
                if (!string.IsNullOrEmpty(VisaSupplirType))
                {
                    if (VisaSupplirType == "InHouse")
                    {
                        VisaList = VisaList.Where(v => !string.IsNullOrWhiteSpace(v.Supplier) && !v.IsAutoassignVisRate.GetValueOrDefault()).ToList();

                    }
                    else if (VisaSupplirType == "OutSource")
                    {
                        VisaList = VisaList.Where(v => string.IsNullOrWhiteSpace(v.Supplier) || v.IsAutoassignVisRate.GetValueOrDefault()).ToList();
                    }
                }
                
                if (VisaList != null)
                {
                    // The language choice matches FetchVisaType, but the projection also keeps
                    // Supplier, IsA2AVisaType and IsAutoassignVisRate for the supplier label and
                    // for clients.
                    if (LanguageId == 1)
                    {
                        VisaTypeList = VisaList.Select(x => new VisaTypeMaster()
                        {
                            Description = x.Description,
                            Visa_Child_Upper_Age = x.Visa_Child_Upper_Age,
                            MaxDays = x.MaxDays,
                            VisaTypeId = x.VisaTypeId,
                            Supplier = x.Supplier,
                            IsA2AVisaType = x.IsA2AVisaType,
                            IsAutoassignVisRate = x.IsAutoassignVisRate
                        }).ToList();
                    }
                    if (LanguageId == 2)
                    {
                        VisaTypeList = VisaList.Select(x => new VisaTypeMaster()
                        {
                            Description = x.Description_Arabic,
                            Visa_Child_Upper_Age = x.Visa_Child_Upper_Age,
                            MaxDays = x.MaxDays,
                            VisaTypeId = x.VisaTypeId,
                            Supplier = x.Supplier,
                            IsA2AVisaType = x.IsA2AVisaType,
                            IsAutoassignVisRate = x.IsAutoassignVisRate
                        }).ToList();
                    }
                    if (LanguageId != 1 && LanguageId != 2)
                    {
                        VisaTypeList = VisaList.Select(x => new VisaTypeMaster()
                        {
                            Description = x.Description_Chinese,
                            Visa_Child_Upper_Age = x.Visa_Child_Upper_Age,
                            MaxDays = x.MaxDays,
                            VisaTypeId = x.VisaTypeId,
                            Supplier = x.Supplier,
                            IsA2AVisaType = x.IsA2AVisaType,
                            IsAutoassignVisRate = x.IsAutoassignVisRate
                        }).ToList();
                    }

                }
                // Both display settings are read once before the loop and default to 0, which
                // turns the feature off.
                var DisplayPriceInVisaType = Shared.Value<int>("Visa_DisplayPriceInVisaType", "0");
                var Visa_DisplaySuppliertype = Shared.Value<int>("Visa_DisplaySuppliertype", "0");
                foreach (var item in VisaTypeList)
                {
                    Visa_Search_RQ objsearch = new Visa_Search_RQ();
                    VisaPriceInfo obj = new VisaPriceInfo();
                    obj.PaxQty = 1;
                    obj.Type = En_PaxType.ADT;

                    List<VisaPriceInfo> ObjListvisainfo = new List<VisaPriceInfo>();
                    ObjListvisainfo.Add(obj);

                    objsearch.VisaPriceInfos = ObjListvisainfo;
                    objsearch.VisaTypeId = item.VisaTypeId;
                    var VisaSupplierString = "";
                    // When the supplier display is on, the in-house label goes to rows that have a
                    // Supplier and are not auto-assigned, and the outsource label goes to all
                    // others. The label is appended directly after the description, before any
                    // price segment.
                    if (Visa_DisplaySuppliertype == 1)
                    {
                        if(!string.IsNullOrEmpty(item.Supplier) && !item.IsAutoassignVisRate.GetValueOrDefault())
                        {
                            VisaSupplierString = Resources.GetResourceString("Visa.Suppliertype.Inhouse", true, "B2B");
                        }
                        else VisaSupplierString = Resources.GetResourceString("Visa.Suppliertype.OutSource", true, "B2B");
                    }
                    // The price segment stays last, so FetchPriceToVisaType still finds the amount
                    // after the final '-'. Each row costs one ApplyVisaServiceFee call, and a
                    // missing ADT entry throws, as in FetchVisaType.
                    if (DisplayPriceInVisaType == 1 )
                    {
                        if (LanguageId == 1)
                        {
                            item.Description = item.Description + VisaSupplierString + " - " + Currencytype + " " + Math.Round(VisaServiceBL.ApplyVisaServiceFee(objsearch, NationalityCode, 0, 0, "").VisaPriceInfos.Where(x => x.Type == En_PaxType.ADT).FirstOrDefault().Pax_TotalAmount, 2).ToString();
                        }
                        else if (LanguageId == 2)
                        {
                            item.Description = item.Description +  VisaSupplierString + " - " + Currencytype + " " + Math.Round(VisaServiceBL.ApplyVisaServiceFee(objsearch, NationalityCode, 0, 0, "").VisaPriceInfos.Where(x => x.Type == En_PaxType.ADT).FirstOrDefault().Pax_TotalAmount, 2).ToString();
                        }
                        else
                        {
                            item.Description = item.Description + VisaSupplierString + " - " + Currencytype + " " + Math.Round(VisaServiceBL.ApplyVisaServiceFee(objsearch, NationalityCode, 0, 0, "").VisaPriceInfos.Where(x => x.Type == En_PaxType.ADT).FirstOrDefault().Pax_TotalAmount, 2).ToString();
                        }
                    }
                    else
                    {
                        // Without price display, only the supplier label, which may be empty, is
                        // appended.
                        item.Description = item.Description + VisaSupplierString;
                    }
                   
                }


                return new JsonResult(VisaTypeList.Distinct().ToList());
            }
        }
        /// <summary>
        /// Checks that a visa type ID is among the session's active types for the destination and
        /// returns its ID, maximum days and A2A flag.
        /// </summary>
        public static JsonResult FetchVisaTypeId(string VisaType, string destination)
        {
            List<VisaTypeMaster> VisaTypeList = new List<VisaTypeMaster>();
            var visatypeid = 0;
            if (!string.IsNullOrEmpty(VisaType))
            {
                // int.Parse throws a FormatException for non-numeric text; an empty VisaType
                // leaves the ID at 0.
                visatypeid = int.Parse(VisaType);
            }
            string CountryCode = destination;

            using (var context = new STPEntities())
            {

                var VisaList = FetchActiveVisa();

                // The result is empty when the ID is not active for this session or belongs to
                // another country.
                VisaList = VisaList.Where(c => c.VisaTypeId == visatypeid && c.Country == CountryCode).ToList();
                if (VisaList != null)
                {

                    VisaTypeList = VisaList.Select(x => new VisaTypeMaster() { VisaTypeId = x.VisaTypeId, MaxDays = x.MaxDays, IsA2AVisaType = x.IsA2AVisaType }).Distinct().ToList();
                }
                return new JsonResult(VisaTypeList.ToList());
            }
        }
        public static decimal FetchPriceToVisaType(string VisaType)
        {
            // For example, "Tourist - CUR 350.5" splits on '-' to " CUR 350.5", which trims to
            // "CUR 350.5"; its last space-separated token "350.5" is converted with the current
            // culture's number format. A null VisaType throws, and text that does not end in a
            // number fails to convert.
            decimal PriceToVisaType = 0;
            using (var context = new STPEntities())
            {
                // The price is taken from the text after the last '-', as its last space-separated
                // token. Descriptions that contain a '-' of their own must still end with the price
                // segment.
                PriceToVisaType = Convert.ToDecimal(VisaType.Split('-').LastOrDefault().Trim().Split(' ').LastOrDefault());
            }
            return PriceToVisaType;
        }
        /// <summary>
        /// Reads AdultCost straight from the master row, with no service fee applied. An ID with no
        /// row returns 0, and Convert.ToDecimal also turns a null cost into 0.
        /// </summary>
        public static decimal FetchAdultPriceToVisaType(int VisaTypeId)
        {
            decimal PriceToVisaType;
            PriceToVisaType = 0;
            try
            {

                using (var context = new STPEntities())
                {
                    var visaMaster = context.VisaTypeMaster
                                   .Where(c => c.VisaTypeId == VisaTypeId).FirstOrDefault();
                    if (visaMaster != null)
                    {

                        PriceToVisaType = Convert.ToDecimal(visaMaster.AdultCost);
                    }
                }
            }
            catch (Exception Ex)
            {
                // Lookup errors are logged with the ID and rethrown to the caller.
                Log.Error("Error in FetchAdultPriceToVisaType() VisaTypeId: " + VisaTypeId + " VisaTypeMasterBAL", Ex);
                throw;
            }
            return PriceToVisaType;
        }

        /// <summary>
        /// Same as FetchAdultPriceToVisaType but reads ChildCost, with 0 for a missing row or a
        /// null cost.
        /// </summary>
        public static decimal FetchChildPriceToVisaType(int VisaTypeId)
        {
            decimal PriceToVisaType;
            PriceToVisaType = 0;
            try
            {

                using (var context = new STPEntities())
                {
                    var visaMaster = context.VisaTypeMaster
                                   .Where(c => c.VisaTypeId == VisaTypeId).FirstOrDefault();
                    if (visaMaster != null)
                    {

                        PriceToVisaType = Convert.ToDecimal(visaMaster.ChildCost);
                    }
                }
            }
            catch (Exception Ex)
            {
                Log.Error("Error in FetchChildPriceToVisaType() VisaTypeId: " + VisaTypeId + " VisaTypeMasterBAL", Ex);
                throw;
            }
            return PriceToVisaType;
        }

        /// <summary>
        /// Looks the row up by its VisaType text instead of its ID and returns the first match. The
        /// empty instance created below is replaced by the query result, so a name with no row
        /// returns null, not an empty object.
        /// </summary>
        public static VisaTypeMaster FetchVisaMasterDetailToVisaType(string VisaType)
        {
            VisaTypeMaster visaMasterDetail = new VisaTypeMaster();
            try
            {

                using (var context = new STPEntities())
                {
                    visaMasterDetail = context.VisaTypeMaster
                                   .Where(c => c.VisaType == VisaType).FirstOrDefault();
                }
            }
            catch (Exception Ex)
            {
                Log.Error("Error in FetchVisaMasterDetailToVisaType() VisaType: " + VisaType + " VisaTypeMasterBAL", Ex);
                throw;
            }
            return visaMasterDetail;
        }

        /// <summary>
        /// Finds the visa type whose VisaFeeId equals the given ID. Both no match and any exception
        /// return null, and the exception is not logged, so callers cannot tell the two cases
        /// apart.
        /// </summary>
        public static VisaTypeMaster FetchVisatypeByVMSId(int VMSID)
        {
            try
            {
                VisaTypeMaster objVisatype = new VisaTypeMaster();
                using (var context = new STPEntities())
                {
                    objVisatype = context.VisaTypeMaster.FirstOrDefault(v => v.VisaFeeId == VMSID);

                }
                return objVisatype;
            }
            catch (Exception Ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns an anonymous object with IsAutoAssign and Supplier, with nulls replaced inside
        /// the query by false and an empty string. A missing ID gets the same shape with those
        /// defaults. Because the return type is object, callers read the values through
        /// serialisation, reflection or dynamic.
        /// </summary>
        public static object IsAutoAssignSupplier(int visaTypeID)
        {
            using (var context = new STPEntities())
            {
                var data = context.VisaTypeMaster
                                .Where(c => c.VisaTypeId == visaTypeID)
                                .Select(v => new
                                {
                                    IsAutoAssign = v.IsAutoassignVisRate ?? false,
                                    Supplier = v.Supplier ?? string.Empty
                                })
                                .FirstOrDefault();

                return data ?? new { IsAutoAssign = false, Supplier = string.Empty };
            }
        }
    }
}
