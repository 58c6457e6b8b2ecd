/*
 * Builds a JAEUC character converter from a character data file and archives it. The file is read
 * in separate passes over fresh streams: CharDataParser for the charset name, id and replacement
 * values, JAEUCMapSetter for the "character_data" section, and ExtraMapSetter for an optional
 * "replacement_chars" section. Results accumulate in charConvJAEUCObj. That object is then written
 * either as its own .glb file or into an archive under CONVERTERDIR, with the charset added
 * through BootBuilder.
 */
namespace oracle.gss.util.CharConvBuilder
{
    public class CharConvJAEUCBuilder : global::oracle.gss.util.CharConvBuilder.CharConvBuilder
	{
		internal const bool DEBUG = false;

		internal const string CHARCONVSUPERSUPERCLASS = "CharacterConverter";

		internal const string CHARCONVSUPERCLASS = "CharacterConverterJAEUC";

		/// <summary>
		/// Created once per builder. Nothing in buildGLB clears it first, so values from an earlier
		/// call on the same builder remain until overwritten.
		/// </summary>
		internal global::oracle.sql.converter.CharacterConverterJAEUC charConvJAEUCObj;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CharConvJAEUCBuilder()
		{
			charConvJAEUCObj = new global::oracle.sql.converter.CharacterConverterJAEUC();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
        public virtual void buildGLB(global::oracle.sql.converter.CharacterConverter cc, string str1, string str2, string str3, bool b)
		{
			global::java.io.FileInputStream fileInputStream = new global::java.io.FileInputStream(str3);
			global::oracle.gss.util.CharConvBuilder.CharDataParser charDataParser = new global::oracle.gss.util.CharConvBuilder.CharDataParser(fileInputStream);
			string charSetName = charDataParser.getCharSetName();
			int charSetId = charDataParser.getCharSetId();
			// Required header fields: the name must be present and the id nonzero, or else a
			// message is printed and the method returns early with no file written.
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
			// For example, id 832 is 0x340, which gives CharacterConverter0340.
			string className = oracle.gss.util.CharConvBuilder.CharConvBuilder.formatCharConvClassName(charSetId);
			charConvJAEUCObj.m_oracleId = charSetId;
			charConvJAEUCObj.m_ucsCharReplacement = ucsReplacement;
			charConvJAEUCObj.m_1ByteOraCharReplacement = (char)oraCharReplacement;
			charConvJAEUCObj.m_2ByteOraCharReplacement = (char)oraChar2ByteReplacement;
			// Zero means the file left the replacement out. cc's value fills it only when cc is
			// non-null; otherwise the zero stays.
			if (cc != null)
			{
				if (ucsReplacement == 0)
				{
					charConvJAEUCObj.m_ucsCharReplacement = cc.getUCS2CharRep();
				}
				if (oraCharReplacement == 0)
				{
					charConvJAEUCObj.m_1ByteOraCharReplacement = cc.getOraChar1ByteRep();
				}
				if (oraChar2ByteReplacement == 0)
				{
					charConvJAEUCObj.m_2ByteOraCharReplacement = cc.getOraChar2ByteRep();
				}
			}
			fileInputStream.close();
			// Reopening is needed because the header pass has already read from the first stream.
			fileInputStream = new global::java.io.FileInputStream(str3);
			global::java.io.StreamTokenizer tokenizer = global::oracle.gss.util.CharConvBuilder.TokenParser.getTokenizer(fileInputStream);
			// The raw file ucsReplacement is passed even when cc supplied the stored replacement.
			global::oracle.gss.util.CharConvBuilder.JAEUCMapSetter jAEUCMapSetter = new global::oracle.gss.util.CharConvBuilder.JAEUCMapSetter(cc, charConvJAEUCObj, 2, ucsReplacement);
			global::oracle.gss.util.CharConvBuilder.MappingParser mappingParser = new global::oracle.gss.util.CharConvBuilder.MappingParser("character_data", tokenizer, jAEUCMapSetter);
			// Any parse failure ends the build before the archive is touched.
			if (!mappingParser.parseMapping())
			{
				return;
			}
			// Extra mappings come from the file's replacement_chars section when the header
			// declares one; otherwise they come from cc through finish, without parsing.
			if (haveExtraMapping)
			{
				fileInputStream.close();
				fileInputStream = new global::java.io.FileInputStream(str3);
				tokenizer = global::oracle.gss.util.CharConvBuilder.TokenParser.getTokenizer(fileInputStream);
				global::oracle.gss.util.CharConvBuilder.ExtraMapSetter extraMapSetter = new global::oracle.gss.util.CharConvBuilder.ExtraMapSetter(cc, charConvJAEUCObj, 2);
				mappingParser = new global::oracle.gss.util.CharConvBuilder.MappingParser("replacement_chars", tokenizer, extraMapSetter);
				if (!mappingParser.parseMapping())
				{
					return;
				}
			}
			else if (cc != null && cc.hasExtraMappings())
			{
				global::oracle.gss.util.CharConvBuilder.ExtraMapSetter extraMapSetter2 = new global::oracle.gss.util.CharConvBuilder.ExtraMapSetter(cc, charConvJAEUCObj, 2);
				extraMapSetter2.finish();
			}
			if (charConvJAEUCObj != null)
			{
				global::oracle.sql.ConverterArchive converterArchive = new global::oracle.sql.ConverterArchive();
				try
				{
					// b true writes className.glb via str1. b false adds an entry under
					// CONVERTERDIR in archive str2 and then registers the charset with
					// BootBuilder, which a failed insert skips.
					if (b)
					{
						converterArchive.insertObjtoFile(str1, new global::java.lang.StringBuffer().append(className).append(".glb").toString(), charConvJAEUCObj);
					}
					else
					{
						converterArchive.insertSingleObj(str2, charConvJAEUCObj, new global::java.lang.StringBuffer().append(oracle.gss.util.CharConvBuilder.CharConvBuilder.CONVERTERDIR).append(className).append(".glb")
							.toString());
						global::oracle.gss.util.CharConvBuilder.BootBuilder.addCharIDtoCustomZip(charSetName, charSetId);
					}
				}
				catch (global::java.io.IOException ex)
				{
					// Write errors are printed, not rethrown; IOExceptions from reading str3 are
					// left uncaught, as the Throws attribute declares.
					global::java.lang.System.err.println(global::java.lang.Throwable.instancehelper_getMessage(ex));
				}
			}
		}
	}
}
