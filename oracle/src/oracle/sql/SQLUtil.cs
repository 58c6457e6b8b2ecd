using global::java.lang;
using global::oracle.jdbc.dbaccess;

namespace oracle.sql
{
    /// <summary>
    /// Type-code and value helpers shared by the statements and result sets: the Oracle external
    /// type a JDBC type code is carried as, and the Oracle value (Datum) built from a column's bytes.
    /// </summary>
    public class SQLUtil : Object
    {
        /// <summary>The Oracle external type code for a java.sql.Types code (or an Oracle-specific one).</summary>
        public static int get_internal_type(int jdbcType)
        {
            switch (jdbcType)
            {
                case 1: return 96;                                   // CHAR
                case 12: case -1: return 1;                          // VARCHAR, LONGVARCHAR
                case 2: case 3: case -7: case -6: case 5: case 4:
                case -5: case 7: case 6: case 8: return 6;           // numeric kinds
                case 91: case 92: return 12;                         // DATE, TIME
                case 93: return 180;                                 // TIMESTAMP
                case -101: return 181;                               // TIMESTAMP WITH TIME ZONE
                case -102: return 231;                               // TIMESTAMP WITH LOCAL TIME ZONE
                case -103: return 182;                               // INTERVAL YEAR TO MONTH
                case -2: case -3: case -4: return 23;                // binary kinds
                case -8: return 104;                                 // ROWID
                case -10: return 102;                                // CURSOR
                case 2004: return 113;                               // BLOB
                case 2005: return 112;                               // CLOB
                case -13: return 114;                                // BFILE
                case 2002: case 2003: case 2007: case 2008: return 109; // STRUCT, ARRAY, OPAQUE, JAVA_STRUCT
                case 2006: return 111;                               // REF
                case 999: return 999;                                // fixed CHAR
                default:
                    DBError.throwSqlException(4, "get_internal_type");
                    return 0;
            }
        }

        /// <summary>The value of a column of the database character set (or not character data) from its bytes.</summary>
        public static Datum makeDatum(global::oracle.jdbc.driver.OracleConnection conn, byte[] bytes, int internalType, string typeName, int maxSize)
        {
            return makeNDatum(conn, bytes, internalType, typeName, 1, maxSize);
        }

        /// <summary>
        /// The value of a column from its bytes, character data in the national character set when
        /// the form of use is 2; named types (STRUCT, ARRAY, OPAQUE, REF) through the descriptor of
        /// typeName.
        /// </summary>
        public static Datum makeNDatum(global::oracle.jdbc.driver.OracleConnection conn, byte[] bytes, int internalType, string typeName, short form, int maxSize)
        {
            if (bytes == null) return null;
            DBConversion conversion = conn.conversion;
            switch (internalType)
            {
                case 2: case 6: return new NUMBER(bytes);
                case 12: return new DATE(bytes);
                case 1: case 8: case 96: case 999:
                    return new CHAR(bytes, form == 2 ? conversion.getAccessNCharSetObj() : conversion.getDbCharSetObj());
                case 23: case 24: return new RAW(bytes);
                case 104: case 208: return new ROWID(bytes);
                case 180: return new TIMESTAMP(bytes);
                case 181: return new TIMESTAMPTZ(bytes);
                case 231: return new TIMESTAMPLTZ(bytes);
                case 182: return new INTERVALYM(bytes);
                case 112: return new CLOB(conn, bytes, form);
                case 113: return new BLOB(conn, bytes);
                case 114: return new BFILE(conn, bytes);
                case 111: return new REF(typeName, conn, bytes);
                case 109:
                    {
                        TypeDescriptor desc = TypeDescriptor.getTypeDescriptor(typeName, conn);
                        if (desc is StructDescriptor sd) return sd.getOracleTypeADT().isJavaObject() ? new JAVA_STRUCT(sd, bytes, conn) : new STRUCT(sd, bytes, conn);
                        if (desc is ArrayDescriptor ad) return new ARRAY(ad, bytes, conn);
                        return new OPAQUE((OpaqueDescriptor)desc, bytes, conn);
                    }
                default:
                    DBError.throwSqlException(4, "makeDatum");
                    return null;
            }
        }
    }
}
