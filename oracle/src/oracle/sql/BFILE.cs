using System;

namespace oracle.sql
{
	/// <summary>
	/// Java mapping for A SQL BFILE<br>
	/// 
	/// BFILEs are large object locators of type BFILE stored in an
	/// operating system file outside the database. They must
	/// reference existing operating system binary files. Applications
	/// should ensure that the operating system file exists, the
	/// database user has read privilege on the directory alias,
	/// and the operating system file is not opened by another
	/// application.Applications will be able to view the files
	/// in read-only mode only. Write operations are not supported
	/// although deletes are allowed. This is a very efficient method
	/// for storing and accessing read-only datafiles such as large text,
	/// image, video and sound.<br>
	/// 
	/// An application can obtain the reference to an external LOB in the
	/// database through a SQL query. In order to refer to a row in a table,
	/// the application can update the column containing the external LOB
	/// with an empty external LOB locator. An empty locator for a BFILE is
	/// created by calling the constructor <code>BFILE()</code>, and can then
	/// be inserted into the table using a setBFILE operation.
	/// 
	/// In order to reference an external LOB, the empty locator
	/// must be retrieved from the database with a 'for update' query.
	/// An application can then populate the empty external LOB with
	/// an existing file on the database server using the method
	/// <code>setBinaryStream</code>.<br>
	/// 
	/// The Java methods length() and isEmptyLOB() can be used to determine
	/// if the external LOB is empty or not. Once populated, the binary data
	/// in an external LOB can be read using the read() method.<br>
	/// 
	/// A BFILE may be compared to a null BFILE object by using the utility method
	/// <code>isNull()</code> defined in java class <code>SQLUtil</code>.<br>
	/// 
	/// <p><b>WARNING: The capability and the interface of this class is subject to change<b></p>
	/// </summary>
	public class BFILE : DatumWithConnection
	{
		/// <summary>
		/// Read chunk size for streams; getBinaryStream passes the same 32512 as a literal, so both
		/// must change together.
		/// </summary>
		internal new const int MAX_CHUNK_SIZE = 32512;

		public new const int MODE_READONLY = 0;

		public new const int MODE_READWRITE = 1;

		internal global::oracle.sql.BfileDBAccess m_dbaccess;

		/// <summary>
		/// Construct a BFILE from byte[].
		/// This is used by pickling methods only
		/// </summary>
		/// <param name="oc">The connection that created this locator</param>
		/// <param name="barr">: bytes containing the BFILE value.
		/// In the current implementation this will be
		/// an 8-byte byte[], containing a null-terminated
		/// directory alias followed by a null-terminated
		/// file name.</param>
		/// <exception cref="global::java.sql.SQLException">if there are problems initializing</exception>
		public BFILE(global::oracle.jdbc.OracleConnection oc, byte[] barr) : base(barr)
		{
			// The connection has to be set before the next line, because createBfileDBAccess is
			// reached through it.
			setPhysicalConnectionOf(oc);
			// A null barr, as passed by the empty-locator constructor, is accepted; only the
			// connection is required here.
			m_dbaccess = getInternalConnection().createBfileDBAccess();
		}

		/// <summary>
		/// Retrieve the entire contents of an external LOB as an
		/// input stream, starting from position 1. The contents of the
		/// external LOB can then be read from the input stream.
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">if there are errors reading from the external LOB</exception>
		public virtual global::java.io.InputStream getBinaryStream()
		{
			// Start offset 0 here, while getBinaryStream(long) documents positions starting at 1;
			// the DB access object decides how both are read.
			return getDBAccess().newInputStream(this, 32512, 0L);
		}

		/// <summary>
		/// Get bytes from the file referenced by the locator and copy them
		/// into buffer "barr". Number of bytes copied is limited by the size
		/// of the buffer.
		/// </summary>
		/// <param name="l">start position</param>
		/// <param name="i">maximum bytes to copy</param>
		/// <param name="barr">buffer to copy into</param>
		/// <returns>
		/// Actual number of bytes copied
		/// </returns>
		/// <exception cref="global::java.sql.SQLException">if there are problems reading from the file</exception>
		public virtual int getBytes(long l, int i, byte[] barr)
		{
			// The return value can be less than i, for example near the end of the file; callers
			// must use it rather than barr.Length.
			return getDBAccess().getBytes(this, l, i, barr);
		}

