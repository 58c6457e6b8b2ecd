// Stand-in for java.sql.Ref (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface Ref
  {
  }
}
