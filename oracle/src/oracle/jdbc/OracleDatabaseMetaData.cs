/*
 * Answers JDBC DatabaseMetaData questions for an Oracle connection. Capability questions get fixed
 * constant answers, while catalog questions are turned into SQL over the ALL_* dictionary views.
 * That SQL is bound to a PreparedStatement or run on a plain Statement, and the OracleResultSet
 * from executeQuery is returned. Each such result set is marked with closeStatementOnClose, so
 * closing it also releases the statement the method created. Connection flags (getIncludeSynonyms,
 * getRemarksReporting, getRestrictGetTables, getVersionNumber) choose which SQL fragments are
 * joined together. A static, lazily read system-property flag, shared by all instances, sets the
 * LOB precision that getTypeInfo reports.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

using java.io;
using java.lang;
using java.math;
using java.sql;
using java.util;
using oracle.jdbc;
using oracle.jdbc.driver;
using oracle.jdbc.@internal;
using oracle.jdbc.pool;
using oracle.sql;
using oracle.jdbc.dbaccess;

namespace oracle.jdbc
{
    /// <summary>
    /// Implements java.sql.DatabaseMetaData and Wrapper over one connection reference, fixed at
    /// construction and used by the instance methods that query or trace.
    /// </summary>
    [Implements(new[] { "java.sql.DatabaseMetaData" })]
    public class OracleDatabaseMetaData : Object, DatabaseMetaData, Wrapper
    {
        // The driver identity statics are assigned in the static constructor. They are returned
        // unchanged by both the traced instance getters and the static *Info getters, and the
        // latter need no connection.
        private static string DRIVER_NAME;

        private static string DRIVER_VERSION;

        private static int DRIVER_MAJOR_VERSION;

        private static int DRIVER_MINOR_VERSION;

        // Precision text that getLobPrecision returns when the LOB-precision flag is on. It is
        // spliced verbatim into the BLOB and CLOB rows of getTypeInfo, so it must stay a valid SQL
        // numeric literal.
        private static string LOB_MAXSIZE;

        // Name of the Java system property that getGetLobPrecision reads once. Its value is parsed
        // with the Boolean(String) constructor, so a set property turns the flag on only when its
        // value is "true" in any letter case.
        private static string GET_LOB_PRECISION;

        // Physical connection resolved from the constructor argument. Queries, statements, traces
        // and flag reads all go through it, while getConnection gives callers its wrapper instead.
        internal oracle.jdbc.@internal.OracleConnection connection;

        // Three-state cache shared by all instances. Null means not yet decided, so
        // getGetLobPrecision reads the system property. Once it is set, either by that read or by
        // setGetLobPrecision, the property is not consulted again.
        internal static Boolean s_getLobPrecision;

        // Result and column-type codes assigned in the constructor. The SQL built in this class
        // writes the same numbers as literals instead of reading these fields; the DECODE in
        // getProcedureColumns, for example, yields 1, 2, 4 and 5 directly. Changing a field here
        // therefore does not change any query output.
        internal int procedureResultUnknown;

        internal int procedureNoResult;

        internal int procedureReturnsResult;

        internal int procedureColumnUnknown;

        internal int procedureColumnIn;

        internal int procedureColumnInOut;

        internal int procedureColumnOut;

        internal int procedureColumnReturn;

        internal int procedureColumnResult;

        internal int procedureNoNulls;

        internal int procedureNullable;

        internal int procedureNullableUnknown;

        // Column nullability codes 0, 1 and 2. getColumns can only produce 0 or 1, through
        // DECODE(t.nullable, 'N', 0, 1).
        internal int columnNoNulls;

        internal int columnNullable;

        internal int columnNullableUnknown;

        // Scope codes 0, 1 and 2, which the switch in getBestRowIdentifier uses to decide which
        // branch of its UNION may return rows.
        internal const int bestRowTemporary = 0;

        internal const int bestRowTransaction = 1;

        internal const int bestRowSession = 2;

        // Pseudo-column flags. getBestRowIdentifier writes 2 for its ROWID row and 1 for its
        // indexed-column rows as literals.
        internal const int bestRowUnknown = 0;

        internal const int bestRowNotPseudo = 1;

        internal const int bestRowPseudo = 2;

        internal int versionColumnUnknown;

        internal int versionColumnNotPseudo;

        internal int versionColumnPseudo;

        // Delete-rule codes that agree with the DECODE in keys_query: 'CASCADE' maps to 0, 'SET
        // NULL' to 2 and any other rule to 1.
        internal int importedKeyCascade;

        internal int importedKeyRestrict;

        internal int importedKeySetNull;

        internal int typeNoNulls;

        internal int typeNullable;

        internal int typeNullableUnknown;

        // Searchability codes 0 to 3. getTypeInfo writes 3 for the scalar types and 0 for LONG,
        // LONG RAW, BLOB, CLOB, REF, ARRAY and STRUCT.
        internal int typePredNone;

        internal int typePredChar;

        internal int typePredBasic;

        internal int typeSearchable;

        // Index type codes. getIndexInfo emits 0 for its table-statistics row and 1 for every
        // index-column row.
        internal short tableIndexStatistic;

        internal short tableIndexClustered;

        internal short tableIndexHashed;

        internal short tableIndexOther;

        // Attribute nullability codes, set to 0, 1 and 2 in the constructor; getAttributes reports
        // itself unsupported and builds no rows that use them.
        internal short attributeNoNulls;

        internal short attributeNullable;

        internal short attributeNullableUnknown;

        internal int sqlStateXOpen;

        internal int sqlStateSQL99;

        // Empty hook. The static fields are assigned in the static constructor instead.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static void __clinit()
        {
        }

        // Lazily resolves the LOB-precision flag. On the first call it reads the property named by
        // GET_LOB_PRECISION. A missing property, a null properties object or a SecurityException
        // all default the flag to true; otherwise Boolean(String) gives true only for "true" in
        // any case. For example, a property value of "false", "no" or "1" caches false, and later
        // calls return the cached value without reading the property again.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 177, 149, 138, 166, 131, 108, 99, 43, 162, 235, 58, 226, 73, 250, 52, 226, 78, 129, 235, 48, 226, 83 })]
        public static bool getGetLobPrecision()
        {
            // Null is the undecided state. Only the static constructor stores null, so once a
            // value is cached it is reused for the rest of the process unless setGetLobPrecision
            // replaces it.
            if (s_getLobPrecision == null)
            {
                try
                {
                    Properties properties = java.lang.System.getProperties();
                    if (properties != null)
                    {
                        string str = properties.getProperty(GET_LOB_PRECISION);
                        // A present property decides the flag outright. An empty string is not
                        // "true", so it also yields false.
                        if (str != null)
                        {
                            s_getLobPrecision = new Boolean(str);
                        }
                        else
                        {
                            s_getLobPrecision = new Boolean(true);
                        }
                    }
                    else
                    {
                        s_getLobPrecision = new Boolean(true);
                    }
                }
                catch (SecurityException)
                {
                    s_getLobPrecision = new Boolean(true);
                }
            }
            return s_getLobPrecision.booleanValue();
        }

        // Turns the flag into the precision text for the BLOB and CLOB rows in getTypeInfo:
        // LOB_MAXSIZE when the flag is on and "-1" when it is off. getTypeInfo calls this once per
        // run.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(4642)]
        public static string getLobPrecision()
        {
            return getGetLobPrecision() ? LOB_MAXSIZE : "-1";
        }

        // Traces, then asks the connection for the user name. getProcedures and
        // getProcedureColumns use it, upper-cased, as the schema when the schema pattern is an
        // empty string.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 96, 112 })]
        public virtual string getUserName()
        {
            connection.trace("getUserName");
            return connection.getUserName();
        }

        // Prepares a value for use inside a single-quoted SQL literal by doubling each apostrophe,
        // so O'BRIEN becomes O''BRIEN; the caller adds the surrounding quotes. It is used where
        // values are concatenated into SQL rather than bound, namely the literals in getIndexInfo
        // and the type list in getTables. Null passes through as null.
        private static string quoteLiteral(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }

        // Returns the name unchanged when every character is a letter, a digit, '_', '$', '#' or
        // '.'. Otherwise it wraps the name in double quotes and doubles any double quote inside
        // it. For example, SCOTT.EMP stays as it is, because the dot is allowed; my table becomes
        // "my table"; and a"b becomes "a""b". An empty string is returned empty, because the loop
        // never runs, and null is returned as null.
        private static string quoteIdentifier(string name)
        {
            if (name == null)
            {
                return null;
            }
            // char.IsLetterOrDigit is Unicode-aware, so accented and other non-ASCII letters also
            // count as plain characters and do not force quoting.
            foreach (char ch in name)
            {
                if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != '$' && ch != '#' && ch != '.')
                {
                    return "\"" + name.Replace("\"", "\"\"") + "\"";
                }
            }
            return name;
        }

        // Shared core of getImportedKeys, getExportedKeys and getCrossReference. It joins each
        // foreign-key constraint (type 'R') to the primary-key constraint it references (type
        // 'P'), pairs their columns by position, and adds a filter for each table or schema
        // supplied. Placeholder numbers are handed out in the same order the filters are appended,
        // so any new filter must keep both orders in step. orderBy is appended verbatim and must
        // be a complete ORDER BY clause.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 
        171, 30, 98, 108, 109, 117, 182, 230, 84, 138, 116, 116, 116, 117, 106, 106,
        106, 106, 106, 106, 106, 106, 106, 106, 106, 39, 229, 28, 231, 103, 131, 137,
        131, 138, 131, 137, 132, 170, 110, 103
         })]
        internal virtual ResultSet keys_query(string primarySchema, string primaryTable, string foreignSchema, string foreignTable, string orderBy)
        {
            // nextIndex is the next free placeholder number. For example, getImportedKeys with
            // schema SCOTT and table EMP leaves primaryTable and primarySchema null, so
            // foreignTable gets 1 and foreignSchema gets 2. Only the f.table_name and f.owner
            // filters are then added, bound to EMP and SCOTT.
            int nextIndex = 1;
            int primaryTableIndex;
            // Table names are tested only for null, unlike the schemas below, so an empty table
            // name still adds a table_name = ? filter bound to the empty string.
            if (primaryTable != null)
            {
                primaryTableIndex = nextIndex;
                nextIndex++;
            }
            else
            {
                primaryTableIndex = 0;
            }
            int foreignTableIndex;
            if (foreignTable != null)
            {
                foreignTableIndex = nextIndex;
                nextIndex++;
            }
            else
            {
                foreignTableIndex = 0;
            }
            int primarySchemaIndex;
            // A schema also needs a non-zero length. An empty or null schema adds no owner filter,
            // so keys from every visible owner are returned.
            if ((primarySchema != null) && (String.instancehelper_length(primarySchema) > 0))
            {
                primarySchemaIndex = nextIndex;
                nextIndex++;
            }
            else
            {
                primarySchemaIndex = 0;
            }
            int foreignSchemaIndex;
            if ((foreignSchema != null) && (String.instancehelper_length(foreignSchema) > 0))
            {
                foreignSchemaIndex = nextIndex;
                nextIndex++;
            }
            else
            {
                foreignSchemaIndex = 0;
            }
            // The decode maps delete_rule 'CASCADE' to 0, 'SET NULL' to 2 and any other value to
            // 1, and maps deferrable 'DEFERRABLE' to 5, 'NOT DEFERRABLE' to 7 and 'DEFERRED' to 6.
            // update_rule and both catalog columns are NULL. WHERE 1 = 1 lets every optional
            // filter begin with AND. fc.position = pc.position lines up the columns of
            // multi-column keys, and key_seq is the foreign column's position in its constraint.
            PreparedStatement statement = connection.prepareStatement(new StringBuffer().append("SELECT NULL AS pktable_cat,\n       p.owner as pktable_schem,\n       p.table_name ").append("as pktable_name,\n       pc.column_name as pkcolumn_name,\n       NULL as fktable_cat,\n       f.owner as fktable_schem,\n       f.").append("table_name as fktable_name,\n       fc.column_name as fkcolumn_name,\n       fc.position as key_seq,\n       NULL as update_rule,\n       decode (f.").append("delete_rule, 'CASCADE', 0, 'SET NULL', 2, 1) as delete_rule,\n       f.constraint_name as fk_name,\n       p.constraint_name as pk_name,\n       decode(f.").append("deferrable,       'DEFERRABLE',5      ,'NOT DEFERRABLE',7      , 'DEFERRED', 6      ) deferrability \n      FROM all_cons_columns pc, all_constraints ").append("p,\n      all_cons_columns fc, all_constraints f\nWHERE 1 = 1\n").append((primaryTableIndex == 0) ? "" : "  AND p.table_name = ?\n").append((foreignTableIndex == 0) ? "" : "  AND f.table_name = ?\n").append((primarySchemaIndex == 0) ? "" : "  AND p.owner = ?\n").append((foreignSchemaIndex == 0) ? "" : "  AND f.owner = ?\n").append("  AND f.constraint_type = 'R'\n").append("  AND p.owner = f.r_owner\n")
        .append("  AND p.constraint_name = f.r_constraint_name\n").append("  AND p.constraint_type = 'P'\n").append("  AND pc.owner = p.owner\n").append("  AND pc.constraint_name = p.constraint_name\n").append("  AND pc.table_name = p.table_name\n").append("  AND fc.owner = f.owner\n").append("  AND fc.constraint_name = f.constraint_name\n").append("  AND fc.table_name = f.table_name\n").append("  AND fc.position = pc.position\n")
        .append(orderBy).toString());
            // Binds only the filters that were added. The index variables are non-zero exactly
            // when the matching fragment was appended above, so the bound values and the
            // placeholders stay aligned.
            if (primaryTableIndex != 0)
            {
                statement.setString(primaryTableIndex, primaryTable);
            }
            if (foreignTableIndex != 0)
            {
                statement.setString(foreignTableIndex, foreignTable);
            }
            if (primarySchemaIndex != 0)
            {
                statement.setString(primarySchemaIndex, primarySchema);
            }
            if (foreignSchemaIndex != 0)
            {
                statement.setString(foreignSchemaIndex, foreignSchema);
            }
            // The cast expects the driver's statements to return its internal OracleResultSet.
            // closeStatementOnClose makes closing the result set also close this statement, which
            // the caller never sees.
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery();
            set.closeStatementOnClose();
            return set;
        }

        // Sets the driver identity and LOB constants and leaves s_getLobPrecision null, so that
        // the first getGetLobPrecision call reads the system property.
        static OracleDatabaseMetaData()
        {
            DRIVER_NAME = "Oracle JDBC driver";
            DRIVER_VERSION = "9.2.0.1.0";
            DRIVER_MAJOR_VERSION = 9;
            DRIVER_MINOR_VERSION = 2;
            LOB_MAXSIZE = "4294967295";
            GET_LOB_PRECISION = "oracledatabasemetadata.get_lob_precision";
            s_getLobPrecision = null;
        }

        // Fills the code fields, then resolves the physical connection inside oc with
        // physicalConnectionWithin and keeps it in connection. All later work uses that resolved
        // connection, while getConnection returns its wrapper.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 
        43, 232, 166, 222, 231, 69, 231, 69, 231, 160, 205, 231, 69, 231, 69, 231, 
        69, 199, 231, 69, 231, 69, 231, 69, 231, 69, 231, 161, 216, 231, 69, 231, 
        69, 231, 161, 45, 231, 69, 231, 69, 231, 160, 197, 231, 70, 231, 70, 231, 
        161, 208, 231, 69, 231, 69, 231, 69, 231, 69, 231, 69, 231, 69, 231, 160, 
        141, 231, 69, 231, 69, 231, 69, 231, 162, 17, 231, 75, 231, 76, 231, 160, 
        197, 231, 75, 231, 142, 186, 12
         })]
        public OracleDatabaseMetaData(OracleConnection oc)
        {
            procedureResultUnknown = 0;
            procedureNoResult = 1;
            procedureReturnsResult = 2;
            procedureColumnUnknown = 0;
            procedureColumnIn = 1;
            procedureColumnInOut = 2;
            procedureColumnOut = 4;
            procedureColumnReturn = 5;
            procedureColumnResult = 3;
            procedureNoNulls = 0;
            procedureNullable = 1;
            procedureNullableUnknown = 2;
            columnNoNulls = 0;
            columnNullable = 1;
            columnNullableUnknown = 2;
            versionColumnUnknown = 0;
            versionColumnNotPseudo = 1;
            versionColumnPseudo = 2;
            importedKeyCascade = 0;
            importedKeyRestrict = 1;
            importedKeySetNull = 2;
            typeNoNulls = 0;
            typeNullable = 1;
            typeNullableUnknown = 2;
            typePredNone = 0;
            typePredChar = 1;
            typePredBasic = 2;
            typeSearchable = 3;
            tableIndexStatistic = 0;
            tableIndexClustered = 1;
            tableIndexHashed = 2;
            tableIndexOther = 3;
            attributeNoNulls = 0;
            attributeNullable = 1;
            attributeNullableUnknown = 2;
            sqlStateXOpen = 1;
            sqlStateSQL99 = 2;
            connection = oracle.jdbc.driver.OracleConnection.physicalConnectionWithin(oc);
        }

        // The constant capability answers that follow each send their own name to connection.trace
        // before returning. They need a connection object even though the answer never depends on
        // it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 60, 112 })]
        public virtual bool allProceduresAreCallable()
        {
            connection.trace("allProceduresAreCallable");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 73, 112 })]
        public virtual bool allTablesAreSelectable()
        {
            connection.trace("allTablesAreSelectable");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 224, 112 })]
        public virtual bool dataDefinitionCausesTransactionCommit()
        {
            connection.trace("dataDefinitionCausesTransactionCommit");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 236, 112 })]
        public virtual bool dataDefinitionIgnoredInTransactions()
        {
            connection.trace("dataDefinitionIgnoredInTransactions");
            return false;
        }

        // Returns false for every result set type, without tracing and without looking at the
        // argument.
        [Throws(new[] { "java.sql.SQLException" })]
        public virtual bool deletesAreDetected(int type)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 77, 112 })]
        public virtual bool doesMaxRowSizeIncludeBlobs()
        {
            connection.trace("doesMaxRowSizeIncludeBlobs");
            return true;
        }

        // Builds a generic SQLException but does not throw it; a caller must throw the returned
        // value itself.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 174, 63, 107 })]
        internal virtual SQLException fail()
        {
            return new SQLException("Not implemented yet");
        }

        // Reports the feature as unsupported through DBError.throwUnsupportedFeatureSqlException.
        // The null is returned only if that call comes back normally. getSuperTables,
        // getSuperTypes, getResultSetHoldability, getSQLStateType and the two version pairs follow
        // the same pattern.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 176, 177, 101 })]
        public virtual ResultSet getAttributes(string catalog, string schemaPattern, string typeNamePattern, string attributeNamePattern)
        {
            DBError.throwUnsupportedFeatureSqlException();
            return null;
        }

        // Returns either the ROWID pseudo-column or the columns of the table's indexes, depending
        // on scope. Parameters 1 and 2 gate the two UNION branches through WHERE ? = 1. Scope 0
        // binds 0 and 0, so neither branch returns rows. Scope 1 binds 1 and 1, giving the ROWID
        // row plus the indexed columns. Scope 2 binds 0 and 1, giving only the indexed columns.
        // Any other scope leaves both gate parameters unbound. The table name must match exactly,
        // and a null schema becomes the pattern %.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 
        156, 225, 131, 112, 230, 88, 229, 40, 230, 91, 181, 104, 104, 162, 104, 104,
        162, 104, 104, 130, 104, 114, 150, 108, 102
         })]
        public virtual ResultSet getBestRowIdentifier(string catalog, string schema, string table, int scope, bool nullable)
        {
            connection.trace("getBestRowIdentifier");
            // The second branch labels its rows scope 2 whatever scope was asked for. DECODE maps
            // Oracle type names to java.sql.Types codes: CHAR 1, VARCHAR2 12, NUMBER 3, LONG -1,
            // DATE 93, RAW -3, LONG RAW -4, and 1111 (OTHER) for anything else. column_size is
            // data_precision when that is set and data_length otherwise. A column that belongs to
            // several indexes appears once, because UNION removes duplicate rows.
            PreparedStatement statement = connection.prepareStatement("SELECT 1 AS scope, 'ROWID' AS column_name, -8 AS data_type,\n       'ROWID' AS type_name, 0 AS column_size, 0 AS buffer_length,\n       0 AS decimal_digits, 2 AS pseudo_column\nFROM DUAL\nWHERE ? = 1\nUNION\nSELECT 2 AS scope,\n       t.column_name,\n       DECODE (t.data_type, 'CHAR', 1, 'VARCHAR2', 12, 'NUMBER', 3,\n               'LONG', -1, 'DATE', 93, 'RAW', -3, 'LONG RAW', -4, 1111)\n              AS data_type,\n       t.data_type AS type_name,\n       DECODE (t.data_precision, null, t.data_length, t.data_precision)\n              AS column_size,\n       0 AS buffer_length,\n       t.data_scale AS decimal_digits,\n       1 AS pseudo_column\nFROM all_tab_columns t, all_ind_columns i\nWHERE ? = 1\n  AND t.table_name = ?\n  AND t.owner like ? escape '/'\n  AND t.nullable != ?\n  AND t.owner = i.table_owner\n  AND t.table_name = i.table_name\n  AND t.column_name = i.column_name\n");
            switch (scope)
            {
                case 0:
                    statement.setInt(1, 0);
                    statement.setInt(2, 0);
                    break;

                case 1:
                    statement.setInt(1, 1);
                    statement.setInt(2, 1);
                    break;

                case 2:
                    statement.setInt(1, 0);
                    statement.setInt(2, 1);
                    break;
            }
            statement.setString(3, table);
            statement.setString(4, (schema != null) ? schema : "%");
            // all_tab_columns.nullable holds 'Y' or 'N'. Binding X keeps every column when
            // nullable columns are allowed, while binding Y drops the nullable ones.
            statement.setString(5, nullable ? "X" : "Y");
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery();
            set.closeStatementOnClose();
            return set;
        }

        // Catalogs are not used, so the separator and the catalog term are empty strings.
        // getCatalogs matches this with an empty result, and isCatalogAtStart answers false.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 58, 112 })]
        public virtual string getCatalogSeparator()
        {
            connection.trace("getCatalogSeparator");
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 33, 112 })]
        public virtual string getCatalogTerm()
        {
            connection.trace("getCatalogTerm");
            return "";
        }

        // WHERE 1 = 2 returns no rows but still gives the result set its table_cat column. Callers
        // therefore get a well-formed, empty catalog list instead of an error.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 168, 172, 112, 108, 102, 109, 102 })]
        public virtual ResultSet getCatalogs()
        {
            connection.trace("getCatalogs");
            Statement statement = connection.createStatement();
            string sql = "select 'nothing' as table_cat from dual where 1 = 2";
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery(sql);
            set.closeStatementOnClose();
            return set;
        }

        // Lists column grants from all_col_privs. Schema, table and column are all LIKE patterns
        // with the '/' escape, and each null argument becomes %. The catalog is ignored and
        // nothing is traced. Rows come ordered by column name, then by privilege.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] {
        169, 205, 230, 76, 229, 52, 230, 79, 114, 114, 148, 108, 102
         })]
        public virtual ResultSet getColumnPrivileges(string catalog, string schema, string table, string columnNamePattern)
        {
            PreparedStatement statement = connection.prepareStatement("SELECT NULL AS table_cat,\n       table_schema AS table_schem,\n       table_name,\n       column_name,\n       grantor,\n       grantee,\n       privilege,\n       grantable AS is_grantable\nFROM all_col_privs\nWHERE table_schema LIKE ? ESCAPE '/'\n  AND table_name LIKE ? ESCAPE '/'\n  AND column_name LIKE ? ESCAPE '/'\nORDER BY column_name, privilege\n");
            statement.setString(1, (schema != null) ? schema : "%");
            statement.setString(2, (table != null) ? table : "%");
            statement.setString(3, (columnNamePattern != null) ? columnNamePattern : "%");
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery();
            set.closeStatementOnClose();
            return set;
        }

        // Builds column metadata from all_tab_columns, adding synonym matching and column comments
        // according to two connection flags. With getIncludeSynonyms on, table_schem shows
        // s.table_owner and table_name shows s.synonym_name when a synonym row joined, and
        // otherwise the table's own owner and name. With getRemarksReporting on, all_col_comments
        // is outer-joined to supply remarks; otherwise remarks is NULL. The final SQL is traced
        // before it is prepared.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 
        169, 19, 37, 193, 37, 225, 71, 229, 61, 225, 80, 229, 54, 225, 78, 37,
        194, 37, 226, 72, 229, 59, 226, 73, 37, 162, 103, 199, 5, 226, 73, 229,
        60, 226, 73, 5, 226, 74, 229, 59, 226, 73, 37, 226, 71, 131, 109, 62,
        162, 158, 158, 109, 63, 0, 162, 159, 0, 159, 7, 109, 159, 0, 109, 159,
        0, 109, 63, 10, 162, 159, 10, 109, 159, 0, 109, 159, 0, 159, 10, 191,
        2, 143, 144, 115, 115, 115, 115, 117, 243, 57, 226, 75, 115, 115, 149, 110,
        103
         })]
        public virtual ResultSet getColumns(string catalog, string schemaPattern, string tableNamePattern, string columnNamePattern)
        {
            // The fragments are joined in a fixed order: select list, FROM with optional extra
            // tables, WHERE, optional comment join, optional synonym join, ORDER BY. Only the two
            // WHERE variants and synonymsJoin contain placeholders, which fixes the bind numbering
            // used at the end.
            string selectStart = "SELECT NULL AS table_cat,\n";
            string tableColumns = "       t.owner AS table_schem,\n       t.table_name AS table_name,\n";
            string synonymColumns = "       DECODE(s.table_owner, NULL, t.owner, s.table_owner)\n              AS table_schem,\n       DECODE(s.synonym_name, NULL, t.table_name, s.synonym_name)\n              AS table_name,\n";
            // Type codes use the same DECODE as getBestRowIdentifier. nullable becomes 0 for 'N'
            // and 1 otherwise, and column_size prefers data_precision over data_length, so a
            // VARCHAR2(30) reports 30 and a NUMBER(10,2) reports 10.
            string columnDetails = "       t.column_name AS column_name,\n       DECODE (t.data_type, 'CHAR', 1, 'VARCHAR2', 12, 'NUMBER', 3,\n               'LONG', -1, 'DATE', 93, 'RAW', -3, 'LONG RAW', -4, 1111)\n              AS data_type,\n       t.data_type AS type_name,\n       DECODE (t.data_precision, null, t.data_length, t.data_precision)\n              AS column_size,\n       0 AS buffer_length,\n       t.data_scale AS decimal_digits,\n       10 AS num_prec_radix,\n       DECODE (t.nullable, 'N', 0, 1) AS nullable,\n";
            string remarksColumn = "       c.comments AS remarks,\n";
            string nullRemarksColumn = "       NULL AS remarks,\n";
            // is_nullable repeats the nullability as 'NO' or 'YES'. sql_data_type and
            // sql_datetime_sub are fixed at 0, and ordinal_position comes from column_id.
            string trailingColumns = "       t.data_default AS column_def,\n       0 AS sql_data_type,\n       0 AS sql_datetime_sub,\n       t.data_length AS char_octet_length,\n       t.column_id AS ordinal_position,\n       DECODE (t.nullable, 'N', 'NO', 'YES') AS is_nullable\n";
            string fromClause = "FROM all_tab_columns t";
            string synonymsTable = ", all_synonyms s";
            string commentsTable = ", all_col_comments c";
            string whereClause = "WHERE t.owner LIKE ? ESCAPE '/'\n  AND t.table_name LIKE ? ESCAPE '/'\n  AND t.column_name LIKE ? ESCAPE '/'\n";
            // A column qualifies when either the table or a synonym satisfies the owner and name
            // patterns. The schema pattern and the table pattern are each bound twice, so each
            // side of each OR has its own placeholder.
            string synonymWhereClause = "WHERE (t.owner LIKE ? ESCAPE '/' OR\n       (s.owner LIKE ? ESCAPE '/' AND t.owner = s.table_owner))\n  AND (t.table_name LIKE ? ESCAPE '/' OR\n       s.synonym_name LIKE ? ESCAPE '/')\n  AND t.column_name LIKE ? ESCAPE '/'" + "\n";
            // Oracle's (+) marks outer joins, so columns without a comment still appear, with NULL
            // remarks.
            string commentsJoin = "  AND t.owner = c.owner (+)\n  AND t.table_name = c.table_name (+)\n  AND t.column_name = c.column_name (+)\n";
            // Outer-joins synonyms by table name. A synonym row is kept when its owner equals the
            // table owner, is PUBLIC, or is NULL because no synonym matched, or when the synonym
            // owner matches the schema pattern and the synonym points at this owner's table. The
            // fragment ends without a newline, which is why the ORDER BY is appended after an
            // explicit "\n".
            string synonymsJoin = "  AND s.table_name (+) = t.table_name\n  AND ((DECODE(s.owner, t.owner, 'OK',\n                       'PUBLIC', 'OK',\n                       NULL, 'OK',\n                       'NOT OK') = 'OK') OR\n       (s.owner LIKE ? AND t.owner = s.table_owner))";
            string orderByClause = "ORDER BY table_schem, table_name, ordinal_position\n";
            string sql = selectStart;
            // getIncludeSynonyms is read four more times below. Every read must agree, because the
            // select list, the FROM list, the WHERE clause, the join and the number of binds all
            // depend on the same choice.
            if (connection.getIncludeSynonyms())
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(synonymColumns).toString();
            }
            else
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(tableColumns).toString();
            }
            StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
            sql = new StringBuffer(String.valueOf(sql)).append(columnDetails).toString();
            // getRemarksReporting likewise controls three places that must agree: the remarks
            // column, the all_col_comments table and its outer join.
            if (connection.getRemarksReporting())
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(remarksColumn).toString();
            }
            else
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(nullRemarksColumn).toString();
            }
            StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
            sql = new StringBuffer(String.valueOf(sql)).append(trailingColumns).append(fromClause).toString();
            if (connection.getRemarksReporting())
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(commentsTable).toString();
            }
            if (connection.getIncludeSynonyms())
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(synonymsTable).toString();
            }
            if (connection.getIncludeSynonyms())
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append("\n").append(synonymWhereClause).toString();
            }
            else
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append("\n").append(whereClause).toString();
            }
            if (connection.getRemarksReporting())
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(commentsJoin).toString();
            }
            if (connection.getIncludeSynonyms())
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(synonymsJoin).toString();
            }
            StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
            sql = new StringBuffer(String.valueOf(sql)).append("\n").append(orderByClause).toString();
            connection.trace(new StringBuffer().append("getColumns final SQL statement is:\n").append(sql).toString());
            PreparedStatement statement = connection.prepareStatement(sql);
            // With synonyms there are six placeholders: 1 t.owner, 2 s.owner, 3 t.table_name, 4
            // s.synonym_name, 5 t.column_name, and 6 s.owner inside synonymsJoin, which comes
            // after the WHERE clause. The comment join adds none, so it does not shift them.
            // Without synonyms there are three. For example, getColumns(null, null, "EMP", null)
            // binds %, EMP and %.
            if (connection.getIncludeSynonyms())
            {
                statement.setString(1, (schemaPattern != null) ? schemaPattern : "%");
                statement.setString(2, (schemaPattern != null) ? schemaPattern : "%");
                statement.setString(3, (tableNamePattern != null) ? tableNamePattern : "%");
                statement.setString(4, (tableNamePattern != null) ? tableNamePattern : "%");
                statement.setString(5, (columnNamePattern != null) ? columnNamePattern : "%");
                statement.setString(6, (schemaPattern != null) ? schemaPattern : "%");
            }
            else
            {
                statement.setString(1, (schemaPattern != null) ? schemaPattern : "%");
                statement.setString(2, (tableNamePattern != null) ? tableNamePattern : "%");
                statement.setString(3, (columnNamePattern != null) ? columnNamePattern : "%");
            }
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery();
            set.closeStatementOnClose();
            return set;
        }

        // Returns connection.getWrapper() rather than the internal physical connection held in the
        // field; it does not trace.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(4106)]
        public virtual Connection getConnection()
        {
            return connection.getWrapper();
        }

        // Passes both sides to keys_query and ignores both catalog arguments. Rows are ordered by
        // foreign schema, foreign table and key_seq.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 172, 51, 112, 103, 37 })]
        public virtual ResultSet getCrossReference(string primaryCatalog, string primarySchema, string primaryTable, string foreignCatalog, string foreignSchema, string foreignTable)
        {
            connection.trace("getCrossReference");
            return keys_query(primarySchema, primaryTable, foreignSchema, foreignTable, "ORDER BY fktable_schem, fktable_name, key_seq");
        }

        // Reports the feature as unsupported. The server's version text is available from
        // getDatabaseProductVersion.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 176, 232, 101 })]
        public virtual int getDatabaseMajorVersion()
        {
            DBError.throwUnsupportedFeatureSqlException();
            return 9;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 176, 248, 101 })]
        public virtual int getDatabaseMinorVersion()
        {
            DBError.throwUnsupportedFeatureSqlException();
            return 0;
        }

        // Fixed product name, returned without a trace call. The version comes from the connection
        // in getDatabaseProductVersion.
        [Throws(new[] { "java.sql.SQLException" })]
        public virtual string getDatabaseProductName()
        {
            return "Oracle";
        }

        // Traces, then returns the version text the connection reports.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 160, 115, 112 })]
        public virtual string getDatabaseProductVersion()
        {
            connection.trace("getDatabaseProductVersion");
            return connection.getDatabaseProductVersion();
        }

        // 2 is java.sql.Connection.TRANSACTION_READ_COMMITTED, one of the two levels that
        // supportsTransactionIsolationLevel accepts.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 154, 112 })]
        public virtual int getDefaultTransactionIsolation()
        {
            connection.trace("getDefaultTransactionIsolation");
            return 2;
        }

        // The instance getters trace and then return the statics. The static *Info methods below
        // return the same values with neither a connection nor a trace, so they work before any
        // connection exists.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 150, 112 })]
        public virtual int getDriverMajorVersion()
        {
            connection.trace("getDriverMajorVersion");
            return DRIVER_MAJOR_VERSION;
        }

        public static int getDriverMajorVersionInfo()
        {
            return DRIVER_MAJOR_VERSION;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 161, 112 })]
        public virtual int getDriverMinorVersion()
        {
            connection.trace("getDriverMinorVersion");
            return DRIVER_MINOR_VERSION;
        }

        public static int getDriverMinorVersionInfo()
        {
            return DRIVER_MINOR_VERSION;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 160, 127, 112 })]
        public virtual string getDriverName()
        {
            connection.trace("getDriverName");
            return DRIVER_NAME;
        }

        [Throws(new[] { "java.sql.SQLException" })]
        public static string getDriverNameInfo()
        {
            return DRIVER_NAME;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 160, 139, 112 })]
        public virtual string getDriverVersion()
        {
            connection.trace("getDriverVersion");
            return DRIVER_VERSION;
        }

        [Throws(new[] { "java.sql.SQLException" })]
        public static string getDriverVersionInfo()
        {
            return DRIVER_VERSION;
        }

        // Treats the given table as the primary side, so the rows describe foreign keys in other
        // tables that reference it. They are ordered by foreign schema, foreign table and key_seq,
        // and the catalog is ignored.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 171, 236, 112, 101, 37 })]
        public virtual ResultSet getExportedKeys(string catalog, string schema, string table)
        {
            connection.trace("getExportedKeys");
            return keys_query(schema, table, null, null, "ORDER BY fktable_schem, fktable_name, key_seq");
        }

        // $ and # are the same extra characters that quoteIdentifier accepts without quoting.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 157, 112 })]
        public virtual string getExtraNameCharacters()
        {
            connection.trace("getExtraNameCharacters");
            return "$#";
        }

        // The double quote is also the character quoteIdentifier wraps names in.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 52, 112 })]
        public virtual string getIdentifierQuoteString()
        {
            connection.trace("getIdentifierQuoteString");
            return "\"";
        }

        // Treats the given table as the foreign side and returns the primary keys it references.
        // Rows are ordered by primary schema, primary table and key_seq, and the catalog is
        // ignored.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 171, 155, 112, 101, 37 })]
        public virtual ResultSet getImportedKeys(string catalog, string schema, string table)
        {
            connection.trace("getImportedKeys");
            return keys_query(null, null, schema, table, "ORDER BY pktable_schem, pktable_name, key_seq");
        }

        // First runs ANALYZE TABLE on the target, using ESTIMATE when approximate is set and
        // COMPUTE STATISTICS otherwise, so the cardinality and pages figures read afterwards are
        // current. If executeUpdate throws, the query never runs. It then unions one
        // table-statistics row (type 0, from num_rows and blocks) with one row per indexed column
        // (type 1, from distinct_keys and leaf_blocks). Names are concatenated into the SQL, not
        // bound, which is why quoteIdentifier and quoteLiteral are applied.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] {
        155, 251, 70, 112, 172, 106, 127, 15, 102, 249, 61, 193, 108, 232, 79, 106,
        245, 51, 226, 79, 103, 140, 63, 0, 226, 82, 106, 245, 49, 226, 81, 103,
        140, 63, 0, 162, 103, 131, 37, 226, 70, 229, 61, 226, 71, 37, 162, 127,
        3, 117, 19, 194, 111, 103
         })]
        public virtual ResultSet getIndexInfo(string catalog, string schema, string table, bool unique, bool approximate)
        {
            connection.trace("getIndexInfo");
            Statement statement = connection.createStatement();
            // For example, schema SCOTT, table EMP and approximate false give analyze table
            // SCOTT.EMP compute statistics. A null or empty schema drops the prefix, giving
            // analyze table EMP compute statistics.
            string analyzeSql = new StringBuffer().append("analyze table ").append((schema == null || String.instancehelper_length(schema) == 0) ? "" : new StringBuffer().append(quoteIdentifier(schema)).append(".").toString()).append(quoteIdentifier(table)).append(approximate ? " estimate statistics" : " compute statistics").toString();
            connection.trace(analyzeSql);
            statement.executeUpdate(analyzeSql);
            // table_name is compared with =, not LIKE. The caller must therefore pass the exact
            // stored name, which storesUpperCaseIdentifiers reports as upper case for unquoted
            // names.
            string tableStatistics = new StringBuffer().append("select null as table_cat,\n       owner as table_schem,\n       table_name,\n       0 as NON_UNIQUE,\n       null as index_qualifier,\n       null as index_name, 0 as type,\n       0 as ordinal_position, null as column_name,\n       null as asc_or_desc,\n       num_rows as cardinality,\n       blocks as pages,\n       null as filter_condition\n").append("from all_tables\n").append("where table_name = '").append(quoteLiteral(table)).append("'\n").toString();
            string tableOwnerFilter = "";
            if ((schema != null) && (String.instancehelper_length(schema) > 0))
            {
                tableOwnerFilter = new StringBuffer().append("  and owner = '").append(quoteLiteral(schema)).append("'\n").toString();
            }
            // decode turns uniqueness 'UNIQUE' into 0 and anything else into 1, the NON_UNIQUE
            // value. This column has no alias, but UNION takes column names from the first branch.
            string indexColumns = new StringBuffer().append("select null as table_cat,\n       i.owner as table_schem,\n       i.table_name,\n       decode (i.uniqueness, 'UNIQUE', 0, 1),\n       null as index_qualifier,\n       i.index_name,\n       1 as type,\n       c.column_position as ordinal_position,\n       c.column_name,\n       null as asc_or_desc,\n       i.distinct_keys as cardinality,\n       i.leaf_blocks as pages,\n       null as filter_condition\n").append("from all_indexes i, all_ind_columns c\n").append("where i.table_name = '").append(quoteLiteral(table)).append("'\n").toString();
            string indexOwnerFilter = "";
            if ((schema != null) && (String.instancehelper_length(schema) > 0))
            {
                indexOwnerFilter = new StringBuffer().append("  and i.owner = '").append(quoteLiteral(schema)).append("'\n").toString();
            }
            string uniqueFilter = "";
            // Only the index branch is narrowed; the table-statistics row is kept either way.
            if (unique)
            {
                uniqueFilter = "  and i.uniqueness = 'UNIQUE'\n";
            }
            string indexJoin = "  and i.index_name = c.index_name\n  and i.table_owner = c.table_owner\n  and i.table_name = c.table_name\n  and i.owner = c.index_owner\n";
            string orderByClause = "order by non_unique, type, index_name, ordinal_position\n";
            StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
            // Ordering by non_unique and then type puts the statistics row (0, 0) first, then
            // unique index rows (0, 1), then non-unique ones (1, 1). Within an index, columns
            // follow ordinal_position.
            string sql = new StringBuffer(String.valueOf(tableStatistics)).append(tableOwnerFilter).append("union\n").append(indexColumns).append(indexOwnerFilter).append(uniqueFilter).append(indexJoin).append(orderByClause).toString();
            // The same Statement ran the ANALYZE and now runs the query. Closing the returned
            // result set closes it.
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery(sql);
            set.closeStatementOnClose();
            return set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 177, 9, 101 })]
        public virtual int getJDBCMajorVersion()
        {
            DBError.throwUnsupportedFeatureSqlException();
            return DRIVER_MAJOR_VERSION;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 177, 26, 101 })]
        public virtual int getJDBCMinorVersion()
        {
            DBError.throwUnsupportedFeatureSqlException();
            return DRIVER_MINOR_VERSION;
        }

        // The length and count limits below are fixed numbers, not queried from the server. Where
        // the answer is 0, it follows the JDBC convention for no limit or unknown.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 152, 112 })]
        public virtual int getMaxBinaryLiteralLength()
        {
            connection.trace("getMaxBinaryLiteralLength");
            return 1000;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 52, 112 })]
        public virtual int getMaxCatalogNameLength()
        {
            connection.trace("getMaxCatalogNameLength");
            return 0;
        }

        // 2000 characters is also the CHAR precision that getTypeInfo reports from version 8100
        // on.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 164, 112 })]
        public virtual int getMaxCharLiteralLength()
        {
            connection.trace("getMaxCharLiteralLength");
            return 2000;
        }

        // The 30 here matches the limits reported for procedure, schema, table and user names.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 176, 112 })]
        public virtual int getMaxColumnNameLength()
        {
            connection.trace("getMaxColumnNameLength");
            return 30;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 188, 112 })]
        public virtual int getMaxColumnsInGroupBy()
        {
            connection.trace("getMaxColumnsInGroupBy");
            return 0;
        }

        // 0x20 is 32 columns.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 200, 112 })]
        public virtual int getMaxColumnsInIndex()
        {
            connection.trace("getMaxColumnsInIndex");
            return 0x20;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 212, 112 })]
        public virtual int getMaxColumnsInOrderBy()
        {
            connection.trace("getMaxColumnsInOrderBy");
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 224, 112 })]
        public virtual int getMaxColumnsInSelect()
        {
            connection.trace("getMaxColumnsInSelect");
            return 0;
        }

        // 0x3e8 is 1000 columns.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 236, 112 })]
        public virtual int getMaxColumnsInTable()
        {
            connection.trace("getMaxColumnsInTable");
            return 0x3e8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 248, 112 })]
        public virtual int getMaxConnections()
        {
            connection.trace("getMaxConnections");
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 4, 112 })]
        public virtual int getMaxCursorNameLength()
        {
            connection.trace("getMaxCursorNameLength");
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 16, 112 })]
        public virtual int getMaxIndexLength()
        {
            connection.trace("getMaxIndexLength");
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 40, 112 })]
        public virtual int getMaxProcedureNameLength()
        {
            connection.trace("getMaxProcedureNameLength");
            return 30;
        }

        // 0x7d0 is 2000; doesMaxRowSizeIncludeBlobs answers true for this figure.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 64, 112 })]
        public virtual int getMaxRowSize()
        {
            connection.trace("getMaxRowSize");
            return 0x7d0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 28, 112 })]
        public virtual int getMaxSchemaNameLength()
        {
            connection.trace("getMaxSchemaNameLength");
            return 30;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 89, 112 })]
        public virtual int getMaxStatementLength()
        {
            connection.trace("getMaxStatementLength");
            return 65535;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 102, 112 })]
        public virtual int getMaxStatements()
        {
            connection.trace("getMaxStatements");
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 114, 112 })]
        public virtual int getMaxTableNameLength()
        {
            connection.trace("getMaxTableNameLength");
            return 30;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 126, 112 })]
        public virtual int getMaxTablesInSelect()
        {
            connection.trace("getMaxTablesInSelect");
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 138, 112 })]
        public virtual int getMaxUserNameLength()
        {
            connection.trace("getMaxUserNameLength");
            return 30;
        }

        // The names are comma-separated with no spaces. getStringFunctions, getSystemFunctions and
        // getTimeDateFunctions use the same format.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 77, 208 })]
        public virtual string getNumericFunctions()
        {
            connection.trace("getNumericFunctions");
            return "ABS,ACOS,ASIN,ATAN,ATAN2,CEILING,COS,EXP,FLOOR,LOG,LOG10,MOD,PI,POWER,ROUND,SIGN,SIN,SQRT,TAN,TRUNCATE";
        }

        // Returns the columns of the table's primary-key constraint. The table must match exactly,
        // while the schema is a LIKE pattern with the '/' escape, and null becomes %. The catalog
        // is ignored and nothing is traced. Rows are sorted by column_name, and key_seq carries
        // each column's position in the key.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 170, 252, 230, 77, 229, 51, 230, 80, 104, 114, 108, 102 })]
        public virtual ResultSet getPrimaryKeys(string catalog, string schema, string table)
        {
            PreparedStatement statement = connection.prepareStatement("SELECT NULL AS table_cat,\n       c.owner AS table_schem,\n       c.table_name,\n       c.column_name,\n       c.position AS key_seq,\n       c.constraint_name AS pk_name\nFROM all_cons_columns c, all_constraints k\nWHERE k.constraint_type = 'P'\n  AND k.table_name = ?\n  AND k.owner like ? escape '/'\n  AND k.constraint_name = c.constraint_name \n  AND k.table_name = c.table_name \n  AND k.owner = c.owner \nORDER BY column_name\n");
            statement.setString(1, table);
            statement.setString(2, (schema != null) ? schema : "%");
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery();
            set.closeStatementOnClose();
            return set;
        }

        // Lists procedure arguments from all_arguments. Inputs are normalised first: a null schema
        // becomes %, an empty schema becomes the upper-cased current user, and a null procedure
        // name becomes %. An empty procedure or column name is passed to
        // DBError.throwSqlException(74). The catalog selects packaging. Null means any; an empty
        // string means standalone only (package_name IS NULL); any other value is a LIKE pattern
        // on package_name bound as parameter 3, which moves the column pattern to 4.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 
        167, 62, 229, 34, 225, 98, 37, 161, 37, 193, 37, 193, 5, 226, 71, 37,
        162, 98, 98, 163, 99, 99, 39, 130, 109, 141, 99, 99, 39, 130, 109, 135,
        100, 146, 103, 228, 61, 226, 69, 110, 39, 162, 131, 198, 127, 6, 112, 39,
        138, 143, 106, 106, 234, 53, 229, 77, 208, 127, 12, 112, 39, 170, 143, 106,
        106, 234, 52, 229, 81, 127, 12, 112, 39, 170, 143, 106, 106, 105, 202, 110,
        103
         })]
        public virtual ResultSet getProcedureColumns(string catalog, string schemaPattern, string procedureNamePattern, string columnNamePattern)
        {
            // column_type is 5 for position 0 (the return value). Otherwise it is 1, 4 or 2 for
            // IN, OUT and IN/OUT, and 0 for anything else, matching the procedureColumn* codes.
            // nullable is always 1 and remarks is NULL. sequence, overload and default_value are
            // extra trailing columns, and the ORDER BY uses overload and sequence to keep each
            // overload's arguments together and in order.
            string selectClause = "SELECT package_name AS procedure_cat,\n       owner AS procedure_schem,\n       object_name AS procedure_name,\n       argument_name AS column_name,\n       DECODE(position, 0, 5,\n                        DECODE(in_out, 'IN', 1,\n                                       'OUT', 4,\n                                       'IN/OUT', 2,\n                                       0)) AS column_type,\n       DECODE (data_type, 'CHAR', 1,\n                          'VARCHAR2', 12,\n                          'NUMBER', 3,\n                          'LONG', -1,\n                          'DATE', 93,\n                          'RAW', -3,\n                          'LONG RAW', -4,\n                          1111) AS data_type,\n       data_type AS type_name,\n       DECODE (data_precision, NULL, data_length,\n                               data_precision) AS precision,\n       data_length AS length,\n       data_scale AS scale,\n       10 AS radix,\n       1 AS nullable,\n       NULL AS remarks,\n       sequence,\n       overload,\n       default_value\n FROM all_arguments\nWHERE owner LIKE ? ESCAPE '/'\n  AND object_name LIKE ? ESCAPE '/'\n";
            string packageFilter = "  AND package_name LIKE ? ESCAPE '/'\n";
            string noPackageFilter = "  AND package_name IS NULL\n";
            string argumentFilter = "  AND argument_name LIKE ? ESCAPE '/'\n";
            // Used when the column pattern is null or exactly %. argument_name LIKE '%' alone
            // would drop rows with a null name. The OR keeps unnamed rows that have a data type,
            // such as a function's return row at position 0, and drops rows with neither a name
            // nor a type.
            string anyArgumentFilter = "  AND (argument_name LIKE ? ESCAPE '/'\n       OR (argument_name IS NULL\n           AND data_type IS NOT NULL))\n";
            string orderByClause = "ORDER BY procedure_schem, procedure_name, overload, sequence\n";
            string columnFilter = null;
            string schema = schemaPattern;
            if (schemaPattern == null)
            {
                schema = "%";
            }
            else if (String.instancehelper_equals(schemaPattern, ""))
            {
                schema = String.instancehelper_toUpperCase(getUserName());
            }
            string procedureName = procedureNamePattern;
            if (procedureNamePattern == null)
            {
                procedureName = "%";
            }
            else if (String.instancehelper_equals(procedureNamePattern, ""))
            {
                DBError.throwSqlException(74);
            }
            string columnName = columnNamePattern;
            // For example, getProcedureColumns(null, "", "P%", null) binds the current user in
            // upper case, P% and %, and uses anyArgumentFilter. A column pattern of "A%" would use
            // argumentFilter instead and skip the unnamed return row.
            if ((columnNamePattern == null) || String.instancehelper_equals(columnNamePattern, "%"))
            {
                columnName = "%";
                columnFilter = anyArgumentFilter;
            }
            else if (String.instancehelper_equals(columnNamePattern, ""))
            {
                DBError.throwSqlException(74);
            }
            else
            {
                columnFilter = argumentFilter;
            }
            string sql;
            PreparedStatement statement;
            // All three branches bind schema and procedure name as 1 and 2. Only the package
            // branch inserts the catalog before the column pattern, matching where packageFilter
            // sits in the SQL.
            if (catalog == null)
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(selectClause)).append(columnFilter).append(orderByClause).toString();
                connection.trace(new StringBuffer().append("getProcedureColumns Final SQL statement:\n").append(sql).toString());
                statement = connection.prepareStatement(sql);
                statement.setString(1, schema);
                statement.setString(2, procedureName);
                statement.setString(3, columnName);
            }
            else if (String.instancehelper_equals(catalog, ""))
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(selectClause)).append(noPackageFilter).append(columnFilter).append(orderByClause).toString();
                connection.trace(new StringBuffer().append("getProcedureColumns Final SQL statement:\n").append(sql).toString());
                statement = connection.prepareStatement(sql);
                statement.setString(1, schema);
                statement.setString(2, procedureName);
                statement.setString(3, columnName);
            }
            else
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(selectClause)).append(packageFilter).append(columnFilter).append(orderByClause).toString();
                connection.trace(new StringBuffer().append("getProcedureColumns Final SQL statement:\n").append(sql).toString());
                statement = connection.prepareStatement(sql);
                statement.setString(1, schema);
                statement.setString(2, procedureName);
                statement.setString(3, catalog);
                statement.setString(4, columnName);
            }
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery();
            set.closeStatementOnClose();
            return set;
        }

        // The procedure term and the schema term are fixed words, not taken from the server.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 21, 112 })]
        public virtual string getProcedureTerm()
        {
            connection.trace("getProcedureTerm");
            return "procedure";
        }

        // Gathers procedures and functions from four queries. Standalone ones come from
        // all_objects; packaged procedures without arguments, packaged procedures with arguments
        // and packaged functions come from all_arguments. Schema and name are normalised as in
        // getProcedureColumns, and packaged rows carry the package name in procedure_cat. The
        // catalog picks which queries run: null runs all four for any package, an empty string
        // runs only the standalone query, and any other value runs the three packaged queries with
        // package_name LIKE the catalog.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] {
        166, 52, 229, 49, 225, 96, 229, 51, 225, 95, 229, 50, 225, 95, 229, 51,
        225, 83, 5, 226, 70, 5, 226, 70, 135, 98, 162, 99, 99, 39, 130, 109,
        141, 99, 99, 39, 130, 109, 135, 198, 112, 119, 119, 119, 39, 229, 61, 226,
        70, 159, 2, 111, 106, 106, 106, 106, 106, 106, 106, 234, 44, 229, 86, 205,
        131, 159, 2, 111, 106, 234, 54, 229, 79, 119, 119, 119, 39, 5, 226, 69,
        159, 2, 111, 105, 106, 106, 105, 106, 106, 105, 106, 203, 110, 103
         })]
        public virtual ResultSet getProcedures(string catalog, string schemaPattern, string procedureNamePattern)
        {
            // procedure_type is 1 for PROCEDURE and 2 for FUNCTION, matching procedureNoResult and
            // procedureReturnsResult. The three unnamed NULL columns fill their places in the row.
            string standaloneSelect = "SELECT\n  -- Standalone procedures and functions\n  NULL AS procedure_cat,\n  owner AS procedure_schem,\n  object_name AS procedure_name,\n  NULL,\n  NULL,\n  NULL,\n  'Standalone procedure or function' AS remarks,\n  DECODE(object_type, 'PROCEDURE', 1,\n                      'FUNCTION', 2,\n                      0) AS procedure_type\nFROM all_objects\nWHERE (object_type = 'PROCEDURE' OR object_type = 'FUNCTION')\n  AND owner LIKE ? ESCAPE '/'\n  AND object_name LIKE ? ESCAPE '/'\n";
            // Each packaged query ends in AND, so either packageFilter or anyPackageFilter can
            // follow it. The first takes rows with no argument name and no data type. The second
            // takes argument rows at position 1 where position equals sequence. The third takes
            // unnamed OUT rows and reports them as type 2.
            string packagedNoArgsSelect = "SELECT\n  -- Packaged procedures with no arguments\n  package_name AS procedure_cat,\n  owner AS procedure_schem,\n  object_name AS procedure_name,\n  NULL,\n  NULL,\n  NULL,\n  'Packaged procedure' AS remarks,\n  1 AS procedure_type\nFROM all_arguments\nWHERE argument_name IS NULL\n  AND data_type IS NULL\n  AND ";
            string packagedWithArgsSelect = "SELECT\n  -- Packaged procedures with arguments\n  package_name AS procedure_cat,\n  owner AS procedure_schem,\n  object_name AS procedure_name,\n  NULL,\n  NULL,\n  NULL,\n  'Packaged procedure' AS remarks,\n  1 AS procedure_type\nFROM all_arguments\nWHERE argument_name IS NOT NULL\n  AND position = 1\n  AND position = sequence\n  AND ";
            string packagedFunctionsSelect = "SELECT\n  -- Packaged functions\n  package_name AS procedure_cat,\n  owner AS procedure_schem,\n  object_name AS procedure_name,\n  NULL,\n  NULL,\n  NULL,\n  'Packaged function' AS remarks,\n  2 AS procedure_type\nFROM all_arguments\nWHERE argument_name IS NULL\n  AND in_out = 'OUT'\n  AND ";
            string packageFilter = "package_name LIKE ? ESCAPE '/'\n  AND owner LIKE ? ESCAPE '/'\n  AND object_name LIKE ? ESCAPE '/'\n";
            string anyPackageFilter = "package_name IS NOT NULL\n  AND owner LIKE ? ESCAPE '/'\n  AND object_name LIKE ? ESCAPE '/'\n";
            string orderByClause = "ORDER BY procedure_schem, procedure_name\n";
            string schema = schemaPattern;
            if (schemaPattern == null)
            {
                schema = "%";
            }
            else if (String.instancehelper_equals(schemaPattern, ""))
            {
                schema = String.instancehelper_toUpperCase(getUserName());
            }
            string procedureName = procedureNamePattern;
            if (procedureNamePattern == null)
            {
                procedureName = "%";
            }
            else if (String.instancehelper_equals(procedureNamePattern, ""))
            {
                DBError.throwSqlException(74);
            }
            string sql;
            PreparedStatement statement;
            if (catalog == null)
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                // Binds follow placeholder order. Each of the four queries takes schema, then
                // name, so parameters 1 to 8 alternate between schema and procedureName.
                sql = new StringBuffer(String.valueOf(standaloneSelect)).append("UNION ALL ").append(packagedNoArgsSelect).append(anyPackageFilter).append("UNION ALL ").append(packagedWithArgsSelect).append(anyPackageFilter).append("UNION ALL ").append(packagedFunctionsSelect).append(anyPackageFilter).append(orderByClause).toString();
                connection.trace(new StringBuffer().append("getProcedures Final SQL statement:\n").append(sql).toString());
                statement = connection.prepareStatement(sql);
                statement.setString(1, schema);
                statement.setString(2, procedureName);
                statement.setString(3, schema);
                statement.setString(4, procedureName);
                statement.setString(5, schema);
                statement.setString(6, procedureName);
                statement.setString(7, schema);
                statement.setString(8, procedureName);
            }
            else if (String.instancehelper_equals(catalog, ""))
            {
                // With an empty catalog the standalone query runs alone, with two binds and
                // without the ORDER BY that the other branches append.
                sql = standaloneSelect;
                connection.trace(new StringBuffer().append("getProcedures Final SQL statement:\n").append(sql).toString());
                statement = connection.prepareStatement(sql);
                statement.setString(1, schema);
                statement.setString(2, procedureName);
            }
            else
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                // In the catalog branch each packaged query takes catalog, schema and name, giving
                // nine binds in three groups.
                sql = new StringBuffer(String.valueOf(packagedNoArgsSelect)).append(packageFilter).append("UNION ALL ").append(packagedWithArgsSelect).append(packageFilter).append("UNION ALL ").append(packagedFunctionsSelect).append(packageFilter).append(orderByClause).toString();
                connection.trace(new StringBuffer().append("getProcedures Final SQL statement:\n").append(sql).toString());
                statement = connection.prepareStatement(sql);
                statement.setString(1, catalog);
                statement.setString(2, schema);
                statement.setString(3, procedureName);
                statement.setString(4, catalog);
                statement.setString(5, schema);
                statement.setString(6, procedureName);
                statement.setString(7, catalog);
                statement.setString(8, schema);
                statement.setString(9, procedureName);
            }
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery();
            set.closeStatementOnClose();
            return set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 176, 216, 101 })]
        public virtual int getResultSetHoldability()
        {
            DBError.throwUnsupportedFeatureSqlException();
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 65, 112 })]
        public virtual string getSQLKeywords()
        {
            connection.trace("getSQLKeywords");
            return "ACCESS, ADD, ALTER, AUDIT, CLUSTER, COLUMN, COMMENT, COMPRESS, CONNECT, DATE, DROP, EXCLUSIVE, FILE, IDENTIFIED, IMMEDIATE, INCREMENT, INDEX, INITIAL, INTERSECT, LEVEL, LOCK, LONG, MAXEXTENTS, MINUS, MODE, NOAUDIT, NOCOMPRESS, NOWAIT, NUMBER, OFFLINE, ONLINE, PCTFREE, PRIOR, all_PL_SQL_reserved_ words";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 177, 67, 101 })]
        public virtual int getSQLStateType()
        {
            DBError.throwUnsupportedFeatureSqlException();
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 9, 112 })]
        public virtual string getSchemaTerm()
        {
            connection.trace("getSchemaTerm");
            return "schema";
        }

        // Every user in all_users is reported as a schema, sorted by name, with no filter and no
        // trace.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 168, 149, 140, 37, 129, 109, 102 })]
        public virtual ResultSet getSchemas()
        {
            Statement statement = connection.createStatement();
            string sql = "SELECT username AS table_schem FROM all_users ORDER BY table_schem";
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery(sql);
            set.closeStatementOnClose();
            return set;
        }

        // '/' is the escape character used by every LIKE ... ESCAPE '/' in this class, so callers
        // escape _ and % in their patterns as /_ and /%.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 144, 112 })]
        public virtual string getSearchStringEscape()
        {
            connection.trace("getSearchStringEscape");
            return "/";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 92, 240, 69 })]
        public virtual string getStringFunctions()
        {
            connection.trace("getStringFunctions");
            return "ASCII,CHAR,CONCAT,LCASE,LENGTH,LTRIM,REPLACE,RTRIM,SOUNDEX,SUBSTRING,UCASE";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 176, 63, 101 })]
        public virtual ResultSet getSuperTables(string catalog, string schemaPattern, string tableNamePattern)
        {
            DBError.throwUnsupportedFeatureSqlException();
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 176, 20, 101 })]
        public virtual ResultSet getSuperTypes(string catalog, string schemaPattern, string typeNamePattern)
        {
            DBError.throwUnsupportedFeatureSqlException();
            return null;
        }

        // Only USER is listed as a system function.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 108, 240, 69 })]
        public virtual string getSystemFunctions()
        {
            connection.trace("getSystemFunctions");
            return "USER";
        }

        // Lists table grants from all_tab_privs. Schema and table are LIKE patterns with the '/'
        // escape, and null becomes %. The catalog is ignored and nothing is traced. Rows are
        // ordered by schema, table and privilege.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 170, 8, 230, 74, 229, 54, 230, 77, 114, 114, 108, 102 })]
        public virtual ResultSet getTablePrivileges(string catalog, string schemaPattern, string tableNamePattern)
        {
            PreparedStatement statement = connection.prepareStatement("SELECT NULL AS table_cat,\n       table_schema AS table_schem,\n       table_name,\n       grantor,\n       grantee,\n       privilege,\n       grantable AS is_grantable\nFROM all_tab_privs\nWHERE table_schema LIKE ? ESCAPE '/'\n  AND table_name LIKE ? ESCAPE '/'\nORDER BY table_schem, table_name, privilege\n");
            statement.setString(1, (schemaPattern != null) ? schemaPattern : "%");
            statement.setString(2, (tableNamePattern != null) ? tableNamePattern : "%");
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery();
            set.closeStatementOnClose();
            return set;
        }

        // Three one-row selects from dual joined by UNION produce the rows TABLE, VIEW and
        // SYNONYM; the statement is plain because nothing is bound.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 168, 197, 172, 5, 225, 69, 109, 102 })]
        public virtual ResultSet getTableTypes()
        {
            Statement statement = connection.createStatement();
            string sql = "select 'TABLE' as table_type from dual\nunion select 'VIEW' as table_type from dual\nunion select 'SYNONYM' as table_type from dual\n";
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery(sql);
            set.closeStatementOnClose();
            return set;
        }

        // Lists objects from all_objects filtered by owner pattern, name pattern and object type,
        // optionally with table comments. The type list comes from types, or defaults to TABLE,
        // SYNONYM and VIEW when types is null. When getRestrictGetTables is on, synonyms are not
        // taken from all_objects. Instead a second query adds synonyms whose target is a TABLE or
        // VIEW. The final SQL is traced before it is prepared.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 
        167, 245, 229, 61, 225, 71, 37, 161, 37, 193, 37, 161, 37, 194, 37, 226,
        69, 37, 194, 131, 102, 166, 231, 71, 103, 135, 136, 177, 127, 23, 227, 60,
        226, 73, 127, 23, 255, 23, 52, 240, 80, 127, 3, 255, 3, 37, 226, 95,
        99, 103, 199, 37, 226, 70, 229, 61, 226, 71, 37, 162, 37, 194, 37, 162,
        37, 226, 71, 229, 60, 226, 72, 135, 158, 109, 63, 5, 162, 159, 6, 159,
        0, 109, 63, 0, 162, 159, 0, 109, 159, 0, 183, 159, 10, 109, 63, 7,
        162, 159, 7, 159, 0, 109, 191, 0, 159, 0, 159, 2, 143, 115, 115, 145,
        115, 211, 44, 130, 103
         })]
        public virtual ResultSet getTables(string catalog, string schemaPattern, string tableNamePattern, string[] types)
        {
            string selectClause = "SELECT NULL AS table_cat,\n       o.owner AS table_schem,\n       o.object_name AS table_name,\n       o.object_type AS table_type,\n";
            string remarksColumn = "       c.comments AS remarks\n";
            string nullRemarksColumn = "       NULL AS remarks\n";
            string fromWithComments = "  FROM all_objects o, all_tab_comments c\n";
            string fromObjects = "  FROM all_objects o\n";
            string whereClause = "  WHERE o.owner LIKE ? ESCAPE '/'\n    AND o.object_name LIKE ? ESCAPE '/'\n";
            string commentsJoin = "    AND o.owner = c.owner (+)\n    AND o.object_name = c.table_name (+)\n";
            bool includeSynonyms = false;
            string typeFilter;
            string restrictedTypeFilter;
            // Each IN list starts with the dummy entry 'xxx', so every real type can be appended
            // as ", 'TYPE'" and an empty array still gives a valid list. For example, {"TABLE",
            // "SYNONYM"} gives typeFilter IN ('xxx', 'TABLE', 'SYNONYM'), restrictedTypeFilter IN
            // ('xxx', 'TABLE') and includeSynonyms true. The comparison is exact and
            // case-sensitive.
            if (types != null)
            {
                typeFilter = "    AND o.object_type IN ('xxx'";
                restrictedTypeFilter = "    AND o.object_type IN ('xxx'";
                for (int index = 0; index < types.Length; index++)
                {
                    if (String.instancehelper_equals(types[index], "SYNONYM"))
                    {
                        StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                        typeFilter = new StringBuffer(String.valueOf(typeFilter)).append(", '").append(quoteLiteral(types[index])).append("'").toString();
                        includeSynonyms = true;
                    }
                    else
                    {
                        StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                        // Type names are concatenated into the SQL, not bound, so quoteLiteral
                        // doubles any apostrophe in them.
                        typeFilter = new StringBuffer(String.valueOf(typeFilter)).append(", '").append(quoteLiteral(types[index])).append("'").toString();
                        StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                        restrictedTypeFilter = new StringBuffer(String.valueOf(restrictedTypeFilter)).append(", '").append(quoteLiteral(types[index])).append("'").toString();
                    }
                }
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                typeFilter = new StringBuffer(String.valueOf(typeFilter)).append(")\n").toString();
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                restrictedTypeFilter = new StringBuffer(String.valueOf(restrictedTypeFilter)).append(")\n").toString();
            }
            else
            {
                includeSynonyms = true;
                typeFilter = "    AND o.object_type IN ('TABLE', 'SYNONYM', 'VIEW')\n";
                restrictedTypeFilter = "    AND o.object_type IN ('TABLE', 'VIEW')\n";
            }
            string orderByClause = "  ORDER BY table_type, table_schem, table_name\n";
            // The synonym branch labels its type column table_table_type, but UNION takes column
            // names from the first branch, so callers still read it as table_type with the value
            // 'SYNONYM'.
            string synonymSelect = "SELECT NULL AS table_cat,\n       s.owner AS table_schem,\n       s.synonym_name AS table_name,\n       'SYNONYM' AS table_table_type,\n";
            string synonymRemarksColumn = "       c.comments AS remarks\n";
            string synonymNullRemarksColumn = "       NULL AS remarks\n";
            string synonymFromWithComments = "  FROM all_synonyms s, all_objects o, all_tab_comments c\n";
            string synonymFrom = "  FROM all_synonyms s, all_objects o\n";
            // Synonyms are matched by their own owner and name against the same patterns, then
            // joined to their target in all_objects. Because commentsJoin is reused here, the
            // remarks come from the target object's comment.
            string synonymWhereClause = "  WHERE s.owner LIKE ? ESCAPE '/'\n    AND s.synonym_name LIKE ? ESCAPE '/'\n    AND s.table_owner = o.owner\n    AND s.table_name = o.object_name\n    AND o.object_type IN ('TABLE', 'VIEW')" + "\n";
            string sql = "";
            StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
            sql = new StringBuffer(String.valueOf(sql)).append(selectClause).toString();
            if (connection.getRemarksReporting())
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(remarksColumn).append(fromWithComments).toString();
            }
            else
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(nullRemarksColumn).append(fromObjects).toString();
            }
            StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
            sql = new StringBuffer(String.valueOf(sql)).append(whereClause).toString();
            // With the restriction on, the main query drops SYNONYM from its type list, so
            // synonyms can come only from the second branch.
            if (connection.getRestrictGetTables())
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(restrictedTypeFilter).toString();
            }
            else
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(typeFilter).toString();
            }
            if (connection.getRemarksReporting())
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(commentsJoin).toString();
            }
            // The second branch is added only when synonyms were requested (types null or
            // containing SYNONYM) and the restriction is on. It brings two more placeholders,
            // bound as 3 and 4 below under the same condition.
            if (includeSynonyms && connection.getRestrictGetTables())
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append("UNION\n").append(synonymSelect).toString();
                if (connection.getRemarksReporting())
                {
                    StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                    sql = new StringBuffer(String.valueOf(sql)).append(synonymRemarksColumn).append(synonymFromWithComments).toString();
                }
                else
                {
                    StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                    sql = new StringBuffer(String.valueOf(sql)).append(synonymNullRemarksColumn).append(synonymFrom).toString();
                }
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                sql = new StringBuffer(String.valueOf(sql)).append(synonymWhereClause).toString();
                if (connection.getRemarksReporting())
                {
                    StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                    sql = new StringBuffer(String.valueOf(sql)).append(commentsJoin).toString();
                }
            }
            StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
            // The ORDER BY comes last, so it sorts the combined rows of both branches by type,
            // schema and name.
            sql = new StringBuffer(String.valueOf(sql)).append(orderByClause).toString();
            connection.trace(new StringBuffer().append("getTables final SQL statement is:\n").append(sql).toString());
            PreparedStatement statement = connection.prepareStatement(sql);
            statement.setString(1, (schemaPattern != null) ? schemaPattern : "%");
            statement.setString(2, (tableNamePattern != null) ? tableNamePattern : "%");
            if (includeSynonyms && connection.getRestrictGetTables())
            {
                statement.setString(3, (schemaPattern != null) ? schemaPattern : "%");
                statement.setString(4, (tableNamePattern != null) ? tableNamePattern : "%");
            }
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery();
            set.closeStatementOnClose();
            return set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 124, 240, 69 })]
        public virtual string getTimeDateFunctions()
        {
            connection.trace("getTimeDateFunctions");
            return "CURDATE,CURTIME,DAYOFMONTH,HOUR,MINUTE,MONTH,NOW,SECOND,YEAR";
        }

        // Builds a fixed type table as a chain of SELECT ... FROM dual rows joined by UNION, one
        // row per supported type, with column names taken from the first row. The connection's
        // versionNumber picks the character and RAW precisions and decides whether LOB and object
        // types are listed at all, and getLobPrecision supplies the LOB precision. A plain
        // Statement is used because nothing is bound. Rows come back ordered by data_type.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] {
        172, 104, 112, 108, 236, 73, 229, 57, 225, 80, 229, 58, 225, 79, 229, 58,
        225, 79, 229, 58, 225, 79, 229, 58, 225, 79, 229, 58, 225, 79, 229, 58,
        225, 79, 229, 58, 225, 79, 229, 58, 225, 74, 138, 127, 4, 106, 106, 106,
        106, 106, 42, 229, 56, 225, 76, 138, 127, 4, 106, 106, 106, 106, 106, 42,
        229, 56, 225, 82, 229, 57, 225, 81, 229, 57, 225, 81, 229, 57, 225, 81,
        229, 57, 225, 81, 229, 57, 225, 82, 229, 57, 225, 81, 229, 57, 225, 81,
        229, 57, 225, 75, 138, 127, 4, 106, 106, 106, 106, 106, 42, 229, 56, 226,
        82, 229, 57, 225, 74, 167, 106, 113, 106, 106, 106, 106, 106, 42, 229, 57,
        226, 75, 106, 113, 106, 106, 106, 106, 106, 42, 229, 57, 226, 81, 229, 57,
        225, 81, 229, 57, 225, 81, 229, 57, 225, 75, 37, 225, 159, 14, 234, 160,
        246, 236, 159, 115, 234, 74, 234, 95, 234, 74, 234, 74, 234, 23, 234, 74,
        234, 160, 115, 231, 159, 101, 234, 160, 92, 234, 159, 78, 234, 73, 234, 73,
        234, 73, 234, 73, 234, 73, 234, 73, 234, 160, 194, 104, 248, 35, 234, 54,
        234, 84, 234, 83, 37, 98, 37, 229, 50, 234, 81, 229, 50, 226, 80, 111,
        103
         })]
        public virtual ResultSet getTypeInfo()
        {
            connection.trace("getTypeInfo");
            Statement statement = connection.createStatement();
            int versionNumber = connection.getVersionNumber();
            // Below 8100, CHAR reports 255, VARCHAR2 2000 and RAW 255; from 8100 on they report
            // 2000, 4000 and 2000. For example, versionNumber 8170 gives precisions 2000, 4000 and
            // 2000.
            string charType = new StringBuffer().append("union select\n 'CHAR' as type_name, 1 as data_type, ").append((versionNumber < 8100) ? 255 : 2000).append(" as precision,\n").append(" '''' as literal_prefix, '''' as literal_suffix, NULL as create_params,\n").append(" 1 as nullable, 1 as case_sensitive, 3 as searchable,\n").append(" 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n").append(" 'CHAR' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n").append(" NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\n").append("from dual\n").toString();
            string varcharType = new StringBuffer().append("union select\n 'VARCHAR2' as type_name, 12 as data_type, ").append((versionNumber < 8100) ? 2000 : 4000).append(" as precision,\n").append(" '''' as literal_prefix, '''' as literal_suffix, NULL as create_params,\n").append(" 1 as nullable, 1 as case_sensitive, 3 as searchable,\n").append(" 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n").append(" 'VARCHAR2' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n").append(" NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\n").append("from dual\n").toString();
            string rawType = new StringBuffer().append("union select\n 'RAW' as type_name, -3 as data_type, ").append((versionNumber < 8100) ? 255 : 2000).append(" as precision,\n").append(" '''' as literal_prefix, '''' as literal_suffix, NULL as create_params,\n").append(" 1 as nullable, 0 as case_sensitive, 3 as searchable,\n").append(" 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n").append(" 'RAW' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n").append(" NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\n").append("from dual\n").toString();
            // Read once and shared by the BLOB and CLOB rows, so both report the same precision,
            // -1 when the flag is off.
            string lobPrecision = getLobPrecision();
            string blobType = new StringBuffer().append("union select\n 'BLOB' as type_name, 2004 as data_type, ").append(lobPrecision).append(" as precision,\n").append(" null as literal_prefix, null as literal_suffix, NULL as create_params,\n").append(" 1 as nullable, 0 as case_sensitive, 0 as searchable,\n").append(" 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n").append(" 'BLOB' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n").append(" NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\n").append("from dual\n").toString();
            string clobType = new StringBuffer().append("union select\n 'CLOB' as type_name, 2005 as data_type, ").append(lobPrecision).append(" as precision,\n").append(" '''' as literal_prefix, '''' as literal_suffix, NULL as create_params,\n").append(" 1 as nullable, 1 as case_sensitive, 0 as searchable,\n").append(" 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n").append(" 'CLOB' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n").append(" NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\n").append("from dual\n").toString();
            // NUMBER is listed under several java.sql.Types codes: 2 NUMERIC, -7 BIT, -6 TINYINT,
            // 5 SMALLINT, 4 INTEGER and -5 BIGINT, with create_params such as (1) or (3). DATE
            // appears as 91 DATE and as 92 TIME. UNION keeps these rows apart because data_type
            // differs. NUMBER, FLOAT and REAL report minimum_scale -84 and maximum_scale 127.
            StringBuffer buffer = new StringBuffer().append("select\n 'NUMBER' as type_name, 2 as data_type, 38 as precision,\n NULL as literal_prefix, NULL as literal_suffix, NULL as create_params,\n 1 as nullable, 0 as case_sensitive, 3 as searchable,\n 0 as unsigned_attribute, 1 as fixed_prec_scale, 0 as auto_increment,\n 'NUMBER' as local_type_name, -84 as minimum_scale, 127 as maximum_scale,\n NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append(charType)
        .append(varcharType)
        .append("union select\n 'DATE' as type_name, 91 as data_type, 7 as precision,\n NULL as literal_prefix, NULL as literal_suffix, NULL as create_params,\n 1 as nullable, 0 as case_sensitive, 3 as searchable,\n 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n 'DATE' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select\n 'DATE' as type_name, 92 as data_type, 7 as precision,\n NULL as literal_prefix, NULL as literal_suffix, NULL as create_params,\n 1 as nullable, 0 as case_sensitive, 3 as searchable,\n 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n 'DATE' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select\n 'TIMESTAMP' as type_name, 93 as data_type, 11 as precision,\n NULL as literal_prefix, NULL as literal_suffix, NULL as create_params,\n 1 as nullable, 0 as case_sensitive, 3 as searchable,\n 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n 'TIMESTAMP' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select\n 'TIMESTAMP WITH TIME ZONE' as type_name, -101 as data_type, 13 as precision,\n NULL as literal_prefix, NULL as literal_suffix, NULL as create_params,\n 1 as nullable, 0 as case_sensitive, 3 as searchable,\n 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n 'TIMESTAMP WITH TIME ZONE' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select\n 'TIMESTAMP WITH LOCAL TIME ZONE' as type_name, -102 as data_type, 11 as precision,\n NULL as literal_prefix, NULL as literal_suffix, NULL as create_params,\n 1 as nullable, 0 as case_sensitive, 3 as searchable,\n 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n 'TIMESTAMP WITH LOCAL TIME ZONE' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select\n 'INTERVALYM' as type_name, -103 as data_type, 5 as precision,\n NULL as literal_prefix, NULL as literal_suffix, NULL as create_params,\n 1 as nullable, 0 as case_sensitive, 3 as searchable,\n 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n 'INTERVALYM' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select\n 'INTERVALDS' as type_name, -104 as data_type, 4 as precision,\n NULL as literal_prefix, NULL as literal_suffix, NULL as create_params,\n 1 as nullable, 0 as case_sensitive, 3 as searchable,\n 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n 'INTERVALDS' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append(rawType)
        .append("union select\n 'LONG' as type_name, -1 as data_type, 2147483647 as precision,\n '''' as literal_prefix, '''' as literal_suffix, NULL as create_params,\n 1 as nullable, 1 as case_sensitive, 0 as searchable,\n 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n 'LONG' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select\n 'LONG RAW' as type_name, -4 as data_type, 2147483647 as precision,\n '''' as literal_prefix, '''' as literal_suffix, NULL as create_params,\n 1 as nullable, 0 as case_sensitive, 0 as searchable,\n 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n 'LONG RAW' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select 'NUMBER' as type_name, -7 as data_type, 1 as precision,\nNULL as literal_prefix, NULL as literal_suffix, \n'(1)' as create_params, 1 as nullable, 0 as case_sensitive, 3 as searchable,\n0 as unsigned_attribute, 1 as fixed_prec_scale, 0 as auto_increment,\n'NUMBER' as local_type_name, -84 as minimum_scale, 127 as maximum_scale,\nNULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select 'NUMBER' as type_name, -6 as data_type, 3 as precision,\nNULL as literal_prefix, NULL as literal_suffix, \n'(3)' as create_params, 1 as nullable, 0 as case_sensitive, 3 as searchable,\n0 as unsigned_attribute, 1 as fixed_prec_scale, 0 as auto_increment,\n'NUMBER' as local_type_name, -84 as minimum_scale, 127 as maximum_scale,\nNULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select 'NUMBER' as type_name, 5 as data_type, 5 as precision,\nNULL as literal_prefix, NULL as literal_suffix, \n'(5)' as create_params, 1 as nullable, 0 as case_sensitive, 3 as searchable,\n0 as unsigned_attribute, 1 as fixed_prec_scale, 0 as auto_increment,\n'NUMBER' as local_type_name, -84 as minimum_scale, 127 as maximum_scale,\nNULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select 'NUMBER' as type_name, 4 as data_type, 10 as precision,\nNULL as literal_prefix, NULL as literal_suffix, \n'(10)' as create_params, 1 as nullable, 0 as case_sensitive, 3 as searchable,\n0 as unsigned_attribute, 1 as fixed_prec_scale, 0 as auto_increment,\n'NUMBER' as local_type_name, -84 as minimum_scale, 127 as maximum_scale,\nNULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select 'NUMBER' as type_name, -5 as data_type, 38 as precision,\nNULL as literal_prefix, NULL as literal_suffix, \nNULL as create_params, 1 as nullable, 0 as case_sensitive, 3 as searchable,\n0 as unsigned_attribute, 1 as fixed_prec_scale, 0 as auto_increment,\n'NUMBER' as local_type_name, -84 as minimum_scale, 127 as maximum_scale,\nNULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select 'FLOAT' as type_name, 6 as data_type, 63 as precision,\nNULL as literal_prefix, NULL as literal_suffix, \nNULL as create_params, 1 as nullable, 0 as case_sensitive, 3 as searchable,\n0 as unsigned_attribute, 1 as fixed_prec_scale, 0 as auto_increment,\n'FLOAT' as local_type_name, -84 as minimum_scale, 127 as maximum_scale,\nNULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select 'REAL' as type_name, 7 as data_type, 63 as precision,\nNULL as literal_prefix, NULL as literal_suffix, \nNULL as create_params, 1 as nullable, 0 as case_sensitive, 3 as searchable,\n0 as unsigned_attribute, 1 as fixed_prec_scale, 0 as auto_increment,\n'REAL' as local_type_name, -84 as minimum_scale, 127 as maximum_scale,\nNULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n");
            string objectTypes;
            // The BLOB, CLOB, REF, ARRAY and STRUCT rows are added only from version 8100 on.
            // Below that, objectTypes is empty and the chain ends with REAL.
            if (versionNumber >= 8100)
            {
                StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
                objectTypes = new StringBuffer(String.valueOf(blobType)).append(clobType)
        .append("union select\n 'REF' as type_name, 2006 as data_type, 0 as precision,\n '''' as literal_prefix, '''' as literal_suffix, NULL as create_params,\n 1 as nullable, 1 as case_sensitive, 0 as searchable,\n 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n 'REF' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select\n 'ARRAY' as type_name, 2003 as data_type, 0 as precision,\n '''' as literal_prefix, '''' as literal_suffix, NULL as create_params,\n 1 as nullable, 1 as case_sensitive, 0 as searchable,\n 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n 'ARRAY' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n")
        .append("union select\n 'STRUCT' as type_name, 2002 as data_type, 0 as precision,\n '''' as literal_prefix, '''' as literal_suffix, NULL as create_params,\n 1 as nullable, 1 as case_sensitive, 0 as searchable,\n 0 as unsigned_attribute, 0 as fixed_prec_scale, 0 as auto_increment,\n 'STRUCT' as local_type_name, 0 as minimum_scale, 0 as maximum_scale,\n NULL as sql_data_type, NULL as sql_datetime_sub, 10 as num_prec_radix\nfrom dual\n").toString();
            }
            else
            {
                objectTypes = "";
            }
            string sql = buffer.append(objectTypes).append("order by data_type\n").toString();
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery(sql);
            set.closeStatementOnClose();
            return set;
        }

        // Returns only object types (typecode 'OBJECT') from all_types, each reported with the
        // text 'STRUCT' in DATA_TYPE. The search runs only when typeNamePattern is non-empty and
        // types is either null or contains 0x7d2, which is 2002, java.sql.Types.STRUCT. Otherwise
        // WHERE 1 = 2 gives an empty result with the same columns and no placeholders. For
        // example, types {2003} yields no rows, while {2002, 2003} runs the search.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] {
        175, 76, 98, 139, 2, 226, 70, 132, 2, 226, 70, 132, 139, 98, 226, 59,
        234, 76, 102, 140, 131, 12, 226, 70, 204, 114, 195, 104, 104, 140, 107, 235,
        61, 226, 71, 99, 40, 162, 105, 232, 69, 109, 135
         })]
        public virtual ResultSet getUDTs(string catalog, string schemaPattern, string typeNamePattern, int[] types)
        {
            bool includeStructs = false;
            if ((typeNamePattern == null) || (String.instancehelper_length(typeNamePattern) == 0))
            {
                includeStructs = false;
            }
            else if (types == null)
            {
                includeStructs = true;
            }
            else
            {
                for (int i = 0; i < types.Length; i++)
                {
                    if (types[i] == 0x7d2)
                    {
                        includeStructs = true;
                        break;
                    }
                }
            }
            StringBuffer buffer = new StringBuffer();
            buffer.append("SELECT NULL AS TYPE_CAT, owner AS TYPE_SCHEM, type_name, NULL AS CLASS_NAME, 'STRUCT' AS DATA_TYPE, NULL AS REMARKS FROM all_types ");
            if (includeStructs)
            {
                buffer.append("WHERE typecode = 'OBJECT' AND owner LIKE ? ESCAPE '/' AND type_name LIKE ? ESCAPE '/'");
            }
            else
            {
                buffer.append("WHERE 1 = 2");
            }
            PreparedStatement statement = connection.prepareStatement(buffer.toString());
            if (includeStructs)
            {
                string[] schemaNames = new string[1];
                string[] typeNames = new string[1];
                // SQLName.parse fills the one-element arrays. When it returns true, those values
                // are bound as owner and type name and schemaPattern is ignored. Otherwise
                // schemaPattern is bound as given. A null schema is bound as SQL NULL of type 12
                // (VARCHAR), and owner LIKE NULL matches no row.
                if (SQLName.parse(typeNamePattern, schemaNames, typeNames))
                {
                    statement.setString(1, schemaNames[0]);
                    statement.setString(2, typeNames[0]);
                }
                else
                {
                    if (schemaPattern != null)
                    {
                        statement.setString(1, schemaPattern);
                    }
                    else
                    {
                        statement.setNull(1, 12);
                    }
                    statement.setString(2, typeNamePattern);
                }
            }
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery();
            set.closeStatementOnClose();
            return set;
        }

        // Returns the connection's URL without tracing.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(135)]
        public virtual string getURL()
        {
            return connection.getURL();
        }

        // Reports the columns that appear in all_trigger_cols for the table, with type details
        // joined from all_tab_columns; scope and pseudo_column are the literal 0. tableName must
        // match exactly, ownerPattern is a LIKE pattern, and null becomes %. The catalog is
        // ignored.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 170, 185, 230, 80, 229, 48, 230, 83, 104, 114, 108, 102 })]
        public virtual ResultSet getVersionColumns(string catalog, string ownerPattern, string tableName)
        {
            PreparedStatement statement = connection.prepareStatement("SELECT 0 AS scope,\n       t.column_name,\n       DECODE (c.data_type, 'CHAR', 1, 'VARCHAR2', 12, 'NUMBER', 3,\n               'LONG', -1, 'DATE', 93, 'RAW', -3, 'LONG RAW', -4, 1111)\n              AS data_type,\n       c.data_type AS type_name,\n       DECODE (c.data_precision, null, c.data_length, c.data_precision)\n              AS column_size,\n       0 as buffer_length,\n       c.data_scale as decimal_digits,\n       0 as pseudo_column\nFROM all_trigger_cols t, all_tab_columns c\nWHERE t.table_name = ?\n  AND c.owner like ? escape '/'\n  AND t.table_owner = c.owner\n  AND t.table_name = c.table_name\n  AND t.column_name = c.column_name\n");
            statement.setString(1, tableName);
            statement.setString(2, (ownerPattern != null) ? ownerPattern : "%");
            oracle.jdbc.@internal.OracleResultSet set = (oracle.jdbc.@internal.OracleResultSet)statement.executeQuery();
            set.closeStatementOnClose();
            return set;
        }

        // Like the other visibility and detection checks that take a result set type, this answers
        // without a trace call.
        [Throws(new[] { "java.sql.SQLException" })]
        public virtual bool insertsAreDetected(int type)
        {
            return false;
        }

        // false here matches the empty catalog separator and catalog term.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 46, 112 })]
        public virtual bool isCatalogAtStart()
        {
            connection.trace("isCatalogAtStart");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 108, 112 })]
        public virtual bool isReadOnly()
        {
            connection.trace("isReadOnly");
            return false;
        }

        // NULL combined with a non-NULL value gives NULL, which this reports as true.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 216, 112 })]
        public virtual bool nullPlusNonNullIsNull()
        {
            connection.trace("nullPlusNonNullIsNull");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 160, 92, 112 })]
        public virtual bool nullsAreSortedAtEnd()
        {
            connection.trace("nullsAreSortedAtEnd");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 160, 80, 112 })]
        public virtual bool nullsAreSortedAtStart()
        {
            connection.trace("nullsAreSortedAtStart");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 120, 112 })]
        public virtual bool nullsAreSortedHigh()
        {
            connection.trace("nullsAreSortedHigh");
            return false;
        }

        // The four null-sorting answers are consistent: only nullsAreSortedLow is true.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 160, 68, 112 })]
        public virtual bool nullsAreSortedLow()
        {
            connection.trace("nullsAreSortedLow");
            return true;
        }

        [Throws(new[] { "java.sql.SQLException" })]
        public virtual bool othersDeletesAreVisible(int type)
        {
            return false;
        }

        [Throws(new[] { "java.sql.SQLException" })]
        public virtual bool othersInsertsAreVisible(int type)
        {
            return false;
        }

        // 1005 is ResultSet.TYPE_SCROLL_SENSITIVE. Only that type reports other transactions'
        // updates as visible; every other value gives false.
        [Throws(new[] { "java.sql.SQLException" })]
        public virtual bool othersUpdatesAreVisible(int type)
        {
            if (type == 1005)
            {
                return true;
            }
            return false;
        }

        // 1003 is ResultSet.TYPE_FORWARD_ONLY and is the only type answered false. Every other
        // value, including ones that are not JDBC constants, gives true.
        [Throws(new[] { "java.sql.SQLException" })]
        public virtual bool ownDeletesAreVisible(int type)
        {
            int visible;
            if (type == 1003)
            {
                visible = 0;
            }
            else
            {
                visible = 1;
            }
            return (visible != 0);
        }

        [Throws(new[] { "java.sql.SQLException" })]
        public virtual bool ownInsertsAreVisible(int type)
        {
            return false;
        }

        // Same rule as ownDeletesAreVisible: false only for 1003 (TYPE_FORWARD_ONLY), true for
        // anything else.
        [Throws(new[] { "java.sql.SQLException" })]
        public virtual bool ownUpdatesAreVisible(int type)
        {
            int visible;
            if (type == 1003)
            {
                visible = 0;
            }
            else
            {
                visible = 1;
            }
            return (visible != 0);
        }

        // Replaces the shared flag for every instance. After this call getGetLobPrecision never
        // reads the system property, and later getTypeInfo calls use the new value.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 155, 16, 130, 11 })]
        public static void setGetLobPrecision(bool value)
        {
            s_getLobPrecision = new Boolean(value);
        }

        // The identifier-case answers report unquoted names as stored in upper case and quoted
        // names as stored in mixed case; the other four combinations answer false.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 160, 226, 112 })]
        public virtual bool storesLowerCaseIdentifiers()
        {
            connection.trace("storesLowerCaseIdentifiers");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 24, 112 })]
        public virtual bool storesLowerCaseQuotedIdentifiers()
        {
            connection.trace("storesLowerCaseQuotedIdentifiers");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 160, 239, 112 })]
        public virtual bool storesMixedCaseIdentifiers()
        {
            connection.trace("storesMixedCaseIdentifiers");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 37, 112 })]
        public virtual bool storesMixedCaseQuotedIdentifiers()
        {
            connection.trace("storesMixedCaseQuotedIdentifiers");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 160, 213, 112 })]
        public virtual bool storesUpperCaseIdentifiers()
        {
            connection.trace("storesUpperCaseIdentifiers");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 11, 112 })]
        public virtual bool storesUpperCaseQuotedIdentifiers()
        {
            connection.trace("storesUpperCaseQuotedIdentifiers");
            return false;
        }

        // Of the ANSI-92 levels, only entry level is claimed.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 180, 112 })]
        public virtual bool supportsANSI92EntryLevelSQL()
        {
            connection.trace("supportsANSI92EntryLevelSQL");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 204, 112 })]
        public virtual bool supportsANSI92FullSQL()
        {
            connection.trace("supportsANSI92FullSQL");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 192, 112 })]
        public virtual bool supportsANSI92IntermediateSQL()
        {
            connection.trace("supportsANSI92IntermediateSQL");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 172, 112 })]
        public virtual bool supportsAlterTableWithAddColumn()
        {
            connection.trace("supportsAlterTableWithAddColumn");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 184, 112 })]
        public virtual bool supportsAlterTableWithDropColumn()
        {
            connection.trace("supportsAlterTableWithDropColumn");
            return false;
        }

        // Batch updates, savepoints and the result-set type checks below answer true without
        // tracing.
        [Throws(new[] { "java.sql.SQLException" })]
        public virtual bool supportsBatchUpdates()
        {
            return true;
        }

        // Every catalog-usage check answers false, consistent with catalogs not being used; the
        // schema-usage checks further down all answer true.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 130, 112 })]
        public virtual bool supportsCatalogsInDataManipulation()
        {
            connection.trace("supportsCatalogsInDataManipulation");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 166, 112 })]
        public virtual bool supportsCatalogsInIndexDefinitions()
        {
            connection.trace("supportsCatalogsInIndexDefinitions");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 178, 112 })]
        public virtual bool supportsCatalogsInPrivilegeDefinitions()
        {
            connection.trace("supportsCatalogsInPrivilegeDefinitions");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 142, 112 })]
        public virtual bool supportsCatalogsInProcedureCalls()
        {
            connection.trace("supportsCatalogsInProcedureCalls");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 154, 112 })]
        public virtual bool supportsCatalogsInTableDefinitions()
        {
            connection.trace("supportsCatalogsInTableDefinitions");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 202, 112 })]
        public virtual bool supportsColumnAliasing()
        {
            connection.trace("supportsColumnAliasing");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 228, 112 })]
        public virtual bool supportsConvert()
        {
            connection.trace("supportsConvert");
            return false;
        }

        // Both conversion checks answer false for every type pair; the arguments are not examined.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 161, 243, 112 })]
        public virtual bool supportsConvert(int fromType, int toType)
        {
            connection.trace("supportsConvert");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 154, 112 })]
        public virtual bool supportsCoreSQLGrammar()
        {
            connection.trace("supportsCoreSQLGrammar");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 56, 112 })]
        public virtual bool supportsCorrelatedSubqueries()
        {
            connection.trace("supportsCorrelatedSubqueries");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 197, 112 })]
        public virtual bool supportsDataDefinitionAndDataManipulationTransactions()
        {
            connection.trace("supportsDataDefinitionAndDataManipulationTransactions");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 211, 112 })]
        public virtual bool supportsDataManipulationTransactionsOnly()
        {
            connection.trace("supportsDataManipulationTransactionsOnly");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 14, 112 })]
        public virtual bool supportsDifferentTableCorrelationNames()
        {
            connection.trace("supportsDifferentTableCorrelationNames");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 26, 112 })]
        public virtual bool supportsExpressionsInOrderBy()
        {
            connection.trace("supportsExpressionsInOrderBy");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 166, 112 })]
        public virtual bool supportsExtendedSQLGrammar()
        {
            connection.trace("supportsExtendedSQLGrammar");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 240, 112 })]
        public virtual bool supportsFullOuterJoins()
        {
            connection.trace("supportsFullOuterJoins");
            return true;
        }

        // Reports the feature as unsupported instead of answering false. The false after it is
        // reached only if the call returns normally, and supportsMultipleOpenResults,
        // supportsNamedParameters and supportsResultSetHoldability work the same way.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 175, 226, 101 })]
        public virtual bool supportsGetGeneratedKeys()
        {
            DBError.throwUnsupportedFeatureSqlException();
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 50, 112 })]
        public virtual bool supportsGroupBy()
        {
            connection.trace("supportsGroupBy");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 75, 112 })]
        public virtual bool supportsGroupByBeyondSelect()
        {
            connection.trace("supportsGroupByBeyondSelect");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 62, 112 })]
        public virtual bool supportsGroupByUnrelated()
        {
            connection.trace("supportsGroupByUnrelated");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 216, 112 })]
        public virtual bool supportsIntegrityEnhancementFacility()
        {
            connection.trace("supportsIntegrityEnhancementFacility");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 89, 112 })]
        public virtual bool supportsLikeEscapeClause()
        {
            connection.trace("supportsLikeEscapeClause");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 253, 112 })]
        public virtual bool supportsLimitedOuterJoins()
        {
            connection.trace("supportsLimitedOuterJoins");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 142, 112 })]
        public virtual bool supportsMinimumSQLGrammar()
        {
            connection.trace("supportsMinimumSQLGrammar");
            return true;
        }

        // Unquoted mixed-case identifiers are not supported, while quoted ones are, in line with
        // the stores*Identifiers answers above.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 160, 200, 112 })]
        public virtual bool supportsMixedCaseIdentifiers()
        {
            connection.trace("supportsMixedCaseIdentifiers");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 160, 254, 112 })]
        public virtual bool supportsMixedCaseQuotedIdentifiers()
        {
            connection.trace("supportsMixedCaseQuotedIdentifiers");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 175, 208, 101 })]
        public virtual bool supportsMultipleOpenResults()
        {
            DBError.throwUnsupportedFeatureSqlException();
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 101, 112 })]
        public virtual bool supportsMultipleResultSets()
        {
            connection.trace("supportsMultipleResultSets");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 114, 112 })]
        public virtual bool supportsMultipleTransactions()
        {
            connection.trace("supportsMultipleTransactions");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 175, 188, 101 })]
        public virtual bool supportsNamedParameters()
        {
            DBError.throwUnsupportedFeatureSqlException();
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 128, 112 })]
        public virtual bool supportsNonNullableColumns()
        {
            connection.trace("supportsNonNullableColumns");
            return true;
        }

        // Open cursors and statements are reported as not surviving commit or rollback.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 93, 112 })]
        public virtual bool supportsOpenCursorsAcrossCommit()
        {
            connection.trace("supportsOpenCursorsAcrossCommit");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 106, 112 })]
        public virtual bool supportsOpenCursorsAcrossRollback()
        {
            connection.trace("supportsOpenCursorsAcrossRollback");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 119, 112 })]
        public virtual bool supportsOpenStatementsAcrossCommit()
        {
            connection.trace("supportsOpenStatementsAcrossCommit");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 132, 112 })]
        public virtual bool supportsOpenStatementsAcrossRollback()
        {
            connection.trace("supportsOpenStatementsAcrossRollback");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 38, 112 })]
        public virtual bool supportsOrderByUnrelated()
        {
            connection.trace("supportsOrderByUnrelated");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 228, 112 })]
        public virtual bool supportsOuterJoins()
        {
            connection.trace("supportsOuterJoins");
            return true;
        }

        // Positioned delete and update are both reported as unsupported, while SELECT FOR UPDATE
        // is reported as supported.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 198, 112 })]
        public virtual bool supportsPositionedDelete()
        {
            connection.trace("supportsPositionedDelete");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 217, 112 })]
        public virtual bool supportsPositionedUpdate()
        {
            connection.trace("supportsPositionedUpdate");
            return false;
        }

        // Answers true for any pair of type and concurrency, including values that are not JDBC
        // constants, without checking them.
        [Throws(new[] { "java.sql.SQLException" })]
        public virtual bool supportsResultSetConcurrency(int type, int concurrency)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 176, 197, 101 })]
        public virtual bool supportsResultSetHoldability(int holdability)
        {
            DBError.throwUnsupportedFeatureSqlException();
            return false;
        }

        // Answers true for any result set type value.
        [Throws(new[] { "java.sql.SQLException" })]
        public virtual bool supportsResultSetType(int type)
        {
            return true;
        }

        [Throws(new[] { "java.sql.SQLException" })]
        public virtual bool supportsSavepoints()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 70, 112 })]
        public virtual bool supportsSchemasInDataManipulation()
        {
            connection.trace("supportsSchemasInDataManipulation");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 106, 112 })]
        public virtual bool supportsSchemasInIndexDefinitions()
        {
            connection.trace("supportsSchemasInIndexDefinitions");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 118, 112 })]
        public virtual bool supportsSchemasInPrivilegeDefinitions()
        {
            connection.trace("supportsSchemasInPrivilegeDefinitions");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 82, 112 })]
        public virtual bool supportsSchemasInProcedureCalls()
        {
            connection.trace("supportsSchemasInProcedureCalls");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 94, 112 })]
        public virtual bool supportsSchemasInTableDefinitions()
        {
            connection.trace("supportsSchemasInTableDefinitions");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 229, 112 })]
        public virtual bool supportsSelectForUpdate()
        {
            connection.trace("supportsSelectForUpdate");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 242, 112 })]
        public virtual bool supportsStoredProcedures()
        {
            connection.trace("supportsStoredProcedures");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 0, 112 })]
        public virtual bool supportsSubqueriesInComparisons()
        {
            connection.trace("supportsSubqueriesInComparisons");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 14, 112 })]
        public virtual bool supportsSubqueriesInExists()
        {
            connection.trace("supportsSubqueriesInExists");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 28, 112 })]
        public virtual bool supportsSubqueriesInIns()
        {
            connection.trace("supportsSubqueriesInIns");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 42, 112 })]
        public virtual bool supportsSubqueriesInQuantifieds()
        {
            connection.trace("supportsSubqueriesInQuantifieds");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 162, 1, 112 })]
        public virtual bool supportsTableCorrelationNames()
        {
            connection.trace("supportsTableCorrelationNames");
            return true;
        }

        // Accepts 2 (TRANSACTION_READ_COMMITTED) and 8 (TRANSACTION_SERIALIZABLE) from
        // java.sql.Connection. Every other level, including 0 for none, gives false.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 182, 112, 100, 36 })]
        public virtual bool supportsTransactionIsolationLevel(int level)
        {
            connection.trace("supportsTransactionIsolationLevel");
            switch (level)
            {
                case 2:
                case 8:
                    return true;

                default:
                    return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 165, 167, 112 })]
        public virtual bool supportsTransactions()
        {
            connection.trace("supportsTransactions");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 68, 112 })]
        public virtual bool supportsUnion()
        {
            connection.trace("supportsUnion");
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 164, 80, 112 })]
        public virtual bool supportsUnionAll()
        {
            connection.trace("supportsUnionAll");
            return true;
        }

        // Returns false for every result set type, like deletesAreDetected and insertsAreDetected.
        [Throws(new[] { "java.sql.SQLException" })]
        public virtual bool updatesAreDetected(int type)
        {
            return false;
        }

        // Both local-file checks answer false.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 160, 185, 112 })]
        public virtual bool usesLocalFilePerTable()
        {
            connection.trace("usesLocalFilePerTable");
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 160, 173, 112 })]
        public virtual bool usesLocalFiles()
        {
            connection.trace("usesLocalFiles");
            return false;
        }

        // The explicit DatabaseMetaData and Wrapper members from here to the end are hidden from
        // Java callers by HideFromJava. Each throws an AbstractMethodError carrying the member's
        // Java signature, so a call that reaches one through the interface fails at once instead
        // of returning a value.
        [HideFromJava]
        bool DatabaseMetaData.locatorsUpdateCopy()
        {
            throw new AbstractMethodError("oracle.jdbc.OracleDatabaseMetaData.locatorsUpdateCopy()Z");
        }

        [HideFromJava]
        bool DatabaseMetaData.supportsStatementPooling()
        {
            throw new AbstractMethodError("oracle.jdbc.OracleDatabaseMetaData.supportsStatementPooling()Z");
        }

        [HideFromJava]
        RowIdLifetime DatabaseMetaData.getRowIdLifetime()
        {
            throw new AbstractMethodError("oracle.jdbc.OracleDatabaseMetaData.getRowIdLifetime()Ljava.sql.RowIdLifetime;");
        }

        // Only this two-argument overload throws; the no-argument getSchemas above runs a real
        // query against all_users.
        [HideFromJava]
        ResultSet DatabaseMetaData.getSchemas(string catalog, string schemaPattern)
        {
            throw new AbstractMethodError("oracle.jdbc.OracleDatabaseMetaData.getSchemas(Ljava.lang.String;Ljava.lang.String;)Ljava.sql.ResultSet;");
        }

        [HideFromJava]
        bool DatabaseMetaData.supportsStoredFunctionsUsingCallSyntax()
        {
            throw new AbstractMethodError("oracle.jdbc.OracleDatabaseMetaData.supportsStoredFunctionsUsingCallSyntax()Z");
        }

        [HideFromJava]
        bool DatabaseMetaData.autoCommitFailureClosesAllResultSets()
        {
            throw new AbstractMethodError("oracle.jdbc.OracleDatabaseMetaData.autoCommitFailureClosesAllResultSets()Z");
        }

        [HideFromJava]
        ResultSet DatabaseMetaData.getClientInfoProperties()
        {
            throw new AbstractMethodError("oracle.jdbc.OracleDatabaseMetaData.getClientInfoProperties()Ljava.sql.ResultSet;");
        }

        [HideFromJava]
        ResultSet DatabaseMetaData.getFunctions(string catalog, string schemaPattern, string functionNamePattern)
        {
            throw new AbstractMethodError("oracle.jdbc.OracleDatabaseMetaData.getFunctions(Ljava.lang.String;Ljava.lang.String;Ljava.lang.String;)Ljava.sql.ResultSet;");
        }

        [HideFromJava]
        ResultSet DatabaseMetaData.getFunctionColumns(string catalog, string schemaPattern, string functionNamePattern, string columnNamePattern)
        {
            throw new AbstractMethodError("oracle.jdbc.OracleDatabaseMetaData.getFunctionColumns(Ljava.lang.String;Ljava.lang.String;Ljava.lang.String;Ljava.lang.String;)Ljava.sql.ResultSet;");
        }

        [HideFromJava]
        ResultSet DatabaseMetaData.getPseudoColumns(string catalog, string schemaPattern, string tableNamePattern, string columnNamePattern)
        {
            throw new AbstractMethodError("oracle.jdbc.OracleDatabaseMetaData.getPseudoColumns(Ljava.lang.String;Ljava.lang.String;Ljava.lang.String;Ljava.lang.String;)Ljava.sql.ResultSet;");
        }

        [HideFromJava]
        bool DatabaseMetaData.generatedKeyAlwaysReturned()
        {
            throw new AbstractMethodError("oracle.jdbc.OracleDatabaseMetaData.generatedKeyAlwaysReturned()Z");
        }

        // Both Wrapper members throw, so unwrap and isWrapperFor cannot be used on this object to
        // reach another interface.
        [HideFromJava]
        object Wrapper.unwrap(Class iface)
        {
            throw new AbstractMethodError("oracle.jdbc.OracleDatabaseMetaData.unwrap(Ljava.lang.Class;)Ljava.lang.Object;");
        }

        [HideFromJava]
        bool Wrapper.isWrapperFor(Class iface)
        {
            throw new AbstractMethodError("oracle.jdbc.OracleDatabaseMetaData.isWrapperFor(Ljava.lang.Class;)Z");
        }
    }
}
