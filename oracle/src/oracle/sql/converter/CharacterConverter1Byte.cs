/*
 * Converts between a single-byte character set and UTF-16. Decoding reads m_ucsChar, indexed by
 * byte value, directly. Encoding goes through toOracle, which builds the reverse Hashtable
 * m_oraChar from m_ucsChar if it is missing, as after deserialization, because that map is not
 * serialized. Each conversion has a strict form that throws SQLException on the first unmappable
 * unit and a form that substitutes the replacement value.
 */
using System;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

namespace oracle.sql.converter
{
    /// <summary>
    /// Converter for a single-byte character set: m_ucsChar maps each byte to its Unicode char
    /// (-1 where the byte has none); the reverse map is built from it.
    /// </summary>
    [Serializable]
    public class CharacterConverter1Byte : CharacterConverter
    {
        /// <summary>
        /// 256 entries, one per byte value, each a UTF-16 code unit or -1.
        /// </summary>
        public int[] m_ucsChar;

        /// <summary>
        /// Written for a char with no byte: '?' from the constructor.
        /// </summary>
        public byte m_oraCharReplacement;

        /// <summary>
        /// Written for a byte with no char: U+FFFD.
        /// </summary>
        public int m_ucsReplacement;

        [NonSerialized]
        private java.util.Hashtable m_oraChar;

        public CharacterConverter1Byte()
        {
            this.m_groupId = 0;
            this.m_ucsChar = new int[256];
            System.Array.Fill(this.m_ucsChar, -1);
            this.m_oraCharReplacement = (byte) '?';
            this.m_ucsReplacement = '\uFFFD';
        }

        protected CharacterConverter1Byte(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override void buildUnicodeToOracleMapping()
        {
            java.util.Hashtable map = new java.util.Hashtable();
            for (int b = 0; b < this.m_ucsChar.Length; b++)
            {
                // When several bytes map to one char, the lowest byte wins: if bytes 65 and 193
                // both map to the same char, encoding gives 65.
                if (this.m_ucsChar[b] != -1 && map.get(java.lang.Integer.valueOf(this.m_ucsChar[b])) == null)
                    map.put(java.lang.Integer.valueOf(this.m_ucsChar[b]), java.lang.Integer.valueOf(b));
            }
            // Extra rows are {char, byte} and are put after the table, so they override it.
            if (this.extraUnicodeToOracleMapping != null)
                foreach (int[] row in this.extraUnicodeToOracleMapping)
                    map.put(java.lang.Integer.valueOf(row[0]), java.lang.Integer.valueOf(row[1]));
            this.m_oraChar = map;
        }

        private int toOracle(char c)
        {
            if (this.m_oraChar == null)
                this.buildUnicodeToOracleMapping();
            // A char with neither a table entry nor an extra row gives -1.
            object code = this.m_oraChar.get(java.lang.Integer.valueOf(c));
            return code == null ? -1 : ((java.lang.Integer) code).intValue();
        }

        public override string toUnicodeString(byte[] barr, int i1, int i2)
        {
            // i1 is the start offset and i2 the count; each byte gives one char.
            char[] chars = new char[i2];
            for (int i = 0; i < i2; i++)
            {
                // A C# byte is 0 to 255, so the index stays inside the 256-entry table.
                int c = this.m_ucsChar[barr[i1 + i]];
                if (c == -1)
                    throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(oracle.core.lmx.CoreException.CONVERSIONERROR));
                chars[i] = (char) c;
            }
            return new string(chars);
        }

        public override string toUnicodeStringWithReplacement(byte[] barr, int i1, int i2)
        {
            char[] chars = new char[i2];
            for (int i = 0; i < i2; i++)
            {
                int c = this.m_ucsChar[barr[i1 + i]];
                chars[i] = (char) (c == -1 ? this.m_ucsReplacement : c);
            }
            return new string(chars);
        }

        public override byte[] toOracleString(string str)
        {
            byte[] bytes = new byte[str.Length];
            // Each UTF-16 unit is looked up alone, so a surrogate pair needs both halves mapped
            // and gives two bytes.
            for (int i = 0; i < str.Length; i++)
            {
                int code = this.toOracle(str[i]);
                if (code < 0)
                    throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(oracle.core.lmx.CoreException.CONVERSIONERROR));
                bytes[i] = (byte) code;
            }
            return bytes;
        }

        public override byte[] toOracleStringWithReplacement(string str)
        {
            byte[] bytes = new byte[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                int code = this.toOracle(str[i]);
                bytes[i] = (byte) (code < 0 ? this.m_oraCharReplacement : code);
            }
            return bytes;
        }

        public override void extractCodepoints(java.util.Vector v)
        {
            for (int b = 0; b < this.m_ucsChar.Length; b++)
            {
                if (this.m_ucsChar[b] != -1)
                    v.addElement(new int[] { b, this.m_ucsChar[b] });
            }
        }

        public override void extractExtraMappings(java.util.Vector v)
        {
            if (this.extraUnicodeToOracleMapping != null)
                foreach (int[] row in this.extraUnicodeToOracleMapping)
                    v.addElement(new int[] { row[0], row[1] });
        }

        public override bool hasExtraMappings()
        {
            return this.extraUnicodeToOracleMapping != null;
        }

        public override char getOraChar1ByteRep()
        {
            return (char) this.m_oraCharReplacement;
        }

        public override char getOraChar2ByteRep()
        {
            // A single-byte set has no two-byte replacement, so '\0' is returned.
            return '\0';
        }

        public override int getUCS2CharRep()
        {
            return this.m_ucsReplacement;
        }
    }
}
