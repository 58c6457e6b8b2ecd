// Stand-in for java.io.CharArrayReader.
namespace java.io
{
  public class CharArrayReader : Reader
  {
    private readonly char[] buf;
    private int pos;
    private readonly int count;

    public CharArrayReader(char[] buf) : this(buf, 0, buf.Length) { }

    public CharArrayReader(char[] buf, int offset, int length)
    {
      this.buf = buf;
      pos = offset;
      count = global::System.Math.Min(offset + length, buf.Length);
    }

    public override int read(char[] cbuf, int off, int len)
    {
      if (pos >= count)
        return -1;
      int n = global::System.Math.Min(len, count - pos);
      global::System.Array.Copy(buf, pos, cbuf, off, n);
      pos += n;
      return n;
    }

    public override void close() { }
  }
}
