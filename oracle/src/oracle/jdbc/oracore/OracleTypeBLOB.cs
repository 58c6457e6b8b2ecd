using System;
using IKVM.Attributes;

namespace oracle.jdbc.oracore
{
	/// <summary>
	/// Type handler for BLOB attributes and elements, and the 8.0 image reader the LOB and
	/// BFILE handlers share: a LOB value is its locator, fixed_data_size bytes in line.
	/// </summary>
	[Serializable]
	[Implements(new string[] { "java.io.Serializable" })]
	public class OracleTypeBLOB : OracleType, global::java.io.Serializable.__Interface
	{
		internal static int fixed_data_size = 86;

		[NonSerialized]
		internal global::oracle.jdbc.@internal.OracleConnection m_conn;

		public OracleTypeBLOB(global::oracle.jdbc.@internal.OracleConnection oc)
		{
			m_conn = oc;
		}

		public override int getTypeCode()
		{
			return 2004;
		}

		public override void setConnection(global::oracle.jdbc.@internal.OracleConnection oc)
		{
			m_conn = oc;
		}

		// Null maps to null; any value that is not already a BLOB raises error 59.
		[Throws(new string[] { "java.sql.SQLException" })]
		public override global::oracle.sql.Datum toDatum(object obj, global::oracle.jdbc.@internal.OracleConnection oc)
		{
			if (obj != null && !(obj is global::oracle.sql.BLOB))
			{
				global::oracle.jdbc.dbaccess.DBError.check_error(59, obj);
			}
			return (global::oracle.sql.BLOB)obj;
		}

		// Modes 1 and 2 wrap the locator in a BLOB, mode 3 returns the raw bytes.
		[Throws(new string[] { "java.sql.SQLException" })]
		protected internal override object toObject(byte[] barr, int i, global::java.util.Map map)
		{
			if (barr == null || barr.Length == 0)
			{
				return null;
			}
			if (i == 1 || i == 2)
			{
				return new global::oracle.sql.BLOB(m_conn, barr);
			}
			if (i == 3)
			{
				return barr;
			}
			global::oracle.jdbc.dbaccess.DBError.check_error(59, barr);
			return null;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		protected internal override object unpickle80rec(UnpickleContext uc, int i1, int i2, global::java.util.Map map)
		{
			return OracleTypeBLOB.lobUnpickle80rec(this, null_offset, lds_offset, uc, i1, i2, OracleTypeBLOB.fixed_data_size);
		}

		/// <summary>
		/// Reads a locator of size bytes for type ot: as an object attribute (format 1) at its
		/// layout offset, unless its null indicator is set; as a collection element (format 2
		/// after a null byte, format 3 without). Style 9 skips the value.
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		internal static object lobUnpickle80rec(OracleType ot, int nullOffset, int ldsOffset, UnpickleContext uc, int i1, int i2, int size)
		{
			switch (i1)
			{
			case OracleType.FORMAT_ADT_ATTR:
				if (uc.is_null(nullOffset))
				{
					return null;
				}
				uc.skip_to(uc.m_ldsOffsets[ldsOffset]);
				break;
			case OracleType.FORMAT_COLL_ELEM:
				if ((uc.read_byte() & 1) == 1)
				{
					uc.skip_bytes(size);
					return null;
				}
				break;
			case OracleType.FORMAT_COLL_ELEM_NO_INDICATOR:
				break;
			default:
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(1, "format=" + i1);
				return null;
			}
			if (i2 == OracleType.STYLE_SKIP)
			{
				uc.skip_bytes(size);
				return null;
			}
			return ot.toObject(uc.read_bytes(size), i2, null);
		}

		[HideFromJava]
		protected OracleTypeBLOB(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
