/*
 * Exception type that keeps its message in the public error field; the parameterless constructor
 * leaves error null, and the serialization constructor restores only base state.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;

namespace oracle.net.TNSAddress
{
	[Serializable]
	[SourceFile(null)]
	public class SOException : Throwable
	{
		public string error;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SOException()
		{
			error = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SOException(string str) : base(str)
		{
			error = null;
			// After this line, error holds exactly the string passed in.
			error = str;
		}

		[HideFromJava]
		protected SOException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			
		}
	}
}
