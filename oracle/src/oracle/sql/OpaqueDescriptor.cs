using System;

namespace oracle.sql
{
	/// <summary>
	/// This class implements the TypeDescriptor interface for the
	/// SQL opaque objects. It also extends the TypeDescriptor
	/// class and overrides any methods.<br>
	/// <b>Warning: </b>An opaque descriptor can not be created from a DatabaseMetaData
	/// object. To create an opaque descriptor, use
	/// OpaqueDescriptor.createDescriptor function.
	/// @version      11.1
	/// </summary>
	[Serializable]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "java.io.Serializable" })]
	public class OpaqueDescriptor : TypeDescriptor, global::java.io.Serializable.__Interface
	{
		internal const bool DEBUG = false;

		internal const long serialVersionUID = 1013921343538311063L;

		/// <summary>
		/// This constructor is for creating descriptors for a named type
		/// from an already resolved opaque pickler.
		/// </summary>
		/// <param name="sqln">: SQLName object</param>
		/// <param name="otopaque">: OracleTypeOPAQUE pickler</param>
		/// <param name="c">: A valid connection object</param>
		/// <exception cref="global::java.sql.SQLException">: get thrown is a descriptor could not be created</exception>
		public OpaqueDescriptor(SQLName sqln, global::oracle.jdbc.oracore.OracleTypeOPAQUE otopaque, global::java.sql.Connection c) : base(sqln, otopaque, c)
		{
		}

		/// <summary>
		/// Method to create the OpaqueDescriptor from the connection and a type name in
		/// Oracle format.
		/// </summary>
		/// <param name="str">: Name of the type enclosed in double quotes</param>
		/// <param name="c">: a valid connection</param>
		/// <exception cref="global::java.sql.SQLException">: get thrown if str is not a valid name for an ADT type</exception>
		public static OpaqueDescriptor createDescriptor(string str, global::java.sql.Connection c)
		{
			// Rejects a null or empty name and a null connection before any parsing; check_error
			// with code 60 reports the argument error instead of letting SQLName fail later on a
			// null.
			if (str == null || global::java.lang.String.instancehelper_length(str) == 0 || c == null)
			{
				global::oracle.jdbc.dbaccess.DBError.check_error(60, "Invalid arguments");
			}
			// The connection is cast to OracleConnection here, so a plain java.sql.Connection from
			// another driver fails with a cast exception rather than an SQLException.
			global::oracle.sql.SQLName sQLName = new global::oracle.sql.SQLName(str, (global::oracle.jdbc.OracleConnection)c);
			string name = sQLName.getName();
			// Descriptors are cached per connection under the parsed name, so two spellings of the
			// same type that SQLName normalises to one name share one instance. The cast assumes
			// whatever was cached under this name is an OpaqueDescriptor.
			global::oracle.sql.OpaqueDescriptor result = (global::oracle.sql.OpaqueDescriptor)((global::oracle.jdbc.OracleConnection)c).getDescriptor(name);
			// Only on a cache miss is the type resolved from the database, which costs a round
			// trip; the new descriptor is stored so later calls reuse it.
			if (result == null)
			{
				result = new global::oracle.sql.OpaqueDescriptor(sQLName, c);
				((global::oracle.jdbc.OracleConnection)c).putDescriptor(name, result);
			}
			return result;
		}
		// Writes one line per descriptor into buf, indented two spaces per depth level, and
		// returns the whole buffer, not just the appended line. For example, depth 2 gives a
		// four-space prefix.
		internal virtual string descType(global::java.lang.StringBuffer buf, int depth)
		{
			string indent = "";
			for (int i = 0; i < depth; i++)
			{
				indent = new global::java.lang.StringBuffer(global::java.lang.String.valueOf(indent)).append("  ").ToString();
			}
			buf.append(indent);
			buf.append(getTypeName());
			// Each getter here asks the pickler, so this throws if the pickler was never resolved;
			// getMaxLength also reports 0 for an unbounded type.
			buf.append(new global::java.lang.StringBuffer(" maxLen=").append(getMaxLength()).append(" isTrusted=").append(isTrustedLibrary()).append(" hasUnboundedSize=").append(hasUnboundedSize()).append(" hasFixedSize=").append(hasFixedSize()).ToString());
			buf.append("\n");
			return buf.toString();
		}

		/// <summary>
		/// This constructor is for creating descriptors for a named type.
		/// Performs information resolving from the database to fill in the
		/// missing type information.
		/// </summary>
		/// <param name="sqln">: SQLName object</param>
		/// <param name="c">: A valid connection object</param>
		/// <exception cref="global::java.sql.SQLException">: get thrown is a descriptor could not be created</exception>
		public OpaqueDescriptor(SQLName sqln, global::java.sql.Connection c) : base(sqln, c)
		{
			// The base constructor only records the name and connection; the pickler has to be
			// resolved here before any size or library query can work.
			initPickler();
		}

		/// <summary>
		/// Return the maximum length in bytes of the instances of the opaque type.
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">if this OPAQUE type is unbounded or if getting maximum length
		/// information from the the corresponding pickler fails)</exception>
		public virtual long getMaxLength()
		{
			// An unbounded type (CLOB, BLOB and the like) has no meaningful maximum, so 0 is
			// returned rather than asking the pickler.
			return (!hasUnboundedSize()) ? ((global::oracle.jdbc.oracore.OracleTypeOPAQUE)m_pickler).getMaxLength() : 0L;
		}

		/// <summary>
		/// Check whether this OpaqueDescriptor is a for a fixed size
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">if getting this information from the corresponding pickler fails</exception>
		public virtual bool hasFixedSize()
		{
			return ((global::oracle.jdbc.oracore.OracleTypeOPAQUE)m_pickler).isFixedSized();
		}

		/// <summary>
		/// Check whether this OpaqueDescriptor is for an unbounded size (CLOB, BLOB, etc)
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">if getting this information from the the corresponding pickler fails</exception>
		public virtual bool hasUnboundedSize()
		{
			return ((global::oracle.jdbc.oracore.OracleTypeOPAQUE)m_pickler).isUnboundedSized();
		}

		/// <summary>
		/// Resolves the type from the database and installs the opaque pickler.
		/// </summary>
		/// <exception cref="global::java.sql.SQLException"></exception>
		private void initPickler()
		{
			try
			{
				// The type is first resolved as a generic ADT because the kind of the type is only
				// known after init reads its metadata from the database.
				m_pickler = new global::oracle.jdbc.oracore.OracleTypeADT(getName(), m_conn);
				((global::oracle.jdbc.oracore.OracleTypeADT)m_pickler).init((global::oracle.jdbc.driver.OracleConnection)m_conn);
				// cleanup() yields the concrete pickler; the cast requires the resolved type to be
				// opaque, and any other kind ends up as the "Unable to resolve type" error below.
				m_pickler = (global::oracle.jdbc.oracore.OracleTypeOPAQUE)((global::oracle.jdbc.oracore.OracleTypeADT)m_pickler).cleanup();
				// Links the pickler back to this descriptor so pickling code can reach the type
				// information.
				m_pickler.setDescriptor(this);
			}
			catch (global::System.Exception e)
			{
				global::java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				// MapException returns null for exceptions with no Java counterpart; those are
				// rethrown unchanged.
				if (ex == null)
				{
					throw;
				}
				// An SQLException from the database lookup keeps its own error code and message
				// instead of being replaced by the generic one.
				if (ex is global::java.sql.SQLException)
				{
					throw;
				}
				// Every other failure, including a failed cast of the pickler, becomes SQL error
				// 60 naming the unresolved type.
				global::oracle.jdbc.dbaccess.DBError.throwSqlException(60, new global::java.lang.StringBuffer("Unable to resolve type \"").append(getName()).append("\"").ToString());
			}
		}

		/// <summary>
		/// Check if this is a library modeled as a "trusted, natively linked external library"
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">if getting this information from the corresponding pickler fails</exception>
		public virtual bool isTrustedLibrary()
		{
			return ((global::oracle.jdbc.oracore.OracleTypeOPAQUE)m_pickler).isTrustedLibrary();
		}

		/// <summary>
		/// This constructor is for creating descriptors for a named type.
		/// Performs information resolving from the database to fill in the
		/// missing type information.
		/// </summary>
		/// <param name="str">: A qualified SQL name for the type</param>
		/// <param name="c">: A valid connection object</param>
		/// <exception cref="global::java.sql.SQLException">: get thrown is a descriptor could not be created</exception>
		public OpaqueDescriptor(string str, global::java.sql.Connection c) : base(str, c)
		{
			// Same as the SQLName constructor: the base only parses the name, so the pickler is
			// resolved here.
			initPickler();
		}

		/// <summary>
		/// This constructor is for building the ADT TypeDescriptor
		/// from an OracleTypeADT pickler.
		/// </summary>
		/// <param name="otadt">: OracleTypeADT</param>
		/// <param name="c">: A valid connection object</param>
		/// <exception cref="global::java.sql.SQLException">: get thrown is a descriptor could not be created</exception>
		public OpaqueDescriptor(global::oracle.jdbc.oracore.OracleTypeADT otadt, global::java.sql.Connection c) : base(otadt, c)
		{
		}

		/// <summary>
		/// Get the textual representation of the type descriptor
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">: get thrown if the descriptor did not get resolved
		/// JDBC will normally resolve the descriptors</exception>
		public virtual string descType()
		{
			global::java.lang.StringBuffer sb = new global::java.lang.StringBuffer();
			return descType(sb, 0);
		}

		/// <summary>
		/// Return the java class corresponding to this Struct type.
		/// Use the default type map of the connection to find the right
		/// type and its corresponding java class name. Returns null
		/// if none is found.
		/// </summary>
		/// <param name="m">map to use for class lookup</param>
		public virtual global::java.lang.Class getClass(global::java.util.Map m)
		{
			// Lookups go from most to least specific: the full name first, then the bare type name
			// only when the type belongs to the connected user's schema.
			string name = getName();
			global::java.lang.Class result = (global::java.lang.Class)m.@get(name);
			string schemaName = getSchemaName();
			string typeName = getTypeName();
			if (result == null && global::java.lang.String.instancehelper_equals(m_conn.getUserName(), schemaName))
			{
				result = (global::java.lang.Class)m.@get(typeName);
			}
			// When s_parseAllFormat is off, only the two unquoted forms are tried and the quoted
			// spellings below are skipped.
			if (!global::oracle.sql.SQLName.s_parseAllFormat)
			{
				return result;
			}
			if (result == null && global::java.lang.String.instancehelper_equals(m_conn.getUserName(), schemaName))
			{
				// The quoted forms cover map keys registered with double quotes. With schema S and
				// type T the keys tried are "T" (own schema only), "S"."T", "S".T and S."T".
				result = (global::java.lang.Class)m.@get(new global::java.lang.StringBuffer("\"").append(typeName).append("\"").ToString());
			}
			if (result == null)
			{
				result = (global::java.lang.Class)m.@get(new global::java.lang.StringBuffer("\"").append(schemaName).append("\"").append(".").append("\"").append(typeName).append("\"").ToString());
			}
			if (result == null)
			{
				result = (global::java.lang.Class)m.@get(new global::java.lang.StringBuffer("\"").append(schemaName).append("\"").append(".").append(typeName).ToString());
			}
			if (result == null)
			{
				result = (global::java.lang.Class)m.@get(new global::java.lang.StringBuffer(global::java.lang.String.valueOf(schemaName)).append(".").append("\"").append(typeName).append("\"").ToString());
			}
			return result;
		}

		/// <summary>
		/// Return the typecode of the this descriptor
		/// Override the TypeDescriptor.getTypeCode() method
		/// </summary>
		public override int getTypeCode()
		{
			// 2007 is the JDBC type code used for opaque types; this override replaces the value
			// TypeDescriptor would report.
			return 2007;
		}

		/// <summary>
		/// Check if this opaque object is C-physcial opaque object with memory
		/// </summary>
		/// <exception cref="global::java.sql.SQLException">if getting this information from the corresponding pickler fails</exception>
		public virtual bool isModeledInC()
		{
			return ((global::oracle.jdbc.oracore.OracleTypeOPAQUE)m_pickler).isModeledInC();
		}

		[global::IKVM.Attributes.ThrowsAttribute(typeof(global::java.io.IOException))]
		[global::IKVM.Attributes.ThrowsAttribute(typeof(global::java.lang.ClassNotFoundException))]
		private void readObject(global::java.io.ObjectInputStream s)
		{
			// m_pickler is not restored from the stream, so it is rebuilt from the database after
			// the fields are read; deserialising therefore needs the connection to be usable.
			s.defaultReadObject();
			initPickler();
		}

		[global::IKVM.Attributes.ThrowsAttribute(typeof(global::java.io.IOException))]
		private void writeObject(global::java.io.ObjectOutputStream s)
		{
			s.defaultWriteObject();
		}

		[global::IKVM.Attributes.HideFromJavaAttribute]
		public static implicit operator global::java.io.Serializable(OpaqueDescriptor o)
		{
			global::java.io.Serializable result;
			// IKVM represents the Java interface as a wrapper struct; this stores the descriptor
			// in it so it can be passed where java.io.Serializable is expected.
			result.__n419d09ce27d40ccf8a2fb2a7 = o;
			return result;
		}

		[global::IKVM.Attributes.HideFromJavaAttribute]
		protected OpaqueDescriptor(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
