/*
 * Passenger titles with explicit values 0 to 4, in the order written.
 */
namespace TalviNex {
	public enum En_Title_TBO {
		MR = 0, MRS = 1, MISS = 2, MS = 3, MSTR = 4,
	}
}
