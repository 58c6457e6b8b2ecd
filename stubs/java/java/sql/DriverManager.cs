// Stand-in for java.sql.DriverManager (JDBC API): the drivers registered, and a connection from the first that takes the URL.
namespace java.sql
{
  public class DriverManager
  {
    private static readonly java.util.Vector drivers = new java.util.Vector();

    public static void registerDriver(Driver driver) => drivers.addElement(driver);

    public static Connection getConnection(string url, string user, string password)
    {
      java.util.Properties info = new java.util.Properties();
      if (user != null) info.setProperty("user", user);
      if (password != null) info.setProperty("password", password);
      for (int i = 0; i < drivers.size(); i++)
      {
        Connection c = ((Driver)drivers.elementAt(i)).connect(url, info);
        if (c != null) return c;
      }
      throw new SQLException("No suitable driver found for " + url, "08001");
    }
  }
}
