/*
 * Converts between strings and a mixed encoding in which byte 14 (SO) starts a run of two-byte
 * codes and byte 15 (SI) returns to one-byte codes. Encoding looks each character or surrogate
 * pair up through the inherited toOracleCharacter methods. A code whose high byte is non-zero is
 * written as two bytes, and SO or SI is written only when the mode changes. Decoding walks the
 * bytes with a local mode that starts as single-byte, reads one byte per character in single-byte
 * mode and two in double-byte mode, and passes each code to the inherited toUnicode methods. The
 * mode is local to each call, so nothing carries over between calls, and every method has a strict
 * form that throws SQLException and a replacement form that substitutes codes instead.
 */
namespace oracle.sql.converter
{
    /// <summary>
    /// Converter for encodings that switch between single- and double-byte modes using the control
    /// bytes SO (14, enter double-byte) and SI (15, return to single-byte). Both directions start
    /// in single-byte mode.
    /// </summary>
    [global::System.Serializable()]
    public class CharacterConverterShift : global::oracle.sql.converter.CharacterConverter12Byte
    {
        /// <summary>
        /// Backing field for SHIFT_OUT, set to 14 by the public constructor. ShiftInCode below
        /// backs SHIFT_IN in the same way and is set to 15.
        /// </summary>
        internal byte ShiftOutCode;
        internal byte ShiftInCode;

        /// <summary>
        /// The body is empty, so calling this only makes sure the static constructor of this class
        /// has run, as C# does before any static member is used.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InitializeShiftStatics()
        {
        }

