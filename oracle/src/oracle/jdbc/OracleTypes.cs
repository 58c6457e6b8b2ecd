namespace oracle.jdbc
{
    /// <summary>
    /// Type codes of the Oracle-specific SQL types beside java.sql.Types.
    /// </summary>
    public class OracleTypes : java.lang.Object
    {
        public const int REF = 2006;
    }
}
