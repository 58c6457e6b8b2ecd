/*
 * Converts character-typed attributes between Java objects, oracle.sql.CHAR datums and pickled
 * bytes, in a pickle character set taken from the connection. Both constructors ask the connection
 * for the struct attribute charset id, falling back to -1. parseTDSrec then reads length, form and
 * charset from the type descriptor, and for NCHAR form it switches once to the national charset.
 * toDatum and cArrayToDatumArray build CHAR values in that charset, and pickle81 converts each
 * value into it and checks its length. toObject and unpickle80rec turn stored bytes back into a
 * CHAR, a String or raw bytes. writeObject and readObject persist the descriptor fields and both
 * charset ids and rebuild the CharacterSet; the connection itself is not serialized.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using IKVM.Attributes;

using oracle.jdbc.dbaccess;

namespace oracle.jdbc.oracore
{
	[Implements(new[]{ "java.io.Serializable" })]
	[Serializable]
	public class OracleTypeCHAR : global::oracle.jdbc.oracore.OracleType, global::java.io.Serializable.__Interface
	{
		[LineNumberTable(new byte[]
		{
			159, 190, 232, 73, 103, 103, 103, 103, 103, 103, 
			135, 92, 194, 225, 78, 135, 241, 25
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleTypeCHAR(global::oracle.jdbc.@internal.OracleConnection oc)
		{
			// Fields get their defaults before the lookup. Only a SQLException from
			// getStructAttrCsId is caught, leaving pickle_cs_id at -1, and that id still goes to
			// CharacterSet.make.
			this.form = 0;
			this.charset = 0;
			this.length = 0;
			this.conn = oc;
			this.pickle_cs_id = 0;
			this.pickle_ncs_id = 0;
			this.pickle_cs = null;
			try
			{
				this.pickle_cs_id = ((global::oracle.jdbc.driver.OracleConnection)this.conn).getStructAttrCsId();
			}
			catch (global::java.sql.SQLException)
			{
				this.pickle_cs_id = -1;
			}
			this.pickle_cs = global::oracle.sql.CharacterSet.make(this.pickle_cs_id);
		}

		[Throws(new[]{ "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			160, 89, 130, 131, 112, 142, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::oracle.sql.Datum[] toDatumArray(object obj, global::oracle.jdbc.@internal.OracleConnection oc, long l, int i)
		{
			global::oracle.sql.Datum[] result = null;
			if (obj != null)
			{
				// A char[][] is also an object[] through array covariance, so it is excluded
				// explicitly and reaches the per-string conversion in cArrayToDatumArray, together
				// with the primitive arrays.
				if (obj is object[] && !(obj is char[][]))
				{
					result = base.toDatumArray(obj, oc, l, i);
				}
				else
				{
					result = this.cArrayToDatumArray(obj, oc, l, i);
				}
			}
			return result;
		}

		public virtual int getLength()
		{
			return this.length;
		}

		// Same setup as the public constructor, except that i is first handed to the OracleType
		// base constructor.
		[LineNumberTable(new byte[]
		{
			40, 233, 73, 103, 103, 103, 103, 103, 103, 135, 
			92, 194, 225, 77, 135, 241, 26
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal OracleTypeCHAR(global::oracle.jdbc.@internal.OracleConnection oc, int i) : base(i)
		{
			this.form = 0;
			this.charset = 0;
			this.length = 0;
			this.conn = oc;
			this.pickle_cs_id = 0;
			this.pickle_ncs_id = 0;
			this.pickle_cs = null;
			try
			{
				this.pickle_cs_id = ((global::oracle.jdbc.driver.OracleConnection)this.conn).getStructAttrCsId();
			}
			catch (global::java.sql.SQLException)
			{
				this.pickle_cs_id = -1;
			}
			this.pickle_cs = global::oracle.sql.CharacterSet.make(this.pickle_cs_id);
		}

		[Throws(new[]{ "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			160, 121, 167, 172, 109, 114, 111, 247, 58, 226, 
			72, 129, 140, 210, 92, 194, 225, 77, 139, 108, 
			241, 12
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void parseTDSrec(StreamInfo si)
		{
			// The base record is parsed first, because the reads below continue the same stream
			// after it.
			base.parseTDSrec(si);
			try
			{
				this.length = si.readShort();
				// The form byte holds a flag in its top bit. For example, 0x81 becomes -127 as an
				// sbyte; -127 & 128 gives character_semantic 128, and -127 & 127 leaves form 1.
				this.form = (sbyte)si.readByte();
				this.character_semantic = (this.form & 128);
				this.form &= 127;
				this.charset = si.readShort();
			}
			catch (global::java.sql.SQLException)
			{
				// A read failure goes to DBError.check_error; if that returns, fields read before
				// the failure keep their new values.
				DBError.check_error(47, "parseTDS");
			}
			// Runs only for NCHAR form and only while pickle_ncs_id is still zero, so later calls
			// keep the national charset already chosen. A failed lookup falls back to id 2000.
			if (this.form == 2 && this.pickle_ncs_id == 0)
			{
				try
				{
					this.pickle_ncs_id = this.conn.getStructAttrNCsId();
				}
				catch (global::java.sql.SQLException)
				{
					this.pickle_ncs_id = 2000;
				}
				// From here on, pickle_cs is the national charset used by toDatum,
				// cArrayToDatumArray, getDbCHAR and toObject.
				this.pickle_cs_id = this.pickle_ncs_id;
				this.pickle_cs = global::oracle.sql.CharacterSet.make(this.pickle_cs_id);
			}
		}

		[Throws(new[]{ "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			161, 171, 130, 134, 139, 103, 101, 34, 99, 48, 
			130, 135, 100, 98, 61, 33, 232, 57, 229, 75, 
			139, 104, 101, 35, 99, 49, 130, 135, 100, 98, 
			63, 4, 33, 232, 57, 229, 75, 139, 104, 101, 
			35, 99, 49, 130, 199, 100, 98, 63, 4, 33, 
			232, 55, 229, 77, 139, 104, 101, 35, 99, 49, 
			130, 135, 100, 63, 7, 232, 57, 229, 74, 139, 
			104, 101, 35, 99, 49, 130, 135, 100, 63, 7, 
			232, 57, 229, 74, 139, 104, 101, 35, 99, 49, 
			130, 135, 100, 63, 7, 232, 57, 229, 74, 139, 
			104, 101, 35, 99, 49, 130, 135, 100, 63, 7, 
			232, 57, 229, 74, 139, 104, 101, 35, 99, 49, 
			130, 135, 100, 63, 7, 232, 57, 226, 76, 168
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private global::oracle.sql.Datum[] cArrayToDatumArray(object obj, global::oracle.jdbc.@internal.OracleConnection oc, long l, int i)
		{
			// Every branch follows the same pattern: compute the element count from l and i, then
			// wrap each selected element in a CHAR built with pickle_cs.
			global::oracle.sql.Datum[] result = null;
			if (obj != null)
			{
				if (obj is char[][])
				{
					char[][] charArrays = (char[][])obj;
					// l is a 1-based start index into the array and i a count, with -1 meaning the
					// whole array. For example, a length of 10, l = 3 and i = 5 gives min(10 - 3 +
					// 1, 5) = 5 elements, read from indexes 2 to 6. When i is -1, every element from
					// l to the end is used.
					int count = (i != -1) ? ((int)java.lang.Math.min(charArrays.Length - l + 1L, i)) : (int)(charArrays.Length - l + 1L);
					result = new global::oracle.sql.Datum[count];
					int j = 0;
					while (j < count)
					{
						global::oracle.sql.Datum[] target = result;
						int slot = j;
						global::oracle.sql.CHAR.__clinit();
						target[slot] = new global::oracle.sql.CHAR(new string(charArrays[(int)l + j - 1]), this.pickle_cs);
						j++;
					}
				}
				else if (obj is bool[])
				{
					// Booleans and the numeric arrays below are boxed into java.lang wrapper
					// objects, and the CHAR constructor receives that object rather than a string.
					bool[] booleans = (bool[])obj;
					int count = (i != -1) ? ((int)java.lang.Math.min(booleans.Length - l + 1L, i)) : (int)(booleans.Length - l + 1L);
					result = new global::oracle.sql.Datum[count];
					int j = 0;
					while (j < count)
					{
						global::oracle.sql.Datum[] target = result;
						int slot = j;
						global::oracle.sql.CHAR.__clinit();
						global::java.lang.Boolean.__n3f1040d18b54b1c2cd1e4b5e();
						target[slot] = new global::oracle.sql.CHAR(new global::java.lang.Boolean(booleans[(int)l + j - 1]), this.pickle_cs);
						j++;
					}
				}
				else if (obj is short[])
				{
					// short values are boxed as java.lang.Integer, not as Short.
					short[] shorts = (short[])obj;
					int count = (i != -1) ? ((int)java.lang.Math.min(shorts.Length - l + 1L, i)) : (int)(shorts.Length - l + 1L);
					result = new global::oracle.sql.Datum[count];
					int j = 0;
					while (j < count)
					{
						global::oracle.sql.Datum[] target = result;
						int slot = j;
						global::oracle.sql.CHAR.__clinit();
						global::java.lang.Integer.__n3f1040d18b54b1c2cd1e4b5e();
						target[slot] = new global::oracle.sql.CHAR(new global::java.lang.Integer(shorts[(int)l + j - 1]), this.pickle_cs);
						j++;
					}
				}
				else if (obj is int[])
				{
					int[] ints = (int[])obj;
					int count = (i != -1) ? ((int)java.lang.Math.min(ints.Length - l + 1L, i)) : (int)(ints.Length - l + 1L);
					result = new global::oracle.sql.Datum[count];
					int j = 0;
					while (j < count)
					{
						global::oracle.sql.Datum[] target = result;
						int slot = j;
						global::oracle.sql.CHAR.__clinit();
						global::java.lang.Integer.__n3f1040d18b54b1c2cd1e4b5e();
						target[slot] = new global::oracle.sql.CHAR(new global::java.lang.Integer(ints[(int)l + j - 1]), this.pickle_cs);
						j++;
					}
				}
				else if (obj is long[])
				{
					long[] longs = (long[])obj;
					int count = (i != -1) ? ((int)java.lang.Math.min(longs.Length - l + 1L, i)) : (int)(longs.Length - l + 1L);
					result = new global::oracle.sql.Datum[count];
					int j = 0;
					while (j < count)
					{
						global::oracle.sql.Datum[] target = result;
						int slot = j;
						global::oracle.sql.CHAR.__clinit();
						global::java.lang.Long.__n3f1040d18b54b1c2cd1e4b5e();
						target[slot] = new global::oracle.sql.CHAR(new global::java.lang.Long(longs[(int)l + j - 1]), this.pickle_cs);
						j++;
					}
				}
				else if (obj is float[])
				{
					float[] floats = (float[])obj;
					int count = (i != -1) ? ((int)java.lang.Math.min(floats.Length - l + 1L, i)) : (int)(floats.Length - l + 1L);
					result = new global::oracle.sql.Datum[count];
					int j = 0;
					while (j < count)
					{
						global::oracle.sql.Datum[] target = result;
						int slot = j;
						global::oracle.sql.CHAR.__clinit();
						global::java.lang.Float.__n3f1040d18b54b1c2cd1e4b5e();
						target[slot] = new global::oracle.sql.CHAR(new global::java.lang.Float(floats[(int)l + j - 1]), this.pickle_cs);
						j++;
					}
				}
				else if (obj is double[])
				{
					double[] doubles = (double[])obj;
					int count = (i != -1) ? ((int)java.lang.Math.min(doubles.Length - l + 1L, i)) : (int)(doubles.Length - l + 1L);
					result = new global::oracle.sql.Datum[count];
					int j = 0;
					while (j < count)
					{
						global::oracle.sql.Datum[] target = result;
						int slot = j;
						global::oracle.sql.CHAR.__clinit();
						global::java.lang.Double.__n3f1040d18b54b1c2cd1e4b5e();
						target[slot] = new global::oracle.sql.CHAR(new global::java.lang.Double(doubles[(int)l + j - 1]), this.pickle_cs);
						j++;
					}
				}
				else
				{
					// Any other array type goes to DBError.check_error, and null is returned if
					// that call returns.
					DBError.check_error(59, obj);
				}
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			161, 92, 103, 130, 147, 2, 226, 70, 166, 102, 
			103, 231, 61, 230, 69, 253, 57, 226, 73, 225, 
			77, 226, 42, 226, 97
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private global::oracle.sql.CHAR getDbCHAR(global::oracle.sql.Datum val)
		{
			// The cast is unchecked, so val must be a CHAR. A value whose charset has the same
			// Oracle id as pickle_cs_id is returned as is; otherwise all of its bytes, getLength()
			// of them, are converted from its own charset into pickle_cs and wrapped in a new
			// CHAR.
			global::oracle.sql.CHAR cHAR = (global::oracle.sql.CHAR)val;
			global::oracle.sql.CHAR result;
			if (cHAR.getCharacterSet().getOracleId() == this.pickle_cs_id)
			{
				result = cHAR;
			}
			else
			{
				try
				{
					byte[] bytes = this.pickle_cs.convert(cHAR.getCharacterSet(), cHAR.getBytes(), 0, (int)cHAR.getLength());
					global::oracle.sql.CHAR.__clinit();
					result = new global::oracle.sql.CHAR(bytes, this.pickle_cs);
				}
				catch (global::java.sql.SQLException)
				{
					// If the conversion throws, the original CHAR is kept, so pickle81 checks and
					// pickles it in its source charset.
					result = cHAR;
				}
			}
			return result;
		}

		[Throws(new[]
		{
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			161, 43, 169, 98, 255, 4, 69, 114, 194, 104, 
			162, 100, 98, 100, 105, 100, 130, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override object toObject(byte[] barr, int i, global::java.util.Map m)
		{
			object result;
			if (barr == null || barr.Length == 0)
			{
				result = null;
			}
			else
			{
				global::oracle.sql.CHAR cHAR = null;
				// Forms 1 and 2 (SQLCS_IMPLICIT, SQLCS_NCHAR) decode with pickle_cs, and forms 3
				// to 5 with no charset. Any other form leaves cHAR null, and selector 1 then
				// returns null.
				switch (this.form)
				{
				case 1:
				case 2:
					global::oracle.sql.CHAR.__clinit();
					cHAR = new global::oracle.sql.CHAR(barr, this.pickle_cs);
					break;
				case 3:
				case 4:
				case 5:
					cHAR = new global::oracle.sql.CHAR(barr, null);
					break;
				}
				// Selector 1 yields the CHAR datum, 2 its String value and 3 the raw bytes; others
				// go to DBError.check_error.
				if (i == 1)
				{
					result = cHAR;
				}
				else if (i == 2)
				{
					result = cHAR.stringValue();
				}
				else
				{
					if (i == 3)
					{
						return barr;
					}
					DBError.check_error(59, barr);
					result = null;
				}
			}
			return result;
		}

		[LineNumberTable(38)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal OracleTypeCHAR()
		{
		}

		[Throws(new[]{ "java.sql.SQLException" })]
		public override bool isNCHAR()
		{
			return this.form == 2;
		}

		[Throws(new[]
		{
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			161, 4, 136, 177, 115, 98, 63, 5, 229, 60, 
			226, 74, 175, 98, 63, 5, 165
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override int pickle81(PickleContext pc, global::oracle.sql.Datum val)
		{
			global::oracle.sql.CHAR dbCHAR = this.getDbCHAR(val);
			// With character semantics, outside NCHAR form, length is compared with the number of
			// characters in the string; otherwise it is compared with the CHAR's byte length. For
			// example, a length of 5 with character semantics accepts a 5-character string even
			// when it encodes to 10 bytes.
			if (this.character_semantic != 0 && this.form != 2)
			{
				if (dbCHAR.getString().Length > this.length)
				{
					DBError.check_error(72, "\"" + dbCHAR.getString() + "\"");
				}
			}
			else if (dbCHAR.getLength() > this.length)
			{
				DBError.check_error(72, "\"" + dbCHAR.getString() + "\"");
			}
			// The converted CHAR from getDbCHAR, not the original value, is what the base class
			// pickles.
			return base.pickle81(pc, dbCHAR);
		}

		[Throws(new[]
		{
			"java.io.IOException",
			"java.lang.ClassNotFoundException"
		})]
		[LineNumberTable(new byte[]
		{
			162, 42, 108, 108, 108, 108, 108, 108, 104, 49, 
			162, 241, 43
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void readObject(global::java.io.ObjectInputStream objectinputstream)
		{
			// Reads in exactly the order writeObject writes: four ints, then two shorts. pickle_cs
			// is rebuilt from pickle_ncs_id when that is non-zero, otherwise from pickle_cs_id.
			// The connection stays unset until setConnection is called.
			this.form = objectinputstream.readInt();
			this.charset = objectinputstream.readInt();
			this.length = objectinputstream.readInt();
			this.character_semantic = objectinputstream.readInt();
			this.pickle_cs_id = objectinputstream.readShort();
			this.pickle_ncs_id = objectinputstream.readShort();
			if (this.pickle_ncs_id != 0)
			{
				this.pickle_cs = global::oracle.sql.CharacterSet.make(this.pickle_ncs_id);
			}
			else
			{
				this.pickle_cs = global::oracle.sql.CharacterSet.make(this.pickle_cs_id);
			}
		}

		[Throws(new[]{ "java.sql.SQLException" })]
		public override void setConnection(global::oracle.jdbc.@internal.OracleConnection oc)
		{
			// Only the connection is replaced; pickle_cs and the charset ids chosen earlier stay
			// as they are.
			this.conn = oc;
		}

		[Throws(new[]
		{
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			109, 133, 104, 38, 98, 49, 225, 75
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::oracle.sql.Datum toDatum(object obj, global::oracle.jdbc.@internal.OracleConnection oc)
		{
			// A CHAR passes through unchanged and keeps its own charset; any other non-null object
			// is converted into a new CHAR in pickle_cs.
			global::oracle.sql.Datum result = null;
			if (obj != null)
			{
				if (obj is global::oracle.sql.CHAR)
				{
					result = (global::oracle.sql.CHAR)obj;
				}
				else
				{
					global::oracle.sql.CHAR.__clinit();
					result = new global::oracle.sql.CHAR(obj, this.pickle_cs);
				}
			}
			return result;
		}

		[Throws(new[]
		{
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 185, 217, 112, 147, 133, 103, 162, 103, 133, 
			103, 230, 61, 226, 70, 135, 103, 102, 205, 140, 
			103, 226, 71, 133, 102, 194, 210, 155
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override object unpickle80rec(UnpickleContext uc, int i1, int i2, global::java.util.Map m)
		{
			// i1 selects the record format: 1 reaches the data through the LDS offset table, 2 and
			// 3 read a length-prefixed value in place, and any other format goes to
			// DBError.throwSqlException with the format in the message.
			switch (i1)
			{
			case 1:
				// A null attribute returns null before the context is moved to the data.
				if (uc.is_null(this.null_offset))
				{
					return null;
				}
				uc.skip_to(uc.m_ldsOffsets[this.lds_offset]);
				// Selector 9 skips instead of decoding: six bytes are passed over and null is
				// returned.
				if (i2 == 9)
				{
					uc.skip_bytes(6);
					return null;
				}
				{
					// A stored value of zero means the bytes follow two bytes further on;
					// otherwise markAndSkip moves by that value. Both paths set the mark that
					// reset() returns to once the bytes are read.
					long l = uc.read_long();
					if (l == 0L)
					{
						uc.skip_bytes(2);
						uc.mark();
					}
					else
					{
						uc.markAndSkip(l);
					}
					byte[] barr = uc.read_lengthBytes();
					uc.reset();
					return this.toObject(barr, i2, m);
				}
			case 2:
			case 3:
				// Only format 2 begins with a flag byte; when its low bit is set, four more bytes
				// are skipped and the value is null.
				if (i1 == 2 && (uc.read_byte() & 1) == 1)
				{
					uc.skip_bytes(4);
					return null;
				}
				// Selector 9 again passes over the length-prefixed bytes without decoding them.
				if (i2 == 9)
				{
					uc.skip_lengthBytes();
					return null;
				}
				return this.toObject(uc.read_lengthBytes(), i2, m);
			default:
				DBError.throwSqlException(1, "format=" + i1);
				return null;
			}
		}

		[Throws(new[]{ "java.io.IOException" })]
		[LineNumberTable(new byte[]
		{
			162, 22, 108, 108, 108, 108, 108, 238, 48
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void writeObject(global::java.io.ObjectOutputStream objectoutputstream)
		{
			// Neither the connection nor pickle_cs is written, because readObject rebuilds
			// pickle_cs from the two ids. This write order and the read order there must stay the
			// same.
			objectoutputstream.writeInt(this.form);
			objectoutputstream.writeInt(this.charset);
			objectoutputstream.writeInt(this.length);
			objectoutputstream.writeInt(this.character_semantic);
			objectoutputstream.writeShort(this.pickle_cs_id);
			objectoutputstream.writeShort(this.pickle_ncs_id);
		}

		[HideFromJava]
		public static implicit operator java.io.Serializable(OracleTypeCHAR oracleTypeCHAR)
		{
			global::java.io.Serializable result = default(global::java.io.Serializable);
			result.__n419d09ce27d40ccf8a2fb2a7 = oracleTypeCHAR;
			return result;
		}

		[HideFromJava]
		protected OracleTypeCHAR(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		// Charset id read from the descriptor; it is serialized, but the conversions here use
		// pickle_cs, not this field.
		internal int charset;

		// Maximum size from the descriptor, counted in characters or bytes depending on
		// character_semantic, as enforced by pickle81.
		internal int length;

		[NonSerialized]
		private global::oracle.jdbc.@internal.OracleConnection conn;

		// Oracle id of the charset values are pickled in; -1 after a failed lookup, and replaced
		// by pickle_ncs_id for NCHAR form.
		private short pickle_cs_id;

		// Not serialized; readObject recreates it from pickle_ncs_id or pickle_cs_id.
		[NonSerialized]
		private global::oracle.sql.CharacterSet pickle_cs;

		// Zero until parseTDSrec sees NCHAR form; once non-zero it takes precedence in readObject.
		private short pickle_ncs_id;

		internal const long serialVersionUID = -6899444518695804629L;

		// Form codes matched by toObject and isNCHAR; only forms 1 to 5 produce a CHAR in
		// toObject.
		internal const int SQLCS_IMPLICIT = 1;

		internal const int SQLCS_NCHAR = 2;

		internal const int SQLCS_EXPLICIT = 3;

		internal const int SQLCS_FLEXIBLE = 4;

		internal const int SQLCS_LIT_NULL = 5;

		// Descriptor form with its top flag bit removed; a value of 2 makes isNCHAR true and
		// selects the national charset.
		internal int form;

		// Either 128 or 0, taken from the top bit of the form byte; non-zero makes pickle81 count
		// characters instead of bytes.
		internal int character_semantic;
	}
}
