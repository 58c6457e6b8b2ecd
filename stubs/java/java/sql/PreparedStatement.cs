// Stand-in for java.sql.PreparedStatement (JDBC API): the members the converted driver calls or implements.
namespace java.sql
{
  public interface PreparedStatement : Statement
  {
    java.sql.ParameterMetaData getParameterMetaData();
    ResultSet executeQuery();
    void setString(int parameterIndex, string x);
    void setAsciiStream(int a, java.io.InputStream b);
    void setAsciiStream(int a, java.io.InputStream b, long c);
    void setBinaryStream(int a, java.io.InputStream b);
    void setBinaryStream(int a, java.io.InputStream b, long c);
    void setBlob(int a, java.io.InputStream b);
    void setBlob(int a, java.io.InputStream b, long c);
    void setCharacterStream(int a, java.io.Reader b);
    void setCharacterStream(int a, java.io.Reader b, long c);
    void setClob(int a, java.io.Reader b);
    void setClob(int a, java.io.Reader b, long c);
    void setNCharacterStream(int a, java.io.Reader b);
    void setNCharacterStream(int a, java.io.Reader b, long c);
    void setNClob(int a, java.io.Reader b);
    void setNClob(int a, java.io.Reader b, long c);
    void setNClob(int a, java.sql.NClob b);
    void setNString(int a, string b);
    void setRowId(int a, java.sql.RowId b);
    void setSQLXML(int a, java.sql.SQLXML b);
    int executeUpdate();
    void setInt(int parameterIndex, int x);
    void setNull(int parameterIndex, int sqlType);
    void setArray(int parameterIndex, Array x);
  }
}
