// Stand-in for java.io.BufferedInputStream: reads ahead from the stream beneath in blocks.
namespace java.io
{
  public class BufferedInputStream : InputStream
  {
    private readonly InputStream @in;
    private readonly byte[] buf = new byte[8192];
    private int pos, count;

    public BufferedInputStream(InputStream @in) => this.@in = @in;

    private bool fill()
    {
      if (pos < count)
        return true;
      int n = @in.read(buf, 0, buf.Length);
      pos = 0;
      count = n < 0 ? 0 : n;
      return count > 0;
    }

    public override int read() => fill() ? buf[pos++] : -1;

    public override int read(byte[] b, int off, int len)
    {
      if (len == 0)
        return 0;
      if (!fill())
        return -1;
      int n = global::System.Math.Min(len, count - pos);
      global::System.Array.Copy(buf, pos, b, off, n);
      pos += n;
      return n;
    }

    public override int available() => count - pos + @in.available();

    public override void close() => @in.close();
  }
}
