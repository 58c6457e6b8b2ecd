/*
 * Builds and sends a column-describe request for an open cursor and turns the reply into DBColumn
 * entries. init resets the per-request state and takes the cursor id and a column offset, marshal
 * writes the request, and receive then reads reply messages until an error or end message arrives.
 * A describe message carries one TTIuds record per described column followed by a single byte
 * block holding all column names. decodeAllColumnNames splits that block in record order, and
 * fillupDBcols then places each column at colOffset plus its index in the caller's array.
 */
using IKVM.Runtime;
using DBError = oracle.jdbc.dbaccess.DBError;
using DBColumn = oracle.jdbc.dbaccess.DBColumn;
using StringBuffer = java.lang.StringBuffer;

namespace oracle.jdbc.ttc7
{
    public class Odscrarr : TTIfun
    {
        protected internal int cursor_id;
        private int startpos;
        public const int HSTITEMS = 32;
        public const int M_IDEN = 30;
        public const int NBL = 960;
        public int totalColumns;
        public int numuds;
        private TTIuds[] uds;
        protected internal string[] colnames;
        private int totalretlen;
        public int colOffset;
        private bool numitemsO2U;
        protected internal bool udsarrayO2U;
        protected internal bool numudsO2U;
        private bool colnameO2U;
        private bool lencolsO2U;

        /// <summary>
        /// Sets the same defaults that init restores, and creates the error reader on the same
        /// marshaling engine.
        /// </summary>
        public Odscrarr(MAREngine mare) : base(3, 0, 43) {
            cursor_id = 0;
            startpos = 1;
            totalColumns = 0;
            numuds = 0;
            numitemsO2U = true;
            udsarrayO2U = true;
            numudsO2U = true;
            colnameO2U = true;
            lencolsO2U = true;
            setMarshalingEngine(mare);
            oer = new TTIoer(mare);
        }

        /// <summary>
        /// Must run before each marshal and receive pair: it clears the previous reply's records
        /// and names so a reused instance carries nothing over, and i becomes colOffset, the first
        /// slot in the target array that this reply fills.
        /// </summary>
        public virtual void init(TTCStatement ttcs, int i) {
            startpos = 1;
            totalColumns = 0;
            numuds = 0;
            uds = null;
            colnames = null;
            totalretlen = 0;
            numitemsO2U = true;
            udsarrayO2U = true;
            numudsO2U = true;
            colnameO2U = true;
            lencolsO2U = true;
            oer.init();
            cursor_id = ttcs.getCursor();
            colOffset = i;
        }

        protected internal override void marshal()
        {
            marshalFunHeader();
            meg.marshalSWORD(cursor_id);
            // The start position is sent relative to colOffset; startpos is only ever set to 1, so
            // an offset of 3 asks from position 4.
            meg.marshalSWORD(colOffset + startpos);
            meg.marshalO2U(numitemsO2U);
            meg.marshalO2U(udsarrayO2U);
            meg.marshalSWORD(HSTITEMS);
            meg.marshalO2U(numudsO2U);
            meg.marshalO2U(colnameO2U);
            meg.marshalSWORD(NBL);
            meg.marshalO2U(lencolsO2U);
        }

