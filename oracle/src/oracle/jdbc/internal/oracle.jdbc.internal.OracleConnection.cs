/*
 * Extends the public oracle.jdbc.OracleConnection with conversion-code constants, factories for
 * BFILE, BLOB and CLOB database access objects, descriptor storage keyed by byte arrays, two type
 * maps, URL and product version strings, and several boolean settings. Members marked with
 * ThrowsAttribute record a Java checked exception for Java callers only; C# does not enforce it,
 * so C# callers must catch java.sql.SQLException themselves. The conversion constants are declared
 * twice, on the interface and in __Fields, with matching values.
 */
namespace oracle.jdbc.@internal {
    
    
    [IKVM.Attributes.ImplementsAttribute(new string[] {
        "oracle.jdbc.OracleConnection"})]
    public interface OracleConnection : oracle.jdbc.OracleConnection, java.sql.Connection, java.sql.Wrapper, java.lang.AutoCloseable {
        
        // Ten conversion codes numbered 0 through 9, each value used once. NONE is 6, in the
        // middle of the range, so a test for "no conversion" compares against 6, not 0 or the
        // highest code. Every value here must match its twin in __Fields.
        public const int CHAR_TO_ASCII = 0;
        
        public const int CHAR_TO_UNICODE = 1;
        
        public const int RAW_TO_ASCII = 2;
        
        public const int RAW_TO_UNICODE = 3;
        
        public const int UNICODE_TO_CHAR = 4;
        
        public const int ASCII_TO_CHAR = 5;
        
        public const int NONE = 6;
        
        public const int JAVACHAR_TO_CHAR = 7;
        
        public const int RAW_TO_JAVACHAR = 8;
        
        public const int CHAR_TO_JAVACHAR = 9;
        
        // Same name and return type as java.sql.Connection's getTypeMap, which this interface also
        // extends, so one public method on an implementing class satisfies both.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        java.util.Map getTypeMap();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        short getVersionNumber();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.BfileDBAccess createBfileDBAccess();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.BlobDBAccess createBlobDBAccess();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.ClobDBAccess createClobDBAccess();
        
        // The only member here that records java.lang.ClassNotFoundException instead of
        // java.sql.SQLException; it takes two strings and returns a java.lang.Class.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.lang.ClassNotFoundException"})]
        java.lang.Class classForNameAndSchema(string str1, string str2);
        
        // getJavaObjectTypeMap and setJavaObjectTypeMap form a get/set pair separate from
        // getTypeMap, and neither declares a checked exception.
        java.util.Map getJavaObjectTypeMap();
        
        void setJavaObjectTypeMap(java.util.Map m);
        
        // getWrapper returns the public oracle.jdbc.OracleConnection type, whereas
        // getPhysicalConnection returns this internal type.
        oracle.jdbc.OracleConnection getWrapper();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void cancel();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        bool getBigEndian();
        
        oracle.jdbc.dbaccess.DBAccess getDBAccess();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        java.util.Properties getDBAccessProperties();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        string getDatabaseProductVersion();
        
        bool getDefaultFixedString();
        
        // getDescriptor and putDescriptor take a byte array, while removeDescriptor takes a string
        // key and removeAllDescriptor takes nothing. Only putDescriptor records
        // java.sql.SQLException.
        object getDescriptor(byte[] barr);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        byte[] getFDO(bool b);
        
        bool getIncludeSynonyms();
        
        oracle.jdbc.@internal.OracleConnection getPhysicalConnection();
        
        bool getRemarksReporting();
        
        bool getRestrictGetTables();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        short getStructAttrNCsId();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        string getURL();
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void putDescriptor(byte[] barr, object obj);
        
        void removeAllDescriptor();
        
        void removeDescriptor(string str);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void setDataSizeUnits(string str);
        
        void setDefaultFixedString(bool b);
        
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void setFDO(byte[] barr);
        
        void trace(string str);
        
        // Hidden from Java by HideFromJavaAttribute, it repeats every interface constant with the
        // same value, so a change to a constant above must be made here too.
        [IKVM.Attributes.HideFromJavaAttribute()]
        public static  class __Fields {
            
            public const int CHAR_TO_ASCII = 0;
            
            public const int CHAR_TO_UNICODE = 1;
            
            public const int RAW_TO_ASCII = 2;
            
            public const int RAW_TO_UNICODE = 3;
            
            public const int UNICODE_TO_CHAR = 4;
            
            public const int ASCII_TO_CHAR = 5;
            
            public const int NONE = 6;
            
            public const int JAVACHAR_TO_CHAR = 7;
            
            public const int RAW_TO_JAVACHAR = 8;
            
            public const int CHAR_TO_JAVACHAR = 9;
        }
    }
}
