// Stand-in for java.sql.ResultSet (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface ResultSet : Wrapper, java.lang.AutoCloseable
  {
    bool next();
    string getString(int columnIndex);
    int getInt(int columnIndex);
    byte[] getBytes(int columnIndex);
    ResultSetMetaData getMetaData();
    Statement getStatement();
    double getDouble(int columnIndex);
    float getFloat(int columnIndex);
    long getLong(int columnIndex);
    short getShort(int columnIndex);
    object getObject(int columnIndex, java.util.Map map);
  }
}
