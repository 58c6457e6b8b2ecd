/*
 * Fetches the dashboard's booking counts, grouped by service, supplier or channel. Each fetch
 * calls one stored procedure through a new STPEntities context that is disposed afterwards. The
 * user id passes through unchanged, NoOfDays turns the filter into a day count, and a branch id is
 * sent only when it is positive.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    /// <summary>
    /// Booking counts of the dashboard charts, by service, supplier and channel.
    /// </summary>
    public static class BookingDetailsBL
    {
        public static List<spDashbookingbyservice_Result> FetchBookingByServices(int? UserId, string FilterType = null, int? BranchId = null)
        {
            using (STPEntities entity = new STPEntities())
            {
                // A BranchId of 0, a negative id or null all reach the procedure as null. Example:
                // BranchId 3 with filter "ThisWeek" sends 3 and 7. ToList copies the rows before
                // the context closes.
                return entity.spDashbookingbyservice(UserId, NoOfDays(FilterType), BranchId > 0 ? BranchId : null).ToList();
            }
        }

        public static List<spDashbookingbysupplier_Result> FetchBookingBySupplier(int? UserId, string FilterType = null, int? BranchId = null)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.spDashbookingbysupplier(UserId, NoOfDays(FilterType), BranchId > 0 ? BranchId : null).ToList();
            }
        }

        public static List<spDashbookingbychanel_Result> FetchBookingByChannel(int? UserId, string FilterType = null, int? BranchId = null)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.spDashbookingbychanel(UserId, NoOfDays(FilterType), BranchId > 0 ? BranchId : null).ToList();
            }
        }

        // The days the procedures look back, as QuotationBL.FetchDashboardTripHotelCount maps the filter.
        private static int? NoOfDays(string FilterType)
        {
            // The match is exact and case-sensitive. Null or any other name sends null as the day
            // count.
            if (FilterType == En_Dashboard_FilterType.Today.ToString())
                return 1;
            if (FilterType == En_Dashboard_FilterType.ThisWeek.ToString())
                return 7;
            return null;
        }
    }
}
