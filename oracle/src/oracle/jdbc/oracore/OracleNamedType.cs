/*
 * Holds the name and placement of a named database type: either a full "SCHEMA.TYPE" name given at
 * construction, or a parent ADT plus an attribute index from which the name is resolved lazily.
 * getFullName(bool) does that resolving, and initNames splits the result into schema and simple
 * name. getSimpleName and getSchemaName call getFullName first when no name is held yet. Only
 * m_fullName survives Java-style serialization, and a deserialized instance has no parent and an
 * index of -1. The linearize and unlinearize entry points here only report error 23.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
using ObjectInputStream = java.io.ObjectInputStream;
using ObjectOutputStream = java.io.ObjectOutputStream;
using SQLException = java.sql.SQLException;
using Serializable = java.io.Serializable;
using String = java.lang.String;
using Map = java.util.Map;
using DBError = oracle.jdbc.dbaccess.DBError;
using TypeDescriptor = oracle.sql.TypeDescriptor;

namespace oracle.jdbc.oracore
{
	// inside the namespace, so that oracle.jdbc.OracleConnection does not take the name first
	using OracleConnection = oracle.jdbc.@internal.OracleConnection;

	[Serializable]
	[Implements(new string[]{"java.io.Serializable"})]
	public abstract class OracleNamedType : OracleType
	{
		[NonSerialized]
		internal OracleConnection m_conn;
		// True once m_fullName holds a name; false means the name must still be asked from
		// m_parent using m_idx.
		[NonSerialized]
		internal bool m_hasName;
		internal string m_fullName;
		[NonSerialized]
		internal string m_schemaName;
		[NonSerialized]
		internal string m_typeName;
		[NonSerialized]
		internal OracleTypeADT m_parent;
		// Position of this type among m_parent's attributes, read and written through getOrder and
		// setOrder.
		[NonSerialized]
		internal int m_idx;
		[NonSerialized]
		internal TypeDescriptor m_descriptor;

		[HideFromJava]
		protected internal OracleNamedType() : base()
		{
		}

		[HideFromJava]
		public OracleNamedType(string str, OracleConnection oc) : base()
		{
			_setConnection(oc);
			m_fullName = str;
			initNames();
			m_hasName = true;
			m_parent = null;
			m_descriptor = null;
		}

		// Unnamed form: the name stays unknown until getFullName asks otadt for the type of
		// attribute i.
		[HideFromJava]
		protected internal OracleNamedType(OracleTypeADT otadt, int i, OracleConnection oc) : base()
		{
			_setConnection(oc);
			m_parent = otadt;
			m_idx = i;
			m_hasName = false;
			m_descriptor = null;
		}

		[HideFromJava]
		public virtual string getFullName()
		{
			return getFullName(false);
		}

		public virtual OracleConnection getConnection()
		{
			return m_conn;
		}

		[HideFromJava]
		public override void setConnection(OracleConnection oc)
		{
			_setConnection(oc);
		}

		public virtual void setDescriptor(TypeDescriptor td)
		{
			m_descriptor = td;
		}

		public virtual TypeDescriptor getDescriptor()
		{
			return m_descriptor;
		}

		[HideFromJava]
		public virtual byte[] linearize(oracle.sql.Datum d)
		{
			// These base versions report error 23 through DBError instead of converting anything;
			// types that support linear images override them.
			DBError.throwSqlException(23);
			return null;
		}

		[HideFromJava]
		public virtual oracle.sql.Datum unlinearize(byte[] barr, long l, oracle.sql.Datum d, int i, Map m)
		{
			DBError.throwSqlException(23);
			return null;
		}

		[HideFromJava]
		public virtual oracle.sql.Datum unlinearize(byte[] barr, long l1, oracle.sql.Datum d, long l2, int i1, int i2, Map m)
		{
			DBError.throwSqlException(23);
			return null;
		}

		public virtual int getTypeVersion()
		{
			return 1;
		}

		public virtual int getOrder()
		{
			return m_idx;
		}

		public virtual void setOrder(int i)
		{
			m_idx = i;
		}

		/// <summary>
		/// return Parent OracleTypeADT object
		/// </summary>
		public virtual OracleTypeADT getParent()
		{
			return m_parent;
		}

		public virtual void setParent(OracleTypeADT otadt)
		{
			m_parent = otadt;
		}

		[HideFromJava]
		public virtual string getSimpleName()
		{
			// Resolving from the parent happens here first, so this accessor can raise the same
			// "Unable to resolve name" error as getFullName.
			if (!m_hasName)
			{
				getFullName();
			}
			return m_typeName;
		}

		[HideFromJava]
		public virtual string getSchemaName()
		{
			if (!m_hasName)
			{
				getFullName();
			}
			return m_schemaName;
		}

		public virtual bool hasName()
		{
			return m_hasName;
		}

		[HideFromJava]
		public virtual void _setConnection(OracleConnection oc)
		{
			m_conn = oc;
		}

		[HideFromJava]
		public virtual string getFullName(bool b)
		{
			// Only resolve the name if the full name has not been set or
			// if forced to do so by the argument.
			if (b || !m_hasName)
			{
				// m_parent must be set on this path. For example, if the parent reports
				// "SCOTT.ADDR" for this index, the name becomes "SCOTT.ADDR" with schema "SCOTT"
				// and simple name "ADDR".
				string s = m_parent.getAttributeType(m_idx);
				if (s != null)
				{
					m_fullName = s;
					initNames();
					m_hasName = true;
				}
				else
				{

					DBError.throwSqlException(1, "Unable to resolve name");
				}
			}
			return m_fullName;
		}

		// called from constructors
		[HideFromJava]
		private void initNames()
		{
			// Splits at the first dot, so "HR.EMP_T" gives schema "HR" and type "EMP_T". A name
			// with no dot sets only m_typeName and leaves m_schemaName as it was.
			int i = String.instancehelper_indexOf(m_fullName, ".");
			if (i >= 0)
			{
				m_schemaName = String.instancehelper_substring(m_fullName, 0, i);
				m_typeName = String.instancehelper_substring(m_fullName, i + 1);
			}
			else
			{
				m_typeName = m_fullName;
			}
		}

		// Serialization methods
		[HideFromJava]
		private void readObject(ObjectInputStream ois)
		{
			// Mirrors writeObject: the name is the only stored state, so the type comes back
			// already named, with no parent and index -1.
			m_fullName = ois.readUTF();
			initNames();
			m_hasName = true;
			m_parent = null;
			m_idx = -1;
		}

		[HideFromJava]
		private void writeObject(ObjectOutputStream oos)
		{
			try
			{
				// getFullName may have to resolve the name here, and any SQLException from that is
				// handed to DBError.SQLToIOException.
				oos.writeUTF(getFullName());
			}
			catch (SQLException e)
			{
				DBError.SQLToIOException(e);
			}
		}

		[HideFromJava]
		protected OracleNamedType(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
