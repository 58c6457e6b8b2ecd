/*
 * Reads a per-bind direction vector from the server and then moves the bind data it calls for.
 * unmarshal must run first. It reads a header whose request count sizes the vector, then one flag
 * byte per bind, marking each entry IN (0x20), OUT (0x10) or both and counting each kind.
 * processRXD uses those counts to either send bind data or read returned data through the shared
 * TTIrxd.
 */
namespace oracle.jdbc.ttc7
{
    using oracle.jdbc.driver;
    using oracle.jdbc.dbaccess;
    using java.sql;
    using java.io;
    using java.lang;

    public class TTIiov : TTIMsg
    {
        protected internal TTIrxh rxh;
        protected internal TTIrxd rxd;
        private byte bindtype;
        private byte[] iovector;
        private int bindcnt;
        /// <summary>
        /// These counts only grow, starting at zero at construction; processRXD reads them to pick
        /// a direction.
        /// </summary>
        private int inbinds;
        private int outbinds;
        public const byte BV_IN_V = 0x20;
        public const byte BV_OUT_V = 0x10;
        public TTIiov(MAREngine mare)
        {
            this.bindtype = 0x0;
            this.bindcnt = 0;
            this.inbinds = 0;
            this.outbinds = 0;
            this.setMarshalingEngine(mare);
            this.rxh = (TTIrxh)this.meg.types.newTTCMsgObject(0x3, this.meg);
            this.rxd = new TTIrxd(this.meg);
        }
        public virtual byte[] getIOVector()
        {
            return this.iovector;
        }
        public virtual void init()
        {
        }
        public virtual bool isIOVectorEmpty()
        {
            // Only meaningful after unmarshal has created the vector.
            return ((this.iovector.Length == 0)
                        ? 1
                        : 0) != 0;
        }
        public virtual TTIrxd processRXD(PlsqlTTCDataSet pttcds)
        {
            if ((this.inbinds > 0) || (this.outbinds > 0))
            {
                this.rxd.init(pttcds, null);
                // With only OUT binds, data comes back from the server after a byte that must
                // equal 7, or an error is reported; a true result from rxd.unmarshal is also
                // reported as an error.
                if (this.inbinds == 0)
                {
                    if ((sbyte)this.meg.unmarshalSB1() != 0x7)
                    {
                        DBError.check_error(0x191);
                    }
                    if (this.rxd.unmarshal())
                    {
                        DBError.check_error(0x1a9);
                    }
                }
                else
                {
                    // When any IN bind exists, the bind data is sent instead of read.
                    this.rxd.marshal();
                }
            }
            return this.rxd;
        }
        public virtual void unmarshal()
        {
            this.rxh.unmarshal();
            this.bindcnt = this.rxh.numRqsts;
            this.iovector = new byte[this.bindcnt];
            for (int bindIndex = 0; bindIndex < this.bindcnt; bindIndex++)
            {
                int flags = (sbyte)this.meg.unmarshalSB1();
                int direction = flags;
                this.bindtype = (byte)flags;
                // A flag byte of zero gives a bind no direction and is reported as an error.
                if (direction == 0)
                {
                    DBError.check_error(0x191);
                }
                // The two bits are tested separately, so 0x30 sets the entry to 0x30 and counts
                // the bind in both inbinds and outbinds.
                if ((this.bindtype & 0x20) > 0)
                {
                    this.iovector[bindIndex] = (byte)(this.iovector[bindIndex] | 0x20);
                    this.inbinds++;
                }
                if ((this.bindtype & 0x10) > 0)
                {
                    this.iovector[bindIndex] = (byte)(this.iovector[bindIndex] | 0x10);
                    this.outbinds++;
                }
            }
        }
    }
}
