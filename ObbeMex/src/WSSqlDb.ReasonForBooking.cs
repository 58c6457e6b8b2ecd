using System.Linq;
using MELTAFEN.Data;
using Microsoft.EntityFrameworkCore;

namespace ObbeMex
{
    public partial class WSSqlDb
    {
        /// <summary>The text of the reason for booking (ReasonforBooking) with this id; null when there is none.</summary>
        public static string FetchReasonForBookingById(int Reasonid)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.ReasonforBooking.Where(r => r.Reasonid == Reasonid).Select(r => r.Reason).FirstOrDefault();
            }
        }

        /// <summary>The code of the reason for booking with this id (its ReasonCode column); null when there is none.</summary>
        public static string FetchReasonCodeForBookingById(int Reasonid)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.Database.SqlQuery<string>($"SELECT ReasonCode AS Value FROM ReasonforBooking WHERE Reasonid = {Reasonid}").FirstOrDefault();
            }
        }
    }
}
