/*
 * Wraps the stored bytes of an object reference with its connection and struct type, and reads and
 * writes the referenced object through two server statements. getSTRUCT binds the bytes to a deref
 * query. setValue binds them, with the new value, to utl_ref.update_object. Both close their
 * statement in finally.
 */
using global::java.lang;
using global::java.sql;
using global::java.util;

namespace oracle.sql
{
    /// <summary>
    /// A reference to a row object of a SQL object type: the REF's bytes and the descriptor of the
    /// type it points at. getValue reads the object through the server; setValue writes it back.
    /// </summary>
    public class REF : DatumWithConnection, Ref
    {
        internal StructDescriptor descriptor;
        internal string typeName;

        public REF(StructDescriptor sd, Connection c, byte[] barr) : base(barr)
        {
            // The connection goes through assertNotNull before setPhysicalConnectionOf, and sd
            // goes through it before being stored.
            assertNotNull(c);
            setPhysicalConnectionOf(c);
            assertNotNull(sd);
            descriptor = sd;
        }

        public REF(string typeName, Connection c, byte[] barr) : base(barr)
        {
            assertNotNull(c);
            setPhysicalConnectionOf(c);
            // Only the type name is kept; getDescriptor makes the descriptor on first use.
            this.typeName = typeName;
        }

        /// <summary>
        /// typeName is null for objects made with the first constructor, so the descriptor's name
        /// is used.
        /// </summary>
        public virtual string getBaseTypeName() => typeName ?? descriptor.getName();

        public virtual StructDescriptor getDescriptor()
        {
            if (descriptor == null) descriptor = StructDescriptor.createDescriptor(typeName, getInternalConnection());
            return descriptor;
        }

        public virtual STRUCT getSTRUCT()
        {
            // Each call prepares and runs a new statement; nothing is cached between calls.
            PreparedStatement ps = getInternalConnection().prepareStatement("select deref(:1) from dual");
            try
            {
                ((global::oracle.jdbc.driver.OraclePreparedStatement)ps).setRAW(1, new RAW(shareBytes()));
                global::oracle.jdbc.driver.OracleResultSet rs = (global::oracle.jdbc.driver.OracleResultSet)ps.executeQuery();
                // No row gives null, and getValue then returns null too through ?..
                return rs.next() ? (STRUCT)rs.getOracleObject(1) : null;
            }
            finally
            {
                ps.close();
            }
        }

        public virtual object getValue() => getSTRUCT()?.toJdbc();

        public virtual object getValue(Map m) => getSTRUCT()?.toJdbc(m);

        /// <summary>Writes the object value the REF points at.</summary>
        public virtual void setValue(object obj)
        {
            // Anything that is not a STRUCT is cast to object[] and built into a STRUCT with this
            // REF's descriptor; other types throw InvalidCastException.
            STRUCT s = obj as STRUCT ?? new STRUCT(getDescriptor(), getInternalConnection(), (object[])obj);
            PreparedStatement ps = getInternalConnection().prepareStatement("begin utl_ref.update_object(:1, :2); end;");
            try
            {
                ((global::oracle.jdbc.driver.OraclePreparedStatement)ps).setRAW(1, new RAW(shareBytes()));
                ((global::oracle.jdbc.driver.OraclePreparedStatement)ps).setSTRUCT(2, s);
                ps.executeUpdate();
            }
            finally
            {
                ps.close();
            }
        }

        public override object toJdbc() => this;

        /// <summary>
        /// Matching is by exact class name, so the names of subclasses or of other interfaces are
        /// not accepted.
        /// </summary>
        public override bool isConvertibleTo(Class c) => c.getName() == "java.sql.Ref" || c.getName() == "oracle.sql.REF";

        /// <summary>
        /// Elements of the new array are null.
        /// </summary>
        public override object makeJdbcArray(int i) => new REF[i];
    }
}
