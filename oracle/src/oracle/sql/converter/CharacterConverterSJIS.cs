/*
 * Decodes a mixed single- and double-byte encoding into a string. It decides for each byte whether
 * it stands alone or leads a two-byte code, and passes each resulting code to the inherited
 * toUnicode or toUnicodeWithReplacement. Bytes 0–127 and 161–223 are single codes, while bytes
 * 128–160 and 224–255 pair with the next byte. When a lead byte is the last byte in the range, the
 * strict decoder throws SQLException and the replacement decoder converts it on its own.
 */
namespace oracle.sql.converter
{
    [global::System.Serializable()]
    public class CharacterConverterSJIS : global::oracle.sql.converter.CharacterConverter12Byte
    {
        /// <summary>
        /// Bounds of the high-bit byte range decoded as single-byte codes; the decoders test the
        /// same values as the literals 161 and 223.
        /// </summary>
        internal const short MIN_8BIT_SB = 161;
        internal const short MAX_8BIT_SB = 223;

        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InitializeSjisStatics()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 7, 136, 7 })]
        public CharacterConverterSJIS() : base()
        {
            // Sets the inherited group id to 4, distinct from the 3 set by
            // CharacterConverterLCFixed.
            this.m_groupId = 4;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 26, 196, 102, 162, 165, 100, 104, 205, 134, 107, 37, 130, 228, 60, 226, 76, 240, 70, 
        105, 114, 127, 2, 31, 5, 194, 190, 228, 29, 231, 101 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public override string toUnicodeString(byte[] barr, int i1, int i2)
        {
            // end is exclusive: i2 is the number of bytes to read starting at i1.
            int end = i1 + i2;
            string str = global::java.lang.String.newhelper();
            for (int index = i1; index < end; ++index)
            {
                int code = barr[index];
                // Lead-byte test: a byte above 223, or from 128 to 160, starts a two-byte code;
                // for example, 0x81 leads a pair, while 0xB1 (177) and 0x41 are converted alone.
                if (code > 223 || code > 127 && code < 161)
                {
                    if (index < end - 1)
                    {
                        // The lead byte is shifted up eight bits, masked with HIBYTEMASK and ORed
                        // with the following byte; the extra increment skips that trail byte on
                        // the next pass.
                        code = (sbyte)barr[index] << 8 & global::oracle.sql.converter.CharacterConverter.HIBYTEMASK | barr[index + 1];
                        ++index;
                    }
                    else
                    {
                        throw new global::java.sql.SQLException(global::oracle.sql.converter.CharacterConverter.EX_MAP_ORACLE_TO_UCS);
                    }
                }
                int ucsChar = this.toUnicode(code);
                // Read as unsigned, a code above 0xFFFF is written as two chars, upper 16 bits
                // first.
                if ((ucsChar & 4294967295L) > 65535L)
                {
                    str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)(ucsChar >> 16)).toString();
                    str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)(ucsChar & ushort.MaxValue)).toString();
                }
                else
                {
                    str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)ucsChar).toString();
                }
            }
            return str;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 84, 196, 102, 162, 165, 230, 71, 104, 109, 198, 107, 37, 130, 196, 105, 114, 127, 2, 31, 
        5, 194, 190, 228, 34, 231, 96 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string toUnicodeStringWithReplacement(byte[] barr, int i1, int i2)
        {
            int end = i1 + i2;
            string str = global::java.lang.String.newhelper();
            for (int index = i1; index < end; ++index)
            {
                int code = barr[index];
                if (code > 223 || code > 127 && code < 161)
                {
                    // A lead byte at the end of the range is not combined; it goes to
                    // toUnicodeWithReplacement as a single-byte code instead of raising an error.
                    if (index < end - 1)
                    {
                        code = (sbyte)barr[index] << 8 & global::oracle.sql.converter.CharacterConverter.HIBYTEMASK | barr[index + 1];
                        ++index;
                    }
                }
                int ucsChar = this.toUnicodeWithReplacement(code);
                if ((ucsChar & 4294967295L) > 65535L)
                {
                    str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)(ucsChar >> 16)).toString();
                    str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)(ucsChar & ushort.MaxValue)).toString();
                }
                else
                {
                    str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)ucsChar).toString();
                }
            }
            return str;
        }

        [global::IKVM.Attributes.HideFromJava]
        static CharacterConverterSJIS()
        {
            global::oracle.sql.converter.CharacterConverter12Byte.DoNothing();
        }

        [global::IKVM.Attributes.HideFromJava]
        protected CharacterConverterSJIS(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
