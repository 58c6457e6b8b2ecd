/*
 * Writes and reads LOB data as a message built with code 0xe, using a chunked, length-prefixed
 * layout. Data of at most 252 bytes goes in one chunk, a length byte followed by that many bytes.
 * Longer data starts with a 254 marker, is split into chunks of at most 252 bytes each with its
 * own length byte, and ends with a zero length. The unmarshal methods walk the same layout with a
 * small state machine, and the UB2 variants carry two-byte characters, each preceded by its own
 * length byte of 2.
 */
namespace oracle.jdbc.ttc7
{
    using oracle.jdbc.driver;
    using oracle.jdbc.dbaccess;
    using java.lang;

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
            : base(0xe)
        {
            setMarshalingEngine(mare);
        }
        public virtual void marshalLobData(byte[] barr, long l)
        {
            long remaining = l;
            int longForm = 0;
            this.marshalTTCcode();
            // Example: l = 600 writes 254, then chunks of 252, 252 and 96 bytes, then 0; l = 252
            // fits one chunk with no marker or terminator.
            if (remaining > 0xfc)
            {
                longForm = 1;
                this.meg.marshalUB1(0xfe);
            }
            long index1 = 0;
            while (remaining > 0xfc)
            {
                this.meg.marshalUB1(0xfc);
                this.meg.marshalB1Array(barr, (int)(index1 * 252), 0xfc);
                index1++;
                remaining -= 0xfc;
            }
            if (remaining > 0)
            {
                this.meg.marshalUB1((short)((int)remaining));
                this.meg.marshalB1Array(barr, (int)(index1 * 252), (int)remaining);
            }
            if (longForm == 1)
            {
                this.meg.marshalUB1(0);
            }
        }
        public virtual long unmarshalClobUB2(byte[] barr)
        {
            long total = 0;
            long offset = 0;
            int chunkLength = 0;
            int state = LOBD_STATE0;
            // State 0 reads the first length byte: 254 leads to the long-form loop in states 2 and
            // 3, anything else is a single chunk read in state 1 before exiting.
            while (state != LOBD_STATE_EXIT)
            {
                switch (state)
                {
                    case LOBD_STATE0:
                        chunkLength = this.meg.unmarshalUB1();
                        if (chunkLength == TTCG_LNG)
                        {
                            state = LOBD_STATE2;
                        }
                        else
                        {
                            state = LOBD_STATE1;
                        }
                        break;

                    case LOBD_STATE1:
                        // Each unmarshalUCS2 call returns a count that is added to consumed until
                        // it reaches the chunk length, and the destination offset moves two bytes
                        // per call.
                        for (int consumed = 0; consumed < chunkLength; offset += 2)
                        {
                            consumed += this.meg.unmarshalUCS2(barr, offset);
                        }
                        // total sums wire chunk lengths, not characters.
                        total += chunkLength;
                        state = LOBD_STATE_EXIT;
                        break;

                    case LOBD_STATE2:
                        chunkLength = this.meg.unmarshalUB1();
                        // A zero length byte ends the long form, matching the terminator the
                        // marshal methods write.
                        if (chunkLength > 0)
                        {
                            state = LOBD_STATE3;
                        }
                        else
                        {
                            state = LOBD_STATE_EXIT;
                        }
                        break;

                    case LOBD_STATE3:
                        for (int consumed = 0; consumed < chunkLength; offset += 2)
                        {
                            consumed += this.meg.unmarshalUCS2(barr, offset);
                        }
                        total += chunkLength;
                        state = LOBD_STATE2;
                        break;
                }
            }
            return total;
        }
        public virtual long unmarshalLobData(byte[] barr)
        {
            long total = 0;
            long offset = 0;
            int chunkLength = 0;
            int state = LOBD_STATE0;
            while (state != LOBD_STATE_EXIT)
            {
                switch (state)
                {
                    case LOBD_STATE0:
                        chunkLength = this.meg.unmarshalUB1();
                        if (chunkLength == TTCG_LNG)
                        {
                            state = LOBD_STATE2;
                        }
                        else
                        {
                            state = LOBD_STATE1;
                        }
                        break;

                    case LOBD_STATE1:
                        // offset is still 0 here, because a short form has only this one chunk.
                        this.meg.getNBytes(barr, (int)offset, chunkLength);
                        total += chunkLength;
                        state = LOBD_STATE_EXIT;
                        break;

                    case LOBD_STATE2:
                        chunkLength = this.meg.unmarshalUB1();
                        if (chunkLength > 0)
                        {
                            state = LOBD_STATE3;
                        }
                        else
                        {
                            state = LOBD_STATE_EXIT;
                        }
                        break;

                    case LOBD_STATE3:
                        this.meg.getNBytes(barr, (int)offset, chunkLength);
                        total += chunkLength;
                        // Advancing offset places each later chunk right after the previous one,
                        // so barr must hold the whole value.
                        offset += chunkLength;
                        state = LOBD_STATE2;
                        break;
                }
            }
            return total;
        }
        public virtual void marshalLobDataUB2(byte[] barr, long l)
        {
            long remaining = l;
            int longForm = 0;
            this.marshalTTCcode();
            // Here l counts two-byte characters: 84 characters at three wire bytes each (a length
            // byte of 2 plus two data bytes) fill exactly one 252-byte chunk.
            if (remaining > 0x54)
            {
                longForm = 1;
                this.meg.marshalUB1(0xfe);
            }
            long index1 = 0;
            while (remaining > 0x54)
            {
                this.meg.marshalUB1(0xfc);
                for (int charIndex = 0; charIndex < 0x54; charIndex++)
                {
                    this.meg.marshalUB1(2);
                    // 168 is the byte size of one 84-character chunk, so chunk index1 starts at
                    // index1 * 168 in barr.
                    this.meg.marshalB1Array(barr, (int)(index1 * 168 + (charIndex * 2)), 2);
                }
                index1++;
                remaining -= 0x54;
            }
            if (remaining > 0)
            {
                // Example: l = 100 sends 254, one full 84-character chunk, then 16 characters
                // under length 48, then the terminator 0.
                long chunkLength = remaining * 3;
                this.meg.marshalUB1((short)((int)chunkLength));
                for (int charIndex = 0; charIndex < remaining; charIndex++)
                {
                    this.meg.marshalUB1(2);
                    this.meg.marshalB1Array(barr, (int)(index1 * 168 + (charIndex * 2)), 2);
                }
            }
            if (longForm == 1)
            {
                this.meg.marshalUB1(0);
            }
        }
    }
}
