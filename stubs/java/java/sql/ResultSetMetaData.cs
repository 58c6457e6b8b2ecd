// Stand-in for java.sql.ResultSetMetaData (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface ResultSetMetaData : Wrapper
  {
    int getColumnCount();
    int getColumnDisplaySize(int column);
    int getColumnType(int column);
    string getColumnTypeName(int column);
    string getColumnName(int column);
  }
}
