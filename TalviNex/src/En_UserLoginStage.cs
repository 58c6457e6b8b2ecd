/*
 * Login stages with implicit values, from Login 0 through EnterUserName 11.
 */
namespace TalviNex {
	public enum En_UserLoginStage {
		Login,
		TC,
		CorporateAdmin,
		SubAgency,
		SuperAdmin,

		SSO,
		Step1,
		TMCcomp,
		CRPcomp,
		Credential,
		One,
		EnterUserName
	}
}
