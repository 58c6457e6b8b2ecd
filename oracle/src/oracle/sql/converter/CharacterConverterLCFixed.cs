/*
 * Converts between UCS-2 chars and a fixed four-byte character encoding using lookup tables
 * inherited from CharacterConverterLC, which this class only reads. Encoding sends one char, or a
 * high/low surrogate pair, through m_oraCharLevel1, m_oraCharSurrogateLevel and m_oraCharLevel2.
 * Decoding reads the input in four-byte groups: it matches the first two bytes against
 * m_ucsCharLeadingCode to get a row offset into m_ucsCharLevel1, then indexes m_ucsCharLevel2 with
 * the last two. Each direction has a strict variant that throws SQLException on an unmapped value
 * and a replacement variant that substitutes a configured value.
 */
namespace oracle.sql.converter
{
    [global::System.Serializable()]
    public class CharacterConverterLCFixed : global::oracle.sql.converter.CharacterConverterLC
    {
        /// <summary>
        /// Width in bytes of every encoded character; the decoders below hard-code the same 4 as
        /// their step size.
        /// </summary>
        internal const int ORACHARBYTECNT = 4;
        /// <summary>
        /// Value that toOracleCharacterWithReplacement returns for any char or pair the tables
        /// cannot map; it starts at 0 and is public, so callers can change it.
        /// </summary>
        public int m_4ByteOraCharReplacement;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 55, 232, 59, 231, 71, 7 })]
        public CharacterConverterLCFixed() : base()
        {
            this.m_4ByteOraCharReplacement = 0;
            // Sets the inherited group id to 3, distinct from the 4 set by CharacterConverterSJIS.
            this.m_groupId = 3;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 111, 100, 130, 134, 106, 105, 107, 105, 114, 124, 127, 7, 127, 13, 255, 8, 54, 
        226, 77, 106, 105, 111, 117, 211, 100, 176 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        internal override int toOracleCharacter(char highChar, char lowChar)
        {
            int low = lowChar;
            int high = highChar;
            int result = -1;
            int highIndex;
            int lowIndex;
            // A nonzero lowChar selects the surrogate-pair path; a zero lowChar means highChar is
            // converted on its own.
            if (low != '\0')
            {
                // Each char is split into its upper and lower byte, giving four indexes for a
                // pair; for example high 0xD83D and low 0xDE00 give 0xD8, 0x3D, 0xDE and 0x00.
                highIndex = high >> 8 & 0xFF;
                lowIndex = high & byte.MaxValue;
                int surrogateHighIndex = low >> 8 & 0xFF;
                int surrogateLowIndex = low & byte.MaxValue;
                // Walks the tables in four steps. The high char's upper byte, looked up in
                // m_oraCharLevel1, gives a block start in m_oraCharSurrogateLevel. Adding the high
                // char's lower byte gives a second start there, adding the low char's upper byte
                // gives a start in m_oraCharLevel2, and adding the low char's lower byte gives the
                // code. ushort.MaxValue marks a missing block and -1 an unmapped code, and the &&
                // order stops before a marker is used as an offset.
                if (m_oraCharLevel1[highIndex] != ushort.MaxValue && m_oraCharSurrogateLevel[m_oraCharLevel1[highIndex] + lowIndex] != ushort.MaxValue && m_oraCharSurrogateLevel[m_oraCharSurrogateLevel[m_oraCharLevel1[highIndex] + lowIndex] + surrogateHighIndex] != ushort.MaxValue && m_oraCharLevel2[m_oraCharSurrogateLevel[m_oraCharSurrogateLevel[m_oraCharLevel1[highIndex] + lowIndex] + surrogateHighIndex] + surrogateLowIndex] != -1)
                    result = m_oraCharLevel2[m_oraCharSurrogateLevel[m_oraCharSurrogateLevel[m_oraCharLevel1[highIndex] + lowIndex] + surrogateHighIndex] + surrogateLowIndex];
            }
            else
            {
                highIndex = high >> 8 & 0xFF;
                lowIndex = high & byte.MaxValue;
                // Single-char path: the upper byte picks a block through m_oraCharLevel1 and the
                // lower byte indexes into it in m_oraCharLevel2, with the same marker checks.
                if (m_oraCharLevel1[highIndex] != ushort.MaxValue && m_oraCharLevel2[m_oraCharLevel1[highIndex] + lowIndex] != -1)
                    result = m_oraCharLevel2[m_oraCharLevel1[highIndex] + lowIndex];
            }
            // result is still -1 whenever any level lacked an entry, so every unmapped input
            // reaches this exception.
            if (result == -1)
            {
                throw new global::java.sql.SQLException(global::oracle.sql.converter.CharacterConverter.EX_MAP_UCS_TO_ORACLE);
            }
            return result;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 101, 132, 130, 134, 106, 105, 107, 105, 114, 124, 127, 7, 127, 13, 255, 8, 54, 
        226, 77, 106, 105, 111, 117, 211, 100, 135 })]
        internal override int toOracleCharacterWithReplacement(char highChar, char lowChar)
        {
            int low = lowChar;
            int high = highChar;
            int result = -1;
            int highIndex;
            int lowIndex;
            if (low != '\0')
            {
                highIndex = high >> 8 & 0xFF;
                lowIndex = high & byte.MaxValue;
                int surrogateHighIndex = low >> 8 & 0xFF;
                int surrogateLowIndex = low & byte.MaxValue;
                if (m_oraCharLevel1[highIndex] != ushort.MaxValue && m_oraCharSurrogateLevel[m_oraCharLevel1[highIndex] + lowIndex] != ushort.MaxValue && m_oraCharSurrogateLevel[m_oraCharSurrogateLevel[m_oraCharLevel1[highIndex] + lowIndex] + surrogateHighIndex] != ushort.MaxValue && m_oraCharLevel2[m_oraCharSurrogateLevel[m_oraCharSurrogateLevel[m_oraCharLevel1[highIndex] + lowIndex] + surrogateHighIndex] + surrogateLowIndex] != -1)
                    result = m_oraCharLevel2[m_oraCharSurrogateLevel[m_oraCharSurrogateLevel[m_oraCharLevel1[highIndex] + lowIndex] + surrogateHighIndex] + surrogateLowIndex];
            }
            else
            {
                highIndex = high >> 8 & 0xFF;
                lowIndex = high & byte.MaxValue;
                if (m_oraCharLevel1[highIndex] != ushort.MaxValue && m_oraCharLevel2[m_oraCharLevel1[highIndex] + lowIndex] != -1)
                    result = m_oraCharLevel2[m_oraCharLevel1[highIndex] + lowIndex];
            }
            // The lookups match toOracleCharacter, but an unmapped char or pair yields
            // m_4ByteOraCharReplacement instead of an exception.
            if (result == -1)
                return this.m_4ByteOraCharReplacement;
            return result;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 98, 230, 71, 133, 107, 37, 162, 135, 144, 107, 109, 37, 227, 70, 106, 33, 131, 
        202, 112, 118, 21, 226, 69, 208, 114, 127, 2, 31, 5, 194, 222, 102, 133, 226, 27, 
        241, 104, 240, 19, 231, 111, 99, 144 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public override string toUnicodeString(byte[] barr, int i1, int i2)
        {
            // Reads the input four bytes at a time from offset i1, with i2 counting the bytes
            // still to read.
            string str = global::java.lang.String.newhelper();
            while (i2 >= 4)
            {
                // The first two bytes form an unsigned 16-bit leading code. The sbyte cast
                // sign-extends, and masking with 65280 keeps only the high byte, so bytes 0x9A
                // 0x01 give 0x9A01.
                int leadingCode = (sbyte)barr[i1] << 8 & 65280 | barr[i1 + 1];
                bool matched = false;
                // Linear search of m_ucsCharLeadingCode, whose entries pair a leading code with a
                // row offset into m_ucsCharLevel1.
                for (int index = 0; index < m_ucsCharLeadingCode.Length; ++index)
                {
                    if (leadingCode == m_ucsCharLeadingCode[index][0])
                    {
                        int offset = m_ucsCharLeadingCode[index][1];
                        int code = (sbyte)barr[i1 + 2] << 8 & 65280 | barr[i1 + 3];
                        // The high byte of the last two bytes, plus the offset, selects the
                        // m_ucsCharLevel1 row; the low byte is the position inside the
                        // m_ucsCharLevel2 block that row points to.
                        int level1Index = (code >> 8 & byte.MaxValue) + offset;
                        int level2Index = code & byte.MaxValue;
                        int ucsChar;
                        if (m_ucsCharLevel1[level1Index] != ushort.MaxValue && m_ucsCharLevel2[m_ucsCharLevel1[level1Index] + level2Index] != -1)
                        {
                            ucsChar = m_ucsCharLevel2[m_ucsCharLevel1[level1Index] + level2Index];
                        }
                        else
                        {
                            throw new global::java.sql.SQLException(global::oracle.sql.converter.CharacterConverter.EX_MAP_ORACLE_TO_UCS);
                        }
                        // Masking with 4294967295L reads the int as unsigned, so any value above
                        // 0xFFFF, negative ints included, becomes two chars: the upper 16 bits
                        // first, then the lower 16.
                        if ((ucsChar & 4294967295L) > 65535L)
                        {
                            str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)(ucsChar >> 16)).toString();
                            str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)(ucsChar & ushort.MaxValue)).toString();
                        }
                        else
                        {
                            str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)ucsChar).toString();
                        }
                        i2 += -4;
                        i1 += 4;
                        matched = true;
                        break;
                    }
                }
                // A leading code with no table entry cannot be decoded, so the strict decoder
                // fails here.
                if (!matched)
                {
                    throw new global::java.sql.SQLException(global::oracle.sql.converter.CharacterConverter.EX_MAP_ORACLE_TO_UCS);
                }
            }
            // One to three leftover bytes cannot form a character; for example, i2 = 10 decodes
            // two groups and then throws on the remaining 2. A zero length returns the empty
            // string.
            if (i2 != 0)
            {
                throw new global::java.sql.SQLException(global::oracle.sql.converter.CharacterConverter.EX_MAP_ORACLE_TO_UCS);
            }
            return str;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 171, 230, 70, 133, 107, 37, 130, 135, 135, 144, 108, 109, 37, 227, 70, 106, 34, 
        131, 138, 112, 118, 20, 226, 69, 135, 226, 42, 241, 91, 113, 127, 1, 31, 4, 194, 
        189, 102, 229, 23, 231, 108 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string toUnicodeStringWithReplacement(byte[] barr, int i1, int i2)
        {
            string str = global::java.lang.String.newhelper();
            while (i2 >= 4)
            {
                int leadingCode = (sbyte)barr[i1] << 8 & 65280 | barr[i1 + 1];
                // Starting from the replacement means that a leading code with no table entry,
                // like an unmapped code, yields m_ucsCharReplacement.
                int ucsChar = m_ucsCharReplacement;
                for (int index = 0; index < m_ucsCharLeadingCode.Length; ++index)
                {
                    if (leadingCode == m_ucsCharLeadingCode[index][0])
                    {
                        int offset = m_ucsCharLeadingCode[index][1];
                        int code = (sbyte)barr[i1 + 2] << 8 & 65280 | barr[i1 + 3];
                        int level1Index = (code >> 8 & byte.MaxValue) + offset;
                        int level2Index = code & byte.MaxValue;
                        if (m_ucsCharLevel1[level1Index] != ushort.MaxValue && m_ucsCharLevel2[m_ucsCharLevel1[level1Index] + level2Index] != -1)
                        {
                            ucsChar = m_ucsCharLevel2[m_ucsCharLevel1[level1Index] + level2Index];
                            break;
                        }
                        ucsChar = m_ucsCharReplacement;
                        break;
                    }
                }
                if ((ucsChar & 4294967295L) > 65535L)
                {
                    str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)(ucsChar >> 16)).toString();
                    str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)(ucsChar & ushort.MaxValue)).toString();
                }
                else
                {
                    str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)ucsChar).toString();
                }
                i2 += -4;
                i1 += 4;
            }
            // Fewer than four trailing bytes end the loop and are dropped without output, whereas
            // toUnicodeString throws on them.
            return str;
        }

        [global::IKVM.Attributes.HideFromJava]
        protected CharacterConverterLCFixed(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
