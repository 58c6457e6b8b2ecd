/*
 * Builds Unicode lookup tables for Oracle character-set converter objects from pairs of (Oracle
 * code, UCS code). Each setter receives pairs through set, either from an existing converter's
 * extractCodepoints in its constructor or from later calls. finish must then be called to write
 * the finished tables into the converter object held in m_charConv. The single-byte setter fills a
 * 256-entry array directly, while the one-to-two-byte setter buffers pairs and packs them into a
 * two-level table in finish. Both also record UCS values reached from more than one Oracle code as
 * rows of extraUnicodeToOracleMapping.
 */
using System;
using System.Collections;
namespace oracle.gss.util.CharConvBuilder
{
	
	
	using CharacterConverter = oracle.sql.converter.CharacterConverter;
	using CharacterConverter12Byte = oracle.sql.converter.CharacterConverter12Byte;
	using CharacterConverter1Byte = oracle.sql.converter.CharacterConverter1Byte;
	using CharacterConverterSJIS = oracle.sql.converter.CharacterConverterSJIS;
	public abstract class MappingSetter:System.Object
	{
		internal const int LINELENGTH = 80;
		
		internal const int ORACHARMASK = 255;
		
		internal const int UCSCHARWIDTH = 16;
		
		internal const int ORACHARWIDTH = 16;
		
		internal const int BYTEWIDTH = 8;
		
		internal const int HIBYTEMASK = 65280;
		
		internal const int LOWBYTEMASK = 255;
		
		/// <summary>
		/// Marks an unmapped slot in the tables built here; a stored UCS value equal to it is
		/// skipped when tables are built.
		/// </summary>
		internal const int INVALID_ORA_CHAR = - 1;
		
		internal int m_charConvID;
		/// <summary>
		/// Runs after all set calls; the base version does nothing, and subclasses build or finish
		/// their tables here.
		/// </summary>
		virtual internal void  finish()
		{
		}
		internal virtual void  printErrorMsg(System.String msg)
		{
			System.Console.Error.WriteLine(msg);
		}
		/// <summary>
		/// Records one mapping; returns false and prints an error when the Oracle code is out of
		/// range for the subclass.
		/// </summary>
		internal abstract bool  set(int oraChar, int ucsChar);
		internal MappingSetter(int _charConvID)
		{
			m_charConvID = _charConvID;
		}
		/// <summary>
		/// Pads to "0x" plus four hex digits: for 0x41 hex is "41", and "0x0000".Substring(0, 4) is
		/// "0x00", giving "0x0041". Five or more digits make the Substring length negative, so
		/// Substring throws.
		/// </summary>
		internal static System.String intToHex(int i)
		{
			System.String hex = System.Convert.ToString(i, 16);
			return ("0x0000".Substring(0, (6) - (hex.Length))) + hex;
		}
		/// <summary>
		/// Same padding to eight digits; a negative input converts as its 32-bit two's complement,
		/// which already has eight digits.
		/// </summary>
		internal static System.String intToHex8(int i)
		{
			System.String hex = System.Convert.ToString(i, 16);
			return ("0x00000000".Substring(0, (10) - (hex.Length))) + hex;
		}
	}
	public class MultiByte12MapSetter:MappingSetter
	{
		
		internal const int ENTRYWIDTH = 18;
		internal const int MAXCHARVALUE = 65535;
		internal int m_ucsReplacement;
		
		/// <summary>
		/// Buffered pairs as int[2] {Oracle code, UCS code}, in the order set received them.
		/// </summary>
		internal java.util.Vector mapStore;
		
		internal CharacterConverter12Byte m_charConv;
		
		internal MultiByte12MapSetter(CharacterConverter converter, CharacterConverter12Byte charConv, int charConvID, int ucsRepChar):base(charConvID)
		{
			m_ucsReplacement = ucsRepChar;
			mapStore = new java.util.Vector();
			m_charConv = charConv;
			if (converter != null)
			{
				java.util.Vector codepoints = new java.util.Vector(MAXCHARVALUE, 28671);
				converter.extractCodepoints(codepoints);
				// Each extracted pair goes through set, so the same range check and UTF-16
				// conversion apply as for later calls.
				for (int i = 0; i < codepoints.size(); i++)
				{
					int[] codepoint = (int[]) codepoints.elementAt(i);
					set(codepoint[0], codepoint[1]);
				}
			}
		}
		
