/*
 * Writes values to, and reads values from, the input and output streams of an
 * oracle.net.ns.Communication, turning integers, pointer indicators and length-framed byte strings
 * into their wire form and back. The wire form of an integer depends on types.rep for its type
 * index: 1 for two-byte values, 2 for four-byte values and 3 for pointer indicators. When bit 0 of
 * that entry is set, a length byte comes first and only the significant bytes follow; when bit 1
 * is set, the byte order is reversed. Byte strings carry one length byte, or the marker 254
 * followed by length-prefixed chunks and a closing zero. Every blocking network read retries after
 * a BreakNetException once net.sendReset succeeds, and turns any other NetException into an
 * IOException. The scratch buffers and retLen are instance fields that every call reuses, so one
 * engine serves one call at a time.
 */
using System;

namespace oracle.jdbc.ttc7 {
    /// <summary>
    /// Marshal And Unmarshal Engine, the centeral class for marshalling of
    /// 'out' messages and
    /// unmarshalling of 'in' messages used extensivley for the TTC version 2 & 3.
    /// Static variables TTCversion/numReps and the constructor can receive
    /// values to select
    /// which type of marshalling strategy is used.
    /// See also: TTCversion, TTCConversion, TTCTypeRep
    /// </summary>
    public class MAREngine : Object {
        // This represents the maximum length of a wire block
        public const int TTCC_MXL = 252;

        // This represents an escape sequence when parsing
        public const int TTCC_ESC = 253;

        // This indicates chunking
        public const int TTCC_LNG = 254;

        // This indicates an ex
        public const int TTCC_ERR = 255;

        // This indicates the maximum number of bytes in
        // a single integer representation (eg SB4)
        public const int TTCC_MXIN = 64;

        // This value is used in sending data types
        public const byte TTCLXMULTI = 1;

        // This value provides conversion control during marshalling
        public const byte TTCLXMCONV = 2;


        /// <summary>
        /// Type representation used for marsalling types, see TTCTypeRep.cs
        /// </summary>
        public TTCTypeRep types;

        /// <summary>
        /// Object representing the socket network layer for communications wtih
        /// the Oracle server
        /// </summary>
        public oracle.net.ns.Communication net;

        /// <summary>
        /// Character set conversion object for conversion of character sets
        /// between Oracle and Java
        /// </summary>
        public TTCConversion conv;

        /// <summary>
        /// Version of Oracle software on the server side.
        /// </summary>
        public byte proSvrVer;

        /// <summary>
        /// Network data input stream
        /// </summary>
        protected internal java.io.InputStream inStream;

        /// <summary>
        /// Network data ouput stream
        /// </summary>
        protected internal java.io.OutputStream outStream;

        // The rest are temporary buffers for unmarsalling of ub1 and sb2 (TTCC)
        // and ignored bytes
        internal byte[] ignored = new byte[TTCC_ERR];
        /// <summary>
        /// Scratch buffers that buffer2Value and unmarshalUCS2 pick by size, so reads of 1 to 4
        /// bytes allocate nothing. value2Buffer takes its field width from the length of the buffer
        /// it is given, so tmpBuffer2 yields two-byte encodings and tmpBuffer4 yields four-byte
        /// encodings. The ignored array above is the discard target for data that does not fit the
        /// caller's array.
        /// </summary>
        internal byte[] tmpBuffer1 = new byte[1];
        internal byte[] tmpBuffer2 = new byte[2];
        internal byte[] tmpBuffer3 = new byte[3];
        internal byte[] tmpBuffer4 = new byte[4];

        /// <summary>
        /// One-element holder that unmarshalCHR and unmarshalDALC() pass to unmarshalCLR to receive
        /// the count of bytes actually stored.
        /// </summary>
        internal int[] retLen = new int[1];


        /// <summary>
        /// Character output stream adapter for writting server messages
        /// </summary>
        /// <param name="barr"> array of bytes in Java's Unicode representation
        /// </param>
        /// <param name="i"> length of the array</param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  marshalCLR(byte[] barr, int i) {
            // Strings longer than TTCC_MXIN go out as the marker 254, then pieces of at most 64
            // bytes, each preceded by its length, then a zero byte. For example, i = 100 writes
            // 254, 64, bytes 0 to 63, 36, bytes 64 to 99, then 0: 104 bytes in all.
            if (i > TTCC_MXIN) {
                int j = 0;
                outStream.write(TTCC_LNG);
                do {
                    // k is the part still unsent. l caps each chunk at 64, so every chunk length
                    // fits in one byte and stays clear of the marker values 252 to 255.
                    int k = i - j;
                    int l = k > TTCC_MXIN ? TTCC_MXIN : k;
                    outStream.write((sbyte)(l & TTCC_ERR));
                    outStream.write(barr, j, l);
                    j += l;
                }
                while (j < i);
                // The zero length byte tells the reader (unmarshalCLR) that no more chunks follow.
                outStream.write(0);
            }
            else {
                // Short form: one length byte, then the whole of barr. Because barr is written in
                // full, i must equal barr.Length for the length byte to match. With i = 0 only the
                // zero byte goes out, and a reader takes that as empty data.
                outStream.write((sbyte)(i & TTCC_ERR));
                if (barr.Length != 0)
                    outStream.write(barr);
            }
        }

        /// <summary>
        /// Character output stream adapter used when dumping UB2
        /// </summary>
        /// <param name="i"> representing a UB2 in a Java int
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  marshalUB2(int i) {
            // Masking to 16 bits and narrowing to short makes 65535 and -1 produce the same two
            // wire bytes (0xFF 0xFF) through marshalSB2.
            marshalSB2((short)(i & 0xFFFF));
        }

        /// <summary>
        /// Unmarshals indicator arrays (sb2 in C). Applies for some datatypes
        /// only, see TTCIOV8.java
        /// </summary>
        /// <param name="b"> flare which describes the type of processign required
        /// </param>
        /// <param name="i"> intial value
        /// </param>
        /// <returns> processed indicator value
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual int processIndicator(bool b, int i) {
            int j = b ? 1 : 0;

            // The SB2 is always read, even when b is true, so the stream stays aligned whether or
            // not the value is used.
            int k = unmarshalSB2();
            int l = 0;
            // With b true the result is always 0. Otherwise, 0 yields the supplied i, and -2 or
            // any positive value passes through. Any other negative value is read as unsigned
            // 16-bit: k = -1 returns 65535 and k = -3 returns 65533.
            if (j == 0) {
                if (k == 0)
                    l = i;
                else if (k == -2 || k > 0)
                    l = k;
                else
                    l = 0x10000 + k;
            }

            return l;
        }

        /// <summary>
        /// Reading a T1 escaped length char string.
        /// </summary>
        /// <param name="ttci"> Must contain a byte_value[] to return the data in
        /// </param>
        /// <param name="iarr"> The return length. Can be null, if no length is needed
        /// </param>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual void  unmarshalCLR(TTCItem ttci, int[] iarr) {
            int i = 0;
            bool b = false;

