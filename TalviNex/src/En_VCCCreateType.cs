namespace TalviNex {
	/// <summary>
	/// Only Online allows a new VCC request; Offline allows only viewing or paying online.
	/// </summary>
	public enum En_VCCCreateType {
		/// <summary>
		/// Paynet Offline (Create VCC request not allowed - except - veiw or pay online)
		/// </summary>
		Offline = 0,
		/// <summary>
		/// Online (Create VCC request allowed - view or pay online)
		/// </summary>
		Online = 1,
		Now,
		Later
	}
}
