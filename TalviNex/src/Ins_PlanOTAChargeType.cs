/*
 * Charge basis: PerBooking is 0 and PerPassenger is 1.
 */
namespace TalviNex {
	public enum Ins_PlanOTAChargeType {
		PerBooking = 0,
		PerPassenger = 1
	}
}
