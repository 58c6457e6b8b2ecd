/*
 * Looks up two numeric ids in a sorted static table of per-id width entries and turns their widths
 * into a whole-number expansion ratio through getRatio. Each table entry keeps its width in the
 * low eight bits and a flag in the higher bits, and getRatio reads both. The class also lazily
 * creates one shared XmlValidate instance and forwards SQL-to-XML and XML-to-SQL name conversions
 * to it. The table is fixed at type load, and getRatio reads it without changing it.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace oracle.gss.util
{
	public class NLSCharacter : java.lang.Object
	{
		/// <summary>
		/// Static initializer hook with an empty body; all static state comes from the field
		/// initializers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void __clinit()
		{
		}
		
		/// <summary>
		/// Finds both ids by binary search on the first column, then divides widths. It returns 1
		/// when the ids are equal, 0 when either id is missing, and otherwise the source width, or
		/// that width divided by the target width and rounded up.
		/// </summary>
		public static int getRatio(int i1, int i2)
		{
			// Index of i1's entry; it stays -1 if the search finds no match.
			int i3 = -1;
			int low = 0;
			int high = NLSCharacter.m_maxCharWidth.Length - 1;
			// Equal ids return 1 before any lookup, so an equal pair that is not in the table
			// still gets 1, not 0.
			if (i2 == i1)
			{
				return 1;
			}
			int mid;
			// Binary search on column 0, which is only correct while the table rows stay in
			// ascending order of their first value.
			while (low <= high)
			{
				mid = (low + high) / 2;
				if (i1 < NLSCharacter.m_maxCharWidth[mid][0])
				{
					high = mid - 1;
				}
				else if (i1 > NLSCharacter.m_maxCharWidth[mid][0])
				{
					low = mid + 1;
				}
				else
				{
					i3 = mid;
					break;
				}
			}
			// A source id that is not in the table gives 0, the same value as ST_BADCODESET.
			if (i3 < 0)
			{
				return 0;
			}
			int targetIndex = -1;
			low = 0;
			high = NLSCharacter.m_maxCharWidth.Length - 1;
			// The same binary search, run for the target id i2.
			while (low <= high)
			{
				mid = (low + high) / 2;
				if (i2 < NLSCharacter.m_maxCharWidth[mid][0])
				{
					high = mid - 1;
				}
				else if (i2 > NLSCharacter.m_maxCharWidth[mid][0])
				{
					low = mid + 1;
				}
				else
				{
					targetIndex = mid;
					break;
				}
			}
			if (targetIndex < 0)
			{
				return 0;
			}
			// The low byte holds the width; for example, 258 gives 258 & 255 = 2.
			int sourceWidth = NLSCharacter.m_maxCharWidth[i3][1] & 255;
			// A source width of 1 always gives a ratio of 1, whatever the target is.
			if (sourceWidth == 1)
			{
				return 1;
			}
			// Any bit above the low byte counts as the flag here. With no flag set, as in a plain
			// entry such as 3, the ratio is just the source width: source 854 (width 4) to target
			// 830 (3) returns 4.
			if (NLSCharacter.m_maxCharWidth[targetIndex][1] >> 8 == 0)
			{
				return sourceWidth;
			}
			// The target has the flag set, so its low byte becomes the divisor. A width of 0 here
			// would divide by zero, and no row in the table has one.
			int targetWidth = NLSCharacter.m_maxCharWidth[targetIndex][1] & 255;
			int dividend = sourceWidth;
			int divisor = targetWidth;
			int quotient;
			if (targetWidth == -1)
			{
				quotient = -dividend;
			}
			else
			{
				quotient = dividend / divisor;
			}
			// Truncated quotient, which the remainder check below rounds up.
			int i4 = quotient;
			int remainderDividend = sourceWidth;
			int remainderDivisor = targetWidth;
			int remainder;
			if (targetWidth == -1)
			{
				remainder = 0;
			}
			else
			{
				remainder = remainderDividend % remainderDivisor;
			}
			// Rounds up on any remainder. For source 830 (width 3) and target 1001 (258, width 2):
			// 3 / 2 = 1, remainder 1, result 2. For source 854 (4) and target 799 (258, width 2):
			// 4 / 2 = 2, remainder 0, result 2.
			if (remainder != 0)
			{
				i4++;
			}
			return i4;
		}
		
		/// <summary>
		/// Bit shift that separates the width byte from the flag bits; getRatio uses the literal 8
		/// rather than this constant.
		/// </summary>
		internal const short WIDTH_SIZE = 8;
		
		/// <summary>
		/// Mask for the width byte; getRatio uses the literal 255.
		/// </summary>
		internal const short WIDTH_MASK = 255;
		
		/// <summary>
		/// Flag bit value; rows written as 258 or 260 are this flag plus a width of 2 or 4.
		/// </summary>
		internal const short FLAG_FIXEDWIDTH = 256;
		
		/// <summary>
		/// Same value that getRatio returns when an id is not in the table.
		/// </summary>
		public const int ST_BADCODESET = 0;
		
		/// <summary>
		/// Shared instance, created on the first call to one of the name-conversion methods and
		/// reused afterwards.
		/// </summary>
		public static XmlValidate xmlValidate = null;
		
		/// <summary>
		/// Rows are {id, packed value} pairs sorted ascending by id, which the binary searches in
		/// getRatio need. A new row must be placed in order, and its id must not repeat another
		/// row's id, or a search may stop at the wrong entry.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static short[][] m_maxCharWidth = new short[][]
		{
			new short[] { 1, 1 },
			new short[] { 2, 1 },
			new short[] { 3, 1 },
			new short[] { 4, 1 },
			new short[] { 5, 1 },
			new short[] { 6, 1 },
			new short[] { 7, 1 },
			new short[] { 8, 1 },
			new short[] { 9, 1 },
			new short[] { 10, 1 },
			new short[] { 11, 1 },
			new short[] { 12, 1 },
			new short[] { 13, 1 },
			new short[] { 14, 1 },
			new short[] { 15, 1 },
			new short[] { 16, 1 },
			new short[] { 17, 1 },
			new short[] { 18, 1 },
			new short[] { 19, 1 },
			new short[] { 20, 1 },
			new short[] { 21, 1 },
			new short[] { 22, 1 },
			new short[] { 23, 1 },
			new short[] { 25, 1 },
			new short[] { 27, 1 },
			new short[] { 28, 1 },
			new short[] { 31, 1 },
			new short[] { 32, 1 },
			new short[] { 33, 1 },
			new short[] { 34, 1 },
			new short[] { 35, 1 },
			new short[] { 36, 1 },
			new short[] { 37, 1 },
			new short[] { 38, 1 },
			new short[] { 39, 1 },
			new short[] { 40, 1 },
			new short[] { 41, 1 },
			new short[] { 42, 1 },
			new short[] { 43, 1 },
			new short[] { 44, 1 },
			new short[] { 45, 1 },
			new short[] { 46, 1 },
			new short[] { 47, 1 },
			new short[] { 48, 1 },
			new short[] { 49, 1 },
			new short[] { 50, 1 },
			new short[] { 51, 1 },
			new short[] { 61, 1 },
			new short[] { 70, 1 },
			new short[] { 72, 1 },
			new short[] { 81, 1 },
			new short[] { 82, 1 },
			new short[] { 90, 1 },
			new short[] { 91, 1 },
			new short[] { 92, 1 },
			new short[] { 93, 1 },
			new short[] { 94, 1 },
			new short[] { 95, 1 },
			new short[] { 96, 1 },
			new short[] { 97, 1 },
			new short[] { 98, 1 },
			new short[] { 99, 1 },
			new short[] { 100, 1 },
			new short[] { 101, 1 },
			new short[] { 110, 1 },
			new short[] { 113, 1 },
			new short[] { 114, 1 },
			new short[] { 140, 1 },
			new short[] { 150, 1 },
			new short[] { 152, 1 },
			new short[] { 153, 1 },
			new short[] { 154, 1 },
			new short[] { 155, 1 },
			new short[] { 156, 1 },
			new short[] { 158, 1 },
			new short[] { 159, 1 },
			new short[] { 160, 1 },
			new short[] { 161, 1 },
			new short[] { 162, 1 },
			new short[] { 163, 1 },
			new short[] { 164, 1 },
			new short[] { 165, 1 },
			new short[] { 166, 1 },
			new short[] { 167, 1 },
			new short[] { 170, 1 },
			new short[] { 171, 1 },
			new short[] { 172, 1 },
			new short[] { 173, 1 },
			new short[] { 174, 1 },
			new short[] { 175, 1 },
			new short[] { 176, 1 },
			new short[] { 177, 1 },
			new short[] { 178, 1 },
			new short[] { 179, 1 },
			new short[] { 180, 1 },
			new short[] { 181, 1 },
			new short[] { 182, 1 },
			new short[] { 183, 1 },
			new short[] { 184, 1 },
			new short[] { 185, 1 },
			new short[] { 186, 1 },
			new short[] { 187, 1 },
			new short[] { 188, 1 },
			new short[] { 189, 1 },
			new short[] { 190, 1 },
			new short[] { 191, 1 },
			new short[] { 192, 1 },
			new short[] { 193, 1 },
			new short[] { 194, 1 },
			new short[] { 195, 1 },
			new short[] { 196, 1 },
			new short[] { 197, 1 },
			new short[] { 198, 1 },
			new short[] { 199, 1 },
			new short[] { 200, 1 },
			new short[] { 201, 1 },
			new short[] { 202, 1 },
			new short[] { 203, 1 },
			new short[] { 204, 1 },
			new short[] { 205, 1 },
			new short[] { 206, 1 },
			new short[] { 207, 1 },
			new short[] { 208, 1 },
			new short[] { 210, 1 },
			new short[] { 211, 1 },
			new short[] { 221, 1 },
			new short[] { 222, 1 },
			new short[] { 223, 1 },
			new short[] { 224, 1 },
			new short[] { 225, 1 },
			new short[] { 226, 1 },
			new short[] { 230, 1 },
			new short[] { 231, 1 },
			new short[] { 232, 1 },
			new short[] { 233, 1 },
			new short[] { 235, 1 },
			new short[] { 239, 1 },
			new short[] { 241, 1 },
			new short[] { 251, 1 },
			new short[] { 261, 1 },
			new short[] { 262, 1 },
			new short[] { 263, 1 },
			new short[] { 264, 1 },
			new short[] { 265, 1 },
			new short[] { 266, 1 },
			new short[] { 267, 1 },
			new short[] { 277, 1 },
			new short[] { 278, 1 },
			new short[] { 279, 1 },
			new short[] { 301, 1 },
			new short[] { 311, 1 },
			new short[] { 312, 1 },
			new short[] { 314, 1 },
			new short[] { 315, 1 },
			new short[] { 316, 1 },
			new short[] { 317, 1 },
			new short[] { 319, 1 },
			new short[] { 320, 1 },
			new short[] { 322, 1 },
			new short[] { 323, 1 },
			new short[] { 324, 1 },
			new short[] { 351, 1 },
			new short[] { 352, 1 },
			new short[] { 353, 1 },
			new short[] { 354, 1 },
			new short[] { 368, 1 },
			new short[] { 380, 1 },
			new short[] { 381, 1 },
			new short[] { 382, 1 },
			new short[] { 383, 1 },
			new short[] { 384, 1 },
			new short[] { 385, 1 },
			new short[] { 386, 1 },
			new short[] { 390, 1 },
			new short[] { 401, 1 },
			new short[] { 500, 1 },
			new short[] { 504, 1 },
			new short[] { 505, 1 },
			new short[] { 506, 1 },
			new short[] { 507, 1 },
			new short[] { 508, 1 },
			new short[] { 509, 1 },
			new short[] { 511, 1 },
			new short[] { 514, 1 },
			new short[] { 554, 1 },
			new short[] { 555, 1 },
			new short[] { 556, 1 },
			new short[] { 557, 1 },
			new short[] { 558, 1 },
			new short[] { 559, 1 },
			new short[] { 560, 1 },
			new short[] { 561, 1 },
			new short[] { 563, 1 },
			new short[] { 565, 1 },
			new short[] { 566, 1 },
			new short[] { 567, 1 },
			new short[] { 590, 1 },
			new short[] { 798, 1 },
			new short[] { 799, 258 },
			new short[] { 829, 2 },
			new short[] { 830, 3 },
			new short[] { 831, 3 },
			new short[] { 832, 2 },
			new short[] { 833, 3 },
			new short[] { 834, 2 },
			new short[] { 835, 3 },
			new short[] { 836, 2 },
			new short[] { 837, 3 },
			new short[] { 838, 2 },
			new short[] { 840, 2 },
			new short[] { 842, 3 },
			new short[] { 845, 2 },
			new short[] { 846, 2 },
			new short[] { 850, 2 },
			new short[] { 851, 2 },
			new short[] { 852, 2 },
			new short[] { 853, 3 },
			new short[] { 854, 4 },
			new short[] { 860, 4 },
			new short[] { 861, 4 },
			new short[] { 862, 2 },
			new short[] { 863, 4 },
			new short[] { 864, 3 },
			new short[] { 865, 2 },
			new short[] { 866, 2 },
			new short[] { 867, 2 },
			new short[] { 868, 2 },
			new short[] { 870, 3 },
			new short[] { 871, 3 },
			new short[] { 872, 4 },
			new short[] { 873, 4 },
			new short[] { 994, 2 },
			new short[] { 995, 2 },
			new short[] { 996, 3 },
			new short[] { 997, 2 },
			new short[] { 998, 3 },
			new short[] { 1001, 258 },
			new short[] { 1830, 258 },
			new short[] { 1832, 258 },
			new short[] { 1833, 258 },
			new short[] { 1840, 258 },
			new short[] { 1842, 258 },
			new short[] { 1850, 258 },
			new short[] { 1852, 258 },
			new short[] { 1853, 258 },
			new short[] { 1860, 258 },
			new short[] { 1863, 260 },
			new short[] { 1864, 258 },
			new short[] { 1865, 258 },
			new short[] { 2000, 258 },
			new short[] { 2002, 258 },
			new short[] { 9996, 3 },
			new short[] { 9997, 3 },
			new short[] { 9998, 3 },
			new short[] { 9999, 3 }
		};
		
		/// <summary>
		/// Internal constructor, so this type cannot be created from outside its assembly; its
		/// working members are all static.
		/// </summary>
		[LineNumberTable(59)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NLSCharacter()
		{
		}
		
		[Obsolete]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string SqlToXmlName(string str)
		{
			if (NLSCharacter.xmlValidate == null)
			{
				NLSCharacter.xmlValidate = new XmlValidate();
			}
			return NLSCharacter.xmlValidate.SqlToXmlName(str, 1);
		}
		
		[Obsolete]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string SqlToXmlName(string str, short s)
		{
			int j = s;
			if (NLSCharacter.xmlValidate == null)
			{
				NLSCharacter.xmlValidate = new XmlValidate();
			}
			return NLSCharacter.xmlValidate.SqlToXmlName(str, (short)j);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete]
		public static string XmlToSqlName(string str)
		{
			if (NLSCharacter.xmlValidate == null)
			{
				NLSCharacter.xmlValidate = new XmlValidate();
			}
			return NLSCharacter.xmlValidate.XmlToSqlName(str);
		}
	}
}
