using IKVM.Attributes;
using oracle.jdbc.dbaccess;
using oracle.jdbc.oracore;
using oracle.net.ns;
using oracle.sql;

namespace oracle.jdbc.ttc7
{
	/// <summary>
	/// The thin protocol: a Net session to the listener (connect packet, then accept, refuse or
	/// redirect) and, over its data packets, the TTC messages the driver's calls become: protocol
	/// negotiation, logon, version, open/close cursor, the all-in-one parse/execute/fetch call,
	/// describe, commit/rollback and the LOB and BFILE operations.
	/// </summary>
	[Throws(new string[] { "java.sql.SQLException" })]
	public class TTC7Protocol : DBAccess, Communication
	{
		private oracle.jdbc.driver.OracleConnection connection;
		private SessionAtts sAtts;
		private MAREngine meg;
		private Ocommoncall commoncall;
		private Oopen oopen;
		private Oclose oclose;
		private Oall7 all7;
		private TTCAdapter adapter;
		private short versionNumber;
		private string versionText;
		private byte[] o3logSessionKey;
		private int longLeft = -1;
		private bool longChunked;
		private java.util.Properties properties;
		private readonly java.util.Hashtable described = new java.util.Hashtable();

		public TTC7Protocol()
		{
		}

		// ---- the Net session (Communication) ----

		public virtual java.io.InputStream getInputStream()
		{
			return this.sAtts.getInputStream();
		}

		public virtual java.io.OutputStream getOutputStream()
		{
			return this.sAtts.getOutputStream();
		}

		/// <summary>
		/// Resolves the address, opens the transport and sends the connect packet carrying the
		/// descriptor. An accept opens the session's data streams at the SDU agreed; a refuse ends
		/// in a NetException with the listener's reason; a redirect connects again to the address
		/// it carries.
		/// </summary>
		[Throws(new string[] { "java.io.IOException", "oracle.net.ns.NetException" })]
		public virtual void connect(string str, java.util.Properties p)
		{
			oracle.net.resolver.AddrResolution addrRes = new oracle.net.resolver.AddrResolution(str, p);
			oracle.net.nt.ConnOption option = addrRes.resolveAndExecute(addrRes.jndi ? addrRes.getTNSAddress() : str);
			while (true)
			{
				this.sAtts = new SessionAtts(option.sdu, option.tdu);
				this.sAtts.profile = new ClientProfile(p);
				this.sAtts.cOption = option;
				this.sAtts.nt = option.nt;
				this.sAtts.ntInputStream = option.nt.getInputStream();
				this.sAtts.ntOutputStream = option.nt.getOutputStream();
				this.sAtts.nsInputStream = new NetInputStream(this.sAtts);
				this.sAtts.nsOutputStream = new NetOutputStream(this.sAtts);
				new ConnectPacket(this.sAtts).send();
				Packet packet = new Packet(this.sAtts);
				packet.receive();
				switch (packet.type)
				{
				case SQLnetDef.NSPTAC:
					new AcceptPacket(packet);
					this.sAtts.nsInputStream = new NetInputStream(this.sAtts);
					this.sAtts.nsOutputStream = new NetOutputStream(this.sAtts);
					this.sAtts.connected = true;
					return;
				case SQLnetDef.NSPTRF:
				{
					RefusePacket refuse = new RefusePacket(packet);
					option.nt.disconnect();
					throw new NetException(refuse.userReason, refuse.getData());
				}
				case SQLnetDef.NSPTRD:
				{
					RedirectPacket redirect = new RedirectPacket(packet);
					option.nt.disconnect();
					option = new oracle.net.resolver.AddrResolution(redirect.getData(), p).resolveAndExecute(redirect.getData());
					continue;
				}
				case SQLnetDef.NSPTRS:
					option.nt.disconnect();
					option.connect();
					continue;
				default:
					option.nt.disconnect();
					throw new NetException(205);
				}
			}
		}

		public virtual void disconnect()
		{
			if (this.sAtts != null && this.sAtts.connected)
			{
				this.sAtts.connected = false;
				this.sAtts.nt.disconnect();
			}
		}