		/// <summary>
		/// get the BFILE Class implementation to copy data from one BFILE to other
		/// </summary>
		/// <returns></returns>
		public virtual global::oracle.sql.BfileDBAccess getDBAccess()
		{
			// Created lazily because the protected no-argument constructor leaves m_dbaccess null;
			// the connection must be set before first use or getInternalConnection fails.
			if (m_dbaccess == null)
			{
				m_dbaccess = getInternalConnection().createBfileDBAccess();
			}
			return m_dbaccess;
		}

		/// <summary>
		/// Leaves both the connection and the DB access object unset; one of the public
		/// constructors or a later setup has to supply the connection before any file operation.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTableAttribute(45)]
		protected internal BFILE()
		{
		}

		/// <summary>
		/// Constructs an empty BFILE class.
		/// 
		/// A BFILE can be set to this empty locator so that the data
		/// in an external LOB can be later populated
		/// </summary>
		/// <param name="oc">The connection that created this locator</param>
		/// <exception cref="global::java.sql.SQLException">if there are problems initializing</exception>
		public BFILE(global::oracle.jdbc.OracleConnection oc) : this(oc, null)
		{
		}

		/// <summary>
		/// Overridden phony method from Datum <br>
		/// 
		/// Provide the contents of the BFILE as an ascii stream.<br>
		/// 
		/// If opening the OS file fails, an exception is thrown.<br>
		/// 
		/// If an application has already opened the BFILE before calling this method,
		/// then that same channel will be used for streaming. If the stream is
		/// closed by the application before the conversion could complete, the
		/// channel will eventually be silently re-opened at another time when it
		/// needs to complete the conversion.
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">if there are problems accessing the ASCII stream</exception>
		public override global::java.io.InputStream asciiStreamValue()
		{
			// getDBAccess runs first, so a missing connection shows up here before the stream is
			// created.
			global::oracle.sql.BfileDBAccess dBAccess = getDBAccess();
			global::oracle.sql.BFILE bfile = this;
			// Its result is not used; the call is kept as in the original sequence and, like
			// getDBAccess, requires a connection to be set.
			getInternalConnection();
			// 2 selects the ASCII conversion; characterStreamValue passes 8 for its Reader.
			return dBAccess.newConversionInputStream(bfile, 2);
		}

		/// <summary>
		/// Overridden phony method from Datum
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">if there are problems accessing the binary stream</exception>
		public override global::java.io.InputStream binaryStreamValue()
		{
			return getBinaryStream();
		}

		/// <summary>
		/// Overridden phony method from Datum
		/// 
		/// Provide the contents of the BFILE as a character stream.<br>
		/// 
		/// If opening the OS file fails, an exception is thrown.<br>
		/// 
		/// If an application has already opened the BFILE before calling this method,
		/// then that same channel will be used for streaming. If the stream is
		/// closed by the application before the conversion could complete, the
		/// channel will eventually be silently re-opened at another time when it
		/// needs to complete the conversion.
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">if there are problems accessing the character stream</exception>
		public override global::java.io.Reader characterStreamValue()
		{
			global::oracle.sql.BfileDBAccess dBAccess = getDBAccess();
			global::oracle.sql.BFILE bfile = this;
			getInternalConnection();
			return dBAccess.newConversionReader(bfile, 8);
		}

		/// <summary>
		/// This method closes the BFILE.
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">get thrown if there are underlying IO problems closing the BFILE
		/// which includes the usual BFILE being closed error</exception>
		public virtual void close()
		{
			getDBAccess().close(this);
		}

		/// <summary>
		/// This method closes the <b>opened</b> BFILE. 
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">get thrown if there are underlying IO problems closing the BFILE
		/// which includes the usual BFILE being closed error</exception>
		public virtual void closeFile()
		{
			getDBAccess().closeFile(this);
		}

		/// <summary>
		/// This method is to check the existence of the file for this BFILE.
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">throws if there's anything wrong with the file access</exception>
		public virtual bool fileExists()
		{
			return getDBAccess().fileExists(this);
		}

