/*
 * Counts WS_Usage_History rows per booking type and stores the Air, Hotel and Insurance counts in
 * static counters on OBVATOStaticData, so they can be read later without a query.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System.Linq;

namespace VALDEDOR
{
    public static class WS_Usage_HistoryBL
    {      
        public static void Set_CurrnetServiceUsage_Count()
        {
            try
            {                
                using (STPEntities db = new STPEntities())
                {
                    // The grouping and counting run in the database, and the query is enumerated
                    // inside the using block while the context is still open.
                    var data = from o in db.WS_Usage_History.GroupBy(b => b.BookingType)
                               select new { BookingType = o.Key, UsageCount = o.Count() };
                    // Other booking types are ignored, and a module with no rows keeps its old
                    // count. Any error is swallowed, so counters already set stay updated and the
                    // rest keep their previous values.
                    foreach (var item in data)
                    {
                        if (item.BookingType == En_STP_Module.Air.ToString())
                        {
                            OBVATOStaticData.Air_NoOfService_Used = item.UsageCount;
                        }
                        else if (item.BookingType == En_STP_Module.Hotel.ToString())
                        {
                            OBVATOStaticData.Hotel_NoOfService_Used = item.UsageCount;
                        }
                        else if (item.BookingType == En_STP_Module.Insurance.ToString())
                        {
                            OBVATOStaticData.Ins_NoOfService_Used = item.UsageCount;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
