/*
 * Visa supplier kinds: InHouse is 0 and OutSource is 1.
 */
namespace TalviNex {
	public enum En_VisaSupplierType {
		InHouse = 0,
		OutSource = 1
	}
}
