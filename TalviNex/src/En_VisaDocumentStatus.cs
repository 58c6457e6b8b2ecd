/*
 * Visa document states with explicit values, from Pending 0 to Approved 3.
 */
namespace TalviNex {
	public enum En_VisaDocumentStatus {
		Pending = 0,
		UnderProcess = 1,
		Reject = 2,
		Approved = 3
	}
}
