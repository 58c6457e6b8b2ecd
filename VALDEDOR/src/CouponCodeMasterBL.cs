/*
 * Static business-logic helpers for the CouponCodeMaster table: admin grid paging,
 * create/update/delete, toggling the Active and Visible flags, and lookups that build dropdown or
 * autocomplete lists or pick an eligible A2A visa discount coupon. Database work goes through
 * short-lived STPEntities contexts that are created and disposed inside each call, so any entity
 * that is returned is no longer tracked. Several methods read the signed-in profile from the HTTP
 * session, checking profileId before corporateprofileId, to decide whether rules apply as Customer
 * or Corporate. The visa methods take service-fee rules, parse "#id#" tokens from their CouponCode
 * text into coupon IDs, and then filter CouponCodeMaster rows by status, services, type and days
 * since the flight booking. When several coupons qualify, a row with Sequence 1 wins; otherwise
 * the last matching row is used.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Visa;
using System;
using System.Collections.Generic;
using System.Linq;
using STPSessionHelper;
using ZentaVik;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR
{
    public static class CouponCodeMasterBL
    {
        #region *Fetch Methods*
        /// <summary>
        /// Produces the jqGrid-style JSON for the admin list. GridCommonSettings applies the grid's
        /// paging and sorting and reports the unpaged row count through totalrecords. The page
        /// count is the ceiling of records over PageSize: for example, 45 records at PageSize 20
        /// gives 3 pages.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string UserGroupType, int _UserId)
        {
            using (var db = new STPEntities())
            {
                int totalrecords;
                var CouponCodeList = db.CouponCodeMaster.AsQueryable().GridCommonSettings(grid, out totalrecords);
                var jsonData = new
                {
                    total = (int)Math.Ceiling((double)totalrecords / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = totalrecords,
                    rows = CouponCodeList.Select(host => new
                    {
                        host.CouponCodeId,
                        host.CouponCodeName,
                        host.CouponCodeDescription,
                        host.CouponCodeDescription_Arabic,
                        host.AppliedTo_Type,
                        host.AppliedTo_List,
                        host.Services,
                        host.AfterServices,
                        host.Sequence,
                        host.Visible,
                        host.Active
                    }).ToArray()
                };
                return new JsonResult(jsonData); //converting anonymous object to json array
            }//Using block End 
        }
        /// <summary>
        /// SingleOrDefault returns null when no row has this id and throws if more than one does.
        /// The row comes from a context that is disposed on return, which is why Update and Delete
        /// attach it to their own context before changing it.
        /// </summary>
        public static CouponCodeMaster FetchById(int CouponCodeId)
        {
            using (STPEntities db = new STPEntities())
            {
                CouponCodeMaster CouponCodeMaster = db.CouponCodeMaster.Where(c => c.CouponCodeId == CouponCodeId).SingleOrDefault();
                return CouponCodeMaster;
            }
        }

        /// <summary>
        /// Loads the entire table into memory with no filter or ordering.
        /// </summary>
        public static List<CouponCodeMaster> FetchAll()
        {
            using (STPEntities db = new STPEntities())
            {
                //Get all Record.
                return db.CouponCodeMaster.ToList();
            }
        }
        #endregion

        #region *Insert Methods*
        /// <summary>
        /// Adds the new row and saves at once; the key is whatever the database or the caller sets.
        /// </summary>
        public static void Insert(CouponCodeMaster obj_CouponCodeMaster)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    db.CouponCodeMaster.Add(obj_CouponCodeMaster);
                    db.SaveChanges();
                }
                
            }
            catch (Exception ex)
            {
                // The failure is rethrown as a plain Exception that carries only the original
                // message, so callers do not see the original exception type or its inner
                // exception.
                throw new Exception(ex.Message);
            }
        }
    #endregion

    #region *Update Methods*
        /// <summary>
        /// Loads the stored row through FetchById, attaches it to this context, and copies the
        /// editable fields onto it from the incoming object. Columns not assigned below keep their
        /// stored values. If the id has no row, obj is null and Attach throws.
        /// </summary>
        public static void Update(CouponCodeMaster objCouponCodeMaster)
        {
            using (STPEntities db = new STPEntities())
            {
                CouponCodeMaster obj = FetchById(objCouponCodeMaster.CouponCodeId);
                db.CouponCodeMaster.Attach(obj);

                // The key is assigned from the same id it was loaded with, so it does not change.
                obj.CouponCodeId = objCouponCodeMaster.CouponCodeId;
                obj.CouponCodeName = objCouponCodeMaster.CouponCodeName;
                obj.CouponCodeDescription = objCouponCodeMaster.CouponCodeDescription;
                obj.CouponCodeDescription_Arabic = objCouponCodeMaster.CouponCodeDescription_Arabic;
                obj.AppliedTo_Type = objCouponCodeMaster.AppliedTo_Type;
                obj.AppliedTo_List = objCouponCodeMaster.AppliedTo_List;
                obj.Services = objCouponCodeMaster.Services;
                obj.AfterServices = objCouponCodeMaster.AfterServices;
                obj.Sequence = objCouponCodeMaster.Sequence;
                obj.BrandId = objCouponCodeMaster.BrandId;
                obj.Visible = objCouponCodeMaster.Visible;
                obj.FromDate = objCouponCodeMaster.FromDate;
                obj.ToDate = objCouponCodeMaster.ToDate;
                obj.CustomerGroupID = objCouponCodeMaster.CustomerGroupID;
                if (objCouponCodeMaster != null)
                {
                    if (objCouponCodeMaster != null)
                    {
                       obj.NoOfCouponCode = objCouponCodeMaster.NoOfCouponCode;
                    }
                }
                obj.Active = objCouponCodeMaster.Active;
                obj.CouponCodeType = objCouponCodeMaster.CouponCodeType;
                obj.ValidDaysForA2aVisa = objCouponCodeMaster.ValidDaysForA2aVisa;
                obj.VMSSubCategoryCode = objCouponCodeMaster.VMSSubCategoryCode;
                
                // Update marks the whole entity as Modified, so SaveChanges writes every mapped
                // column rather than only the ones that changed.
                db.CouponCodeMaster.Update(obj);
                db.SaveChanges();
            }
        }
    #endregion

    #region *Delete Methods*
        /// <summary>
        /// Does nothing when the id has no row. Otherwise the detached row is attached to a fresh
        /// context and removed, and SaveChanges issues the delete.
        /// </summary>
        public static void Delete(int CouponCodeId)
        {
            CouponCodeMaster CouponCodemaster = FetchById(CouponCodeId);
            if (CouponCodemaster != null)
            {
                using (STPEntities db = new STPEntities())
                {
                    db.CouponCodeMaster.Attach(CouponCodemaster);
                    db.CouponCodeMaster.Remove(CouponCodemaster);
                    db.SaveChanges();
                }
            }
        }
    #endregion

    #region *Other Methods
    /// <summary>
    /// Sets the Active bit directly with SQL text instead of loading the entity. The statement runs
    /// through ExecuteStoreCommand, so the SaveChanges call that follows has no tracked changes to
    /// write.
    /// </summary>
    public static void ChangeCouponCodeActivationStatus(bool Status, int CouponCodeId)
    {
        using (STPEntities db = new STPEntities())
        {
            if (Status == true)
            {
                db.ExecuteStoreCommand("update dbo.CouponCodeMaster set Active=1 where CouponCodeId='" + CouponCodeId.ToString() + "'");
            }
            else if (Status == false)
            {
                db.ExecuteStoreCommand("update dbo.CouponCodeMaster set Active=0 where CouponCodeId='" + CouponCodeId.ToString() + "'");
            }
            db.SaveChanges();
        }

    }

    /// <summary>
    /// Same pattern as the activation toggle, but for the Visible column.
    /// </summary>
    public static void ChangeCouponCodeVisibleStatus(bool Status, int CouponCodeId)
    {
        using (STPEntities db = new STPEntities())
        {
            if (Status == true)
            {
                db.ExecuteStoreCommand("update dbo.CouponCodeMaster set Visible=1 where CouponCodeId='" + CouponCodeId.ToString() + "'");
            }
            else if (Status == false)
            {
                db.ExecuteStoreCommand("update dbo.CouponCodeMaster set Visible=0 where CouponCodeId='" + CouponCodeId.ToString() + "'");
            }
            db.SaveChanges();
        }

    }
    /// <summary>
    /// Returns the active coupons for a service from the Usp_GetActiveCouponCode procedure, scoped
    /// to the session user. The user is treated as Customer (profileId), then Corporate
    /// (corporateprofileId), and otherwise as an empty type with id 0. BrandID defaults to 0 when
    /// it is absent.
    /// </summary>
    public static List<Usp_GetActiveCouponCode_Result> GetActiveFlightCouponCode(string ServiceType, bool IsVisibleCode, string Typecall = "")
    {
        List<Usp_GetActiveCouponCode_Result> lstActiveCouponCodeNames = new List<Usp_GetActiveCouponCode_Result>();

        String _AppliedTo = "";
       int _Id = 0;
        int _Brandid = 0;

        // Any exception, including a non-numeric session value in Convert.ToInt32, makes the
        // method return null instead of a list, so callers need to check for null.
        try
        {
            if (HttpContextHelper.Current.Session.GetString(En_Session.profileId.ToString()) != null)
            {
                _AppliedTo = En_ServiceFeeType_Applied_Type.Customer.ToString();
                _Id = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.profileId.ToString()));
            }
            else if (HttpContextHelper.Current.Session.GetString(En_Session.corporateprofileId.ToString()) != null)
            {
                _AppliedTo = En_ServiceFeeType_Applied_Type.Corporate.ToString();
                _Id = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.corporateprofileId.ToString()));
            }

            if (HttpContextHelper.Current.Session.GetString(En_Session.BrandID.ToString()) != null)
            {
                _Brandid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.BrandID.ToString()));
            }
            

            using (STPEntities dl = new STPEntities())
            {
                // The procedure receives the visibility flag and Typecall as given; Typecall
                // defaults to an empty string.
                lstActiveCouponCodeNames = dl.Usp_GetActiveCouponCode(_AppliedTo, _Id, ServiceType, _Brandid, IsVisibleCode , Typecall).ToList();
            }


        }
        catch (Exception)
        {
            lstActiveCouponCodeNames = null;
        }

        return lstActiveCouponCodeNames;

    }
    /// <summary>
    /// Returns the Sp_FetchCouponCode rows for a service type. Errors are logged with the service
    /// type and rethrown with throw, which keeps the original stack trace.
    /// </summary>
    public static List<Sp_FetchCouponCode_Result> GetCouponCode(string ServiceType)
    {
        try
        {
            using (STPEntities dl = new STPEntities())
            {
                return dl.Sp_FetchCouponCode(ServiceType).ToList();
            }
        }
        catch (Exception ex)
        {
            Log.Error("Error in GetCouponCode ServiceType: " + ServiceType + " CouponCodeMasterBL", ex);
            throw;
        }
    }
    /// <summary>
    /// Builds dropdown items from the session-scoped active coupons. Text is "name - description"
    /// and Value is the numeric id as a string, for example "SAVE10 - Ten off" with Value "12".
    /// </summary>
    public static List<SelectListItem> Active_AllCouponCode(string ServicType,bool Visible)
    {
        List<SelectListItem> selectListItems = new List<SelectListItem>();
        List<Usp_GetActiveCouponCode_Result> lstActiveCouponCodeNames = GetActiveFlightCouponCode(ServicType, Visible, "");

        using (STPEntities db = new STPEntities())
        {
            return lstActiveCouponCodeNames
            .Select(x => new SelectListItem() { Text = x.CouponCodeName + " - " + x.CouponCodeDescription, Value = x.CouponCodeId.ToString() })
            .ToList();
        }
    }
    /// <summary>
    /// Autocomplete source that returns only visible active coupons whose name starts with the
    /// typed text, ignoring case. For example, "sa" matches "SAVE10". Unlike Active_AllCouponCode,
    /// Value here is the coupon name, not its id.
    /// </summary>
    public static JsonResult FetchCouponCode(string text,string ServiceType)
    {
        List<SelectListItem> selectListItems = new List<SelectListItem>();
        Int32 LanguageId = CommonBL.GetLanguageId();

        using (STPEntities db = new STPEntities())
        {
            List<Usp_GetActiveCouponCode_Result> lstActiveCouponCodeNames = GetActiveFlightCouponCode(ServiceType, true, "");
            // A null list from GetActiveFlightCouponCode means a lookup failure; in that case an
            // empty JSON array is returned.
            if (lstActiveCouponCodeNames != null)
            {
                // Language 1 shows the default description; any other language id shows the Arabic
                // description.
                if(LanguageId == 1)
                {
                    selectListItems = lstActiveCouponCodeNames.Where(x => x.CouponCodeName.ToLower().StartsWith(text.ToLower())).Select(x => new SelectListItem() { Text = x.CouponCodeName + " - " + x.CouponCodeDescription, Value = x.CouponCodeName })
                        .ToList();
                }
                else
                {
                    selectListItems = lstActiveCouponCodeNames.Where(x => x.CouponCodeName.ToLower().StartsWith(text.ToLower())).Select(x => new SelectListItem() { Text = x.CouponCodeName + " - " + x.CouponCodeDescription_Arabic, Value = x.CouponCodeName })
                       .ToList();
                }
                
            }
            return new JsonResult(selectListItems);
        }
    }
    /// <summary>
    /// Resolves a coupon name to its id as a string, matching names without regard to case. It
    /// returns "0" when no row matches or when the query throws. A null argument throws at ToLower,
    /// which runs before the try block.
    /// </summary>
    public static string FatchCouponIDByCouponName(string CouponCode)
    {
        CouponCode = CouponCode.ToLower();
        string CouponID = "0";
        try
        {
            using (STPEntities dl = new STPEntities())
            {
                IQueryable<CouponCodeMaster> GetCouponCode = dl.CouponCodeMaster.Where(x => x.CouponCodeName.ToLower() == CouponCode).AsNoTracking();
                if (GetCouponCode.FirstOrDefault() != null)
                {
                    CouponID = GetCouponCode.FirstOrDefault().CouponCodeId.ToString();
                }
            }
        }
        catch
        {
            CouponID = "0";
        }
        return CouponID;
    }
    /// <summary>
    /// Checks whether a coupon name appears in a rule's coupon list. The name is resolved to its id
    /// and wrapped as "#id#" before a substring search. For example, id 12 gives "#12#", which is
    /// found in "#5#,#12#" but not in "#112#". An unknown name becomes "#0#". Either argument being
    /// null or empty yields false.
    /// </summary>
    public static Boolean CompareCouponCodeInResult(string CouponCode, string ServiceCouponCode)
    {
        Boolean ISAvailableCouponCode = false;
        if (!string.IsNullOrEmpty(CouponCode) && !string.IsNullOrEmpty(ServiceCouponCode))
        {
            CouponCode = FatchCouponIDByCouponName(CouponCode);
            CouponCode = "#" + CouponCode + "#";

            if (ServiceCouponCode.Contains(CouponCode))
            {
                ISAvailableCouponCode = true;
            }
        }

        return ISAvailableCouponCode;

    }

    #endregion

    /// <summary>
    /// Returns an active coupon whose Services, AfterServices and CouponCodeType match exactly, or
    /// null when none do.
    /// </summary>
    public static CouponCodeMaster GetCouponCodeByServiceAfterServiceAndType(String Service,String AfterService,String Type)
    {
        using (var db = new STPEntities())
        {

            List<CouponCodeMaster>? lstCouponCode = db.CouponCodeMaster.Where(c => c.Services == Service && c.AfterServices == AfterService && c.Active== true && c.CouponCodeType == Type).ToList();


                if (!lstCouponCode.Any())
                {
                    return null;
                }
                // A null Sequence counts as 0 here, so only an explicit 1 is preferred.
                CouponCodeMaster? first = lstCouponCode.FirstOrDefault(c => c.Sequence.GetValueOrDefault() == 1);
                if (first != null)
                {
                    return first;
                }
                // No ordering is applied to the query, so "last" follows the order in which the
                // database returned the rows.
                return lstCouponCode.LastOrDefault();
            

        }//Using block End 

    }



    // Returns the name of the best eligible A2A coupon code, or empty string if none qualify.
    public static string GetEligibleA2aVisaCouponCodeNameOnSearchEvent(TalviNex.Visa.Visa_Search_RQ objVisa_Search_RQ)
    {
        // Resolves the A2A coupon during a visa search. A missing request or an empty A2ASuperPNR
        // yields "". The PNR is parsed with long.Parse, so non-numeric text throws here, because
        // nothing is caught.
        if (objVisa_Search_RQ == null || string.IsNullOrEmpty(objVisa_Search_RQ.A2ASuperPNR)) return "";
        // Look up the flight booking to calculate how many days since the flight was booked.
        var flightBooking = BookingBL.FetchByMasterPNRAndBookingtype(long.Parse(objVisa_Search_RQ.A2ASuperPNR), En_BookingType.Flight.ToString(), En_Provider.Air.ToString());
        // Without a flight booking under this master PNR there is no booking date to measure from,
        // so no coupon applies.
        if (flightBooking == null)  return "";
        var _FBookDate = flightBooking.BookDate;
        // Whole days elapsed, with the fraction truncated: a booking made 3 days and 20 hours ago
        // gives 3.
        var daysDiff = (DateTime.Now - flightBooking.BookDate).Days;

        if (objVisa_Search_RQ == null) return "";

        // Fetch active visa service fee rules for the passenger's nationality
        var serviceFees = VALDEDOR.Visa.VisaServiceBL.visaServicesActiveRules(objVisa_Search_RQ, objVisa_Search_RQ.CountryOfNationality, 0) ?? new List<VisaServicefee>();

        // Extract all distinct coupon-code IDs from rules marked as "AutoDiscount"
        var lstCouponCodeIds = serviceFees
            .Where(x => x.SFtype == "AutoDiscount" && !string.IsNullOrEmpty(x.CouponCode))
            .SelectMany(x => x.CouponCode.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            .Select(code => { if (!int.TryParse(code.Replace("#", "").Trim(), out int id)) return (int?)null; return id; })
            .Where(id => id.HasValue)
            .Select(id => id.Value)
            .Distinct()
            .ToList();

        // IDs come from splitting each AutoDiscount rule's CouponCode on commas, stripping '#',
        // trimming, and parsing. For example, "#12#,#15#,x" yields 12 and 15 and drops "x".
        // Duplicates across rules are removed. When no ID can be parsed, no coupon is returned.
        if (!lstCouponCodeIds.Any()) return "";

        // The search-time query matches Services "Visa" and AfterServices "Flight" exactly, while
        // GetEligibleA2aVisaCouponCodeName matches them with Contains.
        using (var db = new STPEntities())
        {
            // Get only A2A Visa Discount coupon codes that are currently active
            // and included in the fetched service-fee rules
            var lstActiveCouponCodeNames = db.CouponCodeMaster.Where(c => lstCouponCodeIds.Contains(c.CouponCodeId) && c.Active == true && c.Services == En_BookingType.Visa.ToString() && c.AfterServices == En_BookingType.Flight.ToString() && c.CouponCodeType == "A2A Visa Discount").ToList();
            // None of the parsed IDs is an active A2A Visa Discount coupon for Visa after Flight.
            if (!lstActiveCouponCodeNames.Any()) return "";

            // Keep only coupon codes whose validity window covers the days elapsed since flight booking
            var lstCouponCode = lstActiveCouponCodeNames.Where(c => daysDiff <= c.ValidDaysForA2aVisa && c.ValidDaysForA2aVisa != null).ToList();
            // Coupons with a null ValidDaysForA2aVisa are excluded. With ValidDaysForA2aVisa 7, a
            // booking made 7 days ago is kept and one made 8 days ago is dropped.
            if (!lstCouponCode.Any()) return "";

            // Return the name of the best applicable coupon (same priority logic as GetCouponCodeByServiceAfterServiceAndType)
            var coupon = lstCouponCode.FirstOrDefault(c => c.Sequence.GetValueOrDefault() == 1)
                         ?? lstCouponCode.LastOrDefault();

            // A chosen coupon with a null name still yields "".
            return coupon?.CouponCodeName ?? "";
        }
    }

    /// <summary>
    /// Returns JSON: { IsEligibleVisa = false } on every early exit, or IsEligibleVisa true with
    /// the coupon name and its discount amount. The rules are fetched for the session profile, the
    /// visa type's country and the nationality, and then follow the same ID, status, days and
    /// Sequence steps as the search-time method.
    /// </summary>
    public static JsonResult GetEligibleA2aVisaCouponCodeName(long superPNR, string NationalityCode, string VisaTypeid)
    {
        string? _profile_type = "";
        int _profile_id = 0;
        string? _VisaCountry = "";
        // Look up the flight booking to calculate how many days since the flight was booked.
        var flightBooking = BookingBL.FetchByMasterPNRAndBookingtype(superPNR, En_BookingType.Flight.ToString(), En_Provider.Air.ToString());
        if (flightBooking != null)
        {
            var _FBookDate = flightBooking.BookDate;

        }
        else { return new JsonResult(new { IsEligibleVisa = false }); }
        // Whole days since the flight was booked, truncated in the same way as in the search-time
        // method.
        var daysDiff = (DateTime.Now - flightBooking.BookDate).Days;
        // The session profile decides the rule scope: profileId means Customer, and otherwise
        // corporateprofileId means Corporate. With neither, the type stays "" and the id stays 0.
        if (HttpContextHelper.Current.Session.GetString(En_Session.profileId.ToString()) != null)
        {
            _profile_type = En_ServiceFeeType_Applied_Type.Customer.ToString();
            _profile_id = Convert.ToInt32((HttpContextHelper.Current.Session.GetString(En_Session.profileId.ToString())));
        }
        else if (HttpContextHelper.Current.Session.GetString(En_Session.corporateprofileId.ToString()) != null)
        {
            _profile_type = En_ServiceFeeType_Applied_Type.Corporate.ToString();
            _profile_id = Convert.ToInt32((HttpContextHelper.Current.Session.GetString(En_Session.corporateprofileId.ToString())));
        }

        // A non-numeric VisaTypeid throws in Convert.ToInt32. When the visa type is missing or has
        // no country, an empty country is passed to the rule lookup.
        VisaTypeMaster? visaType = VALDEDOR.Visa.VisaTypeMasterBL.FetchById(Convert.ToInt32(VisaTypeid));
        if (visaType != null && visaType.Country != null)
        {
            _VisaCountry = visaType.Country;
        }
        // Fetch active visa service fee rules for the passenger's nationality
        List<MELTAFEN.Models.VisaServicefee> _lstVisaServicefee = VALDEDOR.Visa.VisaServiceBL.GetVisaServiceFeeRuleslist(_profile_type, _profile_id, VisaTypeid, _VisaCountry, NationalityCode);

        // Extract all distinct coupon-code IDs from rules marked as "AutoDiscount"
        var lstCouponCodeIds = _lstVisaServicefee
            .Where(x => x.SFtype == "AutoDiscount" && !string.IsNullOrEmpty(x.CouponCode))
            .SelectMany(x => x.CouponCode.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            .Select(code => { if (!int.TryParse(code.Replace("#", "").Trim(), out int id)) return (int?)null; return id; })
            .Where(id => id.HasValue)
            .Select(id => id.Value)
            .Distinct()
            .ToList();

        // No AutoDiscount rule for this profile, visa type and nationality carries a parsable
        // coupon id.
        if (!lstCouponCodeIds.Any()) return new JsonResult(new { IsEligibleVisa = false }); ;

        // Services and AfterServices are matched with Contains, so multi-valued text such as
        // "Flight,Visa" also qualifies.
        using (var db = new STPEntities())
        {
            // Get only A2A Visa Discount coupon codes that are currently active
            // and included in the fetched service-fee rules
            var lstActiveCouponCodeNames = db.CouponCodeMaster.Where(c => lstCouponCodeIds.Contains(c.CouponCodeId) && c.Active == true && c.Services.Contains(En_BookingType.Visa.ToString()) && c.AfterServices.Contains(En_BookingType.Flight.ToString()) && c.CouponCodeType == "A2A Visa Discount").ToList();
            if (!lstActiveCouponCodeNames.Any()) return new JsonResult(new { IsEligibleVisa = false });

            // Keep only coupon codes whose validity window covers the days elapsed since flight booking
            var lstCouponCode = lstActiveCouponCodeNames.Where(c => daysDiff <= c.ValidDaysForA2aVisa && c.ValidDaysForA2aVisa != null).ToList();
            // Every active coupon has a null validity window or one shorter than the days elapsed.
            if (!lstCouponCode.Any()) return new JsonResult(new { IsEligibleVisa = false }); ;

            // Return the name of the best applicable coupon (same priority logic as GetCouponCodeByServiceAfterServiceAndType)
            CouponCodeMaster? coupon = lstCouponCode.FirstOrDefault(c => c.Sequence.GetValueOrDefault() == 1)
                         ?? lstCouponCode.LastOrDefault();

            if(coupon == null)
            {
                return new JsonResult(new { IsEligibleVisa = false });
            }

            // The amount stays 0 when no rule references the chosen coupon.
            decimal amount = 0;

            // The discount amount comes from the first AutoDiscount rule whose CouponCode text
            // contains the chosen coupon's ID wrapped as "#id#".
            VisaServicefee? discountRule = _lstVisaServicefee

        .Where(x => x.SFtype == "AutoDiscount"
                 && !string.IsNullOrEmpty(x.CouponCode)
                 && x.CouponCode.Contains("#" + coupon.CouponCodeId.ToString() + "#"))
        .FirstOrDefault();
            // The discount rule is the first AutoDiscount rule whose CouponCode contains "#id#".
            // For example, chosen coupon 15 matches a rule with "#12#,#15#".
            if (discountRule != null)
            {
                // Convert.ToInt32 rounds a fractional numeric Amount to a whole number before it
                // is stored in the decimal, and a null Amount gives 0.
                amount = Convert.ToInt32(discountRule.Amount);
            }
            return new JsonResult(new { IsEligibleVisa = true, CouponName = coupon.CouponCodeName ?? "",Amount = amount});
        }

    }


    /// <summary>
    /// Autocomplete of active visa coupons referenced by rules of the requested service-fee type,
    /// compared without regard to case. Unlike the A2A methods, it applies no service, coupon-type
    /// or days-since-booking filter.
    /// </summary>
    public static JsonResult GetEligibleVisaCouponCodelst(string term, string NationalityCode, string VisaTypeid,string SFType)
    {
        List<SelectListItem> selectListItems = new List<SelectListItem>();
        String cc = "";
        int _Id = 0;
        string? _VisaCountry = "";
        int LanguageId = CommonBL.GetLanguageId();

        // Without nationality, visa type or fee type the rules cannot be scoped, so an empty list
        // is returned at once.
        if (string.IsNullOrEmpty(NationalityCode) || string.IsNullOrEmpty(VisaTypeid) || string.IsNullOrEmpty(SFType))
        {
            return new JsonResult(selectListItems);
        }
        
        // The profile scope is taken from the session in the same order as the other methods:
        // Customer first, then Corporate.
        if (HttpContextHelper.Current.Session.GetString(En_Session.profileId.ToString()) != null)
        {
            cc = En_ServiceFeeType_Applied_Type.Customer.ToString();
            _Id = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.profileId.ToString()));
        }
        else if (HttpContextHelper.Current.Session.GetString(En_Session.corporateprofileId.ToString()) != null)
        {
            cc = En_ServiceFeeType_Applied_Type.Corporate.ToString();
            _Id = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.corporateprofileId.ToString()));
        }

        VisaTypeMaster? visaType = VALDEDOR.Visa.VisaTypeMasterBL.FetchById(Convert.ToInt32(VisaTypeid));
        if (visaType != null && visaType.Country != null)
        {
            _VisaCountry = visaType.Country;
        }
        // Fetch active visa service fee rules for the passenger's nationality
        List<MELTAFEN.Models.VisaServicefee> _lstVisaServicefee = VALDEDOR.Visa.VisaServiceBL.GetVisaServiceFeeRuleslist(cc, _Id, VisaTypeid, _VisaCountry, NationalityCode);

        // Extract all distinct coupon-code IDs from rules of the requested service fee type
        var lstCouponCodeIds = _lstVisaServicefee
            .Where(x => x.SFtype.ToLower() == SFType.ToLower() && !string.IsNullOrEmpty(x.CouponCode))
            .SelectMany(x => x.CouponCode.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            .Select(code => { if (!int.TryParse(code.Replace("#", "").Trim(), out int id)) return (int?)null; return id; })
            .Where(id => id.HasValue)
            .Select(id => id.Value)
            .Distinct()
            .ToList();

        // No rule of this fee type yields a parsable coupon id.
        if (!lstCouponCodeIds.Any()) return new JsonResult(selectListItems);

        using (var db = new STPEntities())
        {
            // Get only coupon codes that are currently active
            // and included in the fetched service-fee rules
            var lstActiveCouponCodeNames = db.CouponCodeMaster.Where(c => lstCouponCodeIds.Contains(c.CouponCodeId) && c.Active == true).ToList();

            if (lstActiveCouponCodeNames != null)
            {
                // Language 1 uses the default description; any other language uses the Arabic
                // description. Both match the typed prefix without regard to case, and both use
                // the coupon name as Value.
                if (LanguageId == 1)
                {
                    selectListItems = lstActiveCouponCodeNames.Where(x => x.CouponCodeName.ToLower().StartsWith(term.ToLower())).Select(x => new SelectListItem() { Text = x.CouponCodeName + " - " + x.CouponCodeDescription, Value = x.CouponCodeName })
                        .ToList();
                }
                else
                {
                    selectListItems = lstActiveCouponCodeNames.Where(x => x.CouponCodeName.ToLower().StartsWith(term.ToLower())).Select(x => new SelectListItem() { Text = x.CouponCodeName + " - " + x.CouponCodeDescription_Arabic, Value = x.CouponCodeName })
                       .ToList();
                }

            }

            return new JsonResult(selectListItems);
        }
    }
    /// <summary>
    /// Lists active visa coupons filtered by the kind of user in the session. An MAProfile user
    /// sees Corporate and All coupons. A profileId whose corporate record has IsRetail true sees
    /// Retail and All coupons. Any other profileId, or a corporateprofileId, is treated as a
    /// customer. With none of these, the list is empty.
    /// </summary>
    public static JsonResult FetchEligibleVisaCouponCodelst()
    {
        List<SelectListItem> selectListItems = new List<SelectListItem>();
        Boolean _IsCorporate = false;
        Boolean _IsCustomer = false;
        Boolean _IsMACorporateUser = false;
        vw_Users vw_Users = Users.UsersBL.FetchUserByUserId(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString())));
        if (vw_Users != null)
        {
            if (vw_Users.ProfileType == En_Profile_Type.MAProfile.ToString())
            {
                _IsMACorporateUser = true;
            }
        }



        if (!_IsMACorporateUser)
        {
            if (HttpContextHelper.Current.Session.GetString(En_Session.profileId.ToString()) != null)
            {
                var getCorporate = Users.CorporateBL.FetchById(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.profileId.ToString())));
                // A missing corporate record or a null IsRetail converts to false, so that profile
                // is treated as a customer.
                _IsCorporate = Convert.ToBoolean(getCorporate?.IsRetail);

                if (!_IsCorporate)
                {
                    _IsCustomer = true;
                }

            }
            else if (HttpContextHelper.Current.Session.GetString(En_Session.corporateprofileId.ToString()) != null)
            {
                var getprofileId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.corporateprofileId.ToString()));
                _IsCustomer = true;

            }
        }
        List<CouponCodeMaster> lstCouponCodeName = FetchAllActiveVisaCouponCode();

        if (_IsMACorporateUser)
        {
            selectListItems = lstCouponCodeName.Where(x => x.AppliedTo_Type == En_AppliedTo_Type.Corporate.ToString() || x.AppliedTo_Type == En_AppliedTo_Type.All.ToString())
         .Select(x => new SelectListItem() { Text = x.CouponCodeName + " - " + x.CouponCodeDescription, Value = x.CouponCodeName })
         .ToList();
        }
        else if (_IsCorporate)
        {
            selectListItems = lstCouponCodeName.Where(x => x.AppliedTo_Type == En_AppliedTo_Type.Retail.ToString() || x.AppliedTo_Type == En_AppliedTo_Type.All.ToString())
            .Select(x => new SelectListItem() { Text = x.CouponCodeName + " - " + x.CouponCodeDescription, Value = x.CouponCodeName })
            .ToList();
        }
        else if (_IsCustomer)
        {
            // && binds tighter than ||, so this keeps every type except Corporate, Retail and
            // NationalityCustomers. The All clause is already covered: for example, "Customer" is
            // kept and "NationalityCustomers" is dropped.
            selectListItems = lstCouponCodeName.Where(x => x.AppliedTo_Type != En_AppliedTo_Type.Corporate.ToString() && x.AppliedTo_Type != En_AppliedTo_Type.Retail.ToString() && x.AppliedTo_Type != En_AppliedTo_Type.NationalityCustomers.ToString() || x.AppliedTo_Type == En_AppliedTo_Type.All.ToString())
            .Select(x => new SelectListItem() { Text = x.CouponCodeName + " - " + x.CouponCodeDescription, Value = x.CouponCodeName })
            .ToList();
        }

        return new JsonResult(selectListItems);
    }
    /// <summary>
    /// Active coupons whose Services text contains "Visa", so combined values such as "Flight,Visa"
    /// are included.
    /// </summary>
    public static List<CouponCodeMaster> FetchAllActiveVisaCouponCode()
    {
        using (STPEntities db = new STPEntities())
        {
            return db.CouponCodeMaster.Where(c => c.Active == true && c.Services.Contains(En_BookingType.Visa.ToString())).ToList();
        }
    }

    /// <summary>
    /// Maps a coupon name to its VMSSubCategoryCode. An empty or null name, an unknown name or a
    /// null code yields an empty string. The name is compared with equality, and the first matching
    /// row is used.
    /// </summary>
    public static string FetchGenericCodeByCouponCode(string CouponCodeName)
    {
        if(string.IsNullOrEmpty(CouponCodeName))
        {
            return string.Empty;
        }
        using (STPEntities db = new STPEntities())
        {
            
            CouponCodeMaster? obj = db.CouponCodeMaster.Where(c => c.CouponCodeName == CouponCodeName).FirstOrDefault();
            return obj?.VMSSubCategoryCode ?? string.Empty;
        }
    }

}
}
