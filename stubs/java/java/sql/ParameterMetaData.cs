// Stand-in for java.sql.ParameterMetaData (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface ParameterMetaData : Wrapper
  {
  }
}
