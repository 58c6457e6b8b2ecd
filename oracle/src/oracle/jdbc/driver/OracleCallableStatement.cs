/*
 * Implements stored-procedure calls on top of OraclePreparedStatement. Out parameters are
 * registered by their 1-based position into a second bind set, binds_out, which the constructor
 * creates beside the inherited binds_in, and are read back after execution through typed getters.
 * Every registration follows the same path: get_internal_type converts the SQL type code,
 * checkBindTypes validates it, resetBatch forces batch to 1, and binds_out.setType stores the
 * type, size and form of use at index minus one. Index getters forward to shared get...Value
 * helpers of the base class; PL/SQL index tables and ANYDATA payloads are decoded here. Name-based
 * parameter access throws an unsupported-feature error, and the newer java.sql interface members
 * throw AbstractMethodError.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using oracle.jdbc.dbaccess;
using oracle.jdbc.driver;
using oracle.jdbc.oracore;
using oracle.sql;

namespace oracle.jdbc.driver;

/// <summary>
/// Exposed through both the internal and the public OracleCallableStatement interfaces. The only
/// state it adds to OraclePreparedStatement is use of binds_out. The fields batch, valid_rows,
/// has_ref_cursors, max_field_size, statementType and m_currentRank are not declared here, so they
/// come from the base class.
/// </summary>
[Implements(new string[] { "oracle.jdbc.internal.OracleCallableStatement" })]
public class OracleCallableStatement : OraclePreparedStatement, oracle.jdbc.@internal.OracleCallableStatement, oracle.jdbc.OracleCallableStatement
{
	// Index getters like this one forward false and the caller's 1-based index unchanged to the
	// matching get...Value helper of the base class. All type checking and conversion happens in
	// that helper, so these wrappers add no behaviour of their own.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.BFILE getBFILE(int i)
	{
		return getBFILEValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.BLOB getBLOB(int i)
	{
		return getBLOBValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual bool getBoolean(int i)
	{
		return getBooleanValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual byte[] getBytes(int i)
	{
		return getBytesValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.CLOB getCLOB(int i)
	{
		return getCLOBValue(false, i);
	}

	// Same forwarding pattern as the other index getters; only the helper and the return type
	// differ.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual int getInt(int i)
	{
		return getIntValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual long getLong(int i)
	{
		return getLongValue(false, i);
	}

	// Returns the value in its driver Datum form rather than converting it to a standard JDBC
	// type, through getOracleObjectValue.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.Datum getOracleObject(int i)
	{
		return getOracleObjectValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string getString(int i)
	{
		return getStringValue(false, i);
	}

	// Registers with scale 0 and size -1, meaning the caller gave no size. The four-argument
	// overload multiplies -1 by dataSizeScale, and a negative size never passes the size test in
	// registerOutParameterBytes while max_field_size is not negative, so max_field_size ends up as
	// the buffer size.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void registerOutParameter(int i1, int i2)
	{
		registerOutParameter(i1, i2, 0, -1);
	}

	// Convenience constructor that always supplies 1003 and 1007 as the last two base-constructor
	// arguments, then runs the full constructor below.
	[Throws(new string[] { "java.sql.SQLException" })]
	public OracleCallableStatement(oracle.jdbc.driver.OracleConnection oc, string str, int i1, int i2)
		: this(oc, str, i1, i2, 1003, 1007)
	{
	}

	// Writes the same form of use into both bind sets, so an IN OUT parameter gets one form in
	// each direction. registerOutParameterBytes later reads the form back with
	// binds_out.getFormOfUse, so calling this before registration carries the form into the
	// registered type. Index i is passed through unchanged, unlike the registration methods, which
	// subtract 1.
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public override void setFormOfUse(int i, short s)
	{
		binds_in.setFormOfUse(i, s);
		binds_out.setFormOfUse(i, s);
	}

	// Runs the base constructor first; statementType is then set to 2 before parseSqlKind is
	// called. Only after that is binds_out built through connection.db_access, from the
	// connection, this statement, i1 and the constant 2. clearParameters and cleanup both test
	// binds_out for null, so neither fails if reached before this assignment.
	[Throws(new string[] { "java.sql.SQLException" })]
	public OracleCallableStatement(oracle.jdbc.driver.OracleConnection oc, string str, int i1, int i2, int i3, int i4)
		: base(oc, str, i1, i2, i3, i4)
	{
		statementType = 2;
		parseSqlKind();
		binds_out = connection.db_access.createDBDataSet(oc, this, i1, 2);
	}

	// Takes the connection lock before the statement lock and keeps that order. Code that needs
	// both locks must follow the same order, or two threads could deadlock. The base close runs
	// before cleanup, so out-bind metadata is dropped only after the statement itself is closed.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void close()
	{
		lock (connection)
		{
			lock (this)
			{
				base.close();
				cleanup();
			}
		}
	}

	// Clears the out bind set only when the connection's m_stmtClearMetaData flag is set and
	// binds_out exists. Otherwise the registered out types stay in place after close.
	private void cleanup()
	{
		if (connection.m_stmtClearMetaData && binds_out != null)
		{
			binds_out.cleanup();
		}
	}

	// prepare_for_new_get runs first with the 1-based index. The out bind at index i - 1 must have
	// internal type 998, which registerIndexTableOutParameter sets up through
	// setPlsqlIndexTableType; anything else raises error 4. The items returned are those stored
	// for the current rank, m_currentRank.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public virtual oracle.sql.Datum[] getOraclePlsqlIndexTable(int i)
	{
		prepare_for_new_get(false, i);
		if (binds_out.getType(i - 1) != 998)
		{
			DBError.throwSqlException(4);
		}
		return binds_out.getPlsqlIndexTableItem(i - 1, m_currentRank);
	}

	// Scales the caller's size before delegating, so callers of registerOutParameterBytes bypass
	// this scaling. For example, size 100 with a dataSizeScale of 2 registers a 200-byte buffer.
	// Scale i3 is passed on unchanged.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public virtual void registerOutParameter(int i1, int i2, int i3, int i4)
	{
		registerOutParameterBytes(i1, i2, i3, i4 * connection.dataSizeScale);
	}

	// Registration for named object types; it accepts exactly the five codes that
	// registerOutParameterBytes rejects. The type name in str is resolved to a descriptor on this
	// connection, so an unknown name fails inside createDescriptor before anything is stored.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public virtual void registerOutParameter(int i1, int i2, string str)
	{
		// Codes 2002, 2003, 2006 and 2008 fall through to the break, 2007 is let through by the
		// default branch, and any other code raises error 12 with the offending code in the
		// message.
		switch (i2)
		{
		case 2002:
		case 2003:
		case 2006:
		case 2008:
			break;
		default:
			if (i2 != 2007)
			{
				DBError.throwSqlException(12, "sqlType=" + i2);
			}
			break;
		}
		// Conversion and validation happen before anything is written, so a rejected type leaves
		// binds_out unchanged.
		int internalInt = get_internal_type(i2);
		// Converts the caller's 1-based position to the 0-based index that binds_out and
		// checkBindTypes use.
		int i3 = i1 - 1;
		checkBindTypes(false, i3, internalInt);
		// Any new registration drops batching back to a batch size of 1.
		resetBatch();
		// Codes 2002, 2006 and 2008 are all described through a StructDescriptor and store its ADT
		// type. Code 2003 uses an ArrayDescriptor's collection type, and 2007 stores an
		// OpaqueDescriptor's pickler. The inner switch needs no default because the first switch
		// already rejected every other code.
		switch (i2)
		{
		case 2002:
		case 2006:
		case 2008:
			binds_out.setType(i3, internalInt, StructDescriptor.createDescriptor(str, connection).getOracleTypeADT());
			break;
		default:
			switch (i2)
			{
			case 2003:
				binds_out.setType(i3, internalInt, ArrayDescriptor.createDescriptor(str, connection).getOracleTypeCOLLECTION());
				break;
			case 2007:
				binds_out.setType(i3, internalInt, OpaqueDescriptor.createDescriptor(str, connection).getPickler());
				break;
			}
			break;
		}
	}

	// Named parameters are not supported for registration: each string-keyed overload only calls
	// DBError.throwUnsupportedFeatureSqlException.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void registerOutParameter(string str, int i)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void registerOutParameter(string str, int i1, int i2)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void registerOutParameter(string str1, int i, string str2)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	// Sizes are given in characters and turned into bytes. The connection's NLS ratio scales the
	// size only for SQL type codes 1 and 12; every other type passes its size through unchanged.
	// For example, size 10 with ratio 3 registers 30 bytes for type 12 but 10 for type 3. Unlike
	// the four-argument registerOutParameter, dataSizeScale is not applied here.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public virtual void registerOutParameterChars(int i1, int i2, int i3, int i4)
	{
		int nlsRatio = connection.db_access.getNlsRatio();
		if (i2 == 1 || i2 == 12)
		{
			registerOutParameterBytes(i1, i2, i3, i4 * nlsRatio);
		}
		else
		{
			registerOutParameterBytes(i1, i2, i3, i4);
		}
	}

	// Core registration for scalar types with a size already in bytes. The five object codes must
	// go through the type-name overload instead. The final binds_out type can differ from the
	// converted internal type, because some internal codes are folded together below.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public virtual void registerOutParameterBytes(int i1, int i2, int i3, int i4)
	{
		// These codes need a type name to build a descriptor, so they are refused here with error
		// 12 and the code in the message.
		switch (i2)
		{
		case 2002:
		case 2003:
		case 2006:
		case 2007:
		case 2008:
			DBError.throwSqlException(12, "sqlType=" + i2);
			break;
		}
		// The 1-based parameter position becomes the 0-based binds_out index, the same conversion
		// the other registration methods use.
		int index = i1 - 1;
		int internalInt = get_internal_type(i2);
		// Validation happens before resetBatch and setType, so a failed check leaves the batch
		// setting and the stored type untouched.
		checkBindTypes(false, index, internalInt);
		resetBatch();
		// max_field_size is the default buffer size. Sized cases below raise it to the caller's
		// size only when that size is not -1 and is larger, so it acts as a lower bound. For
		// example, 4000 with a size of 8000 gives 8000, while a size of 100 keeps 4000.
		int maxFieldSize = max_field_size;
		switch (internalInt)
		{
		// Internal type 8 is stored as type 1, using the size chosen above.
		case 8:
			if (i4 != -1 && maxFieldSize < i4)
			{
				maxFieldSize = i4;
			}
			binds_out.setType(index, 1, i2, maxFieldSize, binds_out.getFormOfUse(index));
			break;
		// Internal types 24 and 23 are both stored as 23, with the same size rule.
		case 24:
		case 23:
			if (i4 != -1 && maxFieldSize < i4)
			{
				maxFieldSize = i4;
			}
			binds_out.setType(index, 23, i2, maxFieldSize, binds_out.getFormOfUse(index));
			break;
		// Internal types 96, 1 and 999 are all stored as type 1, with the same size rule as case
		// 8.
		case 96:
		case 1:
		case 999:
			if (i4 != -1 && maxFieldSize < i4)
			{
				maxFieldSize = i4;
			}
			binds_out.setType(index, 1, i2, maxFieldSize, binds_out.getFormOfUse(index));
			break;
		// Type 102 is stored with size 0, whatever the caller passed, and sets has_ref_cursors so
		// the statement knows one of its outputs is of this type.
		case 102:
			binds_out.setType(index, 102, i2, 0, binds_out.getFormOfUse(index));
			has_ref_cursors = true;
			break;
		// Every other internal type is stored as converted, with max_field_size and no caller size
		// applied, even when the caller gave one.
		default:
			binds_out.setType(index, internalInt, i2, maxFieldSize, binds_out.getFormOfUse(index));
			break;
		}
	}

	// Called by every registration method and by setExecuteBatch, so batch is back at 1 after any
	// of them.
	private void resetBatch()
	{
		batch = 1;
	}

	// Refuses to batch once binds_out holds any registered argument, raising error 90 with an
	// explicit message. The check runs before the base addBatch, so nothing is queued when it
	// fails.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void addBatch()
	{
		if (binds_out.getNoOfArgs() > 0)
		{
			DBError.throwSqlException(90, "Stored procedure with out or inout parameters cannot be batched");
		}
		base.addBatch();
	}

	// Clears registered out binds before the base clears the in binds. The null test keeps this
	// working when binds_out has not been created yet.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public override void clearParameters()
	{
		if (binds_out != null)
		{
			binds_out.clearItems();
		}
		base.clearParameters();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.ARRAY getARRAY(int i)
	{
		return getARRAYValue(false, i);
	}

	// Reads an out parameter registered as an ANYDATA object and builds the value embedded in it.
	// Only the protocol types "oci" and "oci8" are accepted; any other raises error 23 before any
	// bind is touched.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual object getAnyDataEmbeddedObject(int i)
	{
		int index = i - 1;
		if (!"oci".Equals(connection.getProtocolType()) && !"oci8".Equals(connection.getProtocolType()))
		{
			DBError.throwSqlException(23);
		}
		// Prepares the get for the 1-based index; everything after this works on index i - 1 and
		// the current rank.
		prepare_for_new_get(false, i);
		DBDataSet binds = binds_out;
		int currentRank = m_currentRank;
		OracleTypeADT oracleTypeADT = (OracleTypeADT)binds.getOtype(index);
		// The out bind must have internal type 109 and an ADT whose simple name is "ANYDATA";
		// otherwise error 4 is raised.
		if (binds.getType(index) != 109 || oracleTypeADT == null || !"ANYDATA".Equals(oracleTypeADT.getSimpleName()))
		{
			DBError.throwSqlException(4);
		}
		// A null or zero-length payload returns null without asking db_access for the embedded
		// type.
		byte[] bytesItem = binds.getBytesItem(index, currentRank);
		if (bytesItem == null || bytesItem.Length == 0)
		{
			return null;
		}
		// The embedded value's type descriptor and the offset of its data inside the raw bytes
		// both come from db_access, computed for this statement's dbstmt, rank and index.
		oracle.sql.TypeDescriptor anyDataEmbTypeDesc = connection.db_access.getAnyDataEmbTypeDesc(dbstmt, binds, oracleTypeADT, currentRank, index);
		DatumWithConnection datumWithConnection = null;
		int anyDataEmbDataPos = connection.db_access.getAnyDataEmbDataPos(dbstmt, currentRank, index);
		// Copies only the bytes from the data offset to the end. For example, 120 raw bytes with
		// offset 20 give a 100-byte array holding bytes 20 to 119. An offset past the end makes
		// the length negative, and the array allocation fails.
		int dataLength = bytesItem.Length - anyDataEmbDataPos;
		byte[] data = new byte[dataLength];
		ByteCodeHelper.arraycopy_primitive_1(bytesItem, anyDataEmbDataPos, data, 0, dataLength);
		// The descriptor's type code selects the wrapper built around the copied bytes: STRUCT for
		// 2002, ARRAY for 2003, OPAQUE for 2007 and JAVA_STRUCT for 2008. Any other code raises
		// error 4.
		switch (anyDataEmbTypeDesc.getTypeCode())
		{
		case 2002:
			datumWithConnection = new oracle.sql.STRUCT((oracle.sql.StructDescriptor)anyDataEmbTypeDesc, data, connection);
			break;
		case 2003:
			datumWithConnection = new ARRAY((oracle.sql.ArrayDescriptor)anyDataEmbTypeDesc, data, connection);
			break;
		case 2007:
			datumWithConnection = new oracle.sql.OPAQUE((oracle.sql.OpaqueDescriptor)anyDataEmbTypeDesc, data, connection);
			break;
		case 2008:
			datumWithConnection = new oracle.sql.JAVA_STRUCT((oracle.sql.StructDescriptor)anyDataEmbTypeDesc, data, connection);
			break;
		default:
			DBError.throwSqlException(4);
			break;
		}
		// The built wrapper is returned in its JDBC form through toJdbc, not as the driver type.
		return datumWithConnection.toJdbc();
	}

	// Returns the same ARRAY object as getARRAY, typed as the standard java.sql.Array interface.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Array getArray(int i)
	{
		return getARRAYValue(false, i);
	}

	// Every string-keyed getter and setter in this class calls
	// DBError.throwUnsupportedFeatureSqlException. Parameters can only be addressed by position.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Array getArray(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.io.InputStream getAsciiStream(int i)
	{
		return getAsciiStreamValue(false, i);
	}

	// Passes scale 0; the two-argument overload below passes the caller's scale to the same
	// helper.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.math.BigDecimal getBigDecimal(int i)
	{
		return getBigDecimalValue(false, i, 0);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.math.BigDecimal getBigDecimal(int i1, int i2)
	{
		return getBigDecimalValue(false, i1, i2);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.math.BigDecimal getBigDecimal(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.io.InputStream getBinaryStream(int i)
	{
		return getBinaryStreamValue(false, i);
	}

	// Same BLOB value as getBLOB, returned as the standard java.sql.Blob interface.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Blob getBlob(int i)
	{
		return getBLOBValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Blob getBlob(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual bool getBoolean(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return false;
	}

	// The helper's result is narrowed to a signed byte and then reinterpreted as an unsigned byte.
	// A value of -1 therefore comes back as 255, and 200 comes back as 200.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual byte getByte(int i)
	{
		return (byte)(sbyte)getByteValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual byte getByte(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return 0;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual byte[] getBytes(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.CHAR getCHAR(int i)
	{
		return getCHARValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.io.Reader getCharacterStream(int i)
	{
		return getCharacterStreamValue(false, i);
	}

	// Same CLOB value as getCLOB, returned as the standard java.sql.Clob interface.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Clob getClob(int i)
	{
		return getCLOBValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Clob getClob(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	// The cursor out parameter is returned as a ResultSet through getCursorValue.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.ResultSet getCursor(int i)
	{
		return getCursorValue(false, i);
	}

	// The factory cdf builds the caller's own type from the parameter value; getORAData below does
	// the same with an ORADataFactory.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual object getCustomDatum(int i, oracle.sql.CustomDatumFactory cdf)
	{
		return getCustomDatumValue(false, i, cdf);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.DATE getDATE(int i)
	{
		return getDATEValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Date getDate(int i)
	{
		return getDateValue(false, i);
	}

	// The Calendar is passed on to the helper together with the index; the Time and Timestamp
	// overloads below do the same.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Date getDate(int i, global::java.util.Calendar c)
	{
		return getDateValue(false, i, c);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Date getDate(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Date getDate(string str, global::java.util.Calendar c)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual double getDouble(int i)
	{
		return getDoubleValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual double getDouble(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return 0f;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual float getFloat(int i)
	{
		return getFloatValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual float getFloat(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return 0f;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.INTERVALYM getINTERVALYM(int i)
	{
		return getINTERVALYMValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual int getInt(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return 0;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual long getLong(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return 0L;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.NUMBER getNUMBER(int i)
	{
		return getNUMBERValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.OPAQUE getOPAQUE(int i)
	{
		return getOPAQUEValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual object getORAData(int i, oracle.sql.ORADataFactory oradf)
	{
		return getORADataValue(false, i, oradf);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual object getObject(int i)
	{
		return getObjectValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual object getObject(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual object getObject(string str, global::java.util.Map m)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	// The map m is passed to the helper together with the index; the named-parameter version
	// throws like the other string-keyed members.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual object getObject(int i, global::java.util.Map m)
	{
		return getObjectValue(false, i, m);
	}

	// Converts an index-table out parameter into an array of standard Java values. The element
	// type comes from the table's registered element internal type: 1, 96 or 999 give strings, 2
	// or 6 give BigDecimal, 23 gives byte arrays and 12 gives Timestamp. Any other type raises
	// error 1.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public virtual object getPlsqlIndexTable(int i)
	{
		oracle.sql.Datum[] oraclePlsqlIndexTable = getOraclePlsqlIndexTable(i);
		int plsqlIndexTableType = binds_out.getPlsqlIndexTableType(i - 1);
		object[] array = null;
		switch (plsqlIndexTableType)
		{
		case 1:
		case 96:
		case 999:
			array = new string[oraclePlsqlIndexTable.Length];
			break;
		case 2:
		case 6:
			array = new global::java.math.BigDecimal[oraclePlsqlIndexTable.Length];
			break;
		case 23:
			array = new byte[oraclePlsqlIndexTable.Length][];
			break;
		case 12:
			array = new global::java.sql.Timestamp[oraclePlsqlIndexTable.Length];
			break;
		default:
			DBError.throwSqlException(1, "Invalid column type");
			break;
		}
		// Each element goes through toJdbc and null elements stay null. Because the array is
		// created with a specific element type, a toJdbc result of another type would fail when
		// stored.
		for (int j = 0; j < array.Length; j++)
		{
			array[j] = ((oraclePlsqlIndexTable[j] != null) ? oraclePlsqlIndexTable[j].toJdbc() : null);
		}
		return array;
	}

	// Returns the index table as an array of a primitive type chosen by the class c. The table is
	// fetched and type-checked first, so a wrong bind type reports error 4 before a bad class
	// reports error 68. A null class or a non-primitive class gives error 68. Each branch below
	// maps null elements to 0 or false.
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual object getPlsqlIndexTable(int i, global::java.lang.Class c)
	{
		oracle.sql.Datum[] oraclePlsqlIndexTable = getOraclePlsqlIndexTable(i);
		if (c == null || !c.isPrimitive())
		{
			DBError.throwSqlException(68);
		}
		string name = c.getName();
		if (name.Equals("byte"))
		{
			byte[] bytes = new byte[oraclePlsqlIndexTable.Length];
			for (int j = 0; j < oraclePlsqlIndexTable.Length; j++)
			{
				byte[] target = bytes;
				// byteValue is narrowed to signed and then stored unsigned, so -1 becomes 255.
				byte b = (byte)((oraclePlsqlIndexTable[j] != null) ? ((sbyte)oraclePlsqlIndexTable[j].byteValue()) : 0);
				target[j] = b;
			}
			return bytes;
		}
		if (name.Equals("char"))
		{
			char[] chars = new char[oraclePlsqlIndexTable.Length];
			for (int j = 0; j < oraclePlsqlIndexTable.Length; j++)
			{
				// The element's int value is truncated to 16 bits; for example 65 becomes 'A' and
				// 65601 also becomes 'A'.
				char c2 = (char)((oraclePlsqlIndexTable[j] != null) ? ((ushort)oraclePlsqlIndexTable[j].intValue()) : 0);
				chars[j] = c2;
			}
			return chars;
		}
		if (name.Equals("double"))
		{
			double[] doubles = new double[oraclePlsqlIndexTable.Length];
			for (int j = 0; j < oraclePlsqlIndexTable.Length; j++)
			{
				doubles[j] = (oraclePlsqlIndexTable[j] == null) ? 0.0 : oraclePlsqlIndexTable[j].doubleValue();
			}
			return doubles;
		}
		if (name.Equals("float"))
		{
			float[] floats = new float[oraclePlsqlIndexTable.Length];
			for (int j = 0; j < oraclePlsqlIndexTable.Length; j++)
			{
				floats[j] = ((oraclePlsqlIndexTable[j] != null) ? oraclePlsqlIndexTable[j].floatValue() : 0f);
			}
			return floats;
		}
		if (name.Equals("int"))
		{
			int[] ints = new int[oraclePlsqlIndexTable.Length];
			for (int j = 0; j < oraclePlsqlIndexTable.Length; j++)
			{
				ints[j] = ((oraclePlsqlIndexTable[j] != null) ? oraclePlsqlIndexTable[j].intValue() : 0);
			}
			return ints;
		}
		if (name.Equals("long"))
		{
			long[] longs = new long[oraclePlsqlIndexTable.Length];
			for (int j = 0; j < oraclePlsqlIndexTable.Length; j++)
			{
				longs[j] = ((oraclePlsqlIndexTable[j] != null) ? oraclePlsqlIndexTable[j].longValue() : 0);
			}
			return longs;
		}
		if (name.Equals("short"))
		{
			short[] shorts = new short[oraclePlsqlIndexTable.Length];
			for (int j = 0; j < oraclePlsqlIndexTable.Length; j++)
			{
				// The int value is truncated to 16 bits, so 70000 becomes 4464, that is 70000
				// minus 65536.
				shorts[j] = ((oraclePlsqlIndexTable[j] != null) ? ((short)oraclePlsqlIndexTable[j].intValue()) : ((short)0));
			}
			return shorts;
		}
		if (name.Equals("boolean"))
		{
			bool[] booleans = new bool[oraclePlsqlIndexTable.Length];
			for (int j = 0; j < oraclePlsqlIndexTable.Length; j++)
			{
				// A null element is false; otherwise booleanValue decides.
				booleans[j] = oraclePlsqlIndexTable[j] != null && oraclePlsqlIndexTable[j].booleanValue();
			}
			return booleans;
		}
		// Reached only for a primitive name not matched above, such as "void", which raises error
		// 23.
		DBError.throwSqlException(23);
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.RAW getRAW(int i)
	{
		return getRAWValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.REF getREF(int i)
	{
		return getREFValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.ROWID getROWID(int i)
	{
		return getROWIDValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Ref getRef(int i)
	{
		return getREFValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Ref getRef(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.STRUCT getSTRUCT(int i)
	{
		return getSTRUCTValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual short getShort(int i)
	{
		return getShortValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual short getShort(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return 0;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string getString(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.TIMESTAMP getTIMESTAMP(int i)
	{
		return getTIMESTAMPValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.TIMESTAMPLTZ getTIMESTAMPLTZ(int i)
	{
		return getTIMESTAMPLTZValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual oracle.sql.TIMESTAMPTZ getTIMESTAMPTZ(int i)
	{
		return getTIMESTAMPTZValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Time getTime(int i)
	{
		return getTimeValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Time getTime(int i, global::java.util.Calendar c)
	{
		return getTimeValue(false, i, c);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Time getTime(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Time getTime(string str, global::java.util.Calendar c)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Timestamp getTimestamp(int i)
	{
		return getTimestampValue(false, i);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Timestamp getTimestamp(int i, global::java.util.Calendar c)
	{
		return getTimestampValue(false, i, c);
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Timestamp getTimestamp(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.sql.Timestamp getTimestamp(string str, global::java.util.Calendar c)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.net.URL getURL(int i)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.net.URL getURL(string str)
	{
		DBError.throwUnsupportedFeatureSqlException();
		return null;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual global::java.io.InputStream getUnicodeStream(int i)
	{
		return getUnicodeStreamValue(false, i);
	}

	// Registers an index-table out parameter. The maximum length i2 must not be negative; a
	// negative value raises error 68 with the message "maxLen < 0". The SQL type i3 is converted
	// to its internal code, then checkPlsqlIndexTableBindTypes validates i2, the internal type and
	// i4 at index i1 - 1. Only after that does batching reset and binds_out record the table.
	// getOraclePlsqlIndexTable later expects this registration.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public virtual void registerIndexTableOutParameter(int i1, int i2, int i3, int i4)
	{
		if (i2 < 0)
		{
			DBError.throwSqlException(68, "maxLen < 0");
		}
		int internalInt = get_internal_type(i3);
		checkPlsqlIndexTableBindTypes(false, i1 - 1, i2, internalInt, i4);
		resetBatch();
		binds_out.setPlsqlIndexTableType(i1 - 1, i2, i4, internalInt);
	}

	// Registers with the caller's scale and size -1, which, as in the two-argument form, leaves
	// max_field_size as the buffer size.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void registerOutParameter(int i1, int i2, int i3)
	{
		registerOutParameter(i1, i2, i3, -1);
	}

	// Sends nothing and only reports valid_rows, which fits with addBatch refusing statements that
	// have out parameters.
	[MethodImpl(MethodImplOptions.Synchronized)]
	[Throws(new string[] { "java.sql.SQLException" })]
	public override int sendBatch()
	{
		return valid_rows;
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void setAsciiStream(string str, global::java.io.InputStream @is, int i)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setBigDecimal(string str, global::java.math.BigDecimal bd)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setBinaryStream(string str, global::java.io.InputStream @is, int i)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setBoolean(string str, bool b)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setByte(string str, byte b)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setBytes(string str, byte[] barr)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setCharacterStream(string str, global::java.io.Reader r, int i)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setDate(string str, global::java.sql.Date d)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setDate(string str, global::java.sql.Date d, global::java.util.Calendar c)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setDouble(string str, double d)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	// The requested batch size is ignored; the batch is always reset to 1.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
	public override void setExecuteBatch(int i)
	{
		resetBatch();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setFloat(string str, float f)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setInt(string str, int i)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setLong(string str, long l)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setNull(string str, int i)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setObject(string str, object obj)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setObject(string str, object obj, int i)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setObject(string str, object obj, int i1, int i2)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setShort(string str, short s)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setString(string str1, string str2)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setTime(string str, global::java.sql.Time t)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setTime(string str, global::java.sql.Time t, global::java.util.Calendar c)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setTimestamp(string str, global::java.sql.Timestamp t)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setTimestamp(string str, global::java.sql.Timestamp t, global::java.util.Calendar c)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	// Forwards to the base helper wasNullValue, which reports on the value read by the preceding
	// getter.
	[Throws(new string[] { "java.sql.SQLException" })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual bool wasNull()
	{
		return wasNullValue();
	}

	[Throws(new string[] { "java.sql.SQLException" })]
	public virtual void setURL(string str, global::java.net.URL url)
	{
		DBError.throwUnsupportedFeatureSqlException();
	}

	// Explicit java.sql.CallableStatement members, hidden from Java callers through the IKVM
	// HideFromJava attribute. Each one throws AbstractMethodError naming the member and its
	// signature, so calling any of them through the interface fails at run time.
	[HideFromJava]
	void global::java.sql.CallableStatement.setNull(string a, int b, string c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setNull(Ljava.lang.String;ILjava.lang.String;)V");
	}

	[HideFromJava]
	global::java.sql.RowId global::java.sql.CallableStatement.getRowId(int a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getRowId(I)Ljava.sql.RowId;");
	}

	[HideFromJava]
	global::java.sql.RowId global::java.sql.CallableStatement.getRowId(string a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getRowId(Ljava.lang.String;)Ljava.sql.RowId;");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setRowId(string a, global::java.sql.RowId b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setRowId(Ljava.lang.String;Ljava.sql.RowId;)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setNString(string a, string b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setNString(Ljava.lang.String;Ljava.lang.String;)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setNCharacterStream(string a, global::java.io.Reader b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setNCharacterStream(Ljava.lang.String;Ljava.io.Reader;J)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setNClob(string a, global::java.sql.NClob b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setNClob(Ljava.lang.String;Ljava.sql.NClob;)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setClob(string a, global::java.io.Reader b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setClob(Ljava.lang.String;Ljava.io.Reader;J)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setBlob(string a, global::java.io.InputStream b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setBlob(Ljava.lang.String;Ljava.io.InputStream;J)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setNClob(string a, global::java.io.Reader b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setNClob(Ljava.lang.String;Ljava.io.Reader;J)V");
	}

	[HideFromJava]
	global::java.sql.NClob global::java.sql.CallableStatement.getNClob(int a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getNClob(I)Ljava.sql.NClob;");
	}

	[HideFromJava]
	global::java.sql.NClob global::java.sql.CallableStatement.getNClob(string a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getNClob(Ljava.lang.String;)Ljava.sql.NClob;");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setSQLXML(string a, global::java.sql.SQLXML b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setSQLXML(Ljava.lang.String;Ljava.sql.SQLXML;)V");
	}

	[HideFromJava]
	global::java.sql.SQLXML global::java.sql.CallableStatement.getSQLXML(int a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getSQLXML(I)Ljava.sql.SQLXML;");
	}

	[HideFromJava]
	global::java.sql.SQLXML global::java.sql.CallableStatement.getSQLXML(string a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getSQLXML(Ljava.lang.String;)Ljava.sql.SQLXML;");
	}

	[HideFromJava]
	string global::java.sql.CallableStatement.getNString(int a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getNString(I)Ljava.lang.String;");
	}

	[HideFromJava]
	string global::java.sql.CallableStatement.getNString(string a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getNString(Ljava.lang.String;)Ljava.lang.String;");
	}

	[HideFromJava]
	global::java.io.Reader global::java.sql.CallableStatement.getNCharacterStream(int a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getNCharacterStream(I)Ljava.io.Reader;");
	}

	[HideFromJava]
	global::java.io.Reader global::java.sql.CallableStatement.getNCharacterStream(string a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getNCharacterStream(Ljava.lang.String;)Ljava.io.Reader;");
	}

	[HideFromJava]
	global::java.io.Reader global::java.sql.CallableStatement.getCharacterStream(string a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getCharacterStream(Ljava.lang.String;)Ljava.io.Reader;");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setBlob(string a, global::java.sql.Blob b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setBlob(Ljava.lang.String;Ljava.sql.Blob;)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setClob(string a, global::java.sql.Clob b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setClob(Ljava.lang.String;Ljava.sql.Clob;)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setAsciiStream(string a, global::java.io.InputStream b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setAsciiStream(Ljava.lang.String;Ljava.io.InputStream;J)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setBinaryStream(string a, global::java.io.InputStream b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setBinaryStream(Ljava.lang.String;Ljava.io.InputStream;J)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setCharacterStream(string a, global::java.io.Reader b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setCharacterStream(Ljava.lang.String;Ljava.io.Reader;J)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setAsciiStream(string a, global::java.io.InputStream b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setAsciiStream(Ljava.lang.String;Ljava.io.InputStream;)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setBinaryStream(string a, global::java.io.InputStream b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setBinaryStream(Ljava.lang.String;Ljava.io.InputStream;)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setCharacterStream(string a, global::java.io.Reader b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setCharacterStream(Ljava.lang.String;Ljava.io.Reader;)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setNCharacterStream(string a, global::java.io.Reader b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setNCharacterStream(Ljava.lang.String;Ljava.io.Reader;)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setClob(string a, global::java.io.Reader b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setClob(Ljava.lang.String;Ljava.io.Reader;)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setBlob(string a, global::java.io.InputStream b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setBlob(Ljava.lang.String;Ljava.io.InputStream;)V");
	}

	[HideFromJava]
	void global::java.sql.CallableStatement.setNClob(string a, global::java.io.Reader b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setNClob(Ljava.lang.String;Ljava.io.Reader;)V");
	}

	[HideFromJava]
	object global::java.sql.CallableStatement.getObject(int a, global::java.lang.Class b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getObject(ILjava.lang.Class;)Ljava.lang.Object;");
	}

	[HideFromJava]
	object global::java.sql.CallableStatement.getObject(string a, global::java.lang.Class b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getObject(Ljava.lang.String;Ljava.lang.Class;)Ljava.lang.Object;");
	}

	// The java.sql.PreparedStatement members in this run behave the same way: each one throws
	// AbstractMethodError with its own signature.
	[HideFromJava]
	global::java.sql.ParameterMetaData global::java.sql.PreparedStatement.getParameterMetaData()
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.getParameterMetaData()Ljava.sql.ParameterMetaData;");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setRowId(int a, global::java.sql.RowId b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setRowId(ILjava.sql.RowId;)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setNString(int a, string b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setNString(ILjava.lang.String;)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setNCharacterStream(int a, global::java.io.Reader b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setNCharacterStream(ILjava.io.Reader;J)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setNClob(int a, global::java.sql.NClob b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setNClob(ILjava.sql.NClob;)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setClob(int a, global::java.io.Reader b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setClob(ILjava.io.Reader;J)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setBlob(int a, global::java.io.InputStream b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setBlob(ILjava.io.InputStream;J)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setNClob(int a, global::java.io.Reader b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setNClob(ILjava.io.Reader;J)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setSQLXML(int a, global::java.sql.SQLXML b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setSQLXML(ILjava.sql.SQLXML;)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setAsciiStream(int a, global::java.io.InputStream b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setAsciiStream(ILjava.io.InputStream;J)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setBinaryStream(int a, global::java.io.InputStream b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setBinaryStream(ILjava.io.InputStream;J)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setCharacterStream(int a, global::java.io.Reader b, long c)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setCharacterStream(ILjava.io.Reader;J)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setAsciiStream(int a, global::java.io.InputStream b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setAsciiStream(ILjava.io.InputStream;)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setBinaryStream(int a, global::java.io.InputStream b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setBinaryStream(ILjava.io.InputStream;)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setCharacterStream(int a, global::java.io.Reader b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setCharacterStream(ILjava.io.Reader;)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setNCharacterStream(int a, global::java.io.Reader b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setNCharacterStream(ILjava.io.Reader;)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setClob(int a, global::java.io.Reader b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setClob(ILjava.io.Reader;)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setBlob(int a, global::java.io.InputStream b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setBlob(ILjava.io.InputStream;)V");
	}

	[HideFromJava]
	void global::java.sql.PreparedStatement.setNClob(int a, global::java.io.Reader b)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setNClob(ILjava.io.Reader;)V");
	}

	// The java.sql.Statement members isClosed, setPoolable, isPoolable, closeOnCompletion and
	// isCloseOnCompletion also throw AbstractMethodError.
	[HideFromJava]
	bool global::java.sql.Statement.isClosed()
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.isClosed()Z");
	}

	[HideFromJava]
	void global::java.sql.Statement.setPoolable(bool a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.setPoolable(Z)V");
	}

	[HideFromJava]
	bool global::java.sql.Statement.isPoolable()
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.isPoolable()Z");
	}

	[HideFromJava]
	void global::java.sql.Statement.closeOnCompletion()
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.closeOnCompletion()V");
	}

	[HideFromJava]
	bool global::java.sql.Statement.isCloseOnCompletion()
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.isCloseOnCompletion()Z");
	}

	// Both java.sql.Wrapper members throw AbstractMethodError.
	[HideFromJava]
	object global::java.sql.Wrapper.unwrap(global::java.lang.Class a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.unwrap(Ljava.lang.Class;)Ljava.lang.Object;");
	}

	[HideFromJava]
	bool global::java.sql.Wrapper.isWrapperFor(global::java.lang.Class a)
	{
		throw new global::java.lang.AbstractMethodError("oracle.jdbc.driver.OracleCallableStatement.isWrapperFor(Ljava.lang.Class;)Z");
	}

	// Disposing runs close, so a using block takes the same connection-then-statement lock order
	// and the same conditional cleanup of binds_out.
	[HideFromJava]
	void global::System.IDisposable.Dispose()
	{
		close();
	}
}
