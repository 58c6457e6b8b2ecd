/*
 * Builds and sends a combined statement call that can parse, bind, execute and fetch in one round
 * trip, then reads the reply. init must run first. It stores the cursor, the statement bytes and
 * the bind and define data sets, derives the option bits through setOptions and fills the
 * iteration count that marshal later writes. receive then reads tagged reply messages until an
 * error message, or a row-data batch, ends the exchange; it feeds rows into rxd and row counts
 * into rowsProcessed. getNumRows and getColumnsUptoNextSream read the state that receive leaves
 * behind.
 */
namespace oracle.jdbc.ttc7 {
    using oracle.jdbc.dbaccess;

    public class Oall7 : TTIfun {
        public int rowsProcessed;
        /// <summary>
        /// Set by receive when row data ends the reply through rxd; while set, getNumRows returns
        /// -2, and getColumnsUptoNextSream returns its value.
        /// </summary>
        internal bool streamingOn;
        private readonly int OACSIZE = 23;
        /// <summary>
        /// Option bits combined by setOptions; the literal masks there are sums of these, e.g.
        /// 32800 is NOPLSQL | EXECUTE and 32864 is NOPLSQL | FETCH | EXECUTE.
        /// </summary>
        public const int PARSE = 1;
        public const int BIND = 8;
        public const int DEFINE = 16;
        public const int EXECUTE = 32;
        public const int FETCH = 64;
        public const int CANCEL = 128;
        public const int COMMIT = 256;
        public const int EXACTFE = 512;
        public const int SNDIOV = 1024;
        public const int NOPLSQL = 32768;
        private long options;
        private int cursor;
        private byte[] sqlStmt;
        private byte[] dbLink;
        private long[] inVector;
        private long[] outVector;
        private bool outVecO2U;
        private int outVecRet;
        private bool outVecRetO2U;
        private bool plsql;
        private DBType[] bindTypes;
        private byte[] bindArgs;
        public TTCDataSet binds;
        public TTCDataSet defines;
        public TTIrxd rxd;
        public TTIrxh rxh;
        /// <summary>
        /// Statement type passed to init (setOptions accepts 0 to 3); it selects which count
        /// getNumRows returns, and the value 1 turns on plsql handling.
        /// </summary>
        private byte type;

        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        public Oall7(MAREngine mare) : base(3, 0, 71) 
        {
            this.streamingOn = false;
            this.sqlStmt = new byte[0];
            this.dbLink = new byte[0];
            this.inVector = new long[0];
            this.outVector = new long[0];
            this.outVecO2U = false;
            this.outVecRet = 0;
            this.outVecRetO2U = false;
            this.plsql = false;
            // The engine must be set before the next lines, which all build their message objects
            // from this.meg.
            this.setMarshalingEngine(mare);
            this.rxh = (TTIrxh)this.meg.types.newTTCMsgObject(3, this.meg);
            this.rxd = new TTIrxd(this.meg);
            this.oer = new TTIoer(this.meg);
        }

        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        public virtual bool getColumnsUptoNextSream() {
            // Cleared first so the result reflects only this receive; true means reading stopped
            // at row data, and the caller may call again to read on.
            this.streamingOn = false;
            this.receive();
            return this.streamingOn;
        }

