// Stand-in for java.sql.NClob (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface NClob : Clob
  {
  }
}
