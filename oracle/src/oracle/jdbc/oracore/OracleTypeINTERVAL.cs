using System;
using IKVM.Attributes;

namespace oracle.jdbc.oracore
{
	/// <summary>
	/// Type handler for INTERVAL YEAR TO MONTH attributes: the value is read like a CHAR
	/// attribute's bytes and becomes an INTERVALYM.
	/// </summary>
	[Serializable]
	[Implements(new string[] { "java.io.Serializable" })]
	public class OracleTypeINTERVAL : OracleTypeCHAR, global::java.io.Serializable.__Interface
	{
		public OracleTypeINTERVAL(global::oracle.jdbc.@internal.OracleConnection oc) : base(oc)
		{
		}

		public override int getTypeCode()
		{
			return -103;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public override global::oracle.sql.Datum toDatum(object obj, global::oracle.jdbc.@internal.OracleConnection oc)
		{
			if (obj == null || obj is global::oracle.sql.INTERVALYM)
			{
				return (global::oracle.sql.INTERVALYM)obj;
			}
			if (obj is string)
			{
				return new global::oracle.sql.INTERVALYM((string)obj);
			}
			global::oracle.jdbc.dbaccess.DBError.check_error(59, obj);
			return null;
		}

		// Mode 1 gives the INTERVALYM, mode 2 its Java value, mode 3 the bytes.
		[Throws(new string[] { "java.sql.SQLException" })]
		protected internal override object toObject(byte[] barr, int i, global::java.util.Map m)
		{
			if (barr == null || barr.Length == 0)
			{
				return null;
			}
			if (i == 1)
			{
				return new global::oracle.sql.INTERVALYM(barr);
			}
			if (i == 2)
			{
				return new global::oracle.sql.INTERVALYM(barr).toJdbc();
			}
			if (i == 3)
			{
				return barr;
			}
			global::oracle.jdbc.dbaccess.DBError.check_error(59, barr);
			return null;
		}

		[HideFromJava]
		protected OracleTypeINTERVAL(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
