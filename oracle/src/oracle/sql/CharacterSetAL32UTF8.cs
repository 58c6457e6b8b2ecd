using System;
using ikvm.@internal;
using java.io;
using java.lang;
using java.sql;
using java.text;
using oracle.jdbc.driver;
using Object = java.lang.Object;
using String = System.String;

namespace oracle.sql
{
    /// <summary>
    /// UTF-8 character set for ids mapped here by the factory; conversions go through the AL32UTF8
    /// helpers of the base class.
    /// </summary>
    sealed internal class CharacterSetAL32UTF8 : CharacterSet, CharacterRepConstants
    {
        internal CharacterSetAL32UTF8(int csid) : base(csid)
        {
            // rep identifies the byte representation; convert() compares it to skip re-encoding
            // when source and target share the same form.
            rep = 6;
        }

        public override byte[] convert(String str)
        {
            return stringToAL32UTF8(str);
        }
        
        /// <summary>
        /// Same rep means the bytes are already in this form, so they are reused or copied rather
        /// than decoded and re-encoded.
        /// </summary>
        public override byte[] convert(CharacterSet cset, byte[] bytes, int start, int end)
        {
            byte[] result;

            // We do this check here, instead of simply calling the long
            // winded version on convert(String str). The reason is that
            // this part of code runs a lot more frequently.
            if (cset.rep == rep)
                result = useOrCopy(bytes, start, end);
            else
            {
                // Any other source is decoded to a string first, so the cost is a full decode plus
                // encode.
                String tmp = cset.toString(bytes, start, end);

                result = stringToAL32UTF8(tmp);
            }

            return result;
        }

        public override byte[] convertWithReplacement(String str)
        {
            return stringToAL32UTF8(str);
        }

        /// <summary>
        /// Decodes one character at cw.next and advances cw.next past it; a four-byte code returns
        /// both surrogates packed in one int.
        /// </summary>
        internal override int decode(CharacterWalker cw)
        {
            int val;
            byte[] bytes = cw.bytes;
            int next = cw.next;
            int end = cw.end;

            if (next >= end)
                failUTFConversion();

            // bytes are signed, so b0 is negative for 0x80-0xFF; masking with 0xF0 first keeps the
            // high nibble usable as a switch index 0-15.
            int b0 = bytes[next++];
            int b0high = b0 & 0xF0;

            switch (b0high / 16) 
            {
                    // 0x00-0x7F
                    //
                    // b0 = 0xxx xxxx
                    //      = [00.7F]
                    // 
                    // val = b0
                    //
                    // 0x00.0x7F ==> 1 bytes , Unicodde [0000.007F]
                    //
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    val = b0;
                    break;
                    
                    // 0xC0-0xDF
                    //
                    // Lead byte of a two-byte code
                    //
                case 12:
                case 13:
                    
                    // This is a two-byte code.
                    //
                    // b0 = 110x xxxx
                    // b1 = 10xx xxxx
                    //
                    // val = [b1 b2]
                    //     = 00000yyy yyxxxxxx (y = (b0 & 0x1f), x = (b1 & 0x3f))
                    //
                    
                    // First, we need to check if we have still the second byte.
                    if (next >= end)
                        failUTFConversion();

                    int b1 = bytes[next++];
                    if ((b1&0xC0) != 0x80)
                        failUTFConversion();
                    
                    // Example: C3 A9 gives ((0x03)<<6)|0x29 = 0xE9.
                    val = ((b0&0x1f)<<6) | (b1&0x3f);
                    break;
                    
                case 14:
                    // This is a three-byte code.
                    //
                    // b0 = 1110 xxxx
                    // b1 = 10xx xxxx
                    // b2 = 10xx xxxx
                    //
                    // val = [b0 b1 b2]
                    //     = xxxxyyyy yyzzzzzz (x = (b0 & 0xF), y = (b1 & 0x3f), z = (b2 & 0x3f))
                    
                    // Ensure that we have the rest of the bytes
                    if (next + 1 >= end)
                        failUTFConversion();

                    b1 = bytes[next++];

                    int b2 = bytes[next++];
                    if ((b1 & 0xC0) != 0x80 || (b2 & 0xC0) != 0x80)
                        failUTFConversion();

                    // Example: E2 82 AC gives (0x2<<12)|(0x02<<6)|0x2C = 0x20AC.
                    val = ((b0 & 0xF) << 12) |
                        ((b1 & 0x3f) << 6) |
                        (b2 & 0x3f);
                    break;
                    
                case 15:
                    // This is a four-byte code.
                    //
                    // b0 = 1111 0xxx
                    // b1 = 10xx xxxx
                    // b2 = 10xx xxxx
                    // b3 = 10xx xxxx
                    //
                    // The result holds the high surrogate in the upper
                    // 16 bits and the low surrogate in the lower 16 bits.
                    //
                    // Check that we have the remaining bytes
                    if (next + 2 >= end)
                        failUTFConversion();

                    b1 = bytes[next++];

                    b2 = bytes[next++];
                    
                    // Decode next byte
                    int b3 = bytes[next++];
                    // Every trailing byte must have the form 10xxxxxx, or conversion fails.
                    if ((b1 & 0xC0) != 0x80 || (b2 & 0xC0) != 0x80 ||
                        (b3 & 0xC0) != 0x80)
                        failUTFConversion();

                    // Convert this value into surrogate format
                    val = ( ((((b0 & 0x7) << 2 | ((b1 >> 4) & 0x3) - 1) & 0x0F) << 6) |
                            ((b1 & 0x0F) << 2) |
                            ((b2 >> 4) & 0x3) | 
                            0xd800 ) << 16;
                            
                    val |= ( ((b2 & 0x0F) << 6) |
                             (b3 & 0x3f) | 
                             0xdc00 );
                        
                    break;

                        // 0x80-0xBF
                        //
                        // Continuation bytes are invalid as a lead byte
                default:
                    failUTFConversion();
                    // Assignment only satisfies definite assignment; this is reached only if
                    // failUTFConversion returns.
                    val = 0;
                    break;
            }
            // this part of code is an optimized version of
            // return new Unicode(val);

            cw.next = next;
            return val;
        }
        