		/// <summary>
		/// Retrieve the contents of an external LOB as an
		/// input stream, starting from the specified position, l. The
		/// contents of the external LOB can then be read from the input stream.
		/// 
		/// The method reads the BFILE through an input stream. Each call
		/// to the read() method of the input stream will return the
		/// byte at the next offset, or if the end of the BFILE has
		/// been reached, it will return -1.
		/// </summary>
		/// <param name="l">The position from where getBinaryStream should start reading
		/// l denotes the relative position from the beginning of the stream
		/// The values of this param can range from 1 - length of the lob.</param>
		/// <exception cref="global::java.sql.SQLException">if there are errors reading from the external LOB</exception>
		/// <returns>
		/// a stream containing the data in the BLOB.
		/// </returns>
		public virtual global::java.io.InputStream getBinaryStream(long l)
		{
			return getDBAccess().newInputStream(this, 32512, l);
		}

		/// <summary>
		/// Get bytes from the file referenced by the locator
		/// </summary>
		/// <param name="l">start position</param>
		/// <param name="i">number of bytes to read</param>
		/// <returns>
		/// bytes read. If the file has fewer bytes than requested,
		/// byte[] will contain the bytes actually read. If the file
		/// is empty, byte[] will be empty (size 0).
		/// </returns>
		/// <exception cref="global::java.sql.SQLException">if there are problems reading the file</exception>
		public virtual byte[] getBytes(long l, int i)
		{
			// Positions start at 1 and a negative count is rejected with error 68. Note that
			// check_error may return in some cases, so the code below still guards i == 0.
			if (l < 1L || i < 0)
			{
				global::oracle.jdbc.dbaccess.DBError.check_error(68, null);
			}
			// A zero-length request returns an empty array without a call to the server.
			if (i == 0)
			{
				return new byte[0];
			}
			byte[] buffer = new byte[i];
			// The read may return fewer bytes than asked for. For example, asking for 100 bytes at
			// position 1 of a 40-byte file gives 40, and the result is trimmed to 40.
			long bytesRead = getBytes(l, i, buffer);
			if (bytesRead > 0L)
			{
				// When the full count arrives, the buffer is returned as is with no copy.
				if (bytesRead == i)
				{
					return buffer;
				}
				byte[] trimmed = new byte[(int)bytesRead];
				global::IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(buffer, 0, trimmed, 0, (int)bytesRead);
				return trimmed;
			}
			// Zero or negative counts, such as reading past the end or an empty file, give an
			// empty array and never null.
			return new byte[0];
		}

		/// <summary>
		/// Return a connection instance to which this BFILE belongs and currently is being processed by
		/// DbAccess
		/// </summary>
		public override global::oracle.jdbc.driver.OracleConnection getConnection()
		{
			return base.getConnection();
		}

		/// <summary>
		/// convenience method of getting directory alias for a lob.
		/// </summary>
		/// <returns>the directory alias name</returns>
		/// <exception cref="global::java.sql.SQLException">if the underlying implementation had problems determining the
		/// directory alias</exception>
		public virtual string getDirAlias()
		{
			return getDBAccess().getDirAlias(this);
		}

		/// <summary>
		/// Overridden phony method from Datum
		/// </summary>
		public override global::java.sql.Connection getJavaSqlConnection()
		{
			return base.getJavaSqlConnection();
		}

		/// <summary>
		/// Alias for getBytes()
		/// </summary>
		/// <returns>the raw bytes of the locator</returns>
		public virtual byte[] getLocator()
		{
			// getBytes() here is the inherited Datum accessor for the locator bytes, not the
			// file-reading overloads above.
			return getBytes();
		}

		/// <summary>
		/// convenience method of getting full file name for a lob.
		/// </summary>
		/// <returns>the file name</returns>
		/// <exception cref="global::java.sql.SQLException">if the underlying implementation had problems determining the
		/// filename</exception>
		public virtual string getName()
		{
			return getDBAccess().getName(this);
		}

