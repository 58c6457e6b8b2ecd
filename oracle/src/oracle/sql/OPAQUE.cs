using global::java.lang;
using global::java.sql;

namespace oracle.sql
{
    /// <summary>
    /// A value of an opaque SQL type: its descriptor and its image bytes, or the Java object it
    /// was made from, turned into bytes by the descriptor's type.
    /// </summary>
    public class OPAQUE : DatumWithConnection
    {
        internal OpaqueDescriptor descriptor;
        internal byte[] value;

        public OPAQUE(OpaqueDescriptor od, Connection c, object obj)
        {
            assertNotNull(od);
            descriptor = od;
            assertNotNull(c);
            setPhysicalConnectionOf(c);
            if (obj is byte[] barr) value = barr;
            else if (obj != null) global::oracle.jdbc.dbaccess.DBError.throwSqlException(59, obj);
        }

        public OPAQUE(OpaqueDescriptor od, byte[] barr, Connection c) : base(barr)
        {
            assertNotNull(od);
            descriptor = od;
            assertNotNull(c);
            setPhysicalConnectionOf(c);
        }

        public virtual OpaqueDescriptor getDescriptor() => descriptor;

        public virtual string getSQLTypeName() => descriptor.getName();

        /// <summary>The value's data bytes (not the pickled image).</summary>
        public virtual byte[] getBytesValue()
        {
            if (value == null && shareBytes() != null)
                descriptor.getPickler().unlinearize(shareBytes(), 0L, this, 1, null);
            return value;
        }

        public virtual void setValue(byte[] barr) => value = barr;

        public virtual byte[] toBytes() => descriptor.getPickler().linearize(this);

        public override object toJdbc() => this;

        public override bool isConvertibleTo(Class c) => false;

        public override object makeJdbcArray(int i) => new object[i];
    }
}
