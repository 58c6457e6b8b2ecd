/*
 * Extends java.sql.Statement with row-prefetch control, column type definitions, an NCHAR query, a
 * result set cache setter and closeWithKey. Members with ThrowsAttribute record
 * java.sql.SQLException; getRowPrefetch and creationState declare none.
 */
namespace oracle.jdbc {
    
    
    [IKVM.Attributes.ImplementsAttribute(new string[] {
        "java.sql.Statement"})]
    public interface OracleStatement : java.sql.Statement, java.sql.Wrapper, java.lang.AutoCloseable {
        
        // NEW is 0, IMPLICIT 1 and EXPLICIT 2, all ints like the value creationState returns, and
        // repeated in __Fields.
        public const int NEW = 0;
        
        public const int IMPLICIT = 1;
        
        public const int EXPLICIT = 2;
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void setRowPrefetch(int i);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void clearDefines();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void closeWithKey(string str);
        
        // Obsolete, so C# call sites get a warning; it declares no checked exception.
        [System.Obsolete()]
        int creationState();
        
        // The three defineColumnType overloads share two leading ints and differ in the third
        // argument: none, an int, or a string. The Bytes and Chars variants take three ints.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void defineColumnType(int i1, int i2);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void defineColumnType(int i1, int i2, int i3);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void defineColumnType(int i1, int i2, string str);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void defineColumnTypeBytes(int i1, int i2, int i3);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void defineColumnTypeChars(int i1, int i2, int i3);
        
        int getRowPrefetch();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        bool isNCHAR(int i);
        
        // Takes an OracleResultSetCache, the same type ScrollRsetStatement.getResultSetCache
        // returns.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void setResultSetCache(OracleResultSetCache orsc);
        
        // Hidden from Java; repeats NEW, IMPLICIT and EXPLICIT with the values 0, 1 and 2, which
        // must be kept in step with the interface constants.
        [IKVM.Attributes.HideFromJavaAttribute()]
        public static  class __Fields {
            
            public const int NEW = 0;
            
            public const int IMPLICIT = 1;
            
            public const int EXPLICIT = 2;
        }
    }
}
