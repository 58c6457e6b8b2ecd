/*
 * Holds one error's reason and SQL state as raw bytes, together with a numeric vendor code.
 */
using System;
using System.Runtime.CompilerServices;

namespace oracle.jdbc.oci8
{
	public class OCIDBError : global::java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(10)]
		public OCIDBError()
		{
		}

		internal byte[] reason;

		internal byte[] SQLState;

		internal int vendorCode;
	}
}
