// Stand-in for javax.sql.ConnectionPoolDataSource (JDBC API): the members the converted driver calls or implements.
namespace javax.sql
{
  public interface ConnectionPoolDataSource : CommonDataSource
  {
    PooledConnection getPooledConnection();
    PooledConnection getPooledConnection(string user, string password);
  }
}
