/*
 * Static statuses; EmailSent (3) and EMAILSENT (4) are separate values despite their matching
 * names.
 */
namespace TalviNex {
	public enum En_VisaStaticStatus {
		REJECTED = 0,
		APPROVED = 1,
		ENTERED = 2,
		EmailSent = 3,
		EMAILSENT = 4
	}
}
