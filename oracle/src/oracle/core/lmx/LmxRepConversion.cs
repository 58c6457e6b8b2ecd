/*
 * Converts between binary values and uppercase ASCII hexadecimal digits, one byte per digit.
 * nibbleToHex and asciiHexToNibble handle single digits; the toHex overloads, bArray2String and
 * bArray2nibbles build on nibbleToHex, nibbles2bArray on asciiHexToNibble, and printInHex writes
 * the same digits to standard output. All output puts the most significant digit first, and no
 * state is kept between calls.
 */
namespace oracle.core.lmx {
    using System.Runtime.CompilerServices;

    using IKVM.Attributes;

    public class LmxRepConversion : java.lang.Object {
        /// <summary>
        /// Both letter cases are accepted, so 'b' and 'B' give 11 and '7' gives 7; any other byte
        /// is returned unchanged instead of failing, so callers must pass hex digit characters
        /// only.
        /// </summary>
        public static byte asciiHexToNibble(byte b) {
            int value = (sbyte)b;

            int nibble;
            if (value >= 97 && value <= 102) {
                nibble = (sbyte)(value - 97 + 10);
            } else if (value >= 65 && value <= 70) {
                nibble = (sbyte)(value - 65 + 10);
            } else if (value >= 48 && value <= 57) {
                nibble = (sbyte)(value - 48);
            } else {
                nibble = value;
            }

            return (byte)nibble;
        }

        /// <summary>
        /// Only the low four bits count, so 0x3C gives 'C' (12 - 10 + 65) and 0x07 gives '7';
        /// letters are always uppercase.
        /// </summary>
        public static byte nibbleToHex(byte b) {
            int nibble = (sbyte)b;
            nibble = (sbyte)(nibble & 0xf);
            return (byte)(sbyte)(nibble >= 10 ? nibble - 10 + 65 : nibble + 48);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {111, 98, 135, 134, 110, 229, 61, 232, 69})]
        public static byte[] toHex(int i) {
            // The array is filled from the last slot backwards, so 0x1A2B gives "00001A2B";
            // exactly eight shifts run, so sign bits shifted in never reach the output and -1
            // gives "FFFFFFFF".
            int length = 8;
            byte[] hex = new byte[length];
            for (int pos = length - 1; pos >= 0; pos += -1) {
                hex[pos] = (byte)(sbyte)nibbleToHex((byte)(sbyte)(i & 0xf));
                i >>= 4;
            }

            return hex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {98, 99, 135, 134, 112, 229, 61, 232, 69})]
        public static byte[] toHex(long l) {
            // Sixteen digits cover all 64 bits, e.g. 255L gives "00000000000000FF".
            int length = 16;
            byte[] hex = new byte[length];
            for (int pos = length - 1; pos >= 0; pos += -1) {
                hex[pos] = (byte)(sbyte)nibbleToHex((byte)(sbyte)(int)(l & 0xf));
                l >>= 4;
            }

            return hex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 99, 130, 98, 135, 134, 110, 229, 61, 232, 69})]
        public static byte[] toHex(short s) {
            // Four digits cover 16 bits, e.g. -2 gives "FFFE".
            int value = s;
            int length = 4;
            byte[] hex = new byte[length];
            for (int pos = length - 1; pos >= 0; pos += -1) {
                hex[pos] = (byte)(sbyte)nibbleToHex((byte)(sbyte)(value & 0xf));
                value = (short)(value >> 4);
            }

            return hex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(10)]
        public LmxRepConversion() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {47, 111, 132, 122, 245, 61, 233, 69})]
        public static string bArray2String(byte[] barr) {
            // The high nibble is written before the low one: byte 0xAF, read as signed -81, masks
            // to 0xA0, shifts to 10 and yields "AF". An empty array gives an empty string.
            java.lang.StringBuffer buffer = new java.lang.StringBuffer(barr.Length * 2);
            for (int index = 0; index < barr.Length; index++) {
                buffer.append((char)(sbyte)nibbleToHex((byte)(sbyte)(((sbyte)barr[index] & 0xf0) >> 4)));
                buffer.append((char)(sbyte)nibbleToHex((byte)(sbyte)((sbyte)barr[index] & 0xf)));
            }

            return buffer.toString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {31, 132, 119, 244, 61, 9})]
        public static void bArray2nibbles(byte[] barr1, byte[] barr2) {
            // barr2 must hold at least 2 * barr1.Length bytes; byte i fills slots 2i and 2i+1.
            for (int index = 0; index < barr1.Length; index++) {
                barr2[index * 2] = (byte)(sbyte)nibbleToHex((byte)(sbyte)(((sbyte)barr1[index] & 0xf0) >> 4));
                barr2[index * 2 + 1] = (byte)(sbyte)nibbleToHex((byte)(sbyte)((sbyte)barr1[index] & 0xf));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {67, 170, 132, 113, 249, 61, 233, 69})]
        public static byte[] nibbles2bArray(byte[] barr) {
            // Each digit pair becomes one byte, so "1f" gives 0x1F; the length is halved with
            // truncation, so an odd trailing digit is dropped.
            byte[] result = new byte[barr.Length / 2];
            for (int index = 0; index < result.Length; index++) {
                result[index] = (byte)((sbyte)asciiHexToNibble((byte)(sbyte)barr[index * 2]) << 4);
                result[index] = (byte)((sbyte)result[index] | (sbyte)asciiHexToNibble((byte)(sbyte)barr[index * 2 + 1]));
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 137, 99, 123, 248, 60})]
        public static void printInHex(byte b) {
            int value = (sbyte)b;
            java.lang.System.@out.print((char)(sbyte)nibbleToHex((byte)(sbyte)((value & 0xf0) >> 4)));
            java.lang.System.@out.print((char)(sbyte)nibbleToHex((byte)(sbyte)(value & 0xf)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {86, 103, 243, 61})]
        public static void printInHex(int i) {
            byte[] hex = toHex(i);
            // The ASCII digit bytes become characters with a zero high byte.
            java.lang.System.@out.print(java.lang.String.newhelper(hex, 0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {80, 103, 243, 61})]
        public static void printInHex(long l) {
            byte[] hex = toHex(l);
            java.lang.System.@out.print(java.lang.String.newhelper(hex, 0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 107, 130, 103, 243, 61})]
        public static void printInHex(short s) {
            int value = s;
            byte[] hex = toHex((short)value);
            java.lang.System.@out.print(java.lang.String.newhelper(hex, 0));
        }
    }
}
