namespace TalviNex {
	/// <summary>
	/// The notes give the plain meaning: residence versus citizenship.
	/// </summary>
	public enum En_VisaDynamicCountryType {
		/// <summary>
		/// Residing
		/// </summary>
		CountryOfResidence = 0,
		/// <summary>
		/// Citizen
		/// </summary>
		Nationality = 1
	}
}
