/*
 * Gives a scrollable, cursor-positioned view over an underlying result set that this class only
 * ever reads forward: rows are copied from it on demand into a cache keyed by row and column, and
 * a current-row counter moves over that cache. Navigation calls such as next, absolute and last
 * only change m_currentRow and then ask isValidRow, which fetches forward through cacheRowAt until
 * the requested row exists or the source runs out. Every column getter goes through
 * getOracleObject, which shifts the column by m_beginColumnIndex and turns the cached raw bytes
 * into a Datum on first read, writing the Datum back. Refresh helpers rebuild the statement's SQL
 * with a ROWID filter, bind the cached identifiers and write the refreshed values over the
 * matching cached rows. Most public members carry MethodImplOptions.Synchronized, so they lock the
 * instance; the private helpers take no lock of their own.
 */
using System.Runtime.CompilerServices;
using oracle.jdbc.dbaccess;

namespace oracle.jdbc.driver
{
    public partial class ScrollableResultSet : BaseResultSet
    {
      /// <summary>
      /// Connection of the owning statement: it supplies the type map for getObject and the
      /// conversion object for getUnicodeStream, prepares the refetch statement, and is handed to
      /// the Datum factories.
      /// </summary>
      public OracleConnection m_conn;
      /// <summary>
      /// Underlying result set that rows are pulled from with next() and getBytes; it is read only
      /// forward, and every scroll position is served from m_cache instead.
      /// </summary>
      internal OracleResultSetImpl m_rset;
      internal ScrollRsetStatement m_scrollStmt;
      internal global::java.sql.ResultSetMetaData m_metadata;
      /// <summary>
      /// Result set type given to the constructor; getType returns it, and needIdentifier and
      /// refreshRow read it together with m_update.
      /// </summary>
      private int m_type;
      private int m_update;
      /// <summary>
      /// Either 0 or 1, and added to every user column index before the cache is read. When it is
      /// 1, user column 1 is cached column 2, findColumn subtracts 1 from the underlying index, and
      /// the refresh code reads cached column 1 as a ROWID.
      /// </summary>
      private int m_beginColumnIndex;
      private int m_columnCount;
      /// <summary>
      /// Three states: -1 until a getter has read a value, then 1 if that value was SQL NULL and 0
      /// otherwise; wasNull raises an error while it is -1.
      /// </summary>
      private int m_wasNull;
      /// <summary>
      /// Cells keyed by 1-based row and 1-based column. A cell holds the raw bytes as fetched, a
      /// Datum once it has been converted or written back, or null for a converted NULL.
      /// </summary>
      internal OracleResultSetCache m_cache;
      /// <summary>
      /// 0 means before the first row, and a value one past the last row means after the last.
      /// previous can take it below 0 and relative can take it anywhere, and isValidRow then
      /// reports false.
      /// </summary>
      internal int m_currentRow;
      /// <summary>
      /// Rows 1 through this count have been copied from m_rset into the cache; the fetch helpers
      /// raise it by one per row and removeRowInCache lowers it.
      /// </summary>
      private int m_numRowsCached;
      /// <summary>
      /// Set once m_rset.next() has returned false; getLastRow and isEmptyResultSet read it to skip
      /// fetching.
      /// </summary>
      private bool m_allRowsCached;
      private int m_lastRefetchSz;
      /// <summary>
      /// ROWIDs that get_refetch_size gathers in fetch order and prepare_refetch_binds binds. It is
      /// created on first use and emptied before each reuse.
      /// </summary>
      private global::java.util.Vector m_refetchRowids;
      private OraclePreparedStatement m_refetchStmt;
      private int m_usrFetchDirection;

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {1, 232, 85, 113, 103, 103, 103, 103, 104, 108, 116, 103, 103, 108, 136, 11, 226, 70, 93, 194, 231, 60, 226, 70, 103, 103, 103, 103, 103, 103, 235, 14})]
      public ScrollableResultSet(ScrollRsetStatement srs, OracleResultSetImpl orsi, int i1, int i2)
        : base()
      {
        // The connection comes from the statement, so srs must not be null. The cast requires the
        // statement's connection to be an OracleConnection.
        this.m_conn = (OracleConnection) srs.getConnection();
        this.m_rset = orsi;
        this.m_metadata = null;
        this.m_scrollStmt = srs;
        this.m_type = i1;
        this.m_update = i2;
        // The auto-refetch setting is inherited state copied from the statement at construction;
        // later changes on the statement do not reach this instance.
        this.m_autoRefetch = srs.getAutoRefetch();
        // Forward-only read-only and scroll-insensitive read-only give 0. Any other pair, for
        // example scroll-insensitive updatable, gives 1, which means an extra identifier column
        // sits ahead of the user's columns in every cached row.
        this.m_beginColumnIndex = !ScrollableResultSet.needIdentifier(i1, i2) ? 0 : 1;
        this.m_columnCount = 0;
        // No value has been read yet, so wasNull raises an error until a getter has run.
        this.m_wasNull = -1;
        // A cache supplied by the statement is reused but emptied first, so no rows left from an
        // earlier result set stay visible. An IOException from clear is rethrown as a
        // SQLException.
        this.m_cache = srs.getResultSetCache();
        if (this.m_cache != null)
        {
          try
          {
            this.m_cache.clear();
          }
          catch (global::java.io.IOException ex)
          {
            global::java.io.IOException ioException = ex;
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(ioException);
          }
        }
        else
          this.m_cache = new OracleResultSetCacheImpl();
        this.m_currentRow = 0;
        this.m_numRowsCached = 0;
        this.m_allRowsCached = false;
        this.m_lastRefetchSz = 0;
        this.m_refetchRowids = null;
        this.m_refetchStmt = null;
        // The stored direction starts as forward. getFetchDirection does not read this field; it
        // always returns FETCH_FORWARD.
        this.m_usrFetchDirection = ScrollableResultSet.FETCH_FORWARD;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {167, 247, 168, 118, 114, 100, 7, 194, 145})]
      internal virtual int getColumnCount()
      {
        // Zero means the count has not been computed yet. The count is therefore worked out once
        // and then reused; a result that is itself 0 is worked out again on every call.
        if (this.m_columnCount == 0)
        {
          // The number of define positions on the underlying statement is preferred. When there
          // are no defines, or none are set, the count comes from the underlying metadata, which
          // getInternalMetadata caches.
          int numberOfDefinePositions = this.m_rset.statement.defines != null ? this.m_rset.statement.defines.getNoOfArgs() : 0;
          if (this.m_rset.statement.defines != null && numberOfDefinePositions > 0)
            this.m_columnCount = numberOfDefinePositions;
          else
            this.m_columnCount = this.getInternalMetadata().getColumnCount();
        }
        return this.m_columnCount;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 134, 145, 103, 110, 119, 130})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      internal virtual int removeRowInCache(int row)
      {
        // Returns 0 without touching anything when the result set is empty or the row cannot be
        // fetched. Note that isValidRow may fetch rows to reach a number beyond the cached count.
        if (this.isEmptyResultSet() || !this.isValidRow(row))
          return 0;
        this.removeCachedRowAt(row);
        // The cached count drops by one so that the range 1 to m_numRowsCached still matches the
        // rows the cache holds.
        --this.m_numRowsCached;
        // The cursor moves back one when the removed row is at or before it. Removing row 5 while
        // on row 5 leaves the cursor on 4; removing row 7 while on row 5 leaves it on 5.
        if (row >= this.m_currentRow)
          --this.m_currentRow;
        return 1;
      }

      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
      internal virtual void resetBeginColumnIndex()
      {
        // With the offset at 0, user column 1 reads cached column 1 directly, and findColumn and
        // getMetaData use the same zero offset from then on.
        this.m_beginColumnIndex = 0;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {167, 87, 104, 46, 162, 232, 44})]
      public virtual void setCurrentRowValueAt(object rset, int fromIndex, object value)
      {
        // Writes only when the caller passes an UpdatableResultSet, and raises an error otherwise.
        // fromIndex is used as the cache column as given, with no m_beginColumnIndex added, and
        // the value replaces whatever the current row's cell held.
        if (rset is UpdatableResultSet)
        {
          this.putCachedValueAt(this.m_currentRow, fromIndex, value);
        }
        else
        {
          DBError.throwSqlException(1);
        }

      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {167, 218, 130, 100, 63, 0, 141, 238, 60, 237, 70, 135})]
      private int cacheAllRows()
      {
        // Drains every remaining row of m_rset. Each column's raw bytes go to row m_numRowsCached
        // + 1, so the rows already cached stay in place and the new ones follow them.
        while (this.m_rset.next())
        {
          for (int columnIndex = 0; columnIndex < this.getColumnCount(); ++columnIndex)
            this.putCachedValueAt(this.m_numRowsCached + 1, columnIndex + 1, this.m_rset.getBytes(columnIndex + 1));
          ++this.m_numRowsCached;
        }
        // Reached only after next() returns false, so the count is now the total number of rows;
        // getLastRow returns it from then on without fetching.
        this.m_allRowsCached = true;
        return this.m_numRowsCached;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {167, 180, 130, 132, 111, 242, 61, 237, 69, 238, 57, 246, 73, 137, 103, 194})]
      private bool cacheRowAt(int row)
      {
        // Fetches forward only as far as needed. With 3 rows cached, cacheRowAt(5) copies source
        // rows 4 and 5 and stops; cacheRowAt(2) fetches nothing.
        while (this.m_numRowsCached < row && this.m_rset.next())
        {
          for (int index = 0; index < this.getColumnCount(); ++index)
          {
            byte[] data = this.m_rset.getBytes(index + 1);
            // Rows are stored as raw bytes here, and the conversion to a Datum waits until
            // getCachedDatumValueAt first reads the cell.
            this.putCachedValueAt(this.m_numRowsCached + 1, index + 1, data);
          }
          ++this.m_numRowsCached;
        }
        // The source ran out before the requested row, so every row is now cached. Marking that
        // lets isEmptyResultSet and getLastRow skip fetching later.
        if (this.m_numRowsCached < row)
        {
          this.m_allRowsCached = true;
          return false;
        }
        else
          return true;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {165, 51, 136, 131, 104, 135, 139})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.ARRAY getARRAY(int columnIndex)
      {
        // The typed getters in this class share one pattern: a NULL column returns null; a value
        // of the wrong class is reported through check_error, and if that call returns, null is
        // returned.
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          if (datum is oracle.sql.ARRAY)
            return (oracle.sql.ARRAY) datum;

          DBError.check_error(4, "getARRAY");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {166, 27, 136, 131, 104, 135, 139})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.BFILE getBFILE(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          if (datum is oracle.sql.BFILE)
            return (oracle.sql.BFILE) datum;

          DBError.check_error(4, "getBFILE");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {165, 225, 136, 131, 104, 135, 139})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.BLOB getBLOB(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          if (datum is oracle.sql.BLOB)
            return (oracle.sql.BLOB) datum;

          DBError.check_error(4, "getBLOB");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {162, 252, 136, 131, 137})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.math.BigDecimal getBigDecimal(
        int columnIndex,
        int scale)
      {
        // The scale argument is not applied here; the value comes from bigDecimalValue unchanged,
        // and a NULL column gives null.
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        return datum == null ? null : datum.bigDecimalValue();
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {165, 254, 136, 131, 104, 135, 139})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.CLOB getCLOB(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          if (datum is oracle.sql.CLOB)
            return (oracle.sql.CLOB) datum;

          DBError.check_error(4, "getCLOB");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {169, 165, 98, 95, 1, 194, 135, 130, 134, 136, 7, 197, 141, 110, 174, 109, 101, 102, 100, 131, 105, 105, 105, 105, 105, 142, 169, 117, 101, 102, 101, 101, 105, 230, 69, 110, 38, 230, 54, 226, 79, 110, 36, 198, 95, 3, 194, 233, 60, 226, 72, 95, 3, 194, 233, 60, 226, 85})]
      private oracle.sql.Datum getCachedDatumValueAt(int rownum, int column)
      {
        // Reads a cell and converts raw bytes to a Datum the first time they are read. The Datum
        // is written back so that later reads of the same cell take the Datum branch and skip the
        // conversion.
        object cached = null;
        try
        {
          // An IOException from the cache is rethrown as a SQLException; after that point cached
          // stays null and null is returned.
          cached = this.m_cache.get(rownum, column);
        }
        catch (global::java.io.IOException ex)
        {
          global::java.io.IOException ioException = ex;
          global::oracle.jdbc.dbaccess.DBError.throwSqlException(ioException);
        }
        oracle.sql.Datum datum = null;
        if (cached != null)
        {
          if (cached is oracle.sql.Datum)
          {
            datum = (oracle.sql.Datum) cached;
          }
          else
          {
            // Any cell that is not a Datum is treated as the byte array that the fetch helpers
            // stored.
            byte[] binaryData = (byte[]) cached;
            // A zero-length byte array stands for SQL NULL. The cell is overwritten with null, so
            // the next read skips straight to returning null.
            if (binaryData.Length > 0)
            {
              int jdbcType = this.getInternalMetadata().getColumnType(column);
              int dispSize = this.getInternalMetadata().getColumnDisplaySize(column);
              // A positive statement max field size caps the display size passed to the Datum
              // factory. A column with display size 4000 and a max field size of 100 is built with
              // 100, while a max field size of 0 leaves 4000.
              int maxFieldSize = this.m_scrollStmt.getMaxFieldSize();
              if (maxFieldSize > 0 && maxFieldSize < dispSize)
                dispSize = maxFieldSize;
              string ocitype = null;
              // The column type name is looked up only for the listed object type codes and passed
              // along; other types get a null type name.
              if (jdbcType == 2006 || jdbcType == 2002 || (jdbcType == 2008 || jdbcType == 2007) || jdbcType == 2003)
                ocitype = this.getInternalMetadata().getColumnTypeName(column);
              int intJdbcType = oracle.sql.SQLUtil.get_internal_type(jdbcType);
              // The form code comes from the underlying statement and uses a 0-based position,
              // hence column - 1. This means the method expects column to match the underlying
              // statement's own 1-based numbering.
              int descType = this.m_rset.statement.getDBTypeForm(column - 1);
              // makeNDatum is used only when the form code is 2 and the internal type is one of
              // the five listed codes; every other combination goes through makeDatum.
              if (descType == 2 && (intJdbcType == 96 || intJdbcType == 1 || (intJdbcType == 8 || intJdbcType == 999) || intJdbcType == 112))
                datum = oracle.sql.SQLUtil.makeNDatum(this.m_conn, binaryData, intJdbcType, ocitype, (short) descType, dispSize);
              else
                datum = oracle.sql.SQLUtil.makeDatum(this.m_conn, binaryData, intJdbcType, ocitype, dispSize);
              try
              {
                // Stores the converted Datum over the raw bytes, which is the write-back that
                // makes this conversion a one-time cost per cell.
                this.m_cache.put(rownum, column, datum);
              }
              catch (global::java.io.IOException ex)
              {
                global::java.io.IOException ioException = ex;
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(ioException);
              }
            }
            else
            {
              try
              {
                this.m_cache.put(rownum, column, null);
              }
              catch (global::java.io.IOException ex)
              {
                global::java.io.IOException ioException = ex;
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(ioException);
              }
            }
          }
        }
        return datum;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {165, 22, 136, 131, 104, 135, 139})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.DATE getDATE(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          if (datum is oracle.sql.DATE)
            return (oracle.sql.DATE) datum;

          DBError.check_error(4, "getDATE");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
      public override int getFetchDirection()
      {
        // Always reports forward, whatever setFetchDirection stored; refreshRow therefore always
        // refreshes in the forward direction.
        return ScrollableResultSet.FETCH_FORWARD;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(1891)]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override int getFetchSize()
      {
        return this.m_rset.getFetchSize();
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {168, 22, 104, 113})]
      private global::java.sql.ResultSetMetaData getInternalMetadata()
      {
        // The underlying metadata is requested once and then reused by getColumnCount and the
        // Datum conversion.
        if (this.m_metadata == null)
          this.m_metadata = this.m_rset.getMetaData();
        return this.m_metadata;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {168, 45, 111})]
      private int getLastRow()
      {
        // Finding the last row forces every remaining row to be fetched and cached, so last,
        // afterLast and negative absolute positions cost a full read of the source the first time.
        if (!this.m_allRowsCached)
          this.cacheAllRows();
        return this.m_numRowsCached;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {162, 177, 136, 131, 137})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override long getLong(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        // A NULL column gives 0, so callers need wasNull to tell NULL apart from a real zero;
        // getShort builds on this value.
        return datum == null ? 0L : datum.longValue();
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {164, 24, 136, 131, 104, 143, 137})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override object getObject(int columnIndex, global::java.util.Map typemap)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          // Only STRUCT values use the supplied type map; every other Datum converts through its
          // own toJdbc.
          return datum is oracle.sql.STRUCT ? ((oracle.sql.STRUCT) datum).toJdbc(typemap) : datum.toJdbc();
        }
        else
          return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {162, 26, 135, 110, 135, 109, 102, 117, 109})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.Datum getOracleObject(int columnIndex)
      {
        // Reset before the checks, so that if either check raises an error wasNull raises one too
        // instead of reporting a stale value.
        this.m_wasNull = -1;
        // Reading needs a current row that exists; a cursor before the first row or after the last
        // raises an error. Checking may fetch rows up to the cursor.
        if (!this.isValidRow(this.m_currentRow))
        {
          DBError.throwSqlException(11);
        }
        // Bounds are checked against the user-facing column count before the identifier offset is
        // added.
        if (columnIndex < 1 || columnIndex > this.getColumnCount())
        {
          DBError.throwSqlException(3);
        }

        // The identifier offset maps the user column to the cached column. With one identifier
        // column, getString(2) reads cached column 3 of the current row.
        oracle.sql.Datum datum = this.getCachedDatumValueAt(this.m_currentRow, columnIndex + this.m_beginColumnIndex);
        // The NULL flag reflects the converted Datum, so both a zero-length raw value and a stored
        // null count as NULL.
        this.m_wasNull = datum == null ? 1 : 0;
        return datum;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {165, 138, 136, 131, 104, 135, 139})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.REF getREF(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          if (datum is oracle.sql.REF)
            return (oracle.sql.REF) datum;

          DBError.check_error(4, "getREF");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {168, 70, 173, 130, 104, 45, 162, 139, 162, 102, 44, 133, 228, 59, 100, 237, 70})]
      private int get_refetch_size(int rownum, int rowsToFetch, int direction)
      {
        // Walks from rownum in the fetch direction: a step of -1 only for FETCH_REVERSE, and +1
        // for forward and unknown.
        int increment = direction != ScrollableResultSet.FETCH_REVERSE ? 1 : -1;
        int i = 0;
        // The rowid list is created on first use and emptied on every later call, so it only ever
        // holds the rows gathered by the latest call.
        if (this.m_refetchRowids == null)
          this.m_refetchRowids = new global::java.util.Vector(10);
        else
          this.m_refetchRowids.removeAllElements();
        // Stops at the first row that does not exist. With 10 rows, rownum 8, 5 rows requested and
        // forward direction, it gathers rows 8, 9 and 10 and returns 3.
        while (i < rowsToFetch && this.isValidRow(rownum + i * increment))
        {
          // Cached column 1 is taken as the row's identifier. This is the column that sits ahead
          // of the user's columns when m_beginColumnIndex is 1.
          this.m_refetchRowids.addElement(this.getCachedDatumValueAt(rownum + i * increment, 1));
          ++i;
        }
        return i;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override bool isAfterLast()
      {
        // True only when something has been fetched, the cursor is past row 0, and no row exists
        // at the cursor. With 10 rows, positions 11 and above qualify; 0 and negative positions do
        // not.
        return !this.isEmptyResultSet() && this.m_currentRow > 0 && !this.isValidRow(this.m_currentRow);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {167, 111, 136, 130, 144, 194})]
      private bool isEmptyResultSet()
      {
        // Any cached row proves the result set is not empty, with no fetch. With nothing cached
        // and the source not yet drained, the last line fetches to find out.
        if (this.m_numRowsCached != 0)
          return false;
        if (this.m_numRowsCached == 0 && this.m_allRowsCached)
          return true;
        // True exactly when row 1 cannot be fetched.
        return !this.isValidRow(1);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {167, 144, 141, 130, 132, 194})]
      internal virtual bool isValidRow(int rownum)
      {
        // Cached rows answer at once. Rows beyond the count trigger cacheRowAt, and 0 or negative
        // numbers are never valid and never fetch.
        if (rownum > 0 && rownum <= this.m_numRowsCached)
          return true;
        return rownum > 0 && this.cacheRowAt(rownum);
      }

      public static bool needIdentifier(int i1, int i2)
      {
        // True for every pairing except forward-only read-only and scroll-insensitive read-only.
        // For example, forward-only updatable needs the identifier column even though needCache
        // returns false for it.
        return !(i1 == ScrollableResultSet.TYPE_FORWARD_ONLY && i2 == ScrollableResultSet.CONCUR_READ_ONLY || (i1 == ScrollableResultSet.TYPE_SCROLL_INSENSITIVE && i2 == ScrollableResultSet.CONCUR_READ_ONLY));
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {169, 40, 98, 108, 131, 103, 100, 98, 103, 8, 37, 232, 85, 132, 102, 49, 5, 232, 20})]
      private void prepare_refetch_binds(OraclePreparedStatement stmt, int rowsFetched)
      {
        int noOfArgs = 0;
        // The statement's original binds are copied first, so the refetch query keeps its
        // parameters in their original positions ahead of the ROWID placeholders.
        global::oracle.jdbc.dbaccess.DBDataSet dataSet = this.m_scrollStmt.getBinds();
        if (dataSet != null)
        {
          noOfArgs = dataSet.getNoOfArgs();
          for (int i1 = 0; i1 < noOfArgs; ++i1)
            stmt.setItem(i1, dataSet.getType(i1), dataSet.getBytesItem(i1, 0));
        }
        // The loop gives setItem indexes 0 through n - 1 and gives setROWID positions n + 1
        // onward. With two original binds, the first ROWID goes to position 3 and the next to
        // position 4.
        for (int i1 = 0; i1 < rowsFetched; ++i1)
          stmt.setROWID(noOfArgs + i1 + 1, (oracle.sql.ROWID) this.m_refetchRowids.elementAt(i1));
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {168, 115, 100, 167, 102, 145, 98, 98, 98, 99, 98, 99, 162, 133, 111, 174, 101, 100, 165, 109, 133, 110, 239, 55, 226, 80, 167, 172, 135, 132, 111, 101, 166, 163, 142, 111, 226, 70, 229, 15, 231, 117, 142, 100, 114, 236, 60, 226, 72, 100, 114, 172, 101, 44, 141, 140, 100, 232, 80, 49})]
      private OraclePreparedStatement prepare_refetch_statement(int rows)
      {
        // A refetch of fewer than one row is refused with an error before any SQL is built.
        if (rows < 1)
        {
          DBError.throwSqlException(68);
        }

        global::java.lang.StringBuffer plsqlRefetchQryBuffer = new global::java.lang.StringBuffer();
        // The search runs over an upper-cased copy, so the ORDER, BY and WHERE matches ignore
        // case. The prefix taken from originalSql is upper-case as well.
        string sql = global::java.lang.String.instancehelper_toUpperCase(this.m_scrollStmt.getRevisedSql());
        string originalSql = sql;
        int orderByIndex = 0;
        int spIndex = 0;
        int preIndex = 0;
        // Looks for an ORDER keyword that is followed by whitespace and then BY. When one is
        // found, the SQL is split there so that the ROWID filter can be placed ahead of the
        // ordering clause.
        while (orderByIndex != -1)
        {
          int firstQuote = global::java.lang.String.instancehelper_indexOf(sql, "'", preIndex);
          orderByIndex = global::java.lang.String.instancehelper_indexOf(sql, "ORDER", preIndex);
          // A quote that comes before the ORDER match sends the scan past quoted text using
          // trimQuote, and ORDER is searched again from that point. When trimQuote lands at or
          // before the match, the match is kept.
          while (firstQuote != -1 && orderByIndex != -1 && firstQuote < orderByIndex)
          {
            preIndex = this.trimQuote(sql, firstQuote + 1);
            if (preIndex <= orderByIndex)
              break;
            orderByIndex = global::java.lang.String.instancehelper_indexOf(sql, "ORDER", preIndex);
            firstQuote = global::java.lang.String.instancehelper_indexOf(sql, "'", preIndex);
          }
          if (orderByIndex > 0)
          {
            // ORDER must be followed by at least one space, tab or newline. Otherwise the scan
            // resumes one character later, so a word that only starts with ORDER is skipped.
            int nonWhiteSpaceIndex = this.trimWhiteSpace(sql, orderByIndex + 5);
            if (nonWhiteSpaceIndex > orderByIndex + 5)
            {
              preIndex = nonWhiteSpaceIndex;
              // BY must start exactly at the first non-blank character after ORDER. In "SELECT A
              // FROM T ORDER  BY A", ORDER sits at 16 and BY at 23, so the match succeeds.
              if (global::java.lang.String.instancehelper_lastIndexOf(sql, "BY", preIndex) > 0 && global::java.lang.String.instancehelper_lastIndexOf(sql, "BY", preIndex) == preIndex)
              {
                spIndex = 1;
                // sql now holds the ordering clause from ORDER to the end, and the buffer gets
                // everything before it.
                sql = global::java.lang.String.instancehelper_substring(sql, orderByIndex, global::java.lang.String.instancehelper_length(sql));
                // spIndex marks that a split was made; the ordering tail is appended after the
                // filter at the end.
                plsqlRefetchQryBuffer.append(global::java.lang.String.instancehelper_substring(originalSql, 0, orderByIndex));
                break;
              }
            }
            else
            {
              preIndex = orderByIndex + 1;
              continue;
            }
          }
        }
        // An occurrence of WHERE anywhere in the upper-cased text chooses the AND form; otherwise
        // a WHERE clause is opened.
        if (global::java.lang.String.instancehelper_indexOf(originalSql, "WHERE") == -1)
        {
          // Without an ORDER BY split, the whole statement is copied in its original case and the
          // filter is appended to its end.
          if (spIndex == 0)
            plsqlRefetchQryBuffer.append(this.m_scrollStmt.getRevisedSql());
          plsqlRefetchQryBuffer.append(" WHERE ( ROWID = ?");
        }
        else
        {
          if (spIndex == 0)
            plsqlRefetchQryBuffer.append(this.m_scrollStmt.getRevisedSql());
          plsqlRefetchQryBuffer.append(" AND ( rowid = ?");
        }
        // One placeholder per row. With rows = 3 and no WHERE, the filter reads " WHERE ( ROWID =
        // ? OR rowid = ? OR rowid = ? ) ".
        for (int i = 0; i < rows - 1; ++i)
          plsqlRefetchQryBuffer.append(" OR rowid = ?");
        plsqlRefetchQryBuffer.append(" ) ");
        // The ordering tail goes back after the closing parenthesis. "SELECT A FROM T ORDER BY A"
        // with one row becomes "SELECT A FROM T  WHERE ( ROWID = ? ) ORDER BY A".
        if (spIndex != 0)
          plsqlRefetchQryBuffer.append(sql);
        // The statement is prepared on the same connection and returned; this method neither binds
        // nor stores it.
        return (OraclePreparedStatement) this.m_conn.prepareStatement(plsqlRefetchQryBuffer.toString());
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {170, 15, 95, 1, 194, 231, 43})]
      private void putCachedValueAt(int rownum, int column, object value)
      {
        try
        {
          // Every cache write goes through here or through the direct put calls in
          // getCachedDatumValueAt, and an IOException from the cache comes back as a SQLException.
          this.m_cache.put(rownum, column, value);
        }
        catch (global::java.io.IOException ex)
        {
          global::java.io.IOException ioException = ex;
          global::oracle.jdbc.dbaccess.DBError.throwSqlException(ioException);
        }
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {170, 37, 94, 194, 231, 45})]
      private void removeCachedRowAt(int rownum)
      {
        try
        {
          // Removing a row is left to the cache itself; removeRowInCache keeps the count and the
          // cursor in step with the removal.
          this.m_cache.remove(rownum);
        }
        catch (global::java.io.IOException ex)
        {
          global::java.io.IOException ioException = ex;
          global::oracle.jdbc.dbaccess.DBError.throwSqlException(ioException);
        }
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {169, 96, 142, 133, 136, 98, 98, 162, 127, 0, 34, 162, 228, 58, 99, 232, 71, 131, 133, 21, 240, 48, 235, 42})]
      private void save_refetch_results(
        OracleResultSet rs,
        int startRow,
        int fetchSize,
        int fetchDirection)
      {
        // The step matches get_refetch_size, so the search window below covers the same rows whose
        // ROWIDs were bound.
        int increment = fetchDirection != ScrollableResultSet.FETCH_REVERSE ? 1 : -1;
        while (rs.next())
        {
          // Column 1 of the refetch result is read as the ROWID, so the refetch query's first
          // select column must be the row identifier.
          oracle.sql.ROWID rid = rs.getROWID(1);
          int fetched = 0;
          int rownum = startRow;
          // The search runs over the refreshed rows in the fetch direction, so a reverse refresh
          // from row 10 of 5 rows looks at rows 10 down to 6.
          while (fetched == 0 && rownum != startRow + fetchSize * increment)
          {
            // ROWIDs are compared by their string forms. The cached column 1 of each row in the
            // window must hold a ROWID, or the cast fails.
            if (((oracle.sql.ROWID) this.getCachedDatumValueAt(rownum, 1)).stringValue().Equals((object) rid.stringValue()))
              fetched = 1;
            else
              rownum += increment;
          }
          // A refetched row whose ROWID matches no cached row in the window is skipped.
          if (fetched != 0)
          {
            // Every user column of the matched row is overwritten with a Datum taken straight from
            // the refetch result. The numbers line up one to one, so column k of the refetch
            // result goes to cached column k.
            for (int k = 0; k < this.getColumnCount(); ++k)
              this.putCachedValueAt(rownum, k + 1, rs.getOracleObject(k + 1));
          }
        }
      }

      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {168, 234, 98, 98, 162, 139, 100, 226, 58, 241, 74})]
      private int trimQuote(string sql, int index)
      {
        // Starts just after an opening quote and steps past every later quote in the string. The
        // returned index is one past the last quote found, or index itself when no quote follows
        // it.
        int preIndex = index;
        int quoteIndex;
        while ((quoteIndex = global::java.lang.String.instancehelper_indexOf(sql, "'", preIndex)) != -1)
        {
          if (sql[quoteIndex] == '\'')
            preIndex = quoteIndex + 1;
        }
        return preIndex;
      }

      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {169, 4, 98, 135, 130, 104, 111, 130, 226, 58, 232, 72})]
      private int trimWhiteSpace(string sql, int index)
      {
        // Returns the first position at or after index that is not a space, tab or newline (codes
        // 32, 9, 10), or the string length if only such characters remain. For "ORDER  BY" with
        // index 5, it returns 7.
        int preIndex = index;
        for (int sqlLen = sql.Length; preIndex < sqlLen; ++preIndex)
        {
          int currentChar = sql[preIndex];
          if (currentChar != 32 && currentChar != 9 && currentChar != 10)
            return preIndex;
        }
        return preIndex;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {161, 181, 99, 98, 37, 133, 136, 130, 132, 7, 194, 132, 144})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override bool absolute(int row)
      {
        // Row 0 is rejected with an error, and an empty result set returns false without moving
        // the cursor.
        if (row == 0)
          DBError.throwSqlException(68, "absolute (0)");
        if (this.isEmptyResultSet())
          return false;
        if (row > 0)
        {
          // A positive row is taken as is and checked by fetching. With 10 rows, absolute(12)
          // leaves the cursor at 12 and returns false, which isAfterLast then reports.
          this.m_currentRow = row;
        }
        else
        {
          if (row < 0)
            this.m_currentRow = this.getLastRow() + 1 + row;
        }
        return this.isValidRow(this.m_currentRow);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {161, 90, 246, 49})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override void afterLast()
      {
        // On an empty result set the cursor stays where it is. Otherwise it moves one past the
        // last row, which needs every row fetched.
        if (this.isEmptyResultSet())
          return;
        this.m_currentRow = this.getLastRow() + 1;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {161, 72, 239, 49})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override void beforeFirst()
      {
        if (this.isEmptyResultSet())
          return;
        this.m_currentRow = 0;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {77, 115, 115, 115, 147, 103, 103, 103, 103, 103, 103, 200, 107, 255, 2, 59, 226, 72, 103, 231, 28})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override void close()
      {
        // Releases in order: the underlying result set, the refetch statement, a notice to the
        // owning statement, and the rowid list. Each step is guarded against null, so a second
        // call skips the ones already released.
        if (this.m_rset != null)
          this.m_rset.close();
        if (this.m_refetchStmt != null)
          this.m_refetchStmt.close();
        if (this.m_scrollStmt != null)
          this.m_scrollStmt.notify_close_rset();
        if (this.m_refetchRowids != null)
          this.m_refetchRowids.removeAllElements();
        this.m_rset = null;
        this.m_scrollStmt = null;
        this.m_refetchStmt = null;
        this.m_refetchRowids = null;
        this.m_metadata = null;
        this.m_conn = null;
        try
        {
          if (this.m_cache != null)
          {
            // The cache is cleared and then closed. A cache handed over by the statement is closed
            // here too, and any IOException is rethrown as a SQLException.
            this.m_cache.clear();
            this.m_cache.close();
          }
        }
        catch (global::java.io.IOException ex)
        {
          global::java.io.IOException ioException = ex;
          global::oracle.jdbc.dbaccess.DBError.throwSqlException(ioException);
        }

        this.m_cache = null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(1797)]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override int findColumn(string str)
      {
        // Converts the underlying 1-based index to the user index by removing the identifier
        // offset, so a column at underlying position 3 with one identifier column is returned as
        // 2.
        return this.m_rset.findColumn(str) - this.m_beginColumnIndex;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {161, 108, 136, 194, 103})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override bool first()
      {
        if (this.isEmptyResultSet())
          return false;
        // Moves to row 1 and confirms it exists; the result set is known not to be empty, so this
        // returns true unless row 1 has been removed from the cache.
        this.m_currentRow = 1;
        return this.isValidRow(this.m_currentRow);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(1251)]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.sql.Array getArray(int columnIndex)
      {
        return this.getARRAY(columnIndex);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {163, 124, 104, 131, 137})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.io.InputStream getAsciiStream(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        return datum == null ? null : datum.asciiStreamValue();
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(1707)]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.BFILE getBfile(int columnIndex)
      {
        return this.getBFILE(columnIndex);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(1141)]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
      public override global::java.math.BigDecimal getBigDecimal(int columnIndex)
      {
        // Not marked Synchronized itself; it relies on the two-argument overload, which takes the
        // lock and ignores the scale.
        return this.getBigDecimal(columnIndex, 0);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {163, 188, 136, 131, 137})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.io.InputStream getBinaryStream(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        return datum == null ? null : datum.binaryStreamValue();
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(1211)]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.sql.Blob getBlob(int columnIndex)
      {
        return this.getBLOB(columnIndex);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {162, 78, 136, 131, 169})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override bool getBoolean(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        // A NULL column reads as false; otherwise the Datum's own boolean conversion decides.
        return datum != null && datum.booleanValue();
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {162, 104, 136, 99, 138})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override byte getByte(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        return datum != null ? datum.byteValue() : (byte) 0;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {163, 21, 136, 131, 104, 142, 139})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override byte[] getBytes(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          // Only RAW values give bytes; any other Datum class is reported through check_error.
          if (datum is oracle.sql.RAW)
            return ((oracle.sql.RAW) datum).shareBytes();

          DBError.check_error(4, "getBytes");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {165, 167, 136, 131, 104, 135, 139})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.CHAR getCHAR(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          if (datum is oracle.sql.CHAR)
            return (oracle.sql.CHAR) datum;

          DBError.check_error(4, "getCHAR");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {169, 140, 222, 103})]
      private object getCachedValueAt(int rownum, int column)
      {
        try
        {
          // Returns the cell exactly as stored (raw bytes, a Datum or null), without the
          // conversion that getCachedDatumValueAt performs.
          return this.m_cache.get(rownum, column);
        }
        catch (global::java.io.IOException ex)
        {
          global::java.io.IOException ioException = ex;
          global::oracle.jdbc.dbaccess.DBError.throwSqlException(ioException);
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {163, 234, 136, 131, 137})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.io.Reader getCharacterStream(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        return datum == null ? null : datum.characterStreamValue();
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(1231)]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.sql.Clob getClob(int columnIndex)
      {
        return this.getCLOB(columnIndex);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      public override int getConcurrency()
      {
        return this.m_update;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {164, 199, 107})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.sql.ResultSet getCursor(int columnIndex)
      {
        // Cursor columns are not supported here: the error is always reported and null is
        // returned.
        DBError.check_error(4, "getCursor");
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {166, 78, 136})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.CustomDatum getCustomDatum(
        int columnIndex,
        oracle.sql.CustomDatumFactory factory)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        // The Datum goes to the factory even when it is null, so the factory decides how a NULL
        // column is represented.
        return factory.create(datum, 0);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {163, 49, 136, 131, 137})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.sql.Date getDate(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        return datum == null ? null : datum.dateValue();
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {164, 134, 104})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.sql.Date getDate(int columnIndex, global::java.util.Calendar cal)
      {
        oracle.sql.DATE date = this.getDATE(columnIndex);
        return date == null ? null : date.dateValue(cal);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {162, 227, 136, 131, 137})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override double getDouble(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        // A NULL column gives 0.0; check wasNull to tell it apart from a stored zero.
        return datum != null ? datum.doubleValue() : (double) 0.0f;
      }

      public override int getFirstUserColumnIndex()
      {
        // Reports the identifier offset (0 or 1) so other code can translate between user and
        // cached column numbers.
        return this.m_beginColumnIndex;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {162, 202, 136, 131, 137})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override float getFloat(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        return datum != null ? datum.floatValue() : (float) 0.0f;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {162, 152, 136, 131, 137})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override int getInt(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        return datum != null ? datum.intValue() : 0;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {166, 126, 102, 107, 6})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.sql.ResultSetMetaData getMetaData()
      {
        // A new metadata object is built on every call with the identifier offset, so it numbers
        // columns the same way the getters do.
        return new OracleResultSetMetaData(this.m_conn, (global::oracle.jdbc.@internal.OracleStatement) this.m_scrollStmt, this.m_beginColumnIndex);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {164, 249, 136, 131, 104, 135, 139})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.NUMBER getNUMBER(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          if (datum is oracle.sql.NUMBER)
            return (oracle.sql.NUMBER) datum;

          DBError.check_error(4, "getNUMBER");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {165, 109, 136, 131, 104, 135, 139})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.OPAQUE getOPAQUE(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          if (datum is oracle.sql.OPAQUE)
            return (oracle.sql.OPAQUE) datum;

          DBError.check_error(4, "getOPAQUE");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {166, 101, 136})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.ORAData getORAData(
        int columnIndex,
        oracle.sql.ORADataFactory factory)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        return factory.create(datum, 0);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(1096)]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override object getObject(int columnIndex)
      {
        // Uses the connection's current type map, so STRUCT columns convert with the mapping in
        // force at the time of the call.
        return this.getObject(columnIndex, this.m_conn.getTypeMap());
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {165, 196, 136, 131, 104, 135, 139})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.RAW getRAW(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          if (datum is oracle.sql.RAW)
            return (oracle.sql.RAW) datum;

          DBError.check_error(4, "getRAW");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {164, 220, 136, 131, 104, 135, 139})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.ROWID getROWID(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          if (datum is oracle.sql.ROWID)
            return (oracle.sql.ROWID) datum;

          DBError.check_error(4, "getROWID");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(1191)]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.sql.Ref getRef(int columnIndex)
      {
        return this.getREF(columnIndex);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
      internal virtual global::java.sql.ResultSet getResultSet()
      {
        return this.m_rset;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {161, 160, 110, 135})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override int getRow()
      {
        // Returns the cursor only when a row exists there; positions before the first row, after
        // the last, or in an empty result set give 0.
        return this.isValidRow(this.m_currentRow) ? this.m_currentRow : 0;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {165, 80, 136, 131, 104, 135, 139})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override oracle.sql.STRUCT getSTRUCT(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          if (datum is oracle.sql.STRUCT)
            return (oracle.sql.STRUCT) datum;

          DBError.check_error(4, "getSTRUCT");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {162, 128, 136, 114, 140})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override short getShort(int columnIndex)
      {
        // The value is read through getLong, so NULL becomes 0. Values outside -32768 to 32767,
        // for example 40000, are reported through check_error before the narrowing cast.
        long val = this.getLong(columnIndex);
        if (val > 32767L || val < -32768L)
        {
          DBError.check_error(26, "getShort");
        }
        return (short) val;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(188)]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
      public override global::java.sql.Statement getStatement()
      {
        // Returns the owning statement, which close sets to null.
        return (global::java.sql.Statement) this.m_scrollStmt;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {162, 54, 136, 99, 137})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override string getString(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        return datum == null ? null : datum.stringValue();
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {163, 74, 136, 131, 137})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.sql.Time getTime(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        return datum == null ? null : datum.timeValue();
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {164, 156, 104})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.sql.Time getTime(int columnIndex, global::java.util.Calendar cal)
      {
        oracle.sql.DATE date = this.getDATE(columnIndex);
        return date == null ? null : date.timeValue(cal);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {163, 99, 136, 131, 137})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.sql.Timestamp getTimestamp(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        return datum == null ? null : datum.timestampValue();
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {164, 178, 104})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.sql.Timestamp getTimestamp(
        int columnIndex,
        global::java.util.Calendar cal)
      {
        oracle.sql.DATE date = this.getDATE(columnIndex);
        return date == null ? null : date.timestampValue(cal);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      public override int getType()
      {
        return this.m_type;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {163, 148, 136, 131, 108, 135, 136, 103, 33, 168, 136, 103, 33, 200, 97, 37, 165})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override global::java.io.InputStream getUnicodeStream(int columnIndex)
      {
        oracle.sql.Datum datum = this.getOracleObject(columnIndex);
        if (datum != null)
        {
          global::oracle.jdbc.dbaccess.DBConversion conversion = this.m_conn.conversion;
          // The Datum's bytes are handed to the connection's conversion routine, and the mode
          // argument depends on whether the value is RAW or CHAR.
          byte[] bytes = datum.shareBytes();
          if (datum is oracle.sql.RAW)
            return conversion.ConvertStream(new global::java.io.ByteArrayInputStream(bytes), 3);
          if (datum is oracle.sql.CHAR)
            return conversion.ConvertStream(new global::java.io.ByteArrayInputStream(bytes), 1);

          // Any Datum class other than RAW or CHAR is reported through check_error.
          DBError.check_error(4, "getUnicodeStream");
        }
        return null;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(366)]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override bool isBeforeFirst()
      {
        // True for a cursor at 0 or below, as long as the result set has at least one row.
        return !this.isEmptyResultSet() && this.m_currentRow < 1;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
      public override bool isFirst()
      {
        // Compares the counter only and fetches nothing.
        return this.m_currentRow == 1;
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {161, 52, 104, 110, 48, 36})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override bool isLast()
      {
        // Tests the row after the cursor, which may fetch one more row. With 10 rows and the
        // cursor on 10, row 11 cannot be fetched, so this returns true.
        return !this.isEmptyResultSet() && this.isValidRow(this.m_currentRow) && !this.isValidRow(this.m_currentRow + 1);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {161, 134, 136, 194, 108})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override bool last()
      {
        if (this.isEmptyResultSet())
          return false;
        // Fetches every remaining row, then places the cursor on the final one.
        this.m_currentRow = this.getLastRow();
        return this.isValidRow(this.m_currentRow);
      }

      public static bool needCache(int i1, int i2)
      {
        // Same test as supportRefreshRow: false for forward-only types and for scroll-insensitive
        // read-only, and true otherwise.
        return !(i1 == ScrollableResultSet.TYPE_FORWARD_ONLY || (i1 == ScrollableResultSet.TYPE_SCROLL_INSENSITIVE && i2 == ScrollableResultSet.CONCUR_READ_ONLY));
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 219, 136, 194, 137, 7, 226, 70, 142})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override bool next()
      {
        if (this.isEmptyResultSet())
          return false;
        // From before the first row (0 or negative) the cursor jumps straight to row 1; otherwise
        // it advances one and fetches the new row if it is not cached yet.
        if (this.m_currentRow < 1)
          this.m_currentRow = 1;
        else
          ++this.m_currentRow;
        return this.isValidRow(this.m_currentRow);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {161, 246, 136, 130, 136, 12, 226, 70, 142})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override bool previous()
      {
        if (this.isEmptyResultSet())
          return false;
        // From after the last row the cursor lands on the last row; from anywhere else it steps
        // back one. Stepping back from row 1 gives 0 and returns false.
        if (this.isAfterLast())
          this.m_currentRow = this.getLastRow();
        else
          --this.m_currentRow;
        return this.isValidRow(this.m_currentRow);
      }

      /// <summary>
      /// Overload taking an untyped statement, which casts it and delegates. A value that is not a
      /// ScrollRsetStatement fails the cast with InvalidCastException before any field is set.
      /// </summary>
      [global::IKVM.Attributes.HideFromJavaAttribute]
      [global::IKVM.Attributes.NameSigAttribute("<init>", "(Loracle.jdbc.driver.ScrollRsetStatement;Loracle.jdbc.driver.OracleResultSetImpl;II)V")]
      public ScrollableResultSet(object srs, OracleResultSetImpl orsi, int i1, int i2)
        : this((ScrollRsetStatement) srs, orsi, i1, i2)
      {
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {167, 46, 115, 140, 142, 103, 95, 7, 194, 129, 99, 37, 229, 58, 226, 75, 236, 29})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
      public override void refreshRow()
      {
        // Refreshing needs the identifier column, so the type and concurrency pairs that have none
        // are reported through check_error first.
        if (!ScrollableResultSet.needIdentifier(this.m_type, this.m_update))
          DBError.check_error(23, "refreshRow");
        // Only a cursor on an existing row can be refreshed; otherwise an error names refreshRow.
        if (this.isValidRow(this.m_currentRow))
        {
          int fetchDirection = this.getFetchDirection();
          try
          {
            // Refreshes a window of rows starting at the cursor, sized by the underlying fetch
            // size and walked in the fixed forward direction.
            this.refreshRowsInCache(this.m_currentRow, this.getFetchSize(), fetchDirection);
          }
          catch (global::java.sql.SQLException ex)
          {
            global::java.sql.SQLException cause = ex;
            // Any SQLException from the refresh is wrapped in a new error with the message about
            // refreshRow syntax, and the original exception is kept as its cause.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(cause, 90, "Unsupported syntax for refreshRow()");
          }
        }
        else
          DBError.throwSqlException(82, "refreshRow");
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {161, 214, 136, 130, 142, 110, 207, 98, 37, 133})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override bool relative(int rows)
      {
        if (this.isEmptyResultSet())
          return false;
        // A relative move needs a current row, so calling it before the first row or after the
        // last raises an error on a non-empty result set.
        if (!this.isValidRow(this.m_currentRow))
          DBError.throwSqlException(82, "relative");
        // Adds the offset and checks the target. From row 3, relative(4) fetches up to row 7,
        // while relative(-5) gives -2 and returns false.
        this.m_currentRow += rows;
        return this.isValidRow(this.m_currentRow);
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {166, 169, 136, 7, 194, 104, 136, 135, 97, 102, 34, 37, 229, 59, 226, 75, 98, 37, 231, 34})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override void setFetchDirection(int fDirection)
      {
        // Forward is stored without comment; reverse and unknown are stored with a warning added;
        // any other value raises an error.
        if (fDirection == ScrollableResultSet.FETCH_FORWARD)
        {
          this.m_usrFetchDirection = fDirection;
        }
        else
        {
          if (fDirection == ScrollableResultSet.FETCH_REVERSE || fDirection == ScrollableResultSet.FETCH_UNKNOWN)
          {
            this.m_usrFetchDirection = fDirection;
            // The warning is chained onto the existing warning chain instead of replacing it.
            this.m_warning = DBError.addSqlWarning(this.m_warning, 87);
          }
          else
            DBError.throwSqlException(68, "setFetchDirection");
        }
      }

      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {166, 223, 238, 49})]
      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      public override void setFetchSize(int fsize)
      {
        // The fetch size lives on the underlying result set; getFetchSize reads it back from
        // there, and refreshRow uses it as the refresh window.
        this.m_rset.setFetchSize(fsize);
      }

      public static bool supportRefreshRow(int i1, int i2)
      {
        // Same test as needCache, so refresh support and caching need go together for every type
        // and concurrency pairing.
        return !(i1 == ScrollableResultSet.TYPE_FORWARD_ONLY || (i1 == ScrollableResultSet.TYPE_SCROLL_INSENSITIVE && i2 == ScrollableResultSet.CONCUR_READ_ONLY));
      }

      [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {115, 105, 135})]
      [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.sql.SQLException"})]
      public override bool wasNull()
      {
        // Raises an error when no getter has yet read a value, or when the last getter failed
        // before reading.
        if (this.m_wasNull == -1)
          DBError.throwSqlException(24);
        return this.m_wasNull == 1;
      }

		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override global::System.Object unwrap(global::java.lang.Class arg_0)
		{
			// This member and the other HideFromJava members that follow all throw
			// AbstractMethodError, naming the member in the message, whatever arguments they get.
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.unwrap(Ljava.lang.Class;)Ljava.lang.Object;");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override bool isWrapperFor(global::java.lang.Class arg_0)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.isWrapperFor(Ljava.lang.Class;)Z");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override global::java.sql.RowId getRowId(int arg_0)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getRowId(I)Ljava.sql.RowId;");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override global::java.sql.RowId getRowId(string arg_0)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getRowId(Ljava.lang.String;)Ljava.sql.RowId;");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateRowId(int arg_0, global::java.sql.RowId arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateRowId(ILjava.sql.RowId;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateRowId(string arg_0, global::java.sql.RowId arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateRowId(Ljava.lang.String;Ljava.sql.RowId;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override int getHoldability()
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getHoldability()I");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override bool isClosed()
		{
			// Closed state cannot be queried through this class: the call always throws, even
			// after close has run.
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.isClosed()Z");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateNString(int arg_0, string arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNString(ILjava.lang.String;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateNString(string arg_0, string arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNString(Ljava.lang.String;Ljava.lang.String;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateNClob(int arg_0, global::java.sql.NClob arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(ILjava.sql.NClob;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateNClob(string arg_0, global::java.sql.NClob arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(Ljava.lang.String;Ljava.sql.NClob;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override global::java.sql.NClob getNClob(int arg_0)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNClob(I)Ljava.sql.NClob;");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override global::java.sql.NClob getNClob(string arg_0)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNClob(Ljava.lang.String;)Ljava.sql.NClob;");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override global::java.sql.SQLXML getSQLXML(int arg_0)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getSQLXML(I)Ljava.sql.SQLXML;");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override global::java.sql.SQLXML getSQLXML(string arg_0)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getSQLXML(Ljava.lang.String;)Ljava.sql.SQLXML;");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateSQLXML(int arg_0, global::java.sql.SQLXML arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateSQLXML(ILjava.sql.SQLXML;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateSQLXML(string arg_0, global::java.sql.SQLXML arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateSQLXML(Ljava.lang.String;Ljava.sql.SQLXML;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override string getNString(int arg_0)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNString(I)Ljava.lang.String;");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override string getNString(string arg_0)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNString(Ljava.lang.String;)Ljava.lang.String;");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override global::java.io.Reader getNCharacterStream(int arg_0)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNCharacterStream(I)Ljava.io.Reader;");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override global::java.io.Reader getNCharacterStream(string arg_0)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getNCharacterStream(Ljava.lang.String;)Ljava.io.Reader;");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateNCharacterStream(int arg_0, global::java.io.Reader arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNCharacterStream(ILjava.io.Reader;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateNCharacterStream(string arg_0, global::java.io.Reader arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNCharacterStream(Ljava.lang.String;Ljava.io.Reader;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateAsciiStream(int arg_0, global::java.io.InputStream arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateAsciiStream(ILjava.io.InputStream;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateBinaryStream(int arg_0, global::java.io.InputStream arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBinaryStream(ILjava.io.InputStream;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateCharacterStream(int arg_0, global::java.io.Reader arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateCharacterStream(ILjava.io.Reader;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateAsciiStream(string arg_0, global::java.io.InputStream arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateAsciiStream(Ljava.lang.String;Ljava.io.InputStream;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateBinaryStream(string arg_0, global::java.io.InputStream arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBinaryStream(Ljava.lang.String;Ljava.io.InputStream;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateCharacterStream(string arg_0, global::java.io.Reader arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateCharacterStream(Ljava.lang.String;Ljava.io.Reader;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateBlob(int arg_0, global::java.io.InputStream arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBlob(ILjava.io.InputStream;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateBlob(string arg_0, global::java.io.InputStream arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBlob(Ljava.lang.String;Ljava.io.InputStream;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateClob(int arg_0, global::java.io.Reader arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateClob(ILjava.io.Reader;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateClob(string arg_0, global::java.io.Reader arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateClob(Ljava.lang.String;Ljava.io.Reader;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateNClob(int arg_0, global::java.io.Reader arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(ILjava.io.Reader;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateNClob(string arg_0, global::java.io.Reader arg_1, long arg_2)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(Ljava.lang.String;Ljava.io.Reader;J)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateNCharacterStream(int arg_0, global::java.io.Reader arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNCharacterStream(ILjava.io.Reader;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateNCharacterStream(string arg_0, global::java.io.Reader arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNCharacterStream(Ljava.lang.String;Ljava.io.Reader;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateAsciiStream(int arg_0, global::java.io.InputStream arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateAsciiStream(ILjava.io.InputStream;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateBinaryStream(int arg_0, global::java.io.InputStream arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBinaryStream(ILjava.io.InputStream;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateCharacterStream(int arg_0, global::java.io.Reader arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateCharacterStream(ILjava.io.Reader;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateAsciiStream(string arg_0, global::java.io.InputStream arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateAsciiStream(Ljava.lang.String;Ljava.io.InputStream;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateBinaryStream(string arg_0, global::java.io.InputStream arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBinaryStream(Ljava.lang.String;Ljava.io.InputStream;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateCharacterStream(string arg_0, global::java.io.Reader arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateCharacterStream(Ljava.lang.String;Ljava.io.Reader;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateBlob(int arg_0, global::java.io.InputStream arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBlob(ILjava.io.InputStream;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateBlob(string arg_0, global::java.io.InputStream arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateBlob(Ljava.lang.String;Ljava.io.InputStream;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateClob(int arg_0, global::java.io.Reader arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateClob(ILjava.io.Reader;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateClob(string arg_0, global::java.io.Reader arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateClob(Ljava.lang.String;Ljava.io.Reader;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateNClob(int arg_0, global::java.io.Reader arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(ILjava.io.Reader;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override void updateNClob(string arg_0, global::java.io.Reader arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.updateNClob(Ljava.lang.String;Ljava.io.Reader;)V");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override global::System.Object getObject(int arg_0, global::java.lang.Class arg_1)
		{
			// The class-typed getObject overloads throw as well; only the type-map and plain
			// overloads above return values.
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getObject(ILjava.lang.Class;)Ljava.lang.Object;");
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute()]
		public override global::System.Object getObject(string arg_0, global::java.lang.Class arg_1)
		{
			throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleResultSet.getObject(Ljava.lang.String;Ljava.lang.Class;)Ljava.lang.Object;");
		}
    }
}
