// Stand-in for java.sql.Connection: a session with a database.
namespace java.sql
{
  public interface Connection
  {
    void close();
    bool isClosed();
    void commit();
    void rollback();
    bool getAutoCommit();
    void setAutoCommit(bool autoCommit);
    PreparedStatement prepareStatement(string sql);
    Statement createStatement();
    CallableStatement prepareCall(string sql);
  }
}
