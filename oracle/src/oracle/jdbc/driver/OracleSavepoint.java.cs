/*
 * Represents a transaction savepoint of one of two kinds. An unnamed savepoint is identified by a
 * number taken from a counter shared by all instances, and a named one is identified by a string.
 * The constructor that is chosen fixes the kind in m_type. Each getter checks that kind, so asking
 * a named savepoint for its id, or an unnamed one for its name, raises an SQLException through
 * DBError. getType lets driver code read the kind directly.
 */
using System;
using IKVM.Attributes;
using oracle.jdbc.dbaccess;
using System.Runtime.CompilerServices;

namespace oracle.jdbc.driver
{
    [Implements(new string[] { "oracle.jdbc.OracleSavepoint" })]
    public class OracleSavepoint : java.lang.Object, oracle.jdbc.OracleSavepoint
    {
        // Shared by all instances and starting at 0, so the first unnamed savepoint gets id 1.
        private static int s_seedId;

        private const int MAX_ID_VALUE = 65535;

        private const int INVALID_ID_VALUE = -1;

        internal const int NAMED_SAVEPOINT_TYPE = 2;

        internal const int UNNAMED_SAVEPOINT_TYPE = 1;

        internal const int UNKNOWN_SAVEPOINT_TYPE = 0;

        private int m_id;

        private string m_name;

        private int m_type;

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159, 180, 232, 54, 103, 103, 231, 74, 
			103, 108, 231, 60
		})]
        internal OracleSavepoint()
        {
            this.m_id = -1;
            this.m_name = null;
            this.m_type = 0;
            // Unnamed kind: the id comes from the shared counter and the name stays null.
            this.m_type = 1;
            this.m_id = this.getNextId();
            this.m_name = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			1, 232, 41, 103, 103, 231, 87, 103, 
			103, 231, 60
		})]
        internal OracleSavepoint(string savepointName)
        {
            this.m_id = -1;
            this.m_name = null;
            this.m_type = 0;
            // Named kind: the id stays -1 because only the name identifies this savepoint.
            this.m_type = 2;
            this.m_name = savepointName;
            this.m_id = -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			21, 105, 135
		})]
        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual int getSavepointId()
        {
            // Raises DBError code 118 for a named savepoint, because its id holds no counter
            // value.
            if (this.m_type == 2)
            {
                DBError.throwSqlException(118);
            }
            return this.m_id;
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			40, 105, 135
		})]
        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual string getSavepointName()
        {
            // Raises DBError code 119 for an unnamed savepoint, whose name is always null.
            if (this.m_type == 1)
            {
                DBError.throwSqlException(119);
            }
            return this.m_name;
        }

        [MethodImpl(MethodImplOptions.Synchronized), LineNumberTable(new byte[]
		{
			57, 123
		})]
        private int getNextId()
        {
            // Wraps modulo 65535: a seed of 65534 gives 65535 % 65535 = 0, so ids run from 1 to
            // 65534, then 0, and then repeat. The -1 test is never true, because the constant is
            // 65535.
            int incremented = OracleSavepoint.s_seedId + 1;
            int maxId = MAX_ID_VALUE;
            int nextSeed = (MAX_ID_VALUE == -1) ? 0 : (incremented % maxId);
            OracleSavepoint.s_seedId = nextSeed;
            return OracleSavepoint.s_seedId;
        }

        internal virtual int getType()
        {
            return this.m_type;
        }
    }
}
