/*
 * Reads one column value from the database in chunks into the inherited buffer, refilling it
 * through the connection's db_access whenever pos reaches count. Streams for a statement are
 * linked through previous_stream, so closing or resetting one first closes or resets every earlier
 * stream in the chain. A stream is created closed and only yields data after resetLong opens it.
 * When the database reports end of data, the stream closes itself and tells the statement to fetch
 * the following columns, which is why close drains any unread bytes instead of just marking the
 * stream closed.
 */
namespace oracle.jdbc.driver
{
    public class OracleInputStream : oracle.jdbc.driver.OracleBufferedStream
    {
        internal bool streamFlag;
        
        internal oracle.jdbc.driver.OracleStatement statement;
        
        /// <summary>
        /// One-based; isNull subtracts 1 before indexing defines or binds.
        /// </summary>
        internal int columnIndex;
        
        /// <summary>
        /// Earlier stream of the same statement, or null at the head of the chain.
        /// </summary>
        internal oracle.jdbc.driver.OracleInputStream previous_stream;
        
        public virtual bool isClosed()
        {
            return this.closed;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                17, 104, 130, 145, 219, 108, 6, 37, 225, 77, 103, 103, 169, 110, 112, 103, 107, 182, 
                225, 78, 230, 23, 226, 108})]
        public override bool needBytes()
        {
            if (this.closed)
            {
                return false;
            }
            // The buffer is exhausted, so the next chunk must be fetched.
            if (this.pos >= this.count)
            {
                try
                {
                    // Reads up to chunkSize bytes of this column into buf; the result becomes the
                    // new count.
                    int nread = this.statement.connection.db_access.read(this.statement.dbstmt, this.buf, this.chunkSize, this.columnIndex);
                    this.pos = 0;
                    this.count = nread;
                    // A count of -1 marks the end of the column's data.
                    if (this.count == -1)
                    {
                        // Only the stream recorded as the statement's current stream releases the
                        // connection's line.
                        if (this.statement.streams == this)
                        {
                            this.statement.connection.releaseLine();
                        }
                        this.closed = true;
                        // Lets the statement continue with the columns after this one.
                        this.statement.fetchNextColumns();
                        return false;
                    }
                }
                catch (java.sql.SQLException e)
                {
                    // SQL failures are handed to DBError.SQLToIOException, matching the
                    // IOException this method declares.
                    oracle.jdbc.dbaccess.DBError.SQLToIOException(e);
                }
            }
            return true;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 168, 248, 76, 103, 103, 103, 231, 46})]
        public OracleInputStream(oracle.jdbc.driver.OracleStatement os, int i, oracle.jdbc.driver.OracleInputStream ois)
            : base(os.connection.db_access.getDefaultStreamChunkSize())
        {
            // Starts closed so needBytes returns false until resetLong opens the stream.
            this.closed = true;
            this.previous_stream = ois;
            this.statement = os;
            this.columnIndex = i;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                100, 136, 136, 139, 232, 75, 162, 236, 61, 232, 70, 231, 38})]
        public override void close()
        {
            if (!this.closed)
            {
                if (this.previous_stream != null)
                {
                    // Earlier streams are drained first, keeping the column data read in order.
                    this.previous_stream.close();
                }
                // A null column has no data to drain.
                if (!this.isNull())
                {
                    while (this.needBytes())
                    {
                        // Discards the chunk by marking it consumed, forcing the next needBytes to
                        // read another; the loop ends when the read returns -1.
                        this.pos = this.count;
                    }
                }
                this.closed = true;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                160, 66, 136, 139, 114, 231, 57})]
        public virtual void resetLong()
        {
            if (this.previous_stream != null)
            {
                // Resets the chain from its head so every earlier stream is reopened too.
                this.previous_stream.resetLong();
            }
            // An empty buffer makes the first needBytes call fetch data.
            this.count = (this.pos = 0);
            this.closed = false;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                74, 98, 173, 115, 26, 194, 255, 17, 58, 226, 72, 129, 166})]
        public override bool isNull()
        {
            bool result = false;
            try
            {
                // Defined columns take precedence; out binds are used when no defines exist.
                if (this.statement.defines != null && this.statement.defines.getNoOfArgs() > 0)
                {
                    result = this.statement.defines.isNull(this.columnIndex - 1, 0);
                }
                else
                {
                    result = this.statement.binds_out.isNull(this.columnIndex - 1, 0);
                }
            }
            catch (java.sql.SQLException e)
            {
                oracle.jdbc.dbaccess.DBError.SQLToIOException(e);
            }
            if (!result)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
