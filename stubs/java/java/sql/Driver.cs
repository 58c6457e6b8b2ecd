// Stand-in for java.sql.Driver (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface Driver
  {
    java.util.logging.Logger getParentLogger();
  }
}
