/*
 * Converts names between SQL and XML form and classifies Unicode code points for XML name rules.
 * SqlToXmlName escapes characters that may not appear in an XML name as "_xHHHH_" sequences, and
 * XmlToSqlName reverses this by scanning for "_x" and collecting uppercase hex digits up to a
 * closing '_'. Both hexEscape overloads produce those sequences: one for single UTF-16 units and
 * one for surrogate pairs packed into an int. Most classification methods read numeric property
 * codes from the UnicodeProp table, which the public constructor loads once, so an instance must
 * be built before any of them is called. Several methods build on others: isIdeographic combines
 * isAlphaNum and isPunctuation, and isBaseChar combines isLetter and isDigit.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
namespace oracle.gss.util
{
	/// <summary>
	/// Each instance holds its own loaded property table. No static state is kept, and every public
	/// method is virtual.
	/// </summary>
	[Implements(new string[] {
		"java.io.Serializable"
	})]
	[global::System.Serializable]
	public class XmlValidate : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		// Mode value for SqlToXmlName that escapes invalid characters, a leading colon and a
		// leading "_x", and leaves inner colons as they are.
		public const short PARTIAL_ESCAPE = 0;

		// Mode value that also escapes inner colons and a leading "xml" in any letter case.
		public const short FULL_ESCAPE = 1;

		// Assigned by the public constructor and read by every getProperties and isCompatibility
		// call in the class.
		private global::oracle.gss.util.UnicodeProperty UnicodeProp;

		private const string UNICODEFILE = "/oracle/gss/util/data/unicodeprop.glb";

		[LineNumberTable(new byte[] {
			8, 136, 102, 246, 61
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XmlValidate()
		{
			// Every classification method except isChar, isExtender and isSpace reads UnicodeProp,
			// so the table must load here before any of them is used.
			global::oracle.sql.ConverterArchive converterArchive;
			converterArchive = new global::oracle.sql.ConverterArchive();
			// Any failure in readObj propagates out of the constructor. The cast throws if the
			// archive holds an object of another type.
			UnicodeProp = (global::oracle.gss.util.UnicodeProperty)converterArchive.readObj("/oracle/gss/util/data/unicodeprop.glb");
		}

		// Builds the result left to right. A chain of checks chooses how to handle the first
		// character, and the loop from start handles the rest with the looser isNameChar rule. For
		// example, in full mode "a:b" gives "a_x003A_b", while in partial mode it stays "a:b".
		[LineNumberTable(new byte[] {
			159, 56, 162, 102, 103, 98, 99, 130,
			137, 134, 31, 1, 229, 69, 152, 31,
			1, 229, 70, 104, 158, 127, 14, 226,
			60, 229, 73, 184, 132, 118, 45, 145,
			226, 60, 229, 71, 255, 4, 54, 226,
			76, 106, 61, 162, 223, 4, 136, 106,
			184, 135, 118, 48, 145, 230, 60, 229,
			71, 255, 4, 54, 229, 77, 170, 255,
			4, 61, 226, 69, 138, 31, 1, 226,
			70, 253, 37, 238, 94
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlToXmlName(string str, short s)
		{
			// Any value other than FULL_ESCAPE (1) behaves as PARTIAL_ESCAPE. Only full mode
			// escapes colons and a leading "xml".
			int mode;
			mode = s;
			string xmlName;
			xmlName = "";
			int length;
			length = global::java.lang.String.instancehelper_length(str);
			int start;
			start = 1;
			// An empty name is returned as is, with nothing escaped.
			if (length == 0)
			{
				return str;
			}
			int first;
			first = global::java.lang.String.instancehelper_charAt(str, 0);
			// A leading colon is escaped in both modes. Inner colons are escaped only in full
			// mode.
			if (first == 58)
			{
				xmlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(xmlName).toString()).append("_x003A_").toString();
			}
			else if (length >= 2 && global::java.lang.String.instancehelper_equals(global::java.lang.String.instancehelper_substring(str, 0, 2), "_x"))
			{
				xmlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(xmlName).toString()).append("_x005F_").toString();
			}
			else if (mode == 1 && length >= 3 && global::java.lang.String.instancehelper_equals(global::java.lang.String.instancehelper_toUpperCase(global::java.lang.String.instancehelper_substring(str, 0, 3), global::java.util.Locale.US), "XML"))
			{
				// "Xml1" becomes "_xFFFF_Xml1". The letters keep their original case, and
				// XmlToSqlName drops the FFFF marker. This check runs after the "_x" check, so a
				// name starting with "_x" never reaches it.
				xmlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(xmlName).toString()).append("_xFFFF_").append(global::java.lang.String.instancehelper_substring(str, 0, 3)).toString();
				// The three copied letters are skipped by the loop.
				start = 3;
			}
			else if (first >= 55296 && first < 56320)
			{
				// The range 55296..56319 is 0xD800..0xDBFF, the high surrogates. The following
				// unit is paired with it as the low half.
				if (length > 1)
				{
					// The & 0xFFFF keeps the low unit in the lower 16 bits. For example 0xD83D,
					// 0xDE00 becomes "_xD83DDE00_".
					xmlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(xmlName).toString()).append(hexEscape(first << 16 | global::java.lang.String.instancehelper_charAt(str, 1) & 0xFFFF)).toString();
					// Start moves to 2 so the loop does not handle the low unit a second time.
					start = 2;
				}
				else
				{
					// A lone high surrogate with nothing after it is escaped on its own as a
					// 4-digit code.
					xmlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(xmlName).toString()).append(hexEscape((char)first)).toString();
				}
			}
			else if (isFirstNameChar(first))
			{
				xmlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(xmlName).toString()).append((char)first).toString();
			}
			else
			{
				// A first character that cannot start a name is escaped but kept. For example "/a"
				// becomes "_x002F_a", since isFirstNameChar rejects '/'.
				xmlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(xmlName).toString()).append(hexEscape((char)first)).toString();
			}
			for (int i = start; i < length; i++)
			{
				int ch;
				ch = global::java.lang.String.instancehelper_charAt(str, i);
				// The same surrogate-pair rule applies inside the name. i++ consumes the low unit.
				if (ch >= 55296 && ch < 56320)
				{
					if (i + 1 < length)
					{
						xmlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(xmlName).toString()).append(hexEscape(ch << 16 | global::java.lang.String.instancehelper_charAt(str, i + 1) & 0xFFFF)).toString();
						i++;
					}
					else
					{
						xmlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(xmlName).toString()).append(hexEscape((char)ch)).toString();
					}
				}
				else if (!isNameChar(ch))
				{
					// For example, a '/' inside the name becomes "_x002F_".
					xmlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(xmlName).toString()).append(hexEscape((char)ch)).toString();
				}
				else if (ch == 58 && mode == 1)
				{
					// A colon passes isNameChar, so this branch is reached only for colons, and
					// only in full mode.
					xmlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(xmlName).toString()).append("_x003A_").toString();
				}
				else
				{
					xmlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(xmlName).toString()).append((char)ch).toString();
				}
			}
			return xmlName;
		}

		// Decodes "_xHHHH_" escapes back into characters and copies all other text as is. An
		// escape opened by "_x" but broken by any other character is copied back as written. For
		// example, "_x0031_a" yields "1a", and "_x00G" yields "_x00G" unchanged.
		[LineNumberTable(new byte[] {
			161, 66, 102, 103, 98, 162, 136, 106,
			166, 184, 253, 61, 197, 169, 162, 175,
			50, 163, 49, 131, 125, 253, 57, 229,
			72, 245, 69, 254, 45, 229, 91, 127,
			14, 226, 29, 226, 104, 219, 98, 102,
			230, 58, 226, 75, 253, 10, 238, 122
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string XmlToSqlName(string str)
		{
			string sqlName;
			sqlName = "";
			int length;
			length = global::java.lang.String.instancehelper_length(str);
			int inEscape;
			// This flag is 1 while inside an escape, and hex holds the digits collected since the
			// "_x".
			inEscape = 0;
			string hex;
			hex = null;
			int i;
			for (i = 0; i < length; i++)
			{
				int ch;
				ch = global::java.lang.String.instancehelper_charAt(str, i);
				// Only uppercase A-F and digits are collected, matching what hexEscape emits.
				// Lowercase hex ends the escape and is copied literally.
				if (inEscape != 0)
				{
					if ((ch >= 65 && ch <= 70) || (ch >= 48 && ch <= 57))
					{
						hex = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(hex).toString()).append((char)ch).toString();
						continue;
					}
					if (ch == 95)
					{
						inEscape = 0;
						int hexLength;
						// More than 4 digits came from a surrogate pair. The last 4 digits are the
						// low unit and the rest are the high unit, so "D83DDE00" yields 0xD83D
						// then 0xDE00.
						if ((hexLength = global::java.lang.String.instancehelper_length(hex)) > 4)
						{
							int high;
							// Each cast keeps only the low 16 bits of its parsed part.
							high = (ushort)global::java.lang.Integer.parseInt(global::java.lang.String.instancehelper_substring(hex, 0, hexLength - 4), 16);
							int low;
							low = (ushort)global::java.lang.Integer.parseInt(global::java.lang.String.instancehelper_substring(hex, hexLength - 4), 16);
							sqlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(sqlName).toString()).append((char)high).toString();
							sqlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(sqlName).toString()).append((char)low).toString();
						}
						else if (hexLength == 0)
						{
							// "_x_" with no digits is not an escape, so it is copied back
							// literally.
							sqlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(sqlName).toString()).append("_x_").toString();
						}
						else
						{
							int code;
							// FFFF marks the escaped "xml" prefix and yields no character.
							if ((code = global::java.lang.Integer.parseInt(hex, 16)) != 65535)
							{
								// One to four digits parse to at most 0xFFFF, so the cast to char
								// is exact. For example, "_x0020_" yields a space.
								sqlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(sqlName).toString()).append((char)code).toString();
							}
						}
					}
					else
					{
						// The character that ended the escape is neither a hex digit nor '_', so
						// it is copied too and cannot begin a new escape.
						sqlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(sqlName).toString()).append("_x").append(hex).append((char)ch)
							.toString();
						inEscape = 0;
					}
				}
				else if (ch == 95 && i + 1 < length && global::java.lang.String.instancehelper_charAt(str, i + 1) == 'x')
				{
					// Only a lowercase 'x' opens an escape, so "_X0020_" is copied literally. The
					// i++ skips the 'x'.
					inEscape = 1;
					hex = "";
					i++;
				}
				else
				{
					sqlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(sqlName).toString()).append((char)ch).toString();
				}
			}
			// An escape still open at the end of the input is restored as written. For example,
			// "a_x00" stays "a_x00".
			if (inEscape != 0)
			{
				sqlName = new global::java.lang.StringBuffer(new global::java.lang.StringBuilder().append(sqlName).toString()).append("_x").append(hex).toString();
			}
			return sqlName;
		}

		[LineNumberTable(new byte[] {
			159, 12, 130, 103, 191, 3, 127, 11,
			133, 127, 11, 130, 127, 11, 130, 127,
			11, 130
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string hexEscape(char i)
		{
			int code;
			code = i;
			string hex;
			// toHexString gives lowercase digits with no leading zeros. Each case uppercases them,
			// because XmlToSqlName collects only A-F and 0-9.
			hex = global::java.lang.Integer.toHexString(code);
			// Pads to 4 uppercase hex digits. For example ' ' (0x20) becomes "_x0020_". A char
			// never gives more than 4 digits.
			switch (global::java.lang.String.instancehelper_length(hex))
			{
			case 1:
				hex = new global::java.lang.StringBuilder().append("_x000").append(global::java.lang.String.instancehelper_toUpperCase(hex, global::java.util.Locale.US))
					.append("_")
					.toString();
				break;
			case 2:
				hex = new global::java.lang.StringBuilder().append("_x00").append(global::java.lang.String.instancehelper_toUpperCase(hex, global::java.util.Locale.US))
					.append("_")
					.toString();
				break;
			case 3:
				hex = new global::java.lang.StringBuilder().append("_x0").append(global::java.lang.String.instancehelper_toUpperCase(hex, global::java.util.Locale.US))
					.append("_")
					.toString();
				break;
			case 4:
				hex = new global::java.lang.StringBuilder().append("_x").append(global::java.lang.String.instancehelper_toUpperCase(hex, global::java.util.Locale.US))
					.append("_")
					.toString();
				break;
			}
			return hex;
		}

		// Receives the packed pair from SqlToXmlName. XmlToSqlName splits the digits back apart
		// four places from the end.
		[LineNumberTable(new byte[] {
			161, 174, 103, 191, 19, 127, 11, 133,
			127, 11, 130, 127, 11, 130, 127, 11,
			130
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string hexEscape(int i)
		{
			string hex;
			// The packed value is negative as an int, because the high surrogate sets the top bit.
			// toHexString prints it unsigned, so a pair always yields 8 digits.
			hex = global::java.lang.Integer.toHexString(i);
			// Lengths 1..4 pad to 4 digits and lengths 5..8 pad to 8 digits. Surrogate pairs start
			// at 0xD800 in the high half, so their value prints as 8 digits and needs no padding.
			switch (global::java.lang.String.instancehelper_length(hex))
			{
			case 1:
			case 5:
				hex = new global::java.lang.StringBuilder().append("_x000").append(global::java.lang.String.instancehelper_toUpperCase(hex, global::java.util.Locale.US))
					.append("_")
					.toString();
				break;
			case 2:
			case 6:
				hex = new global::java.lang.StringBuilder().append("_x00").append(global::java.lang.String.instancehelper_toUpperCase(hex, global::java.util.Locale.US))
					.append("_")
					.toString();
				break;
			case 3:
			case 7:
				hex = new global::java.lang.StringBuilder().append("_x0").append(global::java.lang.String.instancehelper_toUpperCase(hex, global::java.util.Locale.US))
					.append("_")
					.toString();
				break;
			case 4:
			case 8:
				hex = new global::java.lang.StringBuilder().append("_x").append(global::java.lang.String.instancehelper_toUpperCase(hex, global::java.util.Locale.US))
					.append("_")
					.toString();
				break;
			}
			return hex;
		}

		[LineNumberTable(new byte[]
		{
			160, 91, 45, 161, 105, 100, 100, 37, 228, 61
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isAlphaNum(int i)
		{
			int properties;
			// Property code 7 is what isDigit tests for. Codes 8 and 9 are also treated as
			// alphanumeric here.
			properties = UnicodeProp.getProperties(i, 0);
			int result;
			// isLetter makes its own lookup. The local property value covers only codes 7, 8 and
			// 9.
			if (!isLetter(i) && properties != 7 && properties != 8 && properties != 9)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// Delegates to the table's compatibility flag. isFirstNameChar, isNameChar and
		// isCombiningChar use this flag to reject characters.
		[LineNumberTable(514)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isCompatibility(int i)
		{
			return UnicodeProp.isCompatibility(i);
		}

		// Only property code 7 counts. Unlike isLetter, there is no ASCII shortcut, so even
		// '0'..'9' depend on the table.
		[LineNumberTable(new byte[] {
			83, 110
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isDigit(int i)
		{
			int properties;
			properties = UnicodeProp.getProperties(i, 0);
			return properties == 7;
		}

		// ASCII letters, '_' and ':' are accepted without a table lookup, and any other character
		// goes by its property code. SqlToXmlName applies this test only to the first character.
		[LineNumberTable(new byte[] {
			160, 174, 106, 98, 106, 98, 106, 98,
			101, 98, 110, 255, 9, 71, 110, 48,
			165, 112, 60
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isFirstNameChar(int i)
		{
			int isNameStart;
			if (97 <= i && i <= 122)
			{
				isNameStart = 1;
			}
			else if (65 <= i && i <= 90)
			{
				isNameStart = 1;
			}
			else if (i == 95 || i == 58)
			{
				isNameStart = 1;
			}
			else
			{
				// '/' is rejected before the property lookup, whatever its table entry says.
				if (i == 47)
				{
					return false;
				}
				int properties;
				properties = UnicodeProp.getProperties(i, 0);
				switch (properties)
				{
				case 1:
				case 2:
				case 3:
				case 8:
				case 19:
					// The property codes are accepted unless the table flags the character as
					// compatibility, or it lies in 8413..8416 (U+20DD..U+20E0).
					isNameStart = ((!UnicodeProp.isCompatibility(i) && (i < 8413 || i > 8416)) ? 1 : 0);
					break;
				default:
					// These code points are accepted even though their property codes are not in
					// the list above.
					isNameStart = (((699 <= i && i <= 705) || i == 1369 || i == 1765 || i == 1766) ? 1 : 0);
					break;
				}
			}
			return isNameStart != 0;
		}

		// ASCII letters are accepted without a table lookup. Other code points pass with property
		// code 1, 2, 3, 8 or 19. That is the set isFirstNameChar uses, but here with no
		// compatibility or U+20DD..U+20E0 exclusion.
		[LineNumberTable(new byte[] {
			62, 106, 98, 106, 98, 110, 104, 105,
			36, 36
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isLetter(int i)
		{
			if (97 <= i && i <= 122)
			{
				return true;
			}
			if (65 <= i && i <= 90)
			{
				return true;
			}
			int properties;
			properties = UnicodeProp.getProperties(i, 0);
			int result;
			if (properties != 2 && properties != 1 && properties != 19 && properties != 3 && properties != 8)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// Looser than isFirstNameChar and used by SqlToXmlName for every character after the
		// first.
		[LineNumberTable(new byte[] {
			160, 134, 106, 98, 106, 98, 116, 98,
			101, 98, 110, 255, 55, 76, 110, 48,
			165, 112, 60
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isNameChar(int i)
		{
			int isName;
			if (97 <= i && i <= 122)
			{
				isName = 1;
			}
			else if (65 <= i && i <= 90)
			{
				isName = 1;
			}
			else if (i == 95 || i == 46 || i == 58 || i == 45)
			{
				// The values 46 '.' and 45 '-' are accepted here but are not shortcuts in
				// isFirstNameChar, so at the start of a name they depend on the table.
				isName = 1;
			}
			else
			{
				// As in isFirstNameChar, '/' is rejected before any table lookup.
				if (i == 47)
				{
					return false;
				}
				int properties;
				properties = UnicodeProp.getProperties(i, 0);
				// This is the first-char set plus codes 4..7 and 18. The compatibility and
				// 8413..8416 exclusions still apply.
				switch (properties)
				{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 18:
				case 19:
					isName = ((!UnicodeProp.isCompatibility(i) && (i < 8413 || i > 8416)) ? 1 : 0);
					break;
				default:
					isName = (((699 <= i && i <= 705) || i == 1369 || i == 1765 || i == 1766) ? 1 : 0);
					break;
				}
			}
			return isName != 0;
		}

		// True for property codes 20, 21, 22, 23 and 26. There is no ASCII shortcut, so the result
		// depends on the table alone.
		[LineNumberTable(new byte[] {
			160, 112, 45, 161, 101, 101, 101, 101,
			37, 228, 60
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isPunctuation(int i)
		{
			int properties;
			properties = UnicodeProp.getProperties(i, 0);
			int result;
			if (properties != 20 && properties != 21 && properties != 22 && properties != 23 && properties != 26)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// True when isLetter or isDigit accepts the character, or when its code is 4, 5 or 6.
		// Those are the codes isCombiningChar accepts, but here without its compatibility
		// exclusion.
		[LineNumberTable(new byte[] {
			120, 45, 161, 114, 100, 100, 36, 228,
			61
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isBaseChar(int i)
		{
			int properties;
			properties = UnicodeProp.getProperties(i, 0);
			int result;
			if (!isLetter(i) && !isDigit(i) && properties != 4 && properties != 6 && properties != 5)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// Uses range checks alone, without UnicodeProp, and takes full code points. For example,
		// 0x1F600 passes through the last range.
		public virtual bool isChar(int i)
		{
			int result;
			// Allowed are tab, LF, CR, 0x20..0xD7FF, 0xE000..0xFFFD and 0x10000..0x10FFFF.
			// Surrogate code units and 0xFFFE/0xFFFF are outside every range.
			if ((i < 32 || i > 55295) && (i < 57344 || i > 65533) && i != 9 && i != 10 && i != 13 && (i < 65536 || i > 1114111))
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// True only for property codes 4, 5 and 6 on characters the table does not flag as
		// compatibility.
		[LineNumberTable(new byte[] {
			99, 45, 161, 105, 100, 100, 228, 61,
			36
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isCombiningChar(int i)
		{
			int properties;
			properties = UnicodeProp.getProperties(i, 0);
			int combining;
			// Compatibility characters are never combining characters, even with property code 4,
			// 5 or 6.
			if (!isCompatibility(i))
			{
				switch (properties)
				{
				case 4:
				case 5:
				case 6:
					combining = 1;
					break;
				default:
					combining = 0;
					break;
				}
			}
			else
			{
				combining = 0;
			}
			return combining != 0;
		}

		// Decides from fixed code points alone, with no table lookup.
		public virtual bool isExtender(int i)
		{
			int result;
			// 183 (U+00B7) is handled separately. All other extenders are listed in the inner
			// switch, and anything else returns false.
			switch (i)
			{
			default:
				switch (i)
				{
				case 12293:
				case 12337:
				case 12338:
				case 12339:
				case 12340:
				case 12341:
				case 12445:
				case 12446:
				case 12540:
				case 12541:
				case 12542:
				case 6211:
				case 750:
				case 720:
				case 721:
				case 903:
				case 1600:
				case 3654:
				case 3782:
					result = 1;
					break;
				default:
					result = 0;
					break;
				}
				break;
			case 183:
				result = 1;
				break;
			}
			return result != 0;
		}

		// True for anything isAlphaNum or isPunctuation accepts, so ASCII letters such as 'a' also
		// return true through isLetter.
		[LineNumberTable(190)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isIdeographic(int i)
		{
			int result;
			if (!isAlphaNum(i) && !isPunctuation(i))
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// Only space, tab, CR and LF count. Any other Unicode space character returns false.
		public virtual bool isSpace(int i)
		{
			int result;
			if (i != 32 && i != 9 && i != 13 && i != 10)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result != 0;
		}

		// Writes the object's fields through the IKVM serialization helper, in the way used for
		// Java Serializable objects.
		[global::System.Security.SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		// The explicit interface member forwards to the protected virtual method, so a subclass
		// override takes effect.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData(info, context);
		}

		[HideFromJava]
		protected XmlValidate(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// This path restores fields from the serialized data and does not reload the table
			// through ConverterArchive.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
