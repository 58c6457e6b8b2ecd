/*
 * User group codes numbered implicitly from DA 0; inserting a member shifts every later value.
 */
namespace TalviNex {
	public enum En_UserGroupType {
        DA,
        SA,
        TAM,
        CRC,
        CRA,
        CRT,
        TAC,
        TAA,
        TAD,
        SAA,
        SAC,
        WLK,
        CMS,
        GAD,
        BackOffice,
        Developer,
        Staff
	}
}