		/// <summary>Interrupts the call in progress with a break marker.</summary>
		[Throws(new string[] { "java.io.IOException" })]
		public virtual void sendBreak()
		{
			new MarkerPacket(this.sAtts, SQLnetDef.NSPMKBRK).send();
		}

		[Throws(new string[] { "java.io.IOException" })]
		public virtual void sendReset()
		{
			new MarkerPacket(this.sAtts, SQLnetDef.NSPMKRES).send();
		}

		public virtual void setO3logSessionKey(byte[] barr)
		{
			this.o3logSessionKey = barr;
		}

		// ---- session ----

		/// <summary>
		/// Connects, negotiates the protocol (the server's TTC version and character sets), logs on
		/// in two steps (the server's session key, then the password encrypted with it) and asks
		/// for the server's version.
		/// </summary>
		public override DBConversion logon(oracle.jdbc.driver.OracleConnection oc, string user, string password, string database, java.util.Properties info)
		{
			try
			{
				this.connection = oc;
				this.properties = info == null ? new java.util.Properties() : info;
				this.connect(database, this.properties);
				this.meg = new MAREngine(this);
				v8TTIpro pro = new v8TTIpro(this.meg);
				pro.marshal();
				this.flush();
				pro.receive();
				this.versionNumber = pro.getOracleVersion();
				this.meg.types.setVersion(this.versionNumber);
				short svrCharSet = pro.getCharacterSet();
				short ncharSet = pro.getncharCHARSET() != 0 ? pro.getncharCHARSET() : svrCharSet;
				short charSet = DBConversion.isAccessCharSetSupported(svrCharSet) ? svrCharSet : DBConversion.UTF8_CHARSET;
				this.meg.types.setFlags(charSet != svrCharSet, charSet != svrCharSet);
				this.meg.conv = new TTCConversion(svrCharSet, charSet, ncharSet);
				O3log sessionKeyCall = new O3log(this.meg, user, this.properties, 0L);
				sessionKeyCall.marshal();
				this.flush();
				sessionKeyCall.receive1st();
				O3log logonCall = new O3log(this.meg, user, password, sessionKeyCall.encryptedSK, this.properties, 0L);
				logonCall.marshal();
				this.flush();
				logonCall.receive2nd();
				this.setO3logSessionKey(logonCall.getSessionKey());
				Oversion oversion = new Oversion(this.meg);
				oversion.marshal();
				this.flush();
				oversion.receive();
				this.versionNumber = oversion.getVersionNumber();
				this.versionText = this.meg.conv.CharBytesToString(oversion.getVersion(), oversion.getVersion().Length);
				this.meg.types.setVersion(this.versionNumber);
				this.commoncall = new Ocommoncall(this.meg);
				this.oopen = new Oopen(this.meg);
				this.oclose = new Oclose(this.meg);
				this.all7 = new Oall7(this.meg);
				this.adapter = new TTCAdapter(this.meg);
				return this.meg.conv;
			}
			catch (java.io.IOException ex)
			{
				this.disconnect();
				DBError.throwSqlException(ex);
			}
			catch (java.sql.SQLException)
			{
				this.disconnect();
				throw;
			}
			return null;
		}

		public override void logoff()
		{
			try
			{
				this.commonCall(FunCodes.OLOGOFF);
			}
			finally
			{
				this.disconnect();
			}
		}

		public override void commit()
		{
			this.commonCall(FunCodes.OCOMMIT);
		}

		public override void rollback()
		{
			this.commonCall(FunCodes.OROLLBACK);
		}

		public override void setAutoCommit(bool autoCommit)
		{
			this.commonCall(autoCommit ? FunCodes.OCOMON : FunCodes.OCOMOFF);
		}

		public override void cancel()
		{
			try
			{
				this.sendBreak();
			}
			catch (java.io.IOException ex)
			{
				DBError.throwSqlException(ex);
			}
		}

		public override string getVersion()
		{
			return this.versionText;
		}

		public override short getVersionNumber()
		{
			return this.versionNumber;
		}

