/*
 * Validation levels with explicit values; Minimum is 0 and so is the default.
 */
namespace TalviNex {
	public enum En_ValidationType {
		Minimum = 0,
		Mandatory = 1,
		Optional = 2
	}
}
