namespace TalviNex
{
    /// <summary>
    /// jqGrid search operators; StringValue is the operator text the grid sends.
    /// </summary>
    public enum WhereOperation
    {
        [StringValue("eq")]
        Equal,
        [StringValue("ne")]
        NotEqual,
        [StringValue("lt")]
        LessThan,
        [StringValue("le")]
        LessThanOrEqual,
        [StringValue("gt")]
        GreaterThan,
        [StringValue("ge")]
        GreaterThanOrEqual,
        [StringValue("bw")]
        BeginsWith,
        [StringValue("ew")]
        EndsWith,
        [StringValue("cn")]
        Contains
    }
}