        public virtual DBColumn[] receive(DBColumn[] dbcarr) {
            bool finish = false;
            while (!finish) {
                // Each reply message begins with a signed one-byte code: 8 is a describe block, 4
                // is read by the error reader and ends the loop, and 9 ends the loop; any other
                // code is skipped and the next code is read.
                int msgCode = (sbyte)meg.unmarshalSB1();
                switch (msgCode) {
                case 8: 
                    totalColumns = meg.unmarshalUB2();
                    numuds = meg.unmarshalUB2();
                    // uds is sized by totalColumns, so more described records than columns would
                    // not fit and raises error 401 instead.
                    if (numuds > totalColumns)
                        DBError.check_error(401);
                    uds = new TTIuds[totalColumns];
                    // A caller array is used as given; only a null array is allocated, sized by
                    // totalColumns.
                    if (dbcarr == null)
                        dbcarr = new DBColumn[totalColumns];
                    for (int i = 0; i < numuds; i++) {
                        uds[i] = new TTIuds(meg);
                        uds[i].unmarshal();
                    }
                    // The names arrive as one block whose length may not exceed NBL, the same
                    // limit sent in the request.
                    totalretlen = meg.unmarshalUB2();
                    if (totalretlen > NBL)
                        DBError.check_error(414);
                    // A zero length raises error 419 when any columns were announced, and the
                    // check on buf below raises 438 for a zero length in every case.
                    if (totalretlen == 0)
                        if (numuds > 0 || totalColumns > 0)
                            DBError.check_error(419);
                    byte[] buf = meg.unmarshalCHR(totalretlen);
                    if (buf == null || buf.Length == 0 || totalretlen == 0)
                        DBError.check_error(438);
                    decodeAllColumnNames(buf);
                    fillupDBcols(dbcarr);
                    break;
                case 4: 
                    oer.init();
                    oer.unmarshal();
                    oer.processError();
                    finish = true;
                    break;
                case 9: 
                    finish = true;
                    break;
                }
            }
            return dbcarr;
        }

        /// <summary>
        /// Names are packed back to back in the order of the uds records, each record's udscnl
        /// giving its length; the returned position of one name becomes the start of the next.
        /// </summary>
        private void decodeAllColumnNames(byte[] buf) {
            int pos = 0;
            colnames = new string[numuds];
            for (int i = 0; i < numuds; i++) {
                int l = uds[i].udscnl;
                pos = decodeColName(buf, pos, colnames, i, (short)l);
            }
        }

        /// <summary>
        /// Converts descrLen bytes from position i with the engine's converter, keeps the
        /// characters before the first double quote minus any single quotes, stores the result at
        /// colnms[j] and returns i plus the quote index plus 1. Example: text ab'c"x read from i =
        /// 10 gives the name abc and returns 10 + 4 + 1 = 15.
        /// </summary>
        private int decodeColName(byte[] buf, int i, string[] colnms, int j, short descrLen) {
            StringBuffer sb = new StringBuffer();
            int l = descrLen;
            // Keeps the copy inside buf: a negative length or start, a start past the end, or a
            // length running past the end raises error 401.
            if (l < 0 || i < 0 || i > buf.Length || l > buf.Length - i)
                DBError.check_error(401);
            byte[] strbuf = new byte[l];
            ByteCodeHelper.arraycopy_primitive_1(buf, i, strbuf, 0, l);
            string stringvalue = meg.conv.CharBytesToString(strbuf, l);
            int pos = java.lang.String.instancehelper_indexOf(stringvalue, '"');
            char[] ch = java.lang.String.instancehelper_toCharArray(stringvalue);
            for (int k = 0; k < pos; k++) {
                if (ch[k] != '\'')
                    sb.append(ch[k]);
            }
            colnms[j] = sb.toString();
            i = i + pos + 1;
            return i;
        }

        /// <summary>
        /// Reads colnames and uds by the same index, so decodeAllColumnNames must have run for this
        /// reply; only slots colOffset through colOffset + numuds - 1 are written, and the rest of
        /// dbcarr is left as it was.
        /// </summary>
        public virtual void fillupDBcols(DBColumn[] dbcarr) {
            for (int i = 0; i < numuds; i++) {
                int j = colOffset + i;
                bool dbtype = uds[i].udsnull;
                int oacdty = uds[i].udsoac.oacdty;
                int oacflg = uds[i].udsoac.oacflg;
                int oacpre = uds[i].udsoac.oacpre;
                int oacscale = uds[i].udsoac.oacscl;
                int oacmxl = uds[i].udsoac.oacmxl;
                int oacmal = uds[i].udsoac.oacmal;
                int oacfl2 = uds[i].udsoac.oacfl2;
                dbcarr[j] = new DBColumn(colnames[i], dbtype,
                    oacdty, oacflg, oacpre, oacscale, oacmxl, oacmal, oacfl2);
            }
        }
    }
}
