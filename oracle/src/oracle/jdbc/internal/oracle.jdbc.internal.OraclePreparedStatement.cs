/*
 * Extends the public oracle.jdbc.OraclePreparedStatement and the internal OracleStatement, and
 * redeclares setCheckBindTypes(bool) with the same signature, so one public method on an
 * implementing class satisfies both.
 */
namespace oracle.jdbc.@internal {
    
    
    [IKVM.Attributes.ImplementsAttribute(new string[] {
        "oracle.jdbc.OraclePreparedStatement",
        "oracle.jdbc.internal.OracleStatement"})]
    public interface OraclePreparedStatement : oracle.jdbc.OraclePreparedStatement, java.sql.PreparedStatement, java.sql.Statement, java.sql.Wrapper, java.lang.AutoCloseable, oracle.jdbc.OracleStatement, oracle.jdbc.@internal.OracleStatement {
        
        void setCheckBindTypes(bool b);
    }
}
