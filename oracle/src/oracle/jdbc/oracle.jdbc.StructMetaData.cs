/*
 * Extends OracleResultSetMetaData with four queries: an attribute's Java name, an Oracle column
 * class name and an inherited flag, each taking an int, plus getLocalColumnCount, which takes no
 * argument and returns an int. Every member records java.sql.SQLException through ThrowsAttribute.
 */
namespace oracle.jdbc {
    
    
    [IKVM.Attributes.ImplementsAttribute(new string[] {
        "oracle.jdbc.OracleResultSetMetaData"})]
    public interface StructMetaData : OracleResultSetMetaData, java.sql.ResultSetMetaData, java.sql.Wrapper {
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        string getAttributeJavaName(int i);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        int getLocalColumnCount();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        string getOracleColumnClassName(int i);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        bool isInherited(int i);
    }
}
