/*
 * Fare classes with implicit values; Any is 0 and so is the default.
 */
namespace TalviNex {
	public enum En_TP_AirFareClass {
		Any,
		Business,
		Economy,
		First,
		PremiumEconomy,
	}
}
