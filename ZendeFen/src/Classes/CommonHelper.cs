using System.Collections.Generic;
using STPSessionHelper;
using TalviNex.SabreWebservices;

namespace ZendeFen.Classes
{
    public static class CommonHelper
    {
        /// <summary>
        /// keyName + "-" + the first number from start up that no key in keys has, e.g. "tour-2"
        /// when "tour-1" is taken and start is 1.
        /// </summary>
        public static string NextFreeKey(string keyName, List<string> keys, int start = 1)
        {
            int n = start;
            while (keys.Contains(keyName + "-" + n))
            {
                n++;
            }
            return keyName + "-" + n;
        }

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
