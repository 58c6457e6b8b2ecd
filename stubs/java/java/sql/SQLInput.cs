// Stand-in for java.sql.SQLInput (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface SQLInput
  {
    java.sql.NClob readNClob();
    string readNString();
    java.sql.RowId readRowId();
    java.sql.SQLXML readSQLXML();
  }
}
