/*
 * Declares two savepoint accessors, an int id and a string name, each recording
 * java.sql.SQLException.
 */
namespace oracle.jdbc {
    
    
    public interface OracleSavepoint {
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        int getSavepointId();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        string getSavepointName();
    }
}
