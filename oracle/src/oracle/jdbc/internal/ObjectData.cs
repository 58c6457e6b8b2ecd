namespace oracle.jdbc.@internal
{
    /// <summary>
    /// Marker for values the driver converts to and from SQL object data (CustomDatum).
    /// </summary>
    public interface ObjectData
    {
    }
}
