/*
 * Converts BFILE values between Java objects and driver datums. toDatum accepts only an existing
 * oracle.sql.BFILE. toObject wraps stored bytes in a new BFILE bound to m_conn, or hands the bytes
 * back unchanged. unpickle80rec hands decoding to the LOB routine shared with OracleTypeBLOB. The
 * connection comes from the constructor or setConnection and is not serialized, so a deserialized
 * instance has none until setConnection supplies one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using IKVM.Attributes;

using oracle.jdbc.dbaccess;

namespace oracle.jdbc.oracore
{
	[Implements(new[]{ "java.io.Serializable" })]
	[Serializable]
	public class OracleTypeBFILE : global::oracle.jdbc.oracore.OracleType, global::java.io.Serializable.__Interface
	{
		[LineNumberTable(new byte[]
		{
			159, 178, 232, 73, 231, 53
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleTypeBFILE(global::oracle.jdbc.@internal.OracleConnection oc)
		{
			this.m_conn = oc;
		}

		[LineNumberTable(new byte[]
		{
			159, 165, 8
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleTypeBFILE()
		{
		}

		public override int getTypeCode()
		{
			return -13;
		}

		[Throws(new[]
		{
			"java.io.IOException",
			"java.lang.ClassNotFoundException"
		})]
		private void readObject(global::java.io.ObjectInputStream objectinputstream)
		{
		}

		[Throws(new[]{ "java.sql.SQLException" })]
		public override void setConnection(global::oracle.jdbc.@internal.OracleConnection oc)
		{
			this.m_conn = oc;
		}

		[Throws(new[]
		{
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			16, 130, 131, 104, 39, 162, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::oracle.sql.Datum toDatum(object obj, global::oracle.jdbc.@internal.OracleConnection oc)
		{
			// Null input yields null; any object other than a BFILE goes to DBError.check_error,
			// and if that call returns, null is still the result.
			global::oracle.sql.BFILE bFILE = null;
			if (obj != null)
			{
				if (obj is global::oracle.sql.BFILE)
				{
					bFILE = (global::oracle.sql.BFILE)obj;
				}
				else
				{
					DBError.check_error(59, obj);
				}
			}
			return bFILE;
		}

		[Throws(new[]
		{
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			74, 137, 100, 100, 111, 100, 130, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override object toObject(byte[] barr, int i, global::java.util.Map m)
		{
			object result;
			// Null or empty bytes give null whatever the selector i is.
			if (barr == null || barr.Length == 0)
			{
				result = null;
			}
			else if (i == 1 || i == 2)
			{
				// Selectors 1 and 2 both build a BFILE; m_conn is cast to the driver
				// OracleConnection, so a connection of another class fails the cast here.
				result = new global::oracle.sql.BFILE((global::oracle.jdbc.driver.OracleConnection)this.m_conn, barr);
			}
			else
			{
				// Selector 3 returns the bytes untouched; any other selector is passed to
				// DBError.check_error, and null follows if that returns.
				if (i == 3)
				{
					return barr;
				}
				DBError.check_error(59, barr);
				result = null;
			}
			return result;
		}

		[Throws(new[]
		{
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			56, 53
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override object unpickle80rec(UnpickleContext uc, int i1, int i2, global::java.util.Map m)
		{
			// OracleTypeBLOB.lobUnpickle80rec does the work, given this instance, the null and LDS
			// offsets inherited from OracleType, and this type's fixed_data_size.
			return OracleTypeBLOB.lobUnpickle80rec(this, this.null_offset, this.lds_offset, uc, i1, i2, OracleTypeBFILE.fixed_data_size);
		}

		[Throws(new[]{ "java.io.IOException" })]
		private void writeObject(global::java.io.ObjectOutputStream objectoutputstream)
		{
		}

		[HideFromJava]
		public static implicit operator java.io.Serializable(OracleTypeBFILE bfile)
		{
			global::java.io.Serializable result = default(global::java.io.Serializable);
			result.__n419d09ce27d40ccf8a2fb2a7 = bfile;
			return result;
		}

		[HideFromJava]
		protected OracleTypeBFILE(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		[NonSerialized]
		internal global::oracle.jdbc.@internal.OracleConnection m_conn;

		internal static int fixed_data_size = 530;

		internal const long serialVersionUID = -707073491109554687L;
	}
}
