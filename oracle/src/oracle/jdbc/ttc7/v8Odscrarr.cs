/*
 * Version-8 form of the describe request. It sends function code 98 with operation flags, the
 * cursor id and an optional SQL text, and reads one v8TTIuds record per column, each carrying its
 * own column name, type name and schema name. There is no separate name block: each name is
 * decoded from its record as it is read. fillupDBcols then builds the base DBColumn entries and
 * adds the object-type details to them, including a schema.type name. The private uds array hides
 * the base one, so only the records read here are used.
 */
using DBColumn = oracle.jdbc.dbaccess.DBColumn;
using StringBuffer = java.lang.StringBuffer;

namespace oracle.jdbc.ttc7
{
    public class v8Odscrarr : Odscrarr
    {
        private v8TTIuds[] uds;
        private byte operationflags;
        private byte[] sqltext;
        private long sqlparseversion;

        /// <summary>
        /// The base constructor sets the shared defaults first; funCode is then replaced with 98.
        /// </summary>
        internal v8Odscrarr(MAREngine mare)
            : base(mare) {
            operationflags = 7;
            sqltext = new byte[0];
            sqlparseversion = 2L;
            funCode = 98;
            setMarshalingEngine(mare);
        }

        /// <summary>
        /// After the base reset, restores the same defaults as the constructor; sqltext is emptied,
        /// so a request sent after init carries no SQL text.
        /// </summary>
        public override void init(TTCStatement ttcs, int i) {
            base.init(ttcs, i);
            uds = null;
            operationflags = 7;
            sqltext = new byte[0];
            sqlparseversion = 2L;
        }

        /// <summary>
        /// Unlike the base decoder, this one converts the whole given length and keeps every
        /// character except single quotes, with no stop at a double quote; the decoded text 'SCOTT'
        /// becomes SCOTT.
        /// </summary>
        private string decodeColName(byte[] uds1, short descrLen) {
            int l = descrLen;
            string stringvalue = meg.conv.CharBytesToString(uds1, l);
            char[] ch = java.lang.String.instancehelper_toCharArray(stringvalue);
            StringBuffer sb = new StringBuffer();
            for (int i = 0; i < ch.Length; i++) {
                if (ch[i] != '\'')
                    sb.append(ch[i]);
            }
            return sb.toString();
        }

        public override void fillupDBcols(DBColumn[] dbcarr) {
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
                    oacdty, oacflg, oacpre, oacscale,
                    oacmxl, oacmal, oacfl2);
                // Type and schema names are decoded the same way as column names and joined as
                // schema.type, so schema HR and type ADDR give HR.ADDR; an empty schema name
                // yields a result that starts with the dot.
                string colTypeName = java.lang.String.newhelper(
                    decodeColName(uds[i].getTypeName(),
                        uds[i].getTypeCharLength()));
                string colSchemaName = java.lang.String.newhelper(
                    decodeColName(uds[i].getSchemaName(),
                        uds[i].getSchemaCharLength()));
                dbcarr[j].setDBColumnForV8(uds[i].udsoac.oactoid, 
                    uds[i].udsoac.oacvsn, uds[i].udsoac.ncs, 
                    uds[i].udsoac.FormOfUse, 
                    new StringBuffer(java.lang.String.valueOf(colSchemaName)).append(".").
                        append(colTypeName)
                        .toString());
            }
        }

        protected internal override void marshal() {
            marshalFunHeader();
            meg.marshalUB1((sbyte)operationflags);
            meg.marshalSWORD(cursor_id);
            // A null-pointer marker is sent when there is no SQL text and a pointer marker
            // otherwise; the length and the bytes follow in either case.
            if (sqltext.Length == 0)
                meg.marshalNULLPTR();
            else
                meg.marshalPTR();
            meg.marshalSB4(sqltext.Length);
            meg.marshalUB4(sqlparseversion);
            meg.marshalO2U(udsarrayO2U);
            meg.marshalO2U(numudsO2U);
            meg.marshalCHR(sqltext);
        }

        public override DBColumn[] receive(DBColumn[] dbcarr) {
            bool finish = false;
            while (!finish) {
                int msgCode = (sbyte)meg.unmarshalSB1();
                switch (msgCode) {
                case 8:
                    // numuds alone sizes the records, the names and, when the caller passes null,
                    // the result array; totalColumns keeps the zero set by init.
                    numuds = meg.unmarshalUB2();
                    uds = new v8TTIuds[numuds];
                    colnames = new string[numuds];
                    for (int i = 0; i < numuds; i++) {
                        uds[i] = new v8TTIuds(meg);
                        uds[i].unmarshal();
                        colnames[i] = java.lang.String.newhelper(decodeColName(
                            uds[i].getColumName(),
                                uds[i].getColumNameByteLength()));
                    }
                    if (dbcarr == null)
                        dbcarr = new DBColumn[numuds];
                    // Runs once per describe message, after every name has been decoded, because
                    // it reads colnames by index.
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
    }
}
