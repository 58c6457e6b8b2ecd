/*
 * Visa search modes with explicit values Full 0, Arabic 1 and Direct 2.
 */
namespace TalviNex {
	public enum En_VisaSearch {
		Full = 0,
		Arabic = 1,
		Direct = 2
	}
}
