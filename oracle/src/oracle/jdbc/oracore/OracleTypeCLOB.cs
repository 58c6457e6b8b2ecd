/*
 * Maps a database character LOB column to and from driver values. toDatum accepts only objects
 * that are already oracle.sql.CLOB. toObject wraps raw locator bytes in a CLOB bound to the stored
 * connection. unpickle80rec hands the work to the shared LOB routine in OracleTypeBLOB, passing
 * this type's offsets and fixed data size. The connection in m_conn comes from the constructor or
 * setConnection and is marked NonSerialized, so setConnection is the only way to restore it after
 * deserialization.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using IKVM.Runtime;

using java.io;

namespace oracle.jdbc.oracore
{
	[Serializable]
	[Implements(new string[] { "java.io.Serializable" })]
	public class OracleTypeCLOB : OracleType, global::java.io.Serializable.__Interface
	{
		[LineNumberTable(24)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal OracleTypeCLOB()
		{
		}

		public override int getTypeCode()
		{
			return 2005;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public override bool isNCHAR()
		{
			// True only when form equals 2; every other form value counts as not NCHAR.
			return form == 2;
		}

		[Throws(new string[] { "java.io.IOException", "java.lang.ClassNotFoundException" })]
		private void readObject(ObjectInputStream objectinputstream)
		{
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public override void setConnection(global::oracle.jdbc.@internal.OracleConnection oracleconnection)
		{
			m_conn = oracleconnection;
		}

		[LineNumberTable(new byte[] { 0, 130, 131, 104, 39, 162, 136 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::oracle.sql.Datum toDatum(object obj, global::oracle.jdbc.@internal.OracleConnection oracleconnection)
		{
			// A null input gives a null datum. A non-CLOB object goes to DBError.check_error with
			// code 59, and if that call returns, null is returned.
			global::oracle.sql.CLOB clob = null;
			if (obj != null)
			{
				if (obj is global::oracle.sql.CLOB)
				{
					clob = (global::oracle.sql.CLOB)obj;
				}
				else
				{
					global::oracle.jdbc.dbaccess.DBError.check_error(59, obj);
				}
			}
			return clob;
		}

		[LineNumberTable(new byte[] { 58, 137, 100, 100, 111, 100, 130, 136 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override object toObject(byte[] barr, int i, global::java.util.Map map)
		{
			// A null or zero-length image yields null rather than an empty CLOB.
			if (barr == null || barr.Length == 0)
			{
				return null;
			}
			// The mode i picks the result: 1 or 2 wraps the bytes as a CLOB on m_conn, 3 returns
			// the same byte array, and any other mode reports error 59 and then returns null.
			if (i == 1 || i == 2)
			{
				return new global::oracle.sql.CLOB(m_conn, barr);
			}
			if (i == 3)
			{
				return barr;
			}
			global::oracle.jdbc.dbaccess.DBError.check_error(59, barr);
			return null;
		}

		[LineNumberTable(new byte[] { 40, 53 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override object unpickle80rec(UnpickleContext uc, int i1, int i2, global::java.util.Map map)
		{
			// The shared BLOB helper receives this instance, its null and LDS offsets and the CLOB
			// fixed data size, so both LOB kinds decode through one routine.
			return global::oracle.jdbc.oracore.OracleTypeBLOB.lobUnpickle80rec(this, null_offset, lds_offset, uc, i1, i2, OracleTypeCLOB.fixed_data_size);
		}

		[Throws(new string[] { "java.io.IOException" })]
		private void writeObject(ObjectOutputStream objectoutputstream)
		{
		}

		[LineNumberTable(new byte[] { 159, 170, 232, 73, 231, 53 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleTypeCLOB(global::oracle.jdbc.@internal.OracleConnection oracleconnection)
		{
			m_conn = oracleconnection;
		}

		[HideFromJava]
		public static implicit operator Serializable(OracleTypeCLOB value)
		{
			global::java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = value;
			return result;
		}

		[HideFromJava]
		protected OracleTypeCLOB(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		internal const long serialVersionUID = 1122821330765834411L;

		// Not serialized, so a deserialized instance has no connection until setConnection is
		// called.
		[NonSerialized]
		internal global::oracle.jdbc.@internal.OracleConnection m_conn;

		internal int form;

		// Static and not readonly, so one value is shared by every instance and is passed to
		// lobUnpickle80rec as the fixed data size.
		internal static int fixed_data_size = 86;
	}
}
