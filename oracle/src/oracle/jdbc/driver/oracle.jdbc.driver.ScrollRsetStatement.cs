/*
 * Declares accessors a statement exposes: its connection, a bind data set, original and revised
 * SQL text, maximum field size, a result set cache, an auto-refetch flag with a getter and a
 * setter, and notify_close_rset. Every member records java.sql.SQLException through
 * ThrowsAttribute. C# does not enforce that attribute, so C# callers must catch the exception
 * themselves.
 */
namespace oracle.jdbc.driver {
    
    
    public interface ScrollRsetStatement {
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        bool getAutoRefetch();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.jdbc.dbaccess.DBDataSet getBinds();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        java.sql.Connection getConnection();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        int getMaxFieldSize();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        string getOriginalSql();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.jdbc.OracleResultSetCache getResultSetCache();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        string getRevisedSql();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void notify_close_rset();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void setAutoRefetch(bool p0);
    }
}
