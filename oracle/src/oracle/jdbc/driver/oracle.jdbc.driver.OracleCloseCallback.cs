/*
 * Declares two close callbacks, and only beforeClose also receives the connection.
 */
namespace oracle.jdbc.driver {
    
    
    public interface OracleCloseCallback {
        
        void afterClose(object obj);
        
        void beforeClose(oracle.jdbc.driver.OracleConnection oc, object obj);
    }
}
