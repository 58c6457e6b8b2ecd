/*
 * Serves as the abstract base for the driver's result-set cursors. The index-based getters,
 * updaters, cursor moves and state queries are declared abstract. The name-based getters and
 * updaters are implemented here: each calls findColumn and then the index overload of the same
 * name, with one exception, getArray(string), which calls getARRAY(int). The four Oracle interval
 * and timestamp getters have concrete index forms that raise error 23 through DBError, and both
 * getURL forms raise the unsupported-feature error. The class holds no instance fields, so row
 * position, column values and the closed state live entirely in subclasses, and
 * IDisposable.Dispose calls close.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace oracle.jdbc.driver
{
	/// <summary>
	/// Abstract row cursor that implements the Oracle and JDBC result-set interfaces. Subclasses
	/// supply every index-based getter, updater and cursor movement. This class adds the name-based
	/// overloads, which resolve the name with findColumn and pass the position to the index-based
	/// method, so overriding an index-based method also changes its name-based form. The Implements
	/// attribute records the Java interface that IKVM reports for this type.
	/// </summary>
	[Implements(new string[] { "oracle.jdbc.internal.OracleResultSet" })]
	public abstract class OracleResultSet : global::java.lang.Object, global::oracle.jdbc.@internal.OracleResultSet, global::oracle.jdbc.OracleResultSet, global::java.sql.ResultSet, global::java.sql.Wrapper, global::java.lang.AutoCloseable
	{
		// Being a const, any branch that tests this flag is removed at compile time, so changing
		// it means rebuilding everything that reads it.
		internal const bool DEBUG = false;

		// The fetch-direction, type and concurrency codes keep the values that java.sql.ResultSet
		// defines. Callers may compare against either set, so these numbers must not change.
		public const int FETCH_FORWARD = 1000;

		// getFetchDirection and setFetchDirection exchange these values as plain ints, and nothing
		// in this class checks that a value lies between 1000 and 1002.
		public const int FETCH_REVERSE = 1001;

		// The value 1006 belongs to none of these constants. A range check written for one group
		// must not assume the direction, type and concurrency codes form a single unbroken block.
		public const int FETCH_UNKNOWN = 1002;

		// Result-set type codes run from 1003 to 1005, the same range that getType is expected to
		// report.
		public const int TYPE_FORWARD_ONLY = 1003;

		// This class checks nothing about the set's type before a cursor move. Any limit on
		// previous, absolute, relative or first for a forward-only set has to be enforced by the
		// subclass.
		public const int TYPE_SCROLL_INSENSITIVE = 1004;

		// refreshRow, rowUpdated, rowDeleted and rowInserted are abstract with no default, so how
		// a sensitive set shows changes is decided wholly by the subclass.
		public const int TYPE_SCROLL_SENSITIVE = 1005;

		// Concurrency codes as getConcurrency reports them. Updaters are only meaningful on a set
		// opened with CONCUR_UPDATABLE (1008).
		public const int CONCUR_READ_ONLY = 1007;

		// The name-based updaters below forward without reading getConcurrency. On a read-only set
		// the call still reaches the index-based updater, and that updater decides what error to
		// raise.
		public const int CONCUR_UPDATABLE = 1008;

		// The IDisposable.Dispose at the end of the class calls this method, so a C# using block
		// closes the set through it. Any SQLException it throws leaves Dispose unhandled.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void close();

		// Every name-based overload in this class maps the name to a position through this one
		// method. Whatever it raises for an unknown name surfaces before the typed getter or
		// updater runs.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract int findColumn(string str);

		// Both getARRAY(string) and getArray(string) call this method, so an override here changes
		// what both name forms return.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.ARRAY getARRAY(int i);

		// The stream it returns goes back to the caller of getAsciiStream(string) as is. This
		// class does not wrap or buffer it.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.io.InputStream getAsciiStream(int i);

		// getBFILE(int) and getBfile(int) are two separate abstract slots, and each name form
		// reaches only its own. A subclass has to implement both, even if one simply delegates to
		// the other.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.BFILE getBFILE(int i);

		// Reached from getBLOB(string). getBlob(string) does not come here, because it forwards to
		// getBlob(int).
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.BLOB getBLOB(int i);

		// Nothing in this class connects this method to getBFILE(int). Only getBfile(string) and
		// direct callers reach it.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.BFILE getBfile(int i);

		// getBigDecimal(string) reaches only this one-argument form. The overload with a second
		// int is a separate slot, declared further down.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.math.BigDecimal getBigDecimal(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.io.InputStream getBinaryStream(int i);

		// Returns the java.sql.Blob type and is the target of getBlob(string), not of
		// getBLOB(string).
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.Blob getBlob(int i);

		// The return type is a value type, so an SQL NULL cannot come back as null here. Callers
		// use wasNull, declared below, to tell a NULL apart from false.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool getBoolean(int i);

		// getByte(string) returns this byte without any conversion. Only the updater side routes
		// its byte through sbyte.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract byte getByte(int i);

		// getBytes(string) passes back the same array reference this method returns, without
		// making a copy.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract byte[] getBytes(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.CHAR getCHAR(int i);

		// Oracle CLOB form. getCLOB(string) forwards here, while getClob(string) goes to
		// getClob(int) instead.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.CLOB getCLOB(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.io.Reader getCharacterStream(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.Clob getClob(int i);

		// The nested result set is handed back through getCursor(string) untouched. This class
		// neither opens nor closes it.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.ResultSet getCursor(int i);

		// Kept only for callers of the obsolete CustomDatum API. Its name-based form is marked
		// obsolete as well.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Obsolete]
		public abstract global::oracle.sql.CustomDatum getCustomDatum(int i, global::oracle.sql.CustomDatumFactory cdf);

		// Returns the Oracle DATE object, unlike getDate, which returns java.sql.Date. Each name
		// form forwards only to the index form with its own name.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.DATE getDATE(int i);

		// getDate(string) forwards to this overload without a Calendar. getDate(string, Calendar)
		// goes to the next one.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.Date getDate(int i);

		// The Calendar arrives from the name form unchanged, null included. This class puts no
		// default in its place.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.Date getDate(int i, global::java.util.Calendar c);

		// The numeric getters return primitives, and their name forms add no rounding, conversion
		// or range check. Any overflow, such as a value too large for an int, is handled wholly in
		// these index forms.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract double getDouble(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract float getFloat(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract int getInt(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract long getLong(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.NUMBER getNUMBER(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.OPAQUE getOPAQUE(int i);

		// getORAData(string, factory) forwards the factory unchanged, and nothing in this class
		// checks it.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.ORAData getORAData(int i, global::oracle.sql.ORADataFactory oradf);

		// getObject(string) forwards to this form without a type map. A subclass that applies type
		// maps only in getObject(int, Map) does not affect lookups through getObject(string).
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract object getObject(int i);

		// Target of getObject(string, Map). The map is passed through as given, null included.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract object getObject(int i, global::java.util.Map m);

		// Returns the generic Datum form and is the target of getOracleObject(string).
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.Datum getOracleObject(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.RAW getRAW(int i);

		// Oracle REF form, separate from getRef(int), which returns java.sql.Ref. Each has its own
		// name-based forward.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.REF getREF(int i);

		// Oracle ROWID form. It is separate from getRowId(int) further down, which returns
		// java.sql.RowId and whose name form is abstract rather than forwarding.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.ROWID getROWID(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.Ref getRef(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::oracle.sql.STRUCT getSTRUCT(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract short getShort(int i);

		// Whatever this returns, null included, getString(string) hands back unchanged.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract string getString(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.Time getTime(int i);

		// Same Calendar rule as getDate: the name form passes its Calendar through untouched.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.Time getTime(int i, global::java.util.Calendar c);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.Timestamp getTimestamp(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.Timestamp getTimestamp(int i, global::java.util.Calendar c);

		// Reached from getUnicodeStream(string) after the name is resolved. The stream is not
		// wrapped on the way back.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.io.InputStream getUnicodeStream(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateARRAY(int i, global::oracle.sql.ARRAY array);

		// The update side does not copy the getter exception: updateArray(string) forwards to this
		// method, not to updateARRAY(int).
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateArray(int i, global::java.sql.Array a);

		// i1 is the column position and i2 the length, which updateAsciiStream(string,
		// InputStream, int) forwards unchanged. The long-length overloads declared later are
		// separate slots.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateAsciiStream(int i1, global::java.io.InputStream @is, int i2);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateBFILE(int i, global::oracle.sql.BFILE bfile);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateBLOB(int i, global::oracle.sql.BLOB blob);

		// updateBFILE(int) and updateBfile(int) are distinct abstract slots, and each name form
		// calls only its own.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateBfile(int i, global::oracle.sql.BFILE bfile);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateBigDecimal(int i, global::java.math.BigDecimal bd);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateBinaryStream(int i1, global::java.io.InputStream @is, int i2);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateBlob(int i, global::java.sql.Blob b);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateBoolean(int i, bool b);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateByte(int i, byte b);

		// updateBytes(string) forwards the array reference without copying it.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateBytes(int i, byte[] barr);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateCHAR(int i, global::oracle.sql.CHAR @char);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateCLOB(int i, global::oracle.sql.CLOB clob);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateCharacterStream(int i1, global::java.io.Reader r, int i2);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateClob(int i, global::java.sql.Clob c);

		// Obsolete, like its name form. Calling either gives a C# compiler warning.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Obsolete]
		public abstract void updateCustomDatum(int i, global::oracle.sql.CustomDatum cd);

		// Takes the Oracle DATE type. updateDate(int) below takes java.sql.Date, and the two are
		// reached from different name forms.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateDATE(int i, global::oracle.sql.DATE date);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateDate(int i, global::java.sql.Date d);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateDouble(int i, double d);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateFloat(int i, float f);

		// i1 is the column position and i2 the value. updateInt(string, int) fills i1 with
		// findColumn's result.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateInt(int i1, int i2);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateLong(int i, long l);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateNUMBER(int i, global::oracle.sql.NUMBER number);

		// Takes only a position. updateNull(string) reaches it after findColumn, so an unknown
		// name fails before any NULL is staged.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateNull(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateOPAQUE(int i, global::oracle.sql.OPAQUE opaque);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateORAData(int i, global::oracle.sql.ORAData orad);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateObject(int i, object obj);

		// i2 is the extra int that updateObject(string, object, int) forwards as given. This class
		// does not interpret it or check its range.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateObject(int i1, object obj, int i2);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateOracleObject(int i, global::oracle.sql.Datum d);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateRAW(int i, global::oracle.sql.RAW raw);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateREF(int i, global::oracle.sql.REF @ref);

		// Oracle ROWID updater, separate from updateRowId(int), whose name form is abstract.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateROWID(int i, global::oracle.sql.ROWID rowid);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateRef(int i, global::java.sql.Ref r);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateSTRUCT(int i, global::oracle.sql.STRUCT @struct);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateShort(int i, short s);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateString(int i, string str);

		// This class has no Calendar overload of updateTime or updateTimestamp, unlike the time
		// getters.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateTime(int i, global::java.sql.Time t);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateTimestamp(int i, global::java.sql.Timestamp t);

		// The cursor moves from here on are only declared. This class keeps no row position, so
		// absolute, relative, first, last, next and previous all depend on subclass state, and no
		// name-based forward moves the cursor.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool absolute(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void afterLast();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void beforeFirst();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void cancelRowUpdates();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void clearWarnings();

		// Distinct from close, and no method in this class calls it. Whether closing the set also
		// closes its statement is decided by the subclass and by whether callers invoke this
		// method.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void closeStatementOnClose();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void deleteRow();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool first();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.Array getArray(int i);

		// Paired with setAutoRefetch further down. Neither has a default here, so the flag is
		// stored in the subclass.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool getAutoRefetch();

		// i1 is the position and i2 is forwarded unchanged from getBigDecimal(string, int), which
		// supplies i1 from findColumn.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.math.BigDecimal getBigDecimal(int i1, int i2);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract int getConcurrency();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract string getCursorName();

		// Expected to return one of the FETCH_ codes above. Nothing in this class checks that it
		// does.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract int getFetchDirection();

		// Paired with setFetchSize further down. This class stores no fetch size, and it checks no
		// value for zero or a negative size.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract int getFetchSize();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.ResultSetMetaData getMetaData();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract int getRow();

		// Returns the owning statement. Whether it is still open after close is up to the subclass
		// and to closeStatementOnClose.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.Statement getStatement();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract int getType();

		// Paired with clearWarnings. Any warning chain is kept by the subclass, since this class
		// has no field for it.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract global::java.sql.SQLWarning getWarnings();

		// The usual JDBC order is moveToInsertRow, then the updaters, then insertRow, then
		// moveToCurrentRow. Nothing in this class enforces that order.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void insertRow();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool isAfterLast();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool isBeforeFirst();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool isFirst();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool isLast();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool last();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void moveToCurrentRow();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void moveToInsertRow();

		// Every getter reads the current row, so next or another move has to place the cursor on a
		// row first. This class does not check that.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool next();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool previous();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void refreshRow();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool relative(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool rowDeleted();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool rowInserted();

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool rowUpdated();

		// Accepts any bool. getAutoRefetch is expected to return whatever was stored last.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void setAutoRefetch(bool b);

		// Receives a plain int. Any check against FETCH_FORWARD, FETCH_REVERSE or FETCH_UNKNOWN
		// belongs to the subclass.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void setFetchDirection(int i);

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void setFetchSize(int i);

		// The updaters, by name or index, stage values in the subclass. In the JDBC model,
		// updateRow applies them to the current row and cancelRowUpdates discards them.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract void updateRow();

		// Reports on the last column read, whichever form read it. Because name forms call index
		// forms, a getInt(string) followed by wasNull reports on that same column.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public abstract bool wasNull();

		// For the members from here on, both the index form and the name form are abstract.
		// Implementations must do their own findColumn lookup for these, because no forwarding is
		// provided.
		[HideFromReflection]
		public abstract object unwrap(global::java.lang.Class p0);

		// Both unwrap and isWrapperFor take a java.lang.Class rather than a .NET Type, so .NET
		// callers must pass the Java class object.
		[HideFromReflection]
		public abstract bool isWrapperFor(global::java.lang.Class p0);

		[HideFromReflection]
		public abstract global::java.sql.RowId getRowId(int p0);

		// The name form is abstract too, so a subclass has to resolve the name itself. Resolving
		// it other than with findColumn would make this method disagree with every forwarding
		// method.
		[HideFromReflection]
		public abstract global::java.sql.RowId getRowId(string p0);

		[HideFromReflection]
		public abstract void updateRowId(int p0, global::java.sql.RowId p1);

		[HideFromReflection]
		public abstract void updateRowId(string p0, global::java.sql.RowId p1);

		// This class defines no holdability constants, unlike fetch direction, type and
		// concurrency.
		[HideFromReflection]
		public abstract int getHoldability();

		// This class keeps no closed flag, so the answer comes wholly from the subclass, including
		// after Dispose has called close.
		[HideFromReflection]
		public abstract bool isClosed();

		// updateNString takes a plain string, as updateString does. Callers choose between them by
		// method name, not by argument type.
		[HideFromReflection]
		public abstract void updateNString(int p0, string p1);

		[HideFromReflection]
		public abstract void updateNString(string p0, string p1);

		[HideFromReflection]
		public abstract void updateNClob(int p0, global::java.sql.NClob p1);

		[HideFromReflection]
		public abstract void updateNClob(string p0, global::java.sql.NClob p1);

		// Returns java.sql.NClob. There is no Oracle-specific NCLOB getter here, unlike the CLOB
		// and BLOB pairs.
		[HideFromReflection]
		public abstract global::java.sql.NClob getNClob(int p0);

		[HideFromReflection]
		public abstract global::java.sql.NClob getNClob(string p0);

		// Index and name forms of getSQLXML are both abstract, and neither is routed through
		// findColumn by this class.
		[HideFromReflection]
		public abstract global::java.sql.SQLXML getSQLXML(int p0);

		[HideFromReflection]
		public abstract global::java.sql.SQLXML getSQLXML(string p0);

		[HideFromReflection]
		public abstract void updateSQLXML(int p0, global::java.sql.SQLXML p1);

		[HideFromReflection]
		public abstract void updateSQLXML(string p0, global::java.sql.SQLXML p1);

		// Separate from getString(int). getString(string) never reaches this method.
		[HideFromReflection]
		public abstract string getNString(int p0);

		[HideFromReflection]
		public abstract string getNString(string p0);

		[HideFromReflection]
		public abstract global::java.io.Reader getNCharacterStream(int p0);

		[HideFromReflection]
		public abstract global::java.io.Reader getNCharacterStream(string p0);

		// The long-length stream updaters have no forwarding name overload here, unlike the
		// int-length ones further down. Each form has to be implemented separately.
		[HideFromReflection]
		public abstract void updateNCharacterStream(int p0, global::java.io.Reader p1, long p2);

		[HideFromReflection]
		public abstract void updateNCharacterStream(string p0, global::java.io.Reader p1, long p2);

		// Differs from the int-length overload only in the type of its third parameter. In C#, an
		// int argument binds to the int overload, so only long values arrive here.
		[HideFromReflection]
		public abstract void updateAsciiStream(int p0, global::java.io.InputStream p1, long p2);

		[HideFromReflection]
		public abstract void updateBinaryStream(int p0, global::java.io.InputStream p1, long p2);

		[HideFromReflection]
		public abstract void updateCharacterStream(int p0, global::java.io.Reader p1, long p2);

		[HideFromReflection]
		public abstract void updateAsciiStream(string p0, global::java.io.InputStream p1, long p2);

		[HideFromReflection]
		public abstract void updateBinaryStream(string p0, global::java.io.InputStream p1, long p2);

		[HideFromReflection]
		public abstract void updateCharacterStream(string p0, global::java.io.Reader p1, long p2);

		// Stream-based Blob update. It is separate from updateBlob(int, Blob), and nothing here
		// forwards between the stream form and the object form.
		[HideFromReflection]
		public abstract void updateBlob(int p0, global::java.io.InputStream p1, long p2);

		[HideFromReflection]
		public abstract void updateBlob(string p0, global::java.io.InputStream p1, long p2);

		[HideFromReflection]
		public abstract void updateClob(int p0, global::java.io.Reader p1, long p2);

		[HideFromReflection]
		public abstract void updateClob(string p0, global::java.io.Reader p1, long p2);

		[HideFromReflection]
		public abstract void updateNClob(int p0, global::java.io.Reader p1, long p2);

		[HideFromReflection]
		public abstract void updateNClob(string p0, global::java.io.Reader p1, long p2);

		// The overloads without a length, from here on, leave the stream's extent to the
		// implementation. This class passes no length.
		[HideFromReflection]
		public abstract void updateNCharacterStream(int p0, global::java.io.Reader p1);

		[HideFromReflection]
		public abstract void updateNCharacterStream(string p0, global::java.io.Reader p1);

		[HideFromReflection]
		public abstract void updateAsciiStream(int p0, global::java.io.InputStream p1);

		[HideFromReflection]
		public abstract void updateBinaryStream(int p0, global::java.io.InputStream p1);

		[HideFromReflection]
		public abstract void updateCharacterStream(int p0, global::java.io.Reader p1);

		[HideFromReflection]
		public abstract void updateAsciiStream(string p0, global::java.io.InputStream p1);

		[HideFromReflection]
		public abstract void updateBinaryStream(string p0, global::java.io.InputStream p1);

		[HideFromReflection]
		public abstract void updateCharacterStream(string p0, global::java.io.Reader p1);

		// Same type pattern as updateBlob(int, InputStream, long), minus the length. Both are
		// separate abstract slots.
		[HideFromReflection]
		public abstract void updateBlob(int p0, global::java.io.InputStream p1);

		[HideFromReflection]
		public abstract void updateBlob(string p0, global::java.io.InputStream p1);

		[HideFromReflection]
		public abstract void updateClob(int p0, global::java.io.Reader p1);

		[HideFromReflection]
		public abstract void updateClob(string p0, global::java.io.Reader p1);

		[HideFromReflection]
		public abstract void updateNClob(int p0, global::java.io.Reader p1);

		[HideFromReflection]
		public abstract void updateNClob(string p0, global::java.io.Reader p1);

		// Typed getObject with a Class target is abstract in both forms. The Map-based
		// getObject(string, Map) below is the only getObject overload that forwards.
		[HideFromReflection]
		public abstract object getObject(int p0, global::java.lang.Class p1);

		// Abstract even though a forward would be a single findColumn call. Both getObject forms
		// that take a Class have to be supplied by the subclass.
		[HideFromReflection]
		public abstract object getObject(string p0, global::java.lang.Class p1);

		// Default that rejects the INTERVALYM type. A subclass that supports it must override this
		// index form, because the name form calls it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 166, 220, 103 })]
		public virtual global::oracle.sql.INTERVALYM getINTERVALYM(int i)
		{
			// Error 23 is raised through DBError. If that call ever returns without throwing, the
			// caller receives null.
			global::oracle.jdbc.dbaccess.DBError.throwSqlException(23);
			return null;
		}

		// Rejecting default, like the other Oracle timestamp types below. getTIMESTAMP(string)
		// reaches this method unless a subclass overrides it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 166, 182, 103 })]
		public virtual global::oracle.sql.TIMESTAMP getTIMESTAMP(int i)
		{
			global::oracle.jdbc.dbaccess.DBError.throwSqlException(23);
			return null;
		}

		// Rejecting default for the local-time-zone timestamp type, with the same error 23.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 166, 208, 103 })]
		public virtual global::oracle.sql.TIMESTAMPLTZ getTIMESTAMPLTZ(int i)
		{
			global::oracle.jdbc.dbaccess.DBError.throwSqlException(23);
			return null;
		}

		// Rejecting default for the time-zone timestamp type, with the same error 23.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 166, 195, 103 })]
		public virtual global::oracle.sql.TIMESTAMPTZ getTIMESTAMPTZ(int i)
		{
			global::oracle.jdbc.dbaccess.DBError.throwSqlException(23);
			return null;
		}

		// Holds no state of its own. All row data and cursor state live in subclasses.
		[LineNumberTable(49)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleResultSet()
			: base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(438)]
		public virtual global::oracle.sql.ARRAY getARRAY(string str)
		{
			// Name lookup happens first. An error from findColumn therefore takes precedence over
			// any error from the typed getter.
			return getARRAY(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1992)]
		public virtual global::java.sql.Array getArray(string str)
		{
			// This calls getARRAY, not getArray(int). A subclass that overrides only getArray(int)
			// does not change what lookup by name returns.
			return getARRAY(findColumn(str));
		}

		// NoInlining keeps each forwarding method as its own call frame, so a stack trace from
		// findColumn shows the name-based method that called it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1637)]
		public virtual global::java.io.InputStream getAsciiStream(string str)
		{
			return getAsciiStream(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(576)]
		public virtual global::oracle.sql.BFILE getBFILE(string str)
		{
			// Goes to getBFILE(int), not to getBfile(int).
			return getBFILE(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(540)]
		public virtual global::oracle.sql.BLOB getBLOB(string str)
		{
			return getBLOB(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(596)]
		public virtual global::oracle.sql.BFILE getBfile(string str)
		{
			// Goes to getBfile(int), not to getBFILE(int). If a subclass implements the two index
			// forms differently, the two name forms can return different objects.
			return getBfile(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(2012)]
		public virtual global::java.math.BigDecimal getBigDecimal(string str)
		{
			// Forwards to the one-argument index form. The overload with a second int is not
			// reached from here.
			return getBigDecimal(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1577)]
		public virtual global::java.math.BigDecimal getBigDecimal(string str, int i)
		{
			// i is passed unchanged as the second argument. For example, getBigDecimal("PRICE", 2)
			// becomes getBigDecimal(k, 2), where k is what findColumn returned.
			return getBigDecimal(findColumn(str), i);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1662)]
		public virtual global::java.io.InputStream getBinaryStream(string str)
		{
			return getBinaryStream(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1946)]
		public virtual global::java.sql.Blob getBlob(string str)
		{
			// Forwards to getBlob(int), not to getBLOB(int), unlike the array getter, which does
			// switch types.
			return getBlob(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1494)]
		public virtual bool getBoolean(string str)
		{
			// An unknown name fails in findColumn before any boolean conversion is tried.
			return getBoolean(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1506)]
		public virtual byte getByte(string str)
		{
			return getByte(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1589)]
		public virtual byte[] getBytes(string str)
		{
			// Returns the array reference from getBytes(int) without copying it.
			return getBytes(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(509)]
		public virtual global::oracle.sql.CHAR getCHAR(string str)
		{
			return getCHAR(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(556)]
		public virtual global::oracle.sql.CLOB getCLOB(string str)
		{
			return getCLOB(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1975)]
		public virtual global::java.io.Reader getCharacterStream(string str)
		{
			return getCharacterStream(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1962)]
		public virtual global::java.sql.Clob getClob(string str)
		{
			// Forwards to getClob(int), not to getCLOB(int).
			return getClob(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(356)]
		public virtual global::java.sql.ResultSet getCursor(string str)
		{
			// The nested result set is returned as it comes from getCursor(int).
			return getCursor(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Obsolete]
		[LineNumberTable(618)]
		public virtual global::oracle.sql.CustomDatum getCustomDatum(string str, global::oracle.sql.CustomDatumFactory cdf)
		{
			// The factory passes through unchanged. Since both forms are obsolete, callers get a
			// compiler warning from either one.
			return getCustomDatum(findColumn(str), cdf);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(403)]
		public virtual global::oracle.sql.DATE getDATE(string str)
		{
			// Reaches getDATE(int) and so returns the Oracle DATE type, not java.sql.Date.
			return getDATE(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1601)]
		public virtual global::java.sql.Date getDate(string str)
		{
			return getDate(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(2032)]
		public virtual global::java.sql.Date getDate(string str, global::java.util.Calendar c)
		{
			// Passes the Calendar unchanged, so a null Calendar reaches getDate(int, Calendar) as
			// null.
			return getDate(findColumn(str), c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1564)]
		public virtual double getDouble(string str)
		{
			return getDouble(findColumn(str));
		}

		// Defaults to 0. Subclasses that put columns ahead of the user's columns can override this
		// so callers can skip them.
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		public virtual int getFirstUserColumnIndex()
		{
			// Returns 0 whatever state the set is in, even after close, because it reads nothing.
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1552)]
		public virtual float getFloat(string str)
		{
			return getFloat(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1877)]
		public virtual global::oracle.sql.INTERVALYM getINTERVALYM(string str)
		{
			// Forwards to the index form, so with the default above this still fails with error
			// 23, but only after findColumn has accepted the name.
			return getINTERVALYM(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1528)]
		public virtual int getInt(string str)
		{
			// The value comes straight from getInt(int). A name that findColumn rejects never
			// reaches any conversion.
			return getInt(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1540)]
		public virtual long getLong(string str)
		{
			return getLong(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(389)]
		public virtual global::oracle.sql.NUMBER getNUMBER(string str)
		{
			// Returns the Oracle NUMBER object, with no conversion to a primitive on the way.
			return getNUMBER(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(471)]
		public virtual global::oracle.sql.OPAQUE getOPAQUE(string str)
		{
			return getOPAQUE(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(637)]
		public virtual global::oracle.sql.ORAData getORAData(string str, global::oracle.sql.ORADataFactory oradf)
		{
			// Resolves the name, then hands the factory to getORAData(int, factory) as given.
			return getORAData(findColumn(str), oradf);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1470)]
		public virtual object getObject(string str)
		{
			// Calls getObject(int) with no type map. getObject(string, Map) is the name form that
			// supplies one.
			return getObject(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1915)]
		public virtual object getObject(string str, global::java.util.Map m)
		{
			// The map is forwarded as given, null included, to getObject(int, Map).
			return getObject(findColumn(str), m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(423)]
		public virtual global::oracle.sql.Datum getOracleObject(string str)
		{
			return getOracleObject(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(524)]
		public virtual global::oracle.sql.RAW getRAW(string str)
		{
			return getRAW(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(487)]
		public virtual global::oracle.sql.REF getREF(string str)
		{
			// Forwards to getREF(int). getRef(string), further down, forwards to getRef(int)
			// instead.
			return getREF(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(370)]
		public virtual global::oracle.sql.ROWID getROWID(string str)
		{
			// Goes to getROWID(int), not to getRowId(int). There is no forwarding name form for
			// getRowId.
			return getROWID(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1930)]
		public virtual global::java.sql.Ref getRef(string str)
		{
			return getRef(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(454)]
		public virtual global::oracle.sql.STRUCT getSTRUCT(string str)
		{
			return getSTRUCT(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1517)]
		public virtual short getShort(string str)
		{
			// Returns the short from getShort(int) unchanged. No widening or narrowing happens
			// here.
			return getShort(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1482)]
		public virtual string getString(string str)
		{
			// Forwards to getString(int), not to getNString(int).
			return getString(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1839)]
		public virtual global::oracle.sql.TIMESTAMP getTIMESTAMP(string str)
		{
			// Same pattern as getINTERVALYM(string): the name is resolved, then the rejecting
			// default runs unless it is overridden.
			return getTIMESTAMP(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1864)]
		public virtual global::oracle.sql.TIMESTAMPLTZ getTIMESTAMPLTZ(string str)
		{
			// Resolves the name, then fails with error 23 unless getTIMESTAMPLTZ(int) is
			// overridden.
			return getTIMESTAMPLTZ(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1852)]
		public virtual global::oracle.sql.TIMESTAMPTZ getTIMESTAMPTZ(string str)
		{
			// Resolves the name, then fails with error 23 unless getTIMESTAMPTZ(int) is
			// overridden.
			return getTIMESTAMPTZ(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1613)]
		public virtual global::java.sql.Time getTime(string str)
		{
			return getTime(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(2052)]
		public virtual global::java.sql.Time getTime(string str, global::java.util.Calendar c)
		{
			// The Calendar passes through untouched, as in the getDate and getTimestamp forms.
			return getTime(findColumn(str), c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1625)]
		public virtual global::java.sql.Timestamp getTimestamp(string str)
		{
			return getTimestamp(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(2072)]
		public virtual global::java.sql.Timestamp getTimestamp(string str, global::java.util.Calendar c)
		{
			// Same Calendar pass-through as getTime(string, Calendar).
			return getTimestamp(findColumn(str), c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 171, 58, 101 })]
		public virtual global::java.net.URL getURL(int i)
		{
			// URL columns are reported as an unsupported feature regardless of the index. If the
			// call returns, the result is null.
			global::oracle.jdbc.dbaccess.DBError.throwUnsupportedFeatureSqlException();
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 171, 80, 101 })]
		public virtual global::java.net.URL getURL(string str)
		{
			// No findColumn call here, so an unknown name gets the unsupported-feature error
			// rather than a lookup error.
			global::oracle.jdbc.dbaccess.DBError.throwUnsupportedFeatureSqlException();
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(1649)]
		public virtual global::java.io.InputStream getUnicodeStream(string str)
		{
			// Forwards to getUnicodeStream(int), even though that form is abstract and has no
			// default of its own.
			return getUnicodeStream(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 74, 240, 61 })]
		public virtual void updateARRAY(string str, global::oracle.sql.ARRAY array)
		{
			// Updaters follow the same name-to-position forwarding as the getters. Validation of
			// the value and of the row state is left to the index-based method.
			updateARRAY(findColumn(str), array);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 164, 46, 240, 61 })]
		public virtual void updateArray(string str, global::java.sql.Array a)
		{
			// Forwards to updateArray(int), so the update side matches by Java type, unlike
			// getArray(string).
			updateArray(findColumn(str), a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 170, 224, 241, 60 })]
		public virtual void updateAsciiStream(string str, global::java.io.InputStream @is, int i)
		{
			// Only the int-length stream overloads forward by name. The length passes through
			// unchanged.
			updateAsciiStream(findColumn(str), @is, i);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 195, 240, 61 })]
		public virtual void updateBFILE(string str, global::oracle.sql.BFILE bfile)
		{
			// Calls updateBFILE(int). updateBfile(string) below reaches a different slot.
			updateBFILE(findColumn(str), bfile);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 165, 240, 61 })]
		public virtual void updateBLOB(string str, global::oracle.sql.BLOB blob)
		{
			updateBLOB(findColumn(str), blob);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 211, 240, 61 })]
		public virtual void updateBfile(string str, global::oracle.sql.BFILE bfile)
		{
			// Calls updateBfile(int), not updateBFILE(int).
			updateBfile(findColumn(str), bfile);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 170, 136, 16 })]
		public virtual void updateBigDecimal(string str, global::java.math.BigDecimal bd)
		{
			updateBigDecimal(findColumn(str), bd);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 170, 241, 241, 60 })]
		public virtual void updateBinaryStream(string str, global::java.io.InputStream @is, int i)
		{
			// The int length is forwarded unchanged. A negative or zero length is not checked
			// here.
			updateBinaryStream(findColumn(str), @is, i);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 164, 16, 240, 61 })]
		public virtual void updateBlob(string str, global::java.sql.Blob b)
		{
			// Forwards to updateBlob(int, Blob), not to the stream overloads of updateBlob.
			updateBlob(findColumn(str), b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 156, 233, 162, 240, 61 })]
		public virtual void updateBoolean(string str, bool b)
		{
			updateBoolean(findColumn(str), b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 156, 229, 131, 240, 61 })]
		public virtual void updateByte(string str, byte b)
		{
			// The trip through sbyte and int keeps all eight bits. For example, 200 becomes -56
			// and then 200 again, so the index-based updater gets the caller's byte unchanged.
			int a = (sbyte)b;
			updateByte(findColumn(str), (byte)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 170, 164, 16 })]
		public virtual void updateBytes(string str, byte[] barr)
		{
			// Forwards the caller's array reference, not a copy of it.
			updateBytes(findColumn(str), barr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 135, 240, 61 })]
		public virtual void updateCHAR(string str, global::oracle.sql.CHAR @char)
		{
			updateCHAR(findColumn(str), @char);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 180, 240, 61 })]
		public virtual void updateCLOB(string str, global::oracle.sql.CLOB clob)
		{
			updateCLOB(findColumn(str), clob);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 171, 2, 241, 60 })]
		public virtual void updateCharacterStream(string str, global::java.io.Reader r, int i)
		{
			// The int length passes through unchanged, and the long-length overload is not
			// involved.
			updateCharacterStream(findColumn(str), r, i);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 164, 31, 240, 61 })]
		public virtual void updateClob(string str, global::java.sql.Clob c)
		{
			updateClob(findColumn(str), c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[global::System.Obsolete]
		[LineNumberTable(new byte[] { 163, 227, 240, 61 })]
		public virtual void updateCustomDatum(string str, global::oracle.sql.CustomDatum cd)
		{
			// Obsolete forward. The value passes unchanged to updateCustomDatum(int, CustomDatum).
			updateCustomDatum(findColumn(str), cd);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 44, 240, 61 })]
		public virtual void updateDATE(string str, global::oracle.sql.DATE date)
		{
			updateDATE(findColumn(str), date);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 170, 178, 16 })]
		public virtual void updateDate(string str, global::java.sql.Date d)
		{
			// Calls updateDate(int), which takes java.sql.Date. updateDATE(string) reaches the
			// Oracle DATE form.
			updateDate(findColumn(str), d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 170, 122, 17 })]
		public virtual void updateDouble(string str, double d)
		{
			updateDouble(findColumn(str), d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 170, 108, 17 })]
		public virtual void updateFloat(string str, float f)
		{
			updateFloat(findColumn(str), f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 170, 80, 16 })]
		public virtual void updateInt(string str, int i)
		{
			// findColumn's result fills updateInt's first int and the caller's value fills the
			// second. Swapping them would still compile, since both are int.
			updateInt(findColumn(str), i);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 170, 94, 16 })]
		public virtual void updateLong(string str, long l)
		{
			updateLong(findColumn(str), l);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 29, 240, 61 })]
		public virtual void updateNUMBER(string str, global::oracle.sql.NUMBER number)
		{
			updateNUMBER(findColumn(str), number);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 170, 22, 239, 61 })]
		public virtual void updateNull(string str)
		{
			// Name lookup comes first, so an unknown name leaves the row unchanged.
			updateNull(findColumn(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 105, 240, 61 })]
		public virtual void updateOPAQUE(string str, global::oracle.sql.OPAQUE opaque)
		{
			updateOPAQUE(findColumn(str), opaque);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 242, 240, 61 })]
		public virtual void updateORAData(string str, global::oracle.sql.ORAData orad)
		{
			updateORAData(findColumn(str), orad);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 171, 34, 16 })]
		public virtual void updateObject(string str, object obj)
		{
			// Forwards to the two-argument index form. The overload with an extra int is reached
			// only from the three-argument name form.
			updateObject(findColumn(str), obj);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 171, 20, 241, 61 })]
		public virtual void updateObject(string str, object obj, int i)
		{
			// The trailing int goes after the position. Both are ints, so nothing but the code
			// order keeps them apart.
			updateObject(findColumn(str), obj, i);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 59, 240, 61 })]
		public virtual void updateOracleObject(string str, global::oracle.sql.Datum d)
		{
			// Forwards the Datum as given to updateOracleObject(int, Datum).
			updateOracleObject(findColumn(str), d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 150, 240, 61 })]
		public virtual void updateRAW(string str, global::oracle.sql.RAW raw)
		{
			updateRAW(findColumn(str), raw);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 120, 240, 61 })]
		public virtual void updateREF(string str, global::oracle.sql.REF @ref)
		{
			updateREF(findColumn(str), @ref);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 14, 240, 61 })]
		public virtual void updateROWID(string str, global::oracle.sql.ROWID rowid)
		{
			updateROWID(findColumn(str), rowid);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 164, 1, 240, 61 })]
		public virtual void updateRef(string str, global::java.sql.Ref r)
		{
			// Calls updateRef(int), which takes java.sql.Ref. updateREF(string) reaches the Oracle
			// REF form.
			updateRef(findColumn(str), r);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 163, 89, 240, 61 })]
		public virtual void updateSTRUCT(string str, global::oracle.sql.STRUCT @struct)
		{
			updateSTRUCT(findColumn(str), @struct);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 156, 225, 66, 16 })]
		public virtual void updateShort(string str, short s)
		{
			// Widening to int and narrowing back to short cannot lose bits. For example, -32768
			// arrives as -32768.
			int a = s;
			updateShort(findColumn(str), (short)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 170, 150, 16 })]
		public virtual void updateString(string str1, string str2)
		{
			// str1 is the column name that findColumn resolves. str2 is the value and is passed
			// through as given, including null.
			updateString(findColumn(str1), str2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 170, 192, 16 })]
		public virtual void updateTime(string str, global::java.sql.Time t)
		{
			// Forwards to updateTime(int), and there is no Calendar overload to choose from.
			updateTime(findColumn(str), t);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[] { 170, 207, 240, 61 })]
		public virtual void updateTimestamp(string str, global::java.sql.Timestamp t)
		{
			// Last forwarding updater. A new one should follow the same single-call pattern, so
			// that overriding its index form also changes the name form.
			updateTimestamp(findColumn(str), t);
		}

		// Hidden from Java and present only so .NET code can dispose the set. It has no Java-side
		// counterpart.
		[HideFromJava]
		void global::System.IDisposable.Dispose()
		{
			// Disposing simply closes, so Dispose and close must not be treated as separate steps.
			// Whether a second call is harmless depends on the subclass's close.
			close();
		}
	}
}
