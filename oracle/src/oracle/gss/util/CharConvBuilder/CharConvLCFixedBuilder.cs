/*
 * Builds a fixed-width leading-code character converter from a character data file and stores it
 * in a converter archive. buildGLB reads the file named by str3 up to three times, opening a fresh
 * stream each time. The first pass reads header values through BigCharDataParser, the second
 * parses the "character_data" section through LCFixedMapSetter, and an optional third parses
 * "replacement_chars" through ExtraMapSetter. Each pass fills the shared charConvLCFixedObj. When
 * cc is not null, its replacement characters fill any that the file leaves at zero.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace oracle.gss.util.CharConvBuilder
{
    public class CharConvLCFixedBuilder : CharConvBuilder
    {
        internal const bool DEBUG = false;
        internal const string CHARCONVSUPERSUPERCLASS = "CharacterConverter";
        internal const string CHARCONVSUPERCLASS = "CharacterConverterLCFixed";
        /// <summary>
        /// Created once in the constructor and filled in place by buildGLB, so a second call on the
        /// same builder writes over the fields and mappings left by the first.
        /// </summary>
        internal oracle.sql.converter.CharacterConverterLCFixed charConvLCFixedObj;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CharConvLCFixedBuilder()
        {
            this.charConvLCFixedObj = new oracle.sql.converter.CharacterConverterLCFixed();
        }
        
        [Throws(new string[] {
            "java.io.IOException"})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void buildGLB(oracle.sql.converter.CharacterConverter cc, string str1, string str2, string str3, bool b)
        {
            bool bIsApplet = b;
            java.io.FileInputStream fileInputStream = new java.io.FileInputStream(str3);
            BigCharDataParser bigCharDataParser = new BigCharDataParser(fileInputStream);
            string charSetName = bigCharDataParser.getCharSetName();
            int charSetId = bigCharDataParser.getCharSetId();
            // A missing name or a zero id ends the build before any mapping is parsed, so no
            // archive entry is written.
            if (charSetName == null || charSetId == 0)
            {
                java.lang.System.err.println("Missing data in file " + str3);
                java.lang.System.err.println("No output file created");
                return;
            }

            // The cast to char keeps only the low 16 bits of the UCS replacement; a zero here
            // means the file gave none and lets cc supply it below.
            int ucsReplacement = (char)bigCharDataParser.getUcsReplacement();
            bigCharDataParser.getOraCharReplacement();
            // The multibyte replacement falls back to the single-byte one inside the parser, and
            // the same value seeds the 1-, 2- and 4-byte Oracle replacements below.
            int b2UIntValue = bigCharDataParser.get2ByteOraCharReplacement();
            bool hasExtraMapping = bigCharDataParser.haveExtraUnicodeMapping();
            string className = formatCharConvClassName(charSetId);
            this.charConvLCFixedObj.m_oracleId = charSetId;
            this.charConvLCFixedObj.m_ucsCharReplacement = ucsReplacement;
            this.charConvLCFixedObj.m_1ByteOraCharReplacement = (char)b2UIntValue;
            this.charConvLCFixedObj.m_2ByteOraCharReplacement = (char)b2UIntValue;
            this.charConvLCFixedObj.m_4ByteOraCharReplacement = b2UIntValue;
            // Fallbacks apply only when cc is given; without it, zero replacement values stay zero
            // in the converter object.
            if (cc != null)
            {
                if (ucsReplacement == 0)
                    this.charConvLCFixedObj.m_ucsCharReplacement = cc.getUCS2CharRep();

                if (b2UIntValue == 0)
                {
                    this.charConvLCFixedObj.m_1ByteOraCharReplacement = cc.getOraChar2ByteRep();
                    this.charConvLCFixedObj.m_2ByteOraCharReplacement = cc.getOraChar2ByteRep();
                    this.charConvLCFixedObj.m_4ByteOraCharReplacement = cc.getOraChar2ByteRep();
                }
            }

            // The header pass has consumed the stream, so the file is reopened before the mapping
            // parser can read it from the start.
            fileInputStream.close();
            fileInputStream = new java.io.FileInputStream(str3);
            java.io.StreamTokenizer tokenizer = TokenParser.getTokenizer(fileInputStream);
            LCFixedMapSetter lCFixedMapSetter = new LCFixedMapSetter(cc, this.charConvLCFixedObj, 3, ucsReplacement);
            // A failed parse returns at once, leaving the converter half filled and unsaved.
            if (!new BigMappingParser("character_data", tokenizer, lCFixedMapSetter).parseMapping())
                return;

            // The extra section is read only when the header pass saw it, again on a freshly
            // opened stream.
            if (hasExtraMapping)
            {
                fileInputStream.close();
                fileInputStream = new java.io.FileInputStream(str3);
                tokenizer = TokenParser.getTokenizer(fileInputStream);
                ExtraMapSetter extraMapSetter = new ExtraMapSetter(cc, this.charConvLCFixedObj, 3);
                if (!new BigMappingParser("replacement_chars", tokenizer, extraMapSetter).parseMapping())
                    return;
            }
            else if (cc != null && cc.hasExtraMappings())
            {
                // Without an extra section in the file, finish is called directly with no parsing,
                // but only when cc reports extra mappings.
                ExtraMapSetter extraMapSetter2 = new ExtraMapSetter(cc, this.charConvLCFixedObj, 3);
                extraMapSetter2.finish();
            }

            if (this.charConvLCFixedObj != null)
            {
                oracle.sql.ConverterArchive converterArchive = new oracle.sql.ConverterArchive();
                try
                {
                    // When b is true the object goes into file str1 under the name className +
                    // ".glb"; otherwise it goes into archive str2 under CONVERTERDIR, and the
                    // character set is then registered through BootBuilder.
                    if (bIsApplet)
                    {
                        converterArchive.insertObjtoFile(str1, className + ".glb", this.charConvLCFixedObj);
                    }
                    else
                    {
                        converterArchive.insertSingleObj(str2, this.charConvLCFixedObj, CharConvBuilder.CONVERTERDIR + className + ".glb");
                        BootBuilder.addCharIDtoCustomZip(charSetName, charSetId);
                    }
                }
                catch (java.io.IOException ex)
                {
                    // Only archive write errors are caught and printed here; an IOException from
                    // opening or reading str3 leaves the method.
                    java.lang.System.err.println(java.lang.Throwable.instancehelper_getMessage(ex));
                }
            }
        }
    }
}
