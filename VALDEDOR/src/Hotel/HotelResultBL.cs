/*
 * Filters, sorts and pages hotel search results that are kept in the user's session under the
 * Hotel_Search_Result key. FilterHotels and FilterHotelsLocation pass the filter work to
 * HotelCommonBL.FilterResult, but only when that session entry exists. Sorting reorders the stored
 * list and saves the result as TempHotelTable. It then cuts out the page named by the stored
 * search request's PageId. FilterHotelsOfMap builds a trimmed copy of results for a map, and
 * CheckSearchRules asks a stored procedure about a destination.
 */
using Webdiyer.WebControls.Mvc;
using TalviNex;
using TalviNex.Hotel;
using ZentaVik;
using MELTAFEN.Models;
using MELTAFEN.Data;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using System;

namespace VALDEDOR.Hotel
{
    public class HotelResultBL
    {
        public static PagedList<Hotel_Search_Result> FilterHotels(HotelSearchFilter objFilter, string FilterBy)
        {
            try
            {
                List<Hotel_Search_Result> result = new List<Hotel_Search_Result>();
                // Filtering runs only when a search result is in session. Otherwise an empty list
                // is wrapped, so callers get an empty page instead of an error.
                if (HttpContextHelper.Current.Session.GetString(En_Session.Hotel_Search_Result.ToString()) != null)
                {
                    result = HotelCommonBL.FilterResult(objFilter, FilterBy);
                    return new PagedList<Hotel_Search_Result>(result, 1, 5000);
                }
                else
                {
                    return new PagedList<Hotel_Search_Result>(result, 1, 5000);
                }
            }
            catch (Exception ex)
            {
                // The failure is logged with the FilterBy value and then rethrown unchanged.
                Log.Error("Error in FilterHotels FilterBy " + FilterBy + " Hotel.HotelResultBL", ex);
                throw;
            }
        }

        public static List<Hotel_Search_Result> FilterHotelsLocation(HotelSearchFilter objFilter)
        {
            List<Hotel_Search_Result> result = new List<Hotel_Search_Result>();
            if (HttpContextHelper.Current.Session.GetString(En_Session.Hotel_Search_Result.ToString()) != null)
            {
                // Passes an empty FilterBy. With no search result in session, the method returns
                // an empty list.
                result = HotelCommonBL.FilterResult(objFilter, "");
            }

            return result;
        }
        public static List<Hotel_Search_Result> FilterHotelsOfMap(List<Hotel_Search_Result> lstHotelResult)
        {
            List<Hotel_Search_Result> result = new List<Hotel_Search_Result>();
            try
            {
                foreach (Hotel_Search_Result cd in lstHotelResult)
                {
                    // Keeps only hotels whose latitude and longitude are both non-null, non-empty
                    // and not the string "0". The values are compared as text, so "0.0" passes.
                    if (cd.Latitude != null && cd.Longitude != null && cd.Latitude != "0" && cd.Longitude != "0" && cd.Latitude != ""
                        && cd.Longitude != "")
                    {
                        // Each kept hotel is copied through the Hotel_Search_Result constructor,
                        // so the assignments below go to the new objects.
                        result.Add(new Hotel_Search_Result(cd));
                    }
                }
                foreach (Hotel_Search_Result item in result)
                {
                    // Descriptive and location text is cleared, which leaves a smaller record for
                    // the map.
                    item.HotelDescription = "";
                    item.Address = "";
                    item.Location = "";
                    item.FirstLocation = "";
                    // Backslashes in the name become hyphens and double quotes are removed. A null
                    // HotelName throws here, and the catch handles it.
                    if (item.HotelName.Contains("\\"))
                    {
                        item.HotelName = item.HotelName.Replace("\\", "-");
                    }
                    if (item.HotelName.Contains("\""))
                    {
                        item.HotelName = item.HotelName.Replace("\"", "");
                    }
                    item.RoomTypeName = "";
                }
                return result;
            }
            catch (Exception ex)
            {
                Log.Error("Error in FilterHotelsOfMap Hotel.HotelResultBL", ex);
                // On any error the list built so far is returned, and its later items may not be
                // cleaned yet.
                return result;
            }
        }
        public static string CheckSearchRules(string Destination)
        {
            using (STPEntities _DbContext = new STPEntities())
            {
                // The language comes from CommonBL.GetLanguageId. SingleOrDefault throws if the
                // procedure returns more than one row.
                var result = _DbContext.Usp_Hotel_CheckSearchRules(Destination, CommonBL.GetLanguageId()).Select(s => s.Result).SingleOrDefault();
                return result.ToString();
            }
        }
        public static PagedList<Hotel_Search_Result> Sorting(En_HotelSortOrderColumn SortColum, string SortOrder)
        {
            // Reads the full result list from session. The sorting below expects that list to be
            // present.
            List<Hotel_Search_Result> lstHotelResult = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.Hotel_Search_Result.ToString());
            // Ascending sorts on the key "not preferred", so preferred hotels (key false) come
            // first. Descending sorts on "preferred", so the true key comes first.
            if (SortColum == En_HotelSortOrderColumn.IsPreferred)
            {
                if (SortOrder == "asc")
                {
                    lstHotelResult = lstHotelResult.OrderBy(c => c.Is_Preferred == false).ToList();
                }
                else
                {
                    lstHotelResult = lstHotelResult.OrderByDescending(c => c.Is_Preferred == true).ToList();
                }
            }
            else if (SortColum == En_HotelSortOrderColumn.Price)
            {
                if (SortOrder == "asc")
                {
                    // Any SortOrder other than "asc" sorts in descending order.
                    lstHotelResult = lstHotelResult.OrderBy(c => c.PriceFrom).ToList();
                }
                else
                {
                    lstHotelResult = lstHotelResult.OrderByDescending(c => c.PriceFrom).ToList();
                }
            }
            // This is a new if rather than an else-if, so the Hotel and Rating checks always run.
            // Each column still matches only one branch.
            if (SortColum == En_HotelSortOrderColumn.Hotel)
            {
                if (SortOrder == "asc")
                {
                    lstHotelResult = lstHotelResult.OrderBy(c => c.HotelName).ToList();
                }
                else
                {
                    lstHotelResult = lstHotelResult.OrderByDescending(c => c.HotelName).ToList();
                }
            }
            else if (SortColum == En_HotelSortOrderColumn.Rating)
            {
                if (SortOrder == "asc")
                {
                    // Rating is sorted by HotelCategory.
                    lstHotelResult = lstHotelResult.OrderBy(c => c.HotelCategory).ToList();
                }
                else
                {
                    lstHotelResult = lstHotelResult.OrderByDescending(c => c.HotelCategory).ToList();
                }
            }
            // The whole sorted list is stored under TempHotelTable before it is cut down to one
            // page.
            SessionHelper.SetObjectAsJson(En_Session.TempHotelTable.ToString(), lstHotelResult);
            // PageId from the stored search request picks the page, and GetRecordsForPage reduces
            // the list to that page before it is wrapped.
            lstHotelResult = HotelCommonBL.GetRecordsForPage(SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString()).PageId.Value, lstHotelResult);
            return new PagedList<Hotel_Search_Result>(lstHotelResult, 1, 5000);
        }
    }
}