		/// <summary>The session's time zone is the server's default; no call here changes it.</summary>
		public override string getSessionTimeZone()
		{
			return null;
		}

		public override bool getBigEndian()
		{
			return true;
		}

		public override java.util.Properties getDBAccessProperties()
		{
			return this.properties;
		}

		public override byte[] getFDO(bool refresh)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return null;
		}

		public override void setFDO(byte[] fdo)
		{
			DBError.throwUnsupportedFeatureSqlException();
		}

		public override int getDefaultStreamChunkSize()
		{
			return this.sAtts.getSDU();
		}

		public override int getNlsRatio()
		{
			return this.meg.conv.getNLSRATIO();
		}

		public override int getC2SNlsRatio()
		{
			return this.meg.conv.getNLSRATIO();
		}

		public override int getMinAsciiStreamSize(oracle.jdbc.driver.OracleConnection oc, int i)
		{
			return i;
		}

		// ---- factories ----

		public override DBDataSet createDBDataSet(oracle.jdbc.driver.OracleConnection oc, oracle.jdbc.driver.OracleStatement os, int i1, int i2)
		{
			return new DBDataSetImpl(oc, os, i1, i2);
		}

		public override DBType createDBType(int i, bool b)
		{
			TTIoac oac = this.versionNumber >= 8000 ? new v8TTIoac(this.meg) : new TTIoac(this.meg);
			oac.type = i;
			oac.setFields(i, this.versionNumber);
			if (b)
			{
				oac.setFieldsForBinds(i, this.getC2SNlsRatio());
			}
			return oac;
		}

		public override DBType createDBType(int i, bool b1, bool b2)
		{
			return this.createDBType(i, b1);
		}

		public override DBType createDBType(int i, bool b, short s)
		{
			DBType dbt = this.createDBType(i, b);
			dbt.FormOfUse = s;
			return dbt;
		}

		public override DBItem createDBItem(DBType dbt)
		{
			switch (dbt.type)
			{
			case DBType.NAMED_TYPE:
				return new NtyTTCItem(this.meg, dbt);
			case DBType.REF_TYPE:
				return new RefTTCItem(this.meg, dbt);
			case DBType.RESULT_SET:
				return new RefCursorTTCItem(this.meg, dbt);
			}
			return dbt.is_stream ? new LongTTCItem(this.meg, dbt) : new TTCItem(this.meg, dbt);
		}

		public override oracle.sql.BfileDBAccess createBfileDBAccess()
		{
			return new LobDBAccessImpl(this.connection);
		}

		public override oracle.sql.BlobDBAccess createBlobDBAccess()
		{
			return new LobDBAccessImpl(this.connection);
		}

		public override oracle.sql.ClobDBAccess createClobDBAccess()
		{
			return new LobDBAccessImpl(this.connection);
		}

		// ---- statements ----

		/// <summary>Opens a cursor on the server for the statement.</summary>
		public override DBStatement createDBStatement()
		{
			try
			{
				this.oopen.init();
				this.oopen.marshal();
				this.flush();
				return new TTCStatement(this.oopen.receive());
			}
			catch (java.io.IOException ex)
			{
				DBError.throwSqlException(ex);
			}
			return null;
		}

		public override DBStatement createCursorStatement(byte[] cursor)
		{
			return new TTCStatement(this.meg.unmarshalRefCursor(cursor));
		}

		public override void closeStatement(DBStatement dbs)
		{
			this.closeCall((TTCStatement)dbs, FunCodes.OCLOSE);
			this.described.remove(dbs);
		}

		/// <summary>Ends the query's fetch on the server; the cursor stays open for the next execute.</summary>
		public override void closeQuery(DBStatement dbs)
		{
			this.closeCall((TTCStatement)dbs, FunCodes.OCANCEL);
		}

