/*
 * Profile relations numbered 0 to 6, with Child 0 as the default.
 */
namespace TalviNex {
	public enum GIG_En_Profile_Relation {
		Child = 0,
		Parent = 1,
		Colleague = 2,
		OtherRelatives = 3,
		Spouse = 4,
		Other = 5,
		PrimaryInsured = 6
	}
}
