/*
 * Gives database metadata for a connection by deriving from oracle.jdbc.OracleDatabaseMetaData,
 * which takes the connection in its constructor. The constructor that takes a public connection
 * casts it to the internal connection type and chains to the other constructor, so both paths end
 * in the same base call. The static constructor runs the base type's __clinit, so the base's
 * static setup is done before this class is used. The java.sql.DatabaseMetaData and
 * java.sql.Wrapper members listed here are explicit, hidden from Java, and each throws
 * java.lang.AbstractMethodError naming its method and type descriptor.
 */
using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
namespace oracle.jdbc.driver
{
	public class OracleDatabaseMetaData : oracle.jdbc.OracleDatabaseMetaData, global::java.sql.DatabaseMetaData, global::java.sql.Wrapper
	{
		/// <summary>
		/// Has an empty body; the static constructor below does the class-level setup instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public static void ClassInit()
		{
		}

		/// <summary>
		/// The cast needs oc to also be an internal OracleConnection: another implementation fails
		/// with InvalidCastException before the base constructor runs, while null passes through to
		/// the base unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 168, 9 })]
		public OracleDatabaseMetaData(OracleConnection oc)
			: this((oracle.jdbc.@internal.OracleConnection)oc)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 164, 9 })]
		public OracleDatabaseMetaData(oracle.jdbc.@internal.OracleConnection oc)
			: base(oc)
		{
		}

		[HideFromJava]
		static OracleDatabaseMetaData()
		{
			oracle.jdbc.OracleDatabaseMetaData.__clinit();
		}

		/// <summary>
		/// Because this member is implemented explicitly, it can be reached only through a
		/// java.sql.DatabaseMetaData reference, and the caller gets an error instead of a boolean.
		/// </summary>
		[HideFromJava]
		bool java.sql.DatabaseMetaData.locatorsUpdateCopy()
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleDatabaseMetaData.locatorsUpdateCopy()Z");
		}

		[HideFromJava]
		bool java.sql.DatabaseMetaData.supportsStatementPooling()
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleDatabaseMetaData.supportsStatementPooling()Z");
		}

		[HideFromJava]
		java.sql.RowIdLifetime java.sql.DatabaseMetaData.getRowIdLifetime()
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleDatabaseMetaData.getRowIdLifetime()Ljava.sql.RowIdLifetime;");
		}

		/// <summary>
		/// The text after the method name encodes its types: here two Ljava.lang.String; parameters
		/// and an Ljava.sql.ResultSet; result, matching the C# signature.
		/// </summary>
		[HideFromJava]
		java.sql.ResultSet java.sql.DatabaseMetaData.getSchemas(string catalog, string schemaPattern)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleDatabaseMetaData.getSchemas(Ljava.lang.String;Ljava.lang.String;)Ljava.sql.ResultSet;");
		}

		[HideFromJava]
		bool java.sql.DatabaseMetaData.supportsStoredFunctionsUsingCallSyntax()
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleDatabaseMetaData.supportsStoredFunctionsUsingCallSyntax()Z");
		}

		[HideFromJava]
		bool java.sql.DatabaseMetaData.autoCommitFailureClosesAllResultSets()
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleDatabaseMetaData.autoCommitFailureClosesAllResultSets()Z");
		}

		[HideFromJava]
		java.sql.ResultSet java.sql.DatabaseMetaData.getClientInfoProperties()
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleDatabaseMetaData.getClientInfoProperties()Ljava.sql.ResultSet;");
		}

		/// <summary>
		/// Like the other explicit members, this one takes pattern arguments but throws without
		/// reading them.
		/// </summary>
		[HideFromJava]
		java.sql.ResultSet java.sql.DatabaseMetaData.getFunctions(string catalog, string schemaPattern, string functionNamePattern)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleDatabaseMetaData.getFunctions(Ljava.lang.String;Ljava.lang.String;Ljava.lang.String;)Ljava.sql.ResultSet;");
		}

		[HideFromJava]
		java.sql.ResultSet java.sql.DatabaseMetaData.getFunctionColumns(string catalog, string schemaPattern, string functionNamePattern, string columnNamePattern)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleDatabaseMetaData.getFunctionColumns(Ljava.lang.String;Ljava.lang.String;Ljava.lang.String;Ljava.lang.String;)Ljava.sql.ResultSet;");
		}

		[HideFromJava]
		java.sql.ResultSet java.sql.DatabaseMetaData.getPseudoColumns(string catalog, string schemaPattern, string tableNamePattern, string columnNamePattern)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleDatabaseMetaData.getPseudoColumns(Ljava.lang.String;Ljava.lang.String;Ljava.lang.String;Ljava.lang.String;)Ljava.sql.ResultSet;");
		}

		[HideFromJava]
		bool java.sql.DatabaseMetaData.generatedKeyAlwaysReturned()
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleDatabaseMetaData.generatedKeyAlwaysReturned()Z");
		}

		/// <summary>
		/// Both Wrapper members throw as well, so unwrap and isWrapperFor cannot be used through
		/// this class to reach an underlying object.
		/// </summary>
		[HideFromJava]
		object java.sql.Wrapper.unwrap(java.lang.Class iface)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleDatabaseMetaData.unwrap(Ljava.lang.Class;)Ljava.lang.Object;");
		}

		[HideFromJava]
		bool java.sql.Wrapper.isWrapperFor(java.lang.Class iface)
		{
			throw new java.lang.AbstractMethodError("oracle.jdbc.driver.OracleDatabaseMetaData.isWrapperFor(Ljava.lang.Class;)Z");
		}
	}
}
