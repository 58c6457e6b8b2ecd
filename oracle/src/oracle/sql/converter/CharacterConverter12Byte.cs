/*
 * Converts between Unicode text and a character set whose codes are one or two bytes, using lookup
 * tables indexed one byte at a time. Decoding goes through a two-level table from a 16-bit code to
 * a Unicode value. The encoding tables are built by buildUnicodeToOracleMapping, which decodes
 * every code and adds any extraUnicodeToOracleMapping rows. Those tables stay null until they are
 * filled, so they must be built before toOracleString or toOracleCharacter runs. Each direction
 * has a strict form that throws SQLException on an unmapped or malformed character, and a
 * WithReplacement form that substitutes the configured replacement values instead. Byte strings
 * are big-endian: a code above 0xFF is written as two bytes, and when decoding, a byte above 127
 * starts a two-byte code.
 */
using System;
using Array = System.Array;
using System.Runtime.CompilerServices;
using java.lang;
using java.sql;
using java.util;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

namespace oracle.sql.converter
{
    [Serializable]
    public class CharacterConverter12Byte : CharacterConverter
    {
        protected internal static int MAXLIMIT;

        static CharacterConverter12Byte()
        {
            CharacterConverter12Byte.MAXLIMIT = 42000;
        }

        /// <summary>
        /// Serialization constructor that passes everything to the base class.
        /// </summary>
        protected CharacterConverter12Byte(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Decoding level one, indexed by the high byte of a code: it gives the start of that
        /// byte's 256-entry block in m_ucsCharLevel2, or 65535 when no code with that high byte
        /// maps.
        /// </summary>
        public char[] m_ucsCharLevel1 = null;

        /// <summary>
        /// Decoding level two: the Unicode value for each code, or -1 when the code is unmapped. A
        /// value above 0xFFFF holds a surrogate pair, with the high surrogate in the upper 16 bits.
        /// </summary>
        public int[] m_ucsCharLevel2 = null;

        /// <summary>
        /// Unicode value that toUnicodeWithReplacement returns for an unmapped code.
        /// </summary>
        public int m_ucsCharReplacement = 0;
        /// <summary>
        /// Encoding level one has 256 entries, indexed by the high byte of a BMP character or of a
        /// high surrogate, and -1 means no block. For a high byte in 216–219 (0xD8–0xDB) the value
        /// is an offset into m_oraCharSurrogateLevel; otherwise it is an offset into
        /// m_oraCharLevel2.
        /// </summary>
        public int[] m_oraCharLevel1 = null;

        /// <summary>
        /// Middle levels for surrogate pairs, in 256-entry blocks filled with -1. The block reached
        /// from m_oraCharLevel1 is indexed by the high surrogate's low byte and gives another block
        /// here. That block is indexed by the low surrogate's high byte and gives a block start in
        /// m_oraCharLevel2.
        /// </summary>
        public int[] m_oraCharSurrogateLevel = null;

        public char[] m_oraCharLevel2 = null;

        /// <summary>
        /// Written by toOracleCharacterWithReplacement for unmapped characters up to 0x2FFF.
        /// </summary>
        public char m_1ByteOraCharReplacement = '\0';

        /// <summary>
        /// Written for unmapped characters above 0x2FFF, which includes every surrogate pair and,
        /// in toOracleStringWithReplacement, every unpaired high surrogate.
        /// </summary>
        public char m_2ByteOraCharReplacement = '\0';

        internal const short MAX_7BIT = 127;

        internal const int ORACHARMASK = 255;

        internal const int UCSCHARWIDTH = 16;

        internal const int ORACHARWIDTH = 16;

        internal const int BYTEWIDTH = 8;

        /// <summary>
        /// toOracleCharacterWithReplacement picks the two-byte replacement only for a character
        /// above this value (0x2FFF).
        /// </summary>
        internal const int BELOW_CJK = 12287;
        /// <summary>
        /// Maps one UTF-16 character, or a surrogate pair when lowSurrogate is nonzero, to its
        /// code. For 'é' (0x00E9) the lookup is m_oraCharLevel2[m_oraCharLevel1[0x00] + 0xE9]. For
        /// the pair 0xD840 0xDC00 it walks four levels with the bytes 0xD8, 0x40, 0xDC and 0x00.
        /// Any -1 or 65535 along the way leaves result at 65535, and the method throws
        /// SQLException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual char toOracleCharacter(char ch, char lowSurrogate)
        {
            int low = lowSurrogate;
            int high = ch;
            int result = 65535;
            if (low == 0)
            {
                int hiByte = (high >> 8 & 255);
                int loByte = (high & 255);
                // Level one is checked first so that the -1 sentinel is never added into a
                // level-two index.
                if (this.m_oraCharLevel1[hiByte] != -1 && this.m_oraCharLevel2[this.m_oraCharLevel1[hiByte] + loByte] != 65535)
                {
                    result = this.m_oraCharLevel2[this.m_oraCharLevel1[hiByte] + loByte];
                }
            }
            else
            {
                int highHi = (high >> 8) & 255;
                int highLo = (high & 255);
                int lowHi = (low >> 8) & 255;
                int lowLo = (low & 255);
                // The && chain stops at the first level that has no block, so no sentinel is ever
                // used as an offset in a later level.
                if (this.m_oraCharLevel1[highHi] != -1 && this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[highHi] + highLo] != -1 && this.m_oraCharSurrogateLevel[this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[highHi] + highLo] + lowHi] != -1 && this.m_oraCharLevel2[this.m_oraCharSurrogateLevel[this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[highHi] + highLo] + lowHi] + lowLo] != 65535)
                {
                    result = this.m_oraCharLevel2[this.m_oraCharSurrogateLevel[this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[highHi] + highLo] + lowHi] + lowLo];
                }
            }
            // 65535 here means no level produced a mapping.
            if (result == 65535)
            {
                throw new SQLException(CharacterConverter12Byte.EX_MAP_UCS_TO_ORACLE);
            }
            return (char)result;
        }

        /// <summary>
        /// Same lookup as toOracleCharacter, but an unmapped character yields a replacement instead
        /// of throwing.
        /// </summary>
        internal virtual char toOracleCharacterWithReplacement(char ch, char lowSurrogate)
        {
            int low = lowSurrogate;
            int high = ch;
            int result = 65535;
            if (low == 0)
            {
                int hiByte = (high >> 8 & 255);
                int loByte = (high & 255);
                if (this.m_oraCharLevel1[hiByte] != -1 && this.m_oraCharLevel2[this.m_oraCharLevel1[hiByte] + loByte] != 65535)
                {
                    result = this.m_oraCharLevel2[this.m_oraCharLevel1[hiByte] + loByte];
                }
            }
            else
            {
                int highHi = (high >> 8) & 255;
                int highLo = (high & 255);
                int lowHi = (low >> 8) & 255;
                int lowLo = (low & 255);
                if (this.m_oraCharLevel1[highHi] != -1 && this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[highHi] + highLo] != -1 && this.m_oraCharSurrogateLevel[this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[highHi] + highLo] + lowHi] != -1 && this.m_oraCharLevel2[this.m_oraCharSurrogateLevel[this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[highHi] + highLo] + lowHi] + lowLo] != 65535)
                {
                    result = this.m_oraCharLevel2[this.m_oraCharSurrogateLevel[this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[highHi] + highLo] + lowHi] + lowLo];
                }
            }
            if (result == 65535)
            {
                // A surrogate pair's high unit is at least 0xD800, so it always gets the two-byte
                // replacement. For example, an unmapped 'A' (0x41) gets m_1ByteOraCharReplacement,
                // while an unmapped 0x4E00 gets m_2ByteOraCharReplacement.
                if (high > CharacterConverter12Byte.BELOW_CJK)
                {
                    return this.m_2ByteOraCharReplacement;
                }
                return this.m_1ByteOraCharReplacement;
            }
            return (char)result;
        }

        /// <summary>
        /// Decodes a code through m_ucsCharLevel1 and m_ucsCharLevel2 and returns the Unicode
        /// value, which may pack a surrogate pair into its upper and lower 16 bits. Only the low 16
        /// bits of code are used. Throws SQLException when either level has no entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual int toUnicode(int code)
        {
            int hiByte = code >> 8 & 255;
            int loByte = code & 255;
            if (this.m_ucsCharLevel1[hiByte] != 65535 && this.m_ucsCharLevel2[this.m_ucsCharLevel1[hiByte] + loByte] != -1)
            {
                return this.m_ucsCharLevel2[this.m_ucsCharLevel1[hiByte] + loByte];
            }
            throw new SQLException(CharacterConverter12Byte.EX_MAP_ORACLE_TO_UCS);
        }

        /// <summary>
        /// Same as toUnicode, but returns m_ucsCharReplacement for an unmapped code instead of
        /// throwing.
        /// </summary>
        internal virtual int toUnicodeWithReplacement(int code)
        {
            int hiByte = code >> 8 & 255;
            int loByte = code & 255;
            if (this.m_ucsCharLevel1[hiByte] != 65535 && this.m_ucsCharLevel2[this.m_ucsCharLevel1[hiByte] + loByte] != -1)
            {
                return this.m_ucsCharLevel2[this.m_ucsCharLevel1[hiByte] + loByte];
            }
            return this.m_ucsCharReplacement;
        }


        /// <summary>
        /// Starts with every table null, so the tables must be filled before any conversion is
        /// done.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CharacterConverter12Byte()
        {
            this.m_ucsCharLevel1 = null;
            this.m_ucsCharLevel2 = null;
            this.m_ucsCharReplacement = 0;
            this.m_oraCharLevel1 = null;
            this.m_oraCharSurrogateLevel = null;
            this.m_oraCharLevel2 = null;
            this.m_1ByteOraCharReplacement = '\0';
            this.m_2ByteOraCharReplacement = '\0';
            this.m_groupId = 1;
        }

        /// <summary>
        /// Builds the encoding tables by inverting the decoding tables. It decodes each code from 0
        /// through 65534, collects [unicode, code] pairs and lets storeMappingRange record the
        /// ranges used. It then sizes the surrogate and leaf arrays at 256 entries per non-null
        /// range entry, fills them with sentinels, and hands out blocks in order of first use.
        /// Decoded pairs fill a slot only while it is still empty, so when several codes decode to
        /// one Unicode value, the lowest code wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void buildUnicodeToOracleMapping()
        {
            // Resetting the tables makes a repeated call rebuild from scratch rather than add to
            // old blocks.
            this.m_oraCharLevel1 = new int[256];
            this.m_oraCharSurrogateLevel = null;
            this.m_oraCharLevel2 = null;
            Vector mappings = new Vector(45055, 12287);
            Hashtable surrogateRanges = new Hashtable();
            Hashtable level2Ranges = new Hashtable();
            int level2Offset = 0;
            int surrogateOffset = 0;
            for (int i = 0; i < 256; i++)
            {
                this.m_oraCharLevel1[i] = -1;
            }
            for (int i = 0; i < 65535; i++)
            {
                try
                {
                    int unicode = this.toUnicode(i);
                    int[] pair = new int[]
                    {
                        unicode,
                        i
                    };
                    mappings.addElement(pair);
                    this.storeMappingRange(unicode, surrogateRanges, level2Ranges);
                    continue;
                }
                catch (SQLException)
                {
                    continue;
                }
            }
            // Extra rows only contribute ranges at this point; their slots are written after the
            // decoded pairs.
            if (this.extraUnicodeToOracleMapping != null)
            {
                int extraCount = this.extraUnicodeToOracleMapping.Length;
                for (int j = 0; j < extraCount; j++)
                {
                    int unicode = this.extraUnicodeToOracleMapping[j][0];
                    this.storeMappingRange(unicode, surrogateRanges, level2Ranges);
                }
            }
            Enumeration enumeration = surrogateRanges.keys();
            // Each non-null entry in a range table counts as one 256-entry block, and these totals
            // fix the sizes of the surrogate and leaf arrays.
            int surrogateSize = 0;
            int level2Size = 0;
            while (enumeration.hasMoreElements())
            {
                object key = enumeration.nextElement();
                char[] range = (char[])surrogateRanges.get(key);
                if (range != null)
                {
                    surrogateSize += 256;
                }
            }
            enumeration = level2Ranges.keys();
            while (enumeration.hasMoreElements())
            {
                object key2 = enumeration.nextElement();
                char[] range2 = (char[])level2Ranges.get(key2);
                if (range2 != null)
                {
                    level2Size += 256;
                }
            }
            // An array stays null when none of its ranges were recorded.
            if (surrogateSize != 0)
            {
                this.m_oraCharSurrogateLevel = new int[surrogateSize];
            }
            if (level2Size != 0)
            {
                this.m_oraCharLevel2 = new char[level2Size];
            }
            for (int i = 0; i < surrogateSize; i++)
            {
                this.m_oraCharSurrogateLevel[i] = -1;
            }
            for (int i = 0; i < level2Size; i++)
            {
                this.m_oraCharLevel2[i] = '\uFFFF';
            }
            // Each Unicode value is split into four bytes; for example, 0xD840DC00 gives 0xD8,
            // 0x40, 0xDC and 0x00. A byte1 in 216–219 means the upper 16 bits hold a high
            // surrogate, so the value is a pair. Otherwise only byte3 and byte4, the BMP
            // character, are used.
            for (int i = 0; i < mappings.size(); i++)
            {
                int[] mapping = (int[])mappings.elementAt(i);
                int byte1 = mapping[0] >> 24 & 255;
                int byte2 = mapping[0] >> 16 & 255;
                int byte3 = mapping[0] >> 8 & 255;
                int byte4 = mapping[0] & 255;
                if (byte1 >= 216 && byte1 < 220)
                {
                    // Blocks are allocated on first use: surrogateOffset advances through
                    // m_oraCharSurrogateLevel and level2Offset through m_oraCharLevel2, both in
                    // steps of 256.
                    if (this.m_oraCharLevel1[byte1] == -1)
                    {
                        this.m_oraCharLevel1[byte1] = surrogateOffset;
                        surrogateOffset += 256;
                    }
                    if (this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[byte1] + byte2] == -1)
                    {
                        this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[byte1] + byte2] = surrogateOffset;
                        surrogateOffset += 256;
                    }
                    if (this.m_oraCharSurrogateLevel[this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[byte1] + byte2] + byte3] == -1)
                    {
                        // This third step hands out a leaf block, so the stored value is a
                        // level2Offset, not a surrogate offset.
                        this.m_oraCharSurrogateLevel[this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[byte1] + byte2] + byte3] = level2Offset;
                        level2Offset += 256;
                    }
                    // Only an empty slot is written, which keeps the first, lowest code that
                    // decoded to this value.
                    if (this.m_oraCharLevel2[this.m_oraCharSurrogateLevel[this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[byte1] + byte2] + byte3] + byte4] == 65535)
                    {
                        this.m_oraCharLevel2[this.m_oraCharSurrogateLevel[this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[byte1] + byte2] + byte3] + byte4] = (char)(mapping[1] & 65535);
                    }
                }
                else
                {
                    // For a BMP character, level one points straight at a leaf block.
                    if (this.m_oraCharLevel1[byte3] == -1)
                    {
                        this.m_oraCharLevel1[byte3] = level2Offset;
                        level2Offset += 256;
                    }
                    if (this.m_oraCharLevel2[this.m_oraCharLevel1[byte3] + byte4] == 65535)
                    {
                        this.m_oraCharLevel2[this.m_oraCharLevel1[byte3] + byte4] = (char)(mapping[1] & 65535);
                    }
                }
            }
            // Extra rows are applied last and assign unconditionally, replacing any decoded
            // mapping for the same Unicode value.
            if (this.extraUnicodeToOracleMapping != null)
            {
                int extraCount = this.extraUnicodeToOracleMapping.Length;
                for (int k = 0; k < extraCount; k++)
                {
                    int unicode = this.extraUnicodeToOracleMapping[k][0];
                    int byte1 = unicode >> 24 & 255;
                    int byte2 = unicode >> 16 & 255;
                    int byte3 = unicode >> 8 & 255;
                    int byte4 = unicode & 255;
                    if (byte1 >= 216 && byte1 < 220)
                    {
                        if (this.m_oraCharLevel1[byte1] == -1)
                        {
                            this.m_oraCharLevel1[byte1] = surrogateOffset;
                            surrogateOffset += 256;
                        }
                        if (this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[byte1] + byte2] == -1)
                        {
                            this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[byte1] + byte2] = surrogateOffset;
                            surrogateOffset += 256;
                        }
                        if (this.m_oraCharSurrogateLevel[this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[byte1] + byte2] + byte3] == -1)
                        {
                            this.m_oraCharSurrogateLevel[this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[byte1] + byte2] + byte3] = level2Offset;
                            level2Offset += 256;
                        }
                        this.m_oraCharLevel2[this.m_oraCharSurrogateLevel[this.m_oraCharSurrogateLevel[this.m_oraCharLevel1[byte1] + byte2] + byte3] + byte4] = (char)(this.extraUnicodeToOracleMapping[k][1] & 65535);
                    }
                    else
                    {
                        if (this.m_oraCharLevel1[byte3] == -1)
                        {
                            this.m_oraCharLevel1[byte3] = level2Offset;
                            level2Offset += 256;
                        }
                        this.m_oraCharLevel2[this.m_oraCharLevel1[byte3] + byte4] = (char)(this.extraUnicodeToOracleMapping[k][1] & 65535);
                    }
                }
            }
        }

        /// <summary>
        /// Appends a [code, unicode] pair, in ascending order, for each code from 0 through 65535
        /// that toUnicode can decode, and skips codes that throw. The pair order is the reverse of
        /// the [unicode, code] pairs collected in buildUnicodeToOracleMapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void extractCodepoints(Vector v)
        {
            int first = 0;
            int last = 65535;
            int i = first;
            while (i <= last)
            {
                try
                {
                    int[] item = new int[]
                    {
                        i,
                        this.toUnicode(i)
                    };
                    v.addElement(item);
                }
                catch (SQLException)
                {
                }
                i++;
            }
        }

        /// <summary>
        /// Appends a two-element copy of each row of extraUnicodeToOracleMapping to v, and does
        /// nothing when there are no extra rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void extractExtraMappings(Vector v)
        {
            if (this.extraUnicodeToOracleMapping == null)
            {
                return;
            }
            for (int i = 0; i < this.extraUnicodeToOracleMapping.Length; i++)
            {
                int[] item = new int[]
                {
                    this.extraUnicodeToOracleMapping[i][0],
                    this.extraUnicodeToOracleMapping[i][1]
                };
                v.addElement(item);
            }
        }

        /// <summary>
        /// Accessors for the replacement values used by the WithReplacement conversions.
        /// </summary>
        public override char getOraChar1ByteRep()
        {
            return this.m_1ByteOraCharReplacement;
        }

        public override char getOraChar2ByteRep()
        {
            return this.m_2ByteOraCharReplacement;
        }

        public override int getUCS2CharRep()
        {
            return this.m_ucsCharReplacement;
        }

        public override bool hasExtraMappings()
        {
            return this.extraUnicodeToOracleMapping != null;
        }

        /// <summary>
        /// Throws on an unpaired high surrogate and on an unmapped character. An empty string
        /// gives an empty array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override byte[] toOracleString(string str)
        {
            int length = str.Length;
            if (length == 0)
            {
                return new byte[0];
            }
            char[] chars = new char[length];
            str.CopyTo(0, chars, 0, length);
            // Each input character yields at most two bytes, so this buffer is never overrun; the
            // result is trimmed to pos at the end.
            byte[] buffer = new byte[length * 4];
            int pos = 0;
            for (int i = 0; i < length; i++)
            {
                int code;
                // A high surrogate (0xD800–0xDBFF) must be followed by a low surrogate
                // (0xDC00–0xDFFF). The pair is looked up together and i skips past the low unit. A
                // low surrogate on its own takes the single-character path.
                if (chars[i] >= 55296 && chars[i] < 56320)
                {
                    if (i + 1 >= length || chars[i + 1] < 56320 || chars[i + 1] > 57343)
                    {
                        throw new SQLException(CharacterConverter12Byte.EX_MAP_UCS_TO_ORACLE);
                    }
                    code = this.toOracleCharacter(chars[i], chars[i + 1]);
                    i++;
                }
                else
                {
                    code = this.toOracleCharacter(chars[i], '\0');
                }
                // Codes above 0xFF are written as two bytes, high byte first, and other codes as
                // one byte; for example, 0x8140 gives 0x81 0x40 and 0x41 gives 0x41.
                if (code >> 8 != 0)
                {
                    buffer[pos++] = (byte)(code >> 8);
                    buffer[pos++] = (byte)code;
                }
                else
                {
                    buffer[pos++] = (byte)code;
                }
            }
            if (pos < buffer.Length)
            {
                byte[] result = new byte[pos];
                Array.Copy(buffer, 0, result, 0, pos);
                return result;
            }
            return buffer;
        }

        /// <summary>
        /// Encodes like toOracleString but never throws for unmapped characters, because each one
        /// falls back to a replacement. An unpaired high surrogate is written directly as the two
        /// bytes of m_2ByteOraCharReplacement, even when its high byte is zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override byte[] toOracleStringWithReplacement(string str)
        {
            int length = str.Length;
            if (length == 0)
            {
                return new byte[0];
            }
            char[] chars = new char[length];
            str.CopyTo(0, chars, 0, length);
            byte[] buffer = new byte[length * 4];
            int pos = 0;
            for (int i = 0; i < length; i++)
            {
                int code;
                if (chars[i] >= 55296 && chars[i] < 56320)
                {
                    if (i + 1 < length && chars[i + 1] >= 56320 && chars[i + 1] <= 57343)
                    {
                        code = this.toOracleCharacterWithReplacement(chars[i], chars[i + 1]);
                        i++;
                    }
                    else
                    {
                        // The bytes are stored here, and continue skips the shared write below.
                        buffer[pos++] = (byte)(this.m_2ByteOraCharReplacement >> 8);
                        buffer[pos++] = (byte)this.m_2ByteOraCharReplacement;
                        continue;
                    }
                }
                else
                {
                    code = this.toOracleCharacterWithReplacement(chars[i], '\0');
                }
                if (code >> 8 != 0)
                {
                    buffer[pos++] = (byte)(code >> 8);
                    buffer[pos++] = (byte)code;
                }
                else
                {
                    buffer[pos++] = (byte)code;
                }
            }
            if (pos < buffer.Length)
            {
                byte[] result = new byte[pos];
                Array.Copy(buffer, 0, result, 0, pos);
                return result;
            }
            return buffer;
        }

        /// <summary>
        /// Decodes i2 bytes of barr starting at index i1. A byte up to 127 is a one-byte code, and
        /// a larger byte starts a two-byte code with the byte after it. A lead byte in the last
        /// position throws SQLException, as does any unmapped code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string toUnicodeString(byte[] barr, int i1, int i2)
        {
            int end = i1 + i2;
            string result = "";
            for (int i = i1; i < end; i++)
            {
                int code = barr[i];
                if (code > 127)
                {
                    if (i >= end - 1)
                    {
                        throw new SQLException(CharacterConverter12Byte.EX_MAP_ORACLE_TO_UCS);
                    }
                    // The lead byte is shifted into the high byte and masked with HIBYTEMASK, then
                    // the trail byte is or-ed in.
                    code = ((barr[i] << 8 & CharacterConverter12Byte.HIBYTEMASK) | barr[i + 1]);
                    i++;
                }
                int unicode = this.toUnicode(code);
                // Masking as a long with 0xFFFFFFFF reads the int as unsigned, and anything above
                // 0xFFFF is a packed surrogate pair. Its high and then low 16 bits are appended;
                // for example, 0xD840DC00 adds 0xD840 and then 0xDC00.
                if ((unicode & 4294967295L) > 65535L)
                {
                    result = new StringBuilder().append(result).append((char)(unicode >> 16)).toString();
                    result = new StringBuilder().append(result).append((char)(unicode & 65535)).toString();
                }
                else
                {
                    result = new StringBuilder().append(result).append((char)unicode).toString();
                }
            }
            return result;
        }

        /// <summary>
        /// Decodes like toUnicodeString, but an unmapped code becomes m_ucsCharReplacement. A lead
        /// byte with no trail byte ends decoding and is dropped instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string toUnicodeStringWithReplacement(byte[] barr, int i1, int i2)
        {
            int end = i1 + i2;
            string result = "";
            for (int i = i1; i < end; i++)
            {
                int code = barr[i];
                if (code > 127)
                {
                    // end - i < 2 means this lead byte is the last byte in the range.
                    if (end - i < 2)
                    {
                        break;
                    }
                    code = ((barr[i] << 8 & CharacterConverter12Byte.HIBYTEMASK) | barr[i + 1]);
                    i++;
                }
                int unicode = this.toUnicodeWithReplacement(code);
                if ((unicode & 4294967295L) > 65535L)
                {
                    result = new StringBuilder().append(result).append((char)(unicode >> 16)).toString();
                    result = new StringBuilder().append(result).append((char)(unicode & 65535)).toString();
                }
                else
                {
                    result = new StringBuilder().append(result).append((char)unicode).toString();
                }
            }
            return result;
        }
    }
}
