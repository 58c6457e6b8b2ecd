using IKVM.Attributes;
using oracle.jdbc.oracore;
using oracle.sql;

namespace oracle.jdbc.dbaccess
{
	/// <summary>
	/// The wire protocol a connection talks through: the factories for data sets, items and
	/// types, the statement calls the driver makes on the server, and the LOB and BFILE
	/// operations. Every operation goes to an Oracle server; the thin protocol's
	/// oracle.jdbc.ttc7.TTC7Protocol implements it.
	/// </summary>
	[Throws(new string[] { "java.sql.SQLException" })]
	public abstract class DBAccess : java.lang.Object
	{
		public abstract DBDataSet createDBDataSet(oracle.jdbc.driver.OracleConnection oc, oracle.jdbc.driver.OracleStatement os, int i1, int i2);

		public abstract DBItem createDBItem(DBType dbt);

		public abstract DBType createDBType(int i, bool b);

		public abstract DBType createDBType(int i, bool b1, bool b2);

		public abstract DBType createDBType(int i, bool b, short s);

		public abstract short getVersionNumber();

		public abstract int getDefaultStreamChunkSize();

		public abstract int getNlsRatio();

		public abstract int getC2SNlsRatio();

		public abstract int getMinAsciiStreamSize(oracle.jdbc.driver.OracleConnection oc, int i);

		public abstract int fetch(DBStatement dbs, DBDataSet dbds, int i);

		public abstract int read(DBStatement dbs, byte[] barr, int i1, int i2);

		public abstract void closeQuery(DBStatement dbs);

		public abstract TypeDescriptor getAnyDataEmbTypeDesc(DBStatement dbs, DBDataSet dbds, OracleTypeADT ota, int i1, int i2);

		public abstract int getAnyDataEmbDataPos(DBStatement dbs, int i1, int i2);

		public abstract void getOracleTypeADT(OracleTypeADT ota);

		public abstract void getForm(OracleTypeADT ota, OracleTypeCLOB otc, int i);

		public abstract Datum createTemporaryLob(java.sql.Connection c, bool b, int i1, int i2);

		public abstract void freeTemporaryLob(java.sql.Connection c, Datum d, int i);

		public abstract bool isTemporaryLob(java.sql.Connection c, Datum d, int i);

		public abstract void openLob(java.sql.Connection c, Datum d, int i1, int i2);

		public abstract void closeLob(java.sql.Connection c, Datum d, int i);

		public abstract bool isLobOpen(java.sql.Connection c, Datum d, int i);

		public abstract void trimLob(java.sql.Connection c, Datum d, int i, long l);

		public abstract long lobLength(Datum d);

		public abstract long getLobChunkSize(Datum d);

		public abstract long lobRead(Datum d, long l1, long l2, byte[] barr);

		public abstract long lobRead(Datum d, long l1, long l2, char[] charr);

		public abstract long lobWrite(Datum d, long l, byte[] barr, int i);

		public abstract long lobWrite(Datum d, long l, char[] charr, int i);

		public abstract long hasPattern(Datum d, byte[] barr, long l);

		public abstract long hasPattern(Datum d, char[] charr, long l);

		public abstract long isSubLob(Datum d1, Datum d2, long l);

		public abstract void fileOpen(BFILE bf);

		public abstract void fileClose(BFILE bf);

		public abstract bool fileExists(BFILE bf);

		public abstract bool fileIsOpen(BFILE bf);

		public abstract string fileGetDirAlias(BFILE bf);

		public abstract string fileGetName(BFILE bf);

		// The session and statement calls the driver's connection and statements make.
		/// <summary>Opens the session of the connection; answers the character-set conversion the server negotiated.</summary>
		public abstract DBConversion logon(oracle.jdbc.driver.OracleConnection oc, string user, string password, string database, java.util.Properties info);
		public abstract void logoff();
		public abstract void commit();
		public abstract void rollback();
		public abstract void setAutoCommit(bool autoCommit);
		public abstract void cancel();
		public abstract string getVersion();
		public abstract string getSessionTimeZone();
		public abstract bool getBigEndian();
		public abstract java.util.Properties getDBAccessProperties();
		public abstract byte[] getFDO(bool refresh);
		public abstract void setFDO(byte[] fdo);
		public abstract oracle.sql.BfileDBAccess createBfileDBAccess();
		public abstract oracle.sql.BlobDBAccess createBlobDBAccess();
		public abstract oracle.sql.ClobDBAccess createClobDBAccess();
		public abstract DBStatement createDBStatement();
		/// <summary>A statement over a cursor the server returned as a column or out value.</summary>
		public abstract DBStatement createCursorStatement(byte[] cursor);
		public abstract void closeStatement(DBStatement dbs);
		/// <summary>Parses (when asked), binds and executes; a query's first rows land in its defines. Answers rows fetched or rows changed.</summary>
		public abstract int executeFetch(DBStatement dbs, byte sqlKind, string sql, DBDataSet binds, DBDataSet outBinds, DBDataSet defines, bool parse, int prefetch);
		/// <summary>The define set the server described for a query executed without user defines.</summary>
		public abstract DBDataSet getDefines(DBStatement dbs);
		public abstract void describe(DBStatement dbs, string sql);
		public abstract DBColumn[] getDescription(DBStatement dbs);
	}
}
