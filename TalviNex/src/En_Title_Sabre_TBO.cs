/*
 * Titles where MR through MSTR take 0 to 4, and the mixed-case Mr and Mrs take 5 and 6.
 */
namespace TalviNex {
	public enum En_Title_Sabre_TBO {
		MR, MRS, MISS, MS, MSTR,
		Mr,
		Mrs
	}
}
