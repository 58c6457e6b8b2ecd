/*
 * Decodes bytes to Unicode through the two-level tables m_ucsCharLevel1 and m_ucsCharLevel2,
 * reading single bytes, two-byte codes whose first byte is above 127, and three-byte codes that
 * begin with LEADINGCODE. Three-byte codes look up level-one rows 256 and up, while all others use
 * rows 0 to 255. The string methods step through a byte buffer one sequence at a time, and the int
 * methods take a code already packed into an integer. The strict variants throw SQLException on
 * unmappable input, and the replacement variants substitute m_ucsCharReplacement.
 */
namespace oracle.sql.converter
{
	using global::System;
	
	[global::System.Serializable]
	public class CharacterConverterJAEUC : CharacterConverterLC
	{
	internal const int LEADINGCODE = 143;
	internal override int toUnicode(int code) //throws java.sql.SQLException
	{
		int levelOffset = 0;
		if ((code >> 16 & 65535) == LEADINGCODE)
		{
			levelOffset = 256;
		}
		// With the 3-byte offset the mask is 511, which keeps the low bit of LEADINGCODE (1 for
		// 143), so 0x8FA1B2 gives high = 0x1A1 = 256 + 0xA1.
		int high = (code >> 8) & (255 + levelOffset);
		int low = code & 255;
		// Level one gives a row start in level two, or 65535 for an empty row, and level two holds
		// -1 for an unmapped cell.
		if ((m_ucsCharLevel1[high] != 65535) && (m_ucsCharLevel2[m_ucsCharLevel1[high] + low] != -1))
		{
			return (m_ucsCharLevel2[m_ucsCharLevel1[high] + low]);
		}
		throw (new global::java.sql.SQLException(EX_MAP_ORACLE_TO_UCS));
	}
	
	public CharacterConverterJAEUC()
	{
		m_groupId = 2;
	}
	
	/// <summary>
	/// Adds an {encoded code, Unicode} pair to v for each code that toUnicode accepts, silently
	/// skipping codes that throw.
	/// </summary>
	public override void extractCodepoints(java.util.Vector v)
	{
		int first = 0;
		int last = 65535;
		int[] pair;
		for (int codepoint = first; codepoint <= last; codepoint++)
		{
			try
			{
				pair = new int[2];
				pair[0] = codepoint;
				pair[1] = toUnicode(codepoint);
				v.addElement(pair);
			}
			catch (global::java.sql.SQLException)
			{
			}
		}
		// 9371648 is 143 << 16, so this second pass covers every LEADINGCODE three-byte code.
		first = 9371648;
		last = first + 65535;
		for (int codepoint = first; codepoint <= last; codepoint++)
		{
			try
			{
				pair = new int[2];
				pair[0] = codepoint;
				pair[1] = toUnicode(codepoint);
				v.addElement(pair);
			}
			catch (global::java.sql.SQLException)
			{
			}
		}
	}
	
	public override string toUnicodeString(byte[] barr, int i1, int i2) //throws java.sql.SQLException
	{
		string result = System.String.Intern("");
		// i1 is the read position and i2 the number of bytes left, and both move by each
		// sequence's length.
		for (; i2 > 0;)
		{
			int code = barr[i1];
			int levelOffset = 0;
			int length;
			if (code == LEADINGCODE)
			{
				// A truncated multibyte sequence at the end of the range is an error here.
				if (i2 < 3)
				{
					throw (new global::java.sql.SQLException(EX_MAP_ORACLE_TO_UCS));
				}
				// The sbyte cast sign-extends, and the mask 65280 keeps only the second byte in
				// bits 8 to 15.
				code = (((sbyte) barr[i1 + 1] << 8) & 65280) | barr[i1 + 2];
				length = 3;
				levelOffset = 256;
			}
			else if (code > 127)
			{
				if (i2 < 2)
				{
					throw (new global::java.sql.SQLException(EX_MAP_ORACLE_TO_UCS));
				}
				code = (((sbyte) barr[i1] << 8) & 65280) | barr[i1 + 1];
				length = 2;
			}
			else
			{
				length = 1;
			}
			int high = ((code >> 8) & 255) + levelOffset;
			int low = code & 255;
			int ucs;
			if (((m_ucsCharLevel1[high]) != 65535) && (((m_ucsCharLevel2[m_ucsCharLevel1[high] + low])) != -1))
			{
				ucs = m_ucsCharLevel2[m_ucsCharLevel1[high] + low];
			}
			else
			{
				throw (new global::java.sql.SQLException(EX_MAP_ORACLE_TO_UCS));
			}
			// A table value above 65535 packs two UTF-16 units, upper half first, and both are
			// appended.
			if ((ucs & 4294967295L) > 65535L)
			{
				result += (char) ((uint) ucs >> 16);
				result += (char) (ucs & 65535);
			}
			else
			{
				result += (char) ucs;
			}
			i2 -= length;
			i1 += length;
		}
		return result;
	}
	
	public override string toUnicodeStringWithReplacement(byte[] barr, int i1, int i2)
	{
		string result = System.String.Intern("");
		for (; i2 > 0;)
		{
			int code = barr[i1];
			int levelOffset = 0;
			int length;
			if (code == LEADINGCODE)
			{
				// Unlike toUnicodeString, a truncated trailing sequence ends decoding and is
				// dropped instead of throwing.
				if (i2 < 3)
				{
					break;
				}
				code = (((sbyte) barr[i1 + 1] << 8) & 65280) | barr[i1 + 2];
				length = 3;
				levelOffset = 256;
			}
			else if (code > 127)
			{
				if (i2 < 2)
				{
					break;
				}
				code = (((sbyte) barr[i1] << 8) & 65280) | barr[i1 + 1];
				length = 2;
			}
			else
			{
				length = 1;
			}
			int high = ((code >> 8) & 255) + levelOffset;
			int low = code & 255;
			int ucs;
			if (((m_ucsCharLevel1[high]) != 65535) && (((m_ucsCharLevel2[m_ucsCharLevel1[high] + low])) != -1))
			{
				ucs = m_ucsCharLevel2[m_ucsCharLevel1[high] + low];
			}
			else
			{
				// An unmappable code becomes the replacement character, and decoding continues.
				ucs = m_ucsCharReplacement;
			}
			if ((ucs & 4294967295L) > 65535L)
			{
				result += (char) ((uint) ucs >> 16);
				result += (char) (ucs & 65535);
			}
			else
			{
				result += (char) ucs;
			}
			i2 -= length;
			i1 += length;
		}
		return result;
	}
	
	internal override int toUnicodeWithReplacement(int code)
	{
		int levelOffset = 0;
		if ((code >> 16 & 65535) == LEADINGCODE)
		{
			levelOffset = 256;
		}
		int high = (code >> 8) & (255 + levelOffset);
		int low = code & 255;
		if ((m_ucsCharLevel1[high] != 65535) && (m_ucsCharLevel2[m_ucsCharLevel1[high] + low] != -1))
		{
			return (m_ucsCharLevel2[m_ucsCharLevel1[high] + low]);
		}
		return (m_ucsCharReplacement);
	}
	[global::System.Diagnostics.DebuggerNonUserCode]
	protected CharacterConverterJAEUC(global::System.Runtime.Serialization.SerializationInfo serializationInfo, global::System.Runtime.Serialization.StreamingContext streamingContext) : base(serializationInfo, streamingContext)
	{
	}
	}
}
