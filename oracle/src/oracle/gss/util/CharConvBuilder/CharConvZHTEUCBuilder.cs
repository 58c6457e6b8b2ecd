/*
 * Turns a character-set definition file into a ZHTEUC converter object and saves it. buildGLB
 * reads the header with CharDataParser and sets the replacement fields. It then reopens the file
 * for a character_data pass through ZHTEUCMapSetter and, if the header reports extra mappings, a
 * replacement_chars pass through ExtraMapSetter. When cc is non-null, it supplies fallback
 * replacements and extra mappings. The finished object is written either as a standalone .glb file
 * or into an archive.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace oracle.gss.util.CharConvBuilder
{
    /// <summary>
    /// Builds the ZHTEUC converter. It follows the LCFixed builder, except that the one- and
    /// two-byte replacements are set separately and it uses converter type 5.
    /// </summary>
    public class CharConvZHTEUCBuilder : CharConvBuilder
    {
        internal const bool DEBUG = false;
        internal const string CHARCONVSUPERSUPERCLASS = "CharacterConverter";
        internal const string CHARCONVSUPERCLASS = "CharacterConverterZHTEUC";
        /// <summary>
        /// Created in the constructor. buildGLB fills and writes this same instance rather than a
        /// new one.
        /// </summary>
        internal oracle.sql.converter.CharacterConverterZHTEUC charConvZHTEUCObj;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CharConvZHTEUCBuilder()
        {
            this.charConvZHTEUCObj = new oracle.sql.converter.CharacterConverterZHTEUC();
        }
        
        [Throws(new string[] {
            "java.io.IOException"})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void buildGLB(oracle.sql.converter.CharacterConverter cc, string str1, string str2, string str3, bool b)
        {
            bool bIsApplet = b;
            java.io.FileInputStream fileInputStream = new java.io.FileInputStream(str3);
            CharDataParser charDataParser = new CharDataParser(fileInputStream);
            string charSetName = charDataParser.getCharSetName();
            int charSetId = charDataParser.getCharSetId();
            // A null name or a zero id counts as missing header data, so the build stops here with
            // nothing written.
            if (charSetName == null || charSetId == 0)
            {
                java.lang.System.err.println("Missing data in file " + str3);
                java.lang.System.err.println("No output file created");
                return;
            }

            // CharDataParser always returns the default 65533 here, so the ucsReplacement == 0
            // fallback below never applies with this parser.
            int ucsReplacement = charDataParser.getUcsReplacement();
            int oraCharReplacement = charDataParser.getOraCharReplacement();
            int twoByteReplacement = charDataParser.get2ByteOraCharReplacement();
            bool hasExtraMapping = charDataParser.haveExtraUnicodeMapping();
            string className = formatCharConvClassName(charSetId);
            this.charConvZHTEUCObj.m_oracleId = charSetId;
            // The casts keep only the low 16 bits of each header value. For example, the default
            // 65533 stays 0xFFFD.
            this.charConvZHTEUCObj.m_ucsCharReplacement = (char)ucsReplacement;
            this.charConvZHTEUCObj.m_1ByteOraCharReplacement = (char)oraCharReplacement;
            this.charConvZHTEUCObj.m_2ByteOraCharReplacement = (char)twoByteReplacement;
            // A value from cc replaces a header value only when that value is zero.
            if (cc != null)
            {
                if (ucsReplacement == 0)
                    this.charConvZHTEUCObj.m_ucsCharReplacement = cc.getUCS2CharRep();

                if (oraCharReplacement == 0)
                    this.charConvZHTEUCObj.m_1ByteOraCharReplacement = cc.getOraChar1ByteRep();

                if (twoByteReplacement == 0)
                    this.charConvZHTEUCObj.m_2ByteOraCharReplacement = cc.getOraChar2ByteRep();
            }

            // The stream is reopened for each pass because every parser reads from the beginning
            // of the file.
            fileInputStream.close();
            fileInputStream = new java.io.FileInputStream(str3);
            java.io.StreamTokenizer tokenizer = TokenParser.getTokenizer(fileInputStream);
            // The setter gets the header's UCS replacement from the local variable, not a value
            // taken from cc, so a zero from the file reaches it as zero.
            ZHTEUCMapSetter zHTEUCMapSetter = new ZHTEUCMapSetter(cc, this.charConvZHTEUCObj, 5, ucsReplacement);
            // A false result from parseMapping ends the build before any output is produced.
            if (!new BigMappingParser("character_data", tokenizer, zHTEUCMapSetter).parseMapping())
                return;

            // When the file has its own replacement_chars section, that section is used. Otherwise
            // cc's extra mappings, if there are any, are applied directly.
            if (hasExtraMapping)
            {
                fileInputStream.close();
                fileInputStream = new java.io.FileInputStream(str3);
                tokenizer = TokenParser.getTokenizer(fileInputStream);
                ExtraMapSetter extraMapSetter = new ExtraMapSetter(cc, this.charConvZHTEUCObj, 5);
                if (!new BigMappingParser("replacement_chars", tokenizer, extraMapSetter).parseMapping())
                    return;
            }
            else if (cc != null && cc.hasExtraMappings())
            {
                // No replacement_chars section is parsed on this path. finish() runs on a setter
                // that has been given no file entries, so only what cc contributes is applied.
                ExtraMapSetter extraMapSetter2 = new ExtraMapSetter(cc, this.charConvZHTEUCObj, 5);
                extraMapSetter2.finish();
            }

            if (this.charConvZHTEUCObj != null)
            {
                oracle.sql.ConverterArchive converterArchive = new oracle.sql.ConverterArchive();
                try
                {
                    // The flag picks the destination. When it is true, the object goes to its own
                    // file named from the class name inside str1. When it is false, it is inserted
                    // into the archive str2 and the character set name and id are added for the
                    // custom zip.
                    if (bIsApplet)
                    {
                        converterArchive.insertObjtoFile(str1, className + ".glb", this.charConvZHTEUCObj);
                    }
                    else
                    {
                        converterArchive.insertSingleObj(str2, this.charConvZHTEUCObj, CharConvBuilder.CONVERTERDIR + className + ".glb");
                        BootBuilder.addCharIDtoCustomZip(charSetName, charSetId);
                    }
                }
                catch (java.io.IOException ex)
                {
                    // Write failures are only reported on stderr, and buildGLB returns normally.
                    // IOExceptions from opening or parsing the definition file are not caught here
                    // and reach the caller.
                    java.lang.System.err.println(java.lang.Throwable.instancehelper_getMessage(ex));
                }
            }
        }
    }
}
