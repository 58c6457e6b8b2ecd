/*
 * Lists benefit options, each tagged by a StringValue attribute holding a six-character code that
 * ToString does not return.
 */
namespace TalviNex
{
    public enum AIG_BenifitCode
    {
        [StringValue("000000")]
        Default,
        [StringValue("HZDWSP")]
        Winter_Sports,
        [StringValue("TEROSM")]
        Terrorism,
        [StringValue("TRMWSP")]
        Terrorism_Winter_Sports,
      
    }
}
