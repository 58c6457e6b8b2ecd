/*
 * Declares a single method that maps a string and an object to a string.
 */
namespace oracle.jdbc.dbaccess {
    
    
    public interface Message {
        
        string msg(string str, object obj);
    }
}
