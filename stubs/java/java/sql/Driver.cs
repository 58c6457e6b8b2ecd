// Stand-in for java.sql.Driver (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface Driver
  {
    Connection connect(string url, java.util.Properties info);
    java.util.logging.Logger getParentLogger();
  }
}
