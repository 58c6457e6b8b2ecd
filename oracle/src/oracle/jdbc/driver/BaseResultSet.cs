using System;
using java = global::java;
namespace oracle.jdbc.driver
{
    /// <summary>
    /// Base for result sets that move only forward and are read-only. Navigation calls (absolute,
    /// relative, first, last, previous, beforeFirst, afterLast) report error 75 with the method
    /// name. Row-changing calls (update*, insertRow, deleteRow, moveTo*Row, cancelRowUpdates)
    /// report error 76. Subclasses that can do more must override these.
    /// </summary>
    public abstract class BaseResultSet : global::oracle.jdbc.driver.OracleResultSet
    {
        // Instance fields
        internal global::java.sql.SQLWarning m_warning;
        
        /// <summary>
        /// Returned by getAutoRefetch. Nothing in this class reads it beyond that, so any effect on
        /// fetching comes from subclasses.
        /// </summary>
        internal bool m_autoRefetch;
        
        /// <summary>
        /// Public and set only to true here. closeStatementOnClose never resets it, so once set it
        /// stays set for the life of this object unless other code clears it.
        /// </summary>
        public bool close_statement_on_close;
        
        // Constructors
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 157, 136, 103, 199, 231, 57 })]
        public BaseResultSet()
            : base()
        {
            // A new result set starts with no warnings, auto-refetch on, and the owning statement
            // left open when this set closes.
            m_warning = null;
            m_autoRefetch = true;
            close_statement_on_close = false;
        }
        
        // Methods
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 47, 98, 37, 133 })]
        public override bool absolute(int i)
        {
            // Jumping to a row number would need scrolling, so this reports error 75 whatever i
            // holds, including 0 or negative values. The false return is what the caller gets if
            // the call ever returns.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(75, "absolute");
            return false;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 28, 98, 37, 7 })]
        public override void afterLast()
        {
            // No return value, so the error report is the only result the caller sees.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(75, "afterLast");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 22, 98, 37, 7 })]
        public override void beforeFirst()
        {
            // Refused even before the first next call, when the cursor already sits before the
            // first row.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(75, "beforeFirst");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 217, 98, 37, 7 })]
        public override void cancelRowUpdates()
        {
            // Row-change calls share error 76 and pass their own name so the report shows which
            // call was made.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "cancelRowUpdates");
        }
        
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public override void clearWarnings()
        {
            // Drops the whole warning chain at once. getWarnings returns null afterwards until
            // something assigns m_warning again.
            m_warning = null;
        }
        
        public override void closeStatementOnClose()
        {
            close_statement_on_close = true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 206, 98, 37, 7 })]
        public override void deleteRow()
        {
            // Refused because the concurrency is CONCUR_READ_ONLY.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "deleteRow");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 34, 98, 37, 133 })]
        public override bool first()
        {
            // Refused even when the cursor has not yet moved, because the check is by method, not
            // by position.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(75, "first");
            return false;
        }
        
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public override bool getAutoRefetch()
        {
            return m_autoRefetch;
        }
        
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public override int getConcurrency()
        {
            // Fixed for this type. Every update method here reports error 76, which matches this
            // answer.
            return CONCUR_READ_ONLY;
        }
        
        /// <summary>
        /// Synchronized makes the runtime lock this instance for the whole call, so a getCursorName
        /// call waits for any other synchronized method running on the same object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 181, 98, 37, 133 })]
        public override string getCursorName()
        {
            // Unlike the movement and update methods, this goes through check_error with code 23
            // rather than throwSqlException. The null return is what the caller sees whenever that
            // call comes back normally.
            global::oracle.jdbc.dbaccess.DBError.check_error(23, "getCursorName");
            return null;
        }
        
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public override int getFetchDirection()
        {
            // Fixed to match setFetchDirection, which accepts only FETCH_FORWARD.
            return FETCH_FORWARD;
        }
        
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public override int getType()
        {
            // Matches the navigation methods, which all report error 75.
            return TYPE_FORWARD_ONLY;
        }
        
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public override global::java.sql.SQLWarning getWarnings()
        {
            // Null means no warnings have been recorded since construction or the last
            // clearWarnings.
            return m_warning;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 194, 98, 37, 7 })]
        public override void insertRow()
        {
            // insertRow, moveToInsertRow and moveToCurrentRow are all refused, so the insert row
            // can never be reached.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "insertRow");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 41, 98, 37, 133 })]
        public override bool last()
        {
            // Reaching the last row requires next until it returns false.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(75, "last");
            return false;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 229, 98, 37, 7 })]
        public override void moveToCurrentRow()
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "moveToCurrentRow");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 223, 98, 37, 7 })]
        public override void moveToInsertRow()
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "moveToInsertRow");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 61, 98, 37, 133 })]
        public override bool previous()
        {
            // Moving backward is the clearest case of the forward-only rule, so it is refused
            // outright.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(75, "previous");
            return false;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 212, 10 })]
        public override void refreshRow()
        {
            // This uses the same check_error code 23 as getCursorName but passes no method name,
            // so the report does not say which call was made.
            global::oracle.jdbc.dbaccess.DBError.check_error(23, null);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 54, 98, 37, 133 })]
        public override bool relative(int i)
        {
            // Any offset is refused, even 0 or 1, which a forward-only cursor could in principle
            // serve. Callers must use next instead.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(75, "relative");
            return false;
        }
        
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public override bool rowDeleted()
        {
            return false;
        }
        
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public override bool rowInserted()
        {
            return false;
        }
        
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public override bool rowUpdated()
        {
            return false;
        }
        
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public override void setAutoRefetch(bool b)
        {
            m_autoRefetch = b;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 85, 104, 97, 112, 98, 37, 37, 194, 98, 37, 231, 43 })]
        public override void setFetchDirection(int i)
        {
            // Forward is the only direction this result set walks, so asking for it changes
            // nothing and raises no error.
            if (i == FETCH_FORWARD)
                return;
            
            // Reverse and unknown are legal directions that this cursor cannot honour, so they
            // share the navigation error code 75 with the other backward and jump calls. Any value
            // outside the three constants falls through to the separate code 68.
            if (i == FETCH_REVERSE || i == FETCH_UNKNOWN)
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(75, "setFetchDirection(FETCH_REVERSE, FETCH_UNKNOWN)");
            else
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(68, "setFetchDirection");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 81, 98, 37, 231, 61 })]
        public override void updateARRAY(int i, global::oracle.sql.ARRAY array)
        {
            // Every column update below reports error 76 before looking at its arguments. A bad
            // column index or a null value therefore gives the same error as a valid one.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateARRAY");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 187, 98, 37, 231, 61 })]
        public override void updateArray(int i, global::java.sql.Array a)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateArray");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 16, 98, 37, 231, 60 })]
        public override void updateAsciiStream(int i1, global::java.io.InputStream @is, int i2)
        {
            // The stream is never read or closed here. The caller keeps ownership of it.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateAsciiStream");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 137, 98, 37, 231, 61 })]
        public override void updateBFILE(int i, global::oracle.sql.BFILE bfile)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateBFILE");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 123, 98, 37, 231, 61 })]
        public override void updateBLOB(int i, global::oracle.sql.BLOB blob)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateBLOB");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 144, 98, 37, 231, 61 })]
        public override void updateBfile(int i, global::oracle.sql.BFILE bfile)
        {
            // updateBFILE and updateBfile are separate overrides with their own names, and both
            // are refused.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateBfile");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 233, 98, 37, 7 })]
        public override void updateBigDecimal(int i, global::java.math.BigDecimal bd)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateBigDecimal");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 25, 98, 37, 231, 60 })]
        public override void updateBinaryStream(int i1, global::java.io.InputStream @is, int i2)
        {
            // As with the ASCII stream, the stream and the length are left untouched.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateBinaryStream");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 173, 98, 37, 231, 61 })]
        public override void updateBlob(int i, global::java.sql.Blob b)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateBlob");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 191, 98, 37, 7 })]
        public override void updateBoolean(int i, bool b)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateBoolean");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 197, 98, 37, 7 })]
        public override void updateByte(int i, byte b)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateByte");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 245, 98, 37, 7 })]
        public override void updateBytes(int i, byte[] barr)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateBytes");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 109, 98, 37, 231, 61 })]
        public override void updateCHAR(int i, global::oracle.sql.CHAR @char)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateCHAR");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 130, 98, 37, 231, 61 })]
        public override void updateCLOB(int i, global::oracle.sql.CLOB clob)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateCLOB");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 33, 98, 37, 231, 60 })]
        public override void updateCharacterStream(int i1, global::java.io.Reader r, int i2)
        {
            // The reader is neither read nor closed, so the caller must close it.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateCharacterStream");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 180, 98, 37, 231, 61 })]
        public override void updateClob(int i, global::java.sql.Clob c)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateClob");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 152, 98, 37, 231, 60 })]
        public override void updateCustomDatum(int i, global::oracle.sql.CustomDatum cd)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateCustomDatum");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 74, 98, 37, 231, 61 })]
        public override void updateDATE(int i, global::oracle.sql.DATE date)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateDATE");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 251, 98, 37, 7 })]
        public override void updateDate(int i, global::java.sql.Date d)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateDate");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 227, 98, 37, 7 })]
        public override void updateDouble(int i, double d)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateDouble");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 221, 98, 37, 7 })]
        public override void updateFloat(int i, float f)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateFloat");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 209, 98, 37, 7 })]
        public override void updateInt(int i1, int i2)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateInt");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 215, 98, 37, 7 })]
        public override void updateLong(int i, long l)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateLong");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 67, 98, 37, 231, 61 })]
        public override void updateNUMBER(int i, global::oracle.sql.NUMBER number)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateNUMBER");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 185, 98, 37, 7 })]
        public override void updateNull(int i)
        {
            // Setting a column to null is refused like any other value.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateNull");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 95, 98, 37, 231, 61 })]
        public override void updateOPAQUE(int i, global::oracle.sql.OPAQUE opaque)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateOPAQUE");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 159, 98, 37, 231, 61 })]
        public override void updateORAData(int i, global::oracle.sql.ORAData orad)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateORAData");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 46, 98, 37, 7 })]
        public override void updateObject(int i, object obj)
        {
            // Both updateObject overloads pass the same name, so the report does not show which
            // overload was called.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateObject");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 40, 98, 37, 231, 61 })]
        public override void updateObject(int i1, object obj, int i2)
        {
            // The scale argument i2 is never read, as the call is refused first.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateObject");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 53, 98, 37, 231, 61 })]
        public override void updateOracleObject(int i, global::oracle.sql.Datum d)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateOracleObject");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 116, 98, 37, 231, 61 })]
        public override void updateRAW(int i, global::oracle.sql.RAW raw)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateRAW");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 102, 98, 37, 231, 61 })]
        public override void updateREF(int i, global::oracle.sql.REF @ref)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateREF");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 60, 98, 37, 231, 61 })]
        public override void updateROWID(int i, global::oracle.sql.ROWID rowid)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateROWID");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 166, 98, 37, 231, 61 })]
        public override void updateRef(int i, global::java.sql.Ref r)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateRef");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 200, 98, 37, 7 })]
        public override void updateRow()
        {
            // Since no update method accepts a value, there is never a pending change to write.
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateRow");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 88, 98, 37, 231, 61 })]
        public override void updateSTRUCT(int i, global::oracle.sql.STRUCT @struct)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateSTRUCT");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 203, 98, 37, 7 })]
        public override void updateShort(int i, short s)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateShort");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 239, 98, 37, 7 })]
        public override void updateString(int i, string str)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateString");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 1, 98, 37, 7 })]
        public override void updateTime(int i, global::java.sql.Time t)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateTime");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 161, 8, 98, 37, 231, 61 })]
        public override void updateTimestamp(int i, global::java.sql.Timestamp t)
        {
            global::oracle.jdbc.dbaccess.DBError.throwSqlException(76, "updateTimestamp");
        }
    }
}
