namespace oracle.jdbc.driver
{
    public partial class ScrollableResultSet
    {
        /// <summary>
        /// Reads again, by their row identifiers, up to fetchSize cached rows from rownum in the
        /// fetch direction and puts the fresh values in the cache; answers the rows asked for.
        /// </summary>
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
        internal virtual int refreshRowsInCache(int rownum, int fetchSize, int fetchDirection)
        {
            int rows = this.get_refetch_size(rownum, fetchSize, fetchDirection);
            if (rows <= 0)
                return 0;
            OraclePreparedStatement stmt = this.prepare_refetch_statement(rows);
            try
            {
                this.prepare_refetch_binds(stmt, rows);
                OracleResultSet rs = (OracleResultSet) stmt.executeQuery();
                this.save_refetch_results(rs, rownum, rows, fetchDirection);
                rs.close();
            }
            finally
            {
                stmt.close();
            }
            return rows;
        }
    }
}
