/*
 * Keeps a read cursor over a pickled byte image. m_offset is absolute in m_image, while offsets
 * that are passed in or reported are relative to m_beginOffset. Callers move the cursor with the
 * skip methods, follow a stored offset with markAndSkip and come back with reset. They also
 * consult the per-slot null indicators and length-data offsets supplied at construction.
 */
using System;

namespace oracle.jdbc.oracore
{
    public sealed partial class UnpickleContext : java.lang.Object
    {
        public void  markAndSkip(long l)
        {
            // Saves the current position, then jumps l bytes past the image start; reset comes
            // back here.
            m_markedOffset = m_offset;
            m_offset = m_beginOffset + (int) l;
        }

        public void  markAndSkip()
        {
            // The mark is set four bytes ahead, so that reset resumes after the offset field read
            // here, taken to be four bytes wide.
            m_markedOffset = m_offset + 4;
            m_offset = m_beginOffset + (int) read_long();
        }

        public void  reset()
        {
            m_offset = m_markedOffset;
        }

        public void  mark()
        {
            m_markedOffset = m_offset;
        }

        public byte[] image()
        {
            return m_image;
        }

        public void  skip_bytes(int i)
        {
            // Negative counts are ignored, so the cursor never moves backward.
            if (i < 0)
                return ;

            m_offset += i;
        }

        public void  skip_to(int i)
        {
            // Moves forward only. With a begin offset of 100 and a cursor at 130, skip_to(20) does
            // nothing and skip_to(50) moves to 150.
            if (i <= m_offset - m_beginOffset)
                return ;

            m_offset = m_beginOffset + i;
        }

        public void  skip_to(long l)
        {
            if (l <= m_offset - m_beginOffset)
                return ;
            m_offset = m_beginOffset + (int) l;
        }

        public byte[] read_lengthBytes()
        {
            long l = read_long();
            return read_bytes((int) l);
        }

        public void  skip_lengthBytes()
        {
            long l = read_long();

            m_offset += (int) l;
        }

        public byte[] read_ptrBytes()
        {
            // The size is a two-byte big-endian length plus 2 for those length bytes, which are
            // copied as well. For example, bytes 0x01 0x02 give 258 + 2 = 260 bytes.
            byte[] arr = new byte[m_image[m_offset] * 256 + m_image[m_offset + 1] + 2];

            System.Array.Copy(m_image, m_offset, arr, 0, arr.Length);
            m_offset += arr.Length;
            return arr;
        }

        public void  skip_ptrBytes()
        {
            // Advances by the same two-byte length plus 2 that read_ptrBytes copies.
            m_offset += m_image[m_offset] * 256 + m_image[m_offset + 1] + 2;
        }

        public int absolute_offset()
        {
            return m_offset;
        }

        public int offset()
        {
            return m_offset - m_beginOffset;
        }

        public bool is_null(int i)
        {
            return m_nullIndicators[i];
        }

        public UnpickleContext()
        {
        }

        public UnpickleContext(byte[] barr1, int i, bool[] barr2, long[] larr, bool b)
        {
            m_image = barr1;
            m_beginOffset = i;
            m_offset = i;
            m_bigEndian = b;
            m_nullIndicators = barr2;
            m_patches = null;
            m_ldsOffsets = larr;
        }

        internal byte[] m_image;
        internal int m_offset;
        internal int m_beginOffset;
        internal int m_markedOffset;
        internal java.util.Vector m_patches;
        internal long[] m_ldsOffsets;
        internal bool[] m_nullIndicators;
        internal bool m_bigEndian;
    }
}
