/*
 * Maps single-byte character data to and from strings for a CharacterSet with rep 1, one byte per
 * character. Strings become bytes through charsToBytes, which either puts a replacement byte in
 * place of characters above U+00FF or fails on them. Bytes become strings through a private
 * toString that decodes with the ASCII encoding. convert picks a shorter path according to the
 * source set's rep, and decode and encode step one byte at a time through a CharacterWalker or
 * CharacterBuffer.
 */
using System;
using ikvm.@internal;
using java.io;
using java.lang;
using java.sql;
using oracle.jdbc.driver;
using Object = java.lang.Object;
using String = System.String;

namespace oracle.sql
{
    internal sealed class CharacterSetByte : CharacterSet, CharacterRepConstants
    {
        internal static byte[] charsToBytes(char[] bytes, byte replacement)
        {
            int replChar = (sbyte) replacement;
            byte[] outb = new byte[bytes.Length];
                
            for (int i = 0; i < bytes.Length; i++)
            {
                // '\u00FF' is the highest ISO-8859-1 char
                if (bytes[i] > '\u00FF')
                {
                    // invalid char
                    outb[i] = (byte) replChar;

                    // No replacement character: fail the conversion
                    if ((replChar == 0x00))
                        failCharacterConversion(make(31));
                }
                else
                {
                    outb[i] = (byte) (sbyte) bytes[i];
                }
            }

            return outb;
        }
        
        /// <summary>
        /// Decodes with the ASCII encoding whatever the replacement argument is, and reports an
        /// unsupported encoding as an SQLException.
        /// </summary>
        private String toString(byte[] bytes, int start, int len, char replacement)
        {
            try
            {
                return java.lang.String.newhelper(bytes, start, len, "ASCII");
            }
            catch (java.io.UnsupportedEncodingException )
            {
                throw new SQLException("ascii not supported");
            }
        }
        
        internal CharacterSetByte(int csid) : base(csid)
        {
            rep = 1;
        }

        public override byte[] convert(string str)
        {
            int slen = str.Length;
            char[] cbuffer = new char[str.Length];

            str.CopyTo(0, cbuffer, 0, slen);

            return charsToBytes(cbuffer, 0);
        }
        
        public override byte[] convert(CharacterSet cset, byte[] bytes,
                                      int start, int len)
        {
            byte[] result;

            // We do this check here, instead of simply calling the long
            // winded version on convert(String str). The reason is that
            // this part of code runs a lot more frequently. Changing
            // the method invocation overhead would reduce performance
            // benefits of using single byte character set.
            if (cset.rep == rep)
                result = useOrCopy(bytes, start, len);
            else if (cset.rep == 2)
            {
                // Bytes from a rep 2 source are decoded directly with UTFToJavaChar, so no
                // intermediate String is built by the source set.
                char[] cbuffer = UTFToJavaChar(bytes, start, len);
                result = charsToBytes(cbuffer, 0);
            }
            else
            {
                // Any other source set first decodes its own bytes to a String, and the conversion
                // without replacement can fail in charsToBytes.
                string val = cset.toString(bytes, start, len);
                char[] cbuffer = val.ToCharArray();
                result = charsToBytes(cbuffer, 0);
            }

            return result;
        }

        public override byte[] convertWithReplacement(string str)
        {
            int slen = str.Length;
            char[] cbuffer = new char[str.Length];

            str.CopyTo(0, cbuffer, 0, slen);
                                
            try
            {
                // With '?' as the replacement no conversion failure is expected; if one still
                // occurs, the catch returns an empty array.
                return charsToBytes(cbuffer, (byte) '?');
            }
            catch (SQLException)
            {
                return new byte[] { };
            }
        }

        
        internal override int decode(CharacterWalker cw)
        {
            // Masking gives the unsigned byte value 0..255, and the walker then advances by
            // exactly one position.
            int result = cw.bytes[cw.next] & 0xff;
            cw.next++;
            return result;
        }
        
        internal override void encode(CharacterBuffer cb, int unicode)
        {
            // One byte is reserved whatever the value, but only values below 256 are stored and
            // advance cb.next.
            need(cb, 1);
            
            if (unicode < 256)
            {
                cb.bytes[cb.next] = (byte) unicode;
                cb.next++;
            }
        }

        public override bool isConvertibleFrom(CharacterSet cset)
        {
            return (cset.rep <= 1024);
        }

        public override bool isLossyFrom(CharacterSet cset)
        {
            // Only another rep 1 set converts into this one without loss.
            return (cset.rep != 1);
        }

        public override string toString(byte[] bytes, int start, int len)
        {
            return toString(bytes, start, len, (char) 0);
        }
        
        public override string toStringWithReplacement(byte[] bytes, int start,
                                                      int len)
        {
            try
            {
                return toString(bytes, start, len, '?');
            }
            catch (SQLException)
            {
                // A failed decode is rethrown as an unchecked Error rather than an SQLException.
                throw new Error("CharacterSetByte.toString");
            }
        }
    }
}
