namespace VALDEDOR
{
    /// <summary>Grid page reply, an anonymous type in the source: { total, page, records, rows }.</summary>
    public class GridPageReply<Ttotal, Tpage, Trecords, Trows>
    {
        public GridPageReply(Ttotal total, Tpage page, Trecords records, Trows rows)
        {
            this.total = total;
            this.page = page;
            this.records = records;
            this.rows = rows;
        }

        public Ttotal total { get; }
        public Tpage page { get; }
        public Trecords records { get; }
        public Trows rows { get; }
    }
}
