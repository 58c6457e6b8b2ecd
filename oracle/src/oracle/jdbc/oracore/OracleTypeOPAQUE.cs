/*
 * Handles an opaque database type as a special kind of ADT. parseTDSrec reads a flag word and a
 * maximum length from the type descriptor stream, and the is… queries each test one bit of that
 * word. Values travel as OPAQUE datums whose descriptor comes from createOpaqueDescriptor.
 * linearize and pickle81 write an opaque image header followed by the raw bytes. unlinearize and
 * unpickle81rec read images back through a PickleContext, and both rely on unpickle81datum for the
 * byte reading. The type reports itself outside every object hierarchy and as not an object type.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using IKVM.Runtime;

using java.io;
using java.util;

namespace oracle.jdbc.oracore
{
	[Serializable]
	[Implements(new string[] { "java.io.Serializable" })]
	public class OracleTypeOPAQUE : OracleTypeADT, global::java.io.Serializable.__Interface
	{
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual long getMaxLength()
		{
			// Returns the maximum length that parseTDSrec read; it is 0 until that method has run.
			return m_maxLen;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual bool isFixedSized()
		{
			bool result;
			// Each flag query tests one bit. With m_flag = 12 (8|4), isFixedSized and
			// isUnboundedSized are both true, while isModeledInC and isTrustedLibrary are false.
			if ((m_flag & OracleTypeOPAQUE.KOLOFLFX) != 0L)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual bool isModeledInC()
		{
			bool result;
			if ((m_flag & OracleTypeOPAQUE.KOLOFLCL) != 0L)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual bool isTrustedLibrary()
		{
			bool result;
			if ((m_flag & OracleTypeOPAQUE.KOLOFLLB) != 0L)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual bool isUnboundedSized()
		{
			bool result;
			if ((m_flag & OracleTypeOPAQUE.KOLOFLUB) != 0L)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[LineNumberTable(new byte[] { 159, 179, 234, 61 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleTypeOPAQUE(string str, global::oracle.jdbc.@internal.OracleConnection oracleconnection)
			: base(str, oracleconnection)
		{
		}

		[LineNumberTable(new byte[] { 4, 235, 59 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleTypeOPAQUE(OracleTypeADT oracletypeadt, int i, global::oracle.jdbc.@internal.OracleConnection oracleconnection)
			: base(oracletypeadt, i, oracleconnection)
		{
		}

		[LineNumberTable(new byte[] { 91, 135, 108, 236, 48 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void parseTDSrec(StreamInfo si)
		{
			// Skips the first five bytes of the record, then reads two longs, flag word first and
			// maximum length second; this order must match the stream layout.
			si.skipBytes(5);
			m_flag = si.readLong();
			m_maxLen = si.readLong();
		}

		[LineNumberTable(new byte[] { 160, 210, 104, 143 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual global::oracle.sql.OpaqueDescriptor createOpaqueDescriptor()
		{
			// An unnamed type gets a descriptor built straight from this type object. A named one
			// is looked up by m_fullName on the connection.
			if (!m_hasName)
			{
				return new global::oracle.sql.OpaqueDescriptor(this, m_conn);
			}
			return global::oracle.sql.OpaqueDescriptor.createDescriptor(m_fullName, m_conn);
		}

		[LineNumberTable(245)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual global::oracle.sql.OPAQUE unpickle81(PickleContext pc, global::oracle.sql.OPAQUE opaque, int i, Map map)
		{
			// All modes reach the same byte-reading path; the supplied OPAQUE, if any, is filled
			// rather than replaced.
			return unpickle81datum(pc, opaque);
		}

		[LineNumberTable(new byte[] { 160, 184, 135, 235, 74, 131, 108, 40, 232, 69, 110 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private global::oracle.sql.OPAQUE unpickle81datum(PickleContext pc, global::oracle.sql.OPAQUE opaque)
		{
			// Skips two bytes after the length prefix. The length read includes those two bytes,
			// so 2 is subtracted: a stored length of 10 reads 8 data bytes.
			pc.skip_bytes(2);
			long dataLength = pc.readLength_pctx(true) - 2L;
			// With no target, a new OPAQUE is built with a fresh descriptor. Otherwise the
			// caller's object is updated in place through setValue and returned.
			if (opaque == null)
			{
				return new global::oracle.sql.OPAQUE(createOpaqueDescriptor(), m_conn, pc.readBytes_pctx((int)dataLength));
			}
			opaque.setValue(pc.readBytes_pctx((int)dataLength));
			return opaque;
		}

		public override int getTypeCode()
		{
			return 2007;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public override bool isInHierarchyOf(OracleType ot)
		{
			// Opaque types take part in no type hierarchy, so both overloads answer false whatever
			// is passed.
			return false;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public override bool isInHierarchyOf(global::oracle.sql.StructDescriptor sd)
		{
			return false;
		}

		public override bool isObjectType()
		{
			return false;
		}

		[LineNumberTable(196)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override byte[] linearize(global::oracle.sql.Datum d)
		{
			// Goes through the inherited single-argument pickle81, which calls the two-argument
			// override below to write the image.
			return pickle81(d);
		}

		[LineNumberTable(new byte[] { 160, 101, 103, 103, 130, 107, 138 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override int pickle81(PickleContext pc, global::oracle.sql.Datum d)
		{
			// Returns the total number of bytes written, header plus data. A 20-byte value with an
			// h-byte header returns h + 20.
			global::oracle.sql.OPAQUE opaque = (global::oracle.sql.OPAQUE)d;
			byte[] bytesValue = opaque.getBytesValue();
			int written = 0;
			written += pc.writeOpaqueImageHeader_pctx(bytesValue.Length);
			return written + pc.write_data_pctx(bytesValue);
		}

		[Throws(new string[] { "java.io.IOException", "java.lang.ClassNotFoundException" })]
		private void readObject(ObjectInputStream objectinputstream)
		{
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public override void setConnection(global::oracle.jdbc.@internal.OracleConnection oracleconnection)
		{
			m_conn = oracleconnection;
		}

		[LineNumberTable(new byte[] { 35, 131, 104, 167, 103, 176 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::oracle.sql.Datum toDatum(object obj, global::oracle.jdbc.@internal.OracleConnection oracleconnection)
		{
			// Null gives null, an existing OPAQUE is returned as is, and any other object is
			// wrapped in a new OPAQUE with a descriptor made for this call.
			if (obj != null)
			{
				if (obj is global::oracle.sql.OPAQUE)
				{
					return (global::oracle.sql.OPAQUE)obj;
				}
				global::oracle.sql.OpaqueDescriptor opaquedescriptor = createOpaqueDescriptor();
				return new global::oracle.sql.OPAQUE(opaquedescriptor, m_conn, obj);
			}
			return null;
		}

		[LineNumberTable(new byte[] { 117, 133, 140, 104, 244, 69 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::oracle.sql.Datum unlinearize(byte[] barr, long l, global::oracle.sql.Datum d, int i, Map map)
		{
			if (barr == null)
			{
				return null;
			}
			// Only images whose first byte has the high bit set are decoded. A first byte of 0x84
			// is decoded; 0x04 yields null.
			if ((barr[0] & 0x80) > 0)
			{
				PickleContext pc = new PickleContext(barr, l);
				return unpickle81(pc, (global::oracle.sql.OPAQUE)d, i, map);
			}
			return null;
		}

		[LineNumberTable(new byte[] { 160, 139, 104, 104, 130, 135, 255, 15, 69, 171, 102, 102, 6, 232, 69, 102, 130, 134 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override object unpickle81rec(PickleContext pc, int i, Map map)
		{
			// The first byte is either a null marker or the start of a length. skipRestOfLength
			// consumes the rest of that length before the value is read.
			int firstByte = pc.readByte_pctx();
			if (PickleContext.isElementNull_pctx((byte)firstByte))
			{
				return null;
			}
			pc.skipRestOfLength_pctx((byte)firstByte);
			// Modes 1 and 2 decode into a new OPAQUE, mode 3 builds one from the raw data value,
			// and mode 9 skips the value and returns null. Every other mode raises SQL error 1.
			switch (i)
			{
			case 1:
			case 2:
				return unpickle81datum(pc, null);
			case 3:
				return new global::oracle.sql.OPAQUE(createOpaqueDescriptor(), pc.readDataValue_pctx(), m_conn);
			case 9:
				pc.skipDataValue_pctx();
				return null;
			case 4:
			case 6:
			case 7:
			case 8:
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(1);
				return null;
			default:
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(1);
				return null;
			}
		}

		[Throws(new string[] { "java.io.IOException" })]
		private void writeObject(ObjectOutputStream objectoutputstream)
		{
		}

		[HideFromJava]
		public static implicit operator Serializable(OracleTypeOPAQUE value)
		{
			global::java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = value;
			return result;
		}

		[HideFromJava]
		protected OracleTypeOPAQUE(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		internal const long serialVersionUID = -7279638692691669378L;

		// Bit set tested by the is… queries; filled by parseTDSrec.
		internal long m_flag;

		internal long m_maxLen;

		// Each mask is a distinct single bit, so several can be set in m_flag at once.
		internal const long KOLOFLLB = 1L;

		internal const long KOLOFLCL = 2L;

		internal const long KOLOFLUB = 4L;

		internal const long KOLOFLFX = 8L;
	}
}
