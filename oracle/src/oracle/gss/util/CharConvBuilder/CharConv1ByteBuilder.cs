/*
 * Builds a single-byte character converter from a character data file and archives it, using the
 * same multi-pass read as the other builders. Header values come through CharDataParser, the
 * "character_data" section through SingleByteMapSetter, and an optional "replacement_chars"
 * section through ExtraMapSetter. Unlike the multi-byte builders it keeps one Unicode replacement
 * and one single-byte replacement, stored as char and byte. The result goes either to a standalone
 * .glb file or into an archive, with the charset registered in BootBuilder in the archive case.
 */
namespace oracle.gss.util.CharConvBuilder
{
    public class CharConv1ByteBuilder : global::oracle.gss.util.CharConvBuilder.CharConvBuilder
	{
		internal const bool DEBUG = false;

		internal const string CHARCONVSUPERSUPERCLASS = "CharacterConverter";

		internal const string CHARCONVSUPERCLASS = "CharacterConverter1Byte";

		internal global::oracle.sql.converter.CharacterConverter1Byte charConv1ByteObj;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CharConv1ByteBuilder()
		{
			charConv1ByteObj = new global::oracle.sql.converter.CharacterConverter1Byte();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
        public virtual void buildGLB(global::oracle.sql.converter.CharacterConverter cc, string str1, string str2, string str3, bool b)
		{
			global::java.io.FileInputStream fileInputStream = new global::java.io.FileInputStream(str3);
			global::oracle.gss.util.CharConvBuilder.CharDataParser charDataParser = new global::oracle.gss.util.CharConvBuilder.CharDataParser(fileInputStream);
			string charSetName = charDataParser.getCharSetName();
			int charSetId = charDataParser.getCharSetId();
			// The build stops with an error message, returning normally, when the header lacks a
			// name or gives id 0.
			if (charSetName == null || charSetId == 0)
			{
				global::java.lang.System.err.println(new global::java.lang.StringBuffer().append("Missing data in file ").append(str3).toString());
				global::java.lang.System.err.println("No output file created");
				return;
			}
			int ucsReplacement = charDataParser.getUcsReplacement();
			int oraCharReplacement = charDataParser.getOraCharReplacement();
			bool haveExtraMapping = charDataParser.haveExtraUnicodeMapping();
			string className = oracle.gss.util.CharConvBuilder.CharConvBuilder.formatCharConvClassName(charSetId);
			charConv1ByteObj.m_oracleId = charSetId;
			// The casts keep only the low 16 and 8 bits of the file values; a 2-byte replacement,
			// if the file has one, is not read by this builder.
			charConv1ByteObj.m_ucsReplacement = (char)ucsReplacement;
			charConv1ByteObj.m_oraCharReplacement = (byte)oraCharReplacement;
			if (cc != null)
			{
				// A 0 from the file means unset and is swapped for cc's value only when cc is
				// given.
				if (ucsReplacement == 0)
				{
					charConv1ByteObj.m_ucsReplacement = cc.getUCS2CharRep();
				}
				if (oraCharReplacement == 0)
				{
					// cc's value is masked to its low byte, so for example 0x013F becomes 0x3F.
					charConv1ByteObj.m_oraCharReplacement = (byte)(cc.getOraChar1ByteRep() & 0xFF);
				}
			}
			fileInputStream.close();
			// The file is reopened so the mapping pass reads it from the start instead of where
			// the header parser stopped.
			fileInputStream = new global::java.io.FileInputStream(str3);
			global::java.io.StreamTokenizer tokenizer = global::oracle.gss.util.CharConvBuilder.TokenParser.getTokenizer(fileInputStream);
			global::oracle.gss.util.CharConvBuilder.SingleByteMapSetter singleByteMapSetter = new global::oracle.gss.util.CharConvBuilder.SingleByteMapSetter(cc, charConv1ByteObj, 0);
			global::oracle.gss.util.CharConvBuilder.MappingParser mappingParser = new global::oracle.gss.util.CharConvBuilder.MappingParser("character_data", tokenizer, singleByteMapSetter);
			// A failed parse of either section returns without writing anything.
			if (!mappingParser.parseMapping())
			{
				return;
			}
			// The file's own replacement_chars section wins. Only when the file has none are cc's
			// extra mappings applied, through finish and without parsing.
			if (haveExtraMapping)
			{
				fileInputStream.close();
				fileInputStream = new global::java.io.FileInputStream(str3);
				tokenizer = global::oracle.gss.util.CharConvBuilder.TokenParser.getTokenizer(fileInputStream);
				global::oracle.gss.util.CharConvBuilder.ExtraMapSetter extraMapSetter = new global::oracle.gss.util.CharConvBuilder.ExtraMapSetter(cc, charConv1ByteObj, 0);
				mappingParser = new global::oracle.gss.util.CharConvBuilder.MappingParser("replacement_chars", tokenizer, extraMapSetter);
				if (!mappingParser.parseMapping())
				{
					return;
				}
			}
			else if (cc != null && cc.hasExtraMappings())
			{
				global::oracle.gss.util.CharConvBuilder.ExtraMapSetter extraMapSetter2 = new global::oracle.gss.util.CharConvBuilder.ExtraMapSetter(cc, charConv1ByteObj, 0);
				extraMapSetter2.finish();
			}
			if (charConv1ByteObj != null)
			{
				global::oracle.sql.ConverterArchive converterArchive = new global::oracle.sql.ConverterArchive();
				try
				{
					// b picks the output: either a .glb named after the class via str1, or an
					// entry under CONVERTERDIR in archive str2 followed by BootBuilder
					// registration.
					if (b)
					{
						converterArchive.insertObjtoFile(str1, new global::java.lang.StringBuffer().append(className).append(".glb").toString(), charConv1ByteObj);
					}
					else
					{
						converterArchive.insertSingleObj(str2, charConv1ByteObj, new global::java.lang.StringBuffer().append(oracle.gss.util.CharConvBuilder.CharConvBuilder.CONVERTERDIR).append(className).append(".glb")
							.toString());
						global::oracle.gss.util.CharConvBuilder.BootBuilder.addCharIDtoCustomZip(charSetName, charSetId);
					}
				}
				catch (global::java.io.IOException ex)
				{
					// Archive write errors are printed and swallowed; errors reading str3
					// propagate to the caller.
					global::java.lang.System.err.println(global::java.lang.Throwable.instancehelper_getMessage(ex));
				}
			}
		}
	}
}
