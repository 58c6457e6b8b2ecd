using global::java.lang;
using global::java.sql;
using global::java.util;

namespace oracle.sql
{
    /// <summary>
    /// A value of a SQL object type: its descriptor and its attributes, held as Oracle values
    /// (Datum[]) or as Java objects, and pickled to bytes through the descriptor's type.
    /// </summary>
    public class STRUCT : DatumWithConnection, Struct
    {
        internal StructDescriptor descriptor;
        internal Datum[] m_datumArray;
        internal object[] m_objArray;
        // Where this value's image starts in the pickled bytes it shares, and its length (0: to the end).
        internal long m_imgOffset;
        internal long m_imgLength;

        /// <summary>A value whose attributes come from Java objects or Oracle values, converted by the descriptor.</summary>
        public STRUCT(StructDescriptor sd, Connection c, object[] attributes)
        {
            assertNotNull(sd);
            descriptor = sd;
            assertNotNull(c);
            setPhysicalConnectionOf(c);
            m_datumArray = attributes == null ? new Datum[sd.getLength()] : sd.toArray(attributes);
        }

        /// <summary>A value read from the server as pickled bytes; attributes are unpickled when first asked for.</summary>
        public STRUCT(StructDescriptor sd, byte[] barr, Connection c) : base(barr)
        {
            assertNotNull(sd);
            descriptor = sd;
            assertNotNull(c);
            setPhysicalConnectionOf(c);
        }

        public virtual StructDescriptor getDescriptor() => descriptor;

        public virtual void setDescriptor(StructDescriptor sd) => descriptor = sd;

        public virtual string getSQLTypeName() => descriptor.getName();

        /// <summary>The attributes as Oracle values.</summary>
        public virtual Datum[] getOracleAttributes()
        {
            lock (getInternalConnection())
            {
                return descriptor.toOracleArray(this, true);
            }
        }

        public virtual void setDatumArray(Datum[] darr) => m_datumArray = darr;

        public virtual void setObjArray(object[] oarr) => m_objArray = oarr;

        /// <summary>Shares the pickled image this value lies in, from the given offset.</summary>
        public virtual void setImage(byte[] image, long offset, long length)
        {
            setShareBytes(image);
            m_imgOffset = offset;
            m_imgLength = length;
        }

        public virtual void setImageLength(long length) => m_imgLength = length;

        /// <summary>A STRUCT for a Java value bound as an object: a STRUCT itself, or one made by an ORAData, CustomDatum or SQLData.</summary>
        public static STRUCT toSTRUCT(object obj, global::oracle.jdbc.OracleConnection conn)
        {
            if (obj == null) return null;
            if (obj is STRUCT s) return s;
            if (obj is ORAData od) return (STRUCT)od.toDatum(conn);
            if (obj is CustomDatum cd) return (STRUCT)cd.toDatum((global::oracle.jdbc.driver.OracleConnection)conn);
            if (obj is SQLData sd)
            {
                StructDescriptor desc = StructDescriptor.createDescriptor(sd.getSQLTypeName(), conn);
                SQLOutput output = desc.toJdbc2SQLOutput();
                sd.writeSQL(output);
                return ((OracleSQLOutput)output).getSTRUCT();
            }
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(59, obj);
            return null;
        }

        /// <summary>The attributes as Java objects, mapped through the connection's type map.</summary>
        public virtual object[] getAttributes() => getAttributes(getMap());

        public virtual object[] getAttributes(Map m)
        {
            lock (getInternalConnection())
            {
                return descriptor.toArray(this, m, false);
            }
        }

        public virtual Map getMap()
        {
            try
            {
                return getInternalConnection().getTypeMap();
            }
            catch (SQLException)
            {
                return null;
            }
        }

        /// <summary>The pickled image of the value; built from the attributes when it was made from them.</summary>
        public virtual byte[] toBytes()
        {
            lock (getInternalConnection())
            {
                return descriptor.toBytes(this, false);
            }
        }

        public override byte[] getBytes() => toBytes();

        public override byte[] shareBytes()
        {
            byte[] b = base.shareBytes();
            if (b == null)
            {
                b = toBytes();
                base.setShareBytes(b);
            }
            return b;
        }

        public virtual object toClass(Class c) => toClass(c, getMap());

        /// <summary>The value as a SQLData/CustomDatum/ORAData class of the type map, or itself.</summary>
        public virtual object toClass(Class c, Map m)
        {
            if (c == null || c.isInstance(this)) return this;
            object o = c.newInstance();
            if (o is SQLData sd)
            {
                sd.readSQL(descriptor.toJdbc2SQLInput(this, m), descriptor.getName());
                return sd;
            }
            if (o is ORADataFactory of) return of.create(this, 2002);
            if (o is CustomDatumFactory cf) return cf.create(this, 2002);
            DBError("toClass");
            return null;
        }

        private static void DBError(string what) => global::oracle.jdbc.dbaccess.DBError.check_error(49, what);

        public override object toJdbc() => toJdbc(getMap());

        /// <summary>The Java value the type map names for this SQL type, or the STRUCT itself.</summary>
        public virtual object toJdbc(Map m)
        {
            object cls = m == null ? null : m.get(getSQLTypeName());
            return cls == null ? this : toClass((Class)cls, m);
        }

        public override bool isConvertibleTo(Class c) => false;

        public override object makeJdbcArray(int i) => new object[i];
    }
}
