using System;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

namespace oracle.sql.converter
{
    /// <summary>
    /// Converter for a single-byte character set: m_ucsChar maps each byte to its Unicode char
    /// (0xFFFF where the byte has none); the reverse map is built from it.
    /// </summary>
    [Serializable]
    public class CharacterConverter1Byte : CharacterConverter
    {
        public char[] m_ucsChar;

        public char m_1ByteOraCharReplacement;

        public char m_ucsCharReplacement;

        [NonSerialized]
        private java.util.Hashtable m_oraChar;

        public CharacterConverter1Byte()
        {
            this.m_groupId = 0;
            this.m_ucsChar = new char[256];
            this.m_1ByteOraCharReplacement = '?';
            this.m_ucsCharReplacement = '\uFFFD';
        }

        protected CharacterConverter1Byte(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override void buildUnicodeToOracleMapping()
        {
            java.util.Hashtable map = new java.util.Hashtable();
            for (int b = 0; b < this.m_ucsChar.Length; b++)
            {
                if (this.m_ucsChar[b] != '\uFFFF' && map.get(java.lang.Integer.valueOf(this.m_ucsChar[b])) == null)
                    map.put(java.lang.Integer.valueOf(this.m_ucsChar[b]), java.lang.Integer.valueOf(b));
            }
            this.m_oraChar = map;
        }

        private int toOracle(char c)
        {
            if (this.m_oraChar == null)
                this.buildUnicodeToOracleMapping();
            object code = this.m_oraChar.get(java.lang.Integer.valueOf(c));
            return code == null ? -1 : ((java.lang.Integer) code).intValue();
        }

        public override string toUnicodeString(byte[] barr, int i1, int i2)
        {
            char[] chars = new char[i2];
            for (int i = 0; i < i2; i++)
            {
                chars[i] = this.m_ucsChar[barr[i1 + i]];
                if (chars[i] == '\uFFFF')
                    throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(oracle.core.lmx.CoreException.CONVERSIONERROR));
            }
            return new string(chars);
        }

        public override string toUnicodeStringWithReplacement(byte[] barr, int i1, int i2)
        {
            char[] chars = new char[i2];
            for (int i = 0; i < i2; i++)
            {
                char c = this.m_ucsChar[barr[i1 + i]];
                chars[i] = c == '\uFFFF' ? this.m_ucsCharReplacement : c;
            }
            return new string(chars);
        }

        public override byte[] toOracleString(string str)
        {
            byte[] bytes = new byte[str.Length];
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
                bytes[i] = (byte) (code < 0 ? this.m_1ByteOraCharReplacement : code);
            }
            return bytes;
        }

        public override void extractCodepoints(java.util.Vector v)
        {
            for (int b = 0; b < this.m_ucsChar.Length; b++)
            {
                if (this.m_ucsChar[b] != '\uFFFF')
                    v.addElement(new int[] { b, this.m_ucsChar[b] });
            }
        }

        public override void extractExtraMappings(java.util.Vector v)
        {
        }

        public override bool hasExtraMappings()
        {
            return false;
        }

        public override char getOraChar1ByteRep()
        {
            return this.m_1ByteOraCharReplacement;
        }

        public override char getOraChar2ByteRep()
        {
            return '\0';
        }

        public override int getUCS2CharRep()
        {
            return this.m_ucsCharReplacement;
        }
    }
}
