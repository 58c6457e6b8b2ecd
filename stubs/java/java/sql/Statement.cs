// Stand-in for java.sql.Statement (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface Statement : Wrapper, java.lang.AutoCloseable
  {
    void closeOnCompletion();
    bool isCloseOnCompletion();
    bool isClosed();
    bool isPoolable();
    void setPoolable(bool a);
    ResultSet executeQuery(string sql);
    int executeUpdate(string sql);
    Connection getConnection();
  }
}
