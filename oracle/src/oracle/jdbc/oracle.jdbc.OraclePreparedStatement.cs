/*
 * Extends java.sql.PreparedStatement and oracle.jdbc.OracleStatement with Oracle-typed bind
 * setters, most taking an int followed by one oracle.sql value. It also declares batch controls
 * (getExecuteBatch, setExecuteBatch, sendBatch), parameter type definitions and a few bool
 * switches. Most members record java.sql.SQLException through ThrowsAttribute; setCheckBindTypes,
 * setDisableStmtCaching, setFormOfUse and getExecuteBatch declare none. The two form constants
 * appear both on the interface and in __Fields.
 */
namespace oracle.jdbc {
    [IKVM.Attributes.ImplementsAttribute(new string[] { "java.sql.PreparedStatement", "oracle.jdbc.OracleStatement" })]
    public interface OraclePreparedStatement : java.sql.PreparedStatement, java.sql.Statement, java.sql.Wrapper, java.lang.AutoCloseable, OracleStatement {
        // FORM_NCHAR is 2 and FORM_CHAR is 1. Both are short, the type of setFormOfUse's second
        // parameter, and must equal their twins in __Fields.
        public const short FORM_NCHAR = 2;
        public const short FORM_CHAR = 1;
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setREF(int i, oracle.sql.REF @ref);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        OracleParameterMetaData OracleGetParameterMetaData();
        // defineParameterType, defineParameterTypeBytes and defineParameterTypeChars share one
        // three-int signature, so only the method name tells them apart.
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void defineParameterType(int i1, int i2, int i3);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void defineParameterTypeBytes(int i1, int i2, int i3);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void defineParameterTypeChars(int i1, int i2, int i3);
        int getExecuteBatch();
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        int sendBatch();
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setARRAY(int i, oracle.sql.ARRAY array);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setBFILE(int i, oracle.sql.BFILE bfile);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setBLOB(int i, oracle.sql.BLOB blob);
        // setBfile differs from setBFILE only in letter case and takes the same oracle.sql.BFILE
        // argument.
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setBfile(int i, oracle.sql.BFILE bfile);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setCHAR(int i, oracle.sql.CHAR @char);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setCLOB(int i, oracle.sql.CLOB clob);
        void setCheckBindTypes(bool b);
        // System.Obsolete gives C# call sites of setCursor and setCustomDatum an obsolete warning,
        // and ThrowsAttribute still records SQLException. Unlike the other setters, setCursor
        // takes a java.sql.ResultSet value.
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [System.Obsolete()]
        void setCursor(int i, java.sql.ResultSet rs);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [System.Obsolete()]
        void setCustomDatum(int i, oracle.sql.CustomDatum cd);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setDATE(int i, oracle.sql.DATE date);
        void setDisableStmtCaching(bool b);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setExecuteBatch(int i);
        // Takes a plain string value rather than an oracle.sql type.
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setFixedCHAR(int i, string str);
        // The second argument is a short, matching FORM_CHAR (1) and FORM_NCHAR (2). An int
        // variable passed here needs an explicit cast to short in C#.
        void setFormOfUse(int i, short s);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setINTERVALYM(int i, oracle.sql.INTERVALYM intervalym);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setNUMBER(int i, oracle.sql.NUMBER number);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setOPAQUE(int i, oracle.sql.OPAQUE opaque);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setORAData(int i, oracle.sql.ORAData orad);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setOracleObject(int i, oracle.sql.Datum d);
        // The only setter whose value is an untyped object, and the only one that takes more than
        // one int: one before the object and four after it.
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setPlsqlIndexTable(int i1, object obj, int i2, int i3, int i4, int i5);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setRAW(int i, oracle.sql.RAW raw);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setROWID(int i, oracle.sql.ROWID rowid);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setRefType(int i, oracle.sql.REF @ref);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setSTRUCT(int i, oracle.sql.STRUCT @struct);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setStructDescriptor(int i, oracle.sql.StructDescriptor sd);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setTIMESTAMP(int i, oracle.sql.TIMESTAMP timestamp);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setTIMESTAMPLTZ(int i, oracle.sql.TIMESTAMPLTZ timestampltz);
        [IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        void setTIMESTAMPTZ(int i, oracle.sql.TIMESTAMPTZ timestamptz);
        // Hidden from Java; repeats FORM_NCHAR = 2 and FORM_CHAR = 1, which must stay equal to the
        // interface constants.
        [IKVM.Attributes.HideFromJavaAttribute()]
        public static  class __Fields {
            
            public const short FORM_NCHAR = 2;
            
            public const short FORM_CHAR = 1;
        }
    }
}
