/*
 * Converts single attribute values between Oracle Datum objects and Java-side objects for
 * MutableStruct. Object types, references, arrays and opaque values are built by the caller's
 * factory. NUMBER without a factory maps by the given type code, and other Datums use toJdbc. The
 * reverse direction dispatches on the value's runtime type. Strings are encoded with a character
 * set cached in shared static fields under a lock. isMutable tells MutableStruct which Datums may
 * change after they are handed out.
 */
using oracle.sql;
using oracle.jdbc.driver;
using java.sql;
using System.Runtime.CompilerServices;
namespace oracle.jpub.runtime
{
	public class Util : java.lang.Object
	{
		/// <summary>
		/// Last character set id and its CharacterSet, kept as a pair; both are read and replaced
		/// only under the lock on typeof(Util).
		/// </summary>
		internal static short lastCsId;

		internal static oracle.sql.CharacterSet lastCS;

		static Util()
		{
			// Seeds the cache with the same id that string conversion uses when no driver
			// connection is given.
			lastCsId = 870;
			lastCS = oracle.sql.CharacterSet.make(870);
		}

		public Util()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object convertToObject(Datum datum, int sqlType, object factory)
		{
			return _convertToObject(datum, sqlType, factory);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Datum convertToOracle(object value, java.sql.Connection connection)
		{
			return _convertToOracle(value, connection);
		}

		/// <summary>
		/// Every BFILE, BLOB or CLOB is mutable whatever the factory. STRUCT, OPAQUE and ARRAY
		/// count only when a factory is given. Null and all other Datums give false; for example, a
		/// NUMBER with a factory gives false.
		/// </summary>
		internal static bool isMutable(Datum value, oracle.sql.CustomDatumFactory factory)
		{
			Datum datum = value;
			if (datum != null)
			{
				if (!(datum is BFILE) && !(datum is BLOB) && !(datum is CLOB))
				{
					if (!(datum is STRUCT) || factory == null)
					{
						if (!(datum is OPAQUE) || factory == null)
						{
							if (datum is ARRAY && factory != null)
							{
								return true;
							}
							return false;
						}
						return true;
					}
					return true;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same rules as the CustomDatumFactory overload, for the other factory kind.
		/// </summary>
		internal static bool isMutable(Datum value, oracle.sql.ORADataFactory factory)
		{
			Datum datum = value;
			if (datum != null)
			{
				if (!(datum is BFILE) && !(datum is BLOB) && !(datum is CLOB))
				{
					if (!(datum is STRUCT) || factory == null)
					{
						if (!(datum is OPAQUE) || factory == null)
						{
							if (datum is ARRAY && factory != null)
							{
								return true;
							}
							return false;
						}
						return true;
					}
					return true;
				}
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object _convertToObject(Datum datum, int sqlType, object factory)
		{
			if (datum == null)
			{
				return null;
			}
			// STRUCT, REF, ARRAY and OPAQUE always go to the factory with a fixed type code. A
			// factory that is not an ORADataFactory is cast to CustomDatumFactory.
			if (datum is STRUCT)
			{
				if (factory is oracle.sql.ORADataFactory)
				{
					return ((oracle.sql.ORADataFactory)factory).create(datum, 2002);
				}
				return ((oracle.sql.CustomDatumFactory)factory).create(datum, 2002);
			}
			if (datum is REF)
			{
				if (factory is oracle.sql.ORADataFactory)
				{
					return ((oracle.sql.ORADataFactory)factory).create(datum, 2006);
				}
				return ((oracle.sql.CustomDatumFactory)factory).create(datum, 2006);
			}
			if (datum is ARRAY)
			{
				if (factory is oracle.sql.ORADataFactory)
				{
					return ((oracle.sql.ORADataFactory)factory).create(datum, 2003);
				}
				return ((oracle.sql.CustomDatumFactory)factory).create(datum, 2003);
			}
			if (datum is OPAQUE)
			{
				if (factory is oracle.sql.ORADataFactory)
				{
					return ((oracle.sql.ORADataFactory)factory).create(datum, 2007);
				}
				return ((oracle.sql.CustomDatumFactory)factory).create(datum, 2007);
			}
			// Any other Datum with a factory is built by that factory using the caller's sqlType.
			if (factory != null)
			{
				if (factory is oracle.sql.ORADataFactory)
				{
					return ((oracle.sql.ORADataFactory)factory).create(datum, sqlType);
				}
				return ((oracle.sql.CustomDatumFactory)factory).create(datum, sqlType);
			}
			if (datum is NUMBER)
			{
				// A NUMBER without a factory maps by code: 2 or 3 give BigDecimal, 8 or 6 give
				// Double, 4 or 5 give Integer, and 7 gives Float. Any other code throws; for
				// example, sqlType 4 calls intValue.
				if (sqlType == 2 || sqlType == 3)
				{
					return ((NUMBER)datum).bigDecimalValue();
				}
				if (sqlType == 8 || sqlType == 6)
				{
					return new java.lang.Double(((NUMBER)datum).doubleValue());
				}
				if (sqlType == 4 || sqlType == 5)
				{
					return new java.lang.Integer(((NUMBER)datum).intValue());
				}
				if (sqlType == 7)
				{
					return new java.lang.Float(((NUMBER)datum).floatValue());
				}
				throw new java.sql.SQLException(new java.lang.StringBuffer().append("Unexpected java.sql.OracleTypes type: ").append(sqlType).toString());
			}
			// Any remaining Datum without a factory is returned in its JDBC form.
			return datum.toJdbc();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Datum _convertToOracle(object value, java.sql.Connection connection)
		{
			if (value == null)
			{
				return null;
			}
			// Checks run in order, so a value that is both ORAData and CustomDatum converts
			// through ORAData. A value that is already a Datum is returned as is, but only after
			// all earlier checks fail.
			if (value is oracle.sql.ORAData)
			{
				return ((oracle.sql.ORAData)value).toDatum(connection);
			}
			if (value is oracle.sql.CustomDatum)
			{
				// CustomDatum needs the driver OracleConnection type, so the connection is cast to
				// it.
				return ((oracle.sql.CustomDatum)value).toDatum((oracle.jdbc.driver.OracleConnection)connection);
			}
			if (value is string)
			{
				int charsetId;
				// Takes the database character set from a driver connection; for null or other
				// connections it falls back to the seeded default id.
				if (connection != null && connection is oracle.jdbc.driver.OracleConnection)
				{
					charsetId = ((oracle.jdbc.driver.OracleConnection)connection).getDbCsId();
				}
				else
				{
					short defaultCsId = 870;
					charsetId = defaultCsId;
				}
				int csId = charsetId;
				oracle.sql.CharacterSet characterSet;
				// Only one character set is cached. When the id differs from the last one, a new
				// CharacterSet is made and replaces it, so alternating ids rebuild it on each
				// call.
				lock (typeof(Util))
				{
					if (csId != lastCsId)
					{
						lastCsId = (short)csId;
						lastCS = oracle.sql.CharacterSet.make(lastCsId);
					}
					characterSet = lastCS;
				}
				return new CHAR((string)value, characterSet);
			}
			if (value is java.math.BigDecimal)
			{
				return new NUMBER((java.math.BigDecimal)value);
			}
			if (value is java.lang.Double)
			{
				return new NUMBER(((java.lang.Double)value).doubleValue());
			}
			if (value is java.lang.Float)
			{
				return new NUMBER(((java.lang.Float)value).floatValue());
			}
			if (value is java.lang.Integer)
			{
				return new NUMBER(((java.lang.Integer)value).intValue());
			}
			if (value is java.sql.Timestamp)
			{
				return new oracle.sql.DATE((java.sql.Timestamp)value);
			}
			if (value is byte[])
			{
				return new RAW((byte[])value);
			}
			if (value is oracle.sql.Datum)
			{
				return (oracle.sql.Datum)value;
			}
			// Types not listed above throw, with the value's string form in the message.
			throw new java.sql.SQLException(new java.lang.StringBuffer().append("Unable to convert object to oracle.sql.Datum: ").append(value).toString());
		}
	}
}