		/// <summary>
		/// Level 1 has one entry per high byte giving an offset into level 2, and a UCS value is
		/// found at level2[level1[high] + low]. Rows for different high bytes overlap where one
		/// row's unused tail meets the next row's unused head, which keeps level 2 small.
		/// </summary>
		internal virtual void  buildMapping()
		{
			int byteWidth = 8;
			int byteWidth2 = 8;
			
			int lowByteMask = (1 << byteWidth) - 1;
			int lowByteMask2 = (1 << byteWidth2) - 1;
			int indexSize = 1 << byteWidth;
			
			
			char[] indexTable = new char[indexSize];
			
			char[][] minMax = RectangularArrays.ReturnRectangularCharArray(indexSize, 2);
			
			
			// 65535 means no code has this high byte; min starts at 255 and max at 0, so the first
			// value seen replaces both.
			for (int j = 0; j < indexSize; j++)
			{
				indexTable[j] = (char) MAXCHARVALUE;
				
				minMax[j][0] = (char) lowByteMask2;
				minMax[j][1] = (char) 0;
			}
			
			
			int size = mapStore.size();
			
			java.util.Hashtable ucsToOracle = new java.util.Hashtable();
			java.util.Hashtable duplicateMap = new java.util.Hashtable();
			
			for (int i = 0; i < size; i++)
			{
				int[] codepoint = (int[]) mapStore.elementAt(i);
				int ucs = codepoint[1];
				
				if (ucs != INVALID_ORA_CHAR)
				{
					int oracle = codepoint[0];
					
					// The first Oracle code seen for a UCS value is kept; any later code adds the
					// UCS to duplicateMap with that first code as value, so a UCS mapped three
					// times still gives one entry.
					if (ucsToOracle.get(new java.lang.Integer(ucs)) == null)
					{
						ucsToOracle.put(new java.lang.Integer(ucs), new java.lang.Integer(oracle));
					}
					else
					{
						duplicateMap.put(new java.lang.Integer(ucs), ucsToOracle.get(new java.lang.Integer(ucs)));
					}
					
					
					int index = (oracle >> byteWidth) & lowByteMask;
					
					// Only marks the high byte as used; the next loop replaces it with the real
					// offset.
					indexTable[index] = (char) (byte) (1);
					
					int value_Renamed = (oracle & lowByteMask2);
					
					
					if (value_Renamed < minMax[index][0])
					{
						minMax[index][0] = (char) value_Renamed;
					}
					if (value_Renamed > minMax[index][1])
					{
						minMax[index][1] = (char) value_Renamed;
					}
				}
			}
			
			
			// start is the next free level-2 slot and gap the unused slots at the end of the
			// previous row; because gap starts at 0, the first used row begins at 256.
			int low = lowByteMask2 + 1;
			int start = low;
			int gap = 0;
			
			for (int index = 0; index < indexSize; index++)
			{
				if (indexTable[index] != MAXCHARVALUE)
				{
					int low2 = minMax[index][0];
					// A row slides back by its own unused head, but never further than the
					// previous row's unused tail. Example: row 0x81 holding low bytes 0x40..0xFC
					// gets offset 256, then start is 512 and gap is 256-252-1=3. Row 0x82 with min
					// 0x40 then gets 512-min(3,64)=509, so its first slot, 509+64=573, lies past
					// row 0x81's last slot, 508.
					indexTable[index] = (char) (start - (gap >= low2?low2:gap));
					start = indexTable[index] + low;
					
					gap = low - minMax[index][1] - 1;
				}
			}
			
			// start is now one past the last row's end, so every computed position fits; slots no
			// code reaches stay INVALID_ORA_CHAR.
			int[] interTable = new int[start];
			
			
			
			for (int j = 0; j < start; j++)
			{
				interTable[j] = INVALID_ORA_CHAR;
			}
			
			
			size = mapStore.size();
			
			for (int i = 0; i < size; i++)
			{
				int[] codepoint = (int[]) mapStore.elementAt(i);
				int ucs = codepoint[1];
				
				if (ucs != INVALID_ORA_CHAR)
				{
					int oracle = codepoint[0];
					
					int index = (oracle >> byteWidth) & lowByteMask;
					
					int value_Renamed = oracle & lowByteMask2;
					
					int position = indexTable[index] + value_Renamed;
					
					// If the same Oracle code appears twice, the later pair overwrites this slot.
					interTable[position] = ucs;
				}
			}
			
			
			// Level 2 is written before level 1, and all go to m_charConv. SJISMapSetter
			// overrides the writers to target its own converter.
			setArray2(interTable);
			setArray(indexTable);
			setDuplicateMapping(duplicateMap);
		}
		
