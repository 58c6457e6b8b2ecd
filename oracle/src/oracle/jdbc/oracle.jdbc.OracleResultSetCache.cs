/*
 * Declares a cache of objects addressed by two ints: put and get take the same int pair, remove
 * has a one-int and a two-int form, and clear and close take none. Every member records
 * java.io.IOException, not SQLException, for Java callers.
 */
namespace oracle.jdbc {
    
    
    public interface OracleResultSetCache {
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.io.IOException"})]
        void close();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.io.IOException"})]
        void clear();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.io.IOException"})]
        object get(int i1, int i2);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.io.IOException"})]
        void put(int i1, int i2, object obj);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.io.IOException"})]
        void remove(int i);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.io.IOException"})]
        void remove(int i1, int i2);
    }
}
