/*
 * Nests a view model and a profile class inside an otherwise empty class, so they are referred to
 * as GuarantorDashboard.GuarantorDashboardVM and GuarantorDashboard.GuarantorProfile.
 */
using System;

namespace TalviNex.Model
{
    /// <summary>The guarantor dashboard page: the guarantor's profile.</summary>
    public class GuarantorDashboard
    {
        public class GuarantorDashboardVM
        {
            public GuarantorProfile Profile { get; set; }
        }

        public class GuarantorProfile
        {
            public int UserId { get; set; }
            public string DisplayName { get; set; }
            public string DocumentNumber { get; set; }
            /// <summary>
            /// DocumentExpiryDate is nullable, so a missing expiry is null rather than
            /// DateTime.MinValue.
            /// </summary>
            public DateTime? DocumentExpiryDate { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string Email { get; set; }
            public string Mobile { get; set; }
        }
    }
}
