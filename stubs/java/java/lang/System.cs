// Stand-in for java.lang.System: array copy, system properties, clock.
using System.Collections.Concurrent;

namespace java.lang
{
  public static class System
  {
    // A JVM always sets user.name; the others are set by the program.
    private static readonly ConcurrentDictionary<string, string> properties = new ConcurrentDictionary<string, string>(new[] { new global::System.Collections.Generic.KeyValuePair<string, string>("user.name", global::System.Environment.UserName) });

    /// <summary>
    /// Bad positions, bad lengths or mismatched element types raise Array.Copy's .NET exceptions,
    /// not Java's IndexOutOfBoundsException or ArrayStoreException.
    /// </summary>
    public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
    {
      if (src == null || dest == null)
        throw new NullPointerException();
      global::System.Array.Copy((global::System.Array) src, srcPos, (global::System.Array) dest, destPos, length);
    }

    public static string getProperty(string key) => properties.TryGetValue(key, out string value) ? value : null;

    /// <summary>
    /// A null value is stored here, while Java's setProperty throws NullPointerException.
    /// </summary>
    public static string setProperty(string key, string value)
    {
      string old = getProperty(key);
      properties[key] = value;
      return old;
    }

    public static readonly java.io.PrintStream @out = new java.io.PrintStream(java.io.OutputStream.of(global::System.Console.OpenStandardOutput()));
    public static readonly java.io.PrintStream err = new java.io.PrintStream(java.io.OutputStream.of(global::System.Console.OpenStandardError()));

    public static void exit(int status) => global::System.Environment.Exit(status);

    public static long currentTimeMillis() => global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

    /// <summary>A copy of the system properties set so far.</summary>
    public static java.util.Properties getProperties()
    {
      var p = new java.util.Properties();
      foreach (var e in properties)
        p.put(e.Key, e.Value);
      return p;
    }
  }
}
