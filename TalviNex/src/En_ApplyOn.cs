namespace TalviNex
{
    /// <summary>What a percentage service fee is taken on.</summary>
    public enum En_ApplyOn
    {
        BaseFare,
        Cost,
        Net,
        WithMarkup
    }
}
