/*
 * Adapts a poolable prepared statement so it can be used both as a java.sql.PreparedStatement and
 * as a System.IDisposable. Construction, activation and passivation all pass straight through to
 * the base class, and the static constructor runs the base class's initialization first. Every
 * method it implements explicitly for the java.sql interfaces, except Dispose, has no body beyond
 * throwing a java.lang error that carries the method's name and type descriptor. Dispose maps a C#
 * using block onto close(), so statement lifetime can be managed from either language.
 */
namespace org.apache.tomcat.dbcp.dbcp.cpdsadapter
{
	/// <summary>
	/// Sealed, so the throwing interface members below cannot be replaced by a subclass; any
	/// behavior change must be made here or in the base class.
	/// </summary>
	[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Super)]
	internal sealed class PoolablePreparedStatementStub : org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatement, java.sql.PreparedStatement, System.IDisposable
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void RunClassInit()
		{
		}
		/// <summary>
		/// Hands all four arguments to the base constructor unchanged and keeps no state of its
		/// own, so statement, key, pool and connection are held by the base class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 187, 109 })]
		public PoolablePreparedStatementStub(java.sql.PreparedStatement statement, object key, org.apache.tomcat.dbcp.pool.KeyedObjectPool pool, java.sql.Connection connection) : base(statement, key, pool, connection)
		{
		}
		/// <summary>
		/// Delegates unchanged, so reactivating a pooled statement behaves exactly as in the base
		/// class; a java.sql.SQLException from the base propagates, as the Throws attribute
		/// declares.
		/// </summary>
		[IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 191, 104 })]
		protected internal override void activate()
		{
			base.activate();
		}
		/// <summary>
		/// Delegates unchanged to the base passivation, with the same SQLException propagation as
		/// activate.
		/// </summary>
		[IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 3, 104 })]
		protected internal override void passivate()
		{
			base.passivate();
		}
		/// <summary>
		/// Runs the base class's initialization before any member of this type is used, so the base
		/// type's static state is in place first.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		static PoolablePreparedStatementStub()
		{
			org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatement.RunClassInit();
		}
		/// <summary>
		/// Reached only through the java.sql.PreparedStatement interface. It throws
		/// AbstractMethodError, a java.lang Error, so a caller's catch block for SQLException will
		/// not catch it. The message is the class name plus the method's descriptor, here an int
		/// and a RowId parameter with a void return.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setRowId(int parameterIndex, java.sql.RowId value)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setRowId(ILjava.sql.RowId;)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setNString(int parameterIndex, string value)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setNString(ILjava.lang.String;)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setNCharacterStream(int parameterIndex, java.io.Reader reader, long length)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setNCharacterStream(ILjava.io.Reader;J)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setNClob(int parameterIndex, java.sql.NClob value)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setNClob(ILjava.sql.NClob;)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setClob(int parameterIndex, java.io.Reader reader, long length)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setClob(ILjava.io.Reader;J)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setBlob(int parameterIndex, java.io.InputStream inputStream, long length)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setBlob(ILjava.io.InputStream;J)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setNClob(int parameterIndex, java.io.Reader reader, long length)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setNClob(ILjava.io.Reader;J)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setSQLXML(int parameterIndex, java.sql.SQLXML value)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setSQLXML(ILjava.sql.SQLXML;)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setAsciiStream(int parameterIndex, java.io.InputStream inputStream, long length)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setAsciiStream(ILjava.io.InputStream;J)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setBinaryStream(int parameterIndex, java.io.InputStream inputStream, long length)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setBinaryStream(ILjava.io.InputStream;J)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setCharacterStream(int parameterIndex, java.io.Reader reader, long length)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setCharacterStream(ILjava.io.Reader;J)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setAsciiStream(int parameterIndex, java.io.InputStream inputStream)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setAsciiStream(ILjava.io.InputStream;)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setBinaryStream(int parameterIndex, java.io.InputStream inputStream)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setBinaryStream(ILjava.io.InputStream;)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setCharacterStream(int parameterIndex, java.io.Reader reader)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setCharacterStream(ILjava.io.Reader;)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setNCharacterStream(int parameterIndex, java.io.Reader reader)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setNCharacterStream(ILjava.io.Reader;)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setClob(int parameterIndex, java.io.Reader reader)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setClob(ILjava.io.Reader;)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setBlob(int parameterIndex, java.io.InputStream inputStream)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setBlob(ILjava.io.InputStream;)V");
		}
		[IKVM.Attributes.HideFromJava]
		void java.sql.PreparedStatement.setNClob(int parameterIndex, java.io.Reader reader)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setNClob(ILjava.io.Reader;)V");
		}
		/// <summary>
		/// Unlike its neighbors, this throws IllegalAccessError rather than AbstractMethodError, so
		/// a caller that catches only AbstractMethodError will not catch it.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		bool java.sql.Statement.isClosed()
		{
			throw new java.lang.IllegalAccessError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.isClosed()Z");
		}
		/// <summary>
		/// Both setting and reading the poolable hint through java.sql.Statement throw, so neither
		/// value can be changed or queried through the interface.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		void java.sql.Statement.setPoolable(bool poolable)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.setPoolable(Z)V");
		}
		[IKVM.Attributes.HideFromJava]
		bool java.sql.Statement.isPoolable()
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.isPoolable()Z");
		}
		/// <summary>
		/// Asking for close-on-completion, or checking whether it is set, throws through the
		/// interface.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		void java.sql.Statement.closeOnCompletion()
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.closeOnCompletion()V");
		}
		[IKVM.Attributes.HideFromJava]
		bool java.sql.Statement.isCloseOnCompletion()
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.isCloseOnCompletion()Z");
		}
		/// <summary>
		/// Through java.sql.Wrapper, both unwrap and isWrapperFor throw, so a caller cannot reach
		/// the underlying statement this way.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		object java.sql.Wrapper.unwrap(java.lang.Class type)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.unwrap(Ljava.lang.Class;)Ljava.lang.Object;");
		}
		[IKVM.Attributes.HideFromJava]
		bool java.sql.Wrapper.isWrapperFor(java.lang.Class type)
		{
			throw new java.lang.AbstractMethodError("org.apache.tomcat.dbcp.dbcp.cpdsadapter.PoolablePreparedStatementStub.isWrapperFor(Ljava.lang.Class;)Z");
		}
		/// <summary>
		/// Lets a C# using block end by calling close(); whatever close does, including any
		/// exception it throws, happens during Dispose.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		void System.IDisposable.Dispose()
		{
			close();
		}
	}
}
