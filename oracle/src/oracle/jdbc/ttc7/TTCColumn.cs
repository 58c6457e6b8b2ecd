/*
 * Base for a column exchanged with the server: it holds the type description (TTIoac) and the
 * number of rows (rowsDepth) the column spans, and marshalType sends that type. Subclasses supply
 * marshal and unmarshal, and their unmarshal returns true to hand a stream column back to the
 * caller.
 */
namespace oracle.jdbc.ttc7
{
    using System;
    using oracle.jdbc.driver;
    using oracle.jdbc.dbaccess;
    using java.lang;

    public abstract class TTCColumn : java.lang.Object
    {
        protected internal int rowsDepth;
        protected internal TTIoac type;
        protected internal virtual void marshalType()
        {
            this.type.marshal();
        }
        protected internal virtual void print(int i1, int i2, int i3)
        {
            OracleLog.print(this, i1, i2, i3, "           ---- Enter: TTCColumn.print --- ");
            OracleLog.print(this, i1, i2, i3, new StringBuffer("             TTCColumn.rowsDepth   = ").append(this.rowsDepth).toString());
            this.type.print(i1, i2, i3);
            OracleLog.print(this, i1, i2, i3, "           ---- Exit: TTCColumn.print --- ");
        }
        protected internal TTCColumn(TTIoac tti, int i)
        {
            this.type = tti;
            this.rowsDepth = i;
        }
        protected internal abstract void marshal();
        protected internal abstract bool unmarshal();
    }
}