        /// <summary>
        /// Exposes ShiftOutCode. The setter is private, so code outside the class can only read the
        /// value.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final)]
        public byte SHIFT_OUT
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return this.ShiftOutCode;
            }
            [global::IKVM.Attributes.HideFromJava]
            private set
            {
                this.ShiftOutCode = value;
            }
        }

        /// <summary>
        /// Exposes ShiftInCode. As with SHIFT_OUT, only this class can assign it.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final)]
        public byte SHIFT_IN
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return this.ShiftInCode;
            }
            [global::IKVM.Attributes.HideFromJava]
            private set
            {
                this.ShiftInCode = value;
            }
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 181, 232, 59, 104, 232, 70, 7 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CharacterConverterShift() : base()
        {
            // ASCII shift-out and shift-in. The conversion methods below use the literals 14 and
            // 15 directly, not these fields.
            this.ShiftOutCode = 14;
            this.ShiftInCode = 15;
            this.m_groupId = 7;
        }

        /// <summary>
        /// Encodes str, writing a shift byte only when the mode changes. Single 0x41, double
        /// 0x8140, then single 0x42 give 41 0E 81 40 0F 42.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 99, 103, 99, 103, 103, 106, 169, 98, 100, 168, 153, 103, 186, 114, 230, 59, 226, 
        74, 208, 141, 173, 134, 100, 137, 108, 234, 55, 226, 78, 134, 100, 137, 234, 24, 238, 
        107, 165, 104, 97, 97, 98, 97, 225, 60, 229, 69, 195 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public override byte[] toOracleString(string str)
        {
            int length = global::java.lang.String.instancehelper_length(str);
            // An empty string returns an empty array before any buffer is allocated or any lookup
            // is made.
            if (length == 0)
                return new byte[0];
            char[] chars = new char[length];
            global::java.lang.String.instancehelper_getChars(str, 0, length, chars, 0);
            // Each character needs at most three bytes (a shift byte plus two), so four per char
            // always suffices. The result is trimmed to count before returning.
            byte[] dest = new byte[length * 4];
            // count is the next write position in dest and, once the loop ends, the number of
            // bytes produced.
            int count = 0;
            // mode holds the last shift state. Starting at 15 means a leading single-byte
            // character needs no SI, while a leading double-byte character gets an SO first.
            byte mode = 15;
            for (int index = 0; index < length; ++index)
            {
                int oraChar;
                // 0xD800-0xDBFF is a high surrogate. It must be followed by a low surrogate
                // (0xDC00-0xDFFF), or the string is rejected.
                if (chars[index] >= 55296 && chars[index] < 56320)
                {
                    if (index + 1 < length && chars[index + 1] >= 56320 && chars[index + 1] <= 57343)
                    {
                        // The pair is looked up as one character, and the extra increment skips
                        // the low surrogate so it is not encoded again.
                        oraChar = this.toOracleCharacter(chars[index], chars[index + 1]);
                        ++index;
                    }
                    else
                    {
                        // This is reached by a high surrogate at the end of the string or one not
                        // followed by a low surrogate. A lone low surrogate never reaches this
                        // test; it goes to the single-unit lookup below.
                        throw new global::java.sql.SQLException(global::oracle.sql.converter.CharacterConverter.EX_MAP_UCS_TO_ORACLE);
                    }
                }
                else
                    oraChar = this.toOracleCharacter(chars[index], char.MinValue);
                int highByte;
                // Any non-zero high byte makes the code double-byte.
                if ((highByte = oraChar & global::oracle.sql.converter.CharacterConverter.HIBYTEMASK) != 0)
                {
                    // SO is written only on a switch out of single-byte mode, so a run of
                    // double-byte codes shares one SO. For 0x8140 then 0x8141 after single-byte
                    // text, the bytes are 0E 81 40 81 41.
                    if (mode == 15)
                    {
                        mode = 14;
                        dest[count++] = 14;
                    }
                    // The lead byte goes first and the trail byte second; the byte casts keep only
                    // the low 8 bits of each value.
                    dest[count++] = (byte)(highByte >> 8);
                    dest[count++] = (byte)oraChar;
                }
                else
                {
                    // Leaving double-byte mode writes SI before the single byte, and further
                    // single-byte codes then cost one byte each.
                    if (mode == 14)
                    {
                        mode = 15;
                        dest[count++] = 15;
                    }
                    dest[count++] = (byte)oraChar;
                }
            }
            // Each character adds at most three bytes here, so count stays below length * 4 and a
            // trimmed copy is returned.
            if (count < dest.Length)
            {
                byte[] result = new byte[count];
                global::IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(dest, 0, result, 0, count);
                return result;
            }
            return dest;
        }

        /// <summary>
        /// Like toOracleString, but unmapped characters become the replacement code and a
        /// double-byte run at the end is closed with SI.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 178, 103, 99, 103, 103, 106, 105, 134, 99, 100, 136, 156, 103, 186, 113, 230, 59, 226, 
        74, 115, 241, 51, 226, 81, 140, 172, 134, 100, 140, 111, 236, 55, 226, 78, 134, 100, 
        140, 236, 24, 238, 108, 134, 99, 172, 166, 105, 97, 97, 98, 97, 226, 60, 229, 69, 195 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override byte[] toOracleStringWithReplacement(string str)
        {
            int length = global::java.lang.String.instancehelper_length(str);
            if (length == 0)
                return new byte[0];
            char[] chars = new char[length];
            global::java.lang.String.instancehelper_getChars(str, 0, length, chars, 0);
            // Same bound as toOracleString. With the closing SI added after the loop, the output
            // can reach it: one double-byte character gives SO, lead, trail, SI, exactly four
            // bytes.
            byte[] dest = new byte[length * 4];
            // Overwritten on every pass of the loop before it is read.
            int oraChar = ushort.MaxValue;
            int count = 0;
            byte mode = 15;
            for (int index = 0; index < length; ++index)
            {
                if (chars[index] >= 55296 && chars[index] < 56320)
                {
                    if (index + 1 < length && chars[index + 1] >= 56320 && chars[index + 1] <= 57343)
                    {
                        oraChar = this.toOracleCharacterWithReplacement(chars[index], chars[index + 1]);
                        ++index;
                    }
                    else
                    {
                        // An unpaired high surrogate is replaced and only that one unit is
                        // consumed; the following unit is handled on its own. The replacement then
                        // goes through the same high-byte test, so it is written as one or two
                        // bytes depending on its value.
                        oraChar = this.m_2ByteOraCharReplacement;
                    }
                }
                else
                    oraChar = this.toOracleCharacterWithReplacement(chars[index], char.MinValue);
                int highByte;
                // From here on the shift logic is the same as in toOracleString.
                if ((highByte = oraChar & global::oracle.sql.converter.CharacterConverter.HIBYTEMASK) != 0)
                {
                    if (mode == 15)
                    {
                        mode = 14;
                        dest[count++] = 14;
                    }
                    dest[count++] = (byte)(highByte >> 8);
                    dest[count++] = (byte)oraChar;
                }
                else
                {
                    if (mode == 14)
                    {
                        mode = 15;
                        dest[count++] = 15;
                    }
                    dest[count++] = (byte)oraChar;
                }
            }
            // Closes a trailing double-byte run so the output ends in single-byte mode.
            if (mode == 14)
            {
                dest[count++] = 15;
            }
            // count equals dest.Length only for a one-character string encoded as SO, two bytes
            // and SI. In that case dest is returned as is.
            if (count < dest.Length)
            {
                byte[] result = new byte[count];
                global::IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(dest, 0, result, 0, count);
                return result;
            }
            return dest;
        }

        /// <summary>
        /// Decodes i2 bytes starting at i1, beginning in single-byte mode. SO and SI switch the
        /// mode and produce no output. They are tested before the mode, so they are recognized at
        /// any lead position, while a trail byte is taken as is.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 8, 196, 102, 162, 99, 133, 135, 99, 100, 133, 135, 99, 100, 165, 168, 133, 106, 114, 127, 2, 
        31, 5, 194, 190, 228, 51, 229, 83, 137, 107, 37, 163, 106, 114, 127, 2, 31, 5, 
        194, 190, 228, 51, 226, 85, 240, 9, 231, 124 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        public override string toUnicodeString(byte[] barr, int i1, int i2)
        {
            // end is exclusive. When i2 is 0 the loop does not run and an empty string is
            // returned.
            int end = i1 + i2;
            string str = global::java.lang.String.newhelper();
            int index = i1;
            // Because mode starts at single-byte, a range that begins inside a double-byte run is
            // read as single-byte codes until an SO byte appears.
            int mode = 15;
            while (index < end)
            {
                // The sbyte cast leaves 14 and 15 unchanged, so these tests match exactly those
                // byte values. Repeated shift bytes such as 0E 0E only set the mode again and add
                // nothing to the output.
                if ((sbyte)barr[index] == 15)
                {
                    mode = 15;
                    ++index;
                }
                else if ((sbyte)barr[index] == 14)
                {
                    mode = 14;
                    ++index;
                }
                else if (mode == 15)
                {
                    // Reading from a byte array gives 0 to 255, so a single byte is looked up by
                    // its unsigned value; 0xC1 looks up 193.
                    int code = barr[index];
                    int ucsChar = this.toUnicode(code);
                    // A value above 0xFFFF is split into two chars: the upper 16 bits become the
                    // high surrogate and the lower 16 bits the low surrogate.
                    if ((ucsChar & 4294967295L) > 65535L)
                    {
                        str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)(ucsChar >> 16)).toString();
                        str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)(ucsChar & ushort.MaxValue)).toString();
                    }
                    else
                    {
                        str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)ucsChar).toString();
                    }
                    ++index;
                }
                else
                {
                    // In double-byte mode a lone last byte has no partner and raises SQLException.
                    if (index >= end - 1)
                    {
                        throw new global::java.sql.SQLException(global::oracle.sql.converter.CharacterConverter.EX_MAP_ORACLE_TO_UCS);
                    }
                    // HIBYTEMASK removes the sign extension from the sbyte cast, so bytes 0x81
                    // 0x40 give 0x8140.
                    int code = (sbyte)barr[index] << 8 & global::oracle.sql.converter.CharacterConverter.HIBYTEMASK | barr[index + 1];
                    int ucsChar = this.toUnicode(code);
                    if ((ucsChar & 4294967295L) > 65535L)
                    {
                        str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)(ucsChar >> 16)).toString();
                        str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)(ucsChar & ushort.MaxValue)).toString();
                    }
                    else
                    {
                        str = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(str)).append((char)ucsChar).toString();
                    }
                    // Lead and trail are consumed together, and the mode stays double-byte until
                    // an SI byte is read at a lead position.
                    index += 2;
                }
            }
            return str;
        }

        /// <summary>
        /// Same as toUnicodeString, but unmapped codes become the replacement and a lone last byte
        /// in double-byte mode ends decoding without output.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 90, 196, 102, 162, 99, 133, 135, 99, 100, 133, 135, 99, 100, 165, 168, 133, 106, 114, 127, 2, 
        31, 5, 194, 158, 228, 52, 229, 82, 137, 107, 37, 131, 106, 114, 127, 2, 31, 5, 
        194, 190, 228, 52, 226, 31, 231, 117 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string toUnicodeStringWithReplacement(byte[] barr, int i1, int i2)
        {
            int end = i1 + i2;
            string str = global::java.lang.String.newhelper();
            int index = i1;
            int mode = 15;
            while (index < end)
            {
                if ((sbyte)barr[index] == 15)
                {
                    mode = 15;
                    ++index;
                }
                else if ((sbyte)barr[index] == 14)
                {
                    mode = 14;
                    ++index;
                }
                else if (mode == 15)
                {
                    int code = barr[index];
                    // Only the lookup differs from the strict single-byte path. The split into
                    // surrogates and the one-byte advance are the same.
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
                    ++index;
                }
                else
                {
                    // Only one byte is left at this point. Leaving the loop drops it, and
                    // everything decoded before it is still returned.
                    if (index >= end - 1)
                        break;
                    int code = (sbyte)barr[index] << 8 & global::oracle.sql.converter.CharacterConverter.HIBYTEMASK | barr[index + 1];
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
                    // Consumes the pair. As in the strict method, the next lead position may be a
                    // shift byte.
                    index += 2;
                }
            }
            return str;
        }

        [global::IKVM.Attributes.HideFromJava]
        static CharacterConverterShift()
        {
            // The only work of the static constructor is this call to the inherited static
            // DoNothing.
            global::oracle.sql.converter.CharacterConverter12Byte.DoNothing();
        }

        /// <summary>
        /// Deserialization constructor. It adds no state of its own and passes info and context to
        /// the base constructor.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        protected CharacterConverterShift(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
