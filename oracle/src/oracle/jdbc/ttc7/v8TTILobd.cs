namespace oracle.jdbc.ttc7
{
    using oracle.jdbc.driver;
    using oracle.jdbc.dbaccess;
    using java.lang;

    /// <summary>
    /// Large-object data message (code 0xe) that writes and reads LOB bytes in length-prefixed
    /// chunks of at most 252 bytes.
    /// </summary>
    public class v8TTILobd : TTIMsg
    {
        private const int LOBD_STATE0      = 0x0;
        private const int LOBD_STATE1      = 0x1;
        private const int LOBD_STATE2      = 0x2;
        private const int LOBD_STATE3      = 0x3;
        private const int LOBD_STATE_EXIT  = 0x4;
        private const short TTCG_LNG       = 254;
        private const short LOBDATALENGTH  = 252;
        private static byte[] ucs2Char     = new byte[2];
        public v8TTILobd(MAREngine mare)
            : base((byte)0xe)
        {
            setMarshalingEngine(mare);
        }
        public virtual void marshalLobData(byte[] barr, long l)
        {
            long num1 = l;
            int num2 = 0;
            this.marshalTTCcode();
            // Data longer than one chunk is sent in long form: a 0xfe marker, then chunks, then a
            // zero-length terminator. Data of 252 bytes or less is one length byte plus the bytes.
            if (num1 > 0xfc)
            {
                num2 = 1;
                this.meg.marshalUB1((short)0xfe);
            }
            long index1 = 0;
            while (num1 > 0xfc)
            {
                this.meg.marshalUB1((short)0xfc);
                // Each full chunk starts 252 bytes past the previous one, e.g. the third chunk
                // starts at offset 504.
                this.meg.marshalB1Array(barr, (int)(index1 * 252), 0xfc);
                index1++;
                num1 -= 0xfc;
            }
            if (num1 > 0)
            {
                this.meg.marshalUB1((short)((int)num1));
                this.meg.marshalB1Array(barr, (int)(index1 * 252), (int)num1);
            }
            // The zero byte ends the chunk list, only in long form.
            if (num2 == 1)
            {
                this.meg.marshalUB1(0);
            }
        }
        /// <summary>
        /// Reads UCS2 character data. The returned count is the sum of the chunk length bytes, not
        /// a count of characters.
        /// </summary>
        public virtual long unmarshalClobUB2(byte[] barr)
        {
            long num1 = 0;
            long num2 = 0;
            int num3 = 0;
            int num4 = LOBD_STATE0;
            while (num4 != LOBD_STATE_EXIT)
            {
                switch (num4)
                {
                    case LOBD_STATE0:
                        num3 = this.meg.unmarshalUB1();
                        if (num3 == TTCG_LNG)
                        {
                            num4 = LOBD_STATE2;
                        }
                        else
                        {
                            num4 = LOBD_STATE1;
                        }
                        break;

                    case LOBD_STATE1:
                        // Each unmarshalUCS2 call reports how many wire bytes it consumed, and
                        // every call fills two bytes of barr.
                        for (int num5 = 0; num5 < num3; num2 += 2)
                        {
                            num5 += this.meg.unmarshalUCS2(barr, num2);
                        }
                        num1 += num3;
                        num4 = LOBD_STATE_EXIT;
                        break;

                    case LOBD_STATE2:
                        num3 = this.meg.unmarshalUB1();
                        if (num3 > 0)
                        {
                            num4 = LOBD_STATE3;
                        }
                        else
                        {
                            num4 = LOBD_STATE_EXIT;
                        }
                        break;

                    // In long form each chunk is followed by another length byte until a zero
                    // length ends the data.
                    case LOBD_STATE3:
                        for (int num6 = 0; num6 < num3; num2 += 2)
                        {
                            num6 += this.meg.unmarshalUCS2(barr, num2);
                        }
                        num1 += num3;
                        num4 = LOBD_STATE2;
                        break;
                }
            }
            return num1;
        }
        /// <summary>
        /// Reads binary LOB data in either the short form (one length byte) or the long form (0xfe,
        /// chunks, zero terminator) and returns the total byte count.
        /// </summary>
        public virtual long unmarshalLobData(byte[] barr)
        {
            long num1 = 0;
            long num2 = 0;
            int num3 = 0;
            int num4 = LOBD_STATE0;
            while (num4 != LOBD_STATE_EXIT)
            {
                switch (num4)
                {
                    case LOBD_STATE0:
                        num3 = this.meg.unmarshalUB1();
                        if (num3 == TTCG_LNG)
                        {
                            num4 = LOBD_STATE2;
                        }
                        else
                        {
                            num4 = LOBD_STATE1;
                        }
                        break;

                    case LOBD_STATE1:
                        this.meg.getNBytes(barr, (int)num2, num3);
                        num1 += num3;
                        num4 = LOBD_STATE_EXIT;
                        break;

                    case LOBD_STATE2:
                        num3 = this.meg.unmarshalUB1();
                        if (num3 > 0)
                        {
                            num4 = LOBD_STATE3;
                        }
                        else
                        {
                            num4 = LOBD_STATE_EXIT;
                        }
                        break;

                    case LOBD_STATE3:
                        this.meg.getNBytes(barr, (int)num2, num3);
                        num1 += num3;
                        // The offset advances only in long form, where chunks are appended one
                        // after another.
                        num2 += num3;
                        num4 = LOBD_STATE2;
                        break;
                }
            }
            return num1;
        }
        /// <summary>
        /// UCS2 variant: each two-byte character goes on the wire as a length byte 2 plus its two
        /// bytes, so 84 characters fill one 252-byte chunk.
        /// </summary>
        public virtual void marshalLobDataUB2(byte[] barr, long l)
        {
            long num1 = l;
            int num2 = 0;
            this.marshalTTCcode();
            if (num1 > 0x54)
            {
                num2 = 1;
                this.meg.marshalUB1((short)0xfe);
            }
            long index1 = 0;
            while (num1 > 0x54)
            {
                this.meg.marshalUB1((short)0xfc);
                for (int num3 = 0; num3 < 0x54; num3++)
                {
                    this.meg.marshalUB1(2);
                    // Each chunk covers 168 bytes of barr (84 characters times 2).
                    this.meg.marshalB1Array(barr, (int)(index1 * 168 + (num3 * 2)), 2);
                }
                index1++;
                num1 -= 0x54;
            }
            if (num1 > 0)
            {
                // A partial chunk's length byte counts three wire bytes per character, e.g. 10
                // characters give 30.
                long num4 = num1 * 3;
                this.meg.marshalUB1((short)((int)num4));
                for (int num5 = 0; num5 < num1; num5++)
                {
                    this.meg.marshalUB1(2);
                    this.meg.marshalB1Array(barr, (int)(index1 * 168 + (num5 * 2)), 2);
                }
            }
            if (num2 == 1)
            {
                this.meg.marshalUB1(0);
            }
        }
    }
}
