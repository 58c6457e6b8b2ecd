namespace oracle.jdbc.@internal
{
    /// <summary>
    /// Marker for factories making object data values from SQL data (CustomDatumFactory).
    /// </summary>
    public interface ObjectDataFactory
    {
    }
}
