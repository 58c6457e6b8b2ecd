/*
 * Loads air service rules (fees and deal rules) and applies them to searches, bookings and an
 * admin grid. FetchSelectedServiceRule_Active builds the filter for the stored procedure from its
 * arguments and from session state: the saved search, the logged-in user and the corporate or
 * sub-agency login ids. It then turns each returned row into an Air_ServiceRule with its rule type
 * attached. VoidServiceFeeRule works out which customer a booking belongs to, gets that customer's
 * rules through VoidFee_ServiceRules and reads the void fee from them. FetchGridData filters the
 * grid rows by creator, applied-to type and sub-agency and converts their amounts. Most paths read
 * HttpContextHelper.Current.Session, so they need a live request with session.
 */
using TalviNex;
using TalviNex.SabreWebservices;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using STPSessionHelper;

using System.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using VALDEDOR;
using ObbeMex;

namespace VALDEDOR.Air
{
    public static partial class AirServiceRuleBL
    {
        #region Fetch All Record

        /// <summary>
        /// Returns the active rules with their rule types loaded by Include in the same query, all
        /// read before the context is disposed. Any exception is logged and turned into null, so
        /// callers must handle null as well as an empty list.
        /// </summary>
        public static List<Air_ServiceRule> FetchAll_Active()
        {
            try
            {
                using (var context = new STPEntities())
                {
                    return context.Air_ServiceRule.Include("Air_ServiceRuleTypes").Where(ServiceRule => ServiceRule.IsActive == true).ToList();
                    
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAll_Active", ex);
                return null;
            }
        }

        /// <summary>
        /// Collects filter values from the arguments and the session, calls
        /// Usp_GetAppliedAirserviceRule and copies each row into a new Air_ServiceRule. The
        /// applied-to pair comes from the session only when the caller leaves either value unset.
        /// The search source can still replace the type afterwards. Any exception, including a
        /// failed Convert.ToInt32 on a session id, is logged and returns null.
        /// </summary>
        public static List<Air_ServiceRule> FetchSelectedServiceRule_Active(string ApplyToType = "", int ApplyToId = 0)
        {
            try
            {
                using (var context = new STPEntities())
                {
                    // These defaults reach the procedure whenever the saved search lacks a value:
                    // empty strings, no return date and trip type zero.
                    string FlightType = "";
                    string SupplierCode = "";
                    string DestCity = "";
                    string OrigCity = "";
                    DateTime? ReturnDate = null;
                    int TripTypeId = 0;

                    // Starts from an empty search object so the reads below have something to work
                    // on when no search is stored; if SearchObj exists in session it replaces this
                    // one.
                    TalviNex.SabreWebservices.AirSearch searchInfo = new TalviNex.SabreWebservices.AirSearch();
                    if (HttpContextHelper.Current.Session.GetString(En_Session.SearchObj.ToString()) != null)
                    {
                        searchInfo = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.SearchObj.ToString());
                    }

                    // A caller that passes both a type and a non-zero id keeps them here.
                    // Otherwise a corporate login takes precedence over a sub-agency login when
                    // both session keys exist.
                    if (ApplyToType == "" || ApplyToId == 0)
                    {
                        if (HttpContextHelper.Current.Session.GetString(En_Session.UserInfo.ToString()) != null)
                        {
                            var CurrentUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserInfo.ToString());
                            if (CurrentUser != null)
                            {
                                if (CurrentUser.GroupType != null)
                                {
                                    // Users with no group type or with group type WLK get nothing
                                    // from this block, so the caller's values (possibly empty and
                                    // zero) are sent on unchanged.
                                    if (CurrentUser.GroupType != "WLK")
                                    {
                                        if (HttpContextHelper.Current.Session.GetString(En_Session.LoginCorporateId.ToString()) != null)
                                        {
                                            ApplyToType = En_ServiceFeeType_Applied_Type.Corporate.ToString();
                                            ApplyToId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginCorporateId.ToString()));
                                        }
                                        else if (HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyID.ToString()) != null)
                                        {
                                            ApplyToType = En_ServiceFeeType_Applied_Type.SubAgency.ToString();
                                            ApplyToId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyID.ToString()));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                    // Booking search and availability-calendar search force the type to META, and
                    // MOAP search forces MOAP. ApplyToId keeps whatever value was chosen above,
                    // and any other source leaves the type alone.
                    if(searchInfo.SearchFrom != null)
                    {
                       if(searchInfo.SearchFrom == En_Search_RQ_Type.BookingSearch.ToString() || searchInfo.SearchFrom == En_Search_RQ_Type.B2BSearchAvailabilityCalendar.ToString())
                        {
                            ApplyToType = "META";
                        }
                        else if(searchInfo.SearchFrom == En_Search_RQ_Type.MOAPSearch.ToString())
                        {
                            ApplyToType = "MOAP";
                        }
                    }

                    // The current time is always sent as the from date, while the return-date
                    // argument takes the first fare location's departure date.
                    DateTime? fromDate = DateTime.Now;

                    if(searchInfo != null) 
                    {
                        // Only the first fare location is read, so for a multi-leg search the
                        // origin, destination and date all come from the first leg.
                        if(searchInfo.FareLocations != null)
                        {
                            if (searchInfo.FareLocations.FirstOrDefault().DepartureOn != null)
                            {
                                ReturnDate = searchInfo.FareLocations.FirstOrDefault().DepartureOn;
                            }

                            if(searchInfo.FareLocations.FirstOrDefault().ArrivalLocation != null)
                            { 
                                DestCity = searchInfo.FareLocations.FirstOrDefault().ArrivalLocation;
                            }

                            if (searchInfo.FareLocations.FirstOrDefault().DepartureLocation != null)
                            {
                                OrigCity = searchInfo.FareLocations.FirstOrDefault().DepartureLocation;
                            }
                        }
                        
                        // IncludeAirlines is passed to the procedure unchanged as the supplier
                        // code.
                        if(searchInfo.IncludeAirlines !=null)
                        {
                            SupplierCode = searchInfo.IncludeAirlines;
                        }
                    }

                    // Keeps only the text between the first "(" and the last ")". For "Dubai
                    // (DXB)", opening is 6 and closing is 10, so Substring(7, 3) yields "DXB". If
                    // there is no bracket, or the bracket sits at index 0, the whole string is
                    // kept because both indexes must be above zero.
                    int opening_bracket = DestCity.IndexOf("(");
                    int closing_bracket = DestCity.LastIndexOf(")");
                    if (opening_bracket > 0 && closing_bracket > 0)
                    {
                        DestCity = DestCity.Substring(opening_bracket + 1, closing_bracket - opening_bracket - 1);
                    }

                    // The origin is extracted the same way as the destination. The indexes start
                    // at zero so that a null OrigCity skips the substring step.
                    int opening_bracketorig = 0;
                    int closing_bracketorig = 0;
                    if (OrigCity !=null)
                    {
                        opening_bracketorig = OrigCity.IndexOf("(");
                        closing_bracketorig = OrigCity.LastIndexOf(")");
                    }
                    
                    if (opening_bracketorig > 0 && closing_bracketorig > 0)
                    {
                        OrigCity = OrigCity.Substring(opening_bracketorig + 1, closing_bracketorig - opening_bracketorig - 1);
                    }

                    // A zero trip type or an empty flight type leaves the defaults set above.
                    if(searchInfo.TripTypeId != 0)
                    {
                        TripTypeId = searchInfo.TripTypeId;
                    }

                    if(!string.IsNullOrEmpty(searchInfo.FlightType))
                    {
                        FlightType = searchInfo.FlightType;
                    }
                    // When the shared setting Sabre_IsAirAvailability is "1", the journey type of
                    // the first segment of the last stored air result replaces the search's flight
                    // type. With three stored results, index 2 is read.
                    if (ObbeMex.Shared.Value("Sabre_IsAirAvailability").ToString() == "1")
                    {
                        var AirRes = new List<AirResult>();

                        if (HttpContextHelper.Current.Session.GetString(En_Session.AirResult.ToString()) != null)
                        {
                            AirRes = SessionHelper.GetObjectFromJson<List<TalviNex.SabreWebservices.AirResult>>(En_Session.AirResult.ToString());
                            if (AirRes.Count > 0)
                            {
                                int count = AirRes.Count();
                                if (AirRes[count - 1].AirResultFromTo[0].JourneyType != null)
                                {
                                    FlightType = AirRes[count - 1].AirResultFromTo[0].JourneyType;
                                }
                            }
                        }
                    }
                    var allServiceRuleData = new List<Air_ServiceRule>();
                    // Arguments are positional and must match the procedure's parameter order; the
                    // last one is always null here.
                    var Data = context.Usp_GetAppliedAirserviceRule(ApplyToType, ApplyToId, SupplierCode, DestCity, OrigCity, TripTypeId, FlightType, fromDate, ReturnDate,null);
                    // Rule types are loaded once before the loop and matched in memory by
                    // ServiceRuleTypeId, which avoids a query per row; a row with no matching type
                    // gets a null ServiceRuleType.
                    List<Air_ServiceRuleTypes> rsetail = FetchAirServiceRulesTypeList();
                    foreach (var data in Data)
                    {
                        // Each row is copied field by field into a new entity that no context
                        // tracks; any property not assigned below keeps its default value.
                        var sfdata = new Air_ServiceRule();
                        sfdata.Amount = data.Amount;
                        sfdata.Percentage = data.Percentage;
                        sfdata.ServiceRuleId = data.ServiceRuleId;
                        sfdata.ServiceRuleTypeId = data.ServiceRuleTypeId;
                        sfdata.SFType = data.SFType;
                        sfdata.PCC = data.PCC;
                        sfdata.TourCode = data.TourCode;
                        sfdata.PricingType = data.PricingType;
                        sfdata.TripTypeRuleId_List = data.TripTypeRuleId_List;
                        sfdata.IsActive = data.IsActive;
                        sfdata.IsDealcode = data.IsDealcode;
                        sfdata.FareClassList = data.FareClassList;
                        sfdata.CountryCode = data.CountryCode;
                        sfdata.CityCodeList = data.CityCodeList;
                        sfdata.ViaCountryCode = data.ViaCountryCode;
                        sfdata.ViaCityCode = data.ViaCityCode;
                        sfdata.AppliedTo_Type = data.AppliedTo_Type;
                        sfdata.AppliedTo_List = data.AppliedTo_List;
                        sfdata.AirlineCodeList = data.AirlineCodeList;
                        sfdata.ValidatingAirlineList = data.ValidatingAirlineList;
                        sfdata.ServiceRuleType = rsetail.Where(t => t.ServiceRuleTypeId == Convert.ToInt32(data.ServiceRuleTypeId)).FirstOrDefault();

                        sfdata.ApplyOn = data.ApplyOn;
                        sfdata.IsRetain = data.IsRetain;
                        sfdata.ExecutionSequence = data.ExecutionSequence;
                        sfdata.FareBasisCode = data.FareBasisCode;
                        sfdata.FromAmount = data.FromAmount;
                        sfdata.ToAmount = data.ToAmount;
                        sfdata.JourneyType = data.JourneyType;
                        sfdata.SlabApplyOn = data.SlabApplyOn;
                        sfdata.Supplier = data.Supplier;
                        sfdata.CouponCode  = data.CouponCode;
                        sfdata.RBD_Code = data.RBD_Code;
                        sfdata.TravelDateFrom = data.TravelDateFrom;
                        sfdata.TravelDateTo = data.TravelDateTo;
                        sfdata.SaleDateFrom = data.SaleDateFrom;
                        sfdata.SaleDateTo = data.SaleDateTo;
                        sfdata.BookFromDays = data.BookFromDays;
                        sfdata.BookToDays = data.BookToDays;
                        sfdata.Deal_Code = data.Deal_Code;
                        sfdata.FlightNo = data.FlightNo;
                        sfdata.CreatedBy = data.CreatedBy;
                        sfdata.ApplicableType = data.ApplicableType;
                        sfdata.ADTAmount = data.ADTAmount;
                        sfdata.CHDAmount = data.CHDAmount;
                        sfdata.INFAmount = data.INFAmount;
                        sfdata.ADTPercentage = data.ADTPercentage;
                        sfdata.CHDPercentage = data.CHDPercentage;
                        sfdata.INFPercentage = data.INFPercentage;
                        sfdata.A2AManualTemplateGroupID = data.A2AManualTemplateGroupID;
                        sfdata.MultiSupplierId = data.MultiSupplierId;

                        allServiceRuleData.Add(sfdata);
                    }

                    // An empty list means the procedure returned no rows, while null means an
                    // exception was caught.
                    return allServiceRuleData;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchSelectedServiceRule_Active", ex);
                return null;
            }
        }


        #endregion
        /// <summary>
        /// Passes its arguments straight through. FetchSelectedServiceRule_Active already catches
        /// its own exceptions and returns null, so a null here comes from that call.
        /// </summary>
        public static List<Air_ServiceRule> VoidFee_ServiceRules(string ApplyToType = "", int ApplyToId = 0)
        {
            try
            {
                return FetchSelectedServiceRule_Active(ApplyToType, ApplyToId);
            }
            catch (Exception ex)
            {
                Log.Error("Error in VoidFee_ServiceRules", ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the void fee for a booking, or 0 when no rule matches or the matching loop
        /// throws. A sub-agency takes precedence over a corporate. With neither, the type is empty
        /// and the id zero, which makes FetchSelectedServiceRule_Active fall back to the session
        /// user.
        /// </summary>
        public static decimal VoidServiceFeeRule(int Bookingid)
        {
            decimal VoidFee = 0;

            // This lookup and the checks below run outside the try, so exceptions raised here
            // reach the caller instead of yielding 0.
            BookMaster Book = BookingBL.Fetch_By_BookingId(Bookingid);
            string sfAppliedType = "";
            int userId = 0;

            if (Book.SubAgencyId != null && Convert.ToInt32(Book.SubAgencyId) > 0)
            {
                sfAppliedType = En_ServiceFeeType_Applied_Type.SubAgency.ToString();
                userId = Convert.ToInt32(Book.SubAgencyId);
            }
            else if (Book.CorporateId != null && Convert.ToInt32(Book.CorporateId) > 0)
            {
                sfAppliedType = En_ServiceFeeType_Applied_Type.Corporate.ToString();
                userId = Convert.ToInt32(Book.CorporateId);
            }
            
            List<Air_ServiceRule> serviceFees = VoidFee_ServiceRules(sfAppliedType, userId);

            try
            {
                if (serviceFees != null)
                {
                    foreach (Air_ServiceRule serviceFee in serviceFees)
                    {
                        // A rule matches when it has no supplier, or when its supplier equals the
                        // booking's and its PCC is either empty or equal to the booking's
                        // non-empty TP_PCC. For example, a rule for supplier S with empty PCC
                        // matches every booking from S, while PCC "ABC" matches only bookings
                        // whose TP_PCC is "ABC".
                        if (string.IsNullOrEmpty(serviceFee.Supplier) || ((serviceFee.Supplier == Book.Supplier) && (string.IsNullOrEmpty(serviceFee.PCC) || ((!string.IsNullOrEmpty(Book.TP_PCC)) && (string.IsNullOrEmpty(Book.TP_PCC) || Book.TP_PCC == serviceFee.PCC)))))
                        {
                            // SFType is lowercased before comparing, so any casing of
                            // voidservicefee counts. A null SFType throws here, which the catch
                            // below turns into 0.
                            if (serviceFee.SFType.ToLower() == "voidservicefee")
                            {
                                if (string.IsNullOrEmpty(serviceFee.Supplier) || ((serviceFee.Supplier == Book.Supplier) && (string.IsNullOrEmpty(serviceFee.PCC) || ((!string.IsNullOrEmpty(Book.TP_PCC)) && (string.IsNullOrEmpty(Book.TP_PCC) || Book.TP_PCC == serviceFee.PCC)))))
                                {
                                    // Every match overwrites the previous value, so the last
                                    // matching rule in procedure order decides the fee. A null
                                    // Amount throws, and the catch resets the result to 0.
                                    VoidFee = serviceFee.Amount.Value;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error("", ex);
                VoidFee = 0;
            }
            return VoidFee;
        }

        /// <summary>
        /// Returns the rule with this id, or null, without its rule type loaded. SingleOrDefault
        /// throws if several rows share the id, and there is no catch here.
        /// </summary>
        public static Air_ServiceRule FetchById(int RuleId)
        {
            using (var context = new STPEntities())
            {
                return context.Air_ServiceRule.Where(rule => rule.ServiceRuleId == RuleId).SingleOrDefault();
            }
        }

        /// <summary>
        /// Builds paged grid JSON. All rows from spGetAirserviceRuleDataGrid are materialised
        /// first, so every filter below runs in memory over the full result.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string AppliedTo, string CustomerId)
        {

            using (var context = new STPEntities())
            {
                var data = context.spGetAirserviceRuleDataGrid().ToList().AsQueryable();

                // Amounts are shown in the default currency at rate 1 unless a GSA admin at
                // sub-agency level has a conversion rate from that currency to the sub-agency's
                // currency.
                string CurrencyCode = ObbeMex.Shared.Value("Currency_Default");
                decimal CurrencyRate = 1;
                if (CommonBL.Is_GSAAdmin())
                {
                    vw_Users CurrentUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserInfo.ToString());
                    // A GSA admin sees only the rules they created, with user names compared
                    // case-insensitively; rows with no creator are dropped.
                    data = data.Where(d => !string.IsNullOrEmpty(d.CreatedBy) && d.CreatedBy.ToLower() == CurrentUser.UserName.ToLower());

                    if (HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyID.ToString()) != null) //subagency level need to convert amount
                    {
                        int SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyID.ToString()));
                        if (SubAgencyId > 0)
                        {
                            string SubagencyCurrencyCode = VALDEDOR.Users.SubAgencyBL.FetchCurrencyCode(SubAgencyId);
                            if (!string.IsNullOrEmpty(SubagencyCurrencyCode))
                            {
                                var CurrencyObj = CurrencyMasterBL.FetchConversionRateFromBaseCurrencyNew().Where(c => c.FromCurrency == CurrencyCode && c.ToCurrency == SubagencyCurrencyCode).FirstOrDefault();
                                if (CurrencyObj != null)
                                {
                                    // A stored rate of zero falls back to 1 so that converted
                                    // amounts are not all zero.
                                    CurrencyRate = Convert.ToDecimal(CurrencyObj.Rate) == 0 ? 1 : Convert.ToDecimal(CurrencyObj.Rate);
                                    CurrencyCode = SubagencyCurrencyCode;
                                }
                            }
                        }
                    }
                }

                // For Corporate and SubAgency with an id, a rule is kept if its type matches or is
                // General, and its list is empty or contains "#id#". An id of 12 matches "#5#12#"
                // but not "#112#". If Corporate or SubAgency comes without an id, the final else
                // branch applies instead.
                if (!string.IsNullOrEmpty(AppliedTo))
                {
                    if (!string.IsNullOrEmpty(CustomerId) && AppliedTo == "Corporate")
                    {
                        data = data.Where(d => (d.AppliedTo_Type.ToLower() == AppliedTo.ToLower() || d.AppliedTo_Type == "General") && (string.IsNullOrEmpty(d.AppliedTo_List) || d.AppliedTo_List.Contains("#" + CustomerId + "#")));
                    }
                    else if (!string.IsNullOrEmpty(CustomerId) && AppliedTo == "SubAgency")
                    {
                        data = data.Where(d => (d.AppliedTo_Type.ToLower() == AppliedTo.ToLower() || d.AppliedTo_Type == "General") && (string.IsNullOrEmpty(d.AppliedTo_List) || d.AppliedTo_List.Contains("#" + CustomerId + "#")));
                    }
                    else if (!string.IsNullOrEmpty(CustomerId) && AppliedTo == "Customer Group")
                    {
                        // Customer groups match on the numeric group id, and every General rule is
                        // kept as well. A non-numeric CustomerId throws in Convert.ToInt32.
                        data = data.Where(d => (d.AppliedTo_Type.ToLower() == AppliedTo.ToLower() && d.CustomerGroupID == Convert.ToInt32(CustomerId)) || d.AppliedTo_Type == "General");
                    }
                    else if (AppliedTo.ToUpper() == "META")
                    {
                        // META and MOAP keep only exact-type rules and never include General ones.
                        data = data.Where(d => (d.AppliedTo_Type.ToUpper() == "META"));
                    }
                    else if (AppliedTo.ToUpper() == "MOAP")
                    {
                        data = data.Where(d => (d.AppliedTo_Type.ToUpper() == "MOAP"));
                    }
                    else
                    {
                        data = data.Where(d => d.AppliedTo_Type == AppliedTo || d.AppliedTo_Type == "General");
                    }
                }

                // A sub-agency admin (user type SAA) sees only rules whose list names their
                // sub-agency. This filter is applied on top of the earlier ones, so rules with a
                // null list are always excluded here.
                if (HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyID.ToString()) != null)
                {
                    if (Convert.ToString(HttpContextHelper.Current.Session.GetString(En_Session.LoginCurrentUserType.ToString())) == "SAA")
                    {
                        var subId = Convert.ToString(HttpContextHelper.Current.Session.GetString(En_Session.LoginSubAgencyID.ToString()));
                        data = data.Where(d => d.AppliedTo_List != null && d.AppliedTo_List.Contains("#" + subId + "#"));
                    }
                }

                // The out value is reported as the total record count and used to compute the page
                // total.
                var list = data.GridCommonSettings(grid, out int pageCount);

                // Pages are the record count divided by page size, rounded up: 45 records at 20
                // per page gives 3. A rule's Amount is multiplied by its own CurrencyRate when its
                // trimmed currency code equals the display currency, and by the computed rate
                // otherwise or when it has no code. For example, 50 at rate 3.5 becomes 175.
                // Percentages are never converted.
                return new JsonResult(
                        new
                        {
                            total = (int)Math.Ceiling((double)pageCount / grid.PageSize),
                            page = grid.PageIndex,
                            records = pageCount,
                            rows = list.Select(host => new
                            {
                                host.ServiceRuleId,
                                host.SFType,
                                Amount = host.Amount * (!string.IsNullOrEmpty(host.CurrencyCode)?(host.CurrencyCode.Trim() == CurrencyCode.Trim() ? Convert.ToDecimal(host.CurrencyRate) : CurrencyRate) : CurrencyRate),
                                host.Percentage,
                                host.IsActive,
                                host.IsDealcode,
                                host.ServiceRuleApplyTo,
                                host.IsRetain,
                                host.ApplyOn,
                                host.ExecutionSequence,
                                host.AppliedTo_Type,
                                host.PCC,
                                host.CreatedBy,
                                host.CreatedOn,
                                host.ModifiedBy,
                                host.ModifiedOn,
                                host.CreatedIPAddress,
                                host.ModifiedIPAddress,
                                host.Remarks,
                                
                            }).ToArray()
                        }
                    );
            }
        }

        /// <summary>
        /// Returns the single rule for this customer group, or null. SingleOrDefault throws when
        /// the group has more than one rule.
        /// </summary>
        public static Air_ServiceRule FetchByCustomerGroupid(int groupid)
        {
            using (var context = new STPEntities())
            {
                return context.Air_ServiceRule.Where(rule => rule.CustomerGroupID == groupid).SingleOrDefault();
            }
        }
    }
}
