using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

namespace oracle.sql.converter
{
    /// <summary>
    /// Base of the table-driven converters between a database character set and Unicode. Each
    /// converter is a serialized object in the archive, found by its Oracle character set id;
    /// m_groupId tells which CharacterSet class drives it.
    /// </summary>
    [Serializable]
    public abstract class CharacterConverter : java.lang.Object
    {
        private static readonly java.util.Hashtable converters = new java.util.Hashtable();

        internal const int HIBYTEMASK = 65280;

        internal static readonly string EX_MAP_ORACLE_TO_UCS = "Fail to convert a database character to Unicode";

        internal static readonly string EX_MAP_UCS_TO_ORACLE = "Fail to convert a Unicode character to the database character set";

        /// <summary>Pairs {Unicode value, database code} that the Unicode-to-database map takes on top of the scanned ones.</summary>
        public int[][] extraUnicodeToOracleMapping;

        public int m_groupId;

        public int m_oracleId;

        public CharacterConverter()
        {
        }

        protected CharacterConverter(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// The converter of a character set id, read once from the archive entry
        /// lx2XXXX.glb (XXXX the id in hex); null when the archive has none.
        /// </summary>
        public static CharacterConverter getInstance(int oracleId)
        {
            lock (converters)
            {
                object cached = converters.get(java.lang.Integer.valueOf(oracleId));
                if (cached != null)
                    return (CharacterConverter) cached;
                string name = "/oracle/sql/converter_xcharset/lx2" + java.lang.Integer.toHexString(0x10000 + oracleId).Substring(1) + ".glb";
                CharacterConverter converter = new oracle.sql.ConverterArchive().readObj(name) as CharacterConverter;
                if (converter != null)
                    converters.put(java.lang.Integer.valueOf(oracleId), converter);
                return converter;
            }
        }

        /// <summary>Class-initialization hook: a call makes sure the static initialization has run.</summary>
        internal static void DoNothing()
        {
        }

        /// <summary>
        /// Notes the 256-slot blocks a mapping for this Unicode value will take: for a surrogate
        /// pair (high &lt;&lt; 16 | low) a surrogate block per first byte and per first two bytes and a
        /// leaf block per first three; for a BMP char a leaf block per high byte.
        /// </summary>
        internal void storeMappingRange(int unicode, java.util.Hashtable surrogateRanges, java.util.Hashtable level2Ranges)
        {
            int byte1 = unicode >> 24 & 255;
            if (byte1 >= 216 && byte1 < 220)
            {
                if (surrogateRanges.get(java.lang.Integer.valueOf(byte1)) == null)
                    surrogateRanges.put(java.lang.Integer.valueOf(byte1), new char[256]);
                if (surrogateRanges.get(java.lang.Integer.valueOf(unicode >> 16 & 65535)) == null)
                    surrogateRanges.put(java.lang.Integer.valueOf(unicode >> 16 & 65535), new char[256]);
                if (level2Ranges.get(java.lang.Integer.valueOf(unicode >> 8 & 16777215)) == null)
                    level2Ranges.put(java.lang.Integer.valueOf(unicode >> 8 & 16777215), new char[256]);
            }
            else if (level2Ranges.get(java.lang.Integer.valueOf(unicode >> 8 & 255)) == null)
            {
                level2Ranges.put(java.lang.Integer.valueOf(unicode >> 8 & 255), new char[256]);
            }
        }

        public virtual int getGroupId()
        {
            return this.m_groupId;
        }

        [Throws(new string[] { "java.sql.SQLException" })]
        public abstract string toUnicodeString(byte[] barr, int i1, int i2);

        public abstract string toUnicodeStringWithReplacement(byte[] barr, int i1, int i2);

        [Throws(new string[] { "java.sql.SQLException" })]
        public abstract byte[] toOracleString(string str);

        public abstract byte[] toOracleStringWithReplacement(string str);

        public abstract void buildUnicodeToOracleMapping();

        public abstract void extractCodepoints(java.util.Vector v);

        public abstract void extractExtraMappings(java.util.Vector v);

        public abstract bool hasExtraMappings();

        public abstract char getOraChar1ByteRep();

        public abstract char getOraChar2ByteRep();

        public abstract int getUCS2CharRep();
    }
}
