namespace oracle.sql.converter {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Security;
    using IKVM.Attributes;
    using IKVM.Runtime;

    #if !WindowsCE && !FIRSTPASS
    #endif

    using java.io;
    using java.lang;
    using java.sql;
    using java.util;

    [Serializable]
    public abstract class CharacterConverterLC : oracle.sql.converter.CharacterConverter {
        internal const int MAX_7BIT=127;
        internal const int ORACHARMASK=255;
        internal const int UCSCHARWIDTH=16;
        internal const int ORACHARWIDTH=16;
        internal const int ORACHARWITHLCWIDTH=32;
        internal const int BYTEWIDTH=8;
        internal const int HIBYTEMASK=65280;
        internal const int LOWBYTEMASK=255;
        internal const int LOW16BITMASK=65535;
        internal const int BELOW_CJK=12287;
        internal const int LEADINGCODEWIDTH=16;
        internal const int LEADINGCODESHIFT=16;
        internal const int LEADINGCODEMASK=65535;
        internal const int LCINDEXWIDTH=4;
        internal const int LCINDEXMASK=15;
        internal const int LCINDEXFACTOR=2;
        internal const int MAXBYTEPERCHAR=4;

        public char[][] m_ucsCharLeadingCode;
        public char[] m_ucsCharLevel1;
        public int[] m_ucsCharLevel2;
        public int m_ucsCharReplacement;
        public char m_1ByteOraCharReplacement;
        public char m_2ByteOraCharReplacement;

        public char[] m_oraCharLevel1;
        public int[] m_oraCharLevel2;
        public char[] m_oraCharSurrogateLevel;

