/*
 * Builds a serialized 1-2 byte character converter from a character data file (str3) and stores it
 * in a converter archive. buildGLB reads the file up to three times, each time from a fresh
 * stream. The first pass uses CharDataParser for the charset name, id and replacement characters.
 * The second feeds the "character_data" section to MultiByte12MapSetter, and a third reads a
 * "replacement_chars" section when the header says the file has one. Every pass writes into the
 * same charConv12ByteObj, which is finally written either as a standalone .glb file or into an
 * archive under CONVERTERDIR.
 */
namespace oracle.gss.util.CharConvBuilder
{
    public class CharConv12ByteBuilder : global::oracle.gss.util.CharConvBuilder.CharConvBuilder
	{
		internal const bool DEBUG = false;

		internal const string CHARCONVSUPERSUPERCLASS = "CharacterConverter";

		internal const string CHARCONVSUPERCLASS = "CharacterConverter12Byte";

		/// <summary>
		/// Target of every build step. buildGLB never creates its own object, so a subclass
		/// constructor can replace this with a derived converter type before a build runs.
		/// </summary>
		internal global::oracle.sql.converter.CharacterConverter12Byte charConv12ByteObj;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CharConv12ByteBuilder()
		{
			charConv12ByteObj = null;
			charConv12ByteObj = new global::oracle.sql.converter.CharacterConverter12Byte();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
        public virtual void buildGLB(global::oracle.sql.converter.CharacterConverter cc, string str1, string str2, string str3, bool b)
		{
			global::java.io.FileInputStream fileInputStream = new global::java.io.FileInputStream(str3);
			global::oracle.gss.util.CharConvBuilder.CharDataParser charDataParser = new global::oracle.gss.util.CharConvBuilder.CharDataParser(fileInputStream);
			string charSetName = charDataParser.getCharSetName();
			int charSetId = charDataParser.getCharSetId();
			// A missing name or an id of 0 ends the build with a message on standard error and no
			// output; nothing is thrown.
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
			// The id decides the output name: for example, id 31 gives CharacterConverter001f and
			// the entry CharacterConverter001f.glb.
			string className = oracle.gss.util.CharConvBuilder.CharConvBuilder.formatCharConvClassName(charSetId);
			charConv12ByteObj.m_oracleId = charSetId;
			charConv12ByteObj.m_ucsCharReplacement = ucsReplacement;
			charConv12ByteObj.m_1ByteOraCharReplacement = (char)oraCharReplacement;
			charConv12ByteObj.m_2ByteOraCharReplacement = (char)oraChar2ByteReplacement;
			// A file value of 0 counts as unset and only then is replaced by the matching value
			// from cc; with cc null the 0 is kept.
			if (cc != null)
			{
				if (ucsReplacement == 0)
				{
					charConv12ByteObj.m_ucsCharReplacement = cc.getUCS2CharRep();
				}
				if (oraCharReplacement == 0)
				{
					charConv12ByteObj.m_1ByteOraCharReplacement = cc.getOraChar1ByteRep();
				}
				if (oraChar2ByteReplacement == 0)
				{
					charConv12ByteObj.m_2ByteOraCharReplacement = cc.getOraChar2ByteRep();
				}
			}
			fileInputStream.close();
			// The header parser has already read from the first stream, so the file is opened
			// again to let the tokenizer start at its beginning.
			fileInputStream = new global::java.io.FileInputStream(str3);
			global::java.io.StreamTokenizer tokenizer = global::oracle.gss.util.CharConvBuilder.TokenParser.getTokenizer(fileInputStream);
			// The setter receives the raw file value of ucsReplacement, not the value possibly
			// taken from cc above.
			global::oracle.gss.util.CharConvBuilder.MultiByte12MapSetter multiByte12MapSetter = new global::oracle.gss.util.CharConvBuilder.MultiByte12MapSetter(cc, charConv12ByteObj, 1, ucsReplacement);
			global::oracle.gss.util.CharConvBuilder.MappingParser mappingParser = new global::oracle.gss.util.CharConvBuilder.MappingParser("character_data", tokenizer, multiByte12MapSetter);
			if (!mappingParser.parseMapping())
			{
				return;
			}
			// Without a replacement_chars section in the file, extra mappings held by cc are still
			// applied by calling finish directly, with no parsing.
			if (haveExtraMapping)
			{
				fileInputStream.close();
				fileInputStream = new global::java.io.FileInputStream(str3);
				tokenizer = global::oracle.gss.util.CharConvBuilder.TokenParser.getTokenizer(fileInputStream);
				global::oracle.gss.util.CharConvBuilder.ExtraMapSetter extraMapSetter = new global::oracle.gss.util.CharConvBuilder.ExtraMapSetter(cc, charConv12ByteObj, 1);
				mappingParser = new global::oracle.gss.util.CharConvBuilder.MappingParser("replacement_chars", tokenizer, extraMapSetter);
				if (!mappingParser.parseMapping())
				{
					return;
				}
			}
			else if (cc != null && cc.hasExtraMappings())
			{
				global::oracle.gss.util.CharConvBuilder.ExtraMapSetter extraMapSetter2 = new global::oracle.gss.util.CharConvBuilder.ExtraMapSetter(cc, charConv12ByteObj, 1);
				extraMapSetter2.finish();
			}
			if (charConv12ByteObj != null)
			{
				global::oracle.sql.ConverterArchive converterArchive = new global::oracle.sql.ConverterArchive();
				try
				{
					// With b set, the object goes to a file named after the class via str1.
					// Otherwise it is inserted into archive str2 under CONVERTERDIR and the
					// charset is then registered with BootBuilder, a step skipped if the insert
					// throws.
					if (b)
					{
						converterArchive.insertObjtoFile(str1, new global::java.lang.StringBuffer().append(className).append(".glb").toString(), charConv12ByteObj);
					}
					else
					{
						converterArchive.insertSingleObj(str2, charConv12ByteObj, new global::java.lang.StringBuffer().append(oracle.gss.util.CharConvBuilder.CharConvBuilder.CONVERTERDIR).append(className).append(".glb")
							.toString());
						global::oracle.gss.util.CharConvBuilder.BootBuilder.addCharIDtoCustomZip(charSetName, charSetId);
					}
				}
				catch (global::java.io.IOException ex)
				{
					// Write errors are only reported here. IOExceptions from opening or reading
					// str3 earlier are not caught and leave the method.
					global::java.lang.System.err.println(global::java.lang.Throwable.instancehelper_getMessage(ex));
				}
			}
		}
	}
}
