/*
 * Extends java.sql.ResultSetMetaData with one int-indexed bool query, isNCHAR, which records
 * java.sql.SQLException.
 */
namespace oracle.jdbc {
    
    
    [IKVM.Attributes.ImplementsAttribute(new string[] {
        "java.sql.ResultSetMetaData"})]
    public interface OracleResultSetMetaData : java.sql.ResultSetMetaData, java.sql.Wrapper {
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        bool isNCHAR(int i);
    }
}
