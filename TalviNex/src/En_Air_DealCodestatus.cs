/*
 * Three deal code states, Active 0, Default 1 and Include 2.
 */
namespace TalviNex
{
    public enum En_Air_DealCodestatus
    {
        Active, Default, Include
    }  
}
