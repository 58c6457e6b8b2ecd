/*
 * Reads airline booking records: passenger rows by passenger id, master rows by manual id, PNR or
 * master PNR, and also issues new booking references. Each method opens its own database context
 * and materialises results with ToList before that context is disposed. The try-wrapped lookups
 * log failures and return null instead of throwing, while the others let exceptions reach the
 * caller.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.EntityFrameworkCore;
using TalviNex;
using ZentaVik;

namespace VALDEDOR.Air
{
    public static partial class AirBookingsBL
	{
		public static List<BookPaxDetails> Fetch_BookPax_ByPaxId(int PaxId)
		{
			try
			{
				using (STPEntities dbContext = new())
				{
					// Newest bookings come first because rows are sorted by descending booking id.
					return dbContext.BookPaxDetails.Where(w => w.PaxId == PaxId).OrderByDescending(w => w.BookingId).ToList();
				}
			}
			catch (Exception ex)
			{
				Log.Error($"Error in Fetch_BookPax_ByPaxId PaxId {PaxId}", ex);
				return null;
			}
		}

		public static List<BookMaster> FetchTotalManualIdBySeachId(int SearchId)
		{
			using (STPEntities obvatoDB = new())
			{
				// A search id matches either the outbound or the round-trip manual id, and only
				// rows with no voiding user are kept.
				return obvatoDB.BookMaster.Where(c => (c.ManualId == SearchId || c.ManualId_RoundTrip == SearchId) && string.IsNullOrEmpty(c.VoidedByUserId.ToString())).AsNoTracking().ToList();
			}
		}

		public static List<BookMaster> FetchManualBooking()
		{
			using (STPEntities obvatoDB = new())
			{
				// Both null and zero manual ids are excluded, so only linked manual bookings are
				// returned.
				return obvatoDB.BookMaster.Where(c => c.BookingType == En_BookingType.Manual.ToString() && c.ManualId != null && c.ManualId != 0).AsNoTracking().ToList();
			}
		}

		public static List<BookMaster> Fetch_Bookings_ByPNR(string PNR)
		{
			try
			{
				using (STPEntities dbContext = new())
				{
					return dbContext.BookMaster.Where(w => w.PNRNo == PNR).OrderByDescending(w => w.BookingId).ToList();
				}
			}
			catch (Exception ex)
			{
				Log.Error("Error in Fetch_Bookings_ByPNR PNR " + PNR, ex);
				return null;
			}
		}

        public static List<BookMaster> Fetch_Bookings_MasterPNRNo(string MasterPNRNo)
        {
            try
            {
                using (STPEntities dbContext = new())
                {
					// Non-numeric or null input makes Parse throw, which the catch turns into a
					// null result.
					long mPNR = long.Parse(MasterPNRNo);
                    return dbContext.BookMaster.Where(w => w.MasterPNRNo == mPNR).OrderByDescending(w => w.BookingId).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Fetch_Bookings_ByPNR PNR " + MasterPNRNo, ex);
                return null;
            }
        }

        public static string Get_New_BID()
		{
			string BID = "";
			bool Found = true;
			using (STPEntities obvatoDB = new())
			{
				// Draws are repeated until no existing booking holds the candidate reference, with
				// one database count per attempt.
				while (Found)
				{
					Random ran = new();
					BID = ran.Next(9999999).ToString("0000000");
					Found = obvatoDB.BookMaster.Where(w => w.STP_BID == "BID" + BID).Count() > 0;
				}
			}

			// Values are drawn from 0 to 9999998, so padding to seven digits gives a fixed-length
			// reference, e.g. 4521 becomes "BID0004521", the same padded form the loop checks.
			return "BID" + Convert.ToInt32(BID).ToString("0000000");
		}
	}
}
