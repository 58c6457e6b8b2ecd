/*
 * Turns a letter and an encoded selection into a partial view of hotel chains, and copies a saved
 * search filter into a hotel search request. ApplyFilter needs both the cached search results and
 * the saved filter in session; it reads the results' price span to decide whether a price budget
 * applies. It then stores the updated request back in session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.Hotel;
using TalviNex;
using TalviNex.Hotel;
using STPSessionHelper;
using Newtonsoft.Json;

namespace ZendeFen.Areas.Hotel.Controllers
{
    public partial class HomeController : Classes.BaseController
    {

        public ActionResult HotelListing(string Element, string selectedlist)
        {
            // Starts as an empty array so the view always gets a non-null selection when no list
            // is sent.
            string[] selectedLetter = new string[] { };
            if (!string.IsNullOrEmpty(selectedlist))
            {
                // Decodes the selection: "__" becomes a space and "1_2_1" becomes "&", so
                // "Grand__Inn,A1_2_1B" splits into "Grand Inn" and "A&B".
                selectedlist = selectedlist.Replace("__", " ");
                selectedlist = selectedlist.Replace("1_2_1", "&");
                selectedLetter = selectedlist.Split(',');
            }
            ViewBag.Alphabet = Element;
            ViewBag.Selected = selectedLetter;
            Dictionary<string, string> dicHotelChain = HotelCommonBL.FetchHotelChainByAlphabet(Element);
            return RenderPartialView("Search", "_HotelsChain", dicHotelChain);
        }

        /// <summary>
        /// Changes the request in place; when no search results are in session it neither changes
        /// nor saves it.
        /// </summary>
        private void ApplyFilter(Hotel_Search_RQ objHotel_Search_RQ)
        {
            if (SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.lstHotelSearchResult.ToString()) != null)
            {
                HotelSearchFilter objHotelSearchFilter = SessionHelper.GetObjectFromJson<HotelSearchFilter>(En_Session.HotelSearchFilter.ToString());
                List<Hotel_Search_Result> lstHotelSearchResult = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.lstHotelSearchResult.ToString());

                // Get Price Range
                decimal minPriceFrom = lstHotelSearchResult.Min(i => i.PriceFrom);
                // Min and Max throw on an empty list, so the session list must hold at least one
                // result.
                decimal maxPriceFrom = lstHotelSearchResult.Max(i => i.PriceFrom);

                if (objHotelSearchFilter != null)
                {
                    // Price
                    if (!((minPriceFrom == objHotelSearchFilter.FromPrice) && (maxPriceFrom == objHotelSearchFilter.ToPrice)) && objHotelSearchFilter.ToPrice > System.Decimal.Zero)
                    {
                        // A budget is sent only if the filter differs from the full result span
                        // and ToPrice is positive: with results 80 to 250, a filter of 100 to 250
                        // sends "100" and "250", while 80 to 250 clears both.
                        objHotel_Search_RQ.PriceBudget_From = objHotelSearchFilter.FromPrice.ToString();
                        objHotel_Search_RQ.PriceBudget_To = objHotelSearchFilter.ToPrice.ToString();
                    }
                    else
                    {
                        objHotel_Search_RQ.PriceBudget_From = null;
                        objHotel_Search_RQ.PriceBudget_To = null;
                    }

                    // Hotel Chain
                    objHotel_Search_RQ.PreferedHotelChains = null;
                    if (objHotelSearchFilter.HotelChainList != null)
                    {
                        // Joins chains with commas, giving "A,B" for A and B; an empty list leaves
                        // the value null.
                        for (int i = 0, loopTo = objHotelSearchFilter.HotelChainList.Count - 1; i <= loopTo; i++)
                            objHotel_Search_RQ.PreferedHotelChains = objHotel_Search_RQ.PreferedHotelChains + (string.IsNullOrEmpty(objHotel_Search_RQ.PreferedHotelChains) ? "" : ",") + objHotelSearchFilter.HotelChainList[i];
                    }

                    // Rating 
                    objHotel_Search_RQ.Rating = null;
                    if (objHotelSearchFilter.SelectedRating != null)
                    {
                        // Ratings are joined the same way, so 3 and 5 give "3,5".
                        for (int i = 0, loopTo1 = objHotelSearchFilter.SelectedRating.Count - 1; i <= loopTo1; i++)
                            objHotel_Search_RQ.Rating = objHotel_Search_RQ.Rating + (string.IsNullOrEmpty(objHotel_Search_RQ.Rating) ? "" : ",") + objHotelSearchFilter.SelectedRating[i];
                    }
                }
                // Saved even when there is no filter, in which case the request is stored
                // unchanged.
                SessionHelper.SetObjectAsJson(En_Session.HotelSearchPara.ToString(), objHotel_Search_RQ);
            }
        }
    }
}
