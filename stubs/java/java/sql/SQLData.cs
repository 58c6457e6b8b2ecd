// Stand-in for java.sql.SQLData (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface SQLData
  {
    string getSQLTypeName();
    void readSQL(SQLInput stream, string typeName);
    void writeSQL(SQLOutput stream);
  }
}
