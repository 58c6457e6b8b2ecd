namespace TalviNex
{
    /// <summary>Rule operations compared by name.</summary>
    public enum En_OperationValue
    {
        NotEqual,
        NotEqualTo
    }
}
