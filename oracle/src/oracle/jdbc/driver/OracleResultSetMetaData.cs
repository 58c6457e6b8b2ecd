/*
 * Answers JDBC result set metadata questions for a statement's columns by reading the column
 * descriptions that the statement holds after describe(). Every constructor stores a connection
 * and a statement, calls describe() on the statement, and sets m_beginColumnIndex, the number of
 * leading description entries hidden from callers. Each per-column getter turns the caller's
 * 1-based index into an array index through getValidColumnIndex and then reads one field of that
 * description entry. The type-based getters go further: getColumnType maps the raw type code to a
 * standard code, and getColumnTypeName, isCaseSensitive, isCurrency and isSearchable then classify
 * that code. Named object types, with raw code 109, are resolved through a type descriptor looked
 * up on the connection, and getColumnClassName also checks the connection's type maps. Catalog,
 * schema and table names and several of the flags return fixed values for any column.
 */
namespace oracle.jdbc.driver
{
    [IKVM.Attributes.ImplementsAttribute(new string[] { "oracle.jdbc.internal.OracleResultSetMetaData" })]
    public class OracleResultSetMetaData : global::java.lang.Object, oracle.jdbc.@internal.OracleResultSetMetaData, oracle.jdbc.OracleResultSetMetaData, java.sql.ResultSetMetaData, java.sql.Wrapper
    {
        // Used only for named-type lookups: the type descriptor in getColumnType, and the type
        // maps and StructDescriptor in getColumnClassName.
        internal oracle.jdbc.@internal.OracleConnection connection;
        
        // Source of every column description; each getter calls getDBDescription again instead of
        // keeping its own copy of the array.
        internal oracle.jdbc.@internal.OracleStatement statement;
        
        // Assigned only by the constructors and never changed afterwards, so a given metadata
        // object keeps one column numbering for its whole life.
        internal int m_beginColumnIndex;
        
        // Builds metadata over all described columns of the given statement, with no hidden
        // leading entries.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 181, 232, 78, 103, 103, 102, 231, 47})]
        public OracleResultSetMetaData(oracle.jdbc.@internal.OracleConnection oc, oracle.jdbc.@internal.OracleStatement os)
        {
            this.connection = oc;
            this.statement = os;
            // describe() runs before any getter so getDBDescription() already holds the column
            // descriptions; a failure here throws SQLException and no metadata object is made.
            os.describe();
            // No leading hidden columns, so user column 1 maps to description index 0.
            this.m_beginColumnIndex = 0;
        }
        
        // Returns the name stored in the validated description entry; getColumnLabel delegates
        // here, so label and name always match.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                160, 183, 104})]
        public virtual string getColumnName(int i)
        {
            int columnIndex = this.getValidColumnIndex(i);
            return this.statement.getDBDescription()[columnIndex].name;
        }
        
