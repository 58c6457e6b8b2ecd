/*
 * Declares three client-data calls on plain objects: get and remove take one object, set takes
 * two, and each returns an object.
 */
namespace oracle.jdbc.driver {
    
    
    public interface ClientDataSupport {
        
        object getClientData(object obj);
        
        object removeClientData(object obj);
        
        object setClientData(object obj1, object obj2);
    }
}
