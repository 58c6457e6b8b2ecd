/*
 * Wraps a database large-object locator, held as the datum's raw bytes, and forwards nearly every
 * operation to a BlobDBAccess obtained from the owning connection. The public constructor binds a
 * connection and creates that access object at once. A BLOB built by empty_lob has no connection,
 * and getDBAccess creates its access object on first use. Reads, writes and streams all go through
 * getDBAccess, and stream buffers are sized by getBufferSize, which relies on the chunk size
 * cached in m_dbChunkSize. Static helpers create, test and free temporary BLOBs from a plain
 * java.sql.Connection by first resolving its physical connection.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System;
using System.Runtime.CompilerServices;
namespace oracle.sql
{
	[Implements(new string[]
	{
		"java.sql.Blob"
	})]
	public class BLOB : DatumWithConnection, java.sql.Blob
	{
		// Upper bound for stream buffers; getBufferSize uses the same value, 32768, as a literal.
		public const int MAX_CHUNK_SIZE = 32768;
		// createTemporary accepts only this value or DURATION_CALL as its duration argument.
		public const int DURATION_SESSION = 1;
		public const int DURATION_CALL = 2;
		public const int MODE_READONLY = 0;
		public const int MODE_READWRITE = 1;
		// Set by the connecting constructor, or lazily by getDBAccess; it stays null for a BLOB
		// made through the protected constructor until first use.
		internal BlobDBAccess m_dbaccess;
		// Cached server chunk size. Any non-positive value, including the initial -1, means
		// getChunkSize has to ask the database again.
		internal int m_dbChunkSize;
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(75)]
		protected internal BLOB()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			57,
			233,
			76,
			102,
			103,
			113,
			231,
			46
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public BLOB(oracle.jdbc.OracleConnection oc, byte[] barr) : base(barr)
		{
			DatumWithConnection.assertNotNull(oc);
			// The physical connection has to be recorded before getPhysicalConnection can supply
			// the access object on the next line.
			this.setPhysicalConnectionOf(oc);
			this.m_dbaccess = this.getPhysicalConnection().createBlobDBAccess();
			// The -1 marks the chunk size as unknown, so the first getChunkSize call queries the
			// database.
			this.m_dbChunkSize = -1;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			162,
			216,
			238,
			51
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual void freeTemporary()
		{
			this.getDBAccess().freeTemporary(this);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(250), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual java.io.InputStream getBinaryStream()
		{
			// Reading starts at offset 0, and the buffer is sized as a whole number of chunks.
			return this.getDBAccess().newInputStream(this, this.getBufferSize(), 0L);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			161,
			145,
			103,
			130,
			140,
			6,
			226,
			70,
			242,
			77
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual int getBufferSize()
		{
			// The result is a multiple of the chunk size that fits in 32768. For example, a chunk
			// of 8132 gives 32768 / 8132 = 4, and 4 * 8132 = 32528. A chunk of 0 or of 32768 and
			// above falls back to 32768.
			int chunkSize = this.getChunkSize();
			int result;
			if (chunkSize >= 32768 || chunkSize <= 0)
			{
				result = 32768;
			}
			else
			{
				result = 32768 / chunkSize * chunkSize;
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(334), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual int getBytes(long l, int i, byte[] barr)
		{
			// Fills barr starting at 1-based position l and returns the count the access object
			// reports; the two-argument getBytes builds on this.
			return this.getDBAccess().getBytes(this, l, i, barr);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			161,
			106,
			137,
			242,
			77
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual int getChunkSize()
		{
			// Only positive answers are cached, so a zero or negative result is fetched again on
			// every call.
			if (this.m_dbChunkSize <= 0)
			{
				this.m_dbChunkSize = this.getDBAccess().getChunkSize(this);
			}
			return this.m_dbChunkSize;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			164,
			75,
			136,
			232,
			77,
			135,
			241,
			77
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual BlobDBAccess getDBAccess()
		{
			// The access object is created lazily, from the internal connection, the first time
			// any forwarded operation needs it.
			if (this.m_dbaccess == null)
			{
				// A locator flagged as empty gets no access object. One built by empty_lob has
				// m_dbaccess null and the empty bit set, so it reaches the error 98 report here.
				if (this.isEmptyLob())
				{
					oracle.jdbc.dbaccess.DBError.throwSqlException(98);
				}
				this.m_dbaccess = this.getInternalConnection().createBlobDBAccess();
			}
			return this.m_dbaccess;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			164,
			125,
			102,
			39
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public static BlobDBAccess getDBAccess(java.sql.Connection c)
		{
			// Resolves a wrapper connection to its physical connection and returns a fresh access
			// object from it; createTemporary relies on this because no locator exists yet.
			return oracle.jdbc.driver.OracleConnection.physicalConnectionWithin(c).createBlobDBAccess();
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			161,
			251,
			242,
			76
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual bool isEmptyLob()
		{
			// Tests bit 16 of the sixth locator byte, so the locator must hold at least six bytes.
			// empty_lob stores 24 there, and 24 & 16 = 16, so that locator reads as empty.
			return ((sbyte)this.shareBytes()[5] & 16) != 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(866), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual bool isTemporary()
		{
			return this.getDBAccess().isTemporary(this);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			34,
			10
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public BLOB(oracle.jdbc.OracleConnection oc) : this(oc, null)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			164,
			0,
			103,
			40
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public override java.io.InputStream asciiStreamValue()
		{
			BlobDBAccess dbAccess = this.getDBAccess();
			this.getInternalConnection();
			return dbAccess.newConversionInputStream(this, 2);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(1162), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public override java.io.InputStream binaryStreamValue()
		{
			// Same stream as getBinaryStream, reading from offset 0.
			return this.getBinaryStream();
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			163,
			232,
			103,
			40
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public override java.io.Reader characterStreamValue()
		{
			BlobDBAccess dbAccess = this.getDBAccess();
			this.getInternalConnection();
			return dbAccess.newConversionReader(this, 8);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			163,
			25,
			238,
			51
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual void close()
		{
			this.getDBAccess().close(this);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			158,
			211,
			66,
			99,
			100,
			228,
			79,
			167,
			38,
			129
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public static BLOB createTemporary(java.sql.Connection c, bool b, int i)
		{
			// The flag is turned into 0 or 1 and back again, so the value passed on at the end
			// equals b.
			int i2 = (!b) ? 0 : 1;
			// A null connection, or a duration other than DURATION_SESSION (1) or DURATION_CALL
			// (2), is reported through DBError with code 68.
			if (c == null || (i != 1 && i != 2))
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(68);
			}
			oracle.jdbc.@internal.OracleConnection physicalConnection = oracle.jdbc.driver.OracleConnection.physicalConnectionWithin(c);
			return BLOB.getDBAccess(physicalConnection).createTemporaryBlob(physicalConnection, i2 != 0, i);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			161,
			209,
			104,
			101,
			133,
			102,
			231,
			77
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public static BLOB empty_lob()
		{
			// Builds an 86-byte locator whose byte 5 carries the flag that isEmptyLob tests. The
			// protected constructor leaves the connection and m_dbaccess unset.
			byte[] a = new byte[86];
			a[1] = 84;
			a[5] = 24;
			BLOB bLOB = new BLOB();
			bLOB.setShareBytes(a);
			return bLOB;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			162,
			166,
			100,
			232,
			50
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public static void freeTemporary(BLOB blob)
		{
			// A null argument is ignored instead of being dereferenced.
			if (blob != null)
			{
				blob.freeTemporary();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(413), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual java.io.OutputStream getBinaryOutputStream()
		{
			// Writing starts at offset 0, with the buffer sized the same way as for
			// getBinaryStream.
			return this.getDBAccess().newOutputStream(this, this.getBufferSize(), 0L);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(657), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual java.io.OutputStream getBinaryOutputStream(long l)
		{
			// Same as the overload above, but writing begins at offset l, which is passed through
			// unchecked.
			return this.getDBAccess().newOutputStream(this, this.getBufferSize(), l);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(681), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual java.io.InputStream getBinaryStream(long l)
		{
			return this.getDBAccess().newInputStream(this, this.getBufferSize(), l);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			124,
			233,
			78,
			172,
			98,
			99,
			39,
			194,
			99,
			135,
			139,
			133,
			133,
			2,
			226,
			72,
			104,
			235,
			79
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual byte[] getBytes(long l, int i)
		{
			// Positions are 1-based, so l must be at least 1, and the length i must not be
			// negative.
			if (i < 0 || l < 1L)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(68, "getBytes()");
			}
			byte[] result = null;
			// A zero length returns an empty array without contacting the database.
			if (i == 0)
			{
				result = new byte[0];
			}
			else
			{
				byte[] buffer = new byte[i];
				long bytes = this.getBytes(l, i, buffer);
				// If nothing was read, the method returns null instead of an empty array.
				if (bytes > 0L)
				{
					if (bytes == i)
					{
						result = buffer;
					}
					else
					{
						// A short read is trimmed. Asking for 100 bytes and getting 40 returns a
						// new 40-byte array holding the first 40 bytes of the buffer.
						result = new byte[checked((int)bytes)];
						ByteCodeHelper.arraycopy_primitive_1(buffer, 0, result, 0, checked((int)bytes));
					}
				}
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(1270), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public override oracle.jdbc.driver.OracleConnection getConnection()
		{
			return base.getConnection();
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(1267), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public override java.sql.Connection getJavaSqlConnection()
		{
			return base.getJavaSqlConnection();
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(433)]
		public virtual byte[] getLocator()
		{
			// Returns the datum's raw locator bytes, the same bytes isEmptyLob inspects.
			return this.getBytes();
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			163,
			206,
			135,
			109,
			45
		})]
		public override bool isConvertibleTo(java.lang.Class c)
		{
			string name = c.getName();
			// Matches the class name exactly, so only InputStream and Reader qualify and their
			// subclasses do not. These two types correspond to the stream and reader values this
			// class produces.
			return java.lang.String.instancehelper_compareTo(name, "java.io.InputStream") == 0 || java.lang.String.instancehelper_compareTo(name, "java.io.Reader") == 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(928), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual bool isOpen()
		{
			return this.getDBAccess().isOpen(this);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			162,
			192,
			101
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public static bool isTemporary(BLOB blob)
		{
			// A null BLOB counts as not temporary, and no database access takes place.
			return !(blob == null) && blob.isTemporary();
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(147), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual long length()
		{
			return this.getDBAccess().length(this);
		}
		[LineNumberTable(1193)]
		public override object makeJdbcArray(int i)
		{
			// Creates an array of i empty slots for the JDBC layer to fill.
			return new BLOB[i];
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			163,
			5,
			239,
			51
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual void open(int i)
		{
			this.getDBAccess().open(this, i);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(305), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual long position(java.sql.Blob b, long l)
		{
			// The argument is cast to BLOB, so a java.sql.Blob of another class raises
			// InvalidCastException before the database is reached.
			return this.getDBAccess().position(this, (BLOB)b, l);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(277), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual long position(byte[] barr, long l)
		{
			return this.getDBAccess().position(this, barr, l);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160,
			247,
			105,
			40
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual int putBytes(long l, byte[] barr)
		{
			// A null array is forwarded with length 0, so barr.Length is never read on null.
			return this.getDBAccess().putBytes(this, l, barr, (barr != null) ? barr.Length : 0);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(390), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual int putBytes(long l, byte[] barr, int i)
		{
			return this.getDBAccess().putBytes(this, l, barr, i);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			163,
			125,
			101
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual java.io.OutputStream setBinaryStream(long l)
		{
			oracle.jdbc.dbaccess.DBError.throwUnsupportedFeatureSqlException();
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			163,
			72,
			101
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual int setBytes(long l, byte[] barr)
		{
			oracle.jdbc.dbaccess.DBError.throwUnsupportedFeatureSqlException();
			return -1;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			163,
			102,
			101
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual int setBytes(long l, byte[] barr, int i1, int i2)
		{
			oracle.jdbc.dbaccess.DBError.throwUnsupportedFeatureSqlException();
			return -1;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			161,
			83,
			233,
			51
		})]
		public virtual void setLocator(byte[] barr)
		{
			// Replaces the raw locator through the inherited single-argument setBytes, not through
			// the positional overloads declared in this class.
			this.setBytes(barr);
		}
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public override object toJdbc()
		{
			// The datum serves as its own JDBC value.
			return this;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			162,
			78,
			229,
			77,
			135,
			239,
			36
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual void trim(long l)
		{
			// A negative length is reported with code 68 before the access object is fetched, and
			// zero passes through to the database.
			if (l < 0L)
			{
				oracle.jdbc.dbaccess.DBError.throwSqlException(68);
			}
			this.getDBAccess().trim(this, l);
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			163,
			144,
			231,
			61
		}), Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual void truncate(long l)
		{
			oracle.jdbc.dbaccess.DBError.throwUnsupportedFeatureSqlException();
		}
		[HideFromJava]
		void java.sql.Blob.free()
		{
			throw new java.lang.AbstractMethodError("oracle.sql.BLOB.free()V");
		}
		[HideFromJava]
		java.io.InputStream java.sql.Blob.getBinaryStream(long a, long b)
		{
			throw new java.lang.AbstractMethodError("oracle.sql.BLOB.getBinaryStream(JJ)Ljava.io.InputStream;");
		}
	}
}
