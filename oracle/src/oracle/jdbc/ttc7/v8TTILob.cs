/*
 * Implements large-object (LOB) operations as request/reply exchanges over a marshaling engine
 * held by the TTIfun base. Every public operation follows the same sequence on shared instance
 * fields. It first calls initializeLobdef to clear the previous call's values, then sets the
 * opcode in lobops and the operands it needs. It then sends marshalFunHeader, then marshalOlobops
 * (and, for writes, the data through lobd), and finally calls receiveReply. receiveReply loops
 * over reply messages and uses unmarshalTTIRPA to copy returned values back into those same fields
 * before the caller reads lobamt or lobBytesRead. Because all per-call state lives in fields,
 * calls on one instance must not overlap. v8TTIBlob and v8TTIClob supply the open, close, isOpen
 * and temporary-LOB operations, v8TTIClob adds character read and write with encoding conversion,
 * and TTCStatement holds a cursor number and a header flag.
 */
using System.IO;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using oracle.jdbc.driver;

namespace oracle.jdbc.ttc7
{
    /// <summary>
    /// Base class for LOB requests; the fields below form one request/reply record that is rebuilt
    /// for each operation and read back after the reply.
    /// </summary>
    public abstract class v8TTILob : TTIfun
    {
        /// <summary>
        /// The KPLOB values are the opcodes placed in lobops (for example getLength sends 1 and
        /// write sends 64). KOLBLTMP, KOLBLOPEN and KOLBLRDWR have the same values (1, 8, 16) as
        /// the bits tested and set in locator byte 7 by _open, _close and _isOpen.
        /// </summary>
        protected internal const int KPLOB_READ = 2;
        protected internal const int KPLOB_WRITE = 64;
        protected internal const int KPLOB_WRITE_APPEND = 8192;
        protected internal const int KPLOB_PAGE_SIZE = 16384;
        protected internal const int KPLOB_FILE_OPEN = 256;
        protected internal const int KPLOB_FILE_ISOPEN = 1024;
        protected internal const int KPLOB_FILE_EXISTS = 2048;
        protected internal const int KPLOB_FILE_CLOSE = 512;
        protected internal const int KPLOB_OPEN = 32768;
        protected internal const int KPLOB_CLOSE = 65536;
        protected internal const int KPLOB_ISOPEN = 69632;
        protected internal const int KPLOB_TMP_CREATE = 272;
        protected internal const int KPLOB_TMP_FREE = 273;
        protected internal const int KPLOB_GET_LEN = 1;
        protected internal const int KPLOB_TRIM = 32;
        protected internal const int KOKL_ORDONLY = 1;
        protected internal const int KOKL_ORDWR = 2;
        protected internal const int KOLF_ORDONLY = 11;
        protected internal const byte KOLBLOPEN = 8;
        protected internal const byte KOLBLTMP = 1;
        protected internal const byte KOLBLRDWR = 16;
        protected internal const byte ALLFLAGS = 255;
        protected internal const int TEMP_BLOB = 1;
        protected internal const int TEMP_CLOB = 2;
        /// <summary>
        /// Locator bytes sent to the peer; unmarshalTTIRPA overwrites this array in place from the
        /// reply, so the caller's own array is updated.
        /// </summary>
        protected internal byte[] sourceLobLocator;
        protected internal byte[] destinationLobLocator;
        protected internal long sourceOffset;
        protected internal long destinationOffset;
        /// <summary>
        /// When there is no destination locator, this value is still sent as the destination
        /// length, which is how v8TTIClob.createTemporaryLob passes its argument.
        /// </summary>
        protected internal int destinationLength;
        protected internal short characterSet;
        /// <summary>
        /// Amount sent with the request when sendLobamt is true and replaced by the value in the
        /// reply; its meaning depends on the opcode (length, byte count, open mode).
        /// </summary>
        protected internal long lobamt;
        /// <summary>
        /// Set by unmarshalTTIRPA when nullO2U was requested and the reply's short value is
        /// nonzero; _isOpen reads it as the open result.
        /// </summary>
        protected internal bool lobnull;
        protected internal long lobops;
        /// <summary>
        /// SCN words sent and read back only when lobscnl is nonzero; the array must hold at least
        /// lobscnl entries.
        /// </summary>
        protected internal int[] lobscn;
        protected internal int lobscnl;
        protected internal bool nullO2U;
        protected internal bool sendLobamt;
        protected internal byte[] inBuffer;
        protected internal byte[] outBuffer;
        public int rowsProcessed;
        /// <summary>
        /// Count returned by lobd when a data message (code 14) arrives; it stays 0 if the reply
        /// carries no data.
        /// </summary>
        protected internal long lobBytesRead;
        /// <summary>
        /// Selects the two-byte reader in receiveReply; only v8TTIClob.read sets it.
        /// </summary>
        protected internal bool varWidthChar;
        protected internal v8TTILobd lobd;

        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        public abstract bool close(byte[] barr);

        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        public abstract oracle.sql.Datum createTemporaryLob(java.sql.Connection c, bool b, int i);

        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        public abstract bool isOpen(byte[] barr);

        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        public abstract bool open(byte[] barr, int i);

