/*
 * Pairs one error code with the SQL state string given for it; both public fields are set by the
 * constructor.
 */
using System.Runtime.CompilerServices;
using IKVM.Runtime;
using global::java.lang;
#pragma warning disable 1591

namespace oracle.jdbc.util
{
	public class SQLStateMapping : Object
	{
		public int err;

		public string SQLState;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SQLStateMapping(int i, string str)
		{
			this.err = i;
			this.SQLState = str;
		}
	}
}
