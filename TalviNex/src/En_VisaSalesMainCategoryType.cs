/*
 * Sales categories explicitly numbered B2B 0, Retail 1, Staff 2.
 */
namespace TalviNex {
	public enum En_VisaSalesMainCategoryType {
		B2B = 0,
		Retail = 1,
		Staff = 2
	}
}
