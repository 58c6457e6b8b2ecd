// Stand-in for java.io.InputStreamReader: decodes bytes (UTF-8 by default) into chars.
namespace java.io
{
  public class InputStreamReader : Reader
  {
    private readonly InputStream @in;
    private readonly global::System.Text.Decoder decoder;
    private readonly byte[] bytes = new byte[4096];
    private readonly char[] chars = new char[4097];
    private int pos, count;

    public InputStreamReader(InputStream @in) : this(@in, java.lang.String.DefaultCharset) { }

    public InputStreamReader(InputStream @in, string charsetName) : this(@in, global::System.Text.Encoding.GetEncoding(charsetName)) { }

    private InputStreamReader(InputStream @in, global::System.Text.Encoding encoding)
    {
      this.@in = @in;
      decoder = encoding.GetDecoder();
    }

    public override int read(char[] cbuf, int off, int len)
    {
      while (pos == count)
      {
        int n = @in.read(bytes, 0, bytes.Length);
        pos = 0;
        count = n < 0 ? decoder.GetChars(bytes, 0, 0, chars, 0, true) : decoder.GetChars(bytes, 0, n, chars, 0, false);
        if (n < 0 && count == 0)
          return -1;
      }
      int m = global::System.Math.Min(len, count - pos);
      global::System.Array.Copy(chars, pos, cbuf, off, m);
      pos += m;
      return m;
    }

    public override void close() => @in.close();
  }
}
