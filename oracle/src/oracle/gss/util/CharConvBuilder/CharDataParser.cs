/*
 * Reads the header of a character data file with a token-driven state machine that collects
 * "keyword = value" pairs. Keyword pieces joined by underscores are gathered into one key and
 * compared to the NAME, ID, REPLACEMENTCHAR, MBREPLACEMENTCHAR and XTRAUNICODEMAPPING constants
 * inherited from TokenParser. Matching values are stored in the fields. Braced blocks are skipped,
 * and seeing the XTRAUNICODEMAPPING key before "{" records that an extra mapping section exists.
 * Parsing stops early only once checkAllData finds every field set, so callers must reopen the
 * file to read the mapping sections.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace oracle.gss.util.CharConvBuilder
{
    public class CharDataParser : TokenParser
    {
        private new const bool DEBUG = false;
        /// <summary>
        /// 65533 is U+FFFD, the Unicode replacement character; getUcsReplacement always returns it.
        /// </summary>
        internal const int DEFAULT_UCS_REPLACEMENT = 65533;
        internal string m_charSetName;
        internal int m_charSetId;
        internal int m_oraCharReplacement;
        internal int m_defaultMultibyteReplacementChar;
        internal bool m_haveExtraUnicodeMapping;
        
        /// <summary>
        /// Null and zero mean "not yet seen", which both checkAllData and the callers' missing-data
        /// checks rely on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CharDataParser()
        {
            this.m_charSetName = null;
            this.m_charSetId = 0;
            this.m_oraCharReplacement = 0;
            this.m_defaultMultibyteReplacementChar = 0;
            this.m_haveExtraUnicodeMapping = false;
        }
        
        [Throws(new string[] {
            "java.io.IOException"})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CharDataParser(java.io.FileInputStream fileInputStream) : this()
        {
            java.io.StreamTokenizer tokenizer = TokenParser.getTokenizer(fileInputStream);
            // done is tested after nextToken, so one more token is read after the last value is
            // found, and then the loop ends.
            bool done = false;
            int state = 0;
            string keyword = "";
            // Level 1 means ordinary statements; it becomes 2 only while a "{" block is being
            // skipped and is reset when the next keyword starts.
            int delimiterLevel = 1;
            int token;
            while ((token = tokenizer.nextToken()) != -1 && !done)
            {
                switch (state)
                {
                    // States: 0 expects a keyword, 1 has a keyword piece and expects "=", "_" or
                    // another word, 2 expects the piece after "_", and 3 expects the value after
                    // "=".
                    case 0:
                    case 2:
                        // -3 is StreamTokenizer.TT_WORD and 34 is a double quote, so both bare and
                        // quoted words can start or continue a key.
                        if (token == -3 || token == 34)
                        {
                            keyword = keyword + tokenizer.sval;
                            state = 1;
                            delimiterLevel = 1;
                        }
                        else
                        {
                            state = TokenParser.processSyntaxError(tokenizer, delimiterLevel);
                            keyword = "";
                        }
                        break;
                    case 1:
                        switch (token)
                        {
                            // A second bare word after a keyword means the line is not an
                            // assignment; the rest of it is skipped.
                            case -3:
                                TokenParser.skipToEndOfDelimiter(tokenizer, delimiterLevel);
                                state = 0;
                                keyword = "";
                                break;
                            case 61:
                                state = 3;
                                break;
                            // The underscore becomes part of the key, so the tokens a, _ and b
                            // build the key "a_b".
                            case 95:
                                keyword = keyword + (char)token;
                                state = 2;
                                break;
                            default:
                                state = TokenParser.processSyntaxError(tokenizer, delimiterLevel);
                                keyword = "";
                                break;
                        }
                        break;
                    case 3:
                        switch (token)
                        {
                            case -3:
                            case 34:
                                // A quoted or word value counts only for the NAME key; other keys
                                // with text values are ignored.
                                if (java.lang.String.instancehelper_compareTo(keyword, NAME) == 0)
                                {
                                    m_charSetName = tokenizer.sval;
                                    done = checkAllData();
                                }

                                TokenParser.skipToEol(tokenizer);
                                state = 0;
                                keyword = "";
                                break;
                            case -2:
                                // -2 is StreamTokenizer.TT_NUMBER; nval is a double, and the cast
                                // drops any fraction.
                                int value = (int)tokenizer.nval;
                                if (java.lang.String.instancehelper_compareTo(keyword, ID) == 0)
                                {
                                    m_charSetId = value;
                                    done = checkAllData();
                                }
                                else if (java.lang.String.instancehelper_compareTo(keyword, REPLACEMENTCHAR) == 0)
                                {
                                    // A parsed zero defers to TokenParser.getInteger on the same
                                    // tokenizer, so a value such as 0x3F that the number scanner
                                    // stops at 0 is read further.
                                    m_oraCharReplacement = ((value != 0) ? value : TokenParser.getInteger(tokenizer));
                                    done = checkAllData();
                                }
                                else if (java.lang.String.instancehelper_compareTo(keyword, MBREPLACEMENTCHAR) == 0)
                                {
                                    m_defaultMultibyteReplacementChar = ((value != 0) ? value : TokenParser.getInteger(tokenizer));
                                    done = checkAllData();
                                }

                                TokenParser.skipToEol(tokenizer);
                                state = 0;
                                keyword = "";
                                break;
                            // 123 is "{"; the whole braced block is skipped whatever its key, and
                            // only XTRAUNICODEMAPPING leaves a trace.
                            case 123:
                                if (java.lang.String.instancehelper_compareTo(keyword, XTRAUNICODEMAPPING) == 0)
                                    m_haveExtraUnicodeMapping = true;

                                delimiterLevel = 2;
                                TokenParser.skipToEndOfDelimiter(tokenizer, delimiterLevel);
                                state = 0;
                                keyword = "";
                                break;
                            default:
                                state = TokenParser.processSyntaxError(tokenizer, delimiterLevel);
                                keyword = "";
                                break;
                        }
                        break;
                    default:
                        state = TokenParser.processSyntaxError(tokenizer, delimiterLevel);
                        keyword = "";
                        break;
                }
            }
        }
        
        /// <summary>
        /// Prefers the multibyte replacement and falls back to the single-byte one; for example, 0
        /// and 63 give 63, while 41377 and 63 give 41377.
        /// </summary>
        internal virtual int get2ByteOraCharReplacement()
        {
            int defaultMultibyteReplacementChar;
            if ((defaultMultibyteReplacementChar = m_defaultMultibyteReplacementChar) == 0)
                return m_oraCharReplacement;

            return defaultMultibyteReplacementChar;
        }
        
        internal virtual int getCharSetId()
        {
            return m_charSetId;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual string getCharSetIdHex()
        {
            return java.lang.Integer.toHexString(m_charSetId);
        }
        
        internal virtual string getCharSetName()
        {
            return m_charSetName;
        }
        
        internal virtual int getOraCharReplacement()
        {
            return m_oraCharReplacement;
        }
        
        internal virtual int getUcsReplacement()
        {
            return DEFAULT_UCS_REPLACEMENT;
        }
        
        internal virtual bool haveExtraUnicodeMapping()
        {
            return m_haveExtraUnicodeMapping;
        }
        
        /// <summary>
        /// True only when all five values are set, including the extra mapping flag; a file without
        /// that section is therefore read to its end.
        /// </summary>
        internal virtual bool checkAllData()
        {
            return m_charSetName != null && m_charSetId != 0 && m_oraCharReplacement != 0 && m_defaultMultibyteReplacementChar != 0 && m_haveExtraUnicodeMapping;
        }
    }
}
