/*
 * Extends the public oracle.jdbc.OracleStatement with describe, getDBDescription returning a
 * DBColumn array, and a fixed-string flag.
 */
namespace oracle.jdbc.@internal {
    
    
    [IKVM.Attributes.ImplementsAttribute(new string[] {
        "oracle.jdbc.OracleStatement"})]
    public interface OracleStatement : oracle.jdbc.OracleStatement, java.sql.Statement, java.sql.Wrapper, java.lang.AutoCloseable {
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void describe();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.jdbc.dbaccess.DBColumn[] getDBDescription();
        
        // getFixedString and setFixedString form a bool pair and, unlike describe and
        // getDBDescription, declare no exception.
        bool getFixedString();
        
        void setFixedString(bool b);
    }
}
