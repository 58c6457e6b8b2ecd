/*
 * Collects the search responses already cached in the session for one search token, one per
 * product type, so they can be compared side by side.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ZendeFen.Classes
{
    /// <summary>The search responses of each product of a search, to compare (cached as TOKEN_PRODUCT_RS).</summary>
    public class CompareData
    {
        public Task<Dictionary<ProductType, SearchResponse>> GetAsync(SearchReq Request, LoginRS Login)
        {
            var responses = new Dictionary<ProductType, SearchResponse>();
            // Every ProductType value is probed under "{token}_{product}_RS". Products with
            // nothing cached are left out of the dictionary, and the returned task is already
            // complete.
            foreach (ProductType product in Enum.GetValues(typeof(ProductType)))
            {
                SearchResponse response = SessionHelper.GetObjectFromJson<SearchResponse>($"{Request.token}_{product}_RS");
                if (response != null)
                {
                    responses[product] = response;
                }
            }
            return Task.FromResult(responses);
        }
    }
}
