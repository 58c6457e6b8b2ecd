namespace TalviNex.Model
{
    /// <summary>One advance receipt of a customer's back-office account (GetAdvancedRV reply).</summary>
    public class AdvanceRVModel
    {
        public string Source { get; set; }
        public string SourceDate { get; set; }
        public string GLID { get; set; }
        public string CRAmount { get; set; }
    }
}