        [LineNumberTable(new byte[] {
            159, 77, 164, 130, 134, 106, 105, 107, 105, 114, 124, 127, 
            7, 127, 13, 255, 8, 54, 226, 77, 106, 105, 111, 117, 
            243, 71, 100, 176})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        internal virtual int toOracleCharacter(char firstchar, char lastchar) {
            int lastCode = lastchar;
            int firstCode = firstchar;
            int oracleChar = -1;
            if (lastCode == 0) {
                int i;
                int j;
                i = firstCode >>> 8 & 255;
                j = firstCode & 255;
                if (m_oraCharLevel1[i] != 65535 && m_oraCharLevel2[m_oraCharLevel1[i] + j] != -1)
                    oracleChar = m_oraCharLevel2[m_oraCharLevel1[i] + j];
            } else {
                int i;
                int j;
                int k;
                int l;
                i = firstCode >>> 8 & 255;
                j = firstCode & 255;
                k = lastCode >>> 8 & 255;
                l = lastCode & 255;
                if (m_oraCharLevel1[i] != 65535 && m_oraCharSurrogateLevel[m_oraCharLevel1[i] + j] != 65535 && m_oraCharSurrogateLevel[m_oraCharSurrogateLevel[m_oraCharLevel1[i] + j] + k] != 65535 && m_oraCharLevel2[m_oraCharSurrogateLevel[m_oraCharSurrogateLevel[m_oraCharLevel1[i] + j] + k] + l] != -1)
                    oracleChar = m_oraCharLevel2[m_oraCharSurrogateLevel[m_oraCharSurrogateLevel[m_oraCharLevel1[i] + j] + k] + l];
            }
            if (oracleChar == -1)
                throw new SQLException(EX_MAP_UCS_TO_ORACLE);
            return oracleChar;
        }

        [LineNumberTable(new byte[] {
            159, 66, 132, 130, 134, 106, 105, 107, 105, 114, 124, 127, 
            7, 127, 13, 255, 8, 54, 226, 77, 106, 105, 111, 117, 
            179, 132, 104, 135, 167})]
        internal virtual int toOracleCharacterWithReplacement(char firstchar, char lastchar) {
            int lastCode = lastchar;
            int firstCode = firstchar;
            int oracleChar = -1;
            if (lastCode == 0) {
                int i;
                int j;
                i = firstCode >>> 8 & 255;
                j = firstCode & 255;
                if (m_oraCharLevel1[i] != 65535 && m_oraCharLevel2[m_oraCharLevel1[i] + j] != -1)
                    oracleChar = m_oraCharLevel2[m_oraCharLevel1[i] + j];
            } else {
                int i;
                int j;
                int k;
                int l;
                i = firstCode >>> 8 & 255;
                j = firstCode & 255;
                k = lastCode >>> 8 & 255;
                l = lastCode & 255;
                if (m_oraCharLevel1[i] != 65535 && m_oraCharSurrogateLevel[m_oraCharLevel1[i] + j] != 65535 && m_oraCharSurrogateLevel[m_oraCharSurrogateLevel[m_oraCharLevel1[i] + j] + k] != 65535 && m_oraCharLevel2[m_oraCharSurrogateLevel[m_oraCharSurrogateLevel[m_oraCharLevel1[i] + j] + k] + l] != -1)
                    oracleChar = m_oraCharLevel2[m_oraCharSurrogateLevel[m_oraCharSurrogateLevel[m_oraCharLevel1[i] + j] + k] + l];
            }
            if (oracleChar == -1) {
                if (firstCode > 12287)
                    return m_2ByteOraCharReplacement;
                return m_1ByteOraCharReplacement;
            }
            return oracleChar;
        }

        [ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        [LineNumberTable(new byte[] {
            127, 98, 139, 132, 141, 107, 226, 59, 238, 72, 170, 240, 
            69, 105, 33, 130, 201, 111, 117, 20, 226, 69, 176})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual int toUnicode(int numericalValue) {
            int codeOffset = 0;
            int leadingCode = numericalValue >> 16 & 65535;
            int codeIndex;
            for (codeIndex = 0; codeIndex < m_ucsCharLeadingCode.Length; codeIndex = codeIndex + 1) {
                if (leadingCode == m_ucsCharLeadingCode[codeIndex][0]) {
                    codeOffset = m_ucsCharLeadingCode[codeIndex][1];
                    break;
                }
            }
            if (codeIndex == m_ucsCharLeadingCode.Length)
                throw new SQLException(EX_MAP_ORACLE_TO_UCS);
            int level1Index = (numericalValue >> 8 & 255) + codeOffset;
            int lowByte = numericalValue & 255;
            if (m_ucsCharLevel1[level1Index] != 65535 && m_ucsCharLevel2[m_ucsCharLevel1[level1Index] + lowByte] != -1)
                return m_ucsCharLevel2[m_ucsCharLevel1[level1Index] + lowByte];
            throw new SQLException(EX_MAP_ORACLE_TO_UCS);
        }

        [LineNumberTable(new byte[] {
            94, 232, 46, 103, 103, 103, 135, 103, 199, 103, 103, 231, 
            72, 7})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CharacterConverterLC() {
            m_groupId = 8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            161, 169, 112, 98, 98, 112, 102, 231, 74, 99, 195, 101, 
            46, 175, 168, 112, 136, 141, 104, 102, 105, 104, 246, 58, 
            226, 72, 225, 56, 2, 242, 60, 244, 83, 104, 105, 101, 
            109, 11, 236, 69, 168, 99, 99, 98, 105, 111, 132, 234, 
            59, 233, 71, 105, 98, 105, 112, 132, 234, 59, 233, 71, 100, 
            104, 100, 104, 101, 41, 172, 101, 37, 172, 136, 111, 111, 
            111, 110, 108, 120, 144, 107, 139, 117, 112, 139, 115, 103, 
            114, 34, 129, 139, 99, 44, 97, 35, 97, 35, 97, 102, 
            99, 44, 97, 35, 97, 39, 225, 46, 226, 88, 112, 107, 
            139, 113, 242, 28, 243, 106, 139, 105, 168, 173, 109, 109, 108, 
            106, 120, 144, 107, 139, 117, 112, 139, 115, 103, 114, 34, 129, 
            139, 105, 34, 97, 35, 97, 35, 97, 46, 225, 48, 226, 
            83, 112, 107, 139, 249, 31, 239, 102, 103, 231, 159, 70})]
        public override void buildUnicodeToOracleMapping() {
            int length;
            m_oraCharLevel1 = new char[256];
            char[] chArray1 = null;
            int[] numArray1 = null;
            Vector vector1 = new Vector(45055, 12287);
            Hashtable hashtable1 = new Hashtable();
            Hashtable hashtable2 = new Hashtable();
            int level2Offset = 0;
            int surrogateOffset = 0;
            for (length = 0; length < 256; length = length + 1)
                m_oraCharLevel1[length] = '\uFFFF';
            for (int i = 0; i < m_ucsCharLeadingCode.Length; i = i + 1) {
                int leadingCode = m_ucsCharLeadingCode[i][0] << 16;
                for (int j = 0; j < 65535; j = j + 1) {
                    try {
                        int unicodeValue = this.toUnicode(leadingCode | j);
                        int[] pair = new int[2];
                        pair[0] = unicodeValue;
                        pair[1] = (leadingCode | j);
                        vector1.addElement(pair);
                        storeMappingRange(unicodeValue, hashtable1, hashtable2);
                    } catch (SQLException) {
                    }
                }
            }
            if (extraUnicodeToOracleMapping != null) {
                int i = extraUnicodeToOracleMapping.Length;
                for (int k = 0; k < i; k++) {
                    int extraValue = extraUnicodeToOracleMapping[k][0];
                    storeMappingRange(extraValue, hashtable1, hashtable2);
                }
            }
            Enumeration enumeration1 = hashtable1.keys();
            int surrogateSize = 0;
            int level2Size = 0;
            while (enumeration1.hasMoreElements()) {
                object key = enumeration1.nextElement();
                char[] surrogateRange = (char[]) hashtable1.get(key);
                if (surrogateRange != null)
                    surrogateSize += 256;
            }
            enumeration1 = hashtable2.keys();
            while (enumeration1.hasMoreElements()) {
                object key = enumeration1.nextElement();
                char[] level2Range = (char[]) hashtable2.get(key);
                if (level2Range != null)
                    level2Size += 256;
            }
            if (surrogateSize != 0)
                chArray1 = new char[surrogateSize];
            if (level2Size != 0)
                numArray1 = new int[level2Size];
            for (int n = 0; n < surrogateSize; n = n + 1)
                chArray1[n] = '\uFFFF';
            for (int m = 0; m < level2Size; m = m + 1)
                numArray1[m] = -1;
            for (length = 0; length < vector1.size(); length = length + 1) {
                int[] pair = (int[]) vector1.elementAt(length);
                int byte1 = pair[0] >>> 24 & 255;
                int byte2 = pair[0] >>> 16 & 255;
                int byte3 = pair[0] >>> 8 & 255;
                int byte4 = pair[0] & 255;
                if (byte1 >= 216 && byte1 < 220) {
                    if (m_oraCharLevel1[byte1] == 65535) {
                        m_oraCharLevel1[byte1] = (char) surrogateOffset;
                        surrogateOffset = (ushort) (surrogateOffset + 256);
                    }
                    if (chArray1[m_oraCharLevel1[byte1] + byte2] == 65535) {
                        chArray1[m_oraCharLevel1[byte1] + byte2] = (char) surrogateOffset;
                        surrogateOffset = (ushort) (surrogateOffset + 256);
                    }
                    if (chArray1[chArray1[m_oraCharLevel1[byte1] + byte2] + byte3] == 65535) {
                        chArray1[chArray1[m_oraCharLevel1[byte1] + byte2] + byte3] = (char) level2Offset;
                        level2Offset = (ushort) (level2Offset + 256);
                    }
                    if (numArray1[chArray1[chArray1[m_oraCharLevel1[byte1] + byte2] + byte3] + byte4] == -1)
                        numArray1[chArray1[chArray1[m_oraCharLevel1[byte1] + byte2] + byte3] + byte4] = pair[1];
                } else {
                    if (m_oraCharLevel1[byte3] == 65535) {
                        m_oraCharLevel1[byte3] = (char) level2Offset;
                        level2Offset = (ushort) (level2Offset + 256);
                    }
                    if (numArray1[m_oraCharLevel1[byte3] + byte4] == -1)
                        numArray1[m_oraCharLevel1[byte3] + byte4] = pair[1];
                }
            }
            if (extraUnicodeToOracleMapping != null) {
                int extraLength = extraUnicodeToOracleMapping.Length;
                for (length = 0; length < extraLength; length = length + 1) {
                    int extraValue = extraUnicodeToOracleMapping[length][0];
                    int byte1 = extraValue >>> 24 & 255;
                    int byte2 = extraValue >>> 16 & 255;
                    int byte3 = extraValue >>> 8 & 255;
                    int byte4 = extraValue & 255;
                    if (byte1 >= 216 && byte1 < 220) {
                        if (m_oraCharLevel1[byte1] == 65535) {
                            m_oraCharLevel1[byte1] = (char) surrogateOffset;
                            surrogateOffset = (ushort) (surrogateOffset + 256);
                        }
                        if (chArray1[m_oraCharLevel1[byte1] + byte2] == 65535) {
                            chArray1[m_oraCharLevel1[byte1] + byte2] = (char) surrogateOffset;
                            surrogateOffset = (ushort) (surrogateOffset + 256);
                        }
                        if (chArray1[chArray1[m_oraCharLevel1[byte1] + byte2] + byte3] == 65535) {
                            chArray1[chArray1[m_oraCharLevel1[byte1] + byte2] + byte3] = (char) level2Offset;
                            level2Offset = (ushort) (level2Offset + 256);
                        }
                        numArray1[chArray1[chArray1[m_oraCharLevel1[byte1] + byte2] + byte3] + byte4] = extraUnicodeToOracleMapping[length][1];
                    } else {
                        if (m_oraCharLevel1[byte3] == 65535) {
                            m_oraCharLevel1[byte3] = (char) level2Offset;
                            level2Offset = (ushort) (level2Offset + 256);
                        }
                        numArray1[m_oraCharLevel1[byte3] + byte4] = extraUnicodeToOracleMapping[length][1];
                    }
                }
            }
            m_oraCharLevel2 = numArray1;
            m_oraCharSurrogateLevel = chArray1;
        }

        [LineNumberTable(new byte[] {
            162, 85, 135, 107, 101, 104, 133, 136, 102, 172, 243, 58, 
            226, 74, 225, 54, 2, 235, 59, 241, 58})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void extractCodepoints(Vector v) {
            for (int i = 0; i < m_ucsCharLeadingCode.Length; i = i + 1) {
                int leadingCode = m_ucsCharLeadingCode[i][0];
                int first = leadingCode << 16;
                int last = first + 65535;
                for (int j = first; j <= last; j = j + 1) {
                    try {
                        int[] pair = new int[2];
                        pair[0] = j;
                        pair[1] = this.toUnicode(j);
                        v.addElement(pair);
                    } catch (SQLException) {
                    }
                }
            }
        }

        [LineNumberTable(new byte[] {
            162, 111, 104, 97, 132, 14, 238, 60})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void extractExtraMappings(Vector v) {
            if (extraUnicodeToOracleMapping == null)
                return;
            int i = extraUnicodeToOracleMapping.Length;
            for (int j = 0; j < i; j = j + 1)
                v.addElement(extraUnicodeToOracleMapping[j]);
        }

        [LineNumberTable(new byte[] {
            106, 109, 100, 45, 137})]
        public virtual char[] getLeadingCodes() {
            char[] cArray1 = new char[m_ucsCharLeadingCode.Length];
            for (int i = 0; i < cArray1.Length; i = i + 1)
                cArray1[i] = m_ucsCharLeadingCode[i][0];
            return cArray1;
        }

        public override char getOraChar1ByteRep() {
            return m_1ByteOraCharReplacement;
        }

        public override char getOraChar2ByteRep() {
            return m_2ByteOraCharReplacement;
        }

        public override int getUCS2CharRep() {
            return m_ucsCharReplacement;
        }

        public override bool hasExtraMappings() {
            int hasMappings;
            if (extraUnicodeToOracleMapping != null) {
                hasMappings = 1;
            } else {
                hasMappings = 0;
            }
            return hasMappings != 0;
        }

        [LineNumberTable(new byte[] {
            160, 239, 103, 99, 103, 103, 106, 169, 98, 136, 153, 103, 
            186, 114, 230, 59, 226, 74, 240, 69, 141, 135, 109, 109, 
            108, 234, 59, 229, 70, 135, 109, 108, 234, 60, 226, 70, 134, 
            108, 234, 61, 226, 71, 234, 24, 238, 108, 165, 104, 97, 97, 
            98, 97, 225, 60, 229, 69, 195})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        public override byte[] toOracleString(string str) {
            byte[] arrayokort;
            int charCount = str.Length;
            if (charCount == 0)
                return new byte[0];
            char[] chArray1 = new char[charCount];
            str.CopyTo(0, chArray1, 0, charCount);
            byte[] arrayokort2 = new byte[charCount * 4];
            int byteCount = 0;
            for (int i = 0; i < charCount; i = i + 1) {
                int tempokint;
                if (chArray1[i] >= 55296 && chArray1[i] < 56320) {
                    if (i + 1 < charCount && chArray1[i + 1] >= 56320 && chArray1[i + 1] <= 57343) {
                        tempokint = this.toOracleCharacter(chArray1[i], chArray1[i + 1]);
                        i = i + 1;
                    } else {
                        throw new SQLException(EX_MAP_UCS_TO_ORACLE);
                    }
                } else {
                    tempokint = this.toOracleCharacter(chArray1[i], '\0');
                }
                if (tempokint >>> 24 != 0) {
                    arrayokort2[byteCount++] = (byte) (tempokint >>> 24);
                    arrayokort2[byteCount++] = (byte) (tempokint >>> 16);
                    arrayokort2[byteCount++] = (byte) (tempokint >>> 8);
                    arrayokort2[byteCount++] = (byte) tempokint;
                } else if (tempokint >>> 16 != 0) {
                    arrayokort2[byteCount++] = (byte) (tempokint >>> 16);
                    arrayokort2[byteCount++] = (byte) (tempokint >>> 8);
                    arrayokort2[byteCount++] = (byte) tempokint;
                } else if (tempokint >>> 8 != 0) {
                    arrayokort2[byteCount++] = (byte) (tempokint >>> 8);
                    arrayokort2[byteCount++] = (byte) tempokint;
                } else
                    arrayokort2[byteCount++] = (byte) tempokint;
            }
            if (byteCount < arrayokort2.Length) {
                arrayokort = new byte[byteCount];
                ByteCodeHelper.arraycopy_primitive_1(arrayokort2, 0, arrayokort, 0, byteCount);
            } else
                arrayokort = arrayokort2;
            return arrayokort;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            161, 62, 103, 99, 103, 103, 106, 169, 98, 136, 156, 103, 
            186, 114, 230, 59, 226, 74, 112, 110, 229, 69, 141, 135, 
            109, 109, 108, 234, 59, 229, 70, 135, 109, 108, 234, 60, 
            226, 70, 134, 108, 234, 61, 226, 71, 234, 22, 238, 110, 165, 
            104, 97, 97, 98, 97, 225, 60, 229, 69, 195})]
        public override byte[] toOracleStringWithReplacement(string str) {
            byte[] arrayokort;
            int charCount = str.Length;
            if (charCount == 0)
                return new byte[0];
            char[] chArray1 = new char[charCount];
            str.CopyTo(0, chArray1, 0, charCount);
            byte[] arrayokort2 = new byte[charCount * 4];
            int byteCount = 0;
            for (int i = 0; i < charCount; i = i + 1) {
                int tempokint;
                if (chArray1[i] >= 55296 && chArray1[i] <= 56319) {
                    if (i + 1 < charCount && chArray1[i + 1] >= 56320 && chArray1[i + 1] <= 57343) {
                        tempokint = this.toOracleCharacterWithReplacement(chArray1[i], chArray1[i + 1]);
                        i = i + 1;
                    } else {
                        arrayokort2[byteCount++] = (byte) (m_2ByteOraCharReplacement >>> 8);
                        arrayokort2[byteCount++] = (byte) m_2ByteOraCharReplacement;
                        continue;
                    }
                } else {
                    tempokint = this.toOracleCharacterWithReplacement(chArray1[i], '\0');
                }
                if (tempokint >>> 24 != 0) {
                    arrayokort2[byteCount++] = (byte) (tempokint >>> 24);
                    arrayokort2[byteCount++] = (byte) (tempokint >>> 16);
                    arrayokort2[byteCount++] = (byte) (tempokint >>> 8);
                    arrayokort2[byteCount++] = (byte) tempokint;
                } else if (tempokint >>> 16 != 0) {
                    arrayokort2[byteCount++] = (byte) (tempokint >>> 16);
                    arrayokort2[byteCount++] = (byte) (tempokint >>> 8);
                    arrayokort2[byteCount++] = (byte) tempokint;
                } else if (tempokint >>> 8 != 0) {
                    arrayokort2[byteCount++] = (byte) (tempokint >>> 8);
                    arrayokort2[byteCount++] = (byte) tempokint;
                } else {
                    arrayokort2[byteCount++] = (byte) tempokint;
                }
            }
            if (byteCount < arrayokort2.Length) {
                arrayokort = new byte[byteCount];
                ByteCodeHelper.arraycopy_primitive_1(arrayokort2, 0, arrayokort, 0, byteCount);
            } else {
                arrayokort = arrayokort2;
            }
            return arrayokort;
        }

        [LineNumberTable(new byte[] {
            160, 107, 98, 139, 132, 141, 107, 226, 59, 238, 72, 170, 
            199, 105, 33, 130, 137, 111, 117, 20, 226, 69, 136})]
        internal virtual int toUnicodeWithReplacement(int numericalValue) {
            int codeOffset = 0;
            int leadingCode = numericalValue >> 16 & 65535;
            int codeIndex;
            for (codeIndex = 0; codeIndex < m_ucsCharLeadingCode.Length; codeIndex = codeIndex + 1) {
                if (leadingCode == m_ucsCharLeadingCode[codeIndex][0]) {
                    codeOffset = m_ucsCharLeadingCode[codeIndex][1];
                    break;
                }
            }
            if (codeIndex == m_ucsCharLeadingCode.Length)
                return m_ucsCharReplacement;
            int level1Index = (numericalValue >> 8 & 255) + codeOffset;
            int lowByte = numericalValue & 255;
            if (m_ucsCharLevel1[level1Index] != 65535 && m_ucsCharLevel2[m_ucsCharLevel1[level1Index] + lowByte] != -1)
                return m_ucsCharLevel2[m_ucsCharLevel1[level1Index] + lowByte];
            return m_ucsCharReplacement;
        }

        [HideFromJava]
        protected CharacterConverterLC(SerializationInfo arg_1, StreamingContext arg_2)
            : base(arg_1, arg_2) {
        }
    }
}
