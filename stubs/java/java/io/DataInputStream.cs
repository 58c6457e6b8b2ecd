// Stand-in for java.io.DataInputStream: Java's big-endian primitive reads.
namespace java.io
{
  public class DataInputStream : InputStream
  {
    protected InputStream @in;

    public DataInputStream(InputStream @in) => this.@in = @in;

    public override int read() => @in.read();

    public override int read(byte[] b, int off, int len) => @in.read(b, off, len);

    public int readInt()
    {
      int a = @in.read(), b = @in.read(), c = @in.read(), d = @in.read();
      if ((a | b | c | d) < 0) throw new EOFException();
      return (a << 24) | (b << 16) | (c << 8) | d;
    }

    /// <summary>Java's modified UTF-8: a two-byte length, then the encoded chars.</summary>
    public string readUTF()
    {
      int a = @in.read(), b = @in.read();
      if ((a | b) < 0) throw new EOFException();
      int length = (a << 8) | b;
      var text = new global::System.Text.StringBuilder();
      for (int i = 0; i < length; )
      {
        int c = @in.read();
        if (c < 0) throw new EOFException();
        i++;
        if (c < 0x80) text.Append((char) c);
        else if ((c & 0xE0) == 0xC0) { int c2 = @in.read(); i++; text.Append((char) (((c & 0x1F) << 6) | (c2 & 0x3F))); }
        else { int c2 = @in.read(), c3 = @in.read(); i += 2; text.Append((char) (((c & 0x0F) << 12) | ((c2 & 0x3F) << 6) | (c3 & 0x3F))); }
      }
      return text.ToString();
    }

    public override void close() => @in.close();
  }
}
