/*
 * Five option states valued 0 to 4, so Optional, not None, is the default.
 */
namespace TalviNex
{
    public enum En_Ins_BenifitOptionType
    {
        Optional,
        Compulsary,
        NotApplicable,
        Selected,
        None
    }
}
