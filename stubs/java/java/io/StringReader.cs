// Stand-in for java.io.StringReader.
namespace java.io
{
  public class StringReader : Reader
  {
    private readonly string str;
    private int next;

    public StringReader(string s) => str = s;

    public override int read(char[] cbuf, int off, int len)
    {
      if (next >= str.Length)
        return -1;
      int n = global::System.Math.Min(len, str.Length - next);
      str.CopyTo(next, cbuf, off, n);
      next += n;
      return n;
    }

    /// <summary>
    /// Reads after close still work here, while Java's StringReader then throws IOException.
    /// </summary>
    public override void close() { }
  }
}
