// Stand-in for java.io.ByteArrayInputStream.
namespace java.io
{
  public class ByteArrayInputStream : InputStream
  {
    protected internal byte[] buf;
    protected internal int pos, count;

    public ByteArrayInputStream(byte[] buf) : this(buf, 0, buf.Length) { }

    public ByteArrayInputStream(byte[] buf, int offset, int length)
    {
      this.buf = buf;
      pos = offset;
      count = global::System.Math.Min(offset + length, buf.Length);
    }

    public override int read() => pos < count ? buf[pos++] : -1;

    public override int read(byte[] b, int off, int len)
    {
      if (pos >= count)
        return -1;
      int n = global::System.Math.Min(len, count - pos);
      global::System.Array.Copy(buf, pos, b, off, n);
      pos += n;
      return n;
    }

    public override int available() => count - pos;
  }
}
