namespace TalviNex
{
    /// <summary>Which amount a service-fee slab is checked against.</summary>
    public enum En_SFApplyOnSlabCheck
    {
        BaseFare,
        Cost,
        Net,
        WithMarkup
    }
}
