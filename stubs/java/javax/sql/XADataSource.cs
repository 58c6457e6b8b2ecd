// Stand-in for javax.sql.XADataSource (JDBC API): the members the converted driver calls or implements.
namespace javax.sql
{
  public interface XADataSource : CommonDataSource
  {
  }
}
