/*
 * Visa actions; the first seven carry Description attributes that give display text with spaces,
 * so Visa_Extention shows as "Visa Extention".
 */
namespace TalviNex {
	public enum En_VisaAction {


		[System.ComponentModel.Description("Cancel")]
		Cancel = 0,
		[System.ComponentModel.Description("Visa Extention")]
		Visa_Extention = 1,
		[System.ComponentModel.Description("Visa Cancellation Application")]
		Visa_Cancellation_Application = 2,
		[System.ComponentModel.Description("Overstay Penalty")]
		Overstay_Penalty = 3,
		[System.ComponentModel.Description("Visa BAN")]
		Visa_BAN = 4,
		[System.ComponentModel.Description("Absconding Removal")]
		Absconding_Removal = 5,
		[System.ComponentModel.Description("Visa Correction")]
		Visa_Correction = 6,
		/// <summary>
		/// Members without Description continue numbering after Visa_Correction 6, so Refund is 7
		/// and Reissue 13; Ban (12) is separate from Visa_BAN (4).
		/// </summary>
		Refund,
		Exchange,
		Change,
		ReUpload,
		RejectPreviousVisa,
		Ban,
		Reissue
	}
}