		/// <summary>
		/// Rejects codes above 65535. The UCS value is masked to an unsigned 32-bit value before
		/// convertUTF32toUTF16, and the result is stored with the Oracle code for finish.
		/// </summary>
		internal override bool set(int oraChar, int ucsChar)
		{
			if (oraChar > MAXCHARVALUE)
			{
				printErrorMsg("***** Error: source code point " + intToHex8(oraChar) + " is too big for 1-2 byte converter");
				return false;
			}
			
			ucsChar = (int) oracle.sql.CharacterSet.convertUTF32toUTF16(ucsChar & 0xFFFFFFFFL);
			
			int[] codepoint = new int[2];
			codepoint[0] = oraChar;
			codepoint[1] = ucsChar;
			
			mapStore.addElement(codepoint);
			
			return true;
		}
		
		internal virtual void  setArray(char[] array)
		{
			int size = array.Length;
			
			
			m_charConv.m_ucsCharLevel1 = new char[size];
			for (int i = 0; i < size; i++)
			{
				m_charConv.m_ucsCharLevel1[i] = array[i];
			}
		}
		
		internal virtual void  setArray2(int[] array)
		{
			int size = array.Length;
			
			
			m_charConv.m_ucsCharLevel2 = new int[size];
			for (int i = 0; i < size; i++)
			{
				m_charConv.m_ucsCharLevel2[i] = array[i];
			}
		}
		internal virtual void  setDuplicateMapping(java.util.Hashtable duplicateMap)
		{
			
			// Hashtable key order is not defined, so rows come out in no particular order; each
			// row is {UCS, first Oracle code}.
			java.util.Enumeration enumeration = duplicateMap.keys();
			
			m_charConv.extraUnicodeToOracleMapping = RectangularArrays.ReturnRectangularIntArray(duplicateMap.size(), 2);
			
			int i = 0;
			while (enumeration.hasMoreElements())
			{
				System.Object key = enumeration.nextElement();
				m_charConv.extraUnicodeToOracleMapping[i][0] = ((java.lang.Integer) key).intValue();
				m_charConv.extraUnicodeToOracleMapping[i++][1] = ((java.lang.Integer) duplicateMap.get(key)).intValue();
			}
		}
		
		
		/// <summary>
		/// Creates only mapStore and leaves m_charConv unset; no existing converter's pairs are
		/// copied, so callers add pairs with set.
		/// </summary>
		internal MultiByte12MapSetter(int charConvID, int ucsRepChar, int notused):base(charConvID)
		{
			mapStore = new java.util.Vector();
		}
		/// <summary>
		/// The converter holds the tables only after this call.
		/// </summary>
		internal override void finish()
		{
			buildMapping();
		}
	}
	/// <summary>
	/// Buffers and packs pairs in the same way, but writes the finished tables into a
	/// CharacterConverterSJIS.
	/// </summary>
	public class SJISMapSetter:MultiByte12MapSetter
	{
		
		/// <summary>
		/// Hides the inherited m_charConv, which the constructor below leaves unset; the three
		/// writer overrides make buildMapping's output reach this object instead.
		/// </summary>
		internal CharacterConverterSJIS m_charConv;
		
		internal SJISMapSetter(CharacterConverterSJIS sjisCharConv, int charConvID, int ucsRepChar, int notused):base(charConvID, ucsRepChar, notused)
		{
			
			m_charConv = sjisCharConv;
		}
		internal override void  setArray(char[] array)
		{
			int size = array.Length;
			
			
			m_charConv.m_ucsCharLevel1 = new char[size];
			for (int i = 0; i < size; i++)
			{
				m_charConv.m_ucsCharLevel1[i] = array[i];
			}
		}
		internal override void  setArray2(int[] array)
		{
			int size = array.Length;
			
			
			m_charConv.m_ucsCharLevel2 = new int[size];
			for (int i = 0; i < size; i++)
			{
				m_charConv.m_ucsCharLevel2[i] = array[i];
			}
		}
		internal override void  setDuplicateMapping(java.util.Hashtable duplicateMap)
		{
			java.util.Enumeration enumeration = duplicateMap.keys();
			
			m_charConv.extraUnicodeToOracleMapping = RectangularArrays.ReturnRectangularIntArray(duplicateMap.size(), 2);
			
			int i = 0;
			while (enumeration.hasMoreElements())
			{
				System.Object key = enumeration.nextElement();
				m_charConv.extraUnicodeToOracleMapping[i][0] = ((java.lang.Integer) key).intValue();
				m_charConv.extraUnicodeToOracleMapping[i++][1] = ((java.lang.Integer) duplicateMap.get(key)).intValue();
			}
		}
	}
	/// <summary>
	/// Fills a 256-entry array indexed by Oracle byte directly in set, so finish only has to find
	/// duplicates.
	/// </summary>
	public class SingleByteMapSetter:MappingSetter
	{
		
