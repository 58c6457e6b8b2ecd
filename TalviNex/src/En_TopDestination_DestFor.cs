/*
 * Places a top destination can be shown, with explicit values Cms 0, Deals 1 and Search 2.
 */
namespace TalviNex {
	public enum En_TopDestination_DestFor {
		Cms = 0, Deals = 1, Search = 2
	}
}