            // The first byte is one of: a single-chunk length from 1 to 252, zero, a null escape
            // (253 or 255), or 254 to announce chunks.
            int j = unmarshalUB1();

            if (j < 0) {
                //throw error
                oracle.jdbc.dbaccess.DBError.check_error(401);
            }

            // A zero length returns at once and leaves iarr untouched. The null case below
            // differs: it sets iarr[0] to 0.
            if (j == 0) {
                return;
            }

            if (escapeSequenceNull(j)) {
                if (iarr != null)
                    iarr[0] = 0;
                return;
            }

            // tstep tracks progress: -1 means the opening 254 has not been passed, 1 means it was
            // just passed, and 0 means at least one chunk has been read. i is the write position
            // in ttci.byte_value, or -1 once that array has filled up.
            if (j == TTCC_LNG) {
                int tstep = -1;

                while (true) {
                    if (tstep != -1) {
                        // Every pass after the first reads the next chunk length. Zero or a
                        // negative value ends the string.
                        j = unmarshalUB1();

                        if (j <= 0)
                            break;
                    }

                    // In C#, break inside this switch leaves only the switch. A 254 that directly
                    // follows the opening marker, or one that follows a chunk longer than TTCC_MXL
                    // (flag b), falls through and is read as a 254-byte chunk. Any other 254 after
                    // a chunk is skipped by continue. The first pass always takes case -1 and
                    // reads no data.
                    if (j == TTCC_LNG) {
                        switch (tstep) {
                        case -1:
                            tstep = 1;
                            continue;
                        case 1:
                            break;
                        case 0:
                            if (b)
                                break;
                            tstep = 0;
                            continue;
                        }
                    }

                    // After the target array overflows, later chunks are still read, into ignored,
                    // so the stream stays aligned. ignored holds 255 bytes, enough for any
                    // one-byte chunk length.
                    if (i == -1) {
                        unmarshalBuffer(ignored, 0, j);
                    }
                    else {
                        i = unmarshalBuffer(ttci.byte_value, i, j);
                    }

                    // From here on, every pass reads a fresh length byte before doing anything
                    // else.
                    tstep = 0;
                    // b records that a chunk longer than 252 bytes has appeared, which changes how
                    // a following 254 is handled.
                    if (j > TTCC_MXL)
                        b = true;
                }
            }
            else {
                // Single-chunk case: j bytes go straight into byte_value starting at index 0, with
                // -1 returned if they do not all fit.
                i = unmarshalBuffer(ttci.byte_value, i, j);
            }

