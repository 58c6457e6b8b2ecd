/*
 * Six query parent kinds; VmsFileNo and VMSFileNo differ only by case and hold 0 and 3.
 */
namespace TalviNex
{
    public enum En_AdvanceQuery_ParentType
    {
        VmsFileNo = 0,
        VisaNumber = 1,
        VisaFileNo,
        VMSFileNo,
        VISA,
        APP
    }
}
