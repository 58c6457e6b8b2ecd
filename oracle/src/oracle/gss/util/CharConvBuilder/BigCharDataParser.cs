/*
 * Reads a character-set definition stream with a small state machine that builds a key from words
 * joined by underscores, expects an equals sign, then reads a string, number or braced value.
 * Recognised keys fill the charset name, ID, replacement characters and extra-mapping flag held by
 * the base parser. After each name, ID or replacement assignment, checkAllData decides whether
 * reading can stop. Syntax errors are passed to TokenParser.processSyntaxError together with the
 * current delimiter mode, and its return value becomes the next state.
 */
namespace oracle.gss.util.CharConvBuilder {
    using System.Runtime.CompilerServices;

    using IKVM.Attributes;

    using java.io;

    /// <summary>
    /// Reads key = value lines from a character-set definition file and stops once checkAllData
    /// reports every needed field set.
    /// </summary>
    public class BigCharDataParser : oracle.gss.util.CharConvBuilder.CharDataParser {
        private const bool DEBUG = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"java.io.IOException"})]
        [LineNumberTable(new byte[] {
                    159, 191, 136, 103, 162, 98, 103, 99, 229, 74, 219, 102, 230, 75, 127, 4, 98, 227, 50, 229, 89,
                    97, 2, 166, 167, 229, 71, 189, 127, 1, 130, 165, 98, 165, 97, 34, 133, 98, 103, 229, 73, 97,
                    2, 166, 103, 229, 74, 255, 12, 69, 142, 108, 135, 102, 98, 103, 229, 69, 109, 142, 104, 231,
                    61, 229, 69, 142, 101, 39, 130, 2, 165, 231, 59, 226, 71, 142, 97, 100, 39, 130, 226, 61, 197,
                    135, 102, 98, 103, 165, 142, 135, 99, 104, 98, 103, 194, 97, 2, 166, 103, 226, 73, 97, 34, 134,
                    103, 226, 159, 94, 108, 230, 52
                })]
        internal BigCharDataParser(FileInputStream input) {
            StreamTokenizer tokenizer = TokenParser.getTokenizer(input);
            // The loop reads the next token before it tests done, so one token past the finishing
            // assignment is consumed before the loop exits.
            int done = 0;
            // States: 0 waits for the start of a key, 1 follows a key word, 2 follows an
            // underscore, and 3 follows the equals sign.
            int state = 0;
            string key = "";
            // Reset to 1 whenever a key word is read, and set to 2 after a brace.
            int delimiter = 1;
            int token;
            // Reading ends at end of stream or once done is set.
            while ((token = tokenizer.nextToken()) != -1 && done == 0) {
                switch (state) {
                    case 0:
                    // State 2 follows an underscore, so the next word is appended and keys such as
                    // A_B are built from pieces.
                    case 2: {
                        // StreamTokenizer reports words as -3 and quoted strings as the quote
                        // character 34, so both can start or extend a key.
                        if (token == -3 || token == 34) {
                            // In state 0 the key is empty, so this starts a new key; in state 2 it
                            // adds the piece after the underscore.
                            key = new java.lang.StringBuffer(java.lang.String.valueOf(key)).append(tokenizer.sval).toString();
                            state = 1;
                            delimiter = 1;
                        } else {
                            // The partial key is dropped so the next key starts empty.
                            state = TokenParser.processSyntaxError(tokenizer, delimiter);
                            key = "";
                        }

                        break;
                    }
                    case 1: {
                        if (token == -3) {
                            // A second word right after a key is not an assignment; the rest of
                            // the delimited item is skipped.
                            TokenParser.skipToEndOfDelimiter(tokenizer, delimiter);
                            state = 0;
                            key = "";
                        } else if (token == 61) {
                            state = 3;
                        } else if (token == 95) {
                            key = new java.lang.StringBuffer(java.lang.String.valueOf(key)).append((char)token).toString();
                            state = 2;
                        } else {
                            state = TokenParser.processSyntaxError(tokenizer, delimiter);
                            key = "";
                        }

                        break;
                    }
                    case 3: {
                        if (token == -3 || token == 34) {
                            // compareTo returning 0 is an exact, case-sensitive match.
                            if (java.lang.String.instancehelper_compareTo(key, (object)CharDataParser.NAME) == 0) {
                                this.m_charSetName = tokenizer.sval;
                                done = this.checkAllData() ? 1 : 0;
                            }

                            // String values for any key other than NAME are ignored, and the rest
                            // of their line is skipped.
                            TokenParser.skipToEol(tokenizer);
                            state = 0;
                            key = "";
                        } else if (token == -2) {
                            // Numeric values are truncated toward zero.
                            int value = IKVM.Runtime.ByteCodeHelper.d2i(tokenizer.nval);
                            // Numbers under unrecognised keys are dropped without error.
                            if (java.lang.String.instancehelper_compareTo(key, (object)CharDataParser.ID) == 0) {
                                this.m_charSetId = value;
                                done = this.checkAllData() ? 1 : 0;
                            } else if (java.lang.String.instancehelper_compareTo(key, (object)CharDataParser.REPLACEMENTCHAR) == 0) {
                                // A number read as zero is read again with getLong, as with a 0x
                                // prefix the tokenizer sees only the leading 0.
                                this.m_oraCharReplacement = value != 0 ? value : (int)TokenParser.getLong(tokenizer);
                                done = this.checkAllData() ? 1 : 0;
                            } else if (java.lang.String.instancehelper_compareTo(key, (object)CharDataParser.MBREPLACEMENTCHAR) == 0) {
                                this.m_defaultMultibyteReplacementChar = value != 0 ? value : (int)TokenParser.getLong(tokenizer);
                                done = this.checkAllData() ? 1 : 0;
                            }

                            TokenParser.skipToEol(tokenizer);
                            state = 0;
                            key = "";
                        } else if (token == 123) {
                            // The braced block is skipped for every key; its contents are not
                            // parsed here, and only XTRAUNICODEMAPPING records that it was
                            // present.
                            if (java.lang.String.instancehelper_compareTo(key, (object)CharDataParser.XTRAUNICODEMAPPING) == 0) {
                                this.m_haveExtraUnicodeMapping = true;
                            }

                            // From here on, syntax errors skip to the end of a braced block
                            // instead of a line.
                            delimiter = 2;
                            TokenParser.skipToEndOfDelimiter(tokenizer, delimiter);
                            state = 0;
                            key = "";
                        } else {
                            state = TokenParser.processSyntaxError(tokenizer, delimiter);
                            key = "";
                        }

                        break;
                    }
                    default: {
                        // Any state value outside 0 to 3 is handled as a syntax error.
                        state = TokenParser.processSyntaxError(tokenizer, delimiter);
                        key = "";

                        break;
                    }
                }
            }
        }
    }
}
