/*
 * Package content types explicitly numbered from HolidayPackage 0 to TourPackage 4.
 */
namespace TalviNex {
	public enum En_TouPackageCmsType {
		HolidayPackage = 0,
		Activities = 1,
		Hotel = 2,

		Transfer = 3,
		TourPackage = 4,
	}
}
