using CharacterConverter = oracle.sql.converter.CharacterConverter;
namespace oracle.gss.util.CharConvBuilder
{
	/// <summary>
	/// Collects the replacement_chars pairs (Unicode, database code) and writes them to the
	/// converter's extraUnicodeToOracleMapping in finish(). Starts from the extra mappings of an
	/// existing converter, when one is given.
	/// </summary>
	public class ExtraMapSetter:MappingSetter
	{
		internal CharacterConverter m_charConv;
		internal java.util.Vector mapStore = new java.util.Vector();
		
		internal ExtraMapSetter(CharacterConverter converter, CharacterConverter charConv, int charConvID):base(charConvID)
		{
			m_charConv = charConv;
			if (converter != null && converter.hasExtraMappings())
				converter.extractExtraMappings(mapStore);
		}
		
		internal override bool set(int ucsChar, int oraChar)
		{
			ucsChar = (int) oracle.sql.CharacterSet.convertUTF32toUTF16(ucsChar & 0xFFFFFFFFL);
			mapStore.addElement(new int[] { ucsChar, oraChar });
			return true;
		}
		
		internal override void finish()
		{
			m_charConv.extraUnicodeToOracleMapping = new int[mapStore.size()][];
			for (int i = 0; i < mapStore.size(); i++)
				m_charConv.extraUnicodeToOracleMapping[i] = (int[]) mapStore.elementAt(i);
		}
	}
}
