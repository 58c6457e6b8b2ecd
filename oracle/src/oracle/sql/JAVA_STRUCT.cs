using global::java.lang;
using global::java.sql;
using global::java.util;

namespace oracle.sql
{
    /// <summary>
    /// A value of a SQL object type that is a Java class in the database (SQLJ object type): as a
    /// Java value it becomes an instance of that class rather than a STRUCT.
    /// </summary>
    public class JAVA_STRUCT : STRUCT
    {
        public JAVA_STRUCT(StructDescriptor sd, Connection c, object[] attributes) : base(sd, c, attributes)
        {
        }

        public JAVA_STRUCT(StructDescriptor sd, byte[] barr, Connection c) : base(sd, barr, c)
        {
        }

        /// <summary>The type map's class for the type, else the Java class the database names for it.</summary>
        public override object toJdbc(Map m)
        {
            object cls = m == null ? null : m.get(getSQLTypeName());
            if (cls != null) return toClass((Class)cls, m);
            string javaClass = getDescriptor().getJavaClassName();
            return javaClass == null ? this : toClass(Class.forName(javaClass), m);
        }
    }
}
