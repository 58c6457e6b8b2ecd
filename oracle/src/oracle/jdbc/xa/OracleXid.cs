/*
 * Serializable Xid holding a format id, a global transaction id, a branch qualifier, optional
 * context bytes and an int state. The four-argument constructor enforces the 64-byte limits, and
 * the three-argument one passes a null context. The getters hand back the stored arrays
 * themselves, not copies. Serialization goes through the IKVM Serialization helpers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.@internal;
using java.io;
using javax.transaction.xa;
using IKVM.Attributes;

namespace oracle.jdbc.xa
{

	[Implements(new string[] { "javax.transaction.xa.Xid", "java.io.Serializable" })]
	[Serializable]
	public class OracleXid : java.lang.Object, Xid, Serializable.__Interface, ISerializable
	{
		// Checked against the global id length in the four-argument constructor, as MAXBQUALSIZE
		// is against the branch qualifier.
		public const int MAXGTRIDSIZE = 64;

		public const int MAXBQUALSIZE = 64;

		private int formatId;

		private byte[] gtrid;

		private byte[] bqual;

		private byte[] txctx;

		// Starts at 0 and changes only through setState.
		private int state;

		[LineNumberTable(new byte[] { 5, 236, 61 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		public OracleXid(int i, byte[] barr1, byte[] barr2)
			: this(i, barr1, barr2, null)
		{
		}

		public virtual void setState(int i)
		{
			state = i;
		}

		public virtual void setTxContext(byte[] barr)
		{
			txctx = barr;
		}

		[LineNumberTable(new byte[]
		{
			31, 232, 14, 103, 103, 231, 127, 103, 105, 109, 
			103, 105, 109, 103, 104, 231, 41
		})]
		[Throws(new string[] { "javax.transaction.xa.XAException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleXid(int i, byte[] barr1, byte[] barr2, byte[] barr3)
		{
			gtrid = null;
			bqual = null;
			txctx = null;
			formatId = i;
			// A null array passes the check. A 64-byte array is kept, and a 65-byte one throws
			// error code -4 before gtrid is assigned.
			if (barr1 != null && barr1.Length > 64)
			{
				throw new XAException(-4);
			}
			gtrid = barr1;
			if (barr2 != null && barr2.Length > 64)
			{
				throw new XAException(-4);
			}
			bqual = barr2;
			// The context is stored without any length check.
			txctx = barr3;
			state = 0;
		}

		public virtual byte[] getBranchQualifier()
		{
			return bqual;
		}

		public virtual int getFormatId()
		{
			return formatId;
		}

		public virtual byte[] getGlobalTransactionId()
		{
			return gtrid;
		}

		public virtual int getState()
		{
			return state;
		}

		public virtual byte[] getTxContext()
		{
			return txctx;
		}

		[System.Security.SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		// This runs on deserialization instead of the field-checking constructor, so the 64-byte
		// limits are not applied to read data.
		[HideFromJava]
		protected OracleXid(SerializationInfo info, StreamingContext context)
		{
			Serialization.readObject(this, info);
		}
	}
}
