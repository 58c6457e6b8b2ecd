/*
 * NetException subtype built from an error number, with a serialization constructor so .NET
 * serialization can rebuild it.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace oracle.net.ns
{
	[SourceFile("BreakNetException.java")]
	[Serializable]
	public class BreakNetException : NetException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BreakNetException(int i) : base(i)
		{
		}

		[HideFromJava]
		protected BreakNetException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