		/// <summary>
		/// to check if the conversion if valid
		/// </summary>
		public override bool isConvertibleTo(global::java.lang.Class c)
		{
			string name = c.getName();
			bool result;
			// Only InputStream and Reader targets count as convertible, matching the stream
			// accessors; the comparison is on the exact class name, so subclasses do not match.
			if (global::java.lang.String.instancehelper_compareTo(name, "java.io.InputStream") != 0 && global::java.lang.String.instancehelper_compareTo(name, "java.io.Reader") != 0)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Method to check if the file is open or not.
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">If the method fails the main reason would be that the file
		/// is not available or the directory alias was wrongly set.</exception>
		public virtual bool isFileOpen()
		{
			return getDBAccess().isFileOpen(this);
		}

		/// <summary>
		/// Method to check if the file referened by the locator is
		/// open or not.<br>
		/// 
		/// The support for the following method has been provided on
		/// the server-side via a PL/SQL routine. From the user point of
		/// view, following is a basic description of the method.
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">if there are problems determine file open or not</exception>
		public virtual bool isOpen()
		{
			return getDBAccess().isOpen(this);
		}

		/// <summary>
		/// Find the length (in bytes) of the file
		/// referenced by the locator
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">if there are problems determining the file length
		/// from the file itself</exception>
		public virtual long length()
		{
			return getDBAccess().length(this);
		}

		/// <summary>
		/// Overridden phony method from Datum
		/// 
		/// To create a new array of BFILEs containing i elements
		/// Usually used by JPublisher generated classes
		/// </summary>
		/// <param name="i">the number of array elements</param>
		[global::IKVM.Attributes.LineNumberTableAttribute(873)]
		public override object makeJdbcArray(int i)
		{
			return new global::oracle.sql.BFILE[i];
		}

		/// <summary>
		/// Method to 'open' the file, so that read operations can
		/// be performed on it. Opening an already opened file
		/// will throw an exception. This is for read operations
		/// only. Only read access is allowed currently.
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">If the method call fails</exception>
		public virtual void open()
		{
			// 0 is MODE_READONLY; the no-argument open always asks for read-only.
			getDBAccess().open(this, 0);
		}

		/// <summary>
		/// Method to open the file - in the specified mode
		/// The only mode supported currently is the
		/// read mode, i.e int i = 0
		/// </summary>
		/// <param name="i">the file open mode</param>
		/// <exception cref="global::java.sql.SQLException">If opening the file fails, or if an unsupported
		/// mode is used</exception>
		public virtual void open(int i)
		{
			// Any mode other than 0 (MODE_READONLY), including MODE_READWRITE, is refused with
			// error 102 before the server is contacted.
			if (i != 0)
			{
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(102);
			}
			getDBAccess().open(this, i);
		}

		/// <summary>
		/// Method to open the file, i.e map the locator to the actual
		/// file on the server.
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">If opening the file fails. The file opening can
		/// fail due to a variety of reasons, few being, the file or
		/// the directory doesn't exist, no read permissions etc.</exception>
		public virtual void openFile()
		{
			getDBAccess().openFile(this);
		}

		/// <summary>
		/// Similar to a strpos operation, returns the relative position of
		/// the specified pattern.
		/// </summary>
		/// <param name="bfile">the pattern that needs to be checked for</param>
		/// <param name="l">relative position in the file from where the pattern check
		/// should start</param>
		/// <returns>the relative position if the pattern exists, -1 otherwise.</returns>
		/// <exception cref="global::java.sql.SQLException">if there are problems checking the pattern</exception>
		public virtual long position(global::oracle.sql.BFILE bfile, long l)
		{
			return getDBAccess().position(this, bfile, l);
		}

		/// <summary>
		/// Similar to a strpos operation, returns the relative position of
		/// the specified pattern.
		/// </summary>
		/// <param name="barr">the pattern that needs to be checked for</param>
		/// <param name="l">relative position in the file from where the pattern check
		/// should start</param>
		/// <returns>the relative position if the pattern exists, -1 otherwise.</returns>
		/// <exception cref="global::java.sql.SQLException">if there are problems checking the pattern</exception>
		public virtual long position(byte[] barr, long l)
		{
			return getDBAccess().position(this, barr, l);
		}

		/// <summary>
		/// Set the locator's bytes.
		/// </summary>
		/// <param name="barr">The new locator bytes</param>
		public virtual void setLocator(byte[] barr)
		{
			setBytes(barr);
		}

		/// <summary>
		/// A convenient version of toJdbc()
		/// 
		/// @since   8.2
		/// </summary>
		[global::IKVM.Attributes.ThrowsAttribute(typeof(global::java.sql.SQLException))]
		public override object toJdbc()
		{
			// A BFILE has no separate JDBC form, so the object itself is the JDBC value.
			return this;
		}
	}
}
