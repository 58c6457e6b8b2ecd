// Stand-in for java.io.InputStream: read() returns 0..255 or -1 at the end.
namespace java.io
{
  public abstract class InputStream : java.lang.Object
  {
    public abstract int read();

    public virtual int read(byte[] b) => read(b, 0, b.Length);

    public virtual int read(byte[] b, int off, int len)
    {
      if (len == 0)
        return 0;
      int c = read();
      if (c == -1)
        return -1;
      b[off] = (byte) c;
      int i = 1;
      for (; i < len; i++)
      {
        c = read();
        if (c == -1)
          break;
        b[off + i] = (byte) c;
      }
      return i;
    }

    public virtual int available() => 0;

    /// <summary>Reads and drops up to n bytes; returns how many were dropped.</summary>
    public virtual long skip(long n)
    {
      long remaining = n;
      byte[] buffer = new byte[(int) global::System.Math.Min(2048, global::System.Math.Max(n, 1))];
      while (remaining > 0)
      {
        int read = this.read(buffer, 0, (int) global::System.Math.Min(buffer.Length, remaining));
        if (read < 0)
          break;
        remaining -= read;
      }
      return n - remaining;
    }

    public virtual void close() { }

    public virtual void mark(int readlimit) { }

    public virtual void reset() => throw new IOException("mark/reset not supported");

    public virtual bool markSupported() => false;

    /// <summary>An InputStream reading a .NET stream.</summary>
    internal static InputStream of(global::System.IO.Stream stream) => new StreamInputStream(stream);

    private sealed class StreamInputStream : InputStream
    {
      private readonly global::System.IO.Stream stream;
      internal StreamInputStream(global::System.IO.Stream stream) => this.stream = stream;
      public override int read() => stream.ReadByte();
      public override int read(byte[] b, int off, int len)
      {
        if (len == 0)
          return 0;
        int n = stream.Read(b, off, len);
        return n == 0 ? -1 : n;
      }
      public override void close() => stream.Dispose();
    }
  }
}
