/*
 * Moves one column's values for a batch of rows through a marshaling engine, one TTCItem per row,
 * using a row cursor that marshal, pushStream and a non-stream unmarshal each advance by one.
 * Callers loop while moreRows reports the cursor below rowsDepth. For a stream-typed column,
 * unmarshal reads nothing and returns true so the caller can take over, and clearNull resets that
 * row's null flag.
 */
namespace oracle.jdbc.ttc7
{
    using java.lang;
    using oracle.jdbc.driver;
    using oracle.jdbc.dbaccess;

    public class NonPlsqlTTCColumn : TTCColumn
    {
        private int row;
        private TTCItem[] items;
        /// <summary>
        /// Set from the constructor flag; when true, unmarshal reports an error before anything
        /// else.
        /// </summary>
        private bool marshaling;
        protected internal NonPlsqlTTCColumn(TTIoac tti, int i, bool b, TTCItem[] ttciarr)
            : base(tti, i)
        {
            int marshalingFlag = b
                    ? 1
                    : 0;
            this.items = ttciarr;
            this.marshaling = marshalingFlag != 0;
        }
        public virtual void clearNull()
        {
            if (this.type.isStream())
            {
                this.items[this.row].is_null = false;
            }
        }
        protected internal override void marshal()
        {
            this.items[this.row].marshal();
            this.row++;
        }
        protected internal virtual bool moreRows()
        {
            return (this.row < this.rowsDepth);
        }
        protected internal virtual void pushStream()
        {
            ((LongTTCItem)this.items[this.row]).putStream();
            this.row++;
        }
        protected internal virtual void setItemOriginalSize(int i)
        {
            // Uses the explicit index rather than the row cursor, so any item can be sized
            // regardless of cursor position.
            int originalSize = this.items[i].meg.processIndicator(this.items[i].isNull(), this.items[i].getDataSize());
            this.items[i].setOriginalSize(originalSize);
        }
        protected internal virtual bool sizeExceeded()
        {
            int version = this.items[this.row].meg.types.getVersion();
            // A version of 8030 or more allows 4000 bytes, anything lower 2000; for example
            // max_length 3000 exceeds with version 8000 but not with 8100.
            int maxInlineSize = (version >= 8030)
                        ? 4000
                        : 2000;
            int exceeded = 0;
            // Only the five listed type codes can ever report an excess; every other type returns
            // false whatever its length.
            if (((((this.type.type != 999) && (this.type.type != 0x60)) && (this.type.type != 0x1)) && (this.type.type != 0x8)) && (this.type.type != 0x18))
            {
                return false;
            }
            if (this.type.max_length > maxInlineSize)
            {
                exceeded = 1;
            }
            return (exceeded != 0);
        }
        protected internal override bool unmarshal()
        {
            if (this.marshaling)
            {
                DBError.check_error(0x1a8);
            }
            if (this.type.isStream())
            {
                return true;
            }
            this.items[this.row].unmarshal();
            this.items[this.row++].unmarshalIndicator();
            return false;
        }
        protected internal override void print(int i1, int i2, int i3)
        {
        }
    }
}