        /// <summary>
        /// Only values up to U+FFFF are accepted; larger values fail rather than being split into
        /// surrogates.
        /// </summary>
        internal override void encode(CharacterBuffer cb, int unicode)
        {
            if (unicode > '\uffff')
                failUTFConversion();
            else
            {
                // Reserves 3 bytes, the most a single BMP char takes in UTF-8.
                need(cb, 3);
                                                        
                char[] chars = new char[] {(char) unicode};
                int offset =
                    javaCharsToAL32UTF8(chars, 0, chars.Length,
                                        cb.bytes, cb.next);
                cb.next += offset;
            }
        }

        /// <summary>
        /// Any representation up to 1024 counts as convertible.
        /// </summary>
        public override bool isConvertibleFrom(CharacterSet cset)
        {
            return (cset.rep <= 1024);
        }

        /// <summary>
        /// Converting into UTF-8 loses nothing only when the source is also Unicode.
        /// </summary>
        public override bool isLossyFrom(CharacterSet cset)
        {
            return !cset.isUnicode();
        }

        public override bool isUnicode()
        {
            return true;
        }

        public override String toString(byte[] bytes, int start, int len)
        {
            char[] chars = AL32UTF8ToJavaChar(bytes, start, len);
            return new String(chars);
        }

        /// <summary>
        /// Malformed sequences become '?' instead of failing; len is clipped to the array length.
        /// </summary>
        public override String toStringWithReplacement(byte[] bytes, int start,
                                                      int len)
        {
            int offset = start;
            int end = start + len;

            if (end > bytes.Length)
                end = bytes.Length;

            // Array is sized by UTFStringLength; each branch writes one char, two for a four-byte
            // code.
            char[] result = new char[UTFStringLength(bytes, start, len)];
            int resultStart = 0;
                                
            while (offset < end)
            {
                // First, we need to check if we have still the first byte.
                int b0 = bytes[offset++];
                int b0high = b0 & 0xF0;

                switch (b0high / 16) 
                {
                        // 0x00-0x7F
                        //
                        // b0 = 0xxx xxxx
                        //      = [00.7F]
                        // 
                        // val = b0
                        //
                        // 0x00.0x7F ==> 1 bytes , Unicodde [0000.007F]
                        //
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                        result[resultStart++] = (char) (b0 & 0xFF);
                        break;
                    
                        // 0xC0-0xDF
                        //
                        // Lead byte of a two-byte code
                        //
                    case 12:
                    case 13:
                        // This is a two-byte code.
                        if (offset >= end)
                        {
                            // Replacement char
                            result[resultStart++] = '?';
                            // A truncated lead byte consumes the rest of the input, so one '?'
                            // stands for the whole tail.
                            offset = end;
                            break;
                        }
                        else
                        {
                            //
                            // b0 = 110x xxxx
                            // b1 = 10xx xxxx
                            //
                            // val = [b1 b2]
                            //     = 00000yyy yyxxxxxx (y = (b0 & 0x1f), x = (b1 & 0x3f))
                            //
                            int b1 = bytes[offset++];

                            // On a bad continuation byte it is still consumed, so one '?' replaces
                            // both bytes.
                            if ((b1 & 0xC0) != 0x80)
                            {
                                result[resultStart++] = '?';
                                break;
                            }
                            else
                            {
                                result[resultStart++] =
                                    (char) (((b0 & 0x1f) << 6) |
                                            (b1 & 0x3f));
                                break;
                            }
                        }
                    
                    case 14:
                        // This is a three-byte code.
                        if (offset + 1 >= end)
                        {
                            // Replacement char
                            result[resultStart++] = '?';
                            offset = end;
                            break;
                        }
                        else
                        {
                            //
                            // b0 = 1110 xxxx
                            // b1 = 10xx xxxx
                            // b2 = 10xx xxxx
                            //
                            // val = [b0 b1 b2]
                            //     = xxxxyyyy yyzzzzzz (x = (b0 & 0xF), y = (b1 & 0x3f),
                            //                          z = (b2 & 0x3f))
                            
                            int b1 = bytes[offset++];

                            int b2 = bytes[offset++];
                            if ((b1 & 0xC0) != 0x80 || (b2 & 0xC0) != 0x80)
                            {
                                result[resultStart++] = '?';
                                break;
                            }
                            else
                            {
                                result[resultStart++] =
                                    (char) (((b0 & 0xF) << 12) |
                                            ((b1 & 0x3f) << 6) |
                                            (b2 & 0x3f));
                                break;
                            }
                        }
                    
                    case 15:
                        // This is a four-byte code.
                        if (offset + 2 >= end)
                        {
                            // Replacement char
                            result[resultStart++] = '?';
                            offset = end;
                            break;
                        }
                        else
                        {
                            //
                            // b0 = 1111 0xxx
                            // b1 = 10xx xxxx
                            // b2 = 10xx xxxx
                            // b3 = 10xx xxxx
                            //
                            // The code point is written as a surrogate pair.
                            int b1 = bytes[offset++];

                            int b2 = bytes[offset++];
                            int b3 = bytes[offset++];
                            if ((b1 & 0xC0) != 0x80 || (b2 & 0xC0) != 0x80 ||
                                (b3 & 0xC0) != 0x80)
                                    
                            {
                                result[resultStart++] = '?';
                                break;
                            }
                            else
                            {
                                // Convert this value into surrogate format
                                result[resultStart++] =
                                    (char) (((((b0 & 0x7) << 2 | ((b1 >> 4) & 0x3) - 1) & 0x0F) << 6) |
                                            ((b1 & 0x0F) << 2) |
                                            ((b2 >> 4) & 0x3) | 
                                            0xd800);
                                // Second char is the low surrogate, built from the last 10 bits.
                                result[resultStart++] =
                                    (char) (((b2 & 0x0F) << 6) | (b3 & 0x3f) | 0xdc00);
                                break;
                            }
                        }
                        
                        // 0x80-0xBF
                        //
                        // Continuation bytes are invalid as a lead byte
                    default:
                        // Default to replacement char
                        result[resultStart++] = '?';
                        break;
                }
            }
                                
            return new String(result);
        }
    }
}
