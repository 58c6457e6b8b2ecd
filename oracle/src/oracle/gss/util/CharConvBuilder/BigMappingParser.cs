/*
 * Parses the body of a character mapping written as "source : target" pairs separated by commas
 * and closed by '}', passing each completed pair to the MappingSetter held by the base class.
 * buildMappingTable runs a small state machine over StreamTokenizer tokens: 0 waits for a source
 * number, 14 for ':', 9 for the target and 15 for ',' or '}'. A pair is sent to the setter only
 * once the token after it is read, and any syntax or setter error stops parsing with false.
 */
namespace oracle.gss.util.CharConvBuilder {
    using System.Runtime.CompilerServices;

    using IKVM.Attributes;

    using java.io;
    using java.lang;

    public class BigMappingParser : oracle.gss.util.CharConvBuilder.MappingParser {
        private static long INTEGERMASK;
        private const bool DEBUG = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static void __clinit() {
        }

        static BigMappingParser() {
            // All 64 bits are set, so the mask leaves a value from TokenParser.getLong unchanged
            // and the sign checks below see the value as returned.
            INTEGERMASK = -1L;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 187, 11})]
        internal BigMappingParser(string name, StreamTokenizer tokenizer, MappingSetter setter)
            : base(name, tokenizer, setter) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"java.io.IOException"})]
        [LineNumberTable(new byte[] {
                    7, 98, 99, 131, 229, 70, 191, 16, 183, 110, 132, 227, 61, 229, 71, 143, 33, 42, 170, 97, 33, 134, 226, 70, 226, 69,
                    133, 104, 130, 99, 165, 110, 132, 104, 130, 99, 165, 244, 78, 104, 34, 167, 127, 6, 194, 101, 34, 226, 69, 226, 69,
                    104, 226, 159, 169, 238, 160, 91
                })]
        internal override bool buildMappingTable(StreamTokenizer tokenizer, int delimiter) {
            int state = 0;
            long sourceCodePoint = 0L;
            long targetCodePoint = 0L;
            int token;
            // Token codes follow java.io.StreamTokenizer: -1 is end of input and -2 a number; 125,
            // 58 and 44 are '}', ':' and ','. Reaching the end of input returns true and drops any
            // unfinished pair.
            while ((token = tokenizer.nextToken()) != -1) {
                if (state == 0) {
                    // In this state, tokens other than a number or '}' are skipped without error.
                    if (token == -2) {
                        if ((sourceCodePoint = TokenParser.getLong(tokenizer) & INTEGERMASK) >= 0L) {
                            state = 14;

                            continue;
                        }

                        // A negative source is printed in hexadecimal to standard error before the
                        // syntax error is reported.
                        java.lang.System.err.println(new java.lang.StringBuffer("sourceCodePoint = ").append(Long.toHexString(sourceCodePoint))
                            .toString());
                        TokenParser.processSyntaxError(tokenizer, delimiter);

                        return false;
                    }

                    if (token == 125) {
                        return true;
                    }
                } else if (state == 14) {
                    if (token != 58) {
                        TokenParser.processSyntaxError(tokenizer, delimiter);

                        return false;
                    }

                    state = 9;
                } else if (state == 9) {
                    // The target is read without checking the token kind; only a negative value is
                    // rejected.
                    if ((targetCodePoint = TokenParser.getLong(tokenizer) & INTEGERMASK) < 0L) {
                        TokenParser.processSyntaxError(tokenizer, delimiter);

                        return false;
                    }

                    state = 15;
                } else if (state == 15) {
                    if (token != 44 && token != 125) {
                        TokenParser.processSyntaxError(tokenizer, delimiter);

                        return false;
                    }

                    // Both code points are narrowed to int, keeping their low 32 bits. For "65 :
                    // 97 , 66 : 98 }" this calls set(65, 97) on the ',' and set(66, 98) on the
                    // '}', then returns true.
                    if (!this.m_setter.set((int)sourceCodePoint, (int)targetCodePoint)) {
                        // The message carries the tokenizer's current line so the bad pair can be
                        // found in the source.
                        this.m_setter.printErrorMsg(new java.lang.StringBuffer("      Error at line ").append(tokenizer.lineno()).toString());

                        return false;
                    }

                    if (token == 44) {
                        state = 0;

                        continue;
                    }

                    return true;
                }
            }

            return true;
        }
    }
}
