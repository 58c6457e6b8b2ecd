/*
 * Extends javax.sql.DataSource with three calls: closePooledConnection and reusePooledConnection
 * each take a javax.sql.PooledConnection, and close takes none. All three record
 * java.sql.SQLException, which C# callers must handle without compiler help.
 */
namespace oracle.jdbc.pool {
    
    
    [IKVM.Attributes.ImplementsAttribute(new string[] {
        "javax.sql.DataSource"})]
    public interface OracleConnectionCache : javax.sql.DataSource, javax.sql.CommonDataSource, java.sql.Wrapper {
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void closePooledConnection(javax.sql.PooledConnection pc);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void reusePooledConnection(javax.sql.PooledConnection pc);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void close();
    }
}
