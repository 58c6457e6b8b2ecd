using System.Collections.Generic;
using TalviNex.MeetGreet;

namespace ObbeMex.MeetGreet
{
    /// <summary>Meet and greet search (setting MeetGreet_URL): the supplier's offers for the request, unpriced.</summary>
    public static class MeetGreet_SearchWS
    {
        public static List<MeetGreet_Search_Result> MeetGreetResult(MeetGreet_Search_RQ objMeetGreet_Search_RQ)
        {
            return SupplierJson.Post<List<MeetGreet_Search_Result>>("MeetGreet", "Search", objMeetGreet_Search_RQ) ?? new List<MeetGreet_Search_Result>();
        }
    }
}
