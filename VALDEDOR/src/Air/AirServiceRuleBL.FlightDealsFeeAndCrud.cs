/*
 * Computes air service fees from stored service rules and writes, reads and removes those rules in
 * the database. ApplyServiceFeeInFlightDealsPage walks every active rule for each flight deal,
 * builds a running fee out of markup, gross and discount parts, clamps it to the portal's minimum
 * and maximum, and adds it to the deal's BaseFare. The two UpdateServiceFeesForPaxTypes methods
 * keep only rules that fit the logged-in portal, agency or public visitor from the HTTP session,
 * and raise the adult, child and infant fees to the largest amount any of them gives.
 * IsExistServiceRule and the CRUD methods each open their own STPEntities context and dispose it
 * before returning.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using ZentaVik;
using STPSessionHelper;
using System.Linq.Expressions;
using TalviNex;
using TalviNex.SabreWebservices;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR.Air
{
    public static partial class AirServiceRuleBL
    {
        /// <summary>
        /// Changes the passed list in place and returns that same list. Deals flagged
        /// IsDisableServiceFee keep their BaseFare unchanged. For the others, rules are applied in
        /// the order FetchSelectedServiceRule_Active returns them, because each rule's "Net" base
        /// depends on the fee built from the rules before it.
        /// </summary>
        public static List<sp_GetResellFlightDetails_Result> ApplyServiceFeeInFlightDealsPage(List<sp_GetResellFlightDetails_Result> _Flightdeals)
        {
            vw_PortalSettings _PortalSetting = PortalSettingsBL.PortalSettings_User("");
            // Rules and portal settings are loaded once and shared by every deal in the list.
            List<Air_ServiceRule> _ServiceRules = FetchSelectedServiceRule_Active("", 0);
            var _Settings = PortalSettingsBL.PortalSettings_User("");
            for (var v = 0; v < _Flightdeals.Count; v++)
            {
                if (!_Flightdeals[v].IsDisableServiceFee)
                {
                    int d = 0;
                    // Whole days from now until the first departure; TimeSpan.Days truncates, so a
                    // departure 10.7 days away gives 10, and a past departure gives a negative
                    // number.
                    d = (Convert.ToDateTime(_Flightdeals[v].DepartureDate1) - DateTime.Now).Days;
                    // Gross, Markup and Net hold the current total of each fee kind. The old*
                    // values keep only the parts added by rules with IsRetain set. finalServiceFee
                    // is rebuilt after each rule that passes its filters.
                    decimal Gross = 0, Net = 0, Markup = 0;

                    decimal oldGross = 0, oldNet = 0, oldMarkup = 0; decimal finalServiceFee = 0;
                    for (int i = 0; i < _ServiceRules.Count; i++)
                    {
                        // Rules without both day bounds apply whatever the departure date. When
                        // both are set, the bounds are exclusive: with BookFromDays 0 and
                        // BookToDays 30, a departure 30 days away is skipped and one 29 days away
                        // is kept.
                        if (_ServiceRules[i].BookFromDays != null && _ServiceRules[i].BookToDays != null)
                        {
                            if (!(Convert.ToInt32(d) > Convert.ToInt32(_ServiceRules[i].BookFromDays) && Convert.ToInt32(d) < Convert.ToInt32(_ServiceRules[i].BookToDays)))
                                continue;
                        }
                        bool doRetain = _ServiceRules[i].IsRetain ?? false;
                        string _AppliedOn = _ServiceRules[i].ApplyOn;
                        string _SlabAppliedOn = _ServiceRules[i].SlabApplyOn;
                        // amt starts as BaseFare but is always reassigned below before it is used.
                        decimal amt = _Flightdeals[v].BaseFare;
                        // Picks the value the FromAmount/ToAmount slab is tested against. Only
                        // "Net" differs: it adds the fee built so far, so it changes as rules are
                        // applied. A non-null value outside these four leaves the base at 0.
                        decimal? _baseAmount = 0;
                        if (_SlabAppliedOn == "BaseFare")
                            _baseAmount = _Flightdeals[v].BaseFare;
                        else if (_SlabAppliedOn == "Cost")
                            _baseAmount = _Flightdeals[v].BaseFare;
                        else if (_SlabAppliedOn == "WithMarkup")
                            _baseAmount = _Flightdeals[v].BaseFare;
                        else if (_SlabAppliedOn == "Net")
                            _baseAmount = _Flightdeals[v].BaseFare + finalServiceFee;

                        // The slab test runs only when SlabApplyOn is set and at least one bound
                        // is non-zero. A null or 0 bound leaves that side open. Both bounds are
                        // inclusive: with From 100 and To 500, a base of 500 passes and 501 is
                        // skipped.
                        if (_SlabAppliedOn != null && ((_ServiceRules[i].FromAmount != null && _ServiceRules[i].FromAmount != 0)
                            || (_ServiceRules[i].ToAmount != null && _ServiceRules[i].ToAmount != 0)))
                        {
                            if (_ServiceRules[i].FromAmount != null && _ServiceRules[i].FromAmount != 0 && _ServiceRules[i].FromAmount > _baseAmount)
                            {
                                continue;
                            }
                            if (_ServiceRules[i].ToAmount != null && _ServiceRules[i].ToAmount != 0 && _ServiceRules[i].ToAmount < _baseAmount)
                            {
                                continue;
                            }
                        }

                        // A non-null Amount is a flat fee and wins over Percentage. Otherwise the
                        // fee is Percentage of the base chosen by ApplyOn. A null Percentage
                        // converts to 0, which gives a zero fee.
                        if (_ServiceRules[i].Amount != null)
                        {
                            amt = Convert.ToDecimal(_ServiceRules[i].Amount);
                        }
                        else
                        {
                            if (_AppliedOn == "BaseFare")
                                amt = _Flightdeals[v].BaseFare;
                            else if (_AppliedOn == "Cost")
                                amt = _Flightdeals[v].BaseFare;
                            else if (_AppliedOn == "WithMarkup")
                                amt = _Flightdeals[v].BaseFare;
                            else if (_AppliedOn == "Net")
                                amt = _Flightdeals[v].BaseFare + finalServiceFee;

                            // Example: ApplyOn "Net", BaseFare 200, fee so far 20, Percentage 5
                            // gives (220 × 5) / 100 = 11.
                            amt = (amt * Convert.ToDecimal(_ServiceRules[i].Percentage)) / 100;
                        }
                        // Each kind is set to its retained total plus this rule's amount. A rule
                        // without IsRetain only lasts until the next rule of the same kind
                        // replaces it. Example with gross rules of 10 (retained), 5 and 7: Gross
                        // goes 10, 15, 17. An SFType outside these three changes nothing, and
                        // coupon-bound AutoDiscount rules are left out here.
                        if (_ServiceRules[i].SFType == "GrossServiceFee")
                        {
                            Gross = oldGross + amt;
                            if (doRetain)
                                oldGross += amt;
                        }
                        else if (_ServiceRules[i].SFType == "MarkupFee")
                        {
                            Markup = oldMarkup + amt;
                            if (doRetain)
                                oldMarkup += amt;
                        }
                        else if (_ServiceRules[i].SFType == "AutoDiscount" && string.IsNullOrEmpty(_ServiceRules[i].CouponCode))
                        {
                            Net = oldNet + amt;
                            if (doRetain)
                                oldNet += amt;
                        }
                        // Discounts lower the fee. The total is refreshed after every applied rule
                        // so that later "Net" bases include it.
                        finalServiceFee = Markup + Gross - Net;
                    }
                    // The portal minimum is checked first and the maximum only when the minimum
                    // did not apply. Example: minimum 5 and fee 3 raise Markup by 2 and set the
                    // fee to 5. Maximum 50 and fee 60 add 10 to Net and set the fee to 50.
                    if (_Settings.Air_MinServiceFee != null && _Settings.Air_MinServiceFee > finalServiceFee)
                    {
                        Markup += Convert.ToDecimal(_Settings.Air_MinServiceFee) - finalServiceFee;
                        finalServiceFee = Convert.ToDecimal(_Settings.Air_MinServiceFee);
                    }
                    else if (_Settings.Air_MaxServiceFee != null && _Settings.Air_MaxServiceFee < finalServiceFee)
                    {
                        Net += finalServiceFee - Convert.ToDecimal(_Settings.Air_MaxServiceFee);
                        finalServiceFee = Convert.ToDecimal(_Settings.Air_MaxServiceFee);
                    }
                    // The final fee is folded into BaseFare, so the deal shows a fare that already
                    // includes it.
                    _Flightdeals[v].BaseFare += finalServiceFee;
                }
            }
            return _Flightdeals;
        }
        /// <summary>
        /// Returns true when another stored rule of the same type would clash with the one being
        /// saved. A positive ServiceRuleId means an edit, so that row is left out of the search. A
        /// zero or negative id means a new rule. Rule types other than the five handled below
        /// always return false.
        /// </summary>
        public static bool IsExistServiceRule(int ServiceRuleId, int RuleTypeId, string RuleCode, List<string> lstFareclass)
        {
            using (STPEntities objEntities = new STPEntities())
            {
                var ServiceRules = objEntities.Air_ServiceRule.Select(o => o);
                // The type name comes from FetchAirServiceRulesTypeById and is compared with enum
                // names, so it must match the En_Air_ServiceRuleTypes member names exactly.
                var ruletype = FetchAirServiceRulesTypeById(RuleTypeId).ServiceRuleName;

                // Country, Route and Site allow only one rule per type: any other row with this
                // type id counts as a clash.
                if (ruletype == En_Air_ServiceRuleTypes.Country.ToString() || ruletype == En_Air_ServiceRuleTypes.Route.ToString() || ruletype == En_Air_ServiceRuleTypes.Site.ToString())
                {
                    if (ServiceRuleId > 0)
                    {
                        ServiceRules = objEntities.Air_ServiceRule.Where(o => o.ServiceRuleTypeId == RuleTypeId && o.ServiceRuleId != ServiceRuleId);
                    }
                    else
                    {
                        ServiceRules = objEntities.Air_ServiceRule.Where(o => o.ServiceRuleTypeId == RuleTypeId);
                    }
                    if (ServiceRules.Count() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                // Nationality rules clash only when they share the same CountryCode (RuleCode).
                if (ruletype == En_Air_ServiceRuleTypes.Nationality.ToString())
                {
                    if (ServiceRuleId > 0)
                    {
                        ServiceRules = objEntities.Air_ServiceRule.Where(o => o.ServiceRuleTypeId == RuleTypeId && o.CountryCode == RuleCode && o.ServiceRuleId != ServiceRuleId);
                    }
                    else
                    {
                        ServiceRules = objEntities.Air_ServiceRule.Where(o => o.ServiceRuleTypeId == RuleTypeId && o.CountryCode == RuleCode);
                    }
                    if (ServiceRules.Count() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                // FareClass rules clash when any listed fare class appears in another rule's
                // FareClassList. Contains runs as a substring test on the stored text, and the
                // first match returns true. A null lstFareclass makes the foreach throw.
                if (ruletype == En_Air_ServiceRuleTypes.FareClass.ToString())
                {
                    if (ServiceRuleId > 0)
                    {
                        foreach (var fareclass in lstFareclass)
                        {
                            ServiceRules = objEntities.Air_ServiceRule.Where(o => o.ServiceRuleTypeId == RuleTypeId && o.ServiceRuleId != ServiceRuleId && o.FareClassList.Contains(fareclass));
                            if (ServiceRules.Count() > 0)
                                return true;
                        }
                    }
                    else
                    {
                        foreach (var fareclass in lstFareclass)
                        {
                            ServiceRules = objEntities.Air_ServiceRule.Where(o => o.ServiceRuleTypeId == RuleTypeId && o.FareClassList.Contains(fareclass));
                            if (ServiceRules.Count() > 0)
                                return true;
                        }
                    }
                    if (ServiceRules.Count() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
        }
        #region Service Fee Rule
        /// <summary>
        /// Raises the ref fees for each passenger type to the highest value among the rules that
        /// match the session and the values passed in. The fees are never lowered, so callers
        /// should pass in the starting values they want as the floor. A null rule list leaves them
        /// unchanged.
        /// </summary>
        public static void UpdateServiceFeesForPaxTypes(List<Air_ServiceRule> objAir_ServiceRules, decimal Adult_EquaPrice, decimal Adult_TotalPrice, decimal Child_EquaPrice, decimal Child_TotalPrice, decimal Infant_EquaPrice, decimal Infant_TotalPrice, ref decimal SF_Adult, ref decimal SF_Child, ref decimal SF_Infant)
        {

            if (objAir_ServiceRules != null)
            {
                foreach (Air_ServiceRule objAir_ServiceRule in objAir_ServiceRules)
                {
                    // Who is logged in decides which rules count. A portal login wins over an
                    // agency id. A portal login or agency id needs a PortalAccount or
                    // CompanyAccount rule whose AppliedTo_List contains that id wrapped in '#'
                    // characters, for example "#12#". Anonymous visitors get only Public rules
                    // with an empty list.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.LoginPortalID.ToString()) != null)
                    {
                        if (objAir_ServiceRule.AppliedTo_Type != En_ServiceFeeType_Applied_Type.PortalAccount.ToString())
                            continue;
                        if (!objAir_ServiceRule.AppliedTo_List.Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.LoginPortalID.ToString()).ToString() + "#"))
                            continue;
                    }
                    else if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()) != null)
                    {
                        if (objAir_ServiceRule.AppliedTo_Type != En_ServiceFeeType_Applied_Type.CompanyAccount.ToString())
                            continue;
                        if (!objAir_ServiceRule.AppliedTo_List.Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()).ToString() + "#"))
                            continue;
                    }
                    else
                    {
                        if (objAir_ServiceRule.AppliedTo_Type != En_ServiceFeeType_Applied_Type.Public.ToString() || !String.IsNullOrEmpty(objAir_ServiceRule.AppliedTo_List))
                            continue;
                    }
                    // Settings are read again for each matching rule. Air_SF_On chooses whether
                    // percentage fees use the equivalent fare or the total price.
                    vw_PortalSettings ps = PortalSettingsBL.PortalSettings_User("");
                    // A positive Amount is a flat fee for all three passenger types. Percentage is
                    // used only when Amount is not positive. Example: a flat rule of 10 and a 5%
                    // rule on an adult total of 300 leave SF_Adult at 15.
                    if (objAir_ServiceRule.Amount > 0)
                    {
                        SF_Adult = SF_Adult > Convert.ToDecimal(objAir_ServiceRule.Amount) ? SF_Adult : Convert.ToDecimal(objAir_ServiceRule.Amount);
                        SF_Child = SF_Child > Convert.ToDecimal(objAir_ServiceRule.Amount) ? SF_Child : Convert.ToDecimal(objAir_ServiceRule.Amount);
                        SF_Infant = SF_Infant > Convert.ToDecimal(objAir_ServiceRule.Amount) ? SF_Infant : Convert.ToDecimal(objAir_ServiceRule.Amount);
                    }
                    else if (objAir_ServiceRule.Percentage > 0)
                    {
                        if (ps.Air_SF_On == En_ServiceFeeType.EquivalentFare.ToString())
                        {
                            SF_Adult = SF_Adult > Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Adult_EquaPrice) / 100 ? SF_Adult : Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Adult_EquaPrice) / 100;
                            SF_Child = SF_Child > Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Child_EquaPrice) / 100 ? SF_Child : Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Child_EquaPrice) / 100;
                            SF_Infant = SF_Infant > Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Infant_EquaPrice) / 100 ? SF_Infant : Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Infant_EquaPrice) / 100;
                        }
                        else
                        {
                            SF_Adult = SF_Adult > Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Adult_TotalPrice) / 100 ? SF_Adult : Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Adult_TotalPrice) / 100;
                            SF_Child = SF_Child > Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Child_TotalPrice) / 100 ? SF_Child : Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Child_TotalPrice) / 100;
                            SF_Infant = SF_Infant > Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Infant_TotalPrice) / 100 ? SF_Infant : Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Infant_TotalPrice) / 100;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Does the same as UpdateServiceFeesForPaxTypes, with two additions. Portal-login rules
        /// must also match the trip type of the last search stored in the session. SF_Type reports
        /// the SFType of the last matching rule.
        /// </summary>
        public static void UpdateServiceFeesForPaxTypes2(List<Air_ServiceRule> objAir_ServiceRules, decimal Adult_EquaPrice, decimal Adult_TotalPrice, decimal Child_EquaPrice, decimal Child_TotalPrice, decimal Infant_EquaPrice, decimal Infant_TotalPrice, ref decimal SF_Adult, ref decimal SF_Child, ref decimal SF_Infant, ref string SF_Type)
        {

            if (objAir_ServiceRules != null)
            {
                // The last search is read once, before the loop. If it is missing, the trip-type
                // filter is skipped.
                AirSearch objAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.En_LastSearch.ToString());
                foreach (Air_ServiceRule objAir_ServiceRule in objAir_ServiceRules)
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.LoginPortalID.ToString()) != null)
                    {
                        if (objAir_ServiceRule.AppliedTo_Type != En_ServiceFeeType_Applied_Type.PortalAccount.ToString())
                            continue;
                        if (!objAir_ServiceRule.AppliedTo_List.Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.LoginPortalID.ToString()).ToString() + "#"))
                            continue;

                        if (objAirSearch != null)
                        {
                            // A null TripTypeRuleId_List means the rule applies to every trip
                            // type. Otherwise it must contain the search's TripTypeId wrapped in
                            // '#'. Agency and public rules are not filtered by trip type.
                            if (objAir_ServiceRule.TripTypeRuleId_List != null)
                            {
                                if (!objAir_ServiceRule.TripTypeRuleId_List.Contains("#" + objAirSearch.TripTypeId + "#"))
                                    continue;
                            }
                        }
                    }
                    else if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()) != null)
                    {
                        if (objAir_ServiceRule.AppliedTo_Type != En_ServiceFeeType_Applied_Type.CompanyAccount.ToString())
                            continue;
                        if (!objAir_ServiceRule.AppliedTo_List.Contains("#" + HttpContextHelper.Current.Session.GetString(En_Session.AgencyId.ToString()).ToString() + "#"))
                            continue;
                    }
                    else
                    {
                        if (objAir_ServiceRule.AppliedTo_Type != En_ServiceFeeType_Applied_Type.Public.ToString() || !String.IsNullOrEmpty(objAir_ServiceRule.AppliedTo_List))
                            continue;
                    }
                    vw_PortalSettings ps = PortalSettingsBL.PortalSettings_User("");
                    // Set before the amount checks, so a matching rule with no positive Amount or
                    // Percentage still sets SF_Type.
                    SF_Type = objAir_ServiceRule.SFType;
                    if (objAir_ServiceRule.Amount > 0)
                    {
                        SF_Adult = SF_Adult > Convert.ToDecimal(objAir_ServiceRule.Amount) ? SF_Adult : Convert.ToDecimal(objAir_ServiceRule.Amount);
                        SF_Child = SF_Child > Convert.ToDecimal(objAir_ServiceRule.Amount) ? SF_Child : Convert.ToDecimal(objAir_ServiceRule.Amount);
                        SF_Infant = SF_Infant > Convert.ToDecimal(objAir_ServiceRule.Amount) ? SF_Infant : Convert.ToDecimal(objAir_ServiceRule.Amount);
                    }
                    else if (objAir_ServiceRule.Percentage > 0)
                    {
                        if (ps.Air_SF_On == En_ServiceFeeType.EquivalentFare.ToString())
                        {
                            SF_Adult = SF_Adult > Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Adult_EquaPrice) / 100 ? SF_Adult : Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Adult_EquaPrice) / 100;
                            SF_Child = SF_Child > Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Child_EquaPrice) / 100 ? SF_Child : Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Child_EquaPrice) / 100;
                            SF_Infant = SF_Infant > Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Infant_EquaPrice) / 100 ? SF_Infant : Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Infant_EquaPrice) / 100;
                        }
                        else
                        {
                            SF_Adult = SF_Adult > Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Adult_TotalPrice) / 100 ? SF_Adult : Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Adult_TotalPrice) / 100;
                            SF_Child = SF_Child > Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Child_TotalPrice) / 100 ? SF_Child : Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Child_TotalPrice) / 100;
                            SF_Infant = SF_Infant > Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Infant_TotalPrice) / 100 ? SF_Infant : Convert.ToDecimal(objAir_ServiceRule.Percentage) * (Infant_TotalPrice) / 100;
                        }
                    }
                }
            }
        }


        #endregion
        #region CRUD
        /// <summary>
        /// Adds the rule as given and saves it at once. A failure is logged with the original
        /// exception, and callers receive a new Exception that carries only its message.
        /// </summary>
        public static void Insert(Air_ServiceRule objAir_ServiceRule)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities avtEntities = new STPEntities())
                {
                    avtEntities.Air_ServiceRule.Add(objAir_ServiceRule);
                    avtEntities.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in Air ServiceRule Insert", ex);
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Loads the stored row with FetchById, attaches it to a new context, and copies the
        /// editable columns from the passed rule. Columns not assigned here keep the values that
        /// were loaded. The row must exist, because Attach does not accept a null entity.
        /// </summary>
        public static void UpdateServiceRule(Air_ServiceRule objAirServiceRule)
        {
            using (STPEntities objEntities = new STPEntities())
            {
                Air_ServiceRule Air_ServiceRuleEntity = FetchById(objAirServiceRule.ServiceRuleId);
                objEntities.Air_ServiceRule.Attach(Air_ServiceRuleEntity);
                Air_ServiceRuleEntity.ServiceRuleTypeId = objAirServiceRule.ServiceRuleTypeId;
                Air_ServiceRuleEntity.IsActive = objAirServiceRule.IsActive;
                Air_ServiceRuleEntity.IsDealcode = objAirServiceRule.IsDealcode;
                Air_ServiceRuleEntity.CountryCode = objAirServiceRule.CountryCode;
                Air_ServiceRuleEntity.CityCodeList = objAirServiceRule.CityCodeList;
                Air_ServiceRuleEntity.ViaCountryCode = objAirServiceRule.ViaCountryCode;
                Air_ServiceRuleEntity.ViaCityCode = objAirServiceRule.ViaCityCode;
                Air_ServiceRuleEntity.AirlineCodeList = objAirServiceRule.AirlineCodeList;
                Air_ServiceRuleEntity.ValidatingAirlineList = objAirServiceRule.ValidatingAirlineList;
                Air_ServiceRuleEntity.Amount = objAirServiceRule.Amount;
                Air_ServiceRuleEntity.Percentage = objAirServiceRule.Percentage;
                Air_ServiceRuleEntity.FareClassList = objAirServiceRule.FareClassList;
                Air_ServiceRuleEntity.CustomerGroupID = objAirServiceRule.CustomerGroupID;
                Air_ServiceRuleEntity.FareBasisCode = objAirServiceRule.FareBasisCode;
                Air_ServiceRuleEntity.JourneyType = objAirServiceRule.JourneyType;
                Air_ServiceRuleEntity.FromAmount = objAirServiceRule.FromAmount;
                Air_ServiceRuleEntity.ToAmount = objAirServiceRule.ToAmount;
                Air_ServiceRuleEntity.BookToDays = objAirServiceRule.BookToDays;
                Air_ServiceRuleEntity.BookFromDays = objAirServiceRule.BookFromDays;
                Air_ServiceRuleEntity.AppliedTo_Type = objAirServiceRule.AppliedTo_Type;
                Air_ServiceRuleEntity.AppliedTo_List = objAirServiceRule.AppliedTo_List;
                Air_ServiceRuleEntity.SFType = objAirServiceRule.SFType;
                Air_ServiceRuleEntity.TripTypeRuleId_List = objAirServiceRule.TripTypeRuleId_List;
                Air_ServiceRuleEntity.PCC = objAirServiceRule.PCC;
                Air_ServiceRuleEntity.TourCode = objAirServiceRule.TourCode;
                Air_ServiceRuleEntity.PricingType = objAirServiceRule.PricingType;
                Air_ServiceRuleEntity.ApplyOn = objAirServiceRule.ApplyOn;
                Air_ServiceRuleEntity.SlabApplyOn = objAirServiceRule.SlabApplyOn;
                Air_ServiceRuleEntity.IsRetain = objAirServiceRule.IsRetain;
                Air_ServiceRuleEntity.ExecutionSequence = objAirServiceRule.ExecutionSequence;
                Air_ServiceRuleEntity.ZoneId = objAirServiceRule.ZoneId;
                Air_ServiceRuleEntity.Supplier = objAirServiceRule.Supplier;
                Air_ServiceRuleEntity.MultiSupplierId = objAirServiceRule.MultiSupplierId;
                Air_ServiceRuleEntity.RBD_Code = objAirServiceRule.RBD_Code;
                Air_ServiceRuleEntity.Deal_Code = objAirServiceRule.Deal_Code;
                Air_ServiceRuleEntity.SaleDateFrom = objAirServiceRule.SaleDateFrom;
                Air_ServiceRuleEntity.SaleDateTo = objAirServiceRule.SaleDateTo;
                Air_ServiceRuleEntity.TravelDateFrom = objAirServiceRule.TravelDateFrom;
                Air_ServiceRuleEntity.TravelDateTo = objAirServiceRule.TravelDateTo;
                Air_ServiceRuleEntity.SourceCountryCode = objAirServiceRule.SourceCountryCode;
                Air_ServiceRuleEntity.SourceCityCode = objAirServiceRule.SourceCityCode;
                Air_ServiceRuleEntity.SourceZone = objAirServiceRule.SourceZone;
                Air_ServiceRuleEntity.CouponCode = objAirServiceRule.CouponCode;

                Air_ServiceRuleEntity.Remarks = objAirServiceRule.Remarks;
                Air_ServiceRuleEntity.CurrencyCode = objAirServiceRule.CurrencyCode;
                Air_ServiceRuleEntity.CurrencyRate = objAirServiceRule.CurrencyRate;
                Air_ServiceRuleEntity.ApplicableType = objAirServiceRule.ApplicableType;
                Air_ServiceRuleEntity.ADTAmount = objAirServiceRule.ADTAmount;
                Air_ServiceRuleEntity.CHDAmount = objAirServiceRule.CHDAmount;
                Air_ServiceRuleEntity.INFAmount = objAirServiceRule.INFAmount;
                Air_ServiceRuleEntity.ADTPercentage = objAirServiceRule.ADTPercentage;
                Air_ServiceRuleEntity.CHDPercentage = objAirServiceRule.CHDPercentage;
                Air_ServiceRuleEntity.INFPercentage = objAirServiceRule.INFPercentage;
                Air_ServiceRuleEntity.A2AManualTemplateGroupID = objAirServiceRule.A2AManualTemplateGroupID;
                Air_ServiceRuleEntity.Supplier = objAirServiceRule.Supplier;

                // Audit columns take the current time, user name and client IP, whatever the
                // caller put in them.
                Air_ServiceRuleEntity.ModifiedOn = DateTime.Now;
                Air_ServiceRuleEntity.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                Air_ServiceRuleEntity.ModifiedIPAddress = Utility.GetClientIPAddress();
                // Update marks the whole entity as modified, so every column is written, not only
                // the ones that changed.
                objEntities.Air_ServiceRule.Update(Air_ServiceRuleEntity);
                objEntities.SaveChanges();
            }
        }
        /// <summary>
        /// Nothing happens when no rule has this id. Otherwise the audit columns are first saved
        /// with the current user and IP, and then the row is removed in a second SaveChanges on the
        /// same context.
        /// </summary>
        public static void Delete(int FilterRuleId)
        {
            Air_ServiceRule Air_ServiceRuleEntity = FetchById(FilterRuleId);
            if (Air_ServiceRuleEntity != null)
            {
                using (STPEntities objEntities = new STPEntities())
                {
                    Air_ServiceRuleEntity.ModifiedOn = DateTime.Now;
                    Air_ServiceRuleEntity.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    Air_ServiceRuleEntity.ModifiedIPAddress = Utility.GetClientIPAddress();
                    objEntities.Air_ServiceRule.Update(Air_ServiceRuleEntity);
                    objEntities.SaveChanges();

                    objEntities.Air_ServiceRule.Attach(Air_ServiceRuleEntity);
                    objEntities.Air_ServiceRule.Remove(Air_ServiceRuleEntity);
                    objEntities.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Sets IsActive and the audit columns on the single row with this id. SingleOrDefault
        /// throws if more than one row shares the id. A missing id changes nothing.
        /// </summary>
        public static void ChangeServiceRuleActivation(Boolean Status, int ServiceRuleId)
        {
            using (STPEntities objEntities = new STPEntities())
            {
                var objAirServiceRule = objEntities.Air_ServiceRule.SingleOrDefault(sr => sr.ServiceRuleId == ServiceRuleId);
                if (objAirServiceRule != null)
                {
                    objAirServiceRule.IsActive = Status;
                    objAirServiceRule.ModifiedOn = DateTime.Now;
                    objAirServiceRule.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objAirServiceRule.ModifiedIPAddress = Utility.GetClientIPAddress();
                    objEntities.Air_ServiceRule.Update(objAirServiceRule);
                    objEntities.SaveChanges();
                }
                objEntities.SaveChanges();
            }
        }

        #endregion
    }
}
