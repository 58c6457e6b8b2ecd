/*
 * Builds a GB18030 character converter from a character data file and archives it. buildGLB opens
 * the file afresh for each pass. CharDataParser reads the charset name, id and three replacement
 * values, MultiByte12MapSetter takes the "character_data" section, and ExtraMapSetter takes an
 * optional "replacement_chars" section. All passes write into charConvGB18030Obj, which then goes
 * to a standalone .glb file or into an archive, with the charset registered in BootBuilder in the
 * latter case.
 */
namespace oracle.gss.util.CharConvBuilder
{
    public class CharConvGB18030Builder : global::oracle.gss.util.CharConvBuilder.CharConvBuilder
	{
		internal const bool DEBUG = false;

		/// <summary>
		/// Converter filled by buildGLB. It is created only in the constructor, so repeated calls
		/// on one builder reuse the same object.
		/// </summary>
		internal global::oracle.sql.converter.CharacterConverterGB18030 charConvGB18030Obj;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CharConvGB18030Builder()
		{
			charConvGB18030Obj = null;
			charConvGB18030Obj = new global::oracle.sql.converter.CharacterConverterGB18030();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
        public virtual void buildGLB(global::oracle.sql.converter.CharacterConverter cc, string str1, string str2, string str3, bool b)
		{
			global::java.io.FileInputStream fileInputStream = new global::java.io.FileInputStream(str3);
			global::oracle.gss.util.CharConvBuilder.CharDataParser charDataParser = new global::oracle.gss.util.CharConvBuilder.CharDataParser(fileInputStream);
			string charSetName = charDataParser.getCharSetName();
			int charSetId = charDataParser.getCharSetId();
			// Header check: without a name, or with id 0, an error is printed and the method
			// returns before touching the converter.
			if (charSetName == null || charSetId == 0)
			{
				global::java.lang.System.err.println(new global::java.lang.StringBuffer().append("Missing data in file ").append(str3).toString());
				global::java.lang.System.err.println("No output file created");
				return;
			}
			int ucsReplacement = charDataParser.getUcsReplacement();
			int oraCharReplacement = charDataParser.getOraCharReplacement();
			int oraChar2ByteReplacement = charDataParser.get2ByteOraCharReplacement();
			bool haveExtraMapping = charDataParser.haveExtraUnicodeMapping();
			string className = oracle.gss.util.CharConvBuilder.CharConvBuilder.formatCharConvClassName(charSetId);
			charConvGB18030Obj.m_oracleId = charSetId;
			charConvGB18030Obj.m_ucsCharReplacement = ucsReplacement;
			charConvGB18030Obj.m_1ByteOraCharReplacement = (char)oraCharReplacement;
			charConvGB18030Obj.m_2ByteOraCharReplacement = (char)oraChar2ByteReplacement;
			// Each replacement read as 0 falls back to cc's value when cc is present; the 1-byte
			// and 2-byte Oracle replacements were cast to char when stored above.
			if (cc != null)
			{
				if (ucsReplacement == 0)
				{
					charConvGB18030Obj.m_ucsCharReplacement = cc.getUCS2CharRep();
				}
				if (oraCharReplacement == 0)
				{
					charConvGB18030Obj.m_1ByteOraCharReplacement = cc.getOraChar1ByteRep();
				}
				if (oraChar2ByteReplacement == 0)
				{
					charConvGB18030Obj.m_2ByteOraCharReplacement = cc.getOraChar2ByteRep();
				}
			}
			fileInputStream.close();
			// A fresh stream makes tokenization start at the top of the file rather than where the
			// header parser left off.
			fileInputStream = new global::java.io.FileInputStream(str3);
			global::java.io.StreamTokenizer tokenizer = global::oracle.gss.util.CharConvBuilder.TokenParser.getTokenizer(fileInputStream);
			// The 1-2 byte builder uses this same setter with 1 where this one passes 9. The
			// file's own ucsReplacement, not cc's fallback, is handed over.
			global::oracle.gss.util.CharConvBuilder.MultiByte12MapSetter multiByte12MapSetter = new global::oracle.gss.util.CharConvBuilder.MultiByte12MapSetter(cc, charConvGB18030Obj, 9, ucsReplacement);
			global::oracle.gss.util.CharConvBuilder.MappingParser mappingParser = new global::oracle.gss.util.CharConvBuilder.MappingParser("character_data", tokenizer, multiByte12MapSetter);
			if (!mappingParser.parseMapping())
			{
				return;
			}
			// A replacement_chars section in the file is parsed in place of cc's extra mappings;
			// cc's mappings are applied via finish only when the file has none.
			if (haveExtraMapping)
			{
				fileInputStream.close();
				fileInputStream = new global::java.io.FileInputStream(str3);
				tokenizer = global::oracle.gss.util.CharConvBuilder.TokenParser.getTokenizer(fileInputStream);
				global::oracle.gss.util.CharConvBuilder.ExtraMapSetter extraMapSetter = new global::oracle.gss.util.CharConvBuilder.ExtraMapSetter(cc, charConvGB18030Obj, 9);
				mappingParser = new global::oracle.gss.util.CharConvBuilder.MappingParser("replacement_chars", tokenizer, extraMapSetter);
				if (!mappingParser.parseMapping())
				{
					return;
				}
			}
			else if (cc != null && cc.hasExtraMappings())
			{
				global::oracle.gss.util.CharConvBuilder.ExtraMapSetter extraMapSetter2 = new global::oracle.gss.util.CharConvBuilder.ExtraMapSetter(cc, charConvGB18030Obj, 9);
				extraMapSetter2.finish();
			}
			if (charConvGB18030Obj != null)
			{
				global::oracle.sql.ConverterArchive converterArchive = new global::oracle.sql.ConverterArchive();
				try
				{
					// With b true, the object goes to className.glb through str1. Otherwise it
					// goes into archive str2 at CONVERTERDIR and BootBuilder records the name and
					// id, a step skipped if the insert throws.
					if (b)
					{
						converterArchive.insertObjtoFile(str1, new global::java.lang.StringBuffer().append(className).append(".glb").toString(), charConvGB18030Obj);
					}
					else
					{
						converterArchive.insertSingleObj(str2, charConvGB18030Obj, new global::java.lang.StringBuffer().append(oracle.gss.util.CharConvBuilder.CharConvBuilder.CONVERTERDIR).append(className).append(".glb")
							.toString());
						global::oracle.gss.util.CharConvBuilder.BootBuilder.addCharIDtoCustomZip(charSetName, charSetId);
					}
				}
				catch (global::java.io.IOException ex)
				{
					// Only archive write failures are caught and printed; an IOException from
					// reading str3 reaches the caller.
					global::java.lang.System.err.println(global::java.lang.Throwable.instancehelper_getMessage(ex));
				}
			}
		}
	}
}
