// Stand-in for java.io.BufferedReader: readLine ends a line at \n, \r or \r\n.
namespace java.io
{
  public class BufferedReader : Reader
  {
    private readonly Reader @in;
    private int peeked = -2;

    public BufferedReader(Reader @in) => this.@in = @in;

    private int next()
    {
      if (peeked != -2)
      {
        int c = peeked;
        peeked = -2;
        return c;
      }
      return @in.read();
    }

    public override int read(char[] cbuf, int off, int len)
    {
      if (len == 0)
        return 0;
      int c = next();
      if (c == -1)
        return -1;
      cbuf[off] = (char) c;
      return 1;
    }

    public virtual string readLine()
    {
      var line = new global::System.Text.StringBuilder();
      int c = next();
      if (c == -1)
        return null;
      while (c != -1 && c != '\n' && c != '\r')
      {
        line.Append((char) c);
        c = next();
      }
      if (c == '\r')
      {
        int n = next();
        if (n != '\n')
          peeked = n;
      }
      return line.ToString();
    }

    public override void close() => @in.close();
  }
}