		internal CharacterConverter1Byte m_charConv;
		
		
		internal SingleByteMapSetter(CharacterConverter converter, CharacterConverter1Byte charConv, int charConvID):base(charConvID)
		{
			
			m_charConv = null;
			m_charConv = charConv;
			
			// Every byte starts unmapped, so bytes never passed to set keep INVALID_ORA_CHAR.
			m_charConv.m_ucsChar = new int[256];
			for (int i = 0; i < 256; i++)
			{
				m_charConv.m_ucsChar[i] = INVALID_ORA_CHAR;
			}
			
			if (converter != null)
			{
				java.util.Vector codepoints = new java.util.Vector(65535, 28671);
				converter.extractCodepoints(codepoints);
				for (int i = 0; i < codepoints.size(); i++)
				{
					int[] codepoint = (int[]) codepoints.elementAt(i);
					set(codepoint[0],
						codepoint[1]);
				}
			}
		}
		
		internal override bool set(int oraChar, int ucsChar)
		{
			// Codes 256 and above don't fit the array; a later set for the same byte overwrites
			// the earlier UCS.
			if (oraChar >= 256)
			{
				printErrorMsg("***** Error: source code point " + intToHex8(oraChar) + " is too big for 1 byte converter");
				return false;
			}
			
			ucsChar = (int) oracle.sql.CharacterSet.convertUTF32toUTF16(ucsChar & 0xFFFFFFFFL);
			
			m_charConv.m_ucsChar[oraChar] = ucsChar;
			
			return true;
		}
		
		internal virtual void  setDuplicateMapping(java.util.Hashtable duplicateMap)
		{
			
			java.util.Enumeration enumeration = duplicateMap.keys();
			
			m_charConv.extraUnicodeToOracleMapping = RectangularArrays.ReturnRectangularIntArray(duplicateMap.size(), 2);
			
			int i = 0;
			while (enumeration.hasMoreElements())
			{
				System.Object key = enumeration.nextElement();
				m_charConv.extraUnicodeToOracleMapping[i][0] = ((java.lang.Integer) key).intValue();
				m_charConv.extraUnicodeToOracleMapping[i++][1] = ((java.lang.Integer) duplicateMap.get(key)).intValue();
			}
		}
		/// <summary>
		/// Scanning bytes upward makes each duplicateMap value the smallest Oracle byte mapped to
		/// that UCS.
		/// </summary>
		internal override void finish()
		{
			java.util.Hashtable ucsToOracle = new java.util.Hashtable();
			java.util.Hashtable duplicateMap = new java.util.Hashtable();
			
			for (int oracle = 0; oracle <= 255; oracle++)
			{
				int ucs = m_charConv.m_ucsChar[oracle];
				
				if (ucs != INVALID_ORA_CHAR)
				{
					if (ucsToOracle.get(new java.lang.Integer(ucs)) == null)
					{
						ucsToOracle.put(new java.lang.Integer(ucs), new java.lang.Integer(oracle));
					}
					else
					{
						duplicateMap.put(new java.lang.Integer(ucs), ucsToOracle.get(new java.lang.Integer(ucs)));
					}
				}
			}
			
			setDuplicateMapping(duplicateMap);
		}
	}
	/// <summary>
	/// Builds jagged arrays of size1 rows, each of length size2 with all elements zero, used here
	/// as two-dimensional tables.
	/// </summary>
	class RectangularArrays
	{
		internal static char[][] ReturnRectangularCharArray(int size1, int size2)
		{
			char[][] array = new char[size1][];
			for (int i = 0; i < size1; i++)
			{
				array[i] = new char[size2];
			}
			
			return array;
		}
		internal static int[][] ReturnRectangularIntArray(int size1, int size2)
		{
			int[][] array = new int[size1][];
			for (int i = 0; i < size1; i++)
			{
				array[i] = new int[size2];
			}
			
			return array;
		}
	}
}
