/*
 * Its only member, Standard, is 0 and matches the enum's default value.
 */
namespace TalviNex {
	public enum En_VisaSalesSubCategory {
		Standard = 0
	}
}
