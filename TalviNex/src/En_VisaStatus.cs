/*
 * Visa states with explicit values 0 to 12; three of them carry Description attributes for display
 * text.
 */
namespace TalviNex {
	public enum En_VisaStatus {
		Open = 0,
		Entered = 1,
		Approved = 2,
		Supervisor = 3,
		[System.ComponentModel.Description("Over Stay")]
		Overstay = 4,
		BAN = 5,
		Absconded = 6,
		Exited = 7,
		[System.ComponentModel.Description("Back Office")]
		BackOffice = 8,
		/// <summary>
		/// Display text for RejectedByBO (9), which is separate from the plain Rejected value (10).
		/// </summary>
		[System.ComponentModel.Description("Rejected By BackOffice")]
		RejectedByBO = 9,
		Rejected = 10,
		Posted = 11,
		ImgSecDepositApproved = 12
	}
}
