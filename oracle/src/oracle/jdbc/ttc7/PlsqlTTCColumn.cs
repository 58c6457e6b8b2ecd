/*
 * Carries a single PL/SQL bind value (rowsDepth 1) that may have an IN item, an OUT item or both,
 * attached through setIN and setOUT before use. Marshaling sends the IN item when present,
 * otherwise the OUT item in its PL/SQL form. Unmarshaling prefers the OUT item, otherwise it reads
 * back into the IN item. print dumps the base column details, then each item or a note that it is
 * unset.
 */
namespace oracle.jdbc.ttc7
{
    using java.lang;
    using oracle.jdbc.driver;
    using oracle.jdbc.dbaccess;

    public class PlsqlTTCColumn : TTCColumn
    {
        private TTCItem @in;
        private TTCItem @out;
        protected internal PlsqlTTCColumn(TTIoac tti)
            : base(tti, 1)
        {
        }
        protected internal virtual void setIN(TTCItem ttci)
        {
            this.@in = ttci;
        }
        protected internal virtual void setOUT(TTCItem ttci)
        {
            this.@out = ttci;
        }
        protected internal override void marshal()
        {
            // Having neither item is reported through DBError.check_error before any item is
            // touched.
            if ((this.@in == null) && (this.@out == null))
            {
                DBError.check_error(0x1aa);
            }
            // When both items are set, only the IN value is sent.
            if (this.@in != null)
            {
                this.@in.marshal();
            }
            else
            {
                this.@out.marshalPLSQL();
            }
        }
        protected internal override bool unmarshal()
        {
            if ((this.@in == null) && (this.@out == null))
            {
                DBError.check_error(0x1aa);
            }
            // When both items are set, the returned value lands in the OUT item, leaving the IN
            // item as sent.
            if (this.@out != null)
            {
                this.@out.unmarshal();
                this.@out.unmarshalIndicator();
            }
            else
            {
                this.@in.unmarshal();
                this.@in.unmarshalIndicator();
            }
            // Always false: a PL/SQL column never asks the caller to handle a stream.
            return false;
        }
        protected internal override void print(int i1, int i2, int i3)
        {
            OracleLog.print(this, i1, i2, i3, "           ---- Enter: PlsqlTTCColumn.print  --- ");
            base.print(i1, i2, i3);
            OracleLog.print(this, i1, i2, i3, "          +++++ IN Item information: ");
            if (this.@in != null)
            {
                this.@in.print(i1, i2, i3);
            }
            else
            {
                OracleLog.print(this, i1, i2, i3, "              IN bind is NULL ");
            }
            OracleLog.print(this, i1, i2, i3, "          +++++ OUT Item information: ");
            if (this.@out != null)
            {
                this.@out.print(i1, i2, i3);
            }
            else
            {
                OracleLog.print(this, i1, i2, i3, "              OUT bind is NULL ");
            }
            OracleLog.print(this, i1, i2, i3, "           ---- Exit: PlsqlTTCColumn.print --- ");
        }
    }
}
