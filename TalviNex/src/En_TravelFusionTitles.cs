/*
 * Four titles numbered implicitly: MR 0, MRS 1, MISS 2, MSTR 3.
 */
namespace TalviNex {
	public enum En_TravelFusionTitles {
		MR, MRS, MISS, MSTR
	}
}