		/// <summary>
		/// One Oall7 call: the statement text when it is parsed, then the define and bind types and
		/// the bind rows; the reply brings the first rows of a query into its defines. A query
		/// without user defines is described first and fetched into the define set made from its
		/// columns, which getDefines hands back.
		/// </summary>
		public override int executeFetch(DBStatement dbs, byte sqlKind, string sql, DBDataSet binds, DBDataSet outBinds, DBDataSet defines, bool parse, int prefetch)
		{
			TTCStatement ttcs = (TTCStatement)dbs;
			// The driver's kinds (0 query, 1 DML/DDL, 2 PL/SQL block, 3 CALL) as Oall7 types
			// (0 query, 1 PL/SQL, 2 other).
			byte type = (byte)(sqlKind == 0 ? 0 : (sqlKind == 1 ? 2 : 1));
			if (type == 0 && defines == null)
			{
				if (parse || this.described.get(dbs) == null)
				{
					this.call(ttcs, 1, type, sql, null, null, null, 0);
					this.described.put(dbs, this.newDefines(ttcs, prefetch));
				}
				defines = (DBDataSet)this.described.get(dbs);
				parse = false;
			}
			else if (type == 0)
			{
				this.described.put(dbs, defines);
			}
			return this.call(ttcs, (byte)(parse ? 4 : 3), type, parse ? sql : "", binds, outBinds, defines, prefetch);
		}

		public override DBDataSet getDefines(DBStatement dbs)
		{
			DBDataSet defines = (DBDataSet)this.described.get(dbs);
			if (defines == null)
			{
				defines = this.newDefines((TTCStatement)dbs, this.connection.getDefaultRowPrefetch());
				this.described.put(dbs, defines);
			}
			return defines;
		}

		public override int fetch(DBStatement dbs, DBDataSet dbds, int i)
		{
			return this.call((TTCStatement)dbs, 5, 0, "", null, null, dbds, i);
		}

		public override void describe(DBStatement dbs, string sql)
		{
			this.call((TTCStatement)dbs, 1, 0, sql, null, null, null, 0);
		}

		public override DBColumn[] getDescription(DBStatement dbs)
		{
			try
			{
				Odscrarr odscrarr = this.versionNumber >= 8000 ? new v8Odscrarr(this.meg) : new Odscrarr(this.meg);
				odscrarr.init((TTCStatement)dbs, 0);
				odscrarr.marshal();
				this.flush();
				return odscrarr.receive(null);
			}
			catch (java.io.IOException ex)
			{
				DBError.throwSqlException(ex);
			}
			return null;
		}

		/// <summary>
		/// The next bytes of the LONG column i2 (1-based) the fetch stopped at, as they come: one
		/// length byte and its bytes, or the chunked form (254, then chunks until a zero length).
		/// At its end (-1) its indicator is read, then the rest of the row and of the reply.
		/// </summary>
		public override int read(DBStatement dbs, byte[] barr, int i1, int i2)
		{
			try
			{
				if (this.longLeft < 0)
				{
					int length = this.meg.unmarshalUB1();
					this.longChunked = length == MAREngine.TTCC_LNG;
					this.longLeft = this.longChunked ? this.meg.unmarshalUB1() : (this.meg.escapeSequenceNull(length) ? 0 : length);
				}
				if (this.longLeft == 0)
				{
					this.longLeft = -1;
					this.meg.processIndicator(false, 0);
					int last = this.all7.defines.numberOfColumns() - 1;
					if (i2 <= last)
					{
						this.all7.rxd.unmarshal(i2, last);
					}
					this.all7.getColumnsUptoNextSream();
					return -1;
				}
				int n = java.lang.Math.min(this.longLeft, i1);
				this.meg.unmarshalNBytes(barr, 0, n);
				this.longLeft -= n;
				if (this.longLeft == 0 && this.longChunked)
				{
					this.longLeft = this.meg.unmarshalUB1();
				}
				return n;
			}
			catch (java.io.IOException ex)
			{
				DBError.throwSqlException(ex);
			}
			return -1;
		}

