/*
 * Splits an SQL object name into a schema part and a simple part, and keeps both together with
 * their joined "schema.simple" form. The public constructor runs the text through the static parse
 * method via init. When the text has no schema, init uses the connection's user name as the schema
 * instead. A static switch decides whether parse also strips double quotes. The five instance
 * fields travel through Java-style serialization in a fixed order, and the .NET ISerializable
 * members route to that same path.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using IKVM.Attributes;
using IKVM.Runtime;
using oracle.jdbc;
using oracle.jdbc.dbaccess;


namespace oracle.sql
{
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[Serializable]
	public class SQLName : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		internal const long serialVersionUID = 2266340348729491526L;


		internal static bool DEBUG = false;


		// Static switch shared by every SQLName: when true, parse strips double quotes instead of
		// splitting only at the first dot. It changes how every later parse behaves, not just one
		// instance.
		internal static bool s_parseAllFormat = false;


		// Joined form "schema.simple", built by both parsing constructors from the already split
		// parts.
		internal string name;


		internal string schema;


		internal string simple;


		// Both public and protected parsing constructors set this to 2; the no-argument
		// constructor leaves it at 0.
		internal int version;


		// Only ever set to false here, then carried through serialization.
		internal bool synonym;


		// Leaves every field null, zero or false; readObject or a subclass must fill them in.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(52)]
		protected internal SQLName() : base()
		{
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			24,
			232,
			78,
			136,
			103,
			231,
			47
		})]
		public SQLName(string sqlName, global::oracle.jdbc.OracleConnection connection) : base()
		{
			// init must run first because it fills schema, simple and name; version and synonym
			// are set afterwards.
			this.init(sqlName, connection);
			this.version = 2;
			this.synonym = false;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			61,
			232,
			79,
			103,
			103,
			159,
			22,
			103,
			231,
			44
		})]
		protected internal SQLName(string schemaName, string simpleName, global::oracle.jdbc.OracleConnection connection) : base()
		{
			// The parts are stored exactly as given, with no parsing or quote stripping. A null
			// part shows up as the text "null" in name, as String.valueOf and append render it.
			this.schema = schemaName;
			this.simple = simpleName;
			global::java.lang.StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
			this.name = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(this.schema)).append(".").append(this.simple).toString();
			this.version = 2;
			this.synonym = false;
		}


		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual string getName()
		{
			return this.name;
		}


		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual string getSchema()
		{
			return this.schema;
		}


		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual string getSimpleName()
		{
			return this.simple;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			114,
			103,
			135,
			138,
			105,
			233,
			61,
			226,
			71,
			108,
			169,
			255,
			22,
			36
		})]
		private void init(string sqlName, global::oracle.jdbc.OracleConnection connection)
		{
			// One-element arrays act as out parameters for parse, which writes into slot zero.
			string[] schemaOut = new string[1];
			string[] simpleOut = new string[1];
			if (global::oracle.sql.SQLName.parse(sqlName, schemaOut, simpleOut))
			{
				this.schema = schemaOut[0];
				this.simple = simpleOut[0];
			}
			else
			{
				// parse returned false, so the text named no schema, and the connection's user
				// name takes its place. For example, "EMP" on a connection whose user is SCOTT
				// gives schema "SCOTT" and name "SCOTT.EMP".
				this.schema = connection.getUserName();
				this.simple = simpleOut[0];
			}
			global::java.lang.StringBuffer.__n3f1040d18b54b1c2cd1e4b5e();
			this.name = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(this.schema)).append(".").append(this.simple).toString();
		}


		// Returns true only when a schema part was found and written to schemaOut[0]. On false,
		// simpleOut[0] may still hold the bare name and schemaOut[0] is untouched. A null sqlName
		// returns false before the arrays are even checked.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			160,
			184,
			101,
			104,
			232,
			78,
			231,
			82,
			135,
			140,
			132,
			100,
			194,
			107,
			108,
			226,
			69,
			103,
			108,
			111,
			130,
			132,
			140,
			132,
			100,
			194,
			107,
			108,
			162,
			134,
			134,
			109,
			194,
			109,
			141,
			109,
			143,
			132,
			108,
			226,
			69,
			109,
			226,
			70,
			108,
			107,
			109
		})]
		public static bool parse(string sqlName, string[] schemaOut, string[] simpleOut)
		{
			if (sqlName == null)
			{
				return false;
			}
			// Both out arrays need at least one slot; otherwise DBError raises an SQLException
			// with code 68.
			if (schemaOut == null || schemaOut.Length < 1 || simpleOut == null || simpleOut.Length < 1)
			{
				DBError.throwSqlException(68);
			}
			// Plain mode splits at the first dot and keeps quotes as typed. "A.B.C" gives schema
			// "A" and simple "B.C"; "EMP" gives only simple "EMP".
			if (!global::oracle.sql.SQLName.s_parseAllFormat)
			{
				int dot = global::java.lang.String.instancehelper_indexOf(sqlName, ".");
				if (dot < 0)
				{
					simpleOut[0] = sqlName;
					return false;
				}
				schemaOut[0] = global::java.lang.String.instancehelper_substring(sqlName, 0, dot);
				simpleOut[0] = global::java.lang.String.instancehelper_substring(sqlName, dot + 1);
				return true;
			}
			else
			{
				// Quote-aware mode: openQuote and closeQuote are the first pair of double quotes,
				// if any.
				int length = global::java.lang.String.instancehelper_length(sqlName);
				int openQuote = global::java.lang.String.instancehelper_indexOf(sqlName, "\"");
				int closeQuote = global::java.lang.String.instancehelper_indexOf(sqlName, "\"", openQuote + 1);
				// With no quotes at all, this behaves the same as plain mode.
				if (openQuote < 0)
				{
					int dot = global::java.lang.String.instancehelper_indexOf(sqlName, ".");
					if (dot < 0)
					{
						simpleOut[0] = sqlName;
						return false;
					}
					schemaOut[0] = global::java.lang.String.instancehelper_substring(sqlName, 0, dot);
					simpleOut[0] = global::java.lang.String.instancehelper_substring(sqlName, dot + 1);
					return true;
				}
				else if (openQuote == 0)
				{
					// The whole text is one quoted name, such as "Emp" in quotes, so only the
					// inner text is kept, with no schema.
					if (closeQuote == length - 1)
					{
						simpleOut[0] = global::java.lang.String.instancehelper_substring(sqlName, openQuote + 1, closeQuote);
						return false;
					}
					// Starts with a quoted schema. For "Scott"."Emp" (length 13), the quotes sit
					// at 0 and 6 and the dot at 7, giving schema Scott. The next quotes at 8 and
					// 12 give simple Emp. If nothing after the dot is quoted, the rest after the
					// dot is kept as typed.
					int dot = global::java.lang.String.instancehelper_indexOf(sqlName, ".", closeQuote);
					schemaOut[0] = global::java.lang.String.instancehelper_substring(sqlName, openQuote + 1, closeQuote);
					openQuote = global::java.lang.String.instancehelper_indexOf(sqlName, "\"", dot);
					closeQuote = global::java.lang.String.instancehelper_indexOf(sqlName, "\"", openQuote + 1);
					if (openQuote < 0)
					{
						simpleOut[0] = global::java.lang.String.instancehelper_substring(sqlName, dot + 1);
						return true;
					}
					simpleOut[0] = global::java.lang.String.instancehelper_substring(sqlName, openQuote + 1, closeQuote);
					return true;
				}
				else
				{
					// Unquoted schema followed by a quoted simple name: SCOTT."Emp" gives schema
					// SCOTT and simple Emp.
					int dot = global::java.lang.String.instancehelper_indexOf(sqlName, ".");
					schemaOut[0] = global::java.lang.String.instancehelper_substring(sqlName, 0, dot);
					simpleOut[0] = global::java.lang.String.instancehelper_substring(sqlName, openQuote + 1, closeQuote);
					return true;
				}
			}
		}


		[Throws(new string[] { "java.sql.SQLException" })]
		public static bool getHandleDoubleQuote()
		{
			return global::oracle.sql.SQLName.s_parseAllFormat;
		}


		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual int getVersion()
		{
			return this.version;
		}


		// Must read the fields in the exact order that writeObject writes them: name, schema,
		// simple, version, synonym.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException", "java.lang.ClassNotFoundException" })]
		[LineNumberTable(new byte[]
		{
			161,
			137,
			108,
			108,
			108,
			108,
			236,
			46
		})]
		private void readObject(global::java.io.ObjectInputStream input)
		{
			this.name = input.readUTF();
			this.schema = input.readUTF();
			this.simple = input.readUTF();
			this.version = input.readInt();
			this.synonym = input.readBoolean();
		}


		// Sets the static parse mode, affecting every SQLName parsed afterwards, including those
		// built by TypeDescriptor.
		[Throws(new string[] { "java.sql.SQLException" })]
		public static void setHandleDoubleQuote(bool handle)
		{
			global::oracle.sql.SQLName.s_parseAllFormat = handle;
		}


		// Field order here is the serialized layout that readObject depends on.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException" })]
		[LineNumberTable(new byte[]
		{
			161,
			105,
			108,
			108,
			108,
			108,
			238,
			47
		})]
		private void writeObject(global::java.io.ObjectOutputStream output)
		{
			output.writeUTF(this.name);
			output.writeUTF(this.schema);
			output.writeUTF(this.simple);
			output.writeInt(this.version);
			output.writeBoolean(this.synonym);
		}


		// .NET serialization hook, delegated to ikvm.internal.Serialization, which ends up in the
		// Java-style writeObject above.
		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}


		// .NET deserialization constructor, the counterpart of GetObjectData, filling fields
		// through ikvm.internal.Serialization.
		[HideFromJava]
		protected SQLName(SerializationInfo info, StreamingContext context) : base()
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}


		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}


		// Lets an SQLName be passed wherever the java.io.Serializable wrapper struct is expected,
		// by storing the reference inside it.
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(SQLName value)
		{
			global::java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = value;
			return result;
		}
	}
}
