/*
 * Reads the attributes of a structured value one at a time, in order, from a Datum array supplied
 * by the caller. A single cursor is shared by every reader: readOracleObject returns the raw Datum
 * at the cursor and advances it, and readObject, readShort and the interface's typed readers are
 * built on top of it or on the class's uppercase readers. readObject converts each Datum to its
 * JDBC form, and STRUCT values use the stored type map. Calls must follow attribute order, and
 * wasNull only describes the most recent read.
 */
using System;
using java.sql;
using IKVM.Attributes;
using oracle.jdbc.dbaccess;
namespace oracle.sql
{
    using System.Runtime.CompilerServices;

    [Implements(new string[] { "java.sql.SQLInput" })]
    public partial class OracleJdbc2SQLInput : java.lang.Object, java.sql.SQLInput
    {
        // Position of the next attribute to read. wasNull looks one slot behind it, at index - 1.
        private int index;

        // The caller's array is held as given. A null entry stands for a SQL NULL attribute, which
        // is what wasNull tests.
        private Datum[] attributes;

        // Type map passed to STRUCT.toJdbc so that nested object values can be mapped to custom
        // classes.
        private java.util.Map map;

        private oracle.jdbc.OracleConnection conn;


        // Only stores the references and starts the cursor at 0, so a call to wasNull before any
        // read raises error 24.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 18, 232, 80, 103, 103, 103, 231, 45 })]
        public OracleJdbc2SQLInput(Datum[] darr, java.util.Map m, oracle.jdbc.OracleConnection oc)
        {
            OracleJdbc2SQLInput oracleJdbc2SQLInput = this;
            oracleJdbc2SQLInput.attributes = darr;
            oracleJdbc2SQLInput.map = m;
            oracleJdbc2SQLInput.conn = oc;
            oracleJdbc2SQLInput.index = 0;
        }

        [ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [LineNumberTable(new byte[] { 163, 161, 251, 76 })]
        public virtual object readOracleObject()
        {
            // The post-increment consumes one slot per call, null or not. Reading past the last
            // attribute throws IndexOutOfRangeException.
            return this.attributes[this.index++];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [LineNumberTable(952)]
        public virtual java.sql.Array readArray()
        {
            return this.readARRAY();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(910)]
        [ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual java.sql.Blob readBlob()
        {
            return this.readBLOB();
        }

        [ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [LineNumberTable(931)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual java.sql.Clob readClob()
        {
            return this.readCLOB();
        }

        [LineNumberTable(new byte[] { 162, 234, 108, 131, 104, 148, 135 })]
        [ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object readObject()
        {
            // The cast cannot fail for a non-null value because the backing array is typed
            // Datum[].
            Datum datum = (Datum)this.readOracleObject();
            if (datum != null)
            {
                // Only STRUCT receives the type map. Other Datum types use their default JDBC
                // conversion, and a null slot yields null while the cursor still advances.
                if (datum is STRUCT)
                {
                    return ((STRUCT)datum).toJdbc(this.map);
                }
                return datum.toJdbc();
            }
            return null;
        }

        [LineNumberTable(889)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual java.sql.Ref readRef()
        {
            return this.readREF();
        }

        [LineNumberTable(new byte[] { 160, 139, 103, 242, 79, 140, 228, 76 })]
        [ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short readShort()
        {
            // The range check follows. For example, 40000 lies outside -32768..32767 and is
            // reported through DBError.check_error with code 26.
            long value = this.readLong();
            // The value is read as a long first, and the bounds test runs before the narrowing
            // cast. Values inside the tested range then fit in 16 bits.
            if (value > 32767L || value < -32768L)
            {
                DBError.check_error(26, "readShort");
            }
            int result = (short)value;
            return (short)result;
        }

        [ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [LineNumberTable(973)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual java.sql.Struct readStruct()
        {
            return this.readSTRUCT();
        }

        [LineNumberTable(new byte[] { 166, 86, 101 })]
        [ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual java.net.URL readURL()
        {
            // No attribute is consumed here, so the cursor does not move.
            DBError.throwUnsupportedFeatureSqlException();
            return null;
        }

        [ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 163, 113, 232, 77, 135, 246, 76 })]
        public virtual bool wasNull()
        {
            // A cursor at 0 means nothing has been read yet, so there is no previous attribute to
            // inspect.
            if (this.index == 0)
            {
                DBError.throwSqlException(24);
            }
            // For example, after two reads index is 2 and the test looks at attributes[1].
            return this.attributes[this.index - 1] == null;
        }

        [HideFromJava]
        java.sql.NClob java.sql.SQLInput.readNClob()
        {
            // The NClob, NString, SQLXML and RowId readers of the SQLInput interface have no
            // implementation here and throw AbstractMethodError when called through the interface.
            throw new java.lang.AbstractMethodError("oracle.sql.OracleJdbc2SQLInput.readNClob()Ljava.sql.NClob;");
        }

        [HideFromJava]
        string java.sql.SQLInput.readNString()
        {
            throw new java.lang.AbstractMethodError("oracle.sql.OracleJdbc2SQLInput.readNString()Ljava.lang.String;");
        }

        [HideFromJava]
        java.sql.SQLXML java.sql.SQLInput.readSQLXML()
        {
            throw new java.lang.AbstractMethodError("oracle.sql.OracleJdbc2SQLInput.readSQLXML()Ljava.sql.SQLXML;");
        }

        [HideFromJava]
        java.sql.RowId java.sql.SQLInput.readRowId()
        {
            throw new java.lang.AbstractMethodError("oracle.sql.OracleJdbc2SQLInput.readRowId()Ljava.sql.RowId;");
        }
    }
}
