// Stand-in for javax.sql.PooledConnection (JDBC API): the members the converted driver calls or implements.
namespace javax.sql
{
  public interface PooledConnection
  {
    java.sql.Connection getConnection();
    void close();
    void addConnectionEventListener(ConnectionEventListener listener);
    void removeConnectionEventListener(ConnectionEventListener listener);
  }
}
