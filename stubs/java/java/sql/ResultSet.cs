// Stand-in for java.sql.ResultSet (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface ResultSet : Wrapper, java.lang.AutoCloseable
  {
    bool next();
    string getString(int columnIndex);
    int getInt(int columnIndex);
  }
}
