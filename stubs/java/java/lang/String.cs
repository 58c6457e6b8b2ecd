// Stand-in for java.lang.String's methods: IKVM keeps strings as System.String and calls Java's
// instance methods as static instancehelper_* forms; constructors are newhelper.
namespace java.lang
{
  public static class String
  {
    internal static readonly global::System.Text.Encoding DefaultCharset = new global::System.Text.UTF8Encoding(false);

    public static string valueOf(object obj) => obj == null ? "null" : obj.ToString();
    public static string valueOf(int i) => i.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
    public static string valueOf(long l) => l.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
    public static string valueOf(char c) => c.ToString();
    public static string valueOf(char[] data) => new string(data);
    public static string valueOf(bool b) => b ? "true" : "false";

    public static string newhelper(byte[] bytes) => DefaultCharset.GetString(bytes);

    public static byte[] instancehelper_getBytes(string s) => DefaultCharset.GetBytes(s);
    public static int instancehelper_length(string s) => s.Length;
    public static bool instancehelper_equals(string s, object other) => other is string o && string.Equals(s, o, global::System.StringComparison.Ordinal);
    public static bool instancehelper_equalsIgnoreCase(string s, string other) => other != null && string.Equals(s, other, global::System.StringComparison.OrdinalIgnoreCase);
    public static int instancehelper_indexOf(string s, string str) => s.IndexOf(str, global::System.StringComparison.Ordinal);
  }
}
