/*
 * Implements the BLOB, CLOB and BFILE access interfaces by forwarding each operation to the
 * DBAccess object taken from the connection given at construction. Most methods are thin
 * delegations. They pass the LOB's own connection and a type code: 2004 with BLOB, 2005 with CLOB
 * and -13 with BFILE. The read, write and search methods first check their offset and arguments,
 * and return early on empty requests. Every method that calls m_dbaccess is marked Synchronized,
 * so those calls are serialized on the instance, while the stream, reader and writer factories
 * only construct driver stream objects around the LOB. Offsets are 1-based: getBytes, getChars,
 * putBytes, putChars and every position overload send an offset below 1 to DBError with code 68.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace oracle.sql
{
	/// <summary>
	/// One object serves all three LOB kinds. The overload that runs is picked by the static type
	/// of the LOB argument, so same-named BLOB, CLOB and BFILE calls share one lock and one
	/// DBAccess.
	/// </summary>
	[Implements(new string[] { "oracle.sql.BlobDBAccess", "oracle.sql.ClobDBAccess", "oracle.sql.BfileDBAccess" })]
	public class LobDBAccessImpl : java.lang.Object, BlobDBAccess, ClobDBAccess, BfileDBAccess
	{
		// The constructor hands a null connection to DBError with code 68 and the text "connection
		// is null". It then stores the connection and the DBAccess that the connection exposes.
		[LineNumberTable(new byte[] { 159, 183, 232, 78, 227, 78, 98, 37, 165, 103, 236, 32 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public LobDBAccessImpl(oracle.jdbc.driver.OracleConnection oc)
			: base()
		{
			if (oc == null)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(68, "connection is null");
			}
			this.m_conn = oc;
			// The db_access reference is copied once here. A later change to oc.db_access is not
			// seen by this instance, and every delegating method below uses this copy.
			this.m_dbaccess = oc.db_access;
		}

		// Goes through the generic closeLob with type code -13. closeFile, by contrast, uses the
		// file-specific fileClose call.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 229, 246, 50 })]
		public virtual void close(BFILE bfile)
		{
			m_dbaccess.closeLob(bfile.getConnection(), bfile, -13);
		}

		// Uses the BLOB's own getConnection() rather than m_conn, with type code 2004.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 161, 61, 249, 50 })]
		public virtual void close(BLOB blob)
		{
			m_dbaccess.closeLob(blob.getConnection(), blob, 2004);
		}

		// Same shape as the BLOB overload, with type code 2005.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 162, 169, 249, 50 })]
		public virtual void close(CLOB clob)
		{
			m_dbaccess.closeLob(clob.getConnection(), clob, 2005);
		}

		// Mirrors openFile: both use DBAccess's file calls, while open and close go through the
		// generic openLob and closeLob.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 194, 238, 51 })]
		public virtual void closeFile(BFILE bfile)
		{
			m_dbaccess.fileClose(bfile);
		}

		// Casts the generic result of createTemporaryLob to BLOB. The cast relies on DBAccess
		// returning a BLOB when given 2004, and throws InvalidCastException otherwise. c, b and i
		// are passed on unchanged.
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 159, 53, 162, 105, 37 })]
		public virtual BLOB createTemporaryBlob(java.sql.Connection c, bool b, int i)
		{
			return (BLOB)m_dbaccess.createTemporaryLob(c, b, i, 2004);
		}

		// Same as createTemporaryBlob, but passes 2005 and casts the result to CLOB.
		[LineNumberTable(new byte[] { 158, 218, 162, 105, 37 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual CLOB createTemporaryClob(java.sql.Connection c, bool b, int i)
		{
			return (CLOB)m_dbaccess.createTemporaryLob(c, b, i, 2005);
		}

		// Plain delegation to the file-specific existence check.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1060)]
		public virtual bool fileExists(BFILE bfile)
		{
			return m_dbaccess.fileExists(bfile);
		}

		// Releases a temporary BLOB through the BLOB's own connection with type code 2004.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 161, 7, 109, 37, 231, 50 })]
		public virtual void freeTemporary(BLOB blob)
		{
			m_dbaccess.freeTemporaryLob(blob.getConnection(), blob, 2004);
		}

		// CLOB counterpart of freeTemporary, with type code 2005.
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 162, 115, 109, 37, 231, 50 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void freeTemporary(CLOB clob)
		{
			m_dbaccess.freeTemporaryLob(clob.getConnection(), clob, 2005);
		}

		// Validates before reading: an offset l below 1, a negative count i or a null buffer goes
		// to DBError with code 68 through check_error.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 162, 224, 237, 78, 140, 98, 99, 243, 76 })]
		public virtual int getBytes(BFILE bfile, long l, int i, byte[] barr)
		{
			if (l < 1L || i < 0 || barr == null)
			{
				oracle.jdbc.dbaccess.DBError.check_error(68, "getBytes()");
			}
			int actual = 0;
			// A zero count skips the DBAccess round trip. For example, getBytes(f, 1, 0, buf)
			// returns 0 without calling lobRead.
			if (i != 0)
			{
				// lobRead returns a long that is narrowed to int; the value is whatever count
				// lobRead reports.
				actual = (int)m_dbaccess.lobRead(bfile, l, i, barr);
			}
			return actual;
		}

		// Applies the same checks as the BFILE overload, but reports them through
		// throwSqlException rather than check_error.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 160, 108, 237, 79, 140, 98, 99, 243, 76 })]
		public virtual int getBytes(BLOB blob, long l, int i, byte[] barr)
		{
			if (i < 0 || l < 1L || barr == null)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(68, "getBytes()");
			}
			int actual = 0;
			// Zero-length reads return 0 without touching the BLOB.
			if (i != 0)
			{
				actual = (int)m_dbaccess.lobRead(blob, l, i, barr);
			}
			return actual;
		}

		// Character version of getBytes for CLOBs. The offset is 1-based, and a negative count or
		// a null buffer goes to DBError with code 68.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 161, 218, 237, 78, 140, 98, 99, 243, 76 })]
		public virtual int getChars(CLOB clob, long l, int i, char[] charr)
		{
			if (i < 0 || l < 1L || charr == null)
			{
				oracle.jdbc.dbaccess.DBError.check_error(68, "getChars()");
			}
			int actual = 0;
			// As with the byte reads, i == 0 yields 0 and never calls lobRead.
			if (i != 0)
			{
				actual = (int)m_dbaccess.lobRead(clob, l, i, charr);
			}
			return actual;
		}

		// getLobChunkSize's long result is narrowed to int.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(322)]
		public virtual int getChunkSize(BLOB blob)
		{
			return (int)m_dbaccess.getLobChunkSize(blob);
		}

		// CLOB counterpart, with the same long-to-int narrowing.
		[LineNumberTable(686)]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual int getChunkSize(CLOB clob)
		{
			return (int)m_dbaccess.getLobChunkSize(clob);
		}

		// Plain delegation to fileGetDirAlias. No validation is done here.
		[LineNumberTable(1012)]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual string getDirAlias(BFILE bfile)
		{
			return m_dbaccess.fileGetDirAlias(bfile);
		}

		// Plain delegation to fileGetName.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(996)]
		public virtual string getName(BFILE bfile)
		{
			return m_dbaccess.fileGetName(bfile);
		}

		// Uses the file-specific open check, unlike isOpen(BFILE), which asks the generic
		// isLobOpen with type code -13.
		[LineNumberTable(1044)]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual bool isFileOpen(BFILE bfile)
		{
			return m_dbaccess.fileIsOpen(bfile);
		}

		// Generic LOB open check for a BFILE, using its own connection and type code -13.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1128)]
		public virtual bool isOpen(BFILE bfile)
		{
			return m_dbaccess.isLobOpen(bfile.getConnection(), bfile, -13);
		}

		// The BLOB open check passes type code 2004.
		[LineNumberTable(448)]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual bool isOpen(BLOB blob)
		{
			return m_dbaccess.isLobOpen(blob.getConnection(), blob, 2004);
		}

		// The CLOB open check passes type code 2005.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(812)]
		public virtual bool isOpen(CLOB clob)
		{
			return m_dbaccess.isLobOpen(clob.getConnection(), clob, 2005);
		}

		// Asks DBAccess whether the BLOB is temporary, through the BLOB's connection with type
		// code 2004.
		[LineNumberTable(new byte[] { 161, 25, 109, 37 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual bool isTemporary(BLOB blob)
		{
			return m_dbaccess.isTemporaryLob(blob.getConnection(), blob, 2004);
		}

		// CLOB version, passing type code 2005.
		[LineNumberTable(new byte[] { 162, 133, 109, 37 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual bool isTemporary(CLOB clob)
		{
			return m_dbaccess.isTemporaryLob(clob.getConnection(), clob, 2005);
		}

		// lobLength is called without a type code. DBAccess distinguishes the LOB kind from the
		// object passed.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(832)]
		public virtual long length(BFILE bfile)
		{
			return m_dbaccess.lobLength(bfile);
		}

		// Same lobLength call for a BLOB; the long result is returned without narrowing.
		[LineNumberTable(104)]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual long length(BLOB blob)
		{
			return m_dbaccess.lobLength(blob);
		}

		// Same lobLength call for a CLOB.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(468)]
		public virtual long length(CLOB clob)
		{
			return m_dbaccess.lobLength(clob);
		}

		// Wraps the BFILE's binary stream with the connection's conversion object and passes i
		// through unchanged. It is not synchronized because it only constructs the stream; reads
		// happen later through the returned object.
		[LineNumberTable(new byte[] { 164, 53, 107, 102, 225, 61, 230, 79 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual java.io.InputStream newConversionInputStream(BFILE bfile, int i)
		{
			return new oracle.jdbc.driver.OracleConversionInputStream(bfile.getConnection().conversion, bfile.getBinaryStream(), i);
		}

		// BLOB version of the conversion stream, built the same way from blob.getBinaryStream().
		[LineNumberTable(new byte[] { 164, 205, 107, 102, 225, 61, 230, 79 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual java.io.InputStream newConversionInputStream(BLOB blob, int i)
		{
			return new oracle.jdbc.driver.OracleConversionInputStream(blob.getConnection().conversion, blob.getBinaryStream(), i);
		}

		// Builds a Reader rather than an InputStream over the same binary stream and conversion
		// object, with i passed through.
		[LineNumberTable(new byte[] { 164, 95, 107, 102, 225, 61, 230, 79 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual java.io.Reader newConversionReader(BFILE bfile, int i)
		{
			return new oracle.jdbc.driver.OracleConversionReader(bfile.getConnection().conversion, bfile.getBinaryStream(), i);
		}

		// BLOB counterpart of newConversionReader.
		[LineNumberTable(new byte[] { 164, 247, 107, 102, 225, 61, 230, 79 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual java.io.Reader newConversionReader(BLOB blob, int i)
		{
			return new oracle.jdbc.driver.OracleConversionReader(blob.getConnection().conversion, blob.getBinaryStream(), i);
		}

		// An l of 0 selects the constructor without a position. Any other value is passed as is to
		// the position-taking constructor.
		[LineNumberTable(new byte[] { 164, 19, 105, 170 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual java.io.InputStream newInputStream(BFILE bfile, int i, long l)
		{
			if (l == 0L)
			{
				return new oracle.jdbc.driver.OracleBlobInputStream(bfile, i);
			}
			return new oracle.jdbc.driver.OracleBlobInputStream(bfile, i, l);
		}

		// Same l == 0 choice as the BFILE overload, building an OracleBlobInputStream over the
		// BLOB.
		[LineNumberTable(new byte[] { 164, 138, 105, 170 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual java.io.InputStream newInputStream(BLOB blob, int i, long l)
		{
			if (l == 0L)
			{
				return new oracle.jdbc.driver.OracleBlobInputStream(blob, i);
			}
			return new oracle.jdbc.driver.OracleBlobInputStream(blob, i, l);
		}

		// For CLOBs the stream type is OracleClobInputStream; l == 0 again picks the constructor
		// without a position.
		[LineNumberTable(new byte[] { 165, 34, 105, 170 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual java.io.InputStream newInputStream(CLOB clob, int i, long l)
		{
			if (l == 0L)
			{
				return new oracle.jdbc.driver.OracleClobInputStream(clob, i);
			}
			return new oracle.jdbc.driver.OracleClobInputStream(clob, i, l);
		}

		// Output streams exist only for BLOB and CLOB here. l == 0 picks the constructor without a
		// position.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 164, 172, 105, 170 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual java.io.OutputStream newOutputStream(BLOB blob, int i, long l)
		{
			if (l == 0L)
			{
				return new oracle.jdbc.driver.OracleBlobOutputStream(blob, i);
			}
			return new oracle.jdbc.driver.OracleBlobOutputStream(blob, i, l);
		}

		// CLOB output stream, with the same l == 0 choice.
		[LineNumberTable(new byte[] { 165, 68, 105, 170 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual java.io.OutputStream newOutputStream(CLOB clob, int i, long l)
		{
			if (l == 0L)
			{
				return new oracle.jdbc.driver.OracleClobOutputStream(clob, i);
			}
			return new oracle.jdbc.driver.OracleClobOutputStream(clob, i, l);
		}

		// Character reader over a CLOB; l == 0 picks the constructor without a position.
		[LineNumberTable(new byte[] { 165, 102, 105, 170 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual java.io.Reader newReader(CLOB clob, int i, long l)
		{
			if (l == 0L)
			{
				return new oracle.jdbc.driver.OracleClobReader(clob, i);
			}
			return new oracle.jdbc.driver.OracleClobReader(clob, i, l);
		}

		// Character writer over a CLOB, with the same two-constructor choice on l.
		[LineNumberTable(new byte[] { 165, 136, 105, 170 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual java.io.Writer newWriter(CLOB clob, int i, long l)
		{
			if (l == 0L)
			{
				return new oracle.jdbc.driver.OracleClobWriter(clob, i);
			}
			return new oracle.jdbc.driver.OracleClobWriter(clob, i, l);
		}

		// The int argument i goes to openLob unchanged, ahead of type code -13.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 211, 109, 35, 231, 50 })]
		public virtual void open(BFILE bfile, int i)
		{
			m_dbaccess.openLob(bfile.getConnection(), bfile, i, -13);
		}

		// BLOB open with type code 2004, passing i through.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 161, 43, 109, 38, 231, 50 })]
		public virtual void open(BLOB blob, int i)
		{
			m_dbaccess.openLob(blob.getConnection(), blob, i, 2004);
		}

		// CLOB open with type code 2005, passing i through.
		[LineNumberTable(new byte[] { 162, 151, 109, 38, 231, 50 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual void open(CLOB clob, int i)
		{
			m_dbaccess.openLob(clob.getConnection(), clob, i, 2005);
		}

		// Counterpart of closeFile, using DBAccess's file-specific fileOpen.
		[LineNumberTable(new byte[] { 163, 146, 238, 51 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual void openFile(BFILE bfile)
		{
			m_dbaccess.fileOpen(bfile);
		}

		// Searches bfile1 for bfile2 starting at 1-based offset l. A null bfile2 returns -1
		// without a call.
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 163, 65, 229, 78, 140, 99, 131, 111, 235, 77 })]
		public virtual long position(BFILE bfile1, BFILE bfile2, long l)
		{
			if (l < 1L)
			{
				oracle.jdbc.dbaccess.DBError.check_error(68, "position()");
			}
			long pos = -1L;
			if (bfile2 != null)
			{
				long pos1 = m_dbaccess.isSubLob(bfile1, bfile2, l);
				// isSubLob's 0 is mapped to -1, so the result is -1 or a nonzero position and
				// never 0. For example, 7 from isSubLob gives 7, and 0 gives -1.
				pos = (pos1 != 0L) ? pos1 : -1L;
			}
			return pos;
		}

		// Byte-pattern search in a BFILE. A null or empty pattern returns -1 without calling
		// hasPattern.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 163, 15, 229, 78, 140, 99, 135, 111, 235, 77 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual long position(BFILE bfile, byte[] barr, long l)
		{
			if (l < 1L)
			{
				oracle.jdbc.dbaccess.DBError.check_error(68, "position()");
			}
			long pos = -1L;
			if (barr != null && barr.Length != 0)
			{
				long pos1 = m_dbaccess.hasPattern(bfile, barr, l);
				// Maps hasPattern's 0 to -1, as in the other position overloads.
				pos = (pos1 != 0L) ? pos1 : -1L;
			}
			return pos;
		}

		// BLOB-in-BLOB search. The offset check goes through throwSqlException, and a null blob2
		// yields -1.
		[LineNumberTable(new byte[] { 122, 229, 78, 140, 99, 131, 111, 235, 77 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual long position(BLOB blob1, BLOB blob2, long l)
		{
			if (l < 1L)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(68, "position()");
			}
			long pos = -1L;
			if (blob2 != null)
			{
				long pos1 = m_dbaccess.isSubLob(blob1, blob2, l);
				pos = (pos1 != 0L) ? pos1 : -1L;
			}
			return pos;
		}

		// Byte-pattern search in a BLOB. Starting at l = 1 with a zero result from hasPattern
		// gives -1; a null or empty barr also gives -1.
		[LineNumberTable(new byte[] { 71, 229, 78, 140, 99, 135, 111, 235, 77 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual long position(BLOB blob, byte[] barr, long l)
		{
			if (l < 1L)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(68, "position()");
			}
			long pos = -1L;
			if (barr != null && barr.Length != 0)
			{
				long pos1 = m_dbaccess.hasPattern(blob, barr, l);
				pos = (pos1 != 0L) ? pos1 : -1L;
			}
			return pos;
		}

		// Converts the search string to a char array through IKVM's java.lang.String helpers
		// before calling hasPattern. A null or zero-length string returns -1.
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 161, 115, 229, 78, 140, 131, 139, 103, 102, 1, 166, 235, 77 })]
		public virtual long position(CLOB clob, string str, long l)
		{
			if (l < 1L)
			{
				oracle.jdbc.dbaccess.DBError.check_error(68, "position()");
			}
			long pos = -1L;
			if (str != null && java.lang.String.instancehelper_length(str) != 0)
			{
				long pos1 = m_dbaccess.hasPattern(clob, java.lang.String.instancehelper_toCharArray(str), l);
				pos = (pos1 != 0L) ? pos1 : -1L;
			}
			return pos;
		}

		// CLOB-in-CLOB search with the same -1 mapping. Here the DBError message is "position"
		// without parentheses.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 161, 168, 229, 78, 140, 99, 131, 111, 235, 77 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual long position(CLOB clob1, CLOB clob2, long l)
		{
			if (l < 1L)
			{
				oracle.jdbc.dbaccess.DBError.check_error(68, "position");
			}
			long pos = -1L;
			if (clob2 != null)
			{
				long pos1 = m_dbaccess.isSubLob(clob1, clob2, l);
				pos = (pos1 != 0L) ? pos1 : -1L;
			}
			return pos;
		}

		// Writes at 1-based offset l. A null or empty array or a non-positive count returns 0
		// without writing; for example, putBytes(b, 1, data, 0) returns 0.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] { 160, 158, 229, 78, 140, 162, 108, 34, 162, 242, 76 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual int putBytes(BLOB blob, long l, byte[] barr, int i)
		{
			if (l < 1L)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(68, "putBytes()");
			}
			int actual;
			if (barr == null || barr.Length == 0 || i <= 0)
			{
				actual = 0;
			}
			else
			{
				// lobWrite's long result is narrowed to int before it is returned.
				actual = (int)m_dbaccess.lobWrite(blob, l, barr, i);
			}
			return actual;
		}

		// Character write into a CLOB. An offset below 1 goes to check_error with code 68.
		[LineNumberTable(new byte[] { 162, 11, 229, 78, 140, 130, 109, 34, 162, 242, 76 })]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual int putChars(CLOB clob, long l, char[] charr, int i)
		{
			if (l < 1L)
			{
				oracle.jdbc.dbaccess.DBError.check_error(68, "putChars()");
			}
			int actual;
			// A null array or a non-positive count i yields 0 without calling lobWrite.
			if (charr == null || charr.Length < 0 || i <= 0)
			{
				actual = 0;
			}
			else
			{
				actual = (int)m_dbaccess.lobWrite(clob, l, charr, i);
			}
			return actual;
		}

		// The type code comes before the new length l in the trimLob call. l is not validated in
		// this method.
		[LineNumberTable(new byte[] { 160, 225, 250, 50 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual void trim(BLOB blob, long l)
		{
			m_dbaccess.trimLob(blob.getConnection(), blob, 2004, l);
		}

		// CLOB trim with type code 2005.
		[LineNumberTable(new byte[] { 162, 77, 250, 50 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual void trim(CLOB clob, long l)
		{
			m_dbaccess.trimLob(clob.getConnection(), clob, 2005, l);
		}

		// Stored by the constructor. The methods shown use each LOB's own getConnection() instead
		// of this field.
		internal oracle.jdbc.driver.OracleConnection m_conn;

		// The DBAccess captured at construction; every delegating method above reaches the
		// database through it.
		internal oracle.jdbc.dbaccess.DBAccess m_dbaccess;
	}
}
