// Stand-in for javax.sql.CommonDataSource (JDBC API): the members the converted driver calls or implements.
namespace javax.sql
{
  public interface CommonDataSource
  {
    java.util.logging.Logger getParentLogger();
  }
}
