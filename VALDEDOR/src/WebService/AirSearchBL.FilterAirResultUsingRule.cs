using System.Collections.Generic;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>
        /// Filters the search results held for the approval rules (CommonFilterRuleBL.FilterByApprovalRule)
        /// by one rule's filters, on fresh copies, leaving the session untouched.
        /// </summary>
        public static List<AirResult> FilterAirResultUsingRule(AirSearchFilter objAirSearchFilter)
        {
            return FilterAirFare(objAirSearchFilter, SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.Session_AirSearch_Result.ToString()));
        }
    }
}
