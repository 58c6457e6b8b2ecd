/*
 * Audience kinds valued 0 to 10; CustomerGroup alone carries a display Description attribute.
 */
namespace TalviNex
{
    public enum En_AppliedTo_Type
    {
        General, Corporate, SubAgency, Staff, Retail, META, MOAP, B2C,
        [System.ComponentModel.Description("Customer Group")]
        CustomerGroup,
        All,
        NationalityCustomers
    }
}
