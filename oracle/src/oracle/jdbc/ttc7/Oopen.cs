/*
 * Asks the server to open a cursor and returns its id. init clears the state, and marshal sends
 * the header, an O2U flag for the cursor id and opesiz, which is zero. receive reads messages
 * until an error or end message arrives, taking the id from message 8.
 */
namespace oracle.jdbc.ttc7 {
    public class Oopen : TTIfun {
        private bool cidO2U;
        private int cid;
        private long opesiz;

        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        public Oopen(MAREngine mare) : base(3, 0, 2) 
        {
            this.cidO2U = true;
            this.opesiz = 0L;
            this.setMarshalingEngine(mare);
            this.oer = new TTIoer(mare);
        }

        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        public virtual void init() {
            this.oer.init();
            this.cidO2U = true;
            // cid is reset here, so a reply without message 8 makes receive return 0 rather than
            // an id from an earlier call.
            this.cid = 0;
            this.opesiz = 0L;
        }

        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        protected internal override void marshal() {
            this.marshalFunHeader();
            this.meg.marshalO2U(this.cidO2U);
            this.meg.marshalUWORD(this.opesiz);
        }

        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        public virtual int receive() {
            bool done = false;
            // Message 8 records the id and keeps reading, 4 hands an error to processError and
            // stops, and 9 stops. Any other code leaves the loop running with no action.
            while (!done) {
                int messageCode = (sbyte)this.meg.unmarshalSB1();
                switch (messageCode) {
                    case 8:
                        this.cid = this.meg.unmarshalSWORD();
                        break;
                    case 4:
                        this.oer.init();
                        this.oer.unmarshal();
                        this.oer.processError();
                        done = true;
                        break;
                    case 9:
                        done = true;
                        break;
                }
            }
            return this.cid;
        }
    }
}
