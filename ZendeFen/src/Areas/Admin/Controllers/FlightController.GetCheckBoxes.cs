/*
 * Builds the checkbox markup an admin flight-rule screen shows for one rule type. Each case
 * fetches its candidate values from a business-layer source and hands them, with the saved
 * selection, to a Helper renderer. The selection arrives as one comma-separated string. Most cases
 * use a cleaned list of it, while the airline, corporate, sub-agency, coupon and brand renderers
 * get the raw string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALDEDOR;
using VALDEDOR.Air;
using VALDEDOR.Users;
using TalviNex;
using ZendeFen.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class FlightController
    {
        /// <summary>
        /// Checkbox markup for one list of the flight rules, the values in Selectdata (comma
        /// separated) checked. With no type, Applied_Type chooses the corporate or sub-agency list.
        /// countryCode limits the city lists (and names the coupon service); sourceCountry limits
        /// the source-city, airport and visa-type lists. Null when no list matches.
        /// </summary>
        public string GetCheckBoxes(string Selectdata, En_Air_ServiceRuleTypes? type, string countryCode, string sourceCountry, string Applied_Type = "")
        {
            // Splits the saved values and strips '#' and surrounding blanks, so '#DXB#, #LHR#'
            // becomes DXB and LHR. A null or empty string gives an empty list, so nothing is
            // checked.
            List<string> selected = string.IsNullOrEmpty(Selectdata) ? new List<string>() : Selectdata.Split(',').Select(s => s.Replace("#", "").Trim()).ToList();
            int english = OBVATOStaticData.ST_Language_English_Id;
            if (type == null)
            {
                // Applied_Type is compared with the names of both enum spellings, so either form
                // selects the list. Any other value, including the empty default, returns null.
                if (Applied_Type == En_ServiceFeeType_Applied_Type.Corporate.ToString() || Applied_Type == En_ServiceFeeType_Applied_Type.CORPORATE.ToString())
                    return Helper.GetCorporateCheckBoxList("corporatecheckbox", CorporateBL.FetchCorporateList(), null, Selectdata);
                if (Applied_Type == En_ServiceFeeType_Applied_Type.SubAgency.ToString() || Applied_Type == En_ServiceFeeType_Applied_Type.SUB_AGENCY.ToString())
                    return Helper.GetSubAgencyCheckBoxList("subagencycheckbox", SubAgencyBL.FetchSubAgencyList(), Selectdata);
                return null;
            }
            switch (type.Value)
            {
                case En_Air_ServiceRuleTypes.Airline:
                case En_Air_ServiceRuleTypes.ValidatingAirline:
                    // Both airline types render the same airline list and differ only in the group
                    // name. Only a null Selectdata skips the selection lookup; an empty string is
                    // still passed to GetSelectedAirLinesList.
                    return Helper.GetCheckBoxList(type == En_Air_ServiceRuleTypes.Airline ? "airlinescheckbox" : "validatingairlinescheckbox", airlines: AirlinesBL.FetchAirlinesList(), selectedAirlines: Selectdata == null ? null : AirlinesBL.GetSelectedAirLinesList(Selectdata));
                case En_Air_ServiceRuleTypes.Country:
                case En_Air_ServiceRuleTypes.ViaCountry:
                case En_Air_ServiceRuleTypes.SourceCountry:
                    // The group name is the enum name in lower case: ViaCountry gives
                    // 'viacountrycheckbox'.
                    return Helper.GetCountryCheckBoxList(selected, type.Value.ToString().ToLower() + "checkbox", AirportBL.FetchCountryList());
                case En_Air_ServiceRuleTypes.City:
                case En_Air_ServiceRuleTypes.ViaCity:
                case En_Air_ServiceRuleTypes.SourceCity:
                    // Only SourceCity is limited by sourceCountry; City and ViaCity use
                    // countryCode. A city is checked when its code appears in the cleaned list, so
                    // a saved code from another country shows nothing checked.
                    var cities = CommonBL.FetchCityByCountryCode(type == En_Air_ServiceRuleTypes.SourceCity ? sourceCountry : countryCode, english, "");
                    return Helper.GetCheckBoxList(type.Value.ToString().ToLower() + "checkbox", cities: cities, selectedCities: cities.Where(c => selected.Contains(c.CityCode)).ToList());
                case En_Air_ServiceRuleTypes.SKY_AirportList:
                    // Airports follow sourceCountry and are checked by an exact, case-sensitive
                    // match on airport code.
                    var airports = CommonBL.FetchAirportByCountryCode(sourceCountry, english);
                    return Helper.GetCheckBoxList("airportcheckbox", airports: airports, selectedAirports: airports.Where(a => selected.Contains(a.AirportCode)).ToList());
                case En_Air_ServiceRuleTypes.FareClass:
                    return Helper.GetStringCheckBoxList(selected, "fareclasscheckbox", CommonListsBL.FetchList_String(En_CommonListType.FareClass.ToString(), false), 300, 200);
                case En_Air_ServiceRuleTypes.pricealertSuplier:
                    return Helper.GetStringCheckBoxList(selected, "suppliercheckbox", ConfigSettingBL.GetActiveSupplier("Flight"), 300, 200);
                case En_Air_ServiceRuleTypes.CouponCode:
                    // An empty countryCode is replaced by 'Flight' before the active coupons are
                    // fetched.
                    return Helper.GetCouponCodeList("couponcodecheckbox", CouponCodeMasterBL.GetActiveFlightCouponCode(string.IsNullOrEmpty(countryCode) ? "Flight" : countryCode, false), null, Selectdata);
                case En_Air_ServiceRuleTypes.DealCode:
                    // Several deal records can share a code, so codes are de-duplicated before
                    // rendering.
                    return Helper.GetStringCheckBoxList(selected, "dealcodecheckbox", AirDealCodeBL.FetchAll().Select(d => d.DealCode).Distinct().ToList(), 300, 200);
                case En_Air_ServiceRuleTypes.Brand:
                    return Helper.GetBrandList("brandcheckbox", BrandMasterBL.FetchAllActiveBrand(), null, Selectdata);
                case En_Air_ServiceRuleTypes.Branch:
                    return Helper.GetStringCheckBoxList(selected, "branchcheckbox", BranchMasterBL.FetchAll().Select(b => b.BranchName).ToList(), 300, 200);
                case En_Air_ServiceRuleTypes.MultiSupplier:
                    return Helper.GetStringCheckBoxList(selected, "multisuppliercheckbox", VALDEDOR.MultiSupplier.MultiSupplierBL.FetchAllList().Select(m => m.DisplaySupplierName).ToList(), 300, 200);
                case En_Air_ServiceRuleTypes.Visa:
                case En_Air_ServiceRuleTypes.VisaTypeWithCountry:
                case En_Air_ServiceRuleTypes.VisaTypeForVisaCode:
                    // An empty sourceCountry keeps every active visa type; otherwise only that
                    // country's types are kept.
                    var visaTypes = VALDEDOR.Visa.VisaTypeMasterBL.FetchActiveVisa().Where(v => string.IsNullOrEmpty(sourceCountry) || v.Country == sourceCountry);
                    // VisaTypeForVisaCode lists WSVisaCode values and the other two types list
                    // VisaType names. Blanks are dropped and repeats removed, and all three render
                    // under 'visatypecheckbox'.
                    return Helper.GetStringCheckBoxList(selected, "visatypecheckbox", visaTypes.Select(v => type == En_Air_ServiceRuleTypes.VisaTypeForVisaCode ? v.WSVisaCode : v.VisaType).Where(v => !string.IsNullOrEmpty(v)).Distinct().ToList(), 300, 200);
                case En_Air_ServiceRuleTypes.gdfra_VisaDocumentTypes:
                    // Document types are listed by Id as text, so the saved selection must hold
                    // ids for a box to be checked.
                    return Helper.GetStringCheckBoxList(selected, "visadocumenttypecheckbox", VALDEDOR.Visa.VisaDocumentTypeBL.FetchAll().Select(d => d.Id.ToString()).ToList(), 300, 200);
            }
            // Rule types without a case above get no markup.
            return null;
        }
    }
}
