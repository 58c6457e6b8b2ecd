/*
 * Request states numbered 0 to 4 explicitly, with Created following implicitly as 5.
 */
namespace TalviNex {
	public enum En_VCCRequestStatus {
		Requested = 0,
		Pending = 1,
		Approved = 2,
		Rejected = 3,
		Cancelled = 4,
		Created
	}
}
