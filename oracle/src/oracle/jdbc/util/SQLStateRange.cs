/*
 * Holds a range of error codes, from LowErrorCode to high, together with the SQL state string
 * given for that range.
 */
using System.Runtime.CompilerServices;
using IKVM.Runtime;
using global::java.lang;
#pragma warning disable 1591

namespace oracle.jdbc.util
{
	public class SQLStateRange : Object
	{
		public int LowErrorCode;

		public int high;

		public string SQLState;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SQLStateRange(int i1, int i2, string str)
		{
			this.LowErrorCode = i1;
			this.high = i2;
			this.SQLState = str;
		}
	}
}
