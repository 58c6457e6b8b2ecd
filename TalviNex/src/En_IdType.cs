/*
 * subagencyid 0 and corporateid 1 are set explicitly; SubAgency follows as 2.
 */
namespace TalviNex
{
    public enum En_IdType
    {
        subagencyid = 0,
        corporateid = 1,
        SubAgency
    }
}