            // iarr[0] receives the number of bytes stored. After an overflow it receives the full
            // array length, since the excess bytes were dropped.
            if (iarr != null) {
                if (i != -1)
                    iarr[0] = i;
                else
                    iarr[0] = ttci.byte_value.Length;
            }
        }

        /// <summary>
        /// Character input stream adapter returns a UB2
        /// </summary>
        /// <returns> UB2 returns as a Java int
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual int unmarshalUB2() {
            // Type index 1 is the two-byte form. A length byte with its high bit set makes
            // buffer2Value negate the value, and the 16-bit mask then maps, for example, -1 to
            // 65535.
            long l = buffer2Value(1);
            return (int)l & 0xFFFF;
        }

        /// <summary>
        /// Character output stream adapter for writting server messages
        /// </summary>
        /// <param name="barr"> array of bytes in Java's Unicode representation
        /// </param>
        /// <param name="i1"> intial byte for placement in the array
        /// </param>
        /// <param name="i2"> length of the array
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  marshalB1Array(byte[] barr, int i1, int i2) {
            // Writes bytes i1 to i1+i2-1 unchanged, with no length prefix. An empty array writes
            // nothing, whatever i1 and i2 are.
            if (barr.Length > 0)
                outStream.write(barr, i1, i2);
        }

        /// <summary>
        /// Character output stream adapter used when dumping SB1
        /// </summary>
        /// <param name="b"> representing a SB1 in a Java byte
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  marshalSB1(byte b) {
            // OutputStream.write(int) sends only the low eight bits, so sign extension from the
            // sbyte cast does not change the byte sent.
            int i = (sbyte)b;
            outStream.write(i);
        }

        /// <summary>
        /// Character output stream adapter used when dumping UB1 
        /// </summary>
        /// <param name="s"> representing a UB1 in a Java short variable
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  marshalUB1(short s) {
            // Masking with TTCC_ERR (255) keeps only the low byte. For example, 200 is sent as the
            // single byte 0xC8.
            int i = s;
            outStream.write((sbyte)(i & TTCC_ERR));
        }

        /// <summary>
        /// Writes a variable length representation of pointer indicator that
        /// follows the type representation
        /// See Network Programming Guide 8-1
        /// </summary>
        /// <param name="b"> indicator
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  addPtr(byte b) {
            int i = (sbyte)b;
            // When bit 0 of rep[3] is set, the indicator goes out as one raw byte.
            if (((sbyte)types.rep[3] & 1) > 0)
                outStream.write(i);
            else {
                // Otherwise bit 0 is clear, so value2Buffer writes no length byte and fills all
                // four bytes of tmpBuffer4, reversed if bit 1 of rep[3] is set; those four bytes
                // are written here.
                int j = (sbyte)value2Buffer(i, tmpBuffer4, 3);
                if (j != 0) {
                    outStream.write(tmpBuffer4, 0, j);
                }
            }
        }

        /// <summary>
        /// Assumes 'this' is 2,2 and then tries to convert an enterprise edition
        /// access style server buffer to a Java value.
        /// Converts Oracle buffer holding 'type' value from server to Java value.
        /// See Network Programming Guide for more information.
        /// </summary>
        /// <param name="type"> mar engine marshalling representation type
        /// </param>
        /// <returns> internal Java value of the Oracle type
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        private long buffer2Value(byte type) {
            int typeIndex = (sbyte)type;
            int len = 0;
            long l = 0;
            int negative = 0;

            // With bit 0 set, a length byte precedes the value. Its high bit flags a negative
            // value and its low seven bits give the byte count, so 0x82 followed by 0x01 0x2C
            // decodes to -300. With bit 0 clear, the width is fixed at 2 bytes for type 1 and 4
            // bytes for type 2.
            if (((sbyte)types.rep[typeIndex] & 1) > 0) {
                while (true) {
                    try {
                        // read() returns one byte as 0 to 255, or -1 at end of stream.
                        len = inStream.read();
                        break;
                    }
                    catch (oracle.net.ns.BreakNetException) {
                        try {
                            net.sendReset();
                        }
                        catch (oracle.net.ns.NetException ne1) {
                            throw new java.io.IOException(ne1.getMessage());
                        }
                    }
                    catch (oracle.net.ns.NetException ne) {
                        throw new java.io.IOException(ne.getMessage());
                    }
                }

                if ((len & 128) > 0)
                { len &= 127; negative = 1; }

                if (len < 0)
                { oracle.jdbc.dbaccess.DBError.check_error(410); }
                // A zero length encodes the value 0 with no data bytes, so nothing more is read.
                if (len == 0)
                { return 0; }

                // Lengths beyond the type's width are passed to DBError.check_error with 412
                // before any data byte is read.
                if ((typeIndex == 1 && len > 2) ||
                    (typeIndex == 2 && len > 4)) {
                    oracle.jdbc.dbaccess.DBError.check_error(412);
                }
            }
            else if (typeIndex == 1) {
                len = 2;
            }
            else if (typeIndex == 2) {
                len = 4;
            }

            byte[] barr;
            // Lengths 1 to 4 reuse the scratch buffers, so the array's length always equals the
            // byte count, which the decoding loop relies on. Other lengths, reachable only for
            // type indices other than 1 and 2, get a new array.
            switch (len) {
            case 1:
                barr = tmpBuffer1;
                break;
            case 2:
                barr = tmpBuffer2;
                break;
            case 3:
                barr = tmpBuffer3;
                break;
            case 4:
                barr = tmpBuffer4;
                break;
            default:
                barr = new byte[len];
                break;
            }

            while (true) {
                try {
                    // A single read is expected to fill barr. Only a negative result is passed on
                    // as error 410.
                    if (inStream.read(barr) < 0)
                    { oracle.jdbc.dbaccess.DBError.check_error(410); }
                    break;
                }
                catch (oracle.net.ns.BreakNetException) {
                    try {
                        net.sendReset();
                    }
                    catch (oracle.net.ns.NetException ne1) {
                        throw new java.io.IOException(ne1.getMessage());
                    }
                }
                catch (oracle.net.ns.NetException ne) {
                    throw new java.io.IOException(ne.getMessage());
                }
            }

            // Bytes combine most significant first. With bit 1 of rep set, the array is walked
            // from the end, so wire bytes 0x2C 0x01 in reversed order give 0x012C = 300.
            for (int i = 0; i < barr.Length; i++) {
                int j;
                if ((((sbyte)types.rep[typeIndex] & 2) > 0))
                    j = barr[barr.Length - 1 - i];
                else
                    j = barr[i];

                l |= (long)j << 8 * ((barr.Length - 1) - i);
            }

            // The sign comes only from the length byte's high bit. Fixed-width values are
            // assembled as unsigned, for example 0xFF 0xFF gives 65535, and callers' narrowing
            // casts such as unmarshalSB2 turn that into -1.
            if (negative != 0)
                l *= -1;
            return l;
        }

        /// <summary>
        /// Assumes 'this' is 2,2 and then tries to convert an enterprise edition
        /// access style server buffer to a Java value.
        /// Converts Oracle buffer holding 'type' value from server to Java value.
        /// See Network Programming Guide for more information.
        /// </summary>
        /// <param name="type"> mar engine marshalling representation type
        /// </param>
        /// <param name="stream"> is buffer available as byte array
        /// </param>
        /// <returns> internal Java value of the Oracle type
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        private long buffer2Value(byte type, java.io.ByteArrayInputStream stream) {
            // Same decoding as buffer2Value(byte), but over an in-memory ByteArrayInputStream.
            // There is therefore no break handling, and every value gets a fresh array.
            int typeIndex = (sbyte)type;
            int len = 0;
            long l = 0;
            int negative = 0;

            if (((sbyte)types.rep[typeIndex] & 1) > 0) {
                len = stream.read();

                if ((len & 128) > 0)
                { len &= 127; negative = 1; }

                if (len < 0)
                { oracle.jdbc.dbaccess.DBError.check_error(410); }
                if (len == 0)
                { return 0; }

                if ((typeIndex == 1 && len > 2) ||
                    (typeIndex == 2 && len > 4)) {
                    oracle.jdbc.dbaccess.DBError.check_error(412);
                }
            }
            else if (typeIndex == 1) {
                len = 2;
            }
            else if (typeIndex == 2) {
                len = 4;
            }

            // The array length equals the byte count, whether it came from the length byte or from
            // the fixed width.
            byte[] barr = new byte[len];

            if (stream.read(barr) < 0)
            { oracle.jdbc.dbaccess.DBError.check_error(410); }

            for (int i = 0; i < barr.Length; i++) {
                int k;
                if (((sbyte)types.rep[typeIndex] & 2) > 0)
                    k = barr[barr.Length - 1 - i];
                else
                    k = barr[i];

                // Bytes combine most significant first, walked from the end when bit 1 of rep is
                // set.
                l |= k << 8 * ((barr.Length - 1) - i);
            }

            if (negative != 0)
                l *= -1;

            return l;
        }

        /// <summary>
        /// Is the T1 escape sequence representing a NULL data memeber
        /// </summary>
        /// <param name="i"> TTCC_* escape sequence
        /// </param>
        /// <returns> true if a null escape sequence
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        public virtual bool escapeSequenceNull(int i) {
            // 0 and 255 count as null. 253 is first passed to DBError.check_error with 401 and, if
            // that returns, also counts as null. 254 (the chunk marker) and every ordinary length
            // return false.
            int j = 0;
            int k = i;
            if (i == 0)
                j = 1;
            else if (k == TTCC_ESC) {
                oracle.jdbc.dbaccess.DBError.check_error(401);
                j = 1;
            }
            else if (k == TTCC_ERR)
                j = 1;
            return j != 0;
        }

        /// <summary>
        /// Character input stream adapter to retrieve 'i' bytes from server
        /// </summary>
        /// <param name="i"> numbers of bytes to read from the server
        /// </param>
        /// <returns> array of bytes read
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual byte[] getNBytes(int i) {
            // Allocates exactly i bytes and fills them with one read call. Only a negative read
            // result is passed to check_error(410).
            byte[] barr = new byte[i];
            while (true) {
                try {
                    if (inStream.read(barr) < 0)
                    { oracle.jdbc.dbaccess.DBError.check_error(410); }
                    break;
                }
                catch (oracle.net.ns.BreakNetException) {
                    // On a break, the reset is sent and the whole read is repeated into the same
                    // array.
                    try {
                        net.sendReset();
                    }
                    catch (oracle.net.ns.NetException ne1) {
                        throw new java.io.IOException(ne1.getMessage());
                    }
                }
                catch (oracle.net.ns.NetException ne) {
                    throw new java.io.IOException(ne.getMessage());
                }
            }

            return barr;
        }

        /// <summary>
        /// Character input stream adapter to retrieve upto 'i2' bytes from server
        /// into barr array at starting at position 'i1'
        /// </summary>
        /// <param name="barr"> array to place data read
        /// </param>
        /// <param name="i1"> array index
        /// </param>
        /// <param name="i2"> number of bytes to read
        /// </param>
        /// <returns> number of bytes read
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual int getNBytes(byte[] barr, int i1, int i2) {
            // Returns how many bytes this single read delivered, which may be fewer than i2.
            // unmarshalNBytes calls this in a loop until its full count has arrived.
            int i;
            while (true) {
                try {
                    if ((i = inStream.read(barr, i1, i2)) < 0)
                    { oracle.jdbc.dbaccess.DBError.check_error(410); }
                    break;
                }
                catch (oracle.net.ns.BreakNetException) {
                    try {
                        net.sendReset();
                    }
                    catch (oracle.net.ns.NetException ne1) {
                        throw new java.io.IOException(ne1.getMessage());
                    }
                }
                catch (oracle.net.ns.NetException ne) {
                    throw new java.io.IOException(ne.getMessage());
                }
            }

            return i;
        }

        /// <summary>
        /// Character output stream adapter used when dumping SB2
        /// </summary>
        /// <param name="s"> representing a SB2 in a Java short variable
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  marshalSB2(short s) {
            int i = s;
            // value2Buffer may itself write a length byte before returning. The count it returns
            // tells how many bytes of tmpBuffer2 follow. A count of zero (the value 0 in variable
            // form) means the length byte alone carries the value.
            int j = (sbyte)value2Buffer(i, tmpBuffer2, 1);
            if (j != 0)
                outStream.write(tmpBuffer2, 0, j);
        }

        /// <summary>
        /// Character output stream adapter used when dumping SB4
        /// </summary>
        /// <param name="i"> representing a SB4 in a Java int variable
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  marshalSB4(int i) {
            // Same steps as marshalSB2, with type index 2 and the four-byte tmpBuffer4. In
            // variable form, 100 goes out as the length byte 1 followed by 0x64.
            int j = (sbyte)value2Buffer(i, tmpBuffer4, 2);
            if (j != 0)
                outStream.write(tmpBuffer4, 0, j);
        }

        /// <summary>
        /// Reverses a byte array of a certain length
        /// </summary>
        /// <param name="barr"> array of bytes
        /// </param>
        /// <param name="b"> length (in position) to be reversed, 0 length results
        /// in no change
        /// </param>
        protected internal virtual void  reverseArray(byte[] barr, byte b) {
            int i = (sbyte)b;
            byte tmp;
            int j;
            // Swaps pairs from the ends inward over the first b bytes only. b = 3 on {1,2,3,4}
            // yields {3,2,1,4}; b of 0 or 1 changes nothing.
            for (j = 0; j < i / 2; j++) {
                tmp = barr[j];
                barr[j] = barr[(i - 1) - j];
                barr[(i - 1) - j] = tmp;
            }
        }

        /// <summary>
        /// Generates a hex string representing the byte argument
        /// </summary>
        /// <param name="b"> byte to format
        /// </param>
        /// <returns> hex representation of the byte
        /// </returns>
        protected internal static string toHex(byte b) {
            // The "00" prefix ensures the last two characters form a full pair: 0x0A becomes
            // "000a", which returns "0x0a".
            String s = "00";
            int i = (sbyte)b;
            // Masking with 255 removes sign extension, so -1 prints as ff instead of ffffffff.
            s = s + java.lang.Integer.toHexString(i & TTCC_ERR);
            return "0x" + s.Substring(s.Length - 2);
        }

        /// <summary>
        /// Generates a hex string representing the byte argument
        /// </summary>
        /// <param name="l"> value to format
        /// </param>
        /// <param name="i"> number of bytes to format
        /// </param>
        /// <returns> hex representation of the byte
        /// </returns>
        protected internal static string toHex(long l, int i) {
            String s;

            // Each case masks l to i bytes, prefixes 2i zeros and keeps the last 2i hex digits.
            // For example, toHex(0x1234, 2) builds "00001234" and returns "0x1234".
            switch (i) {
            case 1:
                s = "00" + java.lang.Long.toString(l & 0x000000ff, 16);
                break;
            case 2:
                s = "0000" + java.lang.Long.toString(l & 0x0000ffff, 16);
                break;
            case 3:
                s = "000000" + java.lang.Long.toString(l & 0x00ffffff, 16);
                break;
            case 4:
                s = "00000000" + java.lang.Long.toString(l & 0xffffffffL, 16);
                break;
            case 5:
                s = "0000000000" + java.lang.Long.toString(l & 0xffffffffffL, 16);
                break;
            case 6:
                s = "000000000000" + java.lang.Long.toString(l & 0xffffffffffffL, 16);
                break;
            case 7:
                s = "00000000000000" + java.lang.Long.toString(l & 0xffffffffffffffL, 16);
                break;
            case 8:
                // Eight bytes are formatted as the high and low four-byte halves, with the second
                // "0x" cut off so the result reads as one 16-digit number.
                return toHex(l >> 32, 4) + toHex(l, 4).Substring(2);
            default:
                // Counts above 8, or below 1, return a message string instead of hex.
                return "more than 8 bytes";
            }
            return "0x" + s.Substring(s.Length - (2 * i));
        }

        /// <summary>
        /// Generates a hex string representing the array of byte argument
        /// </summary>
        /// <param name="barr"> array of byte to format
        /// </param>
        /// <returns> hex representation of the byte array
        /// </returns>
        protected internal static string toHex(byte[] barr, int i) {
            // A null array, or an i larger than the array, returns a message string instead of a
            // dump.
            if (barr == null)
                return "null";
            if (i > barr.Length)
                return "byte array not long enough";
            String s = "[";
            // At most TTCC_MXIN (64) bytes are printed, each as "0x.." plus a space. Longer inputs
            // end with "..." before the closing bracket.
            int j = java.lang.Math.min(TTCC_MXIN, i);
            for (int k = 0; k < j; k++)
                s = s + toHex(barr[k]) + " ";

            if (j < i)
                s = s + "...";
            s = s + "]";

            return s;
        }


        /// <summary>
        /// OCIP5 counterpart of buffer2Value, except sending the data directly in a
        /// byte array
        /// </summary>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        private int unmarshalBuffer(byte[] barr, int intialIndex, int reqLen) {
            // Reads reqLen bytes into barr at intialIndex and returns the next free index. If they
            // do not fit, the part that fits is kept, the rest is read into ignored so the stream
            // stays aligned, and -1 is returned. For example, a 10-byte barr with index 8 and
            // reqLen 5 stores 2 bytes, discards 3 and returns -1. Callers test for -1 and send
            // later chunks to ignored.
            if (barr.Length < intialIndex + reqLen) {
                unmarshalNBytes(barr, intialIndex, barr.Length - intialIndex);
                unmarshalNBytes(ignored, 0, (intialIndex + reqLen) - barr.Length);
                intialIndex = -1;
            }
            else {
                unmarshalNBytes(barr, intialIndex, reqLen);
                intialIndex += reqLen;
            }
            return intialIndex;
        }

        /// <summary>
        /// Reading a T1 escaped length char string.
        /// </summary>
        /// <param name="i"> Maximum length of the data
        /// </param>
        /// <param name="iarr"> The return length. Can be null, if no length is needed
        /// </param>
        /// <returns> byte[] of unmarshalled data
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual byte[] unmarshalCLR(int i, int[] iarr) {
            int j = 0;
            // The first byte has the same meanings as in the TTCItem overload of unmarshalCLR.
            int k = unmarshalUB1();

            if (k < 0) {
                //throw error
                oracle.jdbc.dbaccess.DBError.check_error(401);
            }

            byte[] barr;

            // A zero length returns a fresh empty array with iarr[0] = 0.
            if (k == 0) {
                if (iarr != null)
                    iarr[0] = 0;
                return new byte[0];
            }
            else {
                // Capacity is i times conv.getNLSRATIO(), so i = 100 with a ratio of 3 allocates
                // 300 bytes. The product is computed as a long, so a result beyond int.MaxValue is
                // caught before allocation.
                long size = (long)i * conv.getNLSRATIO();
                if (size < 0 || size > int.MaxValue) {
                    // Out-of-range sizes go to check_error(412). If that returns, an empty array
                    // comes back with iarr[0] = 0.
                    oracle.jdbc.dbaccess.DBError.check_error(412);
                    if (iarr != null)
                        iarr[0] = 0;
                    return new byte[0];
                }
                barr = new byte[(int)size];
            }

            // For a null escape, the allocated but untouched array is returned with iarr[0] = 0.
            // Callers must therefore read the length from iarr, not from the array.
            if (escapeSequenceNull(k)) {
                if (iarr != null)
                    iarr[0] = 0;
            }
            else {
                if (k != TTCC_LNG) {
                    // A first byte other than 254 means a single chunk of k bytes.
                    j = unmarshalBuffer(barr, j, k);
                }
                else {
                    // Chunk lengths are read until a zero or negative byte arrives. A 254 length
                    // byte is skipped only when types.isServerConversion() is true; otherwise it
                    // is read as a 254-byte chunk.
                    while ((k = unmarshalUB1()) > 0) {
                        if (k != TTCC_LNG || !types.isServerConversion()) {
                            if (j == -1) {
                                unmarshalBuffer(ignored, 0, k);
                            }
                            else {
                                j = unmarshalBuffer(barr, j, k);
                            }
                        }
                    }
                }

                // The returned array keeps its full allocated size. iarr[0] reports how many bytes
                // are meaningful, or barr.Length if data overflowed and was dropped. unmarshalCHR
                // trims the array by this count.
                if (iarr != null) {
                    if (j != -1)
                        iarr[0] = j;
                    else
                        iarr[0] = barr.Length;
                }
            }

            return barr;
        }

        /// <summary>
        /// Unmarshalls binary data onto the Oracle wire
        /// </summary>
        /// <param name="i1"> initial index into the array
        /// </param>
        /// <param name="i2"> length of array
        /// </param>
        /// <returns> number of bytes writen
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual int unmarshalNBytes(byte[] barr, int i1, int i2) {
            int j;

            // getNBytes may return fewer bytes than asked, so the loop advances the offset until
            // i2 bytes are in. For example, i2 = 10 arriving as 6 then 4 takes two passes. i2 of 0
            // reads nothing and returns 0.
            for (j = 0; j < i2; j += getNBytes(barr, i1 + j, i2 - j))
                { }
            return j;
        }

        /// <summary>
        /// Character input stream adapter returns a SB2
        /// </summary>
        /// <returns> SB2
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual short unmarshalSB2() {
            // unmarshalUB2 yields 0 to 65535, and narrowing to short restores the sign, so 65535
            // becomes -1.
            int i = (short)unmarshalUB2();
            return (short)i;
        }

        /// <summary>
        /// Character input stream adapter returns a SB4  
        /// </summary>
        /// <param name="barr"> array of bytes to be unmarshalled
        /// </param>
        /// <returns> SB4
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual int unmarshalSB4(byte[] barr) {
            // Decodes a type-2 value from the given bytes instead of the network. The long result
            // is truncated to 32 bits.
            long l = buffer2Value(2, new java.io.ByteArrayInputStream(barr));
            return (int)l;
        }

        /// <summary>
        /// Character input stream adapter returns a UB1
        /// </summary>
        /// <returns> UB1 returns as a Java short
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual short unmarshalUB1() {
            int i;
            while (true) {
                try {
                    // Uses the same break-and-retry handling as the other reads. read() returns -1
                    // at end of stream, which is then passed to check_error(410).
                    i = (short)inStream.read();
                    break;
                }
                catch (oracle.net.ns.BreakNetException) {
                    try {
                        net.sendReset();
                    }
                    catch (oracle.net.ns.NetException ne1) {
                        throw new java.io.IOException(ne1.getMessage());
                    }
                }
                catch (oracle.net.ns.NetException ne) {
                    throw new java.io.IOException(ne.getMessage());
                }
            }

            if (i < 0)
            { oracle.jdbc.dbaccess.DBError.check_error(410); }
            // A successful read gives 0 to 255, so the short is never negative here.
            return (short)i;
        }

        /// <summary>
        /// Character input stream adapter returns a UB4  
        /// </summary>
        /// <returns> UB4
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual long unmarshalUB4() {
            // Type index 2, the four-byte form. The result can be negative when the length byte's
            // high bit is set, and unmarshalDALC rejects that case.
            return buffer2Value(2);
        }


        /// <summary>
        /// Converts a number to the type representation specified.
        /// This routines calculated the required size of that type
        /// (taking into account its signed-ness - see IOV7 for more information).
        /// Barr is the temporary buffer used to write the value out.
        /// </summary>
        /// <param name="i"> java int value to convert
        /// </param>
        /// <param name="barr"> array of bytes as a temporary buffer
        /// </param>
        /// <param name="b"> type
        /// </param>
        /// <returns> length required for type representation 
        /// </returns>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual byte value2Buffer(int i, byte[] barr, byte b) {
            // Lays out i's bytes into barr most significant first, using barr.Length as the width,
            // and returns how many of those bytes are to be sent.
            int typeIndex = (sbyte)b;
            int j = 1;
            int k = 0;
            int l;
            for (l = barr.Length - 1; l >= 0; l--) {
                // Masking with TTCC_ERR (255) keeps one byte per step; shifting by 8*l picks byte
                // l counted from the low end.
                barr[k] = (byte)((i >> 8 * l) & TTCC_ERR);

                // In variable form (bit 0 set), leading zero bytes are skipped. j stays 1 until
                // the first nonzero byte, and k advances only from then on, so skipped slots are
                // overwritten. For example, 300 into tmpBuffer2 gives 0x01 0x2C with k = 2, 5
                // gives 0x05 with k = 1, and 0 gives k = 0. In fixed form every byte counts, so k
                // equals barr.Length.
                if (((sbyte)types.rep[typeIndex] & 1) > 0) {
                    if ((j == 0) || ((sbyte)barr[k] != 0)) {
                        j = 0;
                        k++;
                    }
                }
                else {
                    k++;
                }
            }
            // In variable form, the length k is written to outStream here, before the caller
            // writes the data bytes. Callers must write barr right after this call.
            if (((sbyte)types.rep[typeIndex] & 1) > 0)
                outStream.write(k);

            // For reversed order only the first k bytes are swapped, so the significant bytes
            // still start at index 0.
            if (((sbyte)types.rep[typeIndex] & 2) > 0)
                reverseArray(barr, (byte)k);

            return (byte)k;
        }


        /// <summary>
        /// Create a MsgData object which reads from Communication stream 'net'
        /// and buffers writes.
        /// </summary>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public MAREngine(oracle.net.ns.Communication net) : base() {
            // A null net is passed to check_error(433) before any field is set.
            if (net == null)
            //throw an error
                oracle.jdbc.dbaccess.DBError.check_error(433);

            this.net = net;

            try {
                // Both streams are fetched once and kept for the engine's lifetime. A NetException
                // while fetching them becomes an IOException.
                inStream = net.getInputStream();
                outStream = net.getOutputStream();
            }
            catch (oracle.net.ns.NetException ne) {
                throw new java.io.IOException(ne.getMessage());
            }

            // Every integer method reads types.rep, so the representation object is created and
            // given setRep(1, 2) before the engine can be used.
            types = new TTCTypeRep();
            types.setRep(1, 2);
        }

        /// <summary>
        /// Marshal-Unmarshal engine can be reused as a method exists to initialize
        /// all internal clearable buffers
        /// </summary>
        public virtual void initBuffers() {
            //not required currently as only buffers are the temp ones for TTCC and
            //the ignored byte[]
        }

        /// <summary>
        /// Character output stream adapter for writting server messages
        /// </summary>
        /// <param name="barr"> array of bytes in Java's Unicode representation
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  marshalB1Array(byte[] barr) {
            // Writes the whole array with no length prefix. An empty array writes nothing.
            if (barr.Length > 0)
                outStream.write(barr);
        }

        /// <summary>
        /// Character output stream adapter used when dumping lines of text
        /// </summary>
        /// <param name="barr"> array of bytes representing a CHR in the Java world
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  marshalCHR(byte[] barr) {
            if (barr.Length > 0) {
                // When types.isConvNeeded() is true, the bytes get CLR length framing. Otherwise
                // they are sent raw with no length, so the reader must already know the size;
                // unmarshalCHR makes the same choice.
                if (types.isConvNeeded())
                    marshalCLR(barr, barr.Length);
                else
                    outStream.write(barr);
            }
        }

        /// <summary>
        /// Marshals an array of bytes representing LONG or LONG RAW in to the
        /// Oracle version 8 or 7 server
        /// </summary>
        /// <param name="barr"> array of bytes to write out to server
        /// </param>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual void  marshalDALC(byte[] barr) {
            // A null or empty array writes a single zero byte. A 100-byte array writes SB4 100
            // (length byte 1 and 0x64 in variable form), then, through marshalCLR, 254, a 64-byte
            // chunk, a 36-byte chunk and 0.
            if (barr == null || barr.Length < 1) {
                outStream.write(0);
                return;
            }
            marshalSB4(barr.Length);
            marshalCLR(barr, barr.Length);
        }

        /// <summary>
        /// Character output stream adapter for dumping a NULL in place of a
        /// pointer (see Network Programming Guide)
        /// </summary>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual void  marshalNULLPTR() {
            // The null pointer is the indicator value 0, sent in rep[3] form.
            addPtr(0);
        }

        /// <summary>
        /// Character output stream adapter for dumping a indicator (an OOI) as a
        /// pointer in Oracle (see Network Programming Guide)
        /// </summary>
        /// <param name="b"> true if NULL, false otherwise indicating NOT NULL
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual void  marshalO2U(bool b) {
            // true sends the indicator 1 and false sends 0, both through addPtr and so in rep[3]
            // form.
            if (b) {
                addPtr(1);
            }
            else {
                addPtr(0);
            }
        }

        /// <summary>
        /// Character output stream adapter for dumping a pointer
        /// (see Network Programming Guide)
        /// </summary>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual void  marshalPTR() {
            // A present pointer is the indicator value 1, sent in rep[3] form.
            addPtr(1);
        }

        /// <summary>
        /// Character output stream adapter used when dumping SWORD
        /// </summary>
        /// <param name="i"> representing a SWORD in a Java int variable
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  marshalSWORD(int i) {
            // SWORD uses the four-byte type-2 form.
            marshalSB4(i);
        }

        /// <summary>
        /// Character output stream adapter used when dumping UB4
        /// TTC 2-1-1 (OCI8) doesnt support this but TTC 2-1-1 (OCI7) does
        /// </summary>
        /// <param name="l"> representing a UB4 in a Java long variable
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  marshalUB4(long l) {
            // Masking to 32 bits and narrowing to int gives the same four bytes as the signed
            // value, so 0xFFFFFFFF goes out as -1.
            marshalSB4((int)(l & 0xffffffffL));
        }

        /// <summary>
        /// Character output stream adapter for dumping a array of UB4  values
        /// </summary>
        /// <param name="larr"> array of unsigned 4 bytes values in longs
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  marshalUB4Array(long[] larr) {
            // Each element is sent in order as a four-byte value. No element count precedes them,
            // so the reader must know how many to expect.
            for (int i = 0; i < larr.Length; i++)
                marshalSB4((int)(larr[i] & 0xffffffffL));
        }

        /// <summary>
        /// Character output stream adapter for dumping a UWORD
        /// Is used in queries for row id (for instance).
        /// 
        /// TTC 2-1-1 (OCI8) doesnt support this but TTC 2-1-1 (OCI7) does
        /// </summary>
        /// <param name="l"> representing a UWORD in a Java long variable
        /// </param>
        /// <exception cref="java.io.IOException"> </exception>
        protected internal virtual void  marshalUWORD(long l) {
            // Encoded exactly like marshalUB4: low 32 bits in the type-2 form.
            marshalSB4((int)(l & 0xffffffffL));
        }

        /// <summary>
        /// Generates a hex string representing the int argument
        /// </summary>
        /// <param name="i"> int to format
        /// </param>
        /// <returns> hex representation of the short
        /// </returns>
        protected internal static string toHex(int i) {
            // An int is shown as four bytes, for example 255 as "0x000000ff".
            return toHex(i, 4);
        }

        /// <summary>
        /// Generates a hex string representing the short argument
        /// </summary>
        /// <param name="s"> short to format
        /// </param>
        /// <returns> hex representation of the short
        /// </returns>
        protected internal static string toHex(short s) {
            int i = s;
            // The sign extension from the widening is masked off by toHex(long, 2), so -1 shows as
            // "0xffff".
            return toHex(i, 2);
        }

        /// <summary>
        /// Generates a hex string representing the array of byte argument
        /// </summary>
        /// <param name="barr"> array of byte to format
        /// </param>
        /// <returns> hex representation of the byte array
        /// </returns>
        protected internal static string toHex(byte[] barr) {
            if (barr == null)
                return "null";
            // Dumps the whole array, still capped at 64 bytes by the two-argument overload.
            return toHex(barr, barr.Length);
        }

        /// <summary>
        /// Reading a T1 escaped length string.
        /// Specifically used when unmarshalling ROW IDs.
        /// </summary>
        /// <param name="i">Maximum length of the data
        /// </param>
        /// <returns>byte array of unmarshalled characters
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual byte[] unmarshalCHR(int i) {
            byte[] barr;

            // Mirrors marshalCHR: CLR-framed data when conversion is needed, raw bytes otherwise.
            if (types.isConvNeeded()) {
                barr = unmarshalCLR(i, retLen);
                // unmarshalCLR returns an array sized for capacity, so it is copied down to the
                // retLen[0] bytes actually received. For example, i = 10 with a ratio of 1 and 4
                // bytes received yields a new 4-byte array.
                if (barr.Length != retLen[0]) {
                    byte[] barr2 = new byte[retLen[0]];
                    Array.Copy(barr, 0, barr2, 0, retLen[0]);
                    barr = barr2;
                }
            }
            else {
                // Without conversion there is no length framing, so exactly i raw bytes are read.
                barr = getNBytes(i);
            }

            return barr;
        }

        /// <summary>
        /// Reads chunks of CLR data NOTE: The arrays store the actual string as a
        /// result of encoding the string into the record between every two
        /// characters we have the record length Unmarshals an array of bytes the
        /// Oracle version 8 or 7 server representing LONG or LONG RAW
        /// </summary>
        /// <returns> byte array of unmarshalled data from the server
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual byte[] unmarshalCLRforREFS() {
            int i = 0;

            // Placeholders are used to store data. After the length is read,
            // data comes. This is kept with the earlier pieces of data in the set.
            // The set is transformed into one byte array and returned.

            java.util.Vector holders = new java.util.Vector(10, 10);
            // The first byte has the same meanings as in unmarshalCLR: a single-chunk length, 0, a
            // null escape, or 254 for chunks.
            int j = unmarshalUB1();

            if (j < 0) {
                //throw error
                oracle.jdbc.dbaccess.DBError.check_error(401);
            }

            byte[] barr;

            // A zero length returns null here, not an empty array.
            if (j == 0) {
                return null;
            }
            else {
                // Now read the data values, and also look
                // for multiple chunks.

                if (!escapeSequenceNull(j)) {
                    if (j != TTCC_LNG) {
                        // single chunk data

                        i = j;
                        // Each chunk gets an array of exactly its own length, so unmarshalBuffer
                        // always fits it and never returns -1.
                        barr = new byte[j];
                        unmarshalBuffer(barr, 0, j);

                        // Add the data into the set.
                        holders.addElement(barr);

                    }
                    else {
                        // multiple chunks
                        while ((j = unmarshalUB1()) > 0) {
                            // A 254 length byte is skipped only when types.isServerConversion() is
                            // true, as in unmarshalCLR(int, int[]). Reading stops at a zero or
                            // negative length.
                            if (j != TTCC_LNG || !types.isServerConversion()) {
                                // Increment the length found overall.

                                i = (short)(i + j);

                                // This holds data now
                                barr = new byte[j];

                                // Read the data into the placeholder
                                unmarshalBuffer(barr, 0, j);

                                // Add the data into the set.
                                holders.addElement(barr);
                            }
                        }
                    }

                    // Now transform the space into one array

                    barr = new byte[i];

                    // k is the write position; chunks are copied in arrival order and removed from
                    // the front of holders as they go.
                    int k = 0;

                    // Copy each byte array into barr

                    while (holders.size() > 0) {
                        int l = ((byte[])holders.elementAt(0)).Length;

                        // Copy the data from the set into barr

                        Array.Copy((Array)holders.elementAt(0), 0, barr, k, l);
                        k = k + l;
                        holders.removeElementAt(0);
                    }
                }
                else {
                    // A null escape also gives null, so callers see null for both zero length and
                    // a null value.
                    barr = null;
                }
                return barr;
            }
        }

        /// <summary>
        /// Reads in a DALC from the server
        /// 
        /// </summary>
        /// <returns> byte array of unmarshalled data
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual byte[] unmarshalDALC() {
            // The length is in UB4 format
            long l = unmarshalUB4();

            // The length arrives as a UB4. Negative values, or values beyond int range, go to
            // check_error(412), and an empty array is returned.
            if (l < 0 || l > int.MaxValue) {
                oracle.jdbc.dbaccess.DBError.check_error(412);
                return new byte[0];
            }

            byte[] barr;

            if (l > 0) {
                // unmarshalCLR allocates l times the NLS ratio and returns that untrimmed array.
                // retLen[0] receives the meaningful count but is not passed back to the caller.
                barr = unmarshalCLR((int)l, retLen);
                if (barr == null) {
                    oracle.jdbc.dbaccess.DBError.check_error(401);
                }
            }
            else {
                // A zero length gives an empty array without reading any string framing.
                barr = new byte[0];
            }

            return barr;
        }

        /// <summary>
        /// Reads in a DALC from the server
        /// 
        /// </summary>
        /// <param name="iarr"> number of bytes read
        /// </param>
        /// <returns> byte array of unmarshalled data
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual byte[] unmarshalDALC(int[] iarr) {
            // The length is in UB4 format
            long l = unmarshalUB4();

            if (l < 0 || l > int.MaxValue) {
                oracle.jdbc.dbaccess.DBError.check_error(412);
                return new byte[0];
            }

            byte[] barr;

            if (l > 0) {
                // Same as unmarshalDALC(), but the count of meaningful bytes goes into the
                // caller's iarr. A zero length leaves iarr unchanged.
                barr = unmarshalCLR((int)l, iarr);
                if (barr == null) {
                    oracle.jdbc.dbaccess.DBError.check_error(401);
                }
            }
            else {
                barr = new byte[0];
            }

            return barr;
        }

        /// <summary>
        /// Character input stream adapter to retrieve 'i' bytes from server
        /// </summary>
        /// <param name="i"> numbers of bytes to read from the server
        /// </param>
        /// <returns> array of bytes read
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual byte[] unmarshalNBytes(int i) {
            // Same as getNBytes(int): one read fills exactly i bytes, and only a negative result
            // is reported.
            byte[] barr = new byte[i];
            while (true) {
                try {
                    if (inStream.read(barr) < 0)
                    { oracle.jdbc.dbaccess.DBError.check_error(410); }
                    break;
                }
                catch (oracle.net.ns.BreakNetException) {
                    try {
                        net.sendReset();
                    }
                    catch (oracle.net.ns.NetException ne1) {
                        throw new java.io.IOException(ne1.getMessage());
                    }
                }
                catch (oracle.net.ns.NetException ne) {
                    throw new java.io.IOException(ne.getMessage());
                }
            }

            return barr;
        }

        /// <summary>
        /// Character input stream adapter returns a ref cursor.
        /// 
        /// Returns: a descriptor of a ref cursor from Oracle.
        /// TTI description: This unmarshalls something that is oalong, then
        /// unmarshalls a descriptor of a ref cursor, and returns it.
        /// </summary>
        /// <param name="barr"> is array of bytes to unmarshal
        /// </param>
        /// <returns> ref cursor descriptor
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual int unmarshalRefCursor(byte[] barr) {
            // The descriptor is decoded as a type-2 value from the given bytes, not from the
            // network.
            return unmarshalSB4(barr);
        }

        /// <summary>
        /// Character input stream adapter returns a SB1
        /// </summary>
        /// <returns> Java byte returned from the SB1
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual byte unmarshalSB1() {
            // Reinterprets the low byte as signed, so 200 becomes -56.
            int i = (sbyte)unmarshalUB1();
            return (byte)i;
        }

        /// <summary>
        /// Character input stream adapter returns a SB4
        /// </summary>
        /// <returns> SB4 returned as a Java int
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual int unmarshalSB4() {
            // Truncates the UB4 result to 32 bits, so 4294967295 becomes -1.
            return (int)unmarshalUB4();
        }

        /// <summary>
        /// Character input stream adapter returns a SWORD
        /// </summary>
        /// <returns> SWORD returned as a Java int from the driver
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual int unmarshalSWORD() {
            // Read exactly like unmarshalSB4: a type-2 value truncated to 32 bits.
            return (int)unmarshalUB4();
        }

        /// <summary>
        /// Unmarshal the TEXT type bytes from the input stream.
        /// NOTE: unmarshalTEXT is different from unmarshalCLR in: 
        /// * TEXT is based on TTI type, CLR is based on OCI type.
        /// * unmarshalTEXT uses length info from server, but unmarshalCLR uses
        /// escape bytes as endding mark.
        /// 
        /// Text has a possible size up to 32767. Character input stream adapter to
        /// retrieve at least 'i' bytes from server.
        /// </summary>
        /// <param name="i"> indicating the min numbers of bytes to read from the server
        /// </param>
        /// <returns> array of bytes read
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual byte[] unmarshalTEXT(int i) {
            // Reads one byte per call until i bytes have arrived or a zero byte appears. No length
            // framing is involved.
            int j = 0;
            byte[] barr = new byte[i];
            while (j < i) {
                try {
                    if (inStream.read(barr, j, 1) < 0)
                    { oracle.jdbc.dbaccess.DBError.check_error(410); }
                }
                catch (oracle.net.ns.BreakNetException) {
                    try {
                        net.sendReset();
                    }
                    catch (oracle.net.ns.NetException ne1) {
                        throw new java.io.IOException(ne1.getMessage());
                    }
                    // j advances only after a successful read, so after a reset continue retries
                    // the same slot.
                    continue;
                }
                catch (oracle.net.ns.NetException ne) {
                    throw new java.io.IOException(ne.getMessage());
                }

                // The zero byte is stored like any other, and then the loop stops.
                if (barr[j++] == 0)
                    break;
            }
            // The result drops the last byte read, which is the zero terminator when one arrived.
            // For example, 'A', 'B', 0 with i = 10 ends with j = 3 and a two-byte result.
            if (barr.Length != j - 1) {
                byte[] barr2 = new byte[j - 1];
                Array.Copy(barr, 0, barr2, 0, j - 1);
                barr = barr2;
            }

            return barr;
        }

        /// <summary>
        /// Unmarshalling binary data in UCS2 representation
        /// Adaptation from enterprise access layer
        /// </summary>
        /// <returns> Method returns a 2 char array of bytes and sets a flag indicating 
        /// whether second byte should be ignored
        /// </returns>
        /// <exception cref="java.io.IOException"> </exception>
        /// <exception cref="java.sql.SQLException"> </exception>
        public virtual int unmarshalUCS2(byte[] barr, long intialOffset) {
            // i is the return code. It stays 0 when the length is rejected.
            int i = 0;
            int j = 2;
            // When bit 0 of rep[1] is set, a length byte is read, with its high bit masked off and
            // no sign applied. Otherwise the width is 2.
            if (((sbyte)types.rep[1] & 1) > 0) {
                while (true) {
                    try {
                        j = inStream.read();
                        break;
                    }
                    catch (oracle.net.ns.BreakNetException) {
                        try {
                            net.sendReset();
                        }
                        catch (oracle.net.ns.NetException ne1) {
                            throw new java.io.IOException(ne1.getMessage());
                        }
                    }
                    catch (oracle.net.ns.NetException ne) {
                        throw new java.io.IOException(ne.getMessage());
                    }
                }

                if ((j & 128) > 0)
                    j &= 127;

                if (j < 0)
                { oracle.jdbc.dbaccess.DBError.check_error(410); }
            }
            // Only one or two bytes are accepted. Anything else goes to check_error(412) and
            // returns 0 with barr untouched.
            if (j > 2 || j < 1) {
                oracle.jdbc.dbaccess.DBError.check_error(412);
                return i;
            }

            byte[] barr2;
            // The scratch buffer is chosen to match the length, so one read fills exactly the
            // bytes present.
            if (j == 1) {
                barr2 = tmpBuffer1;
            }
            else {
                barr2 = tmpBuffer2;
            }

            while (true) {
                try {
                    if (inStream.read(barr2) < 0)
                    { oracle.jdbc.dbaccess.DBError.check_error(410); }
                    break;
                }
                catch (oracle.net.ns.BreakNetException) {
                    try {
                        net.sendReset();
                    }
                    catch (oracle.net.ns.NetException ne1) {
                        throw new java.io.IOException(ne1.getMessage());
                    }
                }
                catch (oracle.net.ns.NetException ne) {
                    throw new java.io.IOException(ne.getMessage());
                }
            }

            // A single byte is stored with a zero high byte, and the method returns 2. For
            // example, 0x41 becomes {0x00, 0x41}.
            if (j == 1) {
                barr[(int)intialOffset] = 0;
                barr[((int)intialOffset) + 1] = barr2[0];
                i = 2;
            }
            else {
                // Two bytes are stored swapped when bit 1 of rep[1] is set and as received
                // otherwise, and the method returns 3. barr must have room for two bytes at
                // intialOffset.
                if (((sbyte)types.rep[1] & 2) > 0) {
                    barr[((int)intialOffset)] = barr2[1];
                    barr[((int)intialOffset) + 1] = barr2[0];
                }
                else {
                    barr[((int)intialOffset)] = barr2[0];
                    barr[((int)intialOffset) + 1] = barr2[1];
                }
                i = 3;
            }
            return i;
        }

        /// <summary>
        /// Character input stream adapter returns a UWORD
        /// </summary>
        /// <returns> UWORD as a java long
        /// </returns>
        /// <exception cref="java.sql.SQLException"> </exception>
        /// <exception cref="java.io.IOException"> </exception>
        public virtual long unmarshalUWORD() {
            // A UWORD is read as a UB4, the four-byte type-2 form.
            return unmarshalUB4();
        }
    }
}
