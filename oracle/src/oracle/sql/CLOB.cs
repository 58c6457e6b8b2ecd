/*
 * Wraps a database character large-object locator so that Java code can read, write, search and
 * manage the object through a per-connection ClobDBAccess. The locator bytes live in the
 * DatumWithConnection base. The public constructors derive csform from those bytes, bind the
 * physical connection and create the access object at once, while the protected no-argument path
 * used by empty_lob leaves access unset. Nearly every operation calls getDBAccess() and forwards
 * this instance, so the access object does the real work. Stream factories size their buffers with
 * getBufferSize, which works from a chunk size that is fetched once and cached.
 */
using java.lang;
using java.io;
using java.sql;
using oracle.jdbc.driver;
using oracle.jdbc.dbaccess;
namespace oracle.sql
{
	/// <summary>
	/// Implements java.sql.Clob on top of DatumWithConnection, so an instance can be handed out
	/// directly as the JDBC value; toJdbc returns the instance itself.
	/// </summary>
	[global::IKVM.Attributes.Implements(new string[] { "java.sql.Clob" })]
	public class CLOB : DatumWithConnection, java.sql.Clob
	{
		// Cap on the buffer size given to every stream. getBufferSize uses the same 32768 as a
		// literal, so change both together.
		public const int MAX_CHUNK_SIZE = 32768;
		// Durations accepted by createTemporary; any other value there raises driver error 68.
		public const int DURATION_SESSION = 1;
		public const int DURATION_CALL = 2;
		// Modes meant for open. open forwards its argument without checking it, so any validation
		// happens in the access object.
		public const int MODE_READONLY = 0;
		public const int MODE_READWRITE = 1;
		// Access object that all operations delegate to. It stays null after the no-argument
		// constructor until getDBAccess creates one.
		internal ClobDBAccess m_dbaccess;
		// Cached chunk size. -1, or any value that is not above zero, means unknown, and
		// getChunkSize then asks the database again.
		private int m_dbChunkSize;
		// Character-set form. 2 makes isNCLOB true and 1 is set for other non-null locators. It
		// stays 0 when no locator bytes were given or the no-argument constructor ran.
		private short csform;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(83)]
		protected internal CLOB()
		{
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 63, 169, 131, 109, 39, 162, 231, 79, 102, 103, 113, 231, 35 })]
		public CLOB(oracle.jdbc.OracleConnection oc, byte[] barr)
			: base(barr)
		{
			// A null locator leaves csform at 0, so such a CLOB never reports itself as NCLOB
			// unless the three-argument constructor sets the form.
			if (barr != null)
			{
				// Reads the top two bits of locator byte 5. The bit pattern 01 selects form 2 and
				// any other pattern selects 1; for example 0x58 & 0xC0 = 0x40 gives 2, while 0x18
				// & 0xC0 = 0 gives 1.
				if ((barr[5] & 192) == 64)
				{
					csform = 2;
				}
				else
				{
					csform = 1;
				}
			}
			// The base constructor has already stored barr, so a null connection fails here after
			// the locator is set but before any access object exists.
			DatumWithConnection.assertNotNull(oc);
			setPhysicalConnectionOf(oc);
			// Casts to the internal connection interface, which offers createClobDBAccess; a
			// connection that does not implement it fails this cast.
			this.m_dbaccess = ((global::oracle.jdbc.@internal.OracleConnection)oc).createClobDBAccess();
			// Makes the first getChunkSize call query the database.
			this.m_dbChunkSize = -1;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 153, 238, 51 })]
		public virtual void freeTemporary()
		{
			// Forwards to the access object, which decides how a locator that is not temporary is
			// handled.
			this.getDBAccess().freeTemporary(this);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(342)]
		public virtual InputStream getAsciiStream()
		{
			// Reads from offset 0 with a buffer sized to a whole number of chunks.
			return this.getDBAccess().newInputStream(this, this.getBufferSize(), 0L);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 63, 103, 98, 140, 6, 226, 70, 242, 77 })]
		public virtual int getBufferSize()
		{
			int chunkSize = this.getChunkSize();
			int bufferSize;
			// Chunk sizes at or above the cap, or not yet positive, fall back to the full 32768.
			if (chunkSize >= 32768 || chunkSize <= 0)
			{
				bufferSize = 32768;
			}
			else
			{
				// Rounds 32768 down to a multiple of the chunk size. A chunk of 8132 gives 32768 /
				// 8132 = 4, so the buffer is 4 * 8132 = 32528.
				bufferSize = 32768 / chunkSize * chunkSize;
			}
			return bufferSize;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(317)]
		public virtual Reader getCharacterStream()
		{
			return this.getDBAccess().newReader(this, this.getBufferSize(), 0L);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(428)]
		public virtual int getChars(long l, int i, char[] charr)
		{
			// Position l and count i are passed on unchecked. The return value is the number of
			// characters placed into charr, and getSubString relies on it.
			return this.getDBAccess().getChars(this, l, i, charr);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 36, 137, 146 })]
		public virtual int getChunkSize()
		{
			// Only a positive value stays cached, so a database answer of 0 or less is fetched
			// again on every call.
			if (this.m_dbChunkSize <= 0)
			{
				this.m_dbChunkSize = this.getDBAccess().getChunkSize(this);
			}
			return this.m_dbChunkSize;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 165, 33, 136, 232, 77, 135, 241, 77 })]
		public virtual ClobDBAccess getDBAccess()
		{
			// Creates the access object lazily for instances built without a connection.
			if (this.m_dbaccess == null)
			{
				// An empty locator has no connection to build access from, so it raises driver
				// error 98 instead. Every delegating method therefore fails this way on a CLOB
				// from empty_lob that never received an access object.
				if (this.isEmptyLob())
				{
					DBError.throwSqlException(98);
				}
				this.m_dbaccess = this.getInternalConnection().createClobDBAccess();
			}
			return this.m_dbaccess;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 165, 83, 102, 39 })]
		public static ClobDBAccess getDBAccess(Connection c)
		{
			// Unwraps any java.sql.Connection to its physical driver connection before creating
			// access; createTemporary uses this path.
			return oracle.jdbc.driver.OracleConnection.physicalConnectionWithin(c).createClobDBAccess();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(776)]
		public virtual bool isEmptyLob()
		{
			int empty;
			// Tests bit 16 of locator byte 5. empty_lob sets that byte to 24, and 24 & 16 = 16, so
			// its locator reports empty.
			if ((shareBytes()[5] & 16) == 0)
			{
				empty = 0;
			}
			else
			{
				empty = 1;
			}
			return empty != 0;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(1059)]
		public virtual bool isTemporary()
		{
			// Temporariness is asked of the database through the access object, not read from the
			// locator bytes.
			return this.getDBAccess().isTemporary(this);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 172, 105, 40, 230, 77 })]
		public virtual int putChars(long l, char[] charr)
		{
			// A null array is sent with length 0 instead of reading the length of null; the access
			// object decides what such a write means.
			return this.getDBAccess().putChars(this, l, charr, charr == null ? 0 : charr.Length);
		}
		// Convenience form with no locator: csform stays 0, and the connection is still checked
		// and bound.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 42, 10 })]
		public CLOB(oracle.jdbc.OracleConnection oc)
			: this(oc, null)
		{
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 103, 66, 234, 77, 231, 48 })]
		public CLOB(oracle.jdbc.OracleConnection oc, byte[] barr, short s)
			: this(oc, barr)
		{
			// Runs after the two-argument constructor, so an explicit form overrides the one
			// derived from byte 5.
			this.csform = s;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(1350)]
		public override InputStream asciiStreamValue()
		{
			return this.getAsciiStream();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(1373)]
		public override InputStream binaryStreamValue()
		{
			// Returns the same ASCII stream as asciiStreamValue, starting at offset 0.
			return this.getAsciiStream();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(1327)]
		public override Reader characterStreamValue()
		{
			return this.getCharacterStream();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 219, 238, 51 })]
		public virtual void close()
		{
			// Closes through the access object; it pairs with open.
			this.getDBAccess().close(this);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 163, 66, 99, 100, 228, 79, 167, 38, 129 })]
		public static CLOB createTemporary(Connection c, bool b, int i)
		{
			// The flag is turned into 0 or 1 and back into a bool before the call, so only its
			// truth value reaches the access object.
			int cache = b ? 1 : 0;
			// Rejects a null connection, and any duration other than DURATION_SESSION or
			// DURATION_CALL, with driver error 68 before the connection is unwrapped.
			if ((c == null || ((i != 1) && (i != 2))) == true)
			{
				DBError.throwSqlException(68);
			}
			oracle.jdbc.@internal.OracleConnection physicalConnectionWithin = oracle.jdbc.driver.OracleConnection.physicalConnectionWithin(c);
			// The access object built for the unwrapped connection creates the temporary CLOB, so
			// the returned instance belongs to that physical connection.
			return CLOB.getDBAccess(physicalConnectionWithin).createTemporaryClob(physicalConnectionWithin, cache != 0, i);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 122, 104, 101, 133, 102, 103 })]
		public static CLOB empty_lob()
		{
			// Builds an 86-byte locator with only bytes 1 and 5 set. Byte 5 = 24 has bit 16 set,
			// so isEmptyLob is true, and its top two bits are 00.
			byte[] locator = new byte[86];
			locator[1] = 84;
			locator[5] = 24;
			// The no-argument constructor binds no connection and no access object, so any
			// operation that needs the database reaches error 98 in getDBAccess.
			CLOB clob = new CLOB();
			clob.setShareBytes(locator);
			return clob;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 102, 132, 232, 49 })]
		public static void freeTemporary(CLOB clob)
		{
			// Static form that accepts null: a null CLOB is a silent no-op.
			if (clob == null)
			{
				return;
			}
			clob.freeTemporary();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(474)]
		public virtual OutputStream getAsciiOutputStream()
		{
			return this.getDBAccess().newOutputStream(this, this.getBufferSize(), 0L);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(800)]
		public virtual OutputStream getAsciiOutputStream(long l)
		{
			// Writing starts at position l, which is passed to the access object unchecked.
			return this.getDBAccess().newOutputStream(this, this.getBufferSize(), l);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(848)]
		public virtual InputStream getAsciiStream(long l)
		{
			return this.getDBAccess().newInputStream(this, this.getBufferSize(), l);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(451)]
		public virtual Writer getCharacterOutputStream()
		{
			return this.getDBAccess().newWriter(this, this.getBufferSize(), 0L);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(824)]
		public virtual Writer getCharacterOutputStream(long l)
		{
			return this.getDBAccess().newWriter(this, this.getBufferSize(), l);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(872)]
		public virtual Reader getCharacterStream(long l)
		{
			return this.getDBAccess().newReader(this, this.getBufferSize(), l);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(1484)]
		public override oracle.jdbc.driver.OracleConnection getConnection()
		{
			// Overrides only to forward to the base, with no CLOB-specific behaviour.
			return base.getConnection();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(1481)]
		public override Connection getJavaSqlConnection()
		{
			return base.getJavaSqlConnection();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(494)]
		public virtual byte[] getLocator()
		{
			// Returns the locator through getBytes, while isEmptyLob reads it through shareBytes.
			return this.getBytes();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 133, 233, 78, 140, 130, 99, 38, 194, 135, 138, 132, 9, 226, 70, 230, 78 })]
		public virtual string getSubString(long l, int i)
		{
			// Positions start at 1. A position l below 1 or a negative length goes to check_error
			// with code 68 and the method name.
			if (i < 0 || l < 1L)
			{
				DBError.check_error(68, "getSubString");
			}
			string result;
			// A length of 0 returns an empty string without touching the database.
			if (i == 0)
			{
				result = "";
			}
			else
			{
				char[] buffer = new char[i];
				// If getChars reports fewer than i characters, only that many are copied into the
				// result; a report of 0 or less yields an empty string.
				int read = this.getChars(l, i, buffer);
				if (read > 0)
				{
					result = new string(buffer, 0, read);
				}
				else
				{
					result = "";
				}
			}
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 164, 163, 135, 109, 45 })]
		public override bool isConvertibleTo(Class c)
		{
			string name = c.getName();
			int convertible;
			// Matches exact names by ordinal comparison. Only java.io.InputStream and
			// java.io.Reader are accepted, not their subclasses.
			if (string.CompareOrdinal(name, "java.io.InputStream") != 0 && string.CompareOrdinal(name, "java.io.Reader") != 0)
			{
				convertible = 0;
			}
			else
			{
				convertible = 1;
			}
			return convertible != 0;
		}
		public virtual bool isNCLOB()
		{
			// True only for form 2, set either from locator byte 5 or by the three-argument
			// constructor.
			return csform == 2;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(1122)]
		public virtual bool isOpen()
		{
			return this.getDBAccess().isOpen(this);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 129, 101 })]
		public static bool isTemporary(CLOB clob)
		{
			// Static form that accepts null: a null CLOB reports false without any database call.
			if (clob == null)
			{
				return false;
			}
			return clob.isTemporary();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(214)]
		public virtual long length()
		{
			// The length comes from the database on each call; unlike the chunk size, it is not
			// cached.
			return this.getDBAccess().length(this);
		}
		[global::IKVM.Attributes.LineNumberTable(1407)]
		public override object makeJdbcArray(int i)
		{
			// Returns an array of i empty slots typed as CLOB for the caller to fill.
			return new CLOB[i];
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 198, 239, 51 })]
		public virtual void open(int i)
		{
			// The mode is forwarded as given; MODE_READONLY and MODE_READWRITE are the values
			// declared for it.
			this.getDBAccess().open(this, i);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(369)]
		public virtual long position(string str, long l)
		{
			return this.getDBAccess().position(this, str, l);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(397)]
		public virtual long position(java.sql.Clob c, long l)
		{
			// The pattern must be a CLOB, because the cast fails for any other java.sql.Clob
			// implementation.
			return this.getDBAccess().position(this, (CLOB)c, l);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(583)]
		public virtual int putChars(long l, char[] charr, int i)
		{
			// Unlike the two-argument overload, the count i is sent as given, so it can differ
			// from the array length.
			return this.getDBAccess().putChars(this, l, charr, i);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 239, 229, 78, 140, 98, 107, 238, 76 })]
		public virtual int putString(long l, string str)
		{
			// Positions start at 1; a position l below 1 goes to check_error with code 68.
			if (l < 1L)
			{
				DBError.check_error(68, "putString()");
			}
			int written = 0;
			// A null or empty string writes nothing and returns 0 without a database call.
			// Otherwise the whole string goes through putChars, whose count is returned.
			if (str != null && str.Length != 0)
			{
				written = this.putChars(l, str.ToCharArray());
			}
			return written;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 164, 60, 101 })]
		public virtual java.io.OutputStream setAsciiStream(long l)
		{
			// This JDBC entry point leads to the unsupported-feature exception;
			// getAsciiOutputStream(long) is the path that returns a stream at a position.
			DBError.throwUnsupportedFeatureSqlException();
			return null;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 164, 84, 101 })]
		public virtual Writer setCharacterStream(long l)
		{
			// Behaves like setAsciiStream; getCharacterOutputStream(long) is the path that returns
			// a writer at a position.
			DBError.throwUnsupportedFeatureSqlException();
			return null;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 144, 233, 51 })]
		public virtual void setLocator(byte[] barr)
		{
			// Replaces the locator bytes through the base. csform and the cached chunk size are
			// not recomputed here.
			this.setBytes(barr);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 164, 10, 101 })]
		public virtual int setString(long l, string str)
		{
			// Leads to the unsupported-feature exception; putString is the method that writes a
			// string at a position.
			DBError.throwUnsupportedFeatureSqlException();
			return -1;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 164, 37, 101 })]
		public virtual int setString(long l, string str, int i1, int i2)
		{
			// Same as the two-argument setString; -1 is what a caller would see only if that call
			// returned.
			DBError.throwUnsupportedFeatureSqlException();
			return -1;
		}
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		public override object toJdbc()
		{
			return this;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 13, 229, 78, 135, 239, 35 })]
		public virtual void trim(long l)
		{
			// A negative length raises driver error 68, while 0 is passed on to the access object.
			if (l < 0L)
			{
				DBError.throwSqlException(68);
			}
			this.getDBAccess().trim(this, l);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 164, 104, 231, 61 })]
		public virtual void truncate(long l)
		{
			// Unlike trim, this JDBC method leads to the unsupported-feature exception.
			DBError.throwUnsupportedFeatureSqlException();
		}
		[global::IKVM.Attributes.HideFromJava]
		void java.sql.Clob.free()
		{
			// Explicit interface members hidden from Java. A call to free through java.sql.Clob
			// ends in AbstractMethodError, which names the method signature.
			throw new global::java.lang.AbstractMethodError("oracle.sql.CLOB.free()V");
		}
		[global::IKVM.Attributes.HideFromJava]
		Reader java.sql.Clob.getCharacterStream(long pos, long length)
		{
			// The two-argument getCharacterStream behaves the same way; getCharacterStream(long)
			// and getSubString on the class itself reach the data.
			throw new global::java.lang.AbstractMethodError("oracle.sql.CLOB.getCharacterStream(JJ)Ljava.io.Reader;");
		}
	}
}
