namespace TalviNex {
	/// <summary>
	/// Titles in this set; Mrs and Miss also cover Master, as their notes say.
	/// </summary>
	public enum En_Title_DWT {
		/// <summary>
		/// Male
		/// </summary>
		Mr,
		/// <summary>
		/// Mrs or Master
		/// </summary>
		Mrs,
		/// <summary>
		/// Mss or Master
		/// </summary>
		Miss,
	}
}
