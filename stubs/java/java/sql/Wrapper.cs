// Stand-in for java.sql.Wrapper (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface Wrapper
  {
    bool isWrapperFor(java.lang.Class a);
    object unwrap(java.lang.Class a);
  }
}