        [LineNumberTable(new byte[] 
				{
					161, 72, 134, 108, 135, 134, 134, 232,
					77
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void freeTemporaryLob(byte[] barr)
        {
            // Clearing first keeps flags such as nullO2U or sendLobamt from a previous call from
            // adding extra fields to this request.
            initializeLobdef();
            lobops = 273L;
            sourceLobLocator = barr;
            marshalFunHeader();
            marshalOlobops();
            receiveReply();
        }

        [LineNumberTable(new byte[] 
				{
					160, 218, 131, 134, 108, 135, 134, 135,
					134, 102, 231, 77
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long getChunkSize(byte[] barr)
        {
            initializeLobdef();
            // The reply's amount field is what this method returns, so sendLobamt must be set
            // before marshalOlobops even though it comes after the header here.
            lobops = 16384L;
            sourceLobLocator = barr;
            marshalFunHeader();
            sendLobamt = true;
            marshalOlobops();
            receiveReply();
            return lobamt;
        }

        [LineNumberTable(new byte[] 
				{
					160, 170, 131, 134, 104, 135, 135, 134,
					134, 102, 231, 76
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long getLength(byte[] barr)
        {
            initializeLobdef();
            lobops = 1L;
            sourceLobLocator = barr;
            // With sendLobamt set, marshalOlobops sends lobamt and unmarshalTTIRPA reads the
            // length back into it.
            sendLobamt = true;
            marshalFunHeader();
            marshalOlobops();
            receiveReply();
            return lobamt;
        }

        [LineNumberTable(new byte[] 
				{
					161, 13, 131, 134, 105, 103, 103, 135,
					134, 134, 102, 231, 78
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long trim(byte[] barr, long l)
        {
            initializeLobdef();
            lobops = 32L;
            sourceLobLocator = barr;
            // The requested new length goes out in lobamt, and the value returned is whatever the
            // reply puts back in that field.
            lobamt = l;
            sendLobamt = true;
            marshalFunHeader();
            marshalOlobops();
            receiveReply();
            return lobamt;
        }

        [LineNumberTable(new byte[] 
				{
					124, 134, 104, 103, 103, 103, 103, 136,
					134, 134, 230, 79
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read(byte[] barr1, long l1, long l2, byte[] barr2)
        {
            initializeLobdef();
            lobops = 2L;
            sourceLobLocator = barr1;
            // l1 is the start offset and l2 the requested amount; barr2 is the buffer that the
            // data message fills, so it must be large enough for the reply.
            sourceOffset = l1;
            lobamt = l2;
            sendLobamt = true;
            outBuffer = barr2;
            marshalFunHeader();
            marshalOlobops();
            receiveReply();
            // Returns the count from the data message, not the reply amount; with no data message
            // it is 0 because initializeLobdef cleared it.
            return lobBytesRead;
        }

        [LineNumberTable(new byte[] 
				{
					160, 115, 131, 134, 105, 103, 103, 103,
					103, 136, 134, 134, 104, 33, 165, 102,
					231, 78
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long write(byte[] barr1, long l1, long l2, byte[] barr2)
        {
            initializeLobdef();
            lobops = 64L;
            sourceLobLocator = barr1;
            sourceOffset = l1;
            lobamt = l2;
            sendLobamt = true;
            inBuffer = barr2;
            marshalFunHeader();
            marshalOlobops();
            // The data bytes must follow the operation block and precede receiveReply, because the
            // peer reads them as part of the same request.
            lobd.marshalLobData(barr2, l2);
            receiveReply();
            // Returns the amount reported in the reply, which can differ from l2.
            return lobamt;
        }

        /// <summary>
        /// Resets every per-call field to its empty value; rowsProcessed and lobd are left
        /// unchanged, so rowsProcessed keeps the last reply's row number until another status
        /// message arrives.
        /// </summary>
        public virtual void initializeLobdef()
        {
            sourceLobLocator = null;
            destinationLobLocator = null;
            sourceOffset = destinationOffset = 0L;
            destinationLength = 0;
            characterSet = 0;
            lobamt = 0L;
            lobnull = false;
            lobops = 0L;
            lobscn = null;
            lobscnl = 0;
            inBuffer = null;
            outBuffer = null;
            nullO2U = false;
            sendLobamt = false;
            varWidthChar = false;
            lobBytesRead = 0L;
        }

        [LineNumberTable(new byte[] 
				{
					162, 158, 226, 91, 136, 104, 235, 61,
					226, 70, 139, 140, 136, 109, 235, 61,
					226, 70, 139, 145, 145, 145, 104, 43,
					162, 139, 105, 43, 162, 235, 72, 105,
					43, 162, 139, 145, 104, 43, 162, 139,
					241, 73, 136, 177, 136, 177, 136, 177,
					169, 209, 136, 132, 20, 237, 85
				})]
        [ThrowsAttribute(new string[] { "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void marshalOlobops()
        {
            // flag is always true, so each comparison with it below is just a test of the boolean.
            bool flag = true;
            int sourceLength = 0;
            if (sourceLobLocator != null)
            {
                // sourceLength stays 0 when there is no source locator, so the length sent is 0.
                sourceLength = sourceLobLocator.Length;
                // Each optional item is announced by a pointer marker or a null marker and, where
                // it has one, a length. The values themselves follow after lobops and the SCN
                // count, in the same order, so these markers and the trailing section must stay in
                // step.
                meg.marshalPTR();
            }
            else
                meg.marshalNULLPTR();
            meg.marshalSB4(sourceLength);
            if (destinationLobLocator != null)
            {
                // A present destination locator overrides any destinationLength set by the caller.
                destinationLength = destinationLobLocator.Length;
                meg.marshalPTR();
            }
            else
                meg.marshalNULLPTR();
            meg.marshalSB4(destinationLength);
            meg.marshalUB4(sourceOffset);
            meg.marshalUB4(destinationOffset);
            if (characterSet != 0)
                meg.marshalPTR();
            else
                meg.marshalNULLPTR();
            if (sendLobamt == flag)
                meg.marshalPTR();
            else
                meg.marshalNULLPTR();
            if (nullO2U == flag)
                meg.marshalPTR();
            else
                meg.marshalNULLPTR();
            // The opcode is sent after all the markers, and the variable-length values come after
            // it.
            meg.marshalUB4(lobops);
            if (lobscnl != 0)
                meg.marshalPTR();
            else
                meg.marshalNULLPTR();
            meg.marshalSB4(lobscnl);
            // The trailing section repeats the order of the markers: source, destination,
            // character set, amount, then SCN words; nullO2U has a marker but no trailing value.
            if (sourceLobLocator != null)
                meg.marshalB1Array(sourceLobLocator);
            if (destinationLobLocator != null)
                meg.marshalB1Array(destinationLobLocator);
            if (characterSet != 0)
                meg.marshalUB2(characterSet);
            if (sendLobamt == flag)
                meg.marshalUB4(lobamt);
            // Example: lobscnl = 2 sends two UB4 words, lobscn[0] and lobscn[1].
            if (lobscnl != 0)
            {
                for (int index = 0; index < lobscnl; ++index)
                    meg.marshalUB4(lobscn[index]);
            }
        }

        [LineNumberTable(new byte[] 
				{
					163, 69, 194, 173, 223, 26, 102, 162,
					105, 55, 226, 69, 119, 165, 107, 235,
					70, 209, 178, 107, 194, 106, 226, 81
				})]
        [ThrowsAttribute(new string[] { "java.io.IOException", "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void receiveReply()
        {
            while (true)
            {
                // Each reply message starts with a one-byte code; parameter and data messages
                // continue the loop, and status and end messages end it.
                switch ((sbyte)meg.unmarshalSB1())
                {
                    case 4:
                        // Status message: records the row number and raises the error unless the
                        // return code is 1403, then stops reading.
                        oer.init();
                        oer.unmarshal();
                        rowsProcessed = oer.getCurRowNumber();
                        if (oer.getRetCode() != 1403)
                            oer.processError();
                        return;
                    case 8:
                        // Parameter block returned for the request; it is decoded into the same
                        // fields that marshalOlobops sent.
                        unmarshalTTIRPA();
                        break;
                    case 9:
                        // End of reply with no status block.
                        return;
                    case 14:
                        // Data message: the bytes go into outBuffer, in two-byte form for
                        // variable-width character LOBs and as raw bytes otherwise.
                        if (!varWidthChar)
                            lobBytesRead = lobd.unmarshalLobData(outBuffer);
                        else
                            lobBytesRead = lobd.unmarshalClobUB2(outBuffer);
                        break;
                    default:
                        // Any other code is treated as a protocol error 401.
                        oracle.jdbc.dbaccess.DBError.check_error(401);
                        return;
                }
            }
        }

        [LineNumberTable(new byte[] 
				{
					163, 163, 136, 104, 180, 136, 108, 178,
					136, 177, 137, 177, 233, 72, 140, 99,
					199, 136, 132, 19, 237, 90
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void unmarshalTTIRPA()
        {
            // Reads back exactly the items whose pointer markers marshalOlobops sent, in the same
            // order, so the same field values must still hold when the reply arrives.
            bool flag = true;
            int num;
            if (sourceLobLocator != null)
            {
                num = sourceLobLocator.Length;
                // The source locator is refilled in place at its original length, which is how
                // operations such as createTemporaryLob get their new locator.
                meg.getNBytes(sourceLobLocator, 0, num);
            }
            if (destinationLobLocator != null)
            {
                int count = meg.unmarshalSB2();
                // The destination locator comes back with a short length prefix and replaces the
                // old array.
                destinationLobLocator = meg.unmarshalNBytes(count);
            }
            if (characterSet != 0)
                characterSet = meg.unmarshalSB2();
            if (sendLobamt == flag)
                lobamt = meg.unmarshalUB4();
            if (nullO2U == flag)
            {
                // Only the nonzero test matters; the value itself is not kept.
                num = meg.unmarshalSB2();
                if (num != 0)
                    lobnull = true;
            }
            if (lobscnl != 0)
            {
                // Fills the existing lobscn array, which must already be at least lobscnl long.
                for (num = 0; num < lobscnl; ++num)
                    lobscn[num] = meg.unmarshalSB4();
            }
        }

        [LineNumberTable(new byte[] 
				{
					91, 236, 29, 103, 103, 104, 104, 103,
					103, 104, 103, 104, 103, 231, 69, 231,
					69, 199, 103, 103, 103, 104, 103, 231,
					71, 135, 140, 236, 57
				})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public v8TTILob(MAREngine mare) : base(3, 0, 96)
        {
            // Same initial values as initializeLobdef, plus rowsProcessed and lobd.
            sourceLobLocator = null;
            destinationLobLocator = null;
            sourceOffset = destinationOffset = 0L;
            destinationLength = 0;
            characterSet = 0;
            lobamt = 0L;
            lobnull = false;
            lobops = 0L;
            lobscn = null;
            lobscnl = 0;
            nullO2U = false;
            sendLobamt = false;
            inBuffer = null;
            outBuffer = null;
            rowsProcessed = 0;
            lobBytesRead = 0L;
            varWidthChar = false;
            lobd = null;
            // The engine is set before the error and data helpers are built on the same engine, so
            // all three read from one stream.
            setMarshalingEngine(mare);
           
            oer = new TTIoer(mare);
            lobd = new v8TTILobd(mare);
        }

        [LineNumberTable(new byte[] 
				{
					161, 201, 226, 81, 168, 136, 10, 226,
					71, 238, 54, 226, 81, 134, 103, 136,
					134, 134, 230, 79
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool _close(byte[] barr, int i)
        {
            int result = 1;
            // A temporary locator (bit 1 of byte 7) is closed locally by clearing bits without a
            // round trip; closing one that is not marked open (bit 8) is error 401.
            if ((barr[7] & 1) == 1)
            {
                if ((barr[7] & 8) != 8)
                {
                    oracle.jdbc.dbaccess.DBError.check_error(401);
                }
                else
                {
                    // -25 masks off bits 8 and 16, the open and read-write bits; for example 25
                    // (1|8|16) becomes 1, leaving only the temporary bit.
                    barr[7] = (byte)(barr[7] & -25);
                }
            }
            else
            {
                initializeLobdef();
                sourceLobLocator = barr;
                // A non-temporary locator is closed by the server using the opcode i that the
                // caller passes.
                lobops = i;
                marshalFunHeader();
                marshalOlobops();
                receiveReply();
            }
            // result is never changed, so the method returns true whenever it completes.
            return result != 0;
        }

        [LineNumberTable(new byte[] 
				{
					162, 21, 226, 81, 168, 104, 226, 60,
					226, 74, 134, 103, 104, 135, 134, 134,
					134, 231, 79
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool _isOpen(byte[] barr, int i)
        {
            int opened = 0;
            // For a temporary locator the answer is the open bit in byte 7, read without
            // contacting the server.
            if (((sbyte)barr[7] & 1) == 1)
            {
                if (((sbyte)barr[7] & 8) == 8)
                    opened = 1;
            }
            else
            {
                initializeLobdef();
                sourceLobLocator = barr;
                lobops = i;
                // Requests the null indicator, which the reply turns into lobnull; here a nonzero
                // indicator means the LOB is open.
                nullO2U = true;
                marshalFunHeader();
                marshalOlobops();
                receiveReply();
                opened = lobnull ? 1 : 0;
            }
            return opened != 0;
        }

        [LineNumberTable(new byte[] 
				{
					161, 127, 194, 168, 136, 10, 229, 71,
					173, 100, 142, 226, 48, 226, 87, 134,
					103, 104, 104, 135, 134, 134, 134, 106,
					226, 79
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool _open(byte[] barr, int i1, int i2)
        {
            int opened = 0;
            // A temporary locator is opened locally by setting byte-7 bits; opening one already
            // marked open is error 401.
            if (((sbyte)barr[7] & 1) == 1)
            {
                if (((sbyte)barr[7] & 8) == 8)
                {
                    oracle.jdbc.dbaccess.DBError.check_error(401);
                }
                else
                {
                    barr[7] = (byte)(barr[7] | 8);
                    // Mode 2 also sets the read-write bit 16, so a read-write open of 0x01 gives
                    // 0x19 and a read-only open gives 0x09.
                    if (i1 == 2)
                    {
                        barr[7] = (byte)(barr[7] | 16);
                    }
                    opened = 1;
                }
            }
            else
            {
                initializeLobdef();
                sourceLobLocator = barr;
                // The open mode i1 is sent in lobamt, and the server's returned amount decides the
                // result: nonzero means opened.
                lobops = i2;
                lobamt = i1;
                sendLobamt = true;
                marshalFunHeader();
                marshalOlobops();
                receiveReply();
                if (lobamt != 0L)
                    opened = 1;
            }
            return opened != 0;
        }
    }

    public class v8TTIBlob : v8TTILob
    {
        [LineNumberTable(new byte[]
                {
                    8, 9,
                    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public v8TTIBlob(MAREngine mare)
            : base(mare)
        {
        }
        [LineNumberTable(new byte[] 
				{
					160, 83, 98, 98, 37, 230, 80
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool close(byte[] barr)
        {
            // Closes with the KPLOB_CLOSE opcode (65536).
            return _close(barr, 65536);
        }

        [LineNumberTable(new byte[] 
				{
					34, 130, 134, 108, 109, 138, 135, 104,
					135, 200, 103, 134, 134, 166, 136, 102,
					38, 230, 80
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override oracle.sql.Datum createTemporaryLob(java.sql.Connection c, bool b, int i)
        {
            // Builds a fresh 86-byte source locator with byte 1 set to 84. The reply overwrites
            // this array in place, and the result wraps it.
            oracle.sql.BLOB blob = null;
            initializeLobdef();
            lobops = 272L;
            sourceLobLocator = new byte[86];
            sourceLobLocator[1] = 84;
            // A nonzero characterSet sends its pointer and value, and the reply replaces it. The
            // argument i is sent as the amount.
            characterSet = 1;
            lobamt = i;
            sendLobamt = true;
            destinationOffset = 1L;
            nullO2U = true;
            marshalFunHeader();
            marshalOlobops();
            receiveReply();
            if (sourceLobLocator != null)
                blob = new oracle.sql.BLOB((OracleConnection)c, sourceLobLocator);
            return blob;
        }
   
        [LineNumberTable(new byte[] 
				{
					160, 123, 98, 98, 37, 230, 80
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool isOpen(byte[] barr)
        {
            // Asks with the KPLOB_ISOPEN opcode (69632).
            return _isOpen(barr, 69632);
        }

        [LineNumberTable(new byte[] 
				{
					102, 162, 98, 99, 98, 98, 97, 5,
					230, 80
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool open(byte[] barr, int i)
        {
            // Any nonzero i requests mode 2 (read-write); 0 requests mode 1 (read-only).
            int i1 = 2;
            if (i == 0)
                i1 = 1;
            // Opens with the KPLOB_OPEN opcode (32768).
            return _open(barr, i1, 32768);
        }
    }

    public class v8TTIClob : v8TTILob
    {
        [LineNumberTable(new byte[]
				{
					18, 9,
				})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public v8TTIClob(MAREngine mare)
            : base(mare)
        {
        }

        [LineNumberTable(new byte[] 
				{
					161, 117, 98, 98, 37, 230, 79
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool close(byte[] barr)
        {
            // Closes with the KPLOB_CLOSE opcode (65536), the same as the BLOB version.
            return _close(barr, 65536);
        }

        [LineNumberTable(new byte[] 
				{
					161, 0, 130, 134, 108, 109, 138, 105,
					135, 136, 136, 135, 135, 107, 134, 134,
					166, 136, 102, 38, 230, 81
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override oracle.sql.Datum createTemporaryLob(java.sql.Connection c, bool b, int i)
        {
            oracle.sql.CLOB clob = null;
            initializeLobdef();
            lobops = 272L;
            // Same 86-byte locator preparation as the BLOB version; the reply fills it in.
            sourceLobLocator = new byte[86];
            sourceLobLocator[1] = 84;
            // The fixed amount, the offsets, the character set and the nullO2U marker are all sent
            // as fixed values. The argument i reaches the server only through destinationLength,
            // because there is no destination locator.
            lobamt = 10L;
            sendLobamt = true;
            sourceOffset = 1L;
            destinationOffset = 2L;
            destinationLength = i;
            nullO2U = true;
            characterSet = 996;
            marshalFunHeader();
            marshalOlobops();
            receiveReply();
            if (sourceLobLocator != null)
                clob = new oracle.sql.CLOB((OracleConnection)c, sourceLobLocator);
            return clob;
        }

        [LineNumberTable(new byte[] 
				{
					161, 156, 98, 98, 37, 230, 80
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool isOpen(byte[] barr)
        {
            // Asks with the KPLOB_ISOPEN opcode (69632).
            return _isOpen(barr, 69632);
        }

        [LineNumberTable(new byte[] 
				{
					161, 71, 162, 98, 99, 98, 98, 97,
					5, 230, 81
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool open(byte[] barr, int i)
        {
            // Any nonzero i requests mode 2 (read-write); 0 requests mode 1 (read-only).
            int i1 = 2;
            if (i == 0)
                i1 = 1;
            return _open(barr, i1, 32768);
        }

        [LineNumberTable(new byte[] 
				{
					159, 118, 131, 227, 89, 130, 230, 71,
					112, 103, 105, 42, 162, 138, 104, 103,
					103, 103, 103, 135, 134, 230, 69, 102,
					231, 70, 195, 201, 109, 98, 2, 230,
					60, 226, 75, 195, 108, 103, 2, 230,
					60, 226, 78, 108, 103, 2, 230, 82
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long read(byte[] barr, long l1, long l2, bool b, char[] charr)
        {
            bool flag = true;
            // b selects the national character conversion below; it affects only decoding, not the
            // request.
            int isNChar = b ? 1 : 0;
            initializeLobdef();

            // The high bit of locator byte 6 marks a two-byte character LOB; this must be set
            // after initializeLobdef, which clears varWidthChar.
            if (((sbyte)barr[6] & 128) == 128)
                varWidthChar = true;
            byte[] numArray;
            // The buffer is sized by the requested count (l2 chars): two bytes per char in
            // two-byte mode, otherwise three. For example, l2 = 100 gives 200 or 300 bytes.
            if (varWidthChar == flag)
                numArray = new byte[(int)l2 * 2];
            else
                numArray = new byte[(int)l2 * 3];
            lobops = 2L;
            sourceLobLocator = barr;
            sourceOffset = l1;
            lobamt = l2;
            sendLobamt = true;
            outBuffer = numArray;
            marshalFunHeader();
            marshalOlobops();
            receiveReply();
            // The value returned is the reply's amount, not the byte count received.
            long result = lobamt;
            // Two-byte data is converted over the whole buffer; single-byte data is converted only
            // for lobBytesRead bytes, with the CHAR or NCHAR converter chosen by b.
            if (varWidthChar == flag)
                oracle.jdbc.dbaccess.DBConversion.ucs2BytesToJavaChars(numArray, numArray.Length, charr);
            else if (isNChar == 0)
                meg.conv.CHARBytesToJavaChars(numArray, (int)lobBytesRead, charr);
            else
                meg.conv.NCHARBytesToJavaChars(numArray, (int)lobBytesRead, charr);
            return result;
        }

        [LineNumberTable(new byte[] 
				{
					159, 79, 99, 130, 112, 130, 99, 226,
					69, 196, 138, 110, 98, 1, 230, 58,
					226, 78, 106, 195, 109, 98, 1, 231,
					60, 226, 76, 109, 98, 1, 231, 72,
					134, 105, 103, 103, 103, 103, 135, 134,
					166, 196, 103, 33, 229, 60, 226, 75,
					103, 33, 229, 69, 102, 232, 78
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException", "java.io.IOException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long write(byte[] barr, long l1, long l2, bool b, char[] charr)
        {
            // Encodes the characters before building the request; the conversion does not touch
            // the request fields, so running it ahead of initializeLobdef is harmless.
            int national = b ? 1 : 0;
            int twoByte = 0;
            // The high bit of locator byte 6 chooses two-byte (UCS-2) encoding, as in read.
            if (((sbyte)barr[6] & 128) == 128)
                twoByte = 1;
            long byteCount = 0;
            byte[] numArray;
            if (twoByte == 1)
            {
                numArray = new byte[(int)l2 * 2];
                oracle.jdbc.dbaccess.DBConversion.javaCharsToUcs2Bytes(charr, (int)l2, numArray);
            }
            else
            {
                // Three bytes per character is the space reserved for the encoded form; byteCount
                // records how many bytes the converter actually produced.
                numArray = new byte[(int)l2 * 3];
                if (national == 0)
                {
                    byteCount = meg.conv.javaCharsToCHARBytes(charr, (int)l2, numArray);
                }
                else
                {
                    byteCount = meg.conv.javaCharsToNCHARBytes(charr, (int)l2, numArray);
                }
            }
            initializeLobdef();
            lobops = 64L;
            sourceLobLocator = barr;
            sourceOffset = l1;
            // The amount sent is the character count l2 in both modes.
            lobamt = l2;
            sendLobamt = true;
            inBuffer = numArray;
            marshalFunHeader();
            marshalOlobops();
            // Two-byte data is sent with the character count, and other data with the encoded byte
            // count.
            if (twoByte == 1)
                lobd.marshalLobDataUB2(numArray, l2);
            else
                lobd.marshalLobData(numArray, byteCount);
            receiveReply();
            // Returns the amount the server reports in its reply.
            return lobamt;
        }
    }



    public class TTCStatement : oracle.jdbc.dbaccess.DBStatement
    {
        /// <summary>
        /// Starts true, is cleared by headerRead and is set again by headerReset; isHeader reports
        /// it.
        /// </summary>
        private bool LongHeader;

        public int cursor;

        [LineNumberTable(new byte[] 
				{
					159, 180, 168, 100, 138, 103, 231, 57
				})]
        [ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TTCStatement(int i)
        {
            // Cursor numbers below 1 are rejected with error 442 before anything is stored.
            if (i < 1)
                oracle.jdbc.dbaccess.DBError.check_error(442);
            cursor = i;
            LongHeader = true;
        }

        public virtual int getCursor()
        {
            return cursor;
        }

       public virtual void headerRead()
        {
            LongHeader = false;
        }

        public virtual void headerReset()
        {
            LongHeader = true;
        }

        public virtual bool isHeader()
        {
            return LongHeader;
        }
    }
}
