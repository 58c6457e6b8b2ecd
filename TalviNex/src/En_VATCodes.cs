/*
 * VAT codes numbered 0 to 3; each also carries a StringValue text made of its own name plus a
 * suffix.
 */
namespace TalviNex {
	public enum En_VATCodes {
		[StringValue("ZERO_RATED_VAT,1-0")]
		ZERO_RATED_VAT = 0,
		[StringValue("UAE_VAT_APPLIED,2-5")]
		UAE_VAT_APPLIED = 1,
		[StringValue("UAE_VAT_NOT_APPLICABLE_GCC_INVOICE,3-0")]
		UAE_VAT_NOT_APPLICABLE_GCC_INVOICE = 2,
		[StringValue("UAE_VAT_NOT_APPLICABLE,4-0")]
		UAE_VAT_NOT_APPLICABLE = 3
	}
}
