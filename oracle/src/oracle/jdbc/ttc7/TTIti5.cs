/*
 * Reads three unsigned fields from the marshaling engine in wire order: a four-byte rba, a
 * two-byte partition ID and a one-byte table ID. print writes each to OracleLog on its own line,
 * so it shows only zeros until unmarshal has run.
 */
namespace oracle.jdbc.ttc7
{
    using oracle.jdbc.driver;
    using java.lang;

    public class TTIti5 : TTIMsg
    {
        private long rba;
        private int partionID;
        private short tableID;
        public TTIti5(MAREngine mare)
        {
            this.setMarshalingEngine(mare);
        }
        public virtual void unmarshal()
        {
            this.rba = this.meg.unmarshalUB4();
            this.partionID = this.meg.unmarshalUB2();
            this.tableID = this.meg.unmarshalUB1();
        }
        public virtual void print(int i1, int i2, int i3)
        {
            OracleLog.print(this, i1, i2, i3, new StringBuffer("          rba         :").append(this.rba).toString());
            OracleLog.print(this, i1, i2, i3, new StringBuffer("          partition ID:").append(this.partionID).toString());
            OracleLog.print(this, i1, i2, i3, new StringBuffer("          table ID    :").append(this.tableID).toString());
        }
    }
}
