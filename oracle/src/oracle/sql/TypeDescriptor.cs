/*
 * Abstract base for descriptors of named database types: object types, collections and opaque
 * types. Each one pairs a parsed SQLName with a pickler (an OracleNamedType) and the physical
 * connection. The two static getTypeDescriptor factories check the connection's descriptor cache
 * first. On a miss they load the type's metadata through an OracleTypeADT, then pick a
 * StructDescriptor, ArrayDescriptor or OpaqueDescriptor by type code and store it in the cache.
 * The name may be filled in lazily from the pickler's full name, so getName and getSQLName are
 * synchronized. The connection is not serialized, so a deserialized descriptor needs setConnection
 * before it can reach the database.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using IKVM.Attributes;
using IKVM.Runtime;
using oracle.jdbc;
using oracle.jdbc.dbaccess;
using oracle.jdbc.driver;
using oracle.jdbc.oracore;


namespace oracle.sql
{
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[Serializable]
	public abstract class TypeDescriptor : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		public static bool DEBUG_SERIALIZATION = false;


		internal const long serialVersionUID = 2022598722047823723L;


		// Always the physical connection found by setPhysicalConnectionOf. It is excluded from
		// serialization, so it stays null after deserialization until setConnection runs.
		[NonSerialized]
		internal global::oracle.jdbc.@internal.OracleConnection m_conn;


		// May be null when built from an ADT alone; initSQLName fills it on first use.
		internal global::oracle.sql.SQLName m_sqlName;


		internal global::oracle.jdbc.oracore.OracleNamedType m_pickler;


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(52)]
		protected internal TypeDescriptor() : base()
		{
		}


		// Parses typeName at once; an unqualified name takes its schema from the connection's user
		// name. The connection is set first because the SQLName constructor reads it back through
		// getInternalConnection.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			17,
			232,
			78,
			230,
			78,
			140,
			135,
			242,
			32
		})]
		protected internal TypeDescriptor(string typeName, global::java.sql.Connection connection) : base()
		{
			if (typeName == null || connection == null)
			{
				DBError.check_error(60, "Invalid arguments");
			}
			this.setPhysicalConnectionOf(connection);
			this.m_sqlName = new global::oracle.sql.SQLName(typeName, this.getInternalConnection());
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			160,
			99,
			232,
			78,
			230,
			79,
			140,
			135,
			103,
			103,
			238,
			29
		})]
		protected internal TypeDescriptor(global::oracle.jdbc.oracore.OracleTypeADT adt, global::java.sql.Connection connection) : base()
		{
			if (adt == null || connection == null)
			{
				DBError.check_error(60, "Invalid arguments");
			}
			this.setPhysicalConnectionOf(connection);
			// The name is left to be derived later from the pickler's full name by initSQLName.
			this.m_sqlName = null;
			this.m_pickler = adt;
			// Links the pickler back to this descriptor so the two refer to each other.
			this.m_pickler.setDescriptor(this);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			110,
			232,
			82,
			233,
			79,
			140,
			103,
			135,
			103,
			238,
			25
		})]
		protected internal TypeDescriptor(global::oracle.sql.SQLName sqlName, global::oracle.jdbc.oracore.OracleTypeADT adt, global::java.sql.Connection connection) : base()
		{
			if (sqlName == null || adt == null || connection == null)
			{
				DBError.check_error(60, "Invalid arguments");
			}
			this.m_sqlName = sqlName;
			this.setPhysicalConnectionOf(connection);
			this.m_pickler = adt;
			this.m_pickler.setDescriptor(this);
		}


		// No pickler is set here, so getPickler returns null unless a subclass assigns one.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			63,
			232,
			78,
			230,
			79,
			172,
			103,
			233,
			31
		})]
		protected internal TypeDescriptor(global::oracle.sql.SQLName sqlName, global::java.sql.Connection connection) : base()
		{
			if (sqlName == null || connection == null)
			{
				DBError.check_error(60, "Invalid arguments");
			}
			this.m_sqlName = sqlName;
			this.setPhysicalConnectionOf(connection);
		}


		[Throws(new string[] { "java.sql.SQLException" })]
		public abstract int getTypeCode();


		// Synchronized so two threads cannot both run the lazy initSQLName and replace m_sqlName.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			160,
			164,
			238,
			72,
			236,
			76
		})]
		public virtual string getName()
		{
			if (this.m_sqlName == null)
			{
				this.initSQLName();
			}
			return this.m_sqlName.getName();
		}


		public virtual global::oracle.jdbc.@internal.OracleConnection getInternalConnection()
		{
			return this.m_conn;
		}


		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			160,
			204,
			104,
			230,
			78
		})]
		public virtual global::oracle.sql.SQLName getSQLName()
		{
			if (this.m_sqlName == null)
			{
				this.initSQLName();
			}
			return this.m_sqlName;
		}


		// Checks its arguments, then reads the subtype name out of the pickled image at the given
		// offset through OracleTypeADT. A null or empty image or a null connection raises
		// SQLException code 68.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			163,
			10,
			234,
			78,
			135,
			233,
			76
		})]
		public static string getSubtypeName(global::oracle.jdbc.OracleConnection connection, byte[] image, long offset)
		{
			if (image == null || image.Length == 0 || connection == null)
			{
				DBError.throwSqlException(68);
			}
			return OracleTypeADT.getSubtypeName((global::java.sql.Connection)(object)connection, image, offset);
		}


		// Derives the name from the pickler's full name; that text goes through SQLName parsing,
		// so a name with no schema gets the connection user's schema. Raises SQLException code 1
		// when there is no pickler or connection.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			160,
			235,
			240,
			77,
			166,
			252,
			35
		})]
		internal virtual void initSQLName()
		{
			if (this.m_pickler == null || this.getInternalConnection() == null)
			{
				DBError.throwSqlException(1);
			}
			this.m_sqlName = new global::oracle.sql.SQLName(this.m_pickler.getFullName(), this.getInternalConnection());
		}


		// Stores the physical connection found within the given one, not the given object itself.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			123,
			12
		})]
		public virtual void setPhysicalConnectionOf(global::java.sql.Connection connection)
		{
			this.m_conn = global::oracle.jdbc.driver.OracleConnection.physicalConnectionWithin(connection);
		}


		public virtual global::oracle.jdbc.oracore.OracleNamedType getPickler()
		{
			return this.m_pickler;
		}


		// Schema part of the name; may trigger lazy name initialization.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			161,
			26,
			236,
			76
		})]
		public virtual string getSchemaName()
		{
			return this.getSQLName().getSchema();
		}


		// The cache key is the parsed full name. "EMP_T" for user SCOTT is looked up and stored as
		// "SCOTT.EMP_T", so qualified and unqualified spellings share one entry. Any Java
		// exception during lookup is rethrown as SQLException code 60 naming typeName, with an
		// original SQLException chained in. Exceptions that map to no Java exception are rethrown
		// unchanged.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			161,
			164,
			130,
			200,
			167,
			109,
			166,
			104,
			113,
			108,
			168,
			223,
			17,
			97,
			40,
			134,
			162,
			97,
			103,
			1,
			166,
			162,
			97,
			103,
			1,
			166,
			226,
			79,
			198,
			168,
			255,
			9,
			7,
			226,
			124,
			226,
			78,
			105,
			103,
			98,
			31,
			0,
			37,
			226,
			69,
			98,
			63,
			0,
			229,
			78
		})]
		public static global::oracle.sql.TypeDescriptor getTypeDescriptor(string typeName, global::oracle.jdbc.OracleConnection connection)
		{
			global::oracle.sql.TypeDescriptor result = null;
			try
			{
				global::oracle.sql.SQLName sqlName = new global::oracle.sql.SQLName(typeName, connection);
				string fullName = sqlName.getName();
				result = (TypeDescriptor)connection.getDescriptor(fullName);
				if (result == null)
				{
					// Builds an empty ADT, then has the connection's db_access fill it. init and
					// cleanup then turn it into the concrete named type whose code chooses the
					// descriptor class.
					global::oracle.jdbc.oracore.OracleTypeADT oracleTypeADT = new global::oracle.jdbc.oracore.OracleTypeADT(fullName, (global::java.sql.Connection)(object)connection);
					((global::oracle.jdbc.driver.OracleConnection)(object)connection).db_access.getOracleTypeADT(oracleTypeADT);
					oracleTypeADT.init((global::oracle.jdbc.driver.OracleConnection)(object)connection);
					global::oracle.jdbc.oracore.OracleNamedType oracleNamedType = oracleTypeADT.cleanup();
					// Codes 2002 and 2008 become a StructDescriptor, 2003 an ArrayDescriptor and
					// 2007 an OpaqueDescriptor. Any other code raises SQLException code 1, which
					// the catch below turns into code 60.
					switch (oracleNamedType.getTypeCode())
					{
					case 2002:
					case 2008:
						result = new global::oracle.sql.StructDescriptor(sqlName, (global::oracle.jdbc.oracore.OracleTypeADT)(object)oracleNamedType, (global::java.sql.Connection)(object)connection);
						break;
					case 2003:
						result = new global::oracle.sql.ArrayDescriptor(sqlName, (global::oracle.jdbc.oracore.OracleTypeCOLLECTION)(object)oracleNamedType, (global::java.sql.Connection)(object)connection);
						break;
					case 2007:
						result = new global::oracle.sql.OpaqueDescriptor(sqlName, (global::oracle.jdbc.oracore.OracleTypeOPAQUE)(object)oracleNamedType, (global::java.sql.Connection)(object)connection);
						break;
					default:
						DBError.throwSqlException(1);
						break;
					}
					// Cached before returning so later calls on this connection reuse this
					// descriptor. The pickler is then pointed at the descriptor actually returned.
					connection.putDescriptor(fullName, result);
					oracleNamedType.setDescriptor(result);
				}
			}
			catch (Exception ex)
			{
				// MapException yields null for exceptions with no Java form; those are rethrown as
				// they are.
				global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				if (mapped is global::java.sql.SQLException)
				{
					DBError.throwSqlException((global::java.sql.SQLException)(object)mapped, 60, new global::java.lang.StringBuffer("Unable to resolve type \"").append(typeName).append("\"").toString());
				}
				else
				{
					DBError.throwSqlException(60, new global::java.lang.StringBuffer("Unable to resolve type \"").append(typeName).append("\"").toString());
				}
			}
			return result;
		}


		// Resolves the type named inside a pickled image when one is found, else falls back to
		// typeName. Unlike the other overload it has no catch, so SQLExceptions from lookup or
		// loading pass through unchanged.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			162,
			40,
			98,
			190,
			137,
			165,
			109,
			198,
			169,
			105,
			114,
			109,
			169,
			223,
			17,
			98,
			40,
			134,
			162,
			98,
			103,
			1,
			166,
			162,
			98,
			103,
			1,
			166,
			226,
			79,
			198,
			232,
			78
		})]
		public static global::oracle.sql.TypeDescriptor getTypeDescriptor(string typeName, global::oracle.jdbc.OracleConnection connection, byte[] image, long offset)
		{
			string subtypeName = TypeDescriptor.getSubtypeName(connection, image, offset);
			if (subtypeName == null)
			{
				subtypeName = typeName;
			}
			// Here the cache key is the raw text, not the parsed full name, so it matches the
			// other overload's entries only when subtypeName is already schema-qualified.
			global::oracle.sql.TypeDescriptor typeDescriptor = (TypeDescriptor)connection.getDescriptor(subtypeName);
			if (typeDescriptor == null)
			{
				// Parsed only to give the descriptor its name; the ADT is built from the unparsed
				// subtypeName text.
				global::oracle.sql.SQLName sqlname = new global::oracle.sql.SQLName(subtypeName, connection);
				global::oracle.jdbc.oracore.OracleTypeADT typeADT = new global::oracle.jdbc.oracore.OracleTypeADT(subtypeName, (global::java.sql.Connection)(object)connection);
				((global::oracle.jdbc.driver.OracleConnection)(object)connection).db_access.getOracleTypeADT(typeADT);
				typeADT.init((global::oracle.jdbc.driver.OracleConnection)(object)connection);
				global::oracle.jdbc.oracore.OracleNamedType oracleNamedType = typeADT.cleanup();
				switch (oracleNamedType.getTypeCode())
				{
				case 2002:
				case 2008:
					typeDescriptor = new global::oracle.sql.StructDescriptor(sqlname, (global::oracle.jdbc.oracore.OracleTypeADT)(object)oracleNamedType, (global::java.sql.Connection)(object)connection);
					break;
				case 2003:
					typeDescriptor = new global::oracle.sql.ArrayDescriptor(sqlname, (global::oracle.jdbc.oracore.OracleTypeCOLLECTION)(object)oracleNamedType, (global::java.sql.Connection)(object)connection);
					break;
				case 2007:
					typeDescriptor = new global::oracle.sql.OpaqueDescriptor(sqlname, (global::oracle.jdbc.oracore.OracleTypeOPAQUE)(object)oracleNamedType, (global::java.sql.Connection)(object)connection);
					break;
				default:
					DBError.throwSqlException(1);
					break;
				}
				// Stored under the same raw key used for the lookup above.
				connection.putDescriptor(subtypeName, typeDescriptor);
			}
			return typeDescriptor;
		}


		// Simple part of the name, without the schema; may trigger lazy name initialization.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			161,
			58,
			236,
			76
		})]
		public virtual string getTypeName()
		{
			return this.getSQLName().getSimpleName();
		}


		// The base answer is always false; subclasses may override.
		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual bool isInHierarchyOf(string typeName)
		{
			return false;
		}


		// Reads in the order writeObject writes: name, then pickler. The connection stays null
		// until setConnection.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException", "java.lang.ClassNotFoundException" })]
		[LineNumberTable(new byte[]
		{
			162,
			207,
			113,
			241,
			49
		})]
		private void readObject(global::java.io.ObjectInputStream input)
		{
			this.m_sqlName = (global::oracle.sql.SQLName)input.readObject();
			this.m_pickler = (global::oracle.jdbc.oracore.OracleNamedType)input.readObject();
		}


		// The descriptor's connection must be set first, because the pickler receives it through
		// getInternalConnection. The pickler must already exist here.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			162,
			235,
			103,
			243,
			50
		})]
		public virtual void setConnection(global::java.sql.Connection connection)
		{
			this.setPhysicalConnectionOf(connection);
			this.m_pickler.setConnection(this.getInternalConnection());
		}


		// The name is forced into existence before writing, because the deserialized copy has no
		// connection and cannot derive it later.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException" })]
		[LineNumberTable(new byte[]
		{
			162,
			156,
			95,
			5,
			226,
			69,
			225,
			78,
			166,
			108,
			236,
			28
		})]
		private void writeObject(global::java.io.ObjectOutputStream output)
		{
			try
			{
				if (this.m_sqlName == null)
				{
					this.initSQLName();
				}
			}
			catch (global::java.sql.SQLException ex)
			{
				// writeObject may only throw IOException, so a failed name lookup is converted
				// through DBError.SQLToIOException.
				global::java.sql.SQLException mapped = ByteCodeHelper.MapException<global::java.sql.SQLException>(ex, ByteCodeHelper.MapFlags.NoRemapping);
				DBError.SQLToIOException(mapped);
			}
			output.writeObject(this.m_sqlName);
			output.writeObject(this.m_pickler);
		}


		// .NET serialization hook, delegated to ikvm.internal.Serialization, which ends up in the
		// Java-style writeObject above.
		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}


		// .NET deserialization constructor, filling fields through ikvm.internal.Serialization;
		// m_conn stays unset.
		[HideFromJava]
		protected TypeDescriptor(SerializationInfo info, StreamingContext context) : base()
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}


		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}


		// Lets a TypeDescriptor be passed where the java.io.Serializable wrapper struct is
		// expected, by storing the reference inside it.
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(TypeDescriptor value)
		{
			global::java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = value;
			return result;
		}
	}
}
