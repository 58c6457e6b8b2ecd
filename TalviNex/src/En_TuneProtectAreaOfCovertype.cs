namespace TalviNex {
	/// <summary>
	/// Tune Protect coverage areas. The first two differ only by whether the USA, Canada or China
	/// are included.
	/// </summary>
	public enum En_TuneProtectAreaOfCovertype {

		/// <summary>
		/// Tune Worldwide (USA, Canada or China Included)
		/// </summary>
		WorldwideIncludingUS_CN = 0,
		/// <summary>
		/// Tune Worldwide (USA, Canada or China Excluded)
		/// </summary>
		WorldwideExcludingUS_CN = 1,
		/// <summary>
		/// Tune UAE only Excess plan
		/// </summary>
		UAE = 2
	}
}
