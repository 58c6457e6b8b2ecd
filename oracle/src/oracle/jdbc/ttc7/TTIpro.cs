/*
 * Runs the protocol-version exchange with the server. marshal sends the client's list of accepted
 * versions and a client string, and receive reads back the server's chosen version. That version
 * is copied onto the marshaling engine and mapped to oVersion. The character set, flags and
 * character-set element count are kept for the getters and for printServerInfo, which logs them
 * only after receive has completed.
 */
using DBError = oracle.jdbc.dbaccess.DBError;
using OracleLog = oracle.jdbc.driver.OracleLog;
using StringWriter = java.io.StringWriter;

namespace oracle.jdbc.ttc7
{
    public class TTIpro : TTIMsg
    {
        private short svrCharSet;
        private short svrCharSetElem;
        private byte svrFlags;
        protected internal byte[] proSvrStr;
        protected internal byte proSvrVer;
        protected internal short oVersion;
        private bool svrInfoAvailable;
        private byte[] proCliVerTTC7;
        private byte[] proCliStrTTC7;

        public TTIpro(MAREngine mare) : base(1) {
            // oVersion stays -1 until receive maps a protocol version.
            oVersion = -1;
            svrInfoAvailable = false;
            proCliVerTTC7 = new byte[] { 4, 3, 2, 1, 0};
            proCliStrTTC7 = new byte[] { 74, 97, 118, 97, 95, 84,
            84, 67, 45, 55, 46, 50, 46, 48, 0};
            setMarshalingEngine(mare);
        }

        public virtual void printServerInfo(int i1, int i2, int i3) {
            OracleLog.print(this, i1, i2, i3, " ---- Server's Information ---- ");
            if (svrInfoAvailable) {
                int i = 0;
                OracleLog.print(this, i1, i2, i3, "Protocol version :" +
                    (int)proSvrVer);
                OracleLog.print(this, i1, i2, i3, "oVersion :" +
                    (int)oVersion);
                StringWriter sw = new StringWriter();
                sw.write("Protocol string  :");
                int m = proSvrStr.Length;
                // Each byte is masked to its unsigned value and written through the writer's int
                // overload, one character per byte.
                while (i < m)
                    sw.write(proSvrStr[i++] & 0xFF);
                OracleLog.print(this, i1, i2, i3, sw.toString());
                OracleLog.print(this, i1, i2, i3, "Caracter Set ID  :" +
                    (int)svrCharSet);
                OracleLog.print(this, i1, i2, i3, "Remote flags     :" +
                     (int)svrFlags);
                OracleLog.print(this, i1, i2, i3,
                    "Number of Elements in Server's Character Set Graph :" +
                    (int)svrCharSetElem);
                OracleLog.print(this, i1, i2, i3,
                    "Don't expect the graph, we threw it away :-)");
            } else
                OracleLog.print(this, i1, i2, i3, " Not Available !!");
            OracleLog.print(this, i1, i2, i3, " ---- -------------------- ---- ");
        }

        public virtual short getCharacterSet() {
            return svrCharSet;
        }

        public virtual byte getFlags() {
            return svrFlags;
        }

        public virtual short getOracleVersion() {
            return oVersion;
        }

        public virtual void marshal() {
            marshalTTCcode();
            meg.marshalB1Array(proCliVerTTC7);
            meg.marshalB1Array(proCliStrTTC7);
        }

        public virtual void receive() {
            // The reply must start with code 1; any other code raises error 401.
            int i = (sbyte)meg.unmarshalSB1();
            if (i != 1)
                DBError.check_error(401);
            int i1 = meg.unmarshalSB1() & 0xFF;
            proSvrVer = (byte)i1;
            // The engine keeps its own copy of the negotiated version.
            meg.proSvrVer = proSvrVer;
            // Only versions 4, 5 and 6 map to an oVersion; any other value goes to error 444.
            switch (proSvrVer) {
                case 4:
                    oVersion = 7230;
                    break;
                case 5:
                    oVersion = 8030;
                    break;
                case 6:
                    oVersion = 8100;
                    break;
                default:
                    DBError.check_error(444);
                    break;
            }
            // One more byte is consumed before the server string, which is read with a limit of
            // 50.
            int i2 = meg.unmarshalSB1();
            proSvrStr = meg.unmarshalTEXT(50);
            oVersion = getOracleVersion();
            svrCharSet = (short)meg.unmarshalUB2();
            svrFlags = (byte)meg.unmarshalUB1();
            svrCharSetElem = (short)meg.unmarshalUB2();
            // The character set graph is read past and discarded at five bytes per element, so 3
            // elements skip 15 bytes.
            if (svrCharSetElem > 0)
                meg.unmarshalNBytes(svrCharSetElem * 5);
            // Set only after every field above has been read, which is what lets printServerInfo
            // report values.
            svrInfoAvailable = true;
        }
    }
}
