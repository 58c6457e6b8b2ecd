/*
 * Fills a CharacterConverterZHTEUC object with the tables a builder produces. The constructor
 * passes the leading-code count and level-1 size to the base class and, when a base converter is
 * given, replays each of its code point pairs through set. The overridden setters then copy the
 * level-1 and level-2 arrays, the extra Unicode-to-Oracle pairs and the leading-code table into
 * fields of that converter.
 */
using System;
using IKVM.Attributes;

namespace oracle.gss.util.CharConvBuilder
{

	using CharacterConverter = oracle.sql.converter.CharacterConverter;
	using CharacterConverterZHTEUC = oracle.sql.converter.CharacterConverterZHTEUC;

	public class ZHTEUCMapSetter:LCMapSetter
	{
		internal CharacterConverterZHTEUC m_charConv;


		[LineNumberTable(new byte[] { 1, 107, 103, 131, 112, 135, 132, 109, 237, 61, 237, 52 })]
		internal ZHTEUCMapSetter(oracle.sql.converter.CharacterConverter convBase, oracle.sql.converter.CharacterConverterZHTEUC conv2, int lcvalue, int l1size):base(lcvalue, l1size)
		{
			m_charConv = conv2;
			if (convBase != null)
			{
				// Each element added by extractCodepoints is read as an int[] whose first two
				// values are passed to set.
				java.util.Vector temptVector = new java.util.Vector(65535, 28671);
				convBase.extractCodepoints(temptVector);
				int[] code;
				for (int codeCount = 0; codeCount < temptVector.size(); codeCount++)
				{
					code = (int[]) temptVector.elementAt(codeCount);

					set(code[0], code[1]);
				}
			}
		}

		[LineNumberTable(new byte[] { 28, 99, 113, 132, 16, 232, 60 })]
		internal override void  setArray(char[] charReadArray)
		{
			int sizeArray = charReadArray.Length;
			// create array to zip up later
			m_charConv.m_ucsCharLevel1 = new char[sizeArray];
			for (int i = 0; i < sizeArray; i++)
			{
				m_charConv.m_ucsCharLevel1[i] = charReadArray[i];
			}
		}

		[LineNumberTable(new byte[] { 18, 99, 113, 132, 16, 232, 60 })]
		internal override void  setArray2(int[] charReadArray2)
		{
			int sizeArray = charReadArray2.Length;
			// create array to zip up later
			m_charConv.m_ucsCharLevel2 = new int[sizeArray];
			for (int i = 0; i < sizeArray; i++)
			{
				m_charConv.m_ucsCharLevel2[i] = charReadArray2[i];
			}
		}

		[LineNumberTable(new byte[] { 48, 135, 127, 20, 98, 130, 104, 123, 114, 50, 225, 60, 232, 58 })]
		internal override void  setDuplicateMapping(java.util.Hashtable duplicateMapping)
		{
			java.util.Enumeration e = duplicateMapping.keys();
			int mappingCount = duplicateMapping.size();
			// The hashtable becomes an array of [key, value] pairs, in the order keys() returns
			// them.
			m_charConv.extraUnicodeToOracleMapping = new int[mappingCount][];
			for (int k = 0; k < mappingCount; k++)
			{
				m_charConv.extraUnicodeToOracleMapping[k] = new int[2];
			}
			int i = 0;
			while (e.hasMoreElements())
			{
				System.Object token = e.nextElement();
				m_charConv.extraUnicodeToOracleMapping[i][0] = ((java.lang.Integer) token).intValue();
				m_charConv.extraUnicodeToOracleMapping[i++][1] = ((java.lang.Integer) duplicateMapping.get(token)).intValue();
			}
		}

		[LineNumberTable(new byte[] { 39, 127, 20, 132, 119, 248, 61, 237, 61 })]
		internal override void  setLCTable()
		{
			// create array to zip up later
			m_charConv.m_ucsCharLeadingCode = new char[m_lcCount][];
			for (int k = 0; k < m_lcCount; k++)
			{
				m_charConv.m_ucsCharLeadingCode[k] = new char[2];
			}
			for (int i = 0; i < m_lcCount; i++)
			{
				m_charConv.m_ucsCharLeadingCode[i][0] = m_leadingCode[i];
				// The second column is the start of this leading code's level-1 block: with a
				// block size of 256, entry 2 starts at 512. The cast keeps only the low 16 bits.
				m_charConv.m_ucsCharLeadingCode[i][1] = (char) (i * m_l1BlockSize);
			}
		}
	}
}
