using System;
using IKVM.Attributes;

namespace oracle.jdbc.oracore
{
	/// <summary>
	/// Type handler for RAW attributes: described and read like a CHAR attribute, but its value
	/// is a RAW of the bytes, with no character set.
	/// </summary>
	[Serializable]
	[Implements(new string[] { "java.io.Serializable" })]
	public class OracleTypeRAW : OracleTypeCHAR, global::java.io.Serializable.__Interface
	{
		public OracleTypeRAW()
		{
		}

		public override int getTypeCode()
		{
			return -2;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public override global::oracle.sql.Datum toDatum(object obj, global::oracle.jdbc.@internal.OracleConnection oc)
		{
			if (obj == null || obj is global::oracle.sql.RAW)
			{
				return (global::oracle.sql.RAW)obj;
			}
			if (obj is byte[])
			{
				return new global::oracle.sql.RAW((byte[])obj);
			}
			global::oracle.jdbc.dbaccess.DBError.check_error(59, obj);
			return null;
		}

		// Mode 1 gives the RAW, modes 2 and 3 the bytes themselves.
		[Throws(new string[] { "java.sql.SQLException" })]
		protected internal override object toObject(byte[] barr, int i, global::java.util.Map m)
		{
			if (barr == null || barr.Length == 0)
			{
				return null;
			}
			if (i == 1)
			{
				return new global::oracle.sql.RAW(barr);
			}
			if (i == 2 || i == 3)
			{
				return barr;
			}
			global::oracle.jdbc.dbaccess.DBError.check_error(59, barr);
			return null;
		}

		[HideFromJava]
		protected OracleTypeRAW(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
