// Stand-in for java.io.DataOutputStream: Java's big-endian primitive writes.
namespace java.io
{
  public class DataOutputStream : FilterOutputStream
  {
    public DataOutputStream(OutputStream @out) : base(@out) { }

    /// <summary>Writes each char as one byte (its low eight bits).</summary>
    public void writeBytes(string s)
    {
      byte[] bytes = new byte[s.Length];
      for (int i = 0; i < s.Length; i++)
        bytes[i] = (byte) s[i];
      @out.write(bytes, 0, bytes.Length);
    }

    public void writeInt(int v)
    {
      @out.write((v >> 24) & 0xFF);
      @out.write((v >> 16) & 0xFF);
      @out.write((v >> 8) & 0xFF);
      @out.write(v & 0xFF);
    }

    /// <summary>Java's modified UTF-8: a two-byte length, then the chars (NUL and above U+07FF in more bytes).</summary>
    public void writeUTF(string str)
    {
      var bytes = new global::System.Collections.Generic.List<byte>();
      foreach (char c in str)
      {
        if (c >= 0x0001 && c <= 0x007F) bytes.Add((byte) c);
        else if (c <= 0x07FF) { bytes.Add((byte) (0xC0 | (c >> 6))); bytes.Add((byte) (0x80 | (c & 0x3F))); }
        else { bytes.Add((byte) (0xE0 | (c >> 12))); bytes.Add((byte) (0x80 | ((c >> 6) & 0x3F))); bytes.Add((byte) (0x80 | (c & 0x3F))); }
      }
      if (bytes.Count > 65535) throw new UTFDataFormatException("encoded string too long: " + bytes.Count + " bytes");
      @out.write((bytes.Count >> 8) & 0xFF);
      @out.write(bytes.Count & 0xFF);
      @out.write(bytes.ToArray(), 0, bytes.Count);
    }
  }
}