        public virtual int getNumRows() {
            int rows = 0;
            // Returns -2 while streaming. Otherwise types 2 and 3 use the row number from the last
            // error message, type 0 the rows read into defines, type 1 the rows read into binds,
            // and any other type gives 0.
            if (this.streamingOn)
                rows = -2;
            else {
                switch (this.type) {
                    case 2:
                    case 3:
                        rows = this.rowsProcessed;
                        break;
                    case 0:
                        rows = this.defines.unmarshaledRows;
                        break;
                    case 1:
                        rows = this.binds.unmarshaledRows;
                        break;
                }
            }
            return rows;
        }

        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        public virtual void init(byte b1, byte b2, int i, byte[] barr, TTCDataSet ttcds1, TTCDataSet ttcds2)
        {
            // Both bytes are widened through sbyte, so 0xFF becomes -1; setOptions rejects
            // operations or types outside its cases with error 432.
            int statementType = (sbyte)b2;
            int operation = (sbyte)b1;
            this.rowsProcessed = 0;
            this.streamingOn = false;
            this.options = 0L;
            this.dbLink = new byte[0];
            this.plsql = false;
            this.bindTypes = null;
            this.bindArgs = null;
            // Resets the reused header, data and error readers so nothing from a previous call
            // carries over; rxd is tied to the new bind and define sets here.
            this.rxh.init();
            this.rxd.init(ttcds1, ttcds2);
            this.oer.init();
            
            if (barr == null) 
            {
                DBError.check_error(431);
            }
            this.binds = ttcds1;
            this.defines = ttcds2;
            // type must be stored before setOptions runs, because setOptions reads this.type to
            // decide whether to add the BIND and DEFINE bits.
            this.type = (byte)statementType;
            this.options = this.setOptions((byte)operation, (byte)statementType, ttcds1, ttcds2);

            if (this.type == 1)
            {
                this.plsql = true;
            }
            this.cursor = i;
            this.sqlStmt = barr;
            // Slot 0 is always 1. Slot 1 is an iteration count: 1 when plsql is set, the bind
            // depth (at least 1) when executing without fetching, the define depth when fetching,
            // else 0. E.g. operation 3 with type 0 sets FETCH, so slot 1 becomes defines.depth.
            this.inVector = new long[7];
            this.inVector[0] = 1;
            if (this.plsql)
                this.inVector[1] = 1;
            else if ((this.options & 32) > 0 && (this.options & 64) == 0)
                this.inVector[1] = (this.binds.depth != 0) ? this.binds.depth : 1;
            else if ((this.options & 64) > 0)
                this.inVector[1] = this.defines.depth;
            // The out vector is announced with room for two values; receive keeps at most that
            // many of the values the server sends.
            this.outVecO2U = true;
            this.outVecRetO2U = false;
            this.outVector = new long[2];
        }

        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        protected internal override void marshal() {
            // Fields go out in a fixed order. First come options and cursor, then a pointer flag
            // and length for the statement, the link and the in vector, then the out vector flags.
            // Next is a pointer flag and count for defines, then for binds. Only at the end come
            // the statement bytes, the link bytes and the in vector values. An empty array sends a
            // null pointer flag but still its zero length.
            this.marshalFunHeader();
            this.meg.marshalUB4(this.options);
            this.meg.marshalSWORD(this.cursor);
            if (this.sqlStmt.Length == 0)
                this.meg.marshalNULLPTR();
            else
                this.meg.marshalPTR();
            this.meg.marshalSB4(this.sqlStmt.Length);
            if (this.dbLink.Length == 0)
                this.meg.marshalNULLPTR();
            else
                this.meg.marshalPTR();

            this.meg.marshalSB4(this.dbLink.Length);
            if (this.inVector.Length == 0)
                this.meg.marshalNULLPTR();
            else
                this.meg.marshalPTR();

            this.meg.marshalSB4(this.inVector.Length);
            this.meg.marshalO2U(this.outVecO2U);
            if (!this.outVecO2U)
                this.meg.marshalSB4(0);
            else
                this.meg.marshalSB4(this.outVector.Length);

            this.meg.marshalO2U(this.outVecRetO2U);

            // defines and binds are only set by init, so init must come before marshal.
            int defineCount = this.defines.numberOfColumns();
            if (defineCount > 0)
                this.meg.marshalPTR();
            else
                this.meg.marshalNULLPTR();
            
            this.meg.marshalSWORD(defineCount);
            int bindCount = this.binds.numberOfColumns();
            if (bindCount > 0)
                this.meg.marshalPTR();
            else
                this.meg.marshalNULLPTR();

            this.meg.marshalSWORD(bindCount);
            this.meg.marshalCHR(this.sqlStmt);
            this.meg.marshalCHR(this.dbLink);
            this.meg.marshalUB4Array(this.inVector);
        }

        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        public virtual void receive() {
            // These flags track which messages have arrived: row data needs a header or an IO
            // vector first, and a second out vector raises error 401.
            int outVectorSeen = 0;
            int rowHeaderSeen = 0;
            int ioVectorSeen = 0;
            this.rowsProcessed = 0;
            // Each tagged message is read in turn. Cases that continue keep reading, while
            // breaking out of the switch reaches the break after it and ends the loop. Only an
            // error message, or row data whose unmarshal returns true, ends it.
            while (true) {
                int messageCode = (sbyte)this.meg.unmarshalSB1();
                switch (messageCode) {
                    case 11: {
                            TTIiov tiiov = new TTIiov(this.meg);
                            tiiov.init();
                            tiiov.unmarshal();
                            if (!tiiov.isIOVectorEmpty()) {
                                // A non-empty IO vector needs binds to be a PlsqlTTCDataSet; if
                                // processRXD returns a reader, later row data is read through it
                                // instead of the one set up by init.
                                PlsqlTTCDataSet prdset = (PlsqlTTCDataSet)this.binds;
                                prdset.setIOVector(tiiov.getIOVector());
                                TTIrxd trxd;
                                if ((trxd = tiiov.processRXD(prdset)) != null)
                                    this.rxd = trxd;
                            }
                            ioVectorSeen = 1;
                            continue;
                        }
                    case 6:
                        this.rxh.init();
                        this.rxh.unmarshal();
                        // A header whose uacBufLength is above zero raises error 405.
                        if (this.rxh.uacBufLength > 0)
                            DBError.check_error(405);
                        rowHeaderSeen = 1;
                        continue;
                    case 4:
                        this.oer.init();
                        this.oer.unmarshal();
                        // rowsProcessed takes the row number from this message, and getNumRows
                        // reports it for types 2 and 3.
                        this.rowsProcessed = this.oer.getCurRowNumber();
                        // Return code 1403 skips processError for non-plsql statements; for plsql
                        // statements it goes through processError like any other code.
                        if (this.oer.getRetCode() == 1403)
                        {
                            if (!this.plsql)
                                break;
                        }
                        this.oer.processError();
                        break;
                    case 7:
                        // Row data is only valid after a row header (rowHeaderSeen) or an IO vector (ioVectorSeen).
                        // Data arriving first raises error 401.
                        if (rowHeaderSeen == 0 && ioVectorSeen == 0)
                            DBError.check_error(401);
                        if (!this.rxd.unmarshal())
                            continue;
                        // When rxd.unmarshal returns true, reading stops with streamingOn set, so
                        // the caller can call getColumnsUptoNextSream to read on; false keeps
                        // reading.
                        this.streamingOn = true;
                        break;
                    case 8: {
                            if (outVectorSeen != 0)
                                DBError.check_error(401);
                            this.outVecRet = this.meg.unmarshalUB2();
                            
                            // Every announced value is read to keep the stream aligned, but only
                            // those that fit outVector (two after init) are kept; e.g. with
                            // outVecRet 3 the third value is read and dropped.
                            for (int i = 0; i < this.outVecRet; i++)
                            {
                                long value = this.meg.unmarshalUB4();
                                if (i < this.outVector.Length)
                                    this.outVector[i] = value;
                            }
                            outVectorSeen = 1;
                            continue;
                        }
                    default:
                        DBError.check_error(401);
                        continue;
                }    break;
            }
        }

        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        private long setOptions(byte b, byte b2, TTCDataSet ttcdataset, TTCDataSet ttcdataset2)
        {
            int operation = (sbyte)b;
            int statementType = (sbyte)b2;
            long optionBits = 0L;
            // The operation picks the base bits. 1 gives PARSE, 2 gives NOPLSQL | EXECUTE | PARSE
            // (32801) and 5 gives NOPLSQL | FETCH. 3 starts from 0 and 4 from PARSE before the
            // statement type adds more. Any other operation raises 432.
            switch (operation) {
                case 1:
                    optionBits |= 1;
                    break;
                case 2:
                    optionBits = 32800L;
                    optionBits |= 1;
                    break;
                case 3:
                case 4:
                    if (operation == 4)
                        optionBits = 1L;
                    // Type 0 adds NOPLSQL | FETCH | EXECUTE. Type 1 adds SNDIOV | EXECUTE | BIND
                    // (1064) when binds have depth, else EXECUTE alone. Types 2 and 3 add NOPLSQL
                    // | EXECUTE.
                    switch (statementType) {
                        case 0:
                            optionBits |= 32864L;
                            break;
                        case 1:
                            if (ttcdataset.depth > 0)
                                optionBits |= 1064L;
                            else
                                optionBits |= 32L;
                            break;
                        case 2:
                        case 3:
                            optionBits |= 32800L;
                            break;
                        default:
                            DBError.check_error(432);
                            break;
                    }
                    break;
                case 5:
                    optionBits = 32832L;
                    break;
                default:
                    DBError.check_error(432);
                    break;
            }
            // Except for type 1, BIND and DEFINE are set when each set has depth. E.g. operation
            // 4, type 2, bind depth 3, define depth 0 gives 1 | 32800 | 8 = 32809.
            if (this.type != 1)
            {
                if (ttcdataset.depth != 0)
                    optionBits |= 8;
                if (ttcdataset2.depth != 0)
                    optionBits |= 16;
            }
            optionBits &= -1L;
            return optionBits;
        }

        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        private int getItemsValueLength(DBData[] adbdata, int i)
        {
            int totalLength = 0;
            if (adbdata == null || i < 1)
                return totalLength;
            
            for (int j = 0; j < adbdata.Length; j++)
            {
                for (int k = 0; k < i; k++)
                {
                    totalLength += adbdata[j].getItem(k).data_size;
                    totalLength++;
                }
                totalLength++;
            }
            return totalLength;
        }
    }
}