		public override TypeDescriptor getAnyDataEmbTypeDesc(DBStatement dbs, DBDataSet dbds, OracleTypeADT ota, int i1, int i2)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return null;
		}

		public override int getAnyDataEmbDataPos(DBStatement dbs, int i1, int i2)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return -1;
		}

		public override void getOracleTypeADT(OracleTypeADT ota)
		{
			DBError.throwUnsupportedFeatureSqlException();
		}

		public override void getForm(OracleTypeADT ota, OracleTypeCLOB otc, int i)
		{
			DBError.throwUnsupportedFeatureSqlException();
		}

		// ---- LOBs and BFILEs ----

		private v8TTILob lobFor(Datum d)
		{
			if (d is BLOB)
			{
				return new v8TTIBlob(this.meg);
			}
			if (d is CLOB)
			{
				return new v8TTIClob(this.meg);
			}
			return new v8TTIBfile(this.meg);
		}

		private v8TTILob lobFor(int type)
		{
			return type == 2004 ? new v8TTIBlob(this.meg) : (type == 2005 ? new v8TTIClob(this.meg) : new v8TTIBfile(this.meg));
		}

		/// <summary>One LOB or BFILE call; a transport fault ends in an SQLException.</summary>
		private T lobCall<T>(global::System.Func<T> call)
		{
			try
			{
				return call();
			}
			catch (java.io.IOException ex)
			{
				DBError.throwSqlException(ex);
			}
			return default(T);
		}

		public override Datum createTemporaryLob(java.sql.Connection c, bool b, int i1, int i2)
		{
			return this.lobCall(() => this.lobFor(i2).createTemporaryLob(c, b, i1));
		}

		public override void freeTemporaryLob(java.sql.Connection c, Datum d, int i)
		{
			this.lobCall(() => { this.lobFor(i).freeTemporaryLob(d.shareBytes()); return true; });
		}

		/// <summary>A temporary LOB's locator carries the temporary flag in byte 7.</summary>
		public override bool isTemporaryLob(java.sql.Connection c, Datum d, int i)
		{
			return (d.shareBytes()[7] & 1) == 1;
		}

		public override void openLob(java.sql.Connection c, Datum d, int i1, int i2)
		{
			this.lobCall(() => this.lobFor(i2).open(d.shareBytes(), i1));
		}

		public override void closeLob(java.sql.Connection c, Datum d, int i)
		{
			this.lobCall(() => this.lobFor(i).close(d.shareBytes()));
		}

		public override bool isLobOpen(java.sql.Connection c, Datum d, int i)
		{
			return this.lobCall(() => this.lobFor(i).isOpen(d.shareBytes()));
		}

		public override void trimLob(java.sql.Connection c, Datum d, int i, long l)
		{
			this.lobCall(() => this.lobFor(i).trim(d.shareBytes(), l));
		}

		public override long lobLength(Datum d)
		{
			return this.lobCall(() => this.lobFor(d).getLength(d.shareBytes()));
		}

		public override long getLobChunkSize(Datum d)
		{
			return this.lobCall(() => this.lobFor(d).getChunkSize(d.shareBytes()));
		}

		public override long lobRead(Datum d, long l1, long l2, byte[] barr)
		{
			return this.lobCall(() => this.lobFor(d).read(d.shareBytes(), l1, l2, barr));
		}

		public override long lobRead(Datum d, long l1, long l2, char[] charr)
		{
			return this.lobCall(() => new v8TTIClob(this.meg).read(d.shareBytes(), l1, l2, ((CLOB)d).isNCLOB(), charr));
		}

		public override long lobWrite(Datum d, long l, byte[] barr, int i)
		{
			return this.lobCall(() => this.lobFor(d).write(d.shareBytes(), l, i, barr));
		}

		public override long lobWrite(Datum d, long l, char[] charr, int i)
		{
			return this.lobCall(() => new v8TTIClob(this.meg).write(d.shareBytes(), l, i, ((CLOB)d).isNCLOB(), charr));
		}

		public override long hasPattern(Datum d, byte[] barr, long l)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return 0L;
		}

		public override long hasPattern(Datum d, char[] charr, long l)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return 0L;
		}

		public override long isSubLob(Datum d1, Datum d2, long l)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return 0L;
		}

		public override void fileOpen(BFILE bf)
		{
			this.openLob(bf.getConnection(), bf, 11, -13);
		}

		public override void fileClose(BFILE bf)
		{
			this.closeLob(bf.getConnection(), bf, -13);
		}

		public override bool fileExists(BFILE bf)
		{
			return this.lobCall(() => new v8TTIBfile(this.meg).doesExist(bf.shareBytes()));
		}

		public override bool fileIsOpen(BFILE bf)
		{
			return this.isLobOpen(bf.getConnection(), bf, -13);
		}

		public override string fileGetDirAlias(BFILE bf)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return null;
		}

		public override string fileGetName(BFILE bf)
		{
			DBError.throwUnsupportedFeatureSqlException();
			return null;
		}

		// ---- the calls ----

		[Throws(new string[] { "java.io.IOException" })]
		private void flush()
		{
			this.sAtts.getOutputStream().flush();
		}

		private void commonCall(byte funCode)
		{
			try
			{
				this.commoncall.init(funCode);
				this.commoncall.marshal();
				this.flush();
				this.commoncall.receive();
			}
			catch (java.io.IOException ex)
			{
				DBError.throwSqlException(ex);
			}
		}

		private void closeCall(TTCStatement ttcs, byte funCode)
		{
			try
			{
				this.oclose.init(ttcs, funCode);
				this.oclose.marshal();
				this.flush();
				this.oclose.receive();
			}
			catch (java.io.IOException ex)
			{
				DBError.throwSqlException(ex);
			}
		}

		/// <summary>The define set of a described query: one column per described column, prefetch rows deep.</summary>
		private DBDataSet newDefines(TTCStatement ttcs, int prefetch)
		{
			DBColumn[] columns = this.getDescription(ttcs);
			DBDataSet defines = this.createDBDataSet(this.connection, null, prefetch, DBDataSet.DEFINES);
			for (int i = 0; i < columns.Length; i++)
			{
				defines.setType(i, columns[i].type, columns[i].max_length, columns[i].FormOfUse);
			}
			defines.rowCompleted(0);
			return defines;
		}

		/// <summary>
		/// Sends one Oall7 (operation 1 parse, 3 execute, 4 parse and execute, 5 fetch) with its
		/// define and bind types and bind rows after it, and reads the reply; answers the rows read
		/// or processed.
		/// </summary>
		private int call(TTCStatement ttcs, byte operation, byte type, string sql, DBDataSet binds, DBDataSet outBinds, DBDataSet defines, int prefetch)
		{
			try
			{
				TTCDataSet ttcBinds;
				if (type == 1)
				{
					ttcBinds = this.adapter.createPlsqlTTCDataSet(this.typesOf(binds), this.dataOf(binds), this.typesOf(outBinds), this.dataOf(outBinds));
				}
				else
				{
					ttcBinds = this.adapter.createNonPlsqlTTCDataSet(this.typesOf(binds), this.dataOf(binds), binds == null ? 0 : 1, true);
				}
				TTCDataSet ttcDefines = this.adapter.createNonPlsqlTTCDataSet(this.typesOf(defines), this.dataOf(defines), defines == null ? 0 : prefetch, false);
				this.all7.init(operation, type, ttcs.getCursor(), this.meg.conv.StringToCharBytes(sql), ttcBinds, ttcDefines);
				this.all7.marshal();
				ttcDefines.marshalTypes();
				ttcBinds.marshalTypes();
				while (ttcBinds.next())
				{
					this.all7.rxd.marshal();
				}
				this.flush();
				this.all7.receive();
				ttcs.rows_processed = this.all7.rowsProcessed;
				// -2: a LONG column stopped the reply; its row counts and read takes the column's bytes.
				int rows = this.all7.getNumRows();
				return rows == -2 ? this.all7.defines.unmarshaledRows + 1 : rows;
			}
			catch (java.io.IOException ex)
			{
				DBError.throwSqlException(ex);
			}
			return 0;
		}

		private DBType[] typesOf(DBDataSet dbds)
		{
			return dbds == null ? null : ((DBDataSetImpl)dbds).getDBTypes();
		}

		private DBData[] dataOf(DBDataSet dbds)
		{
			return dbds == null ? null : ((DBDataSetImpl)dbds).getDBData();
		}
	}
}