        // Translates a column's raw type code into the standard code that the classification
        // methods switch on. Example: raw type 1 returns 12, which getColumnTypeName then names
        // VARCHAR2.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                161, 28, 136, 243, 75, 191, 160, 134, 162, 163, 194, 162, 163, 163, 163, 195, 
                163, 131, 131, 163, 166, 166, 227, 69, 55, 193, 102, 43, 37, 161, 99, 137, 
                135, 162, 166, 163, 163})]
        public virtual int getColumnType(int i)
        {
            int columnIndex = this.getValidColumnIndex(i);
            int type = this.statement.getDBDescription()[columnIndex].type;
            // Maps the database type code from the description to a java.sql.Types code; codes not
            // listed fall through to 1111 (Types.OTHER).
            switch (type)
            {
                case 1:
                    return 12;
                // Raw codes 2 and 6 share one standard code, which getColumnTypeName names NUMBER;
                // getPrecision and getColumnClassName also treat the two alike.
                case 2:
                case 6:
                    return 2;
                // Raw 8 becomes -1, which getColumnTypeName names LONG and isCaseSensitive counts
                // as case-sensitive; getPrecision reports int.MaxValue for it.
                case 8:
                    return -1;
                // Raw 12 becomes 91, named DATE, while getColumnClassName reports
                // java.sql.Timestamp for the same raw code.
                case 12:
                    return 91;
                case 23:
                    return -3;
                // Raw 24 becomes -4, named LONG RAW, which isSearchable treats as unsearchable.
                case 24:
                    return -4;
                // Raw 96 becomes 1, named CHAR; getPrecision returns max_length for both raw 1 and
                // raw 96.
                case 96:
                    return 1;
                // Raw 102 becomes -10, named REFCURSOR; getColumnClassName reports the driver's
                // result set class for it.
                case 102:
                    return -10;
                case 104:
                    return -8;
                case 109:
                    {
                        // For type 109 the description's otype must be an OracleNamedType; the
                        // cast throws otherwise.
                        oracle.jdbc.oracore.OracleNamedType namedType = (oracle.jdbc.oracore.OracleNamedType)(object)this.statement.getDBDescription()[columnIndex].otype;
                        // The standard code comes from the named type's descriptor looked up on
                        // the connection, so the answer depends on the type name resolving there.
                        oracle.sql.TypeDescriptor descriptor = oracle.sql.TypeDescriptor.getTypeDescriptor(namedType.getFullName(), (oracle.jdbc.driver.OracleConnection)(object)this.connection);
                        // A null descriptor means the full type name did not resolve on this
                        // connection.
                        if (descriptor != null)
                        {
                            // The descriptor's code is returned unchanged, so getColumnClassName's
                            // inner switch and getColumnTypeName see whatever code the descriptor
                            // reports.
                            return descriptor.getTypeCode();
                        }
                        // Raises the error when no descriptor exists; the return below only
                        // satisfies the compiler when throwSqlException throws.
                        oracle.jdbc.dbaccess.DBError.throwSqlException(60);
                        return -1;
                    }
                case 111:
                    return 2006;
                // Raw 112 and 113 become the CLOB and BLOB codes; getPrecision parses the LOB
                // precision string for both raw codes.
                case 112:
                    return 2005;
                case 113:
                    return 2004;
                case 114:
                    return -13;
                case 180:
                    return 93;
                // Raw codes 181, 182, 183 and 231 map to negative codes that getColumnTypeName
                // names TIMESTAMPTZ, INTERVALYM, INTERVALDS and TIMESTAMPLTZ.
                case 181:
                    return -101;
                case 182:
                    return -103;
                case 183:
                    return -104;
                case 231:
                    return -102;
                // getColumnTypeName has no case for 1111, so such columns get a null type name,
                // and isSearchable reports them as searchable.
                default:
                    return 1111;
            }
        }
        
        // Every indexed read of the description array in this class goes through this check first,
        // either directly or by way of getColumnType.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                127, 107, 115, 97, 37, 133})]
        private int getValidColumnIndex(int column)
        {
            // Converts a 1-based user column to a 0-based description index, skipping
            // m_beginColumnIndex leading entries. Example: with m_beginColumnIndex 2, column 1
            // maps to index 2.
            int columnIndex = column + this.m_beginColumnIndex - 1;
            // Zero, negative or past-the-end columns are rejected here, so callers can index the
            // description array directly.
            if (columnIndex < this.m_beginColumnIndex || columnIndex >= this.statement.getDBDescription().Length)
            {
                // The error is raised through check_error, with this method's name passed as
                // context.
                oracle.jdbc.dbaccess.DBError.check_error(3, "getValidColumnIndex");
            }
            return columnIndex;
        }
        
        // Lets code in the same assembly hide a fixed number of leading description entries from
        // column numbering.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                21, 232, 80, 103, 103, 102, 231, 45})]
        internal OracleResultSetMetaData(oracle.jdbc.@internal.OracleConnection oc, oracle.jdbc.@internal.OracleStatement os, int beginColumnIndex)
        {
            this.connection = oc;
            this.statement = os;
            os.describe();
            // beginColumnIndex sets how many leading description entries are hidden from callers;
            // getColumnCount and getValidColumnIndex both subtract or add it.
            this.m_beginColumnIndex = beginColumnIndex;
        }
        
        // Takes the statement and connection from the result set, so the result set is the only
        // argument needed.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                55, 232, 76, 113, 118, 107, 236, 49})]
        public OracleResultSetMetaData(oracle.jdbc.@internal.OracleResultSet ors)
        {
            // Both casts require the result set's statement and that statement's connection to be
            // the driver's internal types; any other type makes the cast throw
            // InvalidCastException.
            this.statement = (oracle.jdbc.@internal.OracleStatement)(object)ors.getStatement();
            this.connection = (oracle.jdbc.@internal.OracleConnection)(object)this.statement.getConnection();
            this.statement.describe();
            // Takes the offset from the result set so metadata numbering matches the result set's
            // own column numbering.
            this.m_beginColumnIndex = ors.getFirstUserColumnIndex();
        }
        
        // Returns an empty string for any index without validating it, so an out-of-range column
        // raises no error here.
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual string getCatalogName(int i)
        {
            return "";
        }
        
        // Works from the raw description type, unlike getColumnTypeName, which works from the
        // standard code. Example: raw 12 gives java.sql.Timestamp here while its type name is
        // DATE.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                162, 12, 136, 147, 255, 160, 128, 70, 198, 198, 166, 166, 134, 134, 166, 230, 
                72, 166, 166, 166, 166, 198, 191, 20, 166, 230, 69, 55, 161, 108, 131, 115, 
                174, 50, 232, 69, 109, 132, 98, 60, 140, 142, 198, 230, 69, 166})]
        public virtual string getColumnClassName(int i)
        {
            int columnIndex = this.getValidColumnIndex(i);
            int type = this.statement.getDBDescription()[columnIndex].type;
            // Gives the Java class name for each database type; unlisted types return null rather
            // than failing.
            switch (type)
            {
                // Raw 999 appears only here; getColumnType sends it to 1111, so such a column has
                // the String class name but a null type name.
                case 1:
                case 8:
                case 96:
                case 999:
                    return "java.lang.String";
                case 2:
                case 6:
                    return "java.math.BigDecimal";
                case 12:
                    return "java.sql.Timestamp";
                case 23:
                case 24:
                    // Both binary raw codes report the array type name byte[] rather than a class
                    // name.
                    return "byte[]";
                case 102:
                    return "oracle.jdbc.driver.OracleResultSet";
                case 104:
                    return "oracle.sql.ROWID";
                case 109:
                    // Type 109 is resolved through getColumnType first, so this path can raise the
                    // same descriptor error.
                    switch (this.getColumnType(i))
                    {
                        // The code tested here is the one from getColumnType, which for raw 109 is
                        // whatever the type descriptor reports.
                        case 2003:
                            return "oracle.sql.ARRAY";
                        case 2007:
                            return "oracle.sql.OPAQUE";
                        case 2008:
                            {
                                oracle.jdbc.oracore.OracleNamedType namedType = (oracle.jdbc.oracore.OracleNamedType)(object)this.statement.getDBDescription()[columnIndex].otype;
                                // A class registered in the connection's Java object type map
                                // under the full type name takes priority over the descriptor's
                                // class name.
                                java.util.Map javaObjectTypeMap = this.connection.getJavaObjectTypeMap();
                                // If there is no map, or the name has no entry, the
                                // descriptor-based class name below is used.
                                if (javaObjectTypeMap != null)
                                {
                                    // The lookup key is the full type name, and a value that is
                                    // not a java.lang.Class makes the cast throw.
                                    java.lang.Class mappedClass = (java.lang.Class)javaObjectTypeMap.get(namedType.getFullName());
                                    if (mappedClass != null)
                                    {
                                        return mappedClass.getName();
                                    }
                                }
                                // Builds the class name from the schema and simple names of the
                                // type instead of the full name used for the map lookup.
                                return oracle.sql.StructDescriptor.getJavaObjectClassName(this.connection, namedType.getSchemaName(), namedType.getSimpleName());
                            }
                        case 2002:
                            {
                                // A class found in the user type map replaces oracle.sql.STRUCT;
                                // with no map or no entry the generic STRUCT name is returned.
                                java.util.Map typeMap = this.connection.getTypeMap();
                                if (typeMap != null)
                                {
                                    // Same full-name lookup as the object type map above, but in
                                    // the connection's user type map.
                                    java.lang.Class mappedClass = (java.lang.Class)typeMap.get(((oracle.jdbc.oracore.OracleNamedType)(object)this.statement.getDBDescription()[columnIndex].otype).getFullName());
                                    if (mappedClass != null)
                                    {
                                        return mappedClass.getName();
                                    }
                                }
                                return "oracle.sql.STRUCT";
                            }
                        default:
                            // Other named type codes raise an error; the REF return after the
                            // switch is reached only if throwSqlException returns.
                            oracle.jdbc.dbaccess.DBError.throwSqlException(1);
                            break;
                    }
                    return "oracle.sql.REF";
                // Raw 111 gives the REF class name directly, without going through getColumnType.
                case 111:
                    return "oracle.sql.REF";
                case 112:
                    return "oracle.sql.CLOB";
                case 113:
                    return "oracle.sql.BLOB";
                case 114:
                    return "oracle.sql.BFILE";
                // The TIMESTAMP family maps to oracle.sql classes, while raw 12 maps to
                // java.sql.Timestamp.
                case 180:
                    return "oracle.sql.TIMESTAMP";
                case 181:
                    return "oracle.sql.TIMESTAMPTZ";
                case 182:
                    return "oracle.sql.INTERVALYM";
                case 183:
                    return "oracle.sql.INTERVALDS";
                case 231:
                    return "oracle.sql.TIMESTAMPLTZ";
                default:
                    return null;
            }
        }
        
        // The upper bound matches getValidColumnIndex, since the largest user column it accepts
        // equals this count. Example: 5 descriptions and an offset of 1 accept columns 1 to 4.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(150)]
        public virtual int getColumnCount()
        {
            // Counts only user-visible columns. Example: 5 descriptions with m_beginColumnIndex 1
            // gives 4.
            return this.statement.getDBDescription().Length-this.m_beginColumnIndex;
        }
        
        // Returns max_length as stored, which is the same value getPrecision gives for raw types 1
        // and 96.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                160, 157, 104})]
        public virtual int getColumnDisplaySize(int i)
        {
            int columnIndex = this.getValidColumnIndex(i);
            return this.statement.getDBDescription()[columnIndex].max_length;
        }
        
        // Has no separate label source, so it also runs getColumnName's index validation.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(285)]
        public virtual string getColumnLabel(int i)
        {
            return this.getColumnName(i);
        }
        
        // Any standard code without a case returns null, including codes a type descriptor reports
        // outside the listed ones. Example: raw 96 becomes 1 in getColumnType and comes back as
        // CHAR.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                161, 126, 136, 191, 160, 183, 166, 166, 166, 166, 166, 198, 166, 166, 166, 166, 
                166, 166, 166, 166, 166, 166, 230, 73, 136, 55, 129, 233, 71, 136, 55, 129, 
                233, 69})]
        public virtual string getColumnTypeName(int i)
        {
            // Names are derived from the standard code, not the raw database type, so a new
            // mapping in getColumnType also needs a case here.
            int type = this.getColumnType(i);
            switch (type)
            {
                case -104:
                    return "INTERVALDS";
                case -103:
                    return "INTERVALYM";
                case -102:
                    return "TIMESTAMPLTZ";
                case -101:
                    return "TIMESTAMPTZ";
                case -13:
                    return "BFILE";
                case -10:
                    return "REFCURSOR";
                case -8:
                    return "ROWID";
                case -4:
                    return "LONG RAW";
                case -3:
                    return "RAW";
                case -1:
                    return "LONG";
                case 1:
                    return "CHAR";
                case 2:
                    return "NUMBER";
                case 12:
                    return "VARCHAR2";
                case 91:
                    return "DATE";
                case 93:
                    return "TIMESTAMP";
                case 2004:
                    return "BLOB";
                case 2005:
                    return "CLOB";
                // These codes take their name from the column's type object rather than a fixed
                // string, so object columns of different types report different names.
                case 2002:
                case 2003:
                case 2006:
                case 2007:
                case 2008:
                    {
                        // The index is validated again here because only the standard code was
                        // kept from getColumnType.
                        int columnIndex = this.getValidColumnIndex(i);
                        // Named types report their full type name from the description's otype,
                        // which this path casts to OracleTypeADT.
                        oracle.jdbc.oracore.OracleTypeADT typeAdt = (oracle.jdbc.oracore.OracleTypeADT)(object)this.statement.getDBDescription()[columnIndex].otype;
                        return typeAdt.getFullName();
                    }
                default:
                    return null;
            }
        }
        
        // Example: a raw 1 column with max_length 30 returns 30, while a NUMBER column returns the
        // precision field of its description.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                160, 209, 136, 147, 223, 19, 205, 198, 179})]
        public virtual int getPrecision(int i)
        {
            int columnIndex = this.getValidColumnIndex(i);
            int type = this.statement.getDBDescription()[columnIndex].type;
            // Character columns report their maximum length as precision; LONG and LONG RAW report
            // int.MaxValue since they have no fixed limit.
            switch (type)
            {
                case 1:
                case 96:
                    return this.statement.getDBDescription()[columnIndex].max_length;
                case 8:
                case 24:
                    return int.MaxValue;
                case 112:
                case 113:
                    // LOB precision is a string from OracleDatabaseMetaData parsed on each call; a
                    // non-numeric value would throw NumberFormatException.
                    return java.lang.Integer.parseInt(oracle.jdbc.OracleDatabaseMetaData.getLobPrecision());
                default:
                    return this.statement.getDBDescription()[columnIndex].precision;
            }
        }
        
        // Returns the scale field for every type, including those for which getPrecision
        // substitutes another value.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                160, 241, 104})]
        public virtual int getScale(int i)
        {
            int columnIndex = this.getValidColumnIndex(i);
            return this.statement.getDBDescription()[columnIndex].scale;
        }
        
        // Like getCatalogName, returns an empty string for any index without validating it.
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual string getSchemaName(int i)
        {
            return "";
        }
        
        // Returns an empty string for any index; no table information is read from the
        // description.
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual string getTableName(int i)
        {
            return "";
        }
        
        // Returns false for any column, and the index is not checked.
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isAutoIncrement(int i)
        {
            return false;
        }
        
        // Example: raw 96 becomes 1 and raw 8 becomes -1, so both are case-sensitive, while a
        // NUMBER column returns false.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                160, 79, 104, 100, 101, 36, 36})]
        public virtual bool isCaseSensitive(int i)
        {
            // Only CHAR, VARCHAR and LONG character codes count as case-sensitive.
            int columnType = this.getColumnType(i);
            switch (columnType)
            {
                case 1:
                case 12:
                case -1:
                    return true;
                default:
                    return false;
            }
        }
        
        // Goes through getColumnType, so an invalid index raises the same error as the other
        // per-column getters.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(233)]
        public virtual bool isCurrency(int i)
        {
            // Every NUMBER column, including FLOAT (type 6), reports true here.
            if (this.getColumnType(i) != 2)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        
        // Returns false for any index, whereas isWritable returns true for every column.
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isDefinitelyWritable(int i)
        {
            return false;
        }
        
        // Depends only on the FormOfUse field, not on the type code, so any column type can report
        // true.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                162, 127, 104})]
        public virtual bool isNCHAR(int i)
        {
            int columnIndex = this.getValidColumnIndex(i);
            // A FormOfUse of 2 marks a national character set column.
            if (this.statement.getDBDescription()[columnIndex].FormOfUse != 2)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        
        // The nullable flag comes straight from the validated description entry.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                160, 131, 104})]
        public virtual int isNullable(int i)
        {
            int columnIndex = this.getValidColumnIndex(i);
            // Maps the boolean to 1 (columnNullable) or 0 (columnNoNulls); columnNullableUnknown
            // is never returned.
            return (this.statement.getDBDescription()[columnIndex].nullable ? 1 : 0);
        }
        
        // Returns false for any index, which is consistent with isWritable always returning true.
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isReadOnly(int i)
        {
            return false;
        }
        
        // Example: raw 112 becomes 2005 and is reported as unsearchable, while raw 2 stays 2 and
        // is searchable.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                160, 94, 136, 104, 103, 104, 104, 101, 104, 104, 104, 104, 104, 37, 228, 55})]
        public virtual bool isSearchable(int i)
        {
            int columnType = this.getColumnType(i);
            int unsearchable;
            // Long, LOB, BFILE, object, collection, REF and cursor columns are not searchable; unsearchable
            // is 1 for them and the method returns unsearchable == 0.
            if (columnType != -4 && columnType != -1 && columnType != 2004 && columnType != 2005 && columnType != -13 && columnType != 2002 && columnType != 2008 && columnType != 2007 && columnType != 2003 && columnType != 2006 && columnType != -10)
            {
                unsearchable = 0;
            }
            else
            {
                unsearchable = 1;
            }
            return unsearchable == 0;
        }
        
        // Returns true for every column, whatever its type, and does not validate the index.
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isSigned(int i)
        {
            return true;
        }
        
        // Returns true for any index, even one outside the described columns.
        [IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isWritable(int i)
        {
            return true;
        }
        
        [IKVM.Attributes.HideFromJava()]
        object java.sql.Wrapper.unwrap(java.lang.Class a)
        {
            throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSetMetaData.unwrap(Ljava.lang.Class;)Ljava.lang.Object;"
                );
        }
        
        [IKVM.Attributes.HideFromJava()]
        bool java.sql.Wrapper.isWrapperFor(java.lang.Class a)
        {
            throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSetMetaData.isWrapperFor(Ljava.lang.Class;)Z"
                );
        }
    }
}
