namespace TalviNex.Report
{
    /// <summary>One saved report profile, as a key/value pair for a drop-down.</summary>
    public class BindProfile
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
