/*
 * Narrows the hotel search results held in session to those matching a user's filter choices.
 * FilterResult reads the full result list from session, builds new result objects from it, and
 * applies each set filter in turn: price, name, supplier, rating, chain, policy, refund, amenity,
 * meal, property type, location and distance. It saves the full filtered list to session under
 * FilteredRecord and returns only the page named by the stored search request.
 * FilterResultByApprovalRule applies just the price and rating filters to the session results,
 * with no paging or session write. BuildContainsExpression composes an OR-of-equals predicate from
 * a list of values.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Data;
using TalviNex.Hotel;
using TalviNex;
using STPSessionHelper;
using MELTAFEN.Models;
using System.Linq.Expressions;
using VALDEDOR.Users;
using System.Numerics;
using ObbeMex;

namespace VALDEDOR.Hotel
{
    public partial class HotelCommonBL
    {
        /// <summary>
        /// Filter All Result
        /// </summary>
        public static List<Hotel_Search_Result> FilterResult(HotelSearchFilter objFilter, string FilterBy = null)
        {
            string MappingFlag = Shared.Value("Giata_IsActive") ?? "0";
            int MappingStatus = Convert.ToInt32(string.IsNullOrEmpty(MappingFlag) ? "0" : Shared.Value("Giata_IsActive"));
            // When the configured format is empty, prices are rounded to two decimals before the
            // price-range test below.
            string decimalFormat = Shared.Value("Currency_DecimalDigit_Format").ToString();
            if (string.IsNullOrEmpty(decimalFormat))
            {
                decimalFormat = "0.00";
            }
            List<Hotel_Search_Result> AllResult;
            List<Hotel_Search_Result> CopyAllResult = new List<Hotel_Search_Result>();
            Hotel_Search_RQ objRQ = new Hotel_Search_RQ();
            AllResult = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.SearchResult.ToString());
            // The map view keeps only hotels whose latitude and longitude are both non-null,
            // non-empty and not "0", so every plotted result has a position.
            if (FilterBy != null && FilterBy.ToLower() == "map")
            {
                AllResult = AllResult.Where(c => c.Latitude != null && c.Longitude != null && c.Latitude != "0" && c.Longitude != "0" && c.Latitude != "" && c.Longitude != "").ToList();
            }
            // The filters below work on new Hotel_Search_Result objects built from each session
            // entry, and each filter replaces CopyAllResult with a narrower list.
            foreach (var search in AllResult)
            {
                CopyAllResult.Add(new Hotel_Search_Result(search));
            }
            if (objFilter.SelectedPrefered != null)
            {
                CopyAllResult = CopyAllResult.Where(c => objFilter.SelectedPrefered.Contains(c.PreferedNo.ToString())).ToList();
            }
            // The range is applied only when FromPrice is above zero. Each PriceFrom is first
            // rounded through the decimal format, so with "0.00" a price of 149.996 becomes 150.00
            // and passes when ToPrice is 150.
            if (objFilter.FromPrice > 0)
            {
                CopyAllResult.ForEach(cc =>
                {
                    cc.PriceFrom = Convert.ToDecimal(cc.PriceFrom.ToString(decimalFormat));
                });
                CopyAllResult = CopyAllResult.Where(i => i.PriceFrom >= objFilter.FromPrice && i.PriceFrom <= objFilter.ToPrice).ToList();
            }
            if (objFilter.SearchHotelName != null)
            {
                CopyAllResult = CopyAllResult.Where(c => c.HotelName.ToLower().Contains(objFilter.SearchHotelName.ToLower())).ToList();
            }
            if (objFilter.SelectedSupplier != null)
            {
                CopyAllResult = CopyAllResult.Where(c => objFilter.SelectedSupplier.Contains(c.ServiceType.ToString())).ToList();
            }
            if (objFilter.SelectedRating != null)
            {
                CopyAllResult = CopyAllResult.Where(c => objFilter.SelectedRating.Contains(c.HotelCategory.ToString())).ToList();
            }
            if (!string.IsNullOrEmpty(objFilter.SearchHotelLocation))
            {
                CopyAllResult = CopyAllResult.Where(c => c.Address != null && c.Address.ToLower().Contains(objFilter.SearchHotelLocation.ToLower())).ToList();
            }
            if (objFilter.HotelChainList != null)
            {
                List<Hotel_Search_Result> filteredResult = new List<Hotel_Search_Result>();

                // Hotels with no chain code are dropped. Each filter entry holds two codes
                // separated by '#', and a hotel is kept when its code equals either part. A hotel
                // matched by two entries is added twice.
                foreach (var search in CopyAllResult.Where(c => !string.IsNullOrEmpty(c.HotelChainCode)))
                {
                    foreach (string hotelChainCode in objFilter.HotelChainList)
                    {
                        if (hotelChainCode.Split('#')[0] == Convert.ToString(search.HotelChainCode) || hotelChainCode.Split('#')[1] == Convert.ToString(search.HotelChainCode))
                        {
                            filteredResult.Add(search);
                        }
                    };
                };
                CopyAllResult = filteredResult;
            }
            // Preferred, in-policy and out-of-policy flags each narrow the list in turn, so
            // setting both policy flags leaves nothing.
            if (objFilter.IsPreferred)
            {
                CopyAllResult = CopyAllResult.Where(c => c.Is_Preferred).ToList();
            }
            if (objFilter.IsInPolicy)
            {
                CopyAllResult = CopyAllResult.Where(c => c.Is_InPolicy).ToList();
            }
            if (objFilter.IsOutPolicy)
            {
                CopyAllResult = CopyAllResult.Where(c => !c.Is_InPolicy).ToList();
            }
            // When both refund flags are set, or neither is, refundability is not filtered. Only a
            // single flag restricts the list.
            if (!(objFilter.Refundable && objFilter.NonRefundable))
            {
                if (objFilter.Refundable)
                {
                    CopyAllResult = CopyAllResult.Where(c => c.Refundable).ToList();
                }
                if (objFilter.NonRefundable)
                {
                    CopyAllResult = CopyAllResult.Where(c => !c.Refundable).ToList();
                }
            }
            if (objFilter.Amenities != null && objFilter.Amenities != "")
            {

                // Retrieve all amenities and filter based on user selection
                foreach (var search in CopyAllResult.Where(c => c.AmenitiesList != null))
                {
                    List<Hotel_Amenities> amenityDicts = HotelAmenitiesBL.FetchAllAmenities()
                                        .Where(a => !string.IsNullOrEmpty(a.AmenitiesName))
                                        .ToList();

                    List<string> selectedamenity = objFilter.Amenities.Split(',')
                                        .Select(a => a.Trim())
                                        .ToList();
                    var amenityDict = amenityDicts.Where(a => selectedamenity.Contains(a.AmenitiesName.Trim()))
                                        .SelectMany(a => (a.SupplierText ?? "").Split(',').Select(am => am.Trim()))
                                        .ToList();

                    CopyAllResult = CopyAllResult
                    .Where(a => a.AmenitiesList != null &&
                    a.AmenitiesList.Values
                        .SelectMany(v => v.Split(','))
                        .Select(v => v.Trim())
                        .Any(v => amenityDict.Contains(v)))
                    .ToList();


                }
            }

            if (objFilter.PropertyType != null && objFilter.PropertyType != "")
            {
                // The test is reversed from the other text filters: the filter string must contain
                // the hotel's type, ignoring case. A filter of "Hotel,Apartment" therefore keeps a
                // hotel typed "apartment".
                CopyAllResult = CopyAllResult.Where(c => c.PropertyType != null && objFilter.PropertyType.ToLower().Contains(c.PropertyType.ToLower())).ToList();
            }

            if (objFilter.Meals != null && objFilter.Meals != "")
            {
                // Works like the amenity filter. Selected meal names map to supplier meal terms,
                // and a hotel is kept when any comma-split part of its Meal text matches one.
                var mealDicts = HotelMealBL.FetchAllMeal().Where(c => !string.IsNullOrEmpty(c.MealName)).ToList();
                List<string> selectedMeals = objFilter.Meals.Split(',').Select(m => m.Trim()).ToList();

                var supplierMealMapping = mealDicts.Where(m => selectedMeals.Contains(m.MealName.Trim()))
                                                   .SelectMany(m => (m.SupplierText ?? "").Split(',').Select(st => st.Trim()))
                                                   .ToList();

                CopyAllResult = CopyAllResult
                                        .Where(h => !string.IsNullOrEmpty(h.Meal) &&
                                                    h.Meal.Split(',').Select(m => m.Trim()).Any(m => supplierMealMapping.Contains(m)))
                                        .ToList();

            }

            if (objFilter.LocationList != null)
            {
                // Addresses must equal a list entry exactly, unlike the substring match used for
                // SearchHotelLocation.
                CopyAllResult = CopyAllResult.Where(c => c.Address != null && objFilter.LocationList.Contains(c.Address)).ToList();
            }

            if (!string.IsNullOrEmpty(objFilter.HotelLandmarkLatLong))
            {
                // The landmark is given as "latitude,longitude", and the first two comma parts are
                // parsed as doubles.
                double Lat = Convert.ToDouble(objFilter.HotelLandmarkLatLong.Split(",")[0]);
                double Long = Convert.ToDouble(objFilter.HotelLandmarkLatLong.Split(",")[1]);
                var radiusSetting = Shared.Value("MISC_HotelSearchFilterRadiusKm");
                // With no radius setting the radius is 0 km, so only hotels at zero computed
                // distance from the landmark remain.
                int radiusKm = string.IsNullOrEmpty(radiusSetting) ? 0 : Convert.ToInt32(radiusSetting);
                CopyAllResult = CopyAllResult.Where(h =>
                {
                   
                    // Hotels missing either coordinate are excluded, never treated as nearby.
                    if (string.IsNullOrEmpty(h.Latitude) || string.IsNullOrEmpty(h.Longitude)) return false;

                    double hotelLat = Convert.ToDouble(h.Latitude);
                    double hotelLong = Convert.ToDouble(h.Longitude);

                    double distance = HotelCommonBL.GetDistanceInKm(Lat, Long, hotelLat, hotelLong);
                    return distance <= radiusKm;
                }).ToList();
            }
            if (!string.IsNullOrEmpty(objFilter.CorporateOffice))
            {
                // The office is looked up by the numeric id in CorporateOffice. Hotels are kept
                // within objFilter.DefaultRadius of its coordinates, not within the configured
                // landmark radius.
                CorporateOffice lstCO = CorporateBL.FetchCorporateOfficeByCorporateOfficeId(Convert.ToInt32(objFilter.CorporateOffice));
                double Lat = Convert.ToDouble(lstCO.Latitude);
                double Long = Convert.ToDouble(lstCO.Longitude);
                CopyAllResult = CopyAllResult.Where(h =>
                {
                    if (string.IsNullOrEmpty(h.Latitude) || string.IsNullOrEmpty(h.Longitude)) return false;

                    double hotelLat = Convert.ToDouble(h.Latitude);
                    double hotelLong = Convert.ToDouble(h.Longitude);

                    double distance = HotelCommonBL.GetDistanceInKm(Lat, Long, hotelLat, hotelLong);
                    return distance <= objFilter.DefaultRadius;
                }).ToList();
            }
            // The whole filtered list is saved before paging, so later page requests can use
            // FilteredRecord.
            SessionHelper.SetObjectAsJson(En_Session.FilteredRecord.ToString(), CopyAllResult);
            objRQ = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.SearchRQ.ToString());
            // A search request with no PageId gets the first page. GetRecordsForPage cuts the
            // requested page from the filtered list.
            CopyAllResult = GetRecordsForPage(objRQ.PageId == null ? 1 : (int)objRQ.PageId, CopyAllResult);
            return CopyAllResult;
        }

        /// <summary>
        /// Unlike FilterResult, this compares raw PriceFrom values with no rounding, applies only
        /// the price and rating filters, and returns every match without paging or saving to
        /// session.
        /// </summary>
        public static List<Hotel_Search_Result>  FilterResultByApprovalRule(HotelSearchFilter objFilter)
        {
            List<Hotel_Search_Result> CopyAllResult = new List<Hotel_Search_Result>();
            List<Hotel_Search_Result> AllResult = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.SearchResult.ToString());
            foreach (var search in AllResult)
            {
                CopyAllResult.Add(new Hotel_Search_Result(search));
            }
            if (objFilter.FromPrice > 0)
            {
                CopyAllResult = CopyAllResult.Where(i => i.PriceFrom >= objFilter.FromPrice && i.PriceFrom <= objFilter.ToPrice).ToList();
            }
            if (objFilter.SelectedRating != null)
            {
                CopyAllResult = CopyAllResult.Where(c => objFilter.SelectedRating.Contains(c.HotelCategory.ToString())).ToList();
            }
            return CopyAllResult;
        }  
        /// <exception cref="ArgumentNullException"></exception>
        private static Expression<Func<TElement, bool>> BuildContainsExpression<TElement, TValue>(Expression<Func<TElement, TValue>> valueSelector, IEnumerable<TValue> values)
        {
            if (null == valueSelector)
            {
                throw new ArgumentNullException("valueSelector");
            }

            if (null == values)
            {
                throw new ArgumentNullException("values");
            }

            // The returned lambda reuses the selector's own parameter, so the selector body can be
            // embedded directly in each equality test.
            ParameterExpression p = valueSelector.Parameters.Single();

            // An empty value list yields a predicate that rejects every element, rather than an
            // empty OR.
            if (!values.Any())
            {
                return e => false;
            }
            // Each value becomes a test comparing the selector body with a constant of type
            // TValue. For values {1, 2} and selector x => x.Id, the body is x.Id == 1 Or x.Id ==
            // 2.
            var equals = values.Select(value =>
                (Expression)Expression.Equal(valueSelector.Body, Expression.Constant(value, typeof(TValue))));

            // Expression.Or joins the tests with a non-short-circuiting OR, folding left across
            // the list in order.
            var body = equals.Aggregate(Expression.Or);

            return Expression.Lambda<Func<TElement, bool>>(body, p);
        }
    }
}
