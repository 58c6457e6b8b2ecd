// Stand-in for java.sql.DatabaseMetaData (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  /// <summary>
  /// Only these members appear here; java.sql.DatabaseMetaData also has getTables, getColumns and
  /// many others.
  /// </summary>
  public interface DatabaseMetaData : Wrapper
  {
    bool autoCommitFailureClosesAllResultSets();
    bool generatedKeyAlwaysReturned();
    java.sql.ResultSet getClientInfoProperties();
    java.sql.ResultSet getFunctionColumns(string catalog, string schemaPattern, string functionNamePattern, string columnNamePattern);
    java.sql.ResultSet getFunctions(string catalog, string schemaPattern, string functionNamePattern);
    java.sql.ResultSet getPseudoColumns(string catalog, string schemaPattern, string tableNamePattern, string columnNamePattern);
    java.sql.RowIdLifetime getRowIdLifetime();
    java.sql.ResultSet getSchemas(string catalog, string schemaPattern);
    bool locatorsUpdateCopy();
    bool supportsStatementPooling();
    bool supportsStoredFunctionsUsingCallSyntax();
  }
}
