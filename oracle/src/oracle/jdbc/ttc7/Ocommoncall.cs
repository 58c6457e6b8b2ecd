/*
 * Sends a call named only by the function code given to init, then reads its reply. Message 9
 * means plain completion, and message 4 is an error report handed to processError.
 */
namespace oracle.jdbc.ttc7 {
    using oracle.jdbc.dbaccess;

    public class Ocommoncall : TTIfun {
        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        public Ocommoncall(MAREngine mare) : base(3, 0)
        {
            this.setMarshalingEngine(mare);
            this.oer = new TTIoer(this.meg);
        }

        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        public virtual void init(byte b) {
            // funCode is overwritten on each init, so one instance can send different calls; the
            // error reader is reset so an earlier error is not reported again.
            int functionCode = (sbyte)b;
            this.oer.init();
            this.funCode = (byte)functionCode;
        }

        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        public virtual void receive() {
            // Any other message code goes to error 401 and reading continues.
            while (true) {
                int messageCode = (sbyte)this.meg.unmarshalSB1();
                switch (messageCode) {
                    case 9:
                        return;
                    case 4:
                        this.oer.init();
                        this.oer.unmarshal();
                        this.oer.processError();
                        return;
                }
                DBError.check_error(401);
            }
        }
    }
}
