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
  }
}
