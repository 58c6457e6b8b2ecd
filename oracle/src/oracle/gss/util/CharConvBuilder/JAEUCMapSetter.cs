/*
 * Copies a base converter's code-point pairs into the leading-code map builder, then writes the
 * finished tables straight into the fields of a CharacterConverterJAEUC. The constructor feeds
 * every pair through set; the overrides below later store each table that LCMapSetter hands over.
 */
namespace oracle.gss.util.CharConvBuilder
{
	using CharacterConverter = oracle.sql.converter.CharacterConverter;
	using CharacterConverterJAEUC = oracle.sql.converter.CharacterConverterJAEUC;

	/// <summary>Writes the leading-code tables that LCMapSetter builds into a CharacterConverterJAEUC.</summary>
	public class JAEUCMapSetter:LCMapSetter
	{
		/// <summary>
		/// Receives every table the setter writes; it is assigned before any pair is passed to set.
		/// </summary>
		internal CharacterConverterJAEUC m_charConv;

		internal JAEUCMapSetter(CharacterConverter convBase, CharacterConverterJAEUC conv, int charConvID, int ucsReplacement):base(charConvID, ucsReplacement)
		{
			m_charConv = conv;
			// With no base converter the builder starts empty and only gets pairs passed to set
			// later.
			if (convBase != null)
			{
				// The Vector is created with an initial capacity and a growth step;
				// extractCodepoints fills it with int[] pairs whose first element goes to set as
				// source and second as target.
				java.util.Vector codepoints = new java.util.Vector(65535, 28671);
				convBase.extractCodepoints(codepoints);
				for (int i = 0; i < codepoints.size(); i++)
				{
					int[] code = (int[]) codepoints.elementAt(i);
					set(code[0], code[1]);
				}
			}
		}

		internal override void setArray(char[] offsets)
		{
			// Cloned so that later changes to the builder's array do not reach the converter.
			m_charConv.m_ucsCharLevel1 = (char[]) offsets.Clone();
		}

		internal override void setArray2(int[] values)
		{
			m_charConv.m_ucsCharLevel2 = (int[]) values.Clone();
		}

		internal override void setDuplicateMapping(java.util.Hashtable duplicates)
		{
			// One row per duplicate, filled in the Hashtable's key order, which is unspecified;
			// each row is {key, value}.
			m_charConv.extraUnicodeToOracleMapping = new int[duplicates.size()][];
			java.util.Enumeration e = duplicates.keys();
			for (int i = 0; e.hasMoreElements(); i++)
			{
				System.Object key = e.nextElement();
				m_charConv.extraUnicodeToOracleMapping[i] = new int[] { ((java.lang.Integer) key).intValue(), ((java.lang.Integer) duplicates.get(key)).intValue() };
			}
		}

		internal override void setLCTable()
		{
			m_charConv.m_ucsCharLeadingCode = new char[m_lcCount][];
			// Each row pairs a leading code with the start of its block in the level-1 table; with
			// a block size of 256, row 2 gets offset 512. The offset is cast to char, so only its
			// low 16 bits are kept.
			for (int i = 0; i < m_lcCount; i++)
				m_charConv.m_ucsCharLeadingCode[i] = new char[] { m_leadingCode[i], (char) (i * m_l1BlockSize) };
		}
	}
}
