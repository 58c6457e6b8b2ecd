/*
 * Five sales channels, B2C 0 through Inhouse 4, in declaration order.
 */
namespace TalviNex
{
    public enum En_ChannelType
    {
        B2C, Subagency, Corporate, Walkin, Inhouse
    }
}
