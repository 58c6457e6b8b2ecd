/*
 * Wraps a byte array so that two wrappers are equal when their arrays hold the same bytes in the
 * same order, which lets byte contents serve as keys through equals and hashCode. The constructor
 * keeps the array reference rather than a copy, and both methods read that shared array each time
 * they run.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace oracle.jdbc.driver
{
    public class ByteArrayKey : java.lang.Object
    {
        private byte[] theBytes;

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 158, 136, 7 })]
        public ByteArrayKey(byte[] barr)
        {
            // Later changes to barr change this key's equality and hash, so the array must not be
            // changed while the key sits in a hashed collection; a null array makes equals and
            // hashCode throw a NullReferenceException.
            this.theBytes = barr;
        }

        [LineNumberTable(new byte[] { 159, 165, 102, 106, 108, 109, 100, 47, 142 })]
        public override bool equals(object obj)
        {
            bool result;
            if (obj == this)
            {
                result = true;
                return result;
            }
            if (!(obj is ByteArrayKey))
            {
                result = false;
                return result;
            }
            byte[] otherBytes = ((ByteArrayKey)obj).theBytes;
            // A length mismatch settles inequality before any byte is read, and the loop below
            // stops at the first position where the bytes differ.
            if (this.theBytes.Length != otherBytes.Length)
            {
                result = false;
                return result;
            }
            for (int i = 0; i < this.theBytes.Length; i = checked(i + 1))
            {
                if (this.theBytes[i] != otherBytes[i])
                {
                    result = false;
                    return result;
                }
            }
            result = true;
            return result;
        }

        [LineNumberTable(new byte[] { 159, 176, 98, 100, 43, 142 })]
        public override int hashCode()
        {
            // Adds the unsigned byte values, so {1, 2, 3} hashes to 6, while {1, 2} and {2, 1}
            // both hash to 3; equal arrays always get equal sums, which is what equals requires.
            int sum = 0;
            for (int i = 0; i < this.theBytes.Length; i = checked(i + 1))
            {
                sum += this.theBytes[i];
            }
            return sum;
        }
    }
}
