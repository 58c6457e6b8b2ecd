namespace oracle.jdbc.ttc7 {
    using oracle.jdbc.dbaccess;

    /// <summary>
    /// Closes a cursor. The function code is set per call in init, so one class serves more than
    /// one close variant.
    /// </summary>
    public class Oclose : TTIfun {
        private int cursor_id;

        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        public Oclose(MAREngine mare) : base(3, 0)
        {
            this.cursor_id = 0;
            this.setMarshalingEngine(mare);
            this.oer = new TTIoer(this.meg);
        }

        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        public virtual void init(TTCStatement ttcs, byte b) {
            int functionCode = (sbyte)b;
            this.oer.init();
            this.funCode = (byte)functionCode;
            // The cursor id is taken when init runs, so a later change on the statement is not
            // sent.
            this.cursor_id = ttcs.getCursor();
        }

        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        protected internal override void marshal() {
            this.marshalFunHeader();
            this.meg.marshalSWORD(this.cursor_id);
        }

        /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
        /// <exception cref="T:java.io.IOException">Translated from Java</exception>
        public virtual void receive() {
            bool done = false;
            while (!done) {
                int messageCode = (sbyte)this.meg.unmarshalSB1();
                switch (messageCode) {
                    // Codes 4 and 9 end the loop. Every other code reaches check_error 401.
                    case 4:
                        this.oer.init();
                        this.oer.unmarshal();
                        this.oer.processError();
                        done = true;
                        continue;
                    case 9:
                        done = true;
                        continue;
                }
                DBError.check_error(401);
            }
        }
    }
}
