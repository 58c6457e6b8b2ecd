using System.Collections.Generic;
using STPSessionHelper;
using TalviNex.SabreWebservices;

namespace ZendeFen.Classes
{
    public static class CommonHelper
    {
        /// <summary>
        /// The itineraries every supplier of a multi-supplier search answered (with bags), as the
        /// search cached them under TOKEN_MultiSupplierRS; none when nothing is cached.
        /// </summary>
        public static List<SupplierSearchResult> GetFlightandBagearchResult(SearchReq Request)
        {
            return SessionHelper.GetObjectFromJson<List<SupplierSearchResult>>($"{Request.token}_MultiSupplierRS") ?? new List<SupplierSearchResult>();
        }
    }
}
