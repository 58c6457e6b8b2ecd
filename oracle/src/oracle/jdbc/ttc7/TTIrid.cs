/*
 * Reads a row identifier from the engine: the TTIti5 part first, then a four-byte block number and
 * a two-byte slot number, in that fixed wire order. print writes nothing.
 */
namespace oracle.jdbc.ttc7
{
    using oracle.jdbc.driver;

    public class TTIrid : TTIMsg
    {
        private TTIti5 ti5;
        private long blockNumber;
        private int slotNumber;
        public TTIrid(MAREngine mare)
        {
            this.setMarshalingEngine(mare);
            this.ti5 = new TTIti5(mare);
        }
        public virtual void unmarshal()
        {
            this.ti5.unmarshal();
            this.blockNumber = this.meg.unmarshalUB4();
            this.slotNumber = this.meg.unmarshalUB2();
        }
        public virtual void print(int i1, int i2, int i3)
        {
        }
    }
}
