namespace oracle.sql
{
    public partial class OracleJdbc2SQLInput
    {
        // Typed reads of the next attribute; a NULL attribute reads as null (or 0 for readLong).

        public virtual ARRAY readARRAY() => (ARRAY)this.attributes[this.index++];

        public virtual BLOB readBLOB() => (BLOB)this.attributes[this.index++];

        public virtual CLOB readCLOB() => (CLOB)this.attributes[this.index++];

        public virtual REF readREF() => (REF)this.attributes[this.index++];

        public virtual STRUCT readSTRUCT() => (STRUCT)this.attributes[this.index++];

        public virtual long readLong()
        {
            Datum datum = this.attributes[this.index++];
            return datum == null ? 0L : datum.longValue();
        }
    }
}
