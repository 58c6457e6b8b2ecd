/*
 * History owner kinds; Customer continues at 3, and Subagency (6) is separate from SubAgency (1).
 */
namespace TalviNex {
	public enum En_VisaHistoryOwnerType {
		TravelAgency = 0,
		SubAgency = 1,
		VisaBot = 2,
		Customer,
		A,
		C,
		Subagency,
		Monitor
	}
}
