namespace oracle.jdbc.oracore
{
    public sealed partial class UnpickleContext
    {
        public byte read_byte()
        {
            return m_image[m_offset++];
        }

        public byte[] read_bytes(int i)
        {
            byte[] arr = new byte[i];
            System.Array.Copy(m_image, m_offset, arr, 0, i);
            m_offset += i;
            return arr;
        }

        /// <summary>A four-byte length or offset, in the image's byte order.</summary>
        public long read_long()
        {
            long l = 0;
            for (int i = 0; i < 4; i++)
            {
                int b = m_image[m_offset + (m_bigEndian ? i : 3 - i)];
                l = l * 256 + b;
            }
            m_offset += 4;
            return l;
        }

        /// <summary>A NUMBER's bytes, after the one byte that gives their count.</summary>
        public byte[] read_varNumBytes()
        {
            int i = m_image[m_offset++];
            return read_bytes(i);
        }
    }
}
