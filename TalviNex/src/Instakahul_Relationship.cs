/*
 * Relationships numbered from Self 0 to Daughter 4.
 */
namespace TalviNex {
	public enum Instakahul_Relationship {
		Self = 0,
		Wife = 1,
		Husband = 2,
		Son = 3,
		Daughter = 4,
	}
}
