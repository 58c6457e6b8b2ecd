/*
 * Converts strings to and from a fixed-width form of two bytes per code, big-endian. The encoders
 * walk UTF-16 units, join valid surrogate pairs, map each unit or pair through the inherited
 * toOracleCharacter methods, and write each resulting code as a high byte then a low byte. The
 * decoders read byte pairs, map them through toUnicode, and append one or two chars per pair. The
 * strict methods throw SQLException on an unpaired high surrogate or a trailing odd byte, while
 * the WithReplacement methods substitute instead.
 */
using System;
namespace oracle.sql.converter
{
	[Serializable]
	public class CharacterConverter2ByteFixed : CharacterConverter12Byte
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void EmptyStaticHook()
		{
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CharacterConverter2ByteFixed() : base()
		{
			// Sets the group id this converter reports to its base classes.
			this.m_groupId = 6;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public override byte[] toOracleString(string str)
		{
			int length = java.lang.String.instancehelper_length(str);
			if (length == 0)
			{
				return new byte[0];
			}
			char[] chars = new char[length];
			java.lang.String.instancehelper_getChars(str, 0, length, chars, 0);
			// Worst case is two bytes per UTF-16 unit; a surrogate pair uses two units but yields
			// only two bytes, so the buffer may end up longer than needed.
			byte[] bytes = new byte[length * 2];
			int pos = 0;
			int i = 0;
			while (i < length)
			{
				int code;
				// A high surrogate must be followed by a low surrogate; together they map to one
				// code and consume two chars.
				if (chars[i] >= '\ud800' && chars[i] < '\udc00')
				{
					if (i + 1 < length && chars[i + 1] >= '\udc00' && chars[i + 1] <= '\udfff')
					{
						code = this.toOracleCharacter(chars[i], chars[i + 1]);
						i++;
					}
					else
					{
						throw new global::java.sql.SQLException(CharacterConverter.EX_MAP_UCS_TO_ORACLE);
					}
				}
				else
				{
					// A lone char, including a low surrogate not preceded by a high one, is mapped
					// with '\0' as its partner.
					code = this.toOracleCharacter(chars[i], '\0');
				}
				// Code 0x1234 is written as bytes 0x12 then 0x34.
				bytes[pos++] = (byte)(code >> 8 & 255);
				bytes[pos++] = (byte)(code & 255);
				i++;
			}
			// Example: "a" plus one surrogate pair is 3 chars, so the buffer holds 6 bytes, 4 are
			// written, and the result is trimmed to 4.
			if (pos < bytes.Length)
			{
				byte[] result = new byte[pos];
				global::IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(bytes, 0, result, 0, pos);
				return result;
			}
			return bytes;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override byte[] toOracleStringWithReplacement(string str)
		{
			int length = java.lang.String.instancehelper_length(str);
			if (length == 0)
			{
				return new byte[0];
			}
			char[] chars = new char[length];
			java.lang.String.instancehelper_getChars(str, 0, length, chars, 0);
			byte[] bytes = new byte[length * 2];
			int pos = 0;
			int i = 0;
			while (i < length)
			{
				int code;
				if (chars[i] >= '\ud800' && chars[i] < '\udc00')
				{
					if (i + 1 < length && chars[i + 1] >= '\udc00' && chars[i + 1] <= '\udfff')
					{
						code = this.toOracleCharacterWithReplacement(chars[i], chars[i + 1]);
						i++;
					}
					else
					{
						// An unpaired high surrogate becomes the two-byte replacement code,
						// written big-endian, and the loop skips the mapping step.
						bytes[pos++] = (byte)(this.m_2ByteOraCharReplacement >> 8 & 255);
						bytes[pos++] = (byte)(this.m_2ByteOraCharReplacement & 255);
						i++;
						continue;
					}
				}
				else
				{
					code = this.toOracleCharacterWithReplacement(chars[i], '\0');
				}
				bytes[pos++] = (byte)(code >> 8 & 255);
				bytes[pos++] = (byte)(code & 255);
				i++;
			}
			if (pos < bytes.Length)
			{
				byte[] result = new byte[pos];
				global::IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(bytes, 0, result, 0, pos);
				return result;
			}
			return bytes;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[]
		{
			"java.sql.SQLException"
		})]
		public override string toUnicodeString(byte[] barr, int i1, int i2)
		{
			int end = i1 + i2;
			string result = "";
			int pos = i1;
			while (pos < end)
			{
				int oracleCode;
				// Two bytes must remain; a single trailing byte cannot form a code and is
				// rejected.
				if (pos < end - 1)
				{
					// The first byte supplies the high half and the second the low half; pos
					// advances once here and once at the loop end, so each pass consumes two
					// bytes.
					oracleCode = ((sbyte)barr[pos] << 8 & CharacterConverter.HIBYTEMASK | barr[pos + 1]);
					pos++;
				}
				else
				{
					throw new global::java.sql.SQLException(CharacterConverter.EX_MAP_ORACLE_TO_UCS);
				}
				int code = this.toUnicode(oracleCode);
				if ((code & 4294967295L) > 65535L)
				{
					result = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(result)).append((char)((uint)code >> 16)).toString();
					result = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(result)).append((char)(code & 65535)).toString();
				}
				else
				{
					result = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(result)).append((char)code).toString();
				}
				pos++;
			}
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toUnicodeStringWithReplacement(byte[] barr, int i1, int i2)
		{
			int end = i1 + i2;
			string result = "";
			int pos = i1;
			while (pos < end)
			{
				// A trailing single byte is kept as its unsigned value from 0 to 255 and passed
				// alone to the replacement mapping rather than rejected.
				int oracleCode = barr[pos];
				if (pos < end - 1)
				{
					oracleCode = ((sbyte)barr[pos] << 8 & CharacterConverter.HIBYTEMASK | barr[pos + 1]);
					pos++;
				}
				int code = this.toUnicodeWithReplacement(oracleCode);
				if ((code & 4294967295L) > 65535L)
				{
					result = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(result)).append((char)((uint)code >> 16)).toString();
					result = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(result)).append((char)(code & 65535)).toString();
				}
				else
				{
					result = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(result)).append((char)code).toString();
				}
				pos++;
			}
			return result;
		}
		[global::IKVM.Attributes.HideFromJava]
		static CharacterConverter2ByteFixed()
		{
			CharacterConverter12Byte.DoNothing();
		}
		/// <summary>
		/// Rebuilds the converter from serialized data through the base class.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected CharacterConverter2ByteFixed(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
