/*
 * Adds two members to the public oracle.jdbc.OracleResultSet: closeStatementOnClose, and
 * getFirstUserColumnIndex, which returns an int. Both record java.sql.SQLException for Java
 * callers.
 */
namespace oracle.jdbc.@internal {
    
    
    [IKVM.Attributes.ImplementsAttribute(new string[] {
        "oracle.jdbc.OracleResultSet"})]
    public interface OracleResultSet : oracle.jdbc.OracleResultSet, java.sql.ResultSet, java.sql.Wrapper, java.lang.AutoCloseable {
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void closeStatementOnClose();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        int getFirstUserColumnIndex();
    }
}
